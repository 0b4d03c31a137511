/*
 * Edits how watermarks are chosen for DWF output, with three exclusive modes picked by radio
 * buttons: a lifecycle grid bound to the caller's DWFWatermarkList, a single custom text line, or
 * a property-based watermark chosen from item and file property definitions. The constructor loads
 * both watermarking parameters from ItemServices into static fields, and Init fills the grid
 * editors, binds the list and checks the radio button that matches the active parameter. Checking
 * a radio button runs RefreshWatermarkGroupBox, which enables the controls for that mode and
 * writes the parameters' Active flags. Grid edits go through ValidateData and SetDoneButtonState.
 * These compare text lengths with the limits from GetMaxLength and decide whether Done is enabled.
 * The custom text box keeps its own error flag, which blocks Done as well.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Connectivity.Application.VaultBase;
using Connectivity.Common;
using Connectivity.Common.Utils;
using Connectivity.Explorer.Framework;
using Connectivity.Services.Item;
using Connectivity.Common.BatchPlot;

namespace Connectivity.Explorer.Item.Admin
{
    /// <summary>
    /// this class describe the function to customize watermark in client dwf file
    /// </summary>
    public class CustomizeWatermarkDialog : ExplorerDialog
    {
        #region Global variables
        private Label m_labelCustomizeWaterMark;
        private System.Windows.Forms.Button m_buttonDone;
        private System.Windows.Forms.Button m_buttonCancel;
        private System.Windows.Forms.Button m_buttonHelp;
        private DevExpress.XtraGrid.GridControl m_customizeGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView m_customizeGridView;
        // Required designer variable.
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// True while the custom watermark text is longer than its limit. SetDoneButtonState keeps
        /// Done disabled while it is set, and RefreshWatermarkGroupBox does not re-enable Done
        /// while it is set.
        /// </summary>
        private bool m_customWaterMarkError;

        /// <summary>
        /// These grid editors are created here but stay empty until Init fills their items,
        /// registers them with the grid and assigns them to columns.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox m_locationComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox m_fontComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox m_sizeComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
        private DevExpress.XtraEditors.Repository.RepositoryItemColorEdit m_colorEditBox = new DevExpress.XtraEditors.Repository.RepositoryItemColorEdit();
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit m_buttonEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
        private System.Windows.Forms.GroupBox m_itemwatermarkGroupBox;
        private System.Windows.Forms.RadioButton m_itemLifecycleWatermarkRadioButton;
        private System.Windows.Forms.RadioButton m_itemCustomWatermarkRadioButton;
        private System.Windows.Forms.RadioButton m_itemPropBasedWatermarkRadioButton;
        private DevExpress.XtraEditors.ImageComboBoxEdit m_itemPropBasedWatermarkComboBoxEdit;
        private System.Windows.Forms.TextBox m_itemCustomWatermarkTextBox;
        private System.Windows.Forms.Button m_itemCustomWatermarkConfigButton;
        private System.Windows.Forms.Button m_itemPropBasedWatermarkConfigButton;
        /// <summary>
        /// Static, so every dialog instance shares the same two parameters. Each constructor
        /// overwrites them with fresh values from the service. The static CustomWatermark and
        /// PropertyWatermark properties then expose the Active flags, free text and property ids
        /// that this dialog edited.
        /// </summary>
        private static WatermarkingParameter m_customWatermarkingParameter;
        private static WatermarkingParameter m_propertyWatermarkingParameter;
        private System.Windows.Forms.ErrorProvider m_customWaterMarkErrorProvider;
        private System.Windows.Forms.ImageList m_propertyBasedImageList;

        /// <summary>
        /// Replaced by the constructor argument, so this initial empty list is never bound.
        /// </summary>
        DWFWatermarkList m_watermarkList = new DWFWatermarkList();
        #endregion

        #region Constructor

        /// <summary>
        ///  Constructor
        /// </summary>
        public CustomizeWatermarkDialog(DWFWatermarkList dwfWatermarkList)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Store data
            m_watermarkList = dwfWatermarkList;

            // The order in which these two images are added sets their indexes in the image list
            // that the property combo box draws from.
            m_propertyBasedImageList.Images.Add(Resource.PropertyTypeSystem_16);
            m_propertyBasedImageList.Images.Add(Resource.PropertyTypeUserDefined_16);
            m_itemPropBasedWatermarkComboBoxEdit.Properties.LargeImages = m_propertyBasedImageList;

            // Both parameters must be loaded before Init runs. Init reads their Active flags, and
            // checking a radio button calls RefreshWatermarkGroupBox, which writes to both
            // parameters.
            m_customWatermarkingParameter = ItemServices.Instance.GetDWFCustomWatermarkDefinition(ConnectionManager.Instance.Connection);
            m_propertyWatermarkingParameter = ItemServices.Instance.GetDWFPropertyWatermarkDefinition(ConnectionManager.Instance.Connection);

            //
            // Initialize the values of the dialog explorer object
            // and also for the radio buttons
            Init();

            // These handlers are attached after Init, so they are not yet active while the grid is
            // filled and the first radio button is checked.
            m_customizeGridView.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(m_customizeGridView_ValidateRow);
            m_sizeComboBox.SelectedValueChanged += new EventHandler(m_sizeComboBox_SelectedValueChanged);
            m_locationComboBox.EditValueChanged += new EventHandler(m_locationComboBox_EditValueChanged);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Returns the same list instance that was passed in and bound as the grid's data source,
        /// so the caller sees the edits made in the grid.
        /// </summary>
        public DWFWatermarkList WaterMarkList
        {
            get
            {
                return m_watermarkList;
            }
        }

        /// <summary>
        /// Returns whatever the most recently constructed dialog loaded, including any Active flag
        /// or free text changed in it.
        /// </summary>
        public static WatermarkingParameter CustomWatermark
        {
            get
            {
                return m_customWatermarkingParameter;
            }
        }

        public static WatermarkingParameter PropertyWatermark
        {
            get
            {
                return m_propertyWatermarkingParameter;
            }
        }

        #endregion
        #region Protected Methods

        /// <summary>
        /// dispose the object
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here. The base class handles the rest of the
            // form.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        ///  initialize customize watermark dialog componenets
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomizeWatermarkDialog));
            this.m_labelCustomizeWaterMark = new System.Windows.Forms.Label();
            this.m_customizeGridControl = new DevExpress.XtraGrid.GridControl();
            this.m_customizeGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.m_buttonDone = new System.Windows.Forms.Button();
            this.m_buttonCancel = new System.Windows.Forms.Button();
            this.m_buttonHelp = new System.Windows.Forms.Button();
            this.m_itemwatermarkGroupBox = new System.Windows.Forms.GroupBox();
            this.m_itemCustomWatermarkConfigButton = new System.Windows.Forms.Button();
            this.m_itemPropBasedWatermarkConfigButton = new System.Windows.Forms.Button();
            this.m_itemCustomWatermarkTextBox = new System.Windows.Forms.TextBox();
            this.m_itemPropBasedWatermarkComboBoxEdit = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.m_itemCustomWatermarkRadioButton = new System.Windows.Forms.RadioButton();
            this.m_itemPropBasedWatermarkRadioButton = new System.Windows.Forms.RadioButton();
            this.m_itemLifecycleWatermarkRadioButton = new System.Windows.Forms.RadioButton();
            this.m_customWaterMarkErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.m_propertyBasedImageList = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.m_customizeGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_customizeGridView)).BeginInit();
            this.m_itemwatermarkGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_itemPropBasedWatermarkComboBoxEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_customWaterMarkErrorProvider)).BeginInit();
            this.SuspendLayout();
            resources.ApplyResources(this.m_labelCustomizeWaterMark, "m_labelCustomizeWaterMark");
            this.m_labelCustomizeWaterMark.Name = "m_labelCustomizeWaterMark";
            this.m_helpProviderDialog.SetShowHelp(this.m_labelCustomizeWaterMark, ((bool)(resources.GetObject("m_labelCustomizeWaterMark.ShowHelp"))));
            resources.ApplyResources(this.m_customizeGridControl, "m_customizeGridControl");
            this.m_customizeGridControl.EmbeddedNavigator.Name = Resource.IDS_ITEM_ROLLBACK_RESTRICTION_WARNING;
            this.m_customizeGridControl.MainView = this.m_customizeGridView;
            this.m_customizeGridControl.Name = "m_customizeGridControl";
            this.m_helpProviderDialog.SetShowHelp(this.m_customizeGridControl, ((bool)(resources.GetObject("m_customizeGridControl.ShowHelp"))));
            this.m_customizeGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.m_customizeGridView});
            this.m_customizeGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.m_customizeGridView.GridControl = this.m_customizeGridControl;
            resources.ApplyResources(this.m_customizeGridView, "m_customizeGridView");
            this.m_customizeGridView.Name = "m_customizeGridView";
            this.m_customizeGridView.OptionsBehavior.FocusLeaveOnTab = true;
            this.m_customizeGridView.OptionsCustomization.AllowGroup = false;
            this.m_customizeGridView.OptionsMenu.EnableColumnMenu = false;
            this.m_customizeGridView.OptionsMenu.EnableFooterMenu = false;
            this.m_customizeGridView.OptionsMenu.EnableGroupPanelMenu = false;
            this.m_customizeGridView.OptionsView.RowAutoHeight = true;
            this.m_customizeGridView.OptionsView.ShowGroupPanel = false;
            this.m_customizeGridView.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowForFocusedRow;
            resources.ApplyResources(this.m_buttonDone, "m_buttonDone");
            this.m_buttonDone.Name = "m_buttonDone";
            this.m_helpProviderDialog.SetShowHelp(this.m_buttonDone, ((bool)(resources.GetObject("m_buttonDone.ShowHelp"))));
            this.m_buttonDone.Click += new System.EventHandler(this.m_buttonDone_Click);
            resources.ApplyResources(this.m_buttonCancel, "m_buttonCancel");
            this.m_buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_buttonCancel.Name = "m_buttonCancel";
            this.m_helpProviderDialog.SetShowHelp(this.m_buttonCancel, ((bool)(resources.GetObject("m_buttonCancel.ShowHelp"))));
            resources.ApplyResources(this.m_buttonHelp, "m_buttonHelp");
            this.m_buttonHelp.Name = "m_buttonHelp";
            this.m_helpProviderDialog.SetShowHelp(this.m_buttonHelp, ((bool)(resources.GetObject("m_buttonHelp.ShowHelp"))));
            this.m_buttonHelp.Click += new System.EventHandler(this.m_buttonHelp_Click);
            resources.ApplyResources(this.m_itemwatermarkGroupBox, "m_itemwatermarkGroupBox");
            this.m_itemwatermarkGroupBox.Controls.Add(this.m_itemCustomWatermarkConfigButton);
            this.m_itemwatermarkGroupBox.Controls.Add(this.m_itemPropBasedWatermarkConfigButton);
            this.m_itemwatermarkGroupBox.Controls.Add(this.m_itemCustomWatermarkTextBox);
            this.m_itemwatermarkGroupBox.Controls.Add(this.m_itemPropBasedWatermarkComboBoxEdit);
            this.m_itemwatermarkGroupBox.Controls.Add(this.m_itemCustomWatermarkRadioButton);
            this.m_itemwatermarkGroupBox.Controls.Add(this.m_itemPropBasedWatermarkRadioButton);
            this.m_itemwatermarkGroupBox.Controls.Add(this.m_itemLifecycleWatermarkRadioButton);
            this.m_itemwatermarkGroupBox.Controls.Add(this.m_customizeGridControl);
            this.m_itemwatermarkGroupBox.Controls.Add(this.m_labelCustomizeWaterMark);
            this.m_itemwatermarkGroupBox.MinimumSize = new System.Drawing.Size(720, 504);
            this.m_itemwatermarkGroupBox.Name = "m_itemwatermarkGroupBox";
            this.m_itemwatermarkGroupBox.TabStop = false;
            resources.ApplyResources(this.m_itemCustomWatermarkConfigButton, "m_itemCustomWatermarkConfigButton");
            this.m_itemCustomWatermarkConfigButton.Name = "m_itemCustomWatermarkConfigButton";
            this.m_itemCustomWatermarkConfigButton.UseVisualStyleBackColor = true;
            this.m_itemCustomWatermarkConfigButton.Click += new System.EventHandler(this.m_itemCustomWatermarkConfigButton_Click);
            resources.ApplyResources(this.m_itemPropBasedWatermarkConfigButton, "m_itemPropBasedWatermarkConfigButton");
            this.m_itemPropBasedWatermarkConfigButton.Name = "m_itemPropBasedWatermarkConfigButton";
            this.m_itemPropBasedWatermarkConfigButton.UseVisualStyleBackColor = true;
            this.m_itemPropBasedWatermarkConfigButton.Click += new System.EventHandler(this.m_itemPropBasedWatermarkConfigButton_Click);
            resources.ApplyResources(this.m_itemCustomWatermarkTextBox, "m_itemCustomWatermarkTextBox");
            this.m_itemCustomWatermarkTextBox.Name = "m_itemCustomWatermarkTextBox";
            this.m_itemCustomWatermarkTextBox.TextChanged += new System.EventHandler(this.m_itemCustomWatermarkTextBox_TextChanged);
            resources.ApplyResources(this.m_itemPropBasedWatermarkComboBoxEdit, "m_itemPropBasedWatermarkComboBoxEdit");
            this.m_itemPropBasedWatermarkComboBoxEdit.Name = "m_itemPropBasedWatermarkComboBoxEdit";
            this.m_itemPropBasedWatermarkComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("m_itemPropBasedWatermarkComboBoxEdit.Properties.Buttons"))))});
            this.m_itemPropBasedWatermarkComboBoxEdit.SelectedIndexChanged += new System.EventHandler(this.m_itemPropBasedWatermarkComboBoxEdit_SelectedIndexChanged);
            resources.ApplyResources(this.m_itemCustomWatermarkRadioButton, "m_itemCustomWatermarkRadioButton");
            this.m_itemCustomWatermarkRadioButton.Name = "m_itemCustomWatermarkRadioButton";
            this.m_itemCustomWatermarkRadioButton.TabStop = true;
            this.m_itemCustomWatermarkRadioButton.UseVisualStyleBackColor = true;
            this.m_itemCustomWatermarkRadioButton.CheckedChanged += new System.EventHandler(this.OnRadioButtonCheckedChanged);
            resources.ApplyResources(this.m_itemPropBasedWatermarkRadioButton, "m_itemPropBasedWatermarkRadioButton");
            this.m_itemPropBasedWatermarkRadioButton.Name = "m_itemPropBasedWatermarkRadioButton";
            this.m_itemPropBasedWatermarkRadioButton.TabStop = true;
            this.m_itemPropBasedWatermarkRadioButton.UseVisualStyleBackColor = true;
            this.m_itemPropBasedWatermarkRadioButton.CheckedChanged += new System.EventHandler(this.OnRadioButtonCheckedChanged);
            resources.ApplyResources(this.m_itemLifecycleWatermarkRadioButton, "m_itemLifecycleWatermarkRadioButton");
            this.m_itemLifecycleWatermarkRadioButton.Name = "m_itemLifecycleWatermarkRadioButton";
            this.m_itemLifecycleWatermarkRadioButton.TabStop = true;
            this.m_itemLifecycleWatermarkRadioButton.UseVisualStyleBackColor = true;
            this.m_itemLifecycleWatermarkRadioButton.CheckedChanged += new System.EventHandler(this.OnRadioButtonCheckedChanged);
            this.m_customWaterMarkErrorProvider.ContainerControl = this;
            this.m_propertyBasedImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            resources.ApplyResources(this.m_propertyBasedImageList, "m_propertyBasedImageList");
            this.m_propertyBasedImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.AcceptButton = this.m_buttonDone;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.m_buttonCancel;
            this.Controls.Add(this.m_itemwatermarkGroupBox);
            this.Controls.Add(this.m_buttonHelp);
            this.Controls.Add(this.m_buttonCancel);
            this.Controls.Add(this.m_buttonDone);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.HelpKeyword = "ID_dwfwatermark.htm";
            this.m_helpProviderDialog.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.m_helpProviderDialog.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.Name = "CustomizeWatermarkDialog";
            this.PersistLocation = true;
            this.m_helpProviderDialog.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            ((System.ComponentModel.ISupportInitialize)(this.m_customizeGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_customizeGridView)).EndInit();
            this.m_itemwatermarkGroupBox.ResumeLayout(false);
            this.m_itemwatermarkGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_itemPropBasedWatermarkComboBoxEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_customWaterMarkErrorProvider)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
        #region private methods
        /// <summary>
        /// this function initializes the value of the items which will be
        /// shown in the grid.
        /// </summary>
        private void Init()
        {
            // The wait cursor lasts for the whole fill and bind, and the using block restores the
            // previous cursor even if binding throws.
            using (CurrentCursorChanger changer = new CurrentCursorChanger(Cursors.WaitCursor))
            {
                // Fill the LocationComboBox repository item
                string[] position = new string[3];
                // The order Diagonal, Horizontal, Border is kept in m_locationSelection and handed
                // to both settings dialogs.
                position[0] = Resource.IDS_CUSTOMIZEWATERMARKDIALOG_POSITION_DIAGONAL;
                position[1] = Resource.IDS_CUSTOMIZEWATERMARKDIALOG_POSITION_HORIZONTAL;
                position[2] = Resource.IDS_CUSTOMIZEWATERMARKDIALOG_POSITION_BORDER;//Border
                m_locationComboBox.Items.AddRange(new object[] { position[0], position[1], position[2] });
                m_locationComboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
                m_customizeGridControl.RepositoryItems.Add(m_locationComboBox);
                // The same string arrays that fill the grid combos are kept so the two settings
                // dialogs offer identical choices.
                m_locationSelection = position;

                // Fill the FontComboBox repository item
                string[] fontValue = new string[22];
                // The font names come from localized resources, so the grid shows and stores the
                // resource text rather than a fixed font identifier.
                fontValue[0] = Resource.IDS_CUSTOMIZEWATERMARKDIALOG_FONT_TAHOMA;
                fontValue[1] = Resource.IDS_CUSTOMIZEWATERMARKDIALOG_FONT_ARIAL;
                fontValue[2] = Resource.IDS_CUSTOMIZEWATERMARKDIALOG_FONT_COURIERNEW;
                fontValue[3] = Resource.IDS_CUSTOMIZEWATERMARKDIALOG_FONT_SYMBOL;
                fontValue[4] = Resource.IDS_CUSTOMIZEWATERMARKDIALOG_FONT_TIMESNEWROMAN;
                fontValue[5] = Resource.IDS_CUSTOMIZEWATERMARKDIALOG_FONT_MSSERIF;
                fontValue[6] = Resource.IDS_CUSTOMIZEWATERMARKDIALOG_FONT_MSSANSSERIF;
                fontValue[7] = Resource.IDS_CUSTOMIZEWATERMARKDIALOG_FONT_WINGDINGS;
                fontValue[8] = Resource.IDS_CUSTOMIZEWATERMARKDIALOG_FONT_SIMSUN;
                fontValue[9] = Resource.IDS_CUSTOMIZEWATERMARKDIALOG_FONT_NSIMSUN;
                fontValue[10] = Resource.IDS_CUSTOMIZEWATERMARKDIALOG_FONT_SIMHEI;
                fontValue[11] = Resource.IDS_CUSTOMIZEWATERMARKDIALOG_FONT_PMINGLIU;
                fontValue[12] = Resource.IDS_CUSTOMIZEWATERMARKDIALOG_FONT_MSPGOTHIC;
                fontValue[13] = Resource.IDS_CUSTOMIZEWATERMARKDIALOG_FONT_MSGOTHIC;
                fontValue[14] = Resource.IDS_CUSTOMIZEWATERMARKDIALOG_FONT_MSPMINCHO;
                fontValue[15] = Resource.IDS_CUSTOMIZEWATERMARKDIALOG_FONT_MSMINCHO;
                fontValue[16] = Resource.IDS_CUSTOMIZEWATERMARKDIALOG_FONT_GULIM;
                fontValue[17] = Resource.IDS_CUSTOMIZEWATERMARKDIALOG_FONT_GULIMCHE;
                fontValue[18] = Resource.IDS_CUSTOMIZEWATERMARKDIALOG_FONT_DOTUM;
                fontValue[19] = Resource.IDS_CUSTOMIZEWATERMARKDIALOG_FONT_DOTUMCHE;
                fontValue[20] = Resource.IDS_CUSTOMIZEWATERMARKDIALOG_FONT_SIMSUN_18030;
                fontValue[21] = Resource.IDS_CUSTOMIZEWATERMARKDIALOG_FONT_NSIMSUN_18030;
                // All 22 entries are added in array order, which is the order the drop-down lists
                // them.
                m_fontComboBox.Items.AddRange(new object[] { fontValue[0], fontValue[1], fontValue[2], fontValue[3], fontValue[4], fontValue[5], fontValue[6], fontValue[7], fontValue[8], fontValue[9], fontValue[10], fontValue[11], fontValue[12], fontValue[13], fontValue[14], fontValue[15], fontValue[16], fontValue[17], fontValue[18], fontValue[19], fontValue[20], fontValue[21] });
                m_fontComboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
                m_customizeGridControl.RepositoryItems.Add(m_fontComboBox);
                // This replaces the 23-element array that the field was declared with, so the
                // stored array has 22 entries.
                m_fontSelection = fontValue;

                // Fill the SizeComboBox repository item
                string[] sizeValue = new string[3];
                // GetMaxLength compares size values to these same resource strings, so the grid
                // must store exactly this text for length limits to apply.
                sizeValue[0] = Resource.IDS_CUSTOMIZEWATERMARKDIALOG_SIZE_SMALL;
                sizeValue[1] = Resource.IDS_CUSTOMIZEWATERMARKDIALOG_SIZE_MEDIUM;
                sizeValue[2] = Resource.IDS_CUSTOMIZEWATERMARKDIALOG_SIZE_LARGE;
                m_sizeComboBox.Items.AddRange(new object[] { sizeValue[0], sizeValue[1], sizeValue[2] });
                m_sizeComboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
                m_customizeGridControl.RepositoryItems.Add(m_sizeComboBox);
                m_sizeSelection = sizeValue;

                // Fill the ColorComboBox repository item
                m_colorEditBox.ColorAlignment = DevExpress.Utils.HorzAlignment.Center;
                // The color and button editors must be registered with the grid before they are
                // assigned as column editors below.
                m_customizeGridControl.RepositoryItems.Add(m_colorEditBox);
                m_customizeGridControl.RepositoryItems.Add(m_buttonEdit);

                try
                {
                    // Binding creates the columns from the list's element properties. The column
                    // names used below must match those property names.
                    m_customizeGridControl.DataSource = WaterMarkList;

                    // Set the column heading captions
                    m_customizeGridView.Columns["State"].Caption = Resource.IDS_CUSTOMIZEWATERMARKDIALOG_STATE_GRIDCOLUMN_CAPTION;
                    m_customizeGridView.Columns["Text"].Caption = Resource.IDS_CUSTOMIZEWATERMARKDIALOG_TEXT_GRIDCOLUMN_CAPTION;
                    m_customizeGridView.Columns["Position"].Caption = Resource.IDS_CUSTOMIZEWATERMARKDIALOG_POSITION_GRIDCOLUMN_CAPTION;
                    m_customizeGridView.Columns["FontName"].Caption = Resource.IDS_CUSTOMIZEWATERMARKDIALOG_FONTNAME_GRIDCOLUMN_CAPTION;
                    m_customizeGridView.Columns["Color"].Caption = Resource.IDS_CUSTOMIZEWATERMARKDIALOG_COLOR_GRIDCOLUMN_CAPTION;
                    m_customizeGridView.Columns["Size"].Caption = Resource.IDS_CUSTOMIZEWATERMARKDIALOG_SIZE_GRIDCOLUMN_CAPTION;

                    // Set the Column index in grid.
                    m_customizeGridView.Columns["State"].VisibleIndex = 0;
                    // Visible indexes fix the column order no matter what order the data source
                    // exposes its properties in.
                    m_customizeGridView.Columns["Text"].VisibleIndex = 1;
                    m_customizeGridView.Columns["Position"].VisibleIndex = 2;
                    m_customizeGridView.Columns["FontName"].VisibleIndex = 3;
                    m_customizeGridView.Columns["Color"].VisibleIndex = 4;
                    m_customizeGridView.Columns["Size"].VisibleIndex = 5;

                    // Set the state column uneditable
                    m_customizeGridView.Columns["State"].OptionsColumn.AllowEdit = false;
                    // State identifies the row: ValidateData matches rows by this column's text,
                    // so users are not allowed to edit it.
                    m_customizeGridView.Columns["State"].OptionsColumn.FixedWidth = false;

                    // Place the combo boxes in the grid.
                    m_customizeGridView.Columns["Position"].ColumnEdit = m_locationComboBox;
                    // With the text editor hidden, the Position, FontName and Size cells can only
                    // take values from their drop-down lists.
                    m_customizeGridView.Columns["FontName"].ColumnEdit = m_fontComboBox;
                    m_customizeGridView.Columns["Size"].ColumnEdit = m_sizeComboBox;

                    // Place the color box in the grid.
                    m_customizeGridView.Columns["Color"].OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
                    m_customizeGridView.Columns["Color"].ColumnEdit = m_colorEditBox;

                    // Enable a buttonEdit
                    m_customizeGridView.Columns["Text"].ColumnEdit = m_buttonEdit;
                    // Watermark text is edited in a separate dialog opened from the cell button,
                    // not typed straight into the cell.
                    m_buttonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(m_buttonEdit_ButtonClick);
                    m_buttonEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;

                    // Disable the sorting in the grid
                    m_customizeGridView.ClearSorting();

                    // If both parameters are Active, the custom mode wins. Checking a radio button
                    // raises CheckedChanged, which runs RefreshWatermarkGroupBox to set up the
                    // controls and Active flags.
                    if (m_customWatermarkingParameter.Active)
                    {
                        m_itemCustomWatermarkRadioButton.Checked = true;
                    }
                    else if (m_propertyWatermarkingParameter.Active)
                    {
                        m_itemPropBasedWatermarkRadioButton.Checked = true;
                    }
                    else
                    {
                        // When neither parameter is active, lifecycle mode is chosen, and the
                        // refresh then sets both Active flags to false.
                        m_itemLifecycleWatermarkRadioButton.Checked = true;
                    }
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }
        #region Events

        /// <summary>
        /// Opens the text entry dialog for the focused grid row. The character limit passed in
        /// comes from that row's current position and size, for example Diagonal with Large gives
        /// 20.
        /// </summary>
        void m_buttonEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            WatermarkingParameterExplorerObject focusedWatermarkingParameterExplorerObject = m_customizeGridView.GetFocusedRow() as WatermarkingParameterExplorerObject;
            if (focusedWatermarkingParameterExplorerObject != null)
            {
                // If the row has no position or size yet, GetMaxLength returns -1 and that value
                // is passed to the entry dialog as the limit.
                int maxLength = GetMaxLength(focusedWatermarkingParameterExplorerObject.Position, focusedWatermarkingParameterExplorerObject.Size);
                WatermarkTextEntryDialog textEntry = new WatermarkTextEntryDialog(focusedWatermarkingParameterExplorerObject, maxLength);
                if (textEntry != null && textEntry.ShowDialog() == DialogResult.OK)
                {
                    // The entry dialog changes the row object directly. Writing its Text back
                    // through the grid makes the grid register the cell as edited.
                    m_customizeGridView.SetFocusedRowCellValue(m_customizeGridView.Columns["Text"], focusedWatermarkingParameterExplorerObject.Text);
                }
            }
        }

         /// <summary>
        /// the valid length of the text
        /// </summary>
        /// <param name="pos">the pos of the text</param>
        /// <param name="size">the size the text</param>
        /// <param name="freeText">the free text</param>
        /// <returns>true if the length is valid,otherwise return false</returns>
        private bool IsValidLength(string pos, string size, string freeText)
        {
            // The limit is stored in a field so that ValidateData can put the same number in its
            // error message.
            m_limitMaxLength = GetMaxLength(pos, size);
            // A null text gets length -1, so it never exceeds a limit. When the limit is also -1,
            // because the position or size is empty, any non-null text fails, even an empty one.
            int freeTextLength = -1;
            if (freeText != null)
            {
                freeTextLength = freeText.Length;
            }
            // Example: Border with Medium gives 70, so a 71-character line returns false and a
            // 70-character line returns true.
            if (freeTextLength > m_limitMaxLength)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Function to set the Enabled state of the button based on the data validity
        /// </summary>
        private void SetDoneButtonState()
        {
            // Done first shows the state left by earlier validation. It is then recomputed from
            // every row below.
            m_buttonDone.Enabled = buttonEnable;
            DWFWatermarkList currentList = m_customizeGridControl.DataSource as DWFWatermarkList;
            // If any row has a text error we disable the button
            int errCount = 0;
            string colError = String.Empty;
            // All rows are recounted, not only the focused one, so an error left on another row
            // still keeps Done disabled.
            foreach (WatermarkingParameterExplorerObject obj in currentList)
            {
                colError = obj.GetColumnError("Text");
                // A row with no error on its Text column returns an empty string, so any other
                // value counts as one error.
                if (colError != "")
                {
                    errCount++;
                }
            }

            if (errCount > 0)
            {
                buttonEnable = false;
            }
            else
            {
                buttonEnable = true;
            }
            // The custom text error overrides the grid result: Done stays disabled while the
            // custom text is too long, even if every row is valid.
            if (!m_customWaterMarkError)
            {
                m_buttonDone.Enabled = buttonEnable;
            }
            else { m_buttonDone.Enabled = false; }
        }
        
        /// <summary>
        /// Function to validate the data
        /// </summary>
        /// <param name="pos">Position of the text entered</param>
        /// <param name="size">Size of the text entered</param>
        private void ValidateData(string pos, string size)
        {
            string strState, errMsg;
            bool validData;

            // The list is taken back from the grid's data source, so it is the same instance as
            // WaterMarkList.
            DWFWatermarkList currentList = m_customizeGridControl.DataSource as DWFWatermarkList;

            foreach (WatermarkingParameterExplorerObject obj in currentList)
            {
                // Row corresponding to the current row alone has to be validated.
                strState = m_customizeGridView.GetRowCellDisplayText(m_customizeGridView.FocusedRowHandle, m_customizeGridView.Columns["State"]);
                if (strState != obj.State)
                    continue;

                validData = true;
                // Every free text line is checked, and the loop stops at the first line that is
                // too long. An empty array leaves validData true.
                foreach (string tempstr in obj.GetProxy().FreeTextArray)
                {
                    validData = IsValidLength(pos, size, tempstr);
                    if (!validData)
                        break;
                }

                // Remove any earlier errors of this row before validating again.
                obj.ClearErrors();

                // Enable/Disable button
                if (!validData)
                {
                    // The error message repeats the limit that IsValidLength stored. For example,
                    // Horizontal with Small reports 35 characters.
                    obj.NoteError = Resource.IDS_CUSTOMIZEWATERMARKDIALOG_ERROR_NOTE;
                    //Display the error flag on the grid.
                    errMsg = Resource.IDS_CUSTOMIZEWATERMARKDIALOG_ERROR_TEXTLIMIT + "\r\n" 
                        + Resource.IDS_CUSTOMIZEWATERMARKDIALOG_ERROR_TEXTMAXLEN 
                        + " " + m_limitMaxLength.ToString() + " " 
                        + Resource.IDS_CUSTOMIZEWATERMARKDIALOG_ERROR_TEXTCHA;
                    obj.SetColumnError("Text", errMsg);
                    // This only ever clears the flag. SetDoneButtonState sets it true again once
                    // no row has a Text error.
                    buttonEnable = false;
                }
            }

        }

        /// <summary>
        /// Opens the help for this dialog, using the help keyword set in InitializeComponent.
        /// </summary>
        private void m_buttonHelp_Click(object sender, EventArgs e)
        {
            ShowHelp();
        }

        /// <summary>
        /// Event Handler for DONE button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_buttonDone_Click(object sender, EventArgs e)
        {
            // In lifecycle mode an empty grid leaves DialogResult unset, so the dialog stays open.
            // The other modes close at once.
            if (m_itemLifecycleWatermarkRadioButton.Checked)
            {
                int numWatermarks = m_customizeGridView.RowCount;
                if (numWatermarks <= 0)
                    return;
            }
            // Setting DialogResult to OK closes the modal dialog. The caller then reads the list
            // and the two static parameters.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// this function gets the maximum length of the text in watermark
        /// </summary>
        /// <param name="posSelection">the position selection</param>
        /// <param name="fontSelection">the size selection</param>
        /// <returns>-1,if invalid,otherwise return the length</returns>
        private int GetMaxLength(string posSelection, string fontSelection)
        {
            // A null or empty position or size gives -1. Using == avoids a null dereference,
            // because string equality handles null.
            if (posSelection == string.Empty||fontSelection==string.Empty||posSelection==null||fontSelection==null)
            {
                return -1;
            }
            int maxLength=0;
            // Position is compared without regard to case, but size must match its resource text
            // exactly after trimming. A size that matches none of them leaves maxLength at 0.
            if (posSelection.Trim().ToUpper() == Resource.IDS_CUSTOMIZEWATERMARKDIALOG_POSITION_BORDER.ToUpper())
            {
                // The Border limits are 80, 70 and 60 for Small, Medium and Large.
                if (fontSelection.Trim() == Resource.IDS_CUSTOMIZEWATERMARKDIALOG_SIZE_SMALL)
                {
                    maxLength = 80;
                }
                else if (fontSelection.Trim() == Resource.IDS_CUSTOMIZEWATERMARKDIALOG_SIZE_MEDIUM)
                {
                    maxLength = 70;
                }
                else if (fontSelection.Trim() == Resource.IDS_CUSTOMIZEWATERMARKDIALOG_SIZE_LARGE)
                {
                    maxLength = 60;
                }
            }
            else if (posSelection.Trim().ToUpper() == Resource.IDS_CUSTOMIZEWATERMARKDIALOG_POSITION_DIAGONAL.ToUpper())
            {
                // The Diagonal limits are 40, 30 and 20 for Small, Medium and Large.
                if (fontSelection.Trim() == Resource.IDS_CUSTOMIZEWATERMARKDIALOG_SIZE_SMALL)
                {
                    maxLength = 40;
                }
                else if (fontSelection.Trim() == Resource.IDS_CUSTOMIZEWATERMARKDIALOG_SIZE_MEDIUM)
                {
                    maxLength = 30;
                }
                else if (fontSelection.Trim() == Resource.IDS_CUSTOMIZEWATERMARKDIALOG_SIZE_LARGE)
                {
                    maxLength = 20;
                }
            }
            else
            {
                // Horizontal, and any other position text, gets 35, 25 and 15 for Small, Medium
                // and Large.
                if (fontSelection.Trim() == Resource.IDS_CUSTOMIZEWATERMARKDIALOG_SIZE_SMALL)
                {
                    maxLength = 35;
                }
                else if (fontSelection.Trim() == Resource.IDS_CUSTOMIZEWATERMARKDIALOG_SIZE_MEDIUM)
                {
                    maxLength = 25;
                }
                else if (fontSelection.Trim() == Resource.IDS_CUSTOMIZEWATERMARKDIALOG_SIZE_LARGE)
                {
                    maxLength = 15;
                }
            }
            // Example: for position " border " and size "Large", the trimmed and uppercased
            // position matches Border, so the result is 60.
            return maxLength;
        }
        
        /// <summary>
        /// event handler of  m_customizeGridView_ValidateRow
        /// </summary>
        /// <param name="sender">sender of this event</param>
        /// <param name="e">event argument of this event</param>
        private void m_customizeGridView_ValidateRow(object sender, DevExpress.XtraGrid.Views.Base.ValidateRowEventArgs e)
        {
            // Uses the committed display text of the focused row's Position and Size cells, so the
            // row is checked with its final values before the grid accepts it.
            string pos = m_customizeGridView.GetRowCellDisplayText(m_customizeGridView.FocusedRowHandle, m_customizeGridView.Columns["Position"]);
            string fontSelection = m_customizeGridView.GetRowCellDisplayText(m_customizeGridView.FocusedRowHandle, m_customizeGridView.Columns["Size"]);
            
            // Validation must run before the button update, because SetDoneButtonState reads the
            // column errors that ValidateData sets.
            ValidateData(pos, fontSelection);
            SetDoneButtonState();
        }


        /// <summary>
        /// Selection lists filled by Init and passed to both settings dialogs.
        /// </summary>
        private string[] m_fontSelection = new string[23];
        private string[] m_sizeSelection = new string[3];
        private string[] m_locationSelection = new string[3];
        // It keeps the maximum length allowed for the free text
        private int m_limitMaxLength = -1;
        // It keeps track of the validation status
        private bool buttonEnable = true;

        /// <summary>
        /// event handler of  LocationComboBox EditValueChanged
        /// </summary>
        /// <param name="sender">sender of the event</param>
        /// <param name="e">arguments of the event</param>
        private void m_locationComboBox_EditValueChanged(object sender, EventArgs e)
        {
            // The new position has not been committed yet, so it is read from EditingValue while
            // the size comes from the committed cell text.
            string fontSelection = m_customizeGridView.GetRowCellDisplayText(m_customizeGridView.FocusedRowHandle, m_customizeGridView.Columns["Size"]);
            // A non-string editing value, such as null during clearing, is ignored and nothing is
            // validated.
            string pos = m_customizeGridView.EditingValue as string;
            if (pos == null)
                return;

            ValidateData(pos, fontSelection);
            SetDoneButtonState();

            //take the next cell in the grid as Focus
            m_customizeGridView.FocusedColumn = m_customizeGridView.Columns["Text"];
        }

        /// <summary>
        /// event handler of SizeComboBox SelectedValueChanged
        /// </summary>
        /// <param name="sender">sender of the event</param>
        /// <param name="e">arguments of the event</param>
        private void m_sizeComboBox_SelectedValueChanged(object sender, EventArgs e)
        {
            // This is the reverse of the location handler: the position comes from the committed
            // cell and the new size from the editor's EditingValue.
            string pos = m_customizeGridView.GetRowCellDisplayText(m_customizeGridView.FocusedRowHandle, m_customizeGridView.Columns["Position"]);
            string fontSelection = m_customizeGridView.EditingValue as string;
            if (fontSelection == null)
                return;

            ValidateData(pos,fontSelection);
            SetDoneButtonState();

            // Moving focus to Text invites the user to review text that the new size may have made
            // too long.
            m_customizeGridView.FocusedColumn = m_customizeGridView.Columns["Text"];
        }

        /// <summary>
        /// event handler of m_itemPropBasedWatermarkConfigButton_Click
        /// </summary>
        /// <param name="sender">sender of the event</param>
        /// <param name="e">arguments of the event</param>
        private void m_itemPropBasedWatermarkConfigButton_Click(object sender, EventArgs e)
        {
            // Both config buttons open the same settings dialog, with different titles and
            // parameters. This one passes the shared property parameter, which the dialog may
            // change directly.
            string dialogTitle = Resource.IDS_PROPERTYBASEDWATERMARKSETTINGDIALOGCAPTION;
            ItemCustomWatermarkSettingsDialog watermarkSettingsDialog = new ItemCustomWatermarkSettingsDialog(m_locationSelection, m_fontSelection, m_sizeSelection, m_propertyWatermarkingParameter, dialogTitle);
            if (watermarkSettingsDialog != null)
            {
                watermarkSettingsDialog.ShowDialog();
            }
        }

        /// <summary>
        /// event handler of m_itemCustomWatermarkConfigButton_Click
        /// </summary>
        /// <param name="sender">sender of the event</param>
        /// <param name="e">arguments of the event</param>
        private void m_itemCustomWatermarkConfigButton_Click(object sender, EventArgs e)
        {
            // Passes the shared custom parameter. No result is read back here, so any change must
            // be made on the parameter object itself.
            string dialogTitle = Resource.IDS_CUSTOMWATERMARKSETTINGDIALOGCAPTION;
            ItemCustomWatermarkSettingsDialog watermarkSettingsDialog = new ItemCustomWatermarkSettingsDialog(m_locationSelection, m_fontSelection, m_sizeSelection, m_customWatermarkingParameter, dialogTitle);
            if (watermarkSettingsDialog != null)
            {
                watermarkSettingsDialog.ShowDialog();
            }
        }

        /// <summary>
        /// event handler of OnRadioButtonCheckedChanged
        /// </summary>
        /// <param name="sender">sender of the event</param>
        /// <param name="e">arguments of the event</param>
        private void OnRadioButtonCheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires for the button that was unchecked as well as the one that was
            // checked, so a single mode switch refreshes twice.
            RefreshWatermarkGroupBox();
        }

        /// <summary>
        /// refresh watermark group box
        /// </summary>
        private void RefreshWatermarkGroupBox()
        {
            // Only the controls of the checked mode stay enabled. The grid is live only in
            // lifecycle mode.
            m_customizeGridControl.Enabled = m_itemLifecycleWatermarkRadioButton.Checked;
            m_itemPropBasedWatermarkConfigButton.Enabled = m_itemPropBasedWatermarkRadioButton.Checked;
            m_itemPropBasedWatermarkComboBoxEdit.Enabled = m_itemPropBasedWatermarkRadioButton.Checked;
            m_itemCustomWatermarkConfigButton.Enabled = m_itemCustomWatermarkRadioButton.Checked;
            m_itemCustomWatermarkTextBox.Enabled = m_itemCustomWatermarkRadioButton.Checked;

            // The Active flags follow the radio buttons. In lifecycle mode both become false.
            m_propertyWatermarkingParameter.Active = m_itemPropBasedWatermarkRadioButton.Checked;
            m_customWatermarkingParameter.Active = m_itemCustomWatermarkRadioButton.Checked;

            // Done is re-enabled only when the grid and the custom text have no errors. The
            // mode-specific checks below may disable it again.
            if (buttonEnable && !m_customWaterMarkError)
            {
                m_buttonDone.Enabled = true;
            }

            // Restores the stored first free text line into the text box.
            if (m_itemCustomWatermarkRadioButton.Checked && m_customWatermarkingParameter != null)
            {
                string[] freeTextArray = m_customWatermarkingParameter.FreeTextArray;
                if (freeTextArray != null)
                {
                    if (freeTextArray.Length > 0)
                    {
                        // Assigning Text raises TextChanged only if the text actually changes.
                        // That handler rewrites the parameter's free text and checks its length.
                        m_itemCustomWatermarkTextBox.Text = freeTextArray[0];
                        // An empty custom text is not allowed to be confirmed.
                        if (m_itemCustomWatermarkTextBox.Text == string.Empty)
                        {
                            if (m_buttonDone.Enabled)
                            {
                                m_buttonDone.Enabled = false;
                            }
                        }
                    }
                }
            }
            if (m_itemPropBasedWatermarkRadioButton.Checked)
            {
                // BeginUpdate and EndUpdate hold redraws while the list is cleared and rebuilt on
                // each refresh.
                m_itemPropBasedWatermarkComboBoxEdit.Properties.Items.BeginUpdate();
                m_itemPropBasedWatermarkComboBoxEdit.Properties.Items.Clear();

                // Fill the PropertyBasedWatermarkPropertyComboBox
                List<WatermarkPropDef> itemPropDefs = WatermarkUtils.GetWatermarkPropDefs("ITEM");
                List<WatermarkPropDef> filePropDefs = WatermarkUtils.GetWatermarkPropDefs("FILE");

                //Adding 2 items for the "item properties" and "file properties" split.
                int capacity = 2 + itemPropDefs.Count + filePropDefs.Count;
                // The capacity allows one header entry for each of the two categories plus every
                // property definition.
                List<DevExpress.XtraEditors.Controls.ImageComboBoxItem> imageComboBoxItems = new List<DevExpress.XtraEditors.Controls.ImageComboBoxItem>(capacity);

                // Convert all watermarking properties to ImageComboBoxItems
                if (itemPropDefs.Count > 0)
                {
                    // The header entry's value is a plain string, not a WatermarkPropDef.
                    // Selecting it therefore disables Done in the SelectedIndexChanged handler.
                    string propDefCategoryName = "-- " + Resource.IDS_ITEMLIFECYCLEWATERMARKTEXTDIALOG_ITEMPROPERTIES + " --";
                    DevExpress.XtraEditors.Controls.ImageComboBoxItem propDefTypeItem = new DevExpress.XtraEditors.Controls.ImageComboBoxItem(propDefCategoryName, propDefCategoryName);
                    imageComboBoxItems.Add(propDefTypeItem);
                    // The list is passed by ref, so the helper appends the property entries after
                    // the header just added.
                    WatermarkUtils.AddWatermarkPropDefsToComboBox(ref imageComboBoxItems, itemPropDefs, m_propertyBasedImageList);
                }
                if (filePropDefs.Count > 0)
                {
                    string fileCategoryName = "-- " + Resource.IDS_ITEMLIFECYCLEWATERMARKTEXTDIALOG_FILEPROPERTIES + " --";
                    DevExpress.XtraEditors.Controls.ImageComboBoxItem fileTypeItem = new DevExpress.XtraEditors.Controls.ImageComboBoxItem(fileCategoryName, fileCategoryName);
                    imageComboBoxItems.Add(fileTypeItem);
                    WatermarkUtils.AddWatermarkPropDefsToComboBox(ref imageComboBoxItems, filePropDefs, m_propertyBasedImageList);
                }

                // Add items to ComboBox and set default
                m_itemPropBasedWatermarkComboBoxEdit.Properties.Items.AddRange(imageComboBoxItems);
                DevExpress.XtraEditors.Controls.ImageComboBoxItem selectedItem = null;
                // Looks for the entry that matches the parameter's current property. With no
                // match, the first entry is selected and Done is disabled.
                selectedItem = WatermarkUtils.GetDefaultPropDefItem(imageComboBoxItems, m_propertyWatermarkingParameter);
                if (selectedItem != null)
                {
                    m_itemPropBasedWatermarkComboBoxEdit.SelectedItem = selectedItem;
                    m_buttonDone.Enabled = true;
                }
                else
                {
                    // Setting the index can raise SelectedIndexChanged, which sets Done on its
                    // own. The next line overrides that and leaves Done disabled.
                    m_itemPropBasedWatermarkComboBoxEdit.SelectedIndex = 0;
                    m_buttonDone.Enabled = false;
                }

                m_itemPropBasedWatermarkComboBoxEdit.Properties.Items.EndUpdate();
            }
        }

        /// <summary>
        /// event handler of m_itemCustomWatermarkTextBox_TextChanged
        /// </summary>
        /// <param name="sender">sender of the event</param>
        /// <param name="e">arguments of the event</param>
        private void m_itemCustomWatermarkTextBox_TextChanged(object sender, EventArgs e)
        {
            // The custom mode always stores exactly one free text line, with rank 0.
            string[] freeTextArray = { m_itemCustomWatermarkTextBox.Text };
            m_customWatermarkingParameter.FreeTextArray = freeTextArray;
            int[] freeTextRankArray = { 0 };
            m_customWatermarkingParameter.FreeTextRankArray = freeTextRankArray;
            // The limit comes from the parameter's own position and size, which are set in the
            // settings dialog, not from the grid.
            int maxLength = GetMaxLength(m_customWatermarkingParameter.Position.ToLocalizedString(), m_customWatermarkingParameter.Size.ToLocalizedString());
            // Any earlier error is cleared first, so that fixing the text removes both the icon
            // and the flag.
            m_customWaterMarkErrorProvider.SetError(m_itemCustomWatermarkTextBox, null);
            m_customWaterMarkError = false;
            // Example: a Diagonal, Medium parameter allows 30 characters, so 31 characters shows
            // the error. If the limit is -1, any text fails, even empty text.
            if (m_itemCustomWatermarkTextBox.Text.Length > maxLength)
            {
                m_customWaterMarkErrorProvider.SetIconAlignment(m_itemCustomWatermarkTextBox, ErrorIconAlignment.MiddleLeft);
                m_customWaterMarkErrorProvider.SetIconPadding(m_itemCustomWatermarkTextBox, 2);
                m_customWaterMarkErrorProvider.BlinkRate = 250;
                m_customWaterMarkErrorProvider.BlinkStyle = ErrorBlinkStyle.BlinkIfDifferentError;
                //Display the error message on the error provider.
                string errMsg = Resource.IDS_CUSTOMIZEWATERMARKDIALOG_ERROR_TEXTLIMIT + "\r\n"
                    + Resource.IDS_CUSTOMIZEWATERMARKDIALOG_ERROR_TEXTMAXLEN
                    + " " + maxLength.ToString() + " "
                    + Resource.IDS_CUSTOMIZEWATERMARKDIALOG_ERROR_TEXTCHA;
                m_customWaterMarkErrorProvider.SetError(m_itemCustomWatermarkTextBox, errMsg);
                m_customWaterMarkError = true;
            }
            // Grid errors take precedence: Done follows the custom text only while buttonEnable is
            // true.
            if (buttonEnable)
            {
                m_buttonDone.Enabled = !m_customWaterMarkError;
            }
            else { m_buttonDone.Enabled = false; }
        }

        /// <summary>
        /// event handler of PropertyBasedWatermarkPropertyComboBox SelectedIndexChanged
        /// </summary>
        /// <param name="sender">sender of the event</param>
        /// <param name="e">arguments of the event</param>
        private void m_itemPropBasedWatermarkComboBoxEdit_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only real property entries hold a WatermarkPropDef. Category headers hold a string
            // and give null here.
            WatermarkPropDef watermarkPropDef = m_itemPropBasedWatermarkComboBoxEdit.EditValue as WatermarkPropDef;
            if (watermarkPropDef != null)
            {
                m_buttonDone.Enabled = true;
                // The selected property is stored as single-element id and entity class arrays on
                // the shared property parameter.
                long[] idNamearray = { watermarkPropDef.VaultPropDef.Id };
                string[] entityNameArray = { watermarkPropDef.EntityClassId };
                m_propertyWatermarkingParameter.PropertyDefId = idNamearray;
                m_propertyWatermarkingParameter.EntClassIdArray = entityNameArray;
            }
            else
            {
                m_buttonDone.Enabled = false;
            }
        }

        #endregion

        #endregion
    }
}
