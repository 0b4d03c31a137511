namespace Connectivity.Explorer.Item
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;
    using Autodesk.DataManagement.Client.Framework.Vault.Currency.Connections;
    using Connectivity.Common;
    using Connectivity.Common.Utils;
    using Connectivity.Explorer.Document;
    using Connectivity.Explorer.Framework;
    using Connectivity.Request.Foundation.Currency;
    using Connectivity.Services.Item;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;

    /// <summary>
    /// Form to display the possible duplicates of an item
    /// </summary>
    public class SelectDuplicatesForm : ExplorerDialog
    {
        #region Constants
        /// <summary>
        /// Service name for the grid
        /// </summary>
        public const string SERVICE_NAME = "Select Duplicates Grid";
        #endregion

        #region Controls
        private System.Windows.Forms.Label m_label;
        private System.Windows.Forms.Button m_btnOk;
        private System.Windows.Forms.Button m_btnCancel;
        private System.Windows.Forms.Button m_btnFind;
        private System.Windows.Forms.Button m_btnHelp;
        private DevExpress.XtraGrid.GridControl m_gridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView m_gridView;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit m_checkEdit;
        #endregion

        private GridDriver m_gridDriver;

        //Duplicate set of the item
        private DuplicateSet m_duplicateSet;

        private ActiveControlObject m_activeControlObject;

        //To know when to not execute changevalue events
        private bool m_lockEvent;

        //Store the states of the checkbox for each duplicate item
        private Dictionary<ItemRevision, bool> m_duplicatesState;

        //Store the item revision of the item which is currently checked
        private ItemRevision m_selectedDuplicate;

        private System.ComponentModel.Container components;

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="SelectDuplicatesForm"/> class.
        /// </summary>
        public SelectDuplicatesForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            m_duplicatesState = new Dictionary<ItemRevision, bool>();

            //
            // populate the grid
            //
            ((ItemObjectType)ExplorerApp.Application.ExplorerTypeManager[typeof(ItemRevisionExplorerObject)]).ItemRevisionPropertyListLoadListener += new System.EventHandler(this.AddCustomPropertyList);
            ((ItemObjectType)ExplorerApp.Application.ExplorerTypeManager[typeof(ItemRevisionExplorerObject)]).IsPropertyListShouldChanged = true;

            // Grid property lists come from this provider copy, refreshed so the custom column
            // added by the listener is present.
            m_gridDriver = new GridDriver(m_gridControl, SERVICE_NAME);
            PropertyProvider provider = ExplorerApp.PropertyManager.GetProviderCopy(typeof(ItemRevisionExplorerObject));
            provider.ForceRefresh();
            m_gridDriver.SetContext(provider, null, true);

            m_gridDriver.EnableExplorerObjectMenus = false;
            m_gridDriver.ExecuteDefaultCommandOnDblClk = false;

            //Initialize the checkbox in the grid for the check duplicate column			
            foreach (GridState.GridColumnData gcd in m_gridDriver.Customizer.State.Columns)
            {
                // A state column may have no matching grid column, and those are skipped.
                GridColumn column = m_gridView.Columns[gcd.PropertyKey];
                if (null != column)
                {
                    if (gcd.PropertyKey == "ItemCheckDuplicate{Internal}")
                    {
                        // The loop ends at the check column whether or not an editor was created.
                        // Without an editor the column keeps its default editing.
                        m_checkEdit = m_gridDriver.Customizer.State.CreateUIElement("ItemCheckDuplicate{Internal}") as
                            RepositoryItemCheckEdit;
                        if (null != m_checkEdit)
                        {
                            //If uncheck, it should be false and not null
                            m_checkEdit.AllowGrayed = false;
                            m_gridControl.RepositoryItems.Add(m_checkEdit);
                            column.ColumnEdit = m_checkEdit;
                            break;
                        }
                        break;
                    }
                }
            }

            //Register the event to check the states of the checkbox according to the objects list
            m_gridDriver.PopulateComplete +=
                new EventHandler(m_gridDriver_PopulateComplete);

            //Register the event to keep track of the state of the checkbox whenever it gets checked or unchecked
            m_gridView.CellValueChanging +=
                new CellValueChangedEventHandler(this.m_gridView_CellValueChanging);

            //Register to ActiveControlManager
            this.m_activeControlObject = new
                SelectDuplicatesFormControlObject(this, this.m_gridControl);
            // This registration is undone in the Closing handler. Both must stay paired or the
            // manager keeps a reference to a closed form.
            ExplorerApp.Application.ActiveControlManager.AddControl(this.m_activeControlObject);
        }
        #endregion

        #region Destructors
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion


        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {

            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectDuplicatesForm));
            this.m_label = new System.Windows.Forms.Label();
            this.m_btnOk = new System.Windows.Forms.Button();
            this.m_btnCancel = new System.Windows.Forms.Button();
            this.m_btnFind = new System.Windows.Forms.Button();
            this.m_btnHelp = new System.Windows.Forms.Button();
            this.m_gridControl = new DevExpress.XtraGrid.GridControl();
            this.m_gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.m_gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_gridView)).BeginInit();
            this.SuspendLayout();

            resources.ApplyResources(m_label, "m_label");
            this.m_label.Name = "m_label";
            this.m_helpProviderDialog.SetShowHelp(this.m_label, ((bool)(resources.GetObject("m_label.ShowHelp"))));
            // 
            // m_btnOk
            // 
            resources.ApplyResources(m_btnOk, "m_btnOk");
            this.m_btnOk.Name = "m_btnOk";
            this.m_helpProviderDialog.SetShowHelp(this.m_btnOk, ((bool)(resources.GetObject("m_btnOk.ShowHelp"))));
            this.m_btnOk.Click += new System.EventHandler(this.m_btnOk_Click);
            // 
            // m_btnCancel
            // 
            resources.ApplyResources(m_btnCancel, "m_btnCancel");
            this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_helpProviderDialog.SetShowHelp(this.m_btnCancel, ((bool)(resources.GetObject("m_btnCancel.ShowHelp"))));
            this.m_btnCancel.Click += new System.EventHandler(this.m_btnCancel_Click);
            // 
            // m_btnFind
            // 
            resources.ApplyResources(m_btnFind, "m_btnFind");
            this.m_btnFind.Name = "m_btnFind";
            this.m_helpProviderDialog.SetShowHelp(this.m_btnFind, ((bool)(resources.GetObject("m_btnFind.ShowHelp"))));
            this.m_btnFind.Click += new System.EventHandler(this.m_btnFind_Click);
            // 
            // m_btnHelp
            // 
            resources.ApplyResources(m_btnHelp, "m_btnHelp");
            this.m_btnHelp.Name = "m_btnHelp";
            this.m_helpProviderDialog.SetShowHelp(this.m_btnHelp, ((bool)(resources.GetObject("m_btnHelp.ShowHelp"))));
            this.m_btnHelp.Click += new System.EventHandler(this.m_btnHelp_Click);
            // 
            // m_gridControl
            // 

            resources.ApplyResources(m_gridControl, "m_gridControl");
            this.m_gridControl.EmbeddedNavigator.Name = "";
            this.m_gridControl.MainView = this.m_gridView;
            this.m_gridControl.Name = "m_gridControl";
            this.m_helpProviderDialog.SetShowHelp(this.m_gridControl, ((bool)(resources.GetObject("m_gridControl.ShowHelp"))));
            this.m_gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.m_gridView});

            this.m_gridView.GridControl = this.m_gridControl;
            // 
            // m_gridView
            // 
            resources.ApplyResources(m_gridView, "m_gridView");
            this.m_gridView.Name = "m_gridView";
            this.m_gridView.OptionsView.ShowGroupPanel = false;
            this.m_gridView.OptionsView.ShowIndicator = false;
            this.AcceptButton = this.m_btnOk;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.m_btnCancel;
            this.Controls.Add(this.m_gridControl);
            this.Controls.Add(this.m_btnHelp);
            this.Controls.Add(this.m_btnFind);
            this.Controls.Add(this.m_btnCancel);
            this.Controls.Add(this.m_btnOk);
            this.Controls.Add(this.m_label);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.HelpKeyword = "ID_selectduplicate.htm";
            this.m_helpProviderDialog.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.m_helpProviderDialog.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.Name = "SelectDuplicatesForm";
            this.PersistLocation = true;
            this.m_helpProviderDialog.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.Closing += new System.ComponentModel.CancelEventHandler(this.SelectDuplicatesForm_Closing);
            ((System.ComponentModel.ISupportInitialize)(this.m_gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_gridView)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion


        /// <summary>
        /// Gets the current duplicate set..
        /// </summary>
        /// <value>Duplicate set</value>
        public DuplicateSet CurrentDuplicateSet
        {
            get
            {
                return m_duplicateSet;
            }
        }

        /// <summary>
        /// Gets the selected duplicate.
        /// </summary>
        /// <value>Selected duplicate</value>
        public ItemRevision SelectedDuplicate
        {
            get
            {
                return m_selectedDuplicate;
            }
        }

        /// <summary>
        /// Popuplates the grid with Revisions.Adds the selection also in the case of Reuse Duplicate option with
        /// custom advaced search form
        /// </summary>
        /// <param name="currentDuplicateSet">The current duplicate set.</param>
        /// <param name="selectedDuplicate">The selected duplicate.</param>
        public void SetPossibleDuplicates(DuplicateSet currentDuplicateSet,
            ItemRevision selectedDuplicate)
        {
            // State is rebuilt from scratch on each call. DuplicateItems must not list the same
            // revision twice, because Dictionary.Add throws on a repeated key.
            m_duplicatesState.Clear();

            if (null != currentDuplicateSet)
            {
                m_duplicateSet = currentDuplicateSet;

                if (null != m_duplicateSet.DuplicateItems)
                {
                    List<ItemRevisionExplorerObject> objs =
                        new List<ItemRevisionExplorerObject>(
                            m_duplicateSet.DuplicateItems.Count);
                    foreach (ItemRevision revision in
                        m_duplicateSet.DuplicateItems)
                    {
                        objs.Add(
                            new ItemRevisionExplorerObject(revision));
                        m_duplicatesState.Add(revision, false);
                    }

                    m_gridDriver.AddObjects(objs);
                }
            }

            if (null != selectedDuplicate)
            {
                m_selectedDuplicate = selectedDuplicate;

                // A preselected revision already in the set is only marked as checked.
                if (m_duplicatesState.ContainsKey(m_selectedDuplicate))
                {
                    m_duplicatesState[m_selectedDuplicate] = true;
                }
                else
                {
                    // A preselected revision outside the set, such as one picked earlier through
                    // the search, is added as an extra row so it still shows as checked.
                    m_duplicatesState.Add(m_selectedDuplicate, true);
                    m_gridDriver.AddObject(new ItemRevisionExplorerObject(m_selectedDuplicate));
                }
            }

            // Apply runs between BeginUpdate and EndUpdate so the grid repaints once. Populating
            // raises PopulateComplete, which copies these states into the check column.
            m_gridControl.BeginUpdate();
            m_gridDriver.Apply();
            m_gridControl.EndUpdate();
        }

        /// <summary>
        /// Sets the check edit state.
        /// </summary>
        private void SetCheckEditState()
        {
            //Start off clean
            ICollection objects = m_gridDriver.GetObjects();
            IEnumerator enumerator = objects.GetEnumerator();
            while (enumerator.MoveNext())
            {
                ItemRevision revision = enumerator.Current as ItemRevision;

                if (null != revision)
                {
                    // Any object the grid holds that has no stored state yet starts unchecked.
                    if (!m_duplicatesState.ContainsKey(revision))
                        m_duplicatesState.Add(revision, false);
                }
            }

            int rowCount = m_gridView.RowCount;
            GridColumn column =
                m_gridView.Columns["ItemCheckDuplicate{Internal}"];
            // Writing cell values below would otherwise go through the selection logic in the
            // CellValueChanging handler.
            LockEvent();

            for (int i = 0; i < rowCount; i++)
            {
                ItemRevisionExplorerObject staObj =
                    m_gridDriver.GetRowExplorerObject(i) as ItemRevisionExplorerObject;

                if (null != staObj)
                {
                    if (m_duplicatesState.ContainsKey(staObj.ItemRevision))
                        m_gridView.SetRowCellValue(i, column, m_duplicatesState[staObj.ItemRevision]);
                    else
                    {
                        // Rows added by the search have no entry yet, so they start unchecked.
                        m_duplicatesState.Add(staObj.ItemRevision, false);
                        m_gridView.SetRowCellValue(i, column, false);
                    }
                }
            }

            UnlockEvent();
            // Seeding moves the focused row, so focus is returned to the top of the list.
            m_gridView.MoveFirst();
        }

        /// <summary>
        /// Locks event.
        /// </summary>
        private void LockEvent()
        {
            this.m_lockEvent = true;
        }

        /// <summary>
        /// Unlocks event.
        /// </summary>
        private void UnlockEvent()
        {
            this.m_lockEvent = false;
        }

        /// <summary>
        /// Unchecks other duplicates when one is selected.
        /// </summary>
        /// <param name="rowHandle">The row handle.</param>
        /// <param name="gridColumn">The grid columm.</param>
        /// <param name="itemRevision">The item revision.</param>
        private void SetOtherUnchecked(int rowHandle,
            GridColumn gridColumn,
            ItemRevision itemRevision)
        {
            // A null revision returns before any grid cell is touched.
            if (null == itemRevision)
                return;

            int rowCount = m_gridView.RowCount;

            // Every row except rowHandle is unticked in the grid, which keeps at most one box
            // ticked.
            for (int i = 0; i < rowCount; i++)
            {
                if (i != rowHandle)
                {
                    m_gridView.SetRowCellValue(i, gridColumn, false);
                }
            }

            //Now reset all the booleans to false who don't have the same
            //item number as the the newly selected revision
            List<ItemRevision> keysToProcess = new List<ItemRevision>();

            // Keys are collected first and written afterwards, because assigning into a Dictionary
            // while enumerating its Keys throws. Revisions that share the selected item number
            // keep their stored state. For example, with A/1 ticked and A/2 and B/1 stored, only
            // B/1 is reset to false.
            foreach (ItemRevision key in m_duplicatesState.Keys)
            {
                if (key.ItemNumber != itemRevision.ItemNumber)
                {
                    keysToProcess.Add(key);
                }
            }

            foreach (ItemRevision itemRevisionKey in keysToProcess)
            {
                m_duplicatesState[itemRevisionKey] = false;
            }
        }

        #region Event Handler

        /// <summary>
        /// Handles the Click event of the m_btnCancel control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void m_btnCancel_Click(object sender, System.EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Handles the Click event of the m_btnFind control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void m_btnFind_Click(object sender, System.EventArgs e)
        {
            ((ItemObjectType)ExplorerApp.Application.ExplorerTypeManager[typeof(ItemRevisionExplorerObject)]).ItemRevisionPropertyListLoadListener -= new System.EventHandler(this.AddCustomPropertyList);
            ((ItemObjectType)ExplorerApp.Application.ExplorerTypeManager[typeof(ItemRevisionExplorerObject)]).IsPropertyListShouldChanged = true;

            AdvancedSearchForm dlg =
                new AdvancedSearchForm(true, false);

            dlg.SetInitialSearchProvider(ExplorerApp.PropertyManager.GetProviderCache(typeof(ItemRevisionExplorerObject)));
            dlg.SearchResultDblClicked +=
                new AdvancedSearchForm.SearchResultDblClickHandler(
                this.OnSearchResultDoubleClicked);

            // The listener is reattached on both OK and cancel, so this grid keeps its check
            // column afterwards.
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                using (new CurrentCursorChanger(System.Windows.Forms.Cursors.WaitCursor))
                {
                    ((ItemObjectType)ExplorerApp.Application.ExplorerTypeManager[typeof(ItemRevisionExplorerObject)]).ItemRevisionPropertyListLoadListener += new System.EventHandler(this.AddCustomPropertyList);
                    ((ItemObjectType)ExplorerApp.Application.ExplorerTypeManager[typeof(ItemRevisionExplorerObject)]).IsPropertyListShouldChanged = true;

                    ArrayList objs = new ArrayList();

                    foreach (IExplorerObject exObj in dlg.SelectionSet.Objects)
                    {
                        ItemRevisionExplorerObject itemObject =
                            exObj as ItemRevisionExplorerObject;

                        //Only check for duplicates not already in the list
                        if (null != itemObject && !this.m_gridDriver.ContainsObject(
                            itemObject))
                            objs.Add(itemObject);
                    }

                    // When nothing new was picked, the grid is not repopulated.
                    if (objs.Count > 0)
                    {
                        m_gridDriver.AddObjects(objs);
                        m_gridControl.BeginUpdate();
                        m_gridDriver.Apply();
                        m_gridControl.EndUpdate();
                    }
                }
            }
            else
            {
                ((ItemObjectType)ExplorerApp.Application.ExplorerTypeManager[typeof(ItemRevisionExplorerObject)]).ItemRevisionPropertyListLoadListener += new System.EventHandler(this.AddCustomPropertyList);
                ((ItemObjectType)ExplorerApp.Application.ExplorerTypeManager[typeof(ItemRevisionExplorerObject)]).IsPropertyListShouldChanged = true;
            }
        }

        /// <summary>
        /// Called when [search result double clicked].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="explorerObject">The explorer object.</param>
        private void OnSearchResultDoubleClicked(object sender,
            IExplorerObject explorerObject)
        {
            ExplorerDialog dlg;

            // A double-clicked search result closes the search dialog with OK, so that result
            // flows through the same add path as a normal confirmation.
            dlg = sender as ExplorerDialog;

            if (null != dlg)
            {
                dlg.DialogResult = System.Windows.Forms.DialogResult.OK;
                dlg.Close();
            }
        }

        /// <summary>
        /// Handles the Click event of the m_btnOk control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void m_btnOk_Click(object sender, System.EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Handles the Click event of the m_btnHelp control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void m_btnHelp_Click(object sender, System.EventArgs e)
        {
            ShowHelp();
        }

        /// <summary>
        /// Handles the Closing event of the SelectDuplicatesForm control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.CancelEventArgs"/> instance containing the event data.</param>
        private void SelectDuplicatesForm_Closing(object sender,
            CancelEventArgs e)
        {
            // The listener and control registered in the constructor are removed on close.
            // Removing with a new delegate works because delegates compare equal by target and
            // method.
            ExplorerApp.Application.ActiveControlManager.RemoveControl(this.m_activeControlObject);
            ((ItemObjectType)ExplorerApp.Application.ExplorerTypeManager[typeof(ItemRevisionExplorerObject)]).ItemRevisionPropertyListLoadListener -= new System.EventHandler(this.AddCustomPropertyList);
            ((ItemObjectType)ExplorerApp.Application.ExplorerTypeManager[typeof(ItemRevisionExplorerObject)]).IsPropertyListShouldChanged = true;
        }

        /// <summary>
        /// Handles the CellValueChanging event of the m_gridView control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs"/> instance containing the event data.</param>
        private void m_gridView_CellValueChanging(object sender,
            CellValueChangedEventArgs e)
        {
            // While set, this handler ignores every change, so the grid can be seeded with stored
            // check states without each write counting as a user's tick.
            if (m_lockEvent)
                return;

            //For checkbox
            if (e.Column == m_gridView.Columns["ItemCheckDuplicate{Internal}"])
            {
                //Get the grid details
                bool val = (bool)m_gridView.GetRowCellValue(e.RowHandle, e.Column);
                ItemRevisionExplorerObject staObj =
                    m_gridDriver.GetRowExplorerObject(e.RowHandle) as ItemRevisionExplorerObject;

                if (null != staObj && m_duplicatesState.ContainsKey(staObj.ItemRevision))
                {
                    // Only one of the two branches below runs, because val is a local and does not
                    // change between them.
                    if (val)
                    {
                        //Deselection
                        m_duplicatesState[staObj.ItemRevision] = false;
                        m_gridView.SetRowCellValue(e.RowHandle, e.Column, false);
                        // Clearing the only ticked row leaves no revision for the caller to read
                        // back.
                        m_selectedDuplicate = null;
                    }

                    if (!val)
                    {
                        //Selection
                        m_duplicatesState[staObj.ItemRevision] = true;
                        m_gridView.SetRowCellValue(e.RowHandle, e.Column, true);
                        // Selecting a row makes it the single revision returned by
                        // SelectedDuplicate, replacing any earlier choice.
                        m_selectedDuplicate = staObj.ItemRevision;
                        //Set other duplicates to false
                        SetOtherUnchecked(e.RowHandle, e.Column, staObj.ItemRevision);
                    }
                }
            }
        }


        /// <summary>
        /// Handles the PopulateComplete event of the m_gridDriver control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void m_gridDriver_PopulateComplete(object sender,
            System.EventArgs e)
        {
            //Set the checkbox states
            SetCheckEditState();
        }

        /// <summary>
        /// Adds the check duplicate property to the item revision property list.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The property list load arguments.</param>
        private void AddCustomPropertyList(object sender, System.EventArgs e)
        {
            // The cast assumes the item type always raises this event with
            // ItemRevisionPropertyListLoadArgs. Any other argument type throws
            // InvalidCastException.
            ItemRevisionPropertyListLoadArgs args = (ItemRevisionPropertyListLoadArgs)e;
            // The key given here must match the "ItemCheckDuplicate{Internal}" lookups in the grid
            // code, or the check column is never found.
            PropertyDefinition checkDuplicateDefinition = new PropertyDefinition(0L,
                (List<Autodesk.DataManagement.Client.Framework.Vault.Currency.Entities.PropertyDefinitionToEntityClassAssociation>)null,
                "ItemCheckDuplicate{Internal}",
                ItemPropertyDefinitionIdentifiers.PROP_ITEM_CHECK_DUPLICATE_NAME,
                PropertyDefinition.EDataType.Bool);

            // The list is created when absent, so the property is appended to any custom
            // properties added by other listeners rather than replacing them.
            if (null == args.CustomProperties)
            {
                args.CustomProperties = new List<PropertyDefinition>();
            }

            args.CustomProperties.Add(checkDuplicateDefinition);
        }
        #endregion


        /// <summary>
        /// Exposes the duplicates grid to the active control manager while this form is open.
        /// </summary>
        internal class SelectDuplicatesFormControlObject :
            ActiveControlObject
        {
            private SelectDuplicatesForm m_duplicatesForm;
            private Control m_control;

            public SelectDuplicatesFormControlObject(
                SelectDuplicatesForm duplicatesForm,
                Control ctrl)
            {
                m_duplicatesForm = duplicatesForm;
                m_control = ctrl;
            }

            #region ActiveControlObject Members

            public ICustomizer Customizer
            {
                // Returns null when the grid's Tag does not hold a customizer.
                get { return m_control.Tag as ICustomizer; }
            }

            public System.Windows.Forms.Control Control
            {
                get { return m_control; }
            }

            public ExplorerSelectionSet SelectionSet
            {
                // No selection set is exposed, so commands receive no selection from this grid.
                get { return null; }
            }

            public CommandProviderSet CommandProviders
            {
                // Commands come from the grid driver's default provider set.
                get { return m_duplicatesForm.m_gridDriver.DefaultProviderSet; }
            }
            #endregion
        }
    }
}
