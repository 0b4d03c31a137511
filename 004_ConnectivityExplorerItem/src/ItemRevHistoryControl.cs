/*
 * Shows the revision history of one item in a DevExpress grid, with an info panel that reports the
 * current revision and the revision count. InitializeComponent builds both controls; when the info
 * panel loads at runtime, a GridDriver is created over the grid and bound to the shared selection
 * container. Setting ItemRevision then fetches the history from the ItemDataMgr (or uses only the
 * given revision in NEW_MODE), reverses it and pushes it through the driver. The ItemRevision and
 * Mode setters use the driver, so they must run after that load handler, and the data model must
 * be assigned before ItemRevision.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

using Autodesk.Connectivity.WebServices;

using Req = Connectivity.Request;
using Connectivity.Explorer.Framework;

namespace Connectivity.Explorer.Item
{
    public class ItemRevHistoryControl : UserControl, IExplorerControl
    {
        /// <summary>
        /// Passed to the GridDriver as its name when it is created.
        /// </summary>
        public const String SERVICE_NAME = "Item RevHistory Grid";

        #region - Member Varaibles -
        private ItemRevisionExplorerObject m_ItemRevision;
        private ItemDataMgr m_itemDataMgr;
        private RevHistoryInfoControl m_RevHistoryInfoCtrl;
        #endregion

        #region - Grid Provider Member Variables -
        
        GridDriver m_itemsGridOptions;
        /// <summary>
        /// Decides whether the history is fetched in Populate and whether the docked properties
        /// grid is updated.
        /// </summary>
        private ComponentMode m_mode;

        private PropertyDescriptorCollection m_pdc;
        private DevExpress.XtraGrid.GridControl m_RevHistoryGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView m_RevHistoryGridView;
        private Container components;

        #endregion
        /// <summary>
        /// Handed to the grid driver on load, so SelectionSet and SelectionProvider both return
        /// this same container.
        /// </summary>
        ExplorerSelectionContainer m_itemSelectionSet = new ExplorerSelectionContainer();

        #region - Custom Methods -

        public ItemRevHistoryControl()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Hooked to the info panel's Load event, not this control's own. At design time it returns
        /// early, so no driver exists in the designer.
        /// </summary>
        private void m_RevHistoryInfoCtrl_Load(object sender, EventArgs e)
        {
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
            {
                return;
            }

            #region - Initialize Provider -
            m_itemsGridOptions = new GridDriver(m_RevHistoryGridControl, SERVICE_NAME);
            m_RevHistoryGridControl.Tag = m_itemsGridOptions;
            m_itemsGridOptions.SelectionSet = m_itemSelectionSet;
            m_itemsGridOptions.EnableExplorerObjectMenus = false;
            m_itemsGridOptions.ExecuteDefaultCommandOnDblClk = false;
            // Same preview rule as the Mode setter, applied with whatever m_mode holds when the
            // panel loads.
            if (m_mode == ComponentMode.PREVIEW_MODE)
                m_itemsGridOptions.UpdateDockedPropertiesGrid = true;
            #endregion
        }

        #endregion

        #region - Control Interface Methods -

        public IExplorerDataModel ExplorerDataModel
        {
            get
            {
                return m_itemDataMgr;
            }
            set
            {
                // The cast throws InvalidCastException if the model is not an ItemDataMgr.
                m_itemDataMgr = (ItemDataMgr)value;
            }
        }

        public ItemRevisionExplorerObject ItemRevision
        {
            set
            {
                m_ItemRevision = value;
                // Assigning null stores it but does not repopulate, so the grid keeps its previous
                // rows.
                if ( m_ItemRevision != null)
                {
                    // Populate runs between the driver's LockSelection and UnlockSelection calls.
                    m_itemsGridOptions.LockSelection();
                    Populate();
                    m_itemsGridOptions.UnlockSelection();
                }
            }
        }

        public ComponentMode Mode
        {
            set
            {
                m_mode = value;
                // Dereferences the driver, so this setter needs the load handler to have run
                // first.
                m_itemsGridOptions.UpdateDockedPropertiesGrid = (m_mode == ComponentMode.PREVIEW_MODE);
            }
        }

        #endregion


        private void Populate()
        {
            // Add Rev History
            List<ItemRevisionExplorerObject> itemRevHistoryList = new List<ItemRevisionExplorerObject>();
            // In NEW_MODE the history is not fetched; the grid shows only the pending revision
            // that was passed in.
            if (m_mode != ComponentMode.NEW_MODE)   // if m_mode is NEW_MODE, we only shows the pending one
            {
                itemRevHistoryList = ItemRevisionExplorerObject.
                    ToExplorer(m_itemDataMgr.GetItemRevisionHistory(m_ItemRevision.ItemRevision));
            }
            else
            {
                itemRevHistoryList.Add(m_ItemRevision);
            }

            // The data is in reverse order
            List<ItemRevisionExplorerObject> temp = new List<ItemRevisionExplorerObject>(itemRevHistoryList);
            temp.Reverse();
            itemRevHistoryList = temp;

            // Handling property
            PropertyProvider provider = ExplorerApp.PropertyManager.GetProviderCopy(typeof(ItemRevisionExplorerObject));
            // The provider copy must be set as context before the objects are added and applied.
            m_itemsGridOptions.SetContext(provider, null, true);

            m_itemsGridOptions.AddObjects(itemRevHistoryList);
            // Wrapping Apply in BeginUpdate and EndUpdate lets the grid redraw once after all rows
            // are in.
            m_RevHistoryGridControl.BeginUpdate();
            m_itemsGridOptions.Apply();
            m_RevHistoryGridControl.EndUpdate();

            // With an empty list, the info panel keeps its previous values.
            if (itemRevHistoryList.Count > 0)
            {
                m_RevHistoryInfoCtrl.SetCurrVersion = itemRevHistoryList[0].ItemRevision.Revision;
                m_RevHistoryInfoCtrl.SetNumberOfRevs = itemRevHistoryList.Count;
            }
        }

        /// <summary>
        /// Builds seven descriptors, pairing each column name with its value type, and stores them
        /// in m_pdc.
        /// </summary>
        private void SetUpPropertyDescriptors()
        {
            VirtualPropertyDescriptor[] vpdlist = new VirtualPropertyDescriptor[7];
            vpdlist[0] = new VirtualPropertyDescriptor("Thumbnail", typeof(Bitmap), true);
            vpdlist[1] = new VirtualPropertyDescriptor("Item Number", typeof(String), true);
            vpdlist[2] = new VirtualPropertyDescriptor("Revision", typeof(String), true);
            vpdlist[3] = new VirtualPropertyDescriptor("State", typeof(String), true);
            vpdlist[4] = new VirtualPropertyDescriptor("Title", typeof(String), true);
            vpdlist[5] = new VirtualPropertyDescriptor("Type", typeof(String), true);
            vpdlist[6] = new VirtualPropertyDescriptor("Unit", typeof(String), true);

            m_pdc = new PropertyDescriptorCollection(vpdlist);

        }

        public ICustomizer Customizer
        {
            get
            {
                // Returns null until the load handler has created the driver.
                if (m_itemsGridOptions != null)
                {
                    return m_itemsGridOptions.Customizer;
                }
                else
                    return null;
            }
        }

        public CommandProviderSet DefaultProviderSet
        {
            get { return m_itemsGridOptions.DefaultProviderSet; }
        }

        public IExplorerDataModel[] DataModels()
        {
            // Always a single-element array holding the item data manager.
            IExplorerDataModel[] dataModels = { m_itemDataMgr };
            return dataModels;
        }

        public IExplorerDataModel DataModel(Type dataModelType)
        {
            // Type.GetType is given a name without an assembly, so it searches the calling
            // assembly and mscorlib. Only an exact type match returns the manager; any other type
            // gives null.
            if ((dataModelType) == Type.GetType("Connectivity.Explorer.Item.ItemDataMgr"))
            {
                return m_itemDataMgr;
            }
            return null;
        }


        protected override void Dispose(bool disposing)
        {
            // Releases the designer container's components only on an explicit dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ItemRevHistoryControl));
            this.m_RevHistoryInfoCtrl = new RevHistoryInfoControl();
            this.m_RevHistoryGridControl = new DevExpress.XtraGrid.GridControl();
            this.m_RevHistoryGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.m_RevHistoryGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_RevHistoryGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // m_RevHistoryInfoCtrl
            // 
            resources.ApplyResources(this.m_RevHistoryInfoCtrl, "m_RevHistoryInfoCtrl");
            this.m_RevHistoryInfoCtrl.Name = "m_RevHistoryInfoCtrl";
            this.m_RevHistoryInfoCtrl.Load += new System.EventHandler(this.m_RevHistoryInfoCtrl_Load);
            // 
            // m_RevHistoryGridControl
            // 
            resources.ApplyResources(this.m_RevHistoryGridControl, "m_RevHistoryGridControl");
            this.m_RevHistoryGridControl.EmbeddedNavigator.Name = "";
            this.m_RevHistoryGridControl.MainView = this.m_RevHistoryGridView;
            this.m_RevHistoryGridControl.Name = "m_RevHistoryGridControl";
            this.m_RevHistoryGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.m_RevHistoryGridView});
            // 
            // m_RevHistoryGridView
            // 
            this.m_RevHistoryGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.m_RevHistoryGridView.GridControl = this.m_RevHistoryGridControl;
            resources.ApplyResources(this.m_RevHistoryGridView, "m_RevHistoryGridView");
            this.m_RevHistoryGridView.Name = "m_RevHistoryGridView";
            this.m_RevHistoryGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.m_RevHistoryGridView.OptionsSelection.MultiSelect = true;
            // 
            // ItemRevHistoryControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_RevHistoryGridControl);
            this.Controls.Add(this.m_RevHistoryInfoCtrl);
            this.Name = "ItemRevHistoryControl";
            ((System.ComponentModel.ISupportInitialize)(this.m_RevHistoryGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_RevHistoryGridView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #region - IExplorerControl interface members -

        Control IExplorerControl.Control
        {
            // The control itself is what the explorer hosts.
            get { return this; }
        }

        public void Activate(IExplorerObject activatedObject)
        {
        }

        public ExplorerSelectionSet SelectionSet
        {
            get { return m_itemsGridOptions.SelectionSet; }
        }

        public ISelectionProvider SelectionProvider
        {
            // The same container as SelectionSet, exposed through the selection-provider
            // interface.
            get { return this.m_itemsGridOptions.SelectionSet; }
        }

        public void SetSelection(IExplorerObject selection, SetSelectionCallback callback)
        {

        }

        public CommandProviderSet CommandProviders
        {
            get { return null; }
        }

        public void Deactivate()
        {

        }
        #endregion

    }
}
