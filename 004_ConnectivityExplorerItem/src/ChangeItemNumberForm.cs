/*
 * Dialog that lets the user choose a numbering scheme and assign new item numbers to a list of
 * item revisions through an editable grid. The constructor loads the item schemes from the default
 * numbering context. Selecting the primary scheme raises the combo box's SelectedIndexChanged
 * handler, which builds or reuses a per-scheme map of ItemNumberInfo objects keyed by master ID,
 * and then PopulateGrid builds one grid row per master. Cell editors and the form's own copy/paste
 * write field values into those objects, mark them Dirty and refresh the new-number cell. Preview
 * and OK send rows in the Ready state to the scheme's GenerateNumber; OK also refuses to close
 * while any row is still Dirty, and otherwise writes the generated numbers back into the passed-in
 * revisions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Autodesk.DataManagement.Client.Framework.Forms;
using Connectivity.Common;
using Connectivity.Explorer.Foundation;
using Connectivity.Request.Foundation;
using Connectivity.Services.Item;
using Connectivity.Request.Foundation.Currency.Context;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors;
using Connectivity.Explorer.Framework;


namespace Connectivity.Explorer.Item
{
    /// <summary>
    /// Modal dialog whose result is written directly into the ItemRevision objects given to the
    /// constructor: on OK each revision's ItemNumber is replaced, while on Cancel the revisions are
    /// left untouched.
    /// </summary>
    public class ChangeItemNumberForm : ExplorerDialog
    {
        /// <summary>
        /// Lower bound in pixels for the width of every visible text and field column, set together
        /// with COLUMN_WIDTH in PopulateGrid.
        /// </summary>
        private const int MIN_COLUMN_WIDTH = 40;
        /// <summary>
        /// Starting width in pixels for the old and new number columns and for each field column.
        /// Column auto width is turned off in the designer, so these values hold until the user
        /// resizes a column.
        /// </summary>
        private const int COLUMN_WIDTH = 101;
        #region Private Constants


        #endregion

        #region Fields


        private ComboBox m_comboBoxActiveScheme;
        private Label m_labelSelectScheme;
        private Label m_labelAssignItemNumbers;
        private GridControl m_itemNumberingGridControl;
        private GridView m_itemNumberingGridView;
        private Button m_buttonPreview;
        private Button m_buttonCancelAssign;
        private Button m_buttonOK;
        private Button m_buttonHelpAssign;
        private PopupMenu m_itemNumberingPopupMenu;
        private BarManager m_itemNumberingBarManager;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarButtonItem m_copyBarButtonItem;
        private BarButtonItem m_pasteBarButtonItem;
        private IContainer components = null;

        /// <summary>
        /// The revisions being renumbered. This is the caller's list itself, so OK writes into the
        /// caller's objects.
        /// </summary>
        private List<ItemRevision> m_items;

        /// <summary>
        /// Item-category schemes from the default context, in the order they were added to the
        /// combo box.
        /// </summary>
        private List<INumberingScheme> m_activeNumberingSchemes;
        /// <summary>
        /// Scheme whose fields define the grid columns and whose GenerateNumber produces numbers.
        /// It is reassigned on every combo box selection change.
        /// </summary>
        private INumberingScheme m_selectedNumberingScheme;

        /// <summary>
        /// Number state for the current scheme, keyed by item master ID. It is the same dictionary
        /// object stored in m_itemNumberHistory for that scheme, so edits made here persist in the
        /// history.
        /// </summary>
        private Dictionary<long, ItemNumberInfo> m_itemNumberInfoCollection;
        /// <summary>
        /// Scheme ID mapped to that scheme's master-ID-to-info map. Switching back to a scheme that
        /// was already shown reuses its map, so the user's earlier inputs and generated numbers are
        /// kept.
        /// </summary>
        private Dictionary<long, Dictionary<long, ItemNumberInfo>> m_itemNumberHistory;

        /// <summary>
        /// Tracks the multi-cell selection in the grid. It is created at the end of PopulateGrid,
        /// so it exists only after a scheme has been shown at least once.
        /// </summary>
        private MultiCellSelector m_cellSelector;
        /// <summary>
        /// Column of the last internal copy. Paste is accepted only into this same column.
        /// </summary>
        private GridColumn m_clipBoardColumn;
        /// <summary>
        /// Text captured by the last internal copy. The system clipboard is not used for this.
        /// </summary>
        private string m_clipBoardValue;
        /// <summary>
        /// Column the popup menu or copy/paste currently refers to. It is overwritten by the
        /// right-click hit test, by SetBarButtonStatus, and by ClipBoardCopy and ClipBoardPaste.
        /// </summary>
        private GridColumn m_menuColumn;
        /// <summary>
        /// Row handle under the last right-click, or the single selected row during a copy.
        /// </summary>
        private int m_menuRowHandle;
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        public ChangeItemNumberForm(List<ItemRevision> selectedItems)
        {
            // Must run first: the code below uses the combo box, the grid view and the bar items
            // that it creates.
            InitializeComponent();

            m_items = selectedItems;
            // Created before the context check, so the history exists even when the constructor
            // returns early.
            m_itemNumberHistory = new Dictionary<long, Dictionary<long, ItemNumberInfo>>();

            // The form's own type selects the default numbering context. With no context, the
            // constructor stops here: the combo box stays empty, and the grid mouse handler and
            // copy/paste menu handlers below are not attached.
            NumberSchemeContext context = NumberSchemeContextManager.Instance.GetDefaultContext(this.GetType());
            if (context == null)
                return;
            
            m_activeNumberingSchemes = context.GetSchemes(SchemeCategory.Item);


            // The graphics object is only used to measure scheme names so the drop-down list can
            // be widened.
            using (Graphics g = Graphics.FromHwnd(m_comboBoxActiveScheme.Handle))
            {
                foreach (INumberingScheme number in m_activeNumberingSchemes)
                {
                    m_comboBoxActiveScheme.Items.Add(number);
                    // Setting SelectedItem raises m_comboBoxActiveScheme_SelectedIndexChanged,
                    // which was hooked up in InitializeComponent, so the grid is populated right
                    // here for the primary scheme. If no scheme is primary, nothing is selected
                    // and the grid stays empty until the user picks a scheme.
                    if (number.DefaultStatus == NumberingSchemeDefaultStatus.Primary)
                    {
                        m_selectedNumberingScheme = number;
                        m_comboBoxActiveScheme.SelectedItem = m_selectedNumberingScheme;
                    }

                    // Text is measured with the icon title font and no wrapping (maximum width
                    // int.MaxValue), giving the single-line width of the scheme name.
                    SizeF size = g.MeasureString(number.ToString(), Connectivity.Common.SystemFonts.IconTitleFont, int.MaxValue);
                    int comboBoxBorderSize = 4;
                    // Widens the drop-down only when a name does not fit. For example, with
                    // DropDownWidth 100 and a measured width of 150.3, the test 150.3 > 96 passes
                    // and the width becomes 154. Later, shorter names never shrink it.
                    if( size.Width > m_comboBoxActiveScheme.DropDownWidth - comboBoxBorderSize)
                    {
                        m_comboBoxActiveScheme.DropDownWidth = (int)size.Width + comboBoxBorderSize;
                    }
                }
            }


            // These handlers are attached in code rather than in the designer. They are skipped
            // when the constructor returns early because no context exists.
            m_itemNumberingGridView.MouseUp += m_itemNumberingGridView_MouseUp;
            m_copyBarButtonItem.ItemClick += m_copyBarButtonItem_ItemClick;
            m_pasteBarButtonItem.ItemClick += m_pasteBarButtonItem_ItemClick;


        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only designer components are disposed here. The repository editors created in
            // PopulateGrid belong to the grid control's RepositoryItems.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChangeItemNumberForm));
            this.m_comboBoxActiveScheme = new System.Windows.Forms.ComboBox();
            this.m_labelSelectScheme = new System.Windows.Forms.Label();
            this.m_labelAssignItemNumbers = new System.Windows.Forms.Label();
            this.m_itemNumberingGridControl = new DevExpress.XtraGrid.GridControl();
            this.m_itemNumberingGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.m_buttonCancelAssign = new System.Windows.Forms.Button();
            this.m_buttonOK = new System.Windows.Forms.Button();
            this.m_buttonHelpAssign = new System.Windows.Forms.Button();
            this.m_buttonPreview = new System.Windows.Forms.Button();
            this.m_itemNumberingPopupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.m_copyBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.m_pasteBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.m_itemNumberingBarManager = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            ((System.ComponentModel.ISupportInitialize)(this.m_itemNumberingGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_itemNumberingGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_itemNumberingPopupMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_itemNumberingBarManager)).BeginInit();
            this.SuspendLayout();
            // 
            // m_comboBoxActiveScheme
            // 
            this.m_comboBoxActiveScheme.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_comboBoxActiveScheme.DropDownWidth = 100;
            resources.ApplyResources(this.m_comboBoxActiveScheme, "m_comboBoxActiveScheme");
            this.m_comboBoxActiveScheme.Name = "m_comboBoxActiveScheme";
            this.m_helpProviderDialog.SetShowHelp(this.m_comboBoxActiveScheme, ((bool)(resources.GetObject("m_comboBoxActiveScheme.ShowHelp"))));
            this.m_comboBoxActiveScheme.SelectedIndexChanged += new System.EventHandler(this.m_comboBoxActiveScheme_SelectedIndexChanged);
            // 
            // m_labelSelectScheme
            // 
            resources.ApplyResources(this.m_labelSelectScheme, "m_labelSelectScheme");
            this.m_labelSelectScheme.Name = "m_labelSelectScheme";
            this.m_helpProviderDialog.SetShowHelp(this.m_labelSelectScheme, ((bool)(resources.GetObject("m_labelSelectScheme.ShowHelp"))));
            // 
            // m_labelAssignItemNumbers
            // 
            resources.ApplyResources(this.m_labelAssignItemNumbers, "m_labelAssignItemNumbers");
            this.m_labelAssignItemNumbers.Name = "m_labelAssignItemNumbers";
            this.m_helpProviderDialog.SetShowHelp(this.m_labelAssignItemNumbers, ((bool)(resources.GetObject("m_labelAssignItemNumbers.ShowHelp"))));
            // 
            // m_itemNumberingGridControl
            // 
            resources.ApplyResources(this.m_itemNumberingGridControl, "m_itemNumberingGridControl");
            this.m_itemNumberingGridControl.EmbeddedNavigator.Name = "";
            this.m_itemNumberingGridControl.MainView = this.m_itemNumberingGridView;
            this.m_itemNumberingGridControl.Name = "m_itemNumberingGridControl";
            this.m_helpProviderDialog.SetShowHelp(this.m_itemNumberingGridControl, ((bool)(resources.GetObject("m_itemNumberingGridControl.ShowHelp"))));
            this.m_itemNumberingGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.m_itemNumberingGridView});
            // 
            // m_itemNumberingGridView
            // 
            this.m_itemNumberingGridView.Appearance.FocusedRow.BackColor = System.Drawing.SystemColors.Window;
            this.m_itemNumberingGridView.Appearance.FocusedRow.ForeColor = System.Drawing.SystemColors.WindowText;
            this.m_itemNumberingGridView.Appearance.FocusedRow.Options.UseBackColor = true;
            this.m_itemNumberingGridView.Appearance.FocusedRow.Options.UseForeColor = true;
            this.m_itemNumberingGridView.Appearance.HideSelectionRow.BackColor = System.Drawing.SystemColors.Window;
            this.m_itemNumberingGridView.Appearance.HideSelectionRow.ForeColor = System.Drawing.SystemColors.WindowText;
            this.m_itemNumberingGridView.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.m_itemNumberingGridView.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.m_itemNumberingGridView.Appearance.SelectedRow.BackColor = System.Drawing.SystemColors.Window;
            this.m_itemNumberingGridView.Appearance.SelectedRow.ForeColor = System.Drawing.SystemColors.WindowText;
            this.m_itemNumberingGridView.Appearance.SelectedRow.Options.UseBackColor = true;
            this.m_itemNumberingGridView.Appearance.SelectedRow.Options.UseForeColor = true;
            this.m_itemNumberingGridView.GridControl = this.m_itemNumberingGridControl;
            resources.ApplyResources(this.m_itemNumberingGridView, "m_itemNumberingGridView");
            this.m_itemNumberingGridView.Name = "m_itemNumberingGridView";
            this.m_itemNumberingGridView.OptionsBehavior.FocusLeaveOnTab = true;
            this.m_itemNumberingGridView.OptionsCustomization.AllowFilter = false;
            this.m_itemNumberingGridView.OptionsMenu.EnableColumnMenu = false;
            this.m_itemNumberingGridView.OptionsMenu.EnableFooterMenu = false;
            this.m_itemNumberingGridView.OptionsMenu.EnableGroupPanelMenu = false;
            this.m_itemNumberingGridView.OptionsSelection.MultiSelect = true;
            this.m_itemNumberingGridView.OptionsView.ColumnAutoWidth = false;
            this.m_itemNumberingGridView.OptionsView.ShowGroupPanel = false;
            // 
            // m_buttonCancelAssign
            // 
            resources.ApplyResources(this.m_buttonCancelAssign, "m_buttonCancelAssign");
            this.m_buttonCancelAssign.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_buttonCancelAssign.Name = "m_buttonCancelAssign";
            this.m_helpProviderDialog.SetShowHelp(this.m_buttonCancelAssign, ((bool)(resources.GetObject("m_buttonCancelAssign.ShowHelp"))));
            this.m_buttonCancelAssign.Click += new System.EventHandler(this.m_buttonCancelAssign_Click);
            // 
            // m_buttonOK
            // 
            resources.ApplyResources(this.m_buttonOK, "m_buttonOK");
            this.m_buttonOK.Name = "m_buttonOK";
            this.m_helpProviderDialog.SetShowHelp(this.m_buttonOK, ((bool)(resources.GetObject("m_buttonOK.ShowHelp"))));
            this.m_buttonOK.Click += new System.EventHandler(this.m_buttonOK_Click);
            // 
            // m_buttonHelpAssign
            // 
            resources.ApplyResources(this.m_buttonHelpAssign, "m_buttonHelpAssign");
            this.m_buttonHelpAssign.Name = "m_buttonHelpAssign";
            this.m_helpProviderDialog.SetShowHelp(this.m_buttonHelpAssign, ((bool)(resources.GetObject("m_buttonHelpAssign.ShowHelp"))));
            this.m_buttonHelpAssign.Click += new System.EventHandler(this.m_buttonHelpAssign_Click);
            // 
            // m_buttonPreview
            // 
            resources.ApplyResources(this.m_buttonPreview, "m_buttonPreview");
            this.m_buttonPreview.Name = "m_buttonPreview";
            this.m_helpProviderDialog.SetShowHelp(this.m_buttonPreview, ((bool)(resources.GetObject("m_buttonPreview.ShowHelp"))));
            this.m_buttonPreview.Click += new System.EventHandler(this.m_buttonPreview_Click);
            // 
            // m_itemNumberingPopupMenu
            // 
            this.m_itemNumberingPopupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new LinkPersistInfo(this.m_copyBarButtonItem),
            new LinkPersistInfo(this.m_pasteBarButtonItem)});
            this.m_itemNumberingPopupMenu.Manager = this.m_itemNumberingBarManager;
            this.m_itemNumberingPopupMenu.Name = "m_itemNumberingPopupMenu";
            // 
            // m_copyBarButtonItem
            // 
            resources.ApplyResources(this.m_copyBarButtonItem, "m_copyBarButtonItem");
            this.m_copyBarButtonItem.Id = 4;
            this.m_copyBarButtonItem.Name = "m_copyBarButtonItem";
            // 
            // m_pasteBarButtonItem
            // 
            resources.ApplyResources(this.m_pasteBarButtonItem, "m_pasteBarButtonItem");
            this.m_pasteBarButtonItem.Id = 5;
            this.m_pasteBarButtonItem.Name = "m_pasteBarButtonItem";
            // 
            // m_itemNumberingBarManager
            // 
            this.m_itemNumberingBarManager.DockControls.Add(this.barDockControlTop);
            this.m_itemNumberingBarManager.DockControls.Add(this.barDockControlBottom);
            this.m_itemNumberingBarManager.DockControls.Add(this.barDockControlLeft);
            this.m_itemNumberingBarManager.DockControls.Add(this.barDockControlRight);
            this.m_itemNumberingBarManager.Form = this;
            this.m_itemNumberingBarManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.m_copyBarButtonItem,
            this.m_pasteBarButtonItem});
            this.m_itemNumberingBarManager.MaxItemId = 6;
            // 
            // barDockControlTop
            // 
            this.m_helpProviderDialog.SetShowHelp(this.barDockControlTop, ((bool)(resources.GetObject("barDockControlTop.ShowHelp"))));
            // 
            // barDockControlBottom
            // 
            this.m_helpProviderDialog.SetShowHelp(this.barDockControlBottom, ((bool)(resources.GetObject("barDockControlBottom.ShowHelp"))));
            // 
            // barDockControlLeft
            // 
            this.m_helpProviderDialog.SetShowHelp(this.barDockControlLeft, ((bool)(resources.GetObject("barDockControlLeft.ShowHelp"))));
            // 
            // barDockControlRight
            // 
            this.m_helpProviderDialog.SetShowHelp(this.barDockControlRight, ((bool)(resources.GetObject("barDockControlRight.ShowHelp"))));
            // 
            // ChangeItemNumberForm
            // 
            this.AcceptButton = this.m_buttonOK;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.m_buttonCancelAssign;
            this.Controls.Add(this.m_buttonPreview);
            this.Controls.Add(this.m_buttonCancelAssign);
            this.Controls.Add(this.m_buttonOK);
            this.Controls.Add(this.m_buttonHelpAssign);
            this.Controls.Add(this.m_labelAssignItemNumbers);
            this.Controls.Add(this.m_itemNumberingGridControl);
            this.Controls.Add(this.m_comboBoxActiveScheme);
            this.Controls.Add(this.m_labelSelectScheme);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.m_helpProviderDialog.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.HelpKeyword = "ID_psedititemnumberref.htm";
            this.m_helpProviderDialog.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.Name = "ChangeItemNumberForm";
            this.PersistLocation = true;
            this.m_helpProviderDialog.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            ((System.ComponentModel.ISupportInitialize)(this.m_itemNumberingGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_itemNumberingGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_itemNumberingPopupMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_itemNumberingBarManager)).EndInit();
            this.ResumeLayout(false);


        }
        #endregion

       
        #region Private Methods

        /// <summary>
        /// Populate item number grid
        /// 1, fill the data of grid
        /// 2, adjust grid view
        /// </summary>
        private void PopulateGrid()
        {
            //Prepare grid data source
            DataTable dataTable = new DataTable();
            // The table is rebuilt from scratch on every call, so switching schemes replaces the
            // whole column layout.
            DataColumn dataColumn = null;
            DataRow dataRow = null;

            //Set datasource and format columns
            dataColumn = new DataColumn("ItemMasterId", typeof(long));
            // Hidden key column. Every row lookup (GetItemNumberInfo, GetUpdateReadyRows) reads it
            // to map a grid row handle back to its ItemNumberInfo, so the mapping still holds
            // after sorting.
            dataTable.Columns.Add(dataColumn);

            dataColumn = new DataColumn(Resource.IDS_CHANGEITEMNUMBERFORM_OLDITEMNUMBER_COLUMN, typeof(string));
            dataTable.Columns.Add(dataColumn);

            dataColumn = new DataColumn(Resource.IDS_CHANGEITEMNUMBERFORM_NEWITEMNUMBER_COLUMN, typeof(string));
            dataTable.Columns.Add(dataColumn);

            // Column layout comes from the first revision's info only, on the assumption that
            // every info built for the same scheme has the same fields. m_items must hold at least
            // one revision.
            ItemNumberInfo itemNumberInfo = m_itemNumberInfoCollection[m_items[0].MasterID];


            foreach (FieldDescription fieldDes in itemNumberInfo.Fields)
            {
                // Delimiter fields get no column, since they hold no user input. They still count
                // in the field index used in UpdateItemNumber.
                if (fieldDes.Type != typeof(DelimiterField))
                {
                    dataColumn = new DataColumn(fieldDes.Name, typeof(string));
                    dataTable.Columns.Add(dataColumn);
                }
            }


            // One row per distinct master ID. Revisions sharing a master collapse into one row,
            // because the collection is keyed by master ID.
            foreach (ItemNumberInfo itemNumberInfo1 in m_itemNumberInfoCollection.Values)
            {
                dataRow = dataTable.NewRow();
                dataRow["ItemMasterId"] = itemNumberInfo1.ItemMasterId;
                dataRow[Resource.IDS_CHANGEITEMNUMBERFORM_OLDITEMNUMBER_COLUMN] = itemNumberInfo1.OldItemNumber;
                // The new-number cell shows whatever Preview returns at this moment, which may be
                // a placeholder until numbers are generated.
                dataRow[Resource.IDS_CHANGEITEMNUMBERFORM_NEWITEMNUMBER_COLUMN] = itemNumberInfo1.Preview;
                foreach (FieldDescription fieldDes1 in itemNumberInfo1.Fields)
                {
                    if (fieldDes1.Type != typeof(DelimiterField))
                    {
                        // Only non-delimiter fields are written, which matches the columns created
                        // above. A field name missing from the first info's layout would have no
                        // column here.
                        dataRow[fieldDes1.Name] = fieldDes1.Value;
                    }
                }
                dataTable.Rows.Add(dataRow);
            }

            // PopulateColumns creates a grid column for each table column, using the table column
            // names as field names. The lookups by name below depend on this.
            m_itemNumberingGridControl.DataSource = dataTable;
            m_itemNumberingGridView.PopulateColumns();

            //set columns' capabilities
            GridColumnCollection columns = m_itemNumberingGridView.Columns;

            // SetNonEditableColumnOptions turns sorting off, so AllowSort is set again afterwards.
            // Reversing the two lines would leave these columns unsortable.
            SetNonEditableColumnOptions(columns["ItemMasterId"]);
            columns["ItemMasterId"].OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            // VisibleIndex -1 hides the ID column while keeping it in the data source for lookups.
            columns["ItemMasterId"].VisibleIndex = -1;

            SetNonEditableColumnOptions(columns[Resource.IDS_CHANGEITEMNUMBERFORM_OLDITEMNUMBER_COLUMN]);
            columns[Resource.IDS_CHANGEITEMNUMBERFORM_OLDITEMNUMBER_COLUMN].OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            columns[Resource.IDS_CHANGEITEMNUMBERFORM_OLDITEMNUMBER_COLUMN].MinWidth = MIN_COLUMN_WIDTH;
            columns[Resource.IDS_CHANGEITEMNUMBERFORM_OLDITEMNUMBER_COLUMN].Width = COLUMN_WIDTH;


            SetNonEditableColumnOptions(columns[Resource.IDS_CHANGEITEMNUMBERFORM_NEWITEMNUMBER_COLUMN]);
            columns[Resource.IDS_CHANGEITEMNUMBERFORM_NEWITEMNUMBER_COLUMN].OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            columns[Resource.IDS_CHANGEITEMNUMBERFORM_NEWITEMNUMBER_COLUMN].MinWidth = MIN_COLUMN_WIDTH;
            columns[Resource.IDS_CHANGEITEMNUMBERFORM_NEWITEMNUMBER_COLUMN].Width = COLUMN_WIDTH;
			
            //format dynamic fields' column capabilities
            foreach (FieldDescription fieldDes in itemNumberInfo.Fields)
            {
                // Field types whose values come from the scheme rather than the user are shown
                // read-only and cannot take focus, so they can't be edited or reached with Tab.
                if (fieldDes.Type == typeof(AutogeneratedField) || fieldDes.Type == typeof(ComplexField) || fieldDes.Type == typeof(FixedTextField) || fieldDes.Type == typeof(WorkgroupLabelField))
                {
                    SetNonEditableColumnOptions(columns[fieldDes.Name]);
                    columns[fieldDes.Name].MinWidth = MIN_COLUMN_WIDTH;
                    columns[fieldDes.Name].Width = COLUMN_WIDTH;
                }
                else if (fieldDes.Type == typeof(FreeTextField))
                {
                    // Each call to PopulateGrid creates fresh editors, so their handlers are tied
                    // to the current scheme's columns. MaxLength limits typing to the field's
                    // declared length.
                    RepositoryItemTextEdit freeTextEditor = new RepositoryItemTextEdit();
                    freeTextEditor.MaxLength = fieldDes.MaxLength;
                    freeTextEditor.EditValueChanged += new EventHandler(freeTextEditor_EditValueChanged);
                    //Disable default copy and paste menu for TextEdit when grid copy paste.
                    freeTextEditor.ContextMenu = new System.Windows.Forms.ContextMenu();
                    // Right-click, key press and key down are handled on the editor so that the
                    // grid's copy/paste menu and shortcuts still work while a cell is being
                    // edited.
                    freeTextEditor.MouseUp += freeTextEditor_MouseUp;
                    freeTextEditor.KeyPress += freeTextEditor_KeyPress;
                    freeTextEditor.KeyDown += freeTextEditor_KeyDown;
                    m_itemNumberingGridControl.RepositoryItems.Add(freeTextEditor);
                    columns[fieldDes.Name].ColumnEdit = freeTextEditor;

                    SetEditableColumnOptions(columns[fieldDes.Name]);
                    columns[fieldDes.Name].MinWidth = MIN_COLUMN_WIDTH;
                    columns[fieldDes.Name].Width = COLUMN_WIDTH;
                }
                else if (fieldDes.Type == typeof(PredefinedListField))
                {
                    // The drop-down lists each code word's ToString text, which GetCode later
                    // reduces to the code before the first " - ".
                    RepositoryItemComboBox predefinedListEditor = new RepositoryItemComboBox();
                    foreach (CodeWord codeWord in fieldDes.CodeList)
                    {
                        predefinedListEditor.Items.Add(codeWord.ToString());
                    }
                    // A list choice raises both SelectedIndexChanged and EditValueChanged. The
                    // second handler also checks the code and clears it when it is not a valid
                    // code.
                    predefinedListEditor.SelectedIndexChanged += new EventHandler(predefinedListEditor_SelectedIndexChanged);
                    predefinedListEditor.EditValueChanged += new EventHandler(predefinedListEditor_EditValueChanged);
                    //Disable default copy and paste menu for TextEdit when grid copy paste.
                    predefinedListEditor.ContextMenu = new System.Windows.Forms.ContextMenu();
                    predefinedListEditor.MouseUp += predefinedListEditor_MouseUp;
                    predefinedListEditor.KeyPress += predefinedListEditor_KeyPress;
                    predefinedListEditor.KeyDown += predefinedListEditor_KeyDown;
                    m_itemNumberingGridControl.RepositoryItems.Add(predefinedListEditor);
                    columns[fieldDes.Name].ColumnEdit = predefinedListEditor;

                    SetEditableColumnOptions(columns[fieldDes.Name]);
                    columns[fieldDes.Name].MinWidth = MIN_COLUMN_WIDTH;
                    columns[fieldDes.Name].Width = COLUMN_WIDTH;
                }
            }

            // Created after the grid is bound, and recreated on every repopulation, so any old
            // selection is dropped when the scheme changes.
            m_cellSelector = new MultiCellSelector(m_itemNumberingGridView);
        }

        /// <summary>
        /// Set the column can be displayed but can't be edited.
        /// Also disable edit in embedded text editor if it exists.
        /// </summary>
        private void SetNonEditableColumnOptions(GridColumn column)
        {
            // Resizing stays allowed. Editing and focus are turned off, and any embedded editor is
            // made read-only too.
            column.OptionsColumn.AllowSize = true;
            column.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            column.OptionsColumn.AllowEdit = false;
            if (column.ColumnEdit != null)
            {
                column.ColumnEdit.ReadOnly = true;
            }
            column.OptionsColumn.AllowFocus = false;
        }

        /// <summary>
        /// Set the column can be displayed and edited. 
        /// Also enable edit in embedded text editor if it exists.
        /// </summary>
        private void SetEditableColumnOptions(GridColumn column)
        {
            // Resizing, sorting, editing and focus are all turned on, and any embedded editor
            // becomes writable.
            column.OptionsColumn.AllowSize = true;
            column.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            column.OptionsColumn.AllowEdit = true;
            column.OptionsColumn.AllowEdit = true;
            if (column.ColumnEdit != null)
            {
                column.ColumnEdit.ReadOnly = false;
            }
            column.OptionsColumn.AllowFocus = true;
        }

        /// <summary>
        /// Builds one message prefix per record: the error text resource followed by that item's
        /// old number and ": ". Each record's MasterId must be present in the current collection.
        /// </summary>
        private List<string> GetErrorMessages(List<NumberRecord> records)
        {
            List<string> msgList = new List<string>();
            ItemNumberInfo numberInfo = null;
            string msg;
            foreach (NumberRecord record in records)
            {
                numberInfo = m_itemNumberInfoCollection[record.MasterId];
                msg = Resource.IDS_EDITITEMNUMBERFORM_ERRORMESSAGE_ITEM + numberInfo.OldItemNumber + ": ";
                msgList.Add(msg);
            }
            return msgList;
        }

        /// <summary>
        /// Reduces a list entry to its code. For example "AB - Assembly" gives "AB", and "A - B -
        /// C" gives "A" because only the first " - " counts. Text without " - " is returned
        /// unchanged, and null is returned as null.
        /// </summary>
        private string GetCode(string codeDes)
        {
            if (codeDes == null)
                return null;

            if (codeDes.IndexOf(" - ") == -1)
                return codeDes;
            else
                return codeDes.Substring(0, codeDes.IndexOf(" - "));
        }

        /// <returns>
        /// return rows with item changed. 
        /// </returns>
        private int[] GetUpdateReadyRows()
        {
            // Walks row handles 0 to RowCount - 1 in display order. The result holds row handles,
            // not data source indexes.
            List<int> readyRowList = new List<int>();
            for (int rowNum = 0; rowNum < m_itemNumberingGridView.RowCount; rowNum++)
            {
                DataRowView dataRowView = m_itemNumberingGridView.GetRow(rowNum) as DataRowView;
                long itemMasterId = (long)dataRowView.Row["ItemMasterId"];
                ItemNumberInfo numberInfo = m_itemNumberInfoCollection[itemMasterId];
                // Only rows in the Ready state are collected; Dirty and Current rows are skipped.
                if (numberInfo.ItemNumberGenerationState == ItemNumberGenerationState.Ready)
                {
                    readyRowList.Add(rowNum);
                }
            }
            return readyRowList.ToArray();
        }

        private ItemNumberInfo GetItemNumberInfo(int rowHandle)
        {
            // rowHandle must refer to a data row. The hidden ID column links the grid row to its
            // entry in m_itemNumberInfoCollection.
            DataRowView dataRowView = m_itemNumberingGridView.GetRow(rowHandle) as DataRowView;
            long itemMasterId = (long)dataRowView.Row["ItemMasterId"];
            return m_itemNumberInfoCollection[itemMasterId];
        }

        /// <summary>
        /// Update the item number in local item number info list
        /// </summary>
        /// <returns>
        /// false if fails. 
        /// </returns>
        private bool UpdateItemNumber()
        {
            // When no row is Ready, nothing is sent to the scheme and the method returns true.
            int[] readyRows = GetUpdateReadyRows();
            if (readyRows.Length > 0)
            {
                List<NumberRequest> requestList = new List<NumberRequest>(readyRows.Length);
                for (int i = 0; i < readyRows.Length; i++)
                {
                    ItemNumberInfo numberInfo = GetItemNumberInfo(readyRows[i]);
                    NumberRequest request = new NumberRequest();
                    request.SchemeID = m_selectedNumberingScheme.SchemeID;
                    request.MasterId = numberInfo.ItemMasterId;
                    // Inputs are keyed by the field's position in Fields, counting delimiter and
                    // fixed fields. For example, with fields [FixedText, Delimiter, FreeText] the
                    // only input has index 2. Only free text and predefined list fields are sent.
                    for (int col = 0; col < numberInfo.Fields.Length; ++col)
                    {
                        if (numberInfo.Fields[col].Type == typeof(FreeTextField) ||
                            numberInfo.Fields[col].Type == typeof(PredefinedListField))
                        {
                            request.SchemeInputs.Add(new InputElement(col, numberInfo.Fields[col].Value));
                        }
                    }
                    requestList.Add(request);
                }
                List<NumberRecord> recordList = null;

                try
                {
                    // The inner catch passes scheme errors to ItemRestrictionUtility for the
                    // change-item-number operation. The outer catch shows any exception thrown
                    // during that handling. Both paths return false and leave every row's state
                    // unchanged.
                    try
                    {
                        recordList = m_selectedNumberingScheme.GenerateNumber(requestList);
                    }
                    catch (Exception numberingException)
                    {
                        ItemRestrictionUtility.HandleException(numberingException, (long)ProductOperations.ChangeItemNumber);
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    Autodesk.DataManagement.Client.Framework.Forms.Library.ShowError(ex, null);
                    return false;
                }

                // Each requested master ID is expected back exactly once. A repeated MasterId
                // would make Add throw, and a missing one would make the lookup below throw.
                Dictionary<long, NumberRecord> recordDic = new Dictionary<long, NumberRecord>();
                foreach (NumberRecord record in recordList)
                {
                    recordDic.Add(record.MasterId, record);
                }

                for (int i = 0; i < readyRows.Length; i++)
                {
                    ItemNumberInfo numberInfo = GetItemNumberInfo(readyRows[i]);
                    // Marking the row Current keeps it out of the next GetUpdateReadyRows call
                    // until an edit makes it Dirty again.
                    numberInfo.NewItemNumber = recordDic[numberInfo.ItemMasterId].Number;
                    numberInfo.ItemNumberGenerationState = ItemNumberGenerationState.Current;
                    // The row's new-number cell is refreshed with Preview after NewItemNumber is
                    // set, so it shows the generated number.
                    m_itemNumberingGridView.SetRowCellValue(readyRows[i], m_itemNumberingGridView.Columns[Resource.IDS_CHANGEITEMNUMBERFORM_NEWITEMNUMBER_COLUMN], numberInfo.Preview);
                }
            }
            return true;
        }

        #endregion

        #region Event Handlers


        /// <summary>
        /// load columns and populate grid when selection changes
        /// </summary>
        private void m_comboBoxActiveScheme_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedItem holds the INumberingScheme object added in the constructor, so the cast
            // succeeds for every entry in the list.
            m_selectedNumberingScheme = m_comboBoxActiveScheme.SelectedItem as INumberingScheme;
            long numberingId = m_selectedNumberingScheme.SchemeID;


            // The first visit to a scheme builds a fresh info per master ID and stores it in the
            // history. Later visits reuse the stored map, so earlier inputs and numbers come back.
            if (!m_itemNumberHistory.ContainsKey(numberingId))
            {
                m_itemNumberInfoCollection = new Dictionary<long, ItemNumberInfo >();
                foreach (ItemRevision revision in m_items)
                {
                    // Duplicate master IDs in m_items are replaced rather than added twice, so the
                    // last revision with a given master wins. For example, two revisions of master
                    // 7 give one entry, built from the second revision.
                    if (m_itemNumberInfoCollection.ContainsKey(revision.MasterID))
                    {
                        m_itemNumberInfoCollection.Remove(revision.MasterID);
                    }
                    m_itemNumberInfoCollection.Add(revision.MasterID, new ItemNumberInfo(revision, m_selectedNumberingScheme));
                }
                m_itemNumberHistory.Add(numberingId, m_itemNumberInfoCollection);
            }
            else
            {
                // The reused map becomes the current collection, so edits keep flowing into the
                // history entry.
                m_itemNumberInfoCollection = m_itemNumberHistory[numberingId];
            }

            // The grid is rebuilt whether the map is new or reused, because the column layout
            // depends on the scheme.
            PopulateGrid();
        }

        /// <summary>
        /// Edit value in grid's data source when free text editor value changed
        /// </summary>
        private void freeTextEditor_EditValueChanged(object sender, EventArgs e)
        {
            // The sender is the shared column editor, so the row and column come from the grid's
            // focus rather than from the editor.
            TextEdit freeTextEditor = sender as TextEdit;
            string editValue = freeTextEditor.EditValue as string; 
            GridColumn focusedColumn = m_itemNumberingGridView.FocusedColumn;
            int rowHandle = m_itemNumberingGridView.FocusedRowHandle;

            //update item number
            ItemNumberInfo numberInfo = GetItemNumberInfo(rowHandle);
            // The row is marked Dirty before the field value is set. UpdateState then runs after
            // the new input is in place and may change that state.
            numberInfo.ItemNumberGenerationState = ItemNumberGenerationState.Dirty;
            numberInfo.GetField(focusedColumn.FieldName).Value = editValue;
            numberInfo.UpdateState();
            // The preview cell is refreshed, then the field cell is written so the data source
            // matches what was typed.
            m_itemNumberingGridView.SetRowCellValue(rowHandle, m_itemNumberingGridView.Columns[Resource.IDS_CHANGEITEMNUMBERFORM_NEWITEMNUMBER_COLUMN], numberInfo.Preview);
            m_itemNumberingGridView.SetRowCellValue(rowHandle, m_itemNumberingGridView.Columns[focusedColumn.FieldName], editValue);
        }

        /// <summary>
        /// Edit value in grid's data source when predefined list editor value changed
        /// </summary>
        private void predefinedListEditor_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBoxEdit cmbEditor = sender as ComboBoxEdit;
            string editValue = cmbEditor.EditValue as string;
            GridColumn focusedColumn = m_itemNumberingGridView.FocusedColumn;
            int rowHandle = m_itemNumberingGridView.FocusedRowHandle;

            //update item number
            ItemNumberInfo numberInfo = GetItemNumberInfo(rowHandle);
            numberInfo.ItemNumberGenerationState = ItemNumberGenerationState.Dirty;
            // Only the code part of the chosen entry is stored, so the cell shows "AB" rather than
            // "AB - Assembly".
            string code = GetCode(editValue);
            numberInfo.GetField(focusedColumn.FieldName).Value = code;
            numberInfo.UpdateState();
            m_itemNumberingGridView.SetRowCellValue(rowHandle, m_itemNumberingGridView.Columns[Resource.IDS_CHANGEITEMNUMBERFORM_NEWITEMNUMBER_COLUMN], numberInfo.Preview);
            m_itemNumberingGridView.SetRowCellValue(rowHandle, m_itemNumberingGridView.Columns[focusedColumn.FieldName], code);
        }

        /// <summary>
        /// Set dialog result when canceled.
        /// </summary>
        private void m_buttonCancelAssign_Click(object sender, EventArgs e)
        {
            // The cancel button already has DialogResult Cancel from the designer. Here it is set
            // again explicitly before the form closes.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        //enable or disable menu item
        private void SetBarButtonStatus()
        {
            //no cell selected
            if (m_cellSelector.Selection.IsEmpty())
            {
                // With an empty selection both menu entries are disabled, and m_menuColumn is left
                // as it was.
                m_copyBarButtonItem.Enabled = false;
                m_pasteBarButtonItem.Enabled = false;
                return;
            }

            //Accept only one copy
            if (m_cellSelector.Selection.Count == 1)
            {
                m_copyBarButtonItem.Enabled = true;
            }
            else
            {
                m_copyBarButtonItem.Enabled = false;
            }

            //another column
            m_menuColumn = m_cellSelector.Selection.Column;
            // Paste is enabled only when the selected column is the one the internal clipboard
            // came from. Before any copy, m_clipBoardColumn is null.
            if (m_menuColumn == m_clipBoardColumn)
            {
                m_pasteBarButtonItem.Enabled = true;
            }
            else
            {
                m_pasteBarButtonItem.Enabled = false;
            }
        }

        //pop up copy/paste menu when clicking right mouse button
        void freeTextEditor_MouseUp(object sender, MouseEventArgs e)
        {
            // Right-clicking inside an active editor shows the same grid menu. The editor's own
            // menu was replaced with an empty one in PopulateGrid.
            if (e.Button == MouseButtons.Right)
            {
                SetBarButtonStatus();
                m_itemNumberingPopupMenu.ShowPopup(Control.MousePosition);
            }
        }

        //pop up copy/paste menu when clicking right mouse button
        void predefinedListEditor_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                SetBarButtonStatus();
                m_itemNumberingPopupMenu.ShowPopup(Control.MousePosition);
            }
        }

        //pop up copy/paste menu when clicking right mouse button
        private void m_itemNumberingGridView_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // The hit test records the row and column under the cursor. The menu appears only
                // when that cell is part of the current multi-cell selection.
                GridHitInfo hitInfo = m_itemNumberingGridView.CalcHitInfo(new Point(e.X, e.Y));
                m_menuRowHandle = hitInfo.RowHandle;
                m_menuColumn = hitInfo.Column;
                //do not pop if rightclick not on cell 
                if (!m_cellSelector.Selection.Contains(m_menuRowHandle, m_menuColumn))
                {
                    return;
                }

                SetBarButtonStatus();
                m_itemNumberingPopupMenu.ShowPopup(Control.MousePosition);
            }
        }

        private void m_copyBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            ClipBoardCopy();
        }

        private void ClipBoardCopy()
        {
            // Copy is ignored unless exactly one cell is selected.
            if (m_cellSelector.Selection.Count != 1)
            {
                return;
            }

            m_menuRowHandle = m_cellSelector.Selection.Rows[0];
            m_menuColumn = m_cellSelector.Selection.Column;

            m_clipBoardColumn = m_menuColumn;
            // By default the whole cell value is copied. A non-string value gives null.
            m_clipBoardValue = m_itemNumberingGridView.GetRowCellValue(m_menuRowHandle, m_menuColumn) as string;

            //if in editing mode, try to give the selected text in textbox
            if (m_itemNumberingGridView.State == DevExpress.XtraGrid.Views.Grid.GridState.Editing)
            {
                // In DevExpress a ComboBoxEdit is also a TextEdit, so it is excluded explicitly.
                // For a plain text editor only the selected text is copied; otherwise the editor
                // is closed.
                TextEdit textEditor = m_itemNumberingGridView.ActiveEditor as TextEdit;
                if ((textEditor != null) && !(textEditor is ComboBoxEdit))
                {
                    m_clipBoardValue = textEditor.SelectedText;
                }
                else
                {
                    m_itemNumberingGridView.HideEditor();
                }
            }
            else
            {
                m_itemNumberingGridView.HideEditor();
            }

        }

        private void m_pasteBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            ClipBoardPaste();
        }

        private void ClipBoardPaste()
        {
            // Nothing happens on an empty selection or when the selected column differs from the
            // copied column.
            if (m_cellSelector.Selection.IsEmpty())
            {
                return;
            }

            m_menuColumn = m_cellSelector.Selection.Column;

            if (m_menuColumn != m_clipBoardColumn)
            {
                return;
            }

            // Each selected row is processed the same way: clear its column error, mark it Dirty,
            // write the value, then refresh the preview and field cells.
            foreach (int rowIndex in m_cellSelector.Selection.Rows)
            {
                DataRow targetRow = m_itemNumberingGridView.GetDataRow(rowIndex);
                DataColumn targetColumn = (m_itemNumberingGridControl.DataSource as DataTable).Columns[m_menuColumn.FieldName];
                // Clearing the error removes a mark that an earlier OK may have set on this field.
                targetRow.SetColumnError(targetColumn, string.Empty);

                ItemNumberInfo itemNumberInfo = GetItemNumberInfo(rowIndex);
                itemNumberInfo.ItemNumberGenerationState = ItemNumberGenerationState.Dirty;
                string originalValue = itemNumberInfo.GetField(m_menuColumn.FieldName).Value;
                string newValue = m_clipBoardValue;

                //if in editing mode, try to give the selected text in textbox
                if (m_cellSelector.Selection.Count == 1 && m_itemNumberingGridView.State == DevExpress.XtraGrid.Views.Grid.GridState.Editing)
                {
                    TextEdit textEditor = m_itemNumberingGridView.ActiveEditor as TextEdit;
                    if ((textEditor != null) && !(textEditor is ComboBoxEdit) && !string.IsNullOrEmpty(originalValue ))
                    {
                        StringBuilder sb =new StringBuilder();
                        // The splice uses the value stored in the info, not the editor's current
                        // text, with the editor's selection offsets.
                        sb.Append(originalValue.Substring(0, textEditor.SelectionStart));
                        sb.Append(m_clipBoardValue);
                        sb.Append(originalValue.Substring(textEditor.SelectionStart + textEditor.SelectionLength));
                        newValue = sb.ToString();
                    }
                }

                itemNumberInfo.GetField(m_menuColumn.FieldName).Value = newValue;
                itemNumberInfo.UpdateState();
                m_itemNumberingGridView.SetRowCellValue(rowIndex, m_itemNumberingGridView.Columns[Resource.IDS_CHANGEITEMNUMBERFORM_NEWITEMNUMBER_COLUMN], itemNumberInfo.Preview);
                m_itemNumberingGridView.SetRowCellValue(rowIndex, m_menuColumn, newValue);
            }
        }

        /// <summary>
        /// Edit value in grid's data source when predefined list editor value changed
        /// </summary>
        private void predefinedListEditor_EditValueChanged(object sender, EventArgs e)
        {
            // Handles the same combo editor as predefinedListEditor_SelectedIndexChanged. It also
            // handles typed text, which SelectedIndexChanged does not cover.
            TextEdit freeTextEditor = sender as TextEdit;
            string editValue = freeTextEditor.EditValue as string;
            GridColumn focusedColumn = m_itemNumberingGridView.FocusedColumn;
            int rowHandle = m_itemNumberingGridView.FocusedRowHandle;

            //update item number
            ItemNumberInfo numberInfo = GetItemNumberInfo(rowHandle);

            numberInfo.ItemNumberGenerationState = ItemNumberGenerationState.Dirty;

            string code = GetCode(editValue);
            // A value that is not a valid code for the field is stored as an empty string, and the
            // cell is cleared.
            if (!numberInfo.GetField(focusedColumn.FieldName).IsCode(code))
            {
                code = string.Empty;
            }

            numberInfo.GetField(focusedColumn.FieldName).Value = code;
            numberInfo.UpdateState();
            m_itemNumberingGridView.SetRowCellValue(rowHandle, m_itemNumberingGridView.Columns[Resource.IDS_CHANGEITEMNUMBERFORM_NEWITEMNUMBER_COLUMN], numberInfo.Preview);
            m_itemNumberingGridView.SetRowCellValue(rowHandle, m_itemNumberingGridView.Columns[focusedColumn.FieldName], code);
        }

        /// <summary>
        /// Set dialog result when OK.
        /// check conditions, pass item number changes to calling dialog if satisfied
        /// </summary>
        private void m_buttonOK_Click(object sender, EventArgs e)
        {
            // Numbers are generated for Ready rows first. If generation fails the dialog stays
            // open, and rows keep their prior state.
            if (!UpdateItemNumber())
            {
                return;
            }

            bool success = true;


            //Mark error columns of rows whose input is not valid
            for (int rowNum = 0; rowNum < m_itemNumberingGridView.RowCount; rowNum++)
            {
                ItemNumberInfo numberInfo = GetItemNumberInfo(rowNum);
                if (numberInfo.ItemNumberGenerationState == ItemNumberGenerationState.Dirty)
                {
                    success = false;
                    foreach (FieldDescription fieldDes in numberInfo.Fields)
                    {
                        if (!fieldDes.ValidateInput())
                        {
                            DataRow dataRow = m_itemNumberingGridView.GetDataRow(rowNum);
                            DataColumn dataColumn = (m_itemNumberingGridControl.DataSource as DataTable).Columns[fieldDes.Name];
                            dataRow.SetColumnError(dataColumn, fieldDes.ErrorText);
                        }
                    }
                }
            }

            if (!success)
            {
                return;
            }
            else
            {
                // Every passed-in revision receives the new number of its master, so revisions
                // sharing a master get the same number.
                foreach (ItemRevision revision in m_items)
                {
                    revision.ItemNumber = m_itemNumberInfoCollection[revision.MasterID].NewItemNumber;
                }

                // DialogResult is set before Close, so the caller reads OK.
                this.DialogResult = DialogResult.OK;
                this.Close();

            }
        }

        private void m_buttonPreview_Click(object sender, EventArgs e)
        {
            // Same generation as OK, but the dialog stays open and the success flag is ignored.
            UpdateItemNumber();
        }

        void freeTextEditor_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Swallows characters typed while Control alone is held, so shortcut keystrokes don't
            // insert control characters. Ctrl+Shift does not match Keys.Control and is not
            // swallowed.
            if (Control.ModifierKeys == Keys.Control)
            {
                e.Handled = true;
            }
        }

        void predefinedListEditor_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Control.ModifierKeys == Keys.Control)
            {
                e.Handled = true;
            }
        }

        void freeTextEditor_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+C and Ctrl+V go to the form's own copy and paste. Every other Ctrl combination
            // is also marked handled, so the editor never runs its own Ctrl shortcuts.
            if (e.Control)
            {
                if (e.KeyCode == Keys.C)
                {
                    ClipBoardCopy();
                }
                else if (e.KeyCode == Keys.V)
                {
                    ClipBoardPaste();
                }
                e.Handled = true;
            }
        }

        void predefinedListEditor_KeyDown(object sender, KeyEventArgs e)
        {
            // Same routing as the free text editor: Ctrl+C and Ctrl+V go to the form's copy and
            // paste, and other Ctrl keys are consumed.
            if (e.Control)
            {
                if (e.KeyCode == Keys.C)
                {
                    ClipBoardCopy();
                }
                else if (e.KeyCode == Keys.V)
                {
                    ClipBoardPaste();
                }
                e.Handled = true;
            }
        }

        private void m_buttonHelpAssign_Click(object sender, EventArgs e)
        {
            // Opens help through the ShowHelp method inherited from the base dialog.
            ShowHelp();
        }
        #endregion

    }
}
