/*
 * A modal dialog that resolves the import conflict of one package item. The user either ignores
 * the item together with every BOM descendant, or overwrites it and optionally replaces its unit
 * of measure and item type. The caller sets ItemInfo, ItemInfoList and RootBOMItemInfo before
 * showing the form. Load picks the default option from the item's conflict flags and fills the
 * replacement lists, and the detail button fills two read-only grids that compare the file values
 * with the server's latest revision. On Done, GetResolutionInfo marks the affected entries after
 * snapshotting their old values, and the collected list goes to ERP.UpdateItemsAndBOM; if that
 * call throws or leaves the dialog's own item unresolved, the snapshots are written back and the
 * dialog stays open, otherwise it closes with OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using Connectivity.Common.Utils;
using Connectivity.Explorer.Package;
using Connectivity.Explorer.Framework;
using Connectivity.Explorer.Package.ImportExport.Util;
using Connectivity.Explorer.Package.ImportExport;
using Connectivity.Explorer.Package.ImportExport.Server;
using Connectivity.Explorer.Package.ImportExport.Objects;
using Connectivity.Services.Item;
using Connectivity.Services;
using DevExpress.XtraTreeList.Nodes;

namespace Connectivity.Explorer.Package.ImportExport.Forms
{
    /// <summary>
    /// Summary description for ConflictResolutionForm.
    /// </summary>
    public class ConflictResolutionForm : ExplorerDialog
    {
        #region Private Data Members

        private System.Windows.Forms.Label m_conflictResolutionTitleLable;
        private System.Windows.Forms.Label m_conflictResolutionFileItemInforLable;
        private System.Windows.Forms.Label m_conflictResolutionPSItemInforLable;
        private System.Windows.Forms.RadioButton m_conflictResolutionOverwriteRadioBox;
        private System.Windows.Forms.RadioButton m_conflictResolutionIgnoreRadioBox;
        private System.Windows.Forms.Button m_conflictResolutionDoneButton;
        private System.Windows.Forms.Button m_conflictResolutionCancelButton;
        private System.Windows.Forms.Button m_conflictResolutionHelpButton;
        private System.Windows.Forms.Button m_conflictResolutionDetailButton;
        /// <summary>
        /// Toggled before each call to ShowDetails. It starts true, so the first click of the
        /// detail button passes false and grows the form.
        /// </summary>
        private bool m_boolShowDetail = true;
        private DevExpress.XtraGrid.GridControl m_conflictResolutionFileItemInforGridControl;
        private DevExpress.XtraGrid.GridControl m_conflictResolutionPSItemInforGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView m_conflictResolutionFileItemInforGridView;
        private DevExpress.XtraGrid.Views.Grid.GridView m_conflictResolutionPSItemInforGridView;
        // the item conflict info comes from file (ItemInfo)
        private List<ItemInfo> m_itemInfoList = null;
        // the item conflict info comes from file (BOMINfo)
        private BOMItemInfo m_rootBOMItemInfo = null;

        /// <summary>
        /// The item this dialog resolves. Load, both option handlers and Done all dereference it,
        /// so it must be set through ItemInfo before the form is shown.
        /// </summary>
        private ItemInfo m_itemInfo;
        // Item returned from PS
        private List<ItemInfo> m_toBeUpdatedItemInfoList;
        /// <summary>
        /// Latest server revision for the item's number, fetched again on every detail click; null
        /// when the lookup throws.
        /// </summary>
        private ItemRevision m_itemRevision = null;
        /// <summary>
        /// Result of the last ERP.UpdateItemsAndBOM call, exposed through UpdateInfo.
        /// </summary>
        private PkgItemsAndBOM m_updateInfo = null;
        #endregion

        /// <summary>
        /// Items marked Overwrite during the current Done pass, keyed by item number. It is cleared
        /// at the start of GetResolutionInfo. SetAllUoM skips numbers already here, and SetAllTypes
        /// changes their type in place instead of snapshotting them again.
        /// </summary>
        private Dictionary<String, ItemInfo> m_htbNumberToItemInfo = new Dictionary<String, ItemInfo>();
        /// <summary>
        /// Values each item had before this pass changed it, keyed by item number. Only the first
        /// snapshot for a number is kept, so a later SetAll pass cannot replace the pre-change
        /// values with already-changed ones. SetToOldValues reads it to roll back after a failed
        /// update.
        /// </summary>
        private Dictionary<String, OldValuesToBeOverwrited> m_htbNumberToOldValues = new Dictionary<String, OldValuesToBeOverwrited>();

        /// <summary>
        /// Helper class defined for storing the old values from ItemInfo.
        /// </summary>
        public class OldValuesToBeOverwrited
        {
            /// <summary>
            /// Number the snapshot is keyed by; GetResolutionInfo stops before storing the snapshot
            /// when this is null.
            /// </summary>
            public string m_itemNumber;
            public string m_unitName;
            public string m_typeName;
            public long m_unitId;
            public long m_typeId;
            /// <summary>
            /// Method the item had before the change, or ResolutionMethod.None when it had no
            /// resolution. SetToOldValues writes it back, creating a resolution first if the item
            /// has none.
            /// </summary>
            public ResolutionMethod m_resolutionMethod;
        }

        /// <summary>
        /// Holds both the Ignore and the Overwrite radio buttons, so checking one unchecks the
        /// other.
        /// </summary>
        private System.Windows.Forms.GroupBox m_conflictResolutionMethodroupBox;
        private System.Windows.Forms.GroupBox m_conflictResolutionTypeGroupBox;
        /// <summary>
        /// When checked, the chosen type also replaces the type of every other item in the list
        /// that has the same original type (see SetAllTypes).
        /// </summary>
        private System.Windows.Forms.CheckBox m_conflictResolutionTypeCheckBox;
        private System.Windows.Forms.ComboBox m_conflictResolutionTypeReplaceComboBox;
        /// <summary>
        /// Read-only. It shows the item's type at load and after a failed update, and TypeChanged
        /// and SetAllTypes use its text as the original type.
        /// </summary>
        private System.Windows.Forms.TextBox m_conflictResolutionTypeDesTextBox;
        private System.Windows.Forms.Label m_conflictResolutionTypeDesLable;
        private System.Windows.Forms.Label m_conflictResolutionTypeReplaceDesLable;
        private System.Windows.Forms.GroupBox m_conflictResolutionUOMGroupBox;
        /// <summary>
        /// When checked, the chosen unit also replaces the unit of every other item in the list
        /// that has the same original unit (see SetAllUoM).
        /// </summary>
        private System.Windows.Forms.CheckBox m_conflictResolutionUOMCheckBox;
        private System.Windows.Forms.ComboBox m_conflictResolutionUOMReplaceComboBox;
        /// <summary>
        /// Read-only. It shows the item's unit at load and after a failed update, and UoMChanged
        /// and SetAllUoM use its text as the original unit.
        /// </summary>
        private System.Windows.Forms.TextBox m_conflictResolutionUOMDesTextBox;
        private System.Windows.Forms.Label m_conflictResolutionUOMDesLable;
        private System.Windows.Forms.Label m_conflictResolutionUOMReplaceDesLable;
        private System.Windows.Forms.Label label7;
        /// <summary>
        /// Enabled together with the replacement boxes by the Overwrite handler, and disabled with
        /// them everywhere else.
        /// </summary>
        private System.Windows.Forms.Label m_conflictResolutionLabel;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// The Default Constructor for the <c>ConflictResolutionForm</c> Class
        /// </summary>
        public ConflictResolutionForm()
        {
            // Only builds the controls. The data properties are assigned by the caller afterwards
            // and are first read in the Load handler.
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Only the designer container is disposed here; controls in the Controls collection
            // are disposed by the base form.
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConflictResolutionForm));
            this.m_conflictResolutionTitleLable = new System.Windows.Forms.Label();
            this.m_conflictResolutionOverwriteRadioBox = new System.Windows.Forms.RadioButton();
            this.m_conflictResolutionIgnoreRadioBox = new System.Windows.Forms.RadioButton();
            this.m_conflictResolutionDoneButton = new System.Windows.Forms.Button();
            this.m_conflictResolutionCancelButton = new System.Windows.Forms.Button();
            this.m_conflictResolutionHelpButton = new System.Windows.Forms.Button();
            this.m_conflictResolutionDetailButton = new System.Windows.Forms.Button();
            this.m_conflictResolutionFileItemInforLable = new System.Windows.Forms.Label();
            this.m_conflictResolutionPSItemInforLable = new System.Windows.Forms.Label();
            this.m_conflictResolutionFileItemInforGridControl = new DevExpress.XtraGrid.GridControl();
            this.m_conflictResolutionFileItemInforGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.m_conflictResolutionPSItemInforGridControl = new DevExpress.XtraGrid.GridControl();
            this.m_conflictResolutionPSItemInforGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.m_conflictResolutionMethodroupBox = new System.Windows.Forms.GroupBox();
            this.m_conflictResolutionTypeGroupBox = new System.Windows.Forms.GroupBox();
            this.m_conflictResolutionTypeCheckBox = new System.Windows.Forms.CheckBox();
            this.m_conflictResolutionTypeReplaceComboBox = new System.Windows.Forms.ComboBox();
            this.m_conflictResolutionTypeDesTextBox = new System.Windows.Forms.TextBox();
            this.m_conflictResolutionTypeDesLable = new System.Windows.Forms.Label();
            this.m_conflictResolutionTypeReplaceDesLable = new System.Windows.Forms.Label();
            this.m_conflictResolutionUOMGroupBox = new System.Windows.Forms.GroupBox();
            this.m_conflictResolutionUOMCheckBox = new System.Windows.Forms.CheckBox();
            this.m_conflictResolutionUOMReplaceComboBox = new System.Windows.Forms.ComboBox();
            this.m_conflictResolutionUOMDesTextBox = new System.Windows.Forms.TextBox();
            this.m_conflictResolutionUOMDesLable = new System.Windows.Forms.Label();
            this.m_conflictResolutionUOMReplaceDesLable = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.m_conflictResolutionLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.m_conflictResolutionFileItemInforGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_conflictResolutionFileItemInforGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_conflictResolutionPSItemInforGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_conflictResolutionPSItemInforGridView)).BeginInit();
            this.m_conflictResolutionMethodroupBox.SuspendLayout();
            this.m_conflictResolutionTypeGroupBox.SuspendLayout();
            this.m_conflictResolutionUOMGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_conflictResolutionTitleLable
            // 
            resources.ApplyResources(this.m_conflictResolutionTitleLable, "m_conflictResolutionTitleLable");
            this.m_conflictResolutionTitleLable.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_conflictResolutionTitleLable.Name = "m_conflictResolutionTitleLable";
            this.m_helpProviderDialog.SetShowHelp(this.m_conflictResolutionTitleLable, ((bool)(resources.GetObject("m_conflictResolutionTitleLable.ShowHelp"))));
            // 
            // m_conflictResolutionOverwriteRadioBox
            // 
            resources.ApplyResources(this.m_conflictResolutionOverwriteRadioBox, "m_conflictResolutionOverwriteRadioBox");
            this.m_conflictResolutionOverwriteRadioBox.Name = "m_conflictResolutionOverwriteRadioBox";
            this.m_helpProviderDialog.SetShowHelp(this.m_conflictResolutionOverwriteRadioBox, ((bool)(resources.GetObject("m_conflictResolutionOverwriteRadioBox.ShowHelp"))));
            this.m_conflictResolutionOverwriteRadioBox.TabStop = true;
            this.m_conflictResolutionOverwriteRadioBox.CheckedChanged += new System.EventHandler(this.m_conflictResolutionOverwriteRadioBox_CheckedChanged);
            // 
            // m_conflictResolutionIgnoreRadioBox
            // 
            this.m_conflictResolutionIgnoreRadioBox.Checked = true;
            resources.ApplyResources(this.m_conflictResolutionIgnoreRadioBox, "m_conflictResolutionIgnoreRadioBox");
            this.m_conflictResolutionIgnoreRadioBox.Name = "m_conflictResolutionIgnoreRadioBox";
            this.m_helpProviderDialog.SetShowHelp(this.m_conflictResolutionIgnoreRadioBox, ((bool)(resources.GetObject("m_conflictResolutionIgnoreRadioBox.ShowHelp"))));
            this.m_conflictResolutionIgnoreRadioBox.TabStop = true;
            this.m_conflictResolutionIgnoreRadioBox.CheckedChanged += new System.EventHandler(this.m_conflictResolutionIgnoreRadioBox_CheckedChanged);
            // 
            // m_conflictResolutionDoneButton
            // 
            resources.ApplyResources(this.m_conflictResolutionDoneButton, "m_conflictResolutionDoneButton");
            this.m_conflictResolutionDoneButton.Name = "m_conflictResolutionDoneButton";
            this.m_helpProviderDialog.SetShowHelp(this.m_conflictResolutionDoneButton, ((bool)(resources.GetObject("m_conflictResolutionDoneButton.ShowHelp"))));
            this.m_conflictResolutionDoneButton.Click += new System.EventHandler(this.m_conflictResolutionDoneButton_Click);
            // 
            // m_conflictResolutionCancelButton
            // 
            resources.ApplyResources(this.m_conflictResolutionCancelButton, "m_conflictResolutionCancelButton");
            this.m_conflictResolutionCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_conflictResolutionCancelButton.Name = "m_conflictResolutionCancelButton";
            this.m_helpProviderDialog.SetShowHelp(this.m_conflictResolutionCancelButton, ((bool)(resources.GetObject("m_conflictResolutionCancelButton.ShowHelp"))));
            // 
            // m_conflictResolutionHelpButton
            // 
            resources.ApplyResources(this.m_conflictResolutionHelpButton, "m_conflictResolutionHelpButton");
            this.m_conflictResolutionHelpButton.Name = "m_conflictResolutionHelpButton";
            this.m_helpProviderDialog.SetShowHelp(this.m_conflictResolutionHelpButton, ((bool)(resources.GetObject("m_conflictResolutionHelpButton.ShowHelp"))));
            this.m_conflictResolutionHelpButton.Click += new System.EventHandler(this.m_conflictResolutionHelpButton_Click);
            // 
            // m_conflictResolutionDetailButton
            // 
            resources.ApplyResources(this.m_conflictResolutionDetailButton, "m_conflictResolutionDetailButton");
            this.m_conflictResolutionDetailButton.Name = "m_conflictResolutionDetailButton";
            this.m_helpProviderDialog.SetShowHelp(this.m_conflictResolutionDetailButton, ((bool)(resources.GetObject("m_conflictResolutionDetailButton.ShowHelp"))));
            this.m_conflictResolutionDetailButton.Click += new System.EventHandler(this.m_conflictResolutionDetailButton_Click);
            // 
            // m_conflictResolutionFileItemInforLable
            // 
            resources.ApplyResources(this.m_conflictResolutionFileItemInforLable, "m_conflictResolutionFileItemInforLable");
            this.m_conflictResolutionFileItemInforLable.Name = "m_conflictResolutionFileItemInforLable";
            this.m_helpProviderDialog.SetShowHelp(this.m_conflictResolutionFileItemInforLable, ((bool)(resources.GetObject("m_conflictResolutionFileItemInforLable.ShowHelp"))));
            // 
            // m_conflictResolutionPSItemInforLable
            // 
            resources.ApplyResources(this.m_conflictResolutionPSItemInforLable, "m_conflictResolutionPSItemInforLable");
            this.m_conflictResolutionPSItemInforLable.Name = "m_conflictResolutionPSItemInforLable";
            this.m_helpProviderDialog.SetShowHelp(this.m_conflictResolutionPSItemInforLable, ((bool)(resources.GetObject("m_conflictResolutionPSItemInforLable.ShowHelp"))));
            // 
            // m_conflictResolutionFileItemInforGridControl
            // 
            resources.ApplyResources(this.m_conflictResolutionFileItemInforGridControl, "m_conflictResolutionFileItemInforGridControl");
            this.m_conflictResolutionFileItemInforGridControl.MainView = this.m_conflictResolutionFileItemInforGridView;
            this.m_conflictResolutionFileItemInforGridControl.Name = "m_conflictResolutionFileItemInforGridControl";
            this.m_helpProviderDialog.SetShowHelp(this.m_conflictResolutionFileItemInforGridControl, ((bool)(resources.GetObject("m_conflictResolutionFileItemInforGridControl.ShowHelp"))));
            this.m_conflictResolutionFileItemInforGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.m_conflictResolutionFileItemInforGridView});
            // 
            // m_conflictResolutionFileItemInforGridView
            // 
            this.m_conflictResolutionFileItemInforGridView.Appearance.FocusedCell.BackColor = System.Drawing.SystemColors.Highlight;
            this.m_conflictResolutionFileItemInforGridView.Appearance.FocusedCell.BackColor2 = System.Drawing.SystemColors.InactiveCaption;
            this.m_conflictResolutionFileItemInforGridView.Appearance.FocusedCell.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.m_conflictResolutionFileItemInforGridView.Appearance.FocusedCell.Options.UseBackColor = true;
            this.m_conflictResolutionFileItemInforGridView.Appearance.FocusedCell.Options.UseForeColor = true;
            this.m_conflictResolutionFileItemInforGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.m_conflictResolutionFileItemInforGridView.GridControl = this.m_conflictResolutionFileItemInforGridControl;
            resources.ApplyResources(this.m_conflictResolutionFileItemInforGridView, "m_conflictResolutionFileItemInforGridView");
            this.m_conflictResolutionFileItemInforGridView.Name = "m_conflictResolutionFileItemInforGridView";
            this.m_conflictResolutionFileItemInforGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.m_conflictResolutionFileItemInforGridView.OptionsView.ShowGroupPanel = false;
            this.m_conflictResolutionFileItemInforGridView.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            // 
            // m_conflictResolutionPSItemInforGridControl
            // 
            resources.ApplyResources(this.m_conflictResolutionPSItemInforGridControl, "m_conflictResolutionPSItemInforGridControl");
            this.m_conflictResolutionPSItemInforGridControl.MainView = this.m_conflictResolutionPSItemInforGridView;
            this.m_conflictResolutionPSItemInforGridControl.Name = "m_conflictResolutionPSItemInforGridControl";
            this.m_helpProviderDialog.SetShowHelp(this.m_conflictResolutionPSItemInforGridControl, ((bool)(resources.GetObject("m_conflictResolutionPSItemInforGridControl.ShowHelp"))));
            this.m_conflictResolutionPSItemInforGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.m_conflictResolutionPSItemInforGridView});
            // 
            // m_conflictResolutionPSItemInforGridView
            // 
            this.m_conflictResolutionPSItemInforGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.m_conflictResolutionPSItemInforGridView.GridControl = this.m_conflictResolutionPSItemInforGridControl;
            resources.ApplyResources(this.m_conflictResolutionPSItemInforGridView, "m_conflictResolutionPSItemInforGridView");
            this.m_conflictResolutionPSItemInforGridView.Name = "m_conflictResolutionPSItemInforGridView";
            this.m_conflictResolutionPSItemInforGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.m_conflictResolutionPSItemInforGridView.OptionsView.ShowGroupPanel = false;
            this.m_conflictResolutionPSItemInforGridView.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            // 
            // m_conflictResolutionMethodroupBox
            // 
            resources.ApplyResources(this.m_conflictResolutionMethodroupBox, "m_conflictResolutionMethodroupBox");
            this.m_conflictResolutionMethodroupBox.Controls.Add(this.m_conflictResolutionIgnoreRadioBox);
            this.m_conflictResolutionMethodroupBox.Controls.Add(this.m_conflictResolutionOverwriteRadioBox);
            this.m_conflictResolutionMethodroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_conflictResolutionMethodroupBox.Name = "m_conflictResolutionMethodroupBox";
            this.m_helpProviderDialog.SetShowHelp(this.m_conflictResolutionMethodroupBox, ((bool)(resources.GetObject("m_conflictResolutionMethodroupBox.ShowHelp"))));
            this.m_conflictResolutionMethodroupBox.TabStop = false;
            // 
            // m_conflictResolutionTypeGroupBox
            // 
            resources.ApplyResources(this.m_conflictResolutionTypeGroupBox, "m_conflictResolutionTypeGroupBox");
            this.m_conflictResolutionTypeGroupBox.Controls.Add(this.m_conflictResolutionTypeCheckBox);
            this.m_conflictResolutionTypeGroupBox.Controls.Add(this.m_conflictResolutionTypeReplaceComboBox);
            this.m_conflictResolutionTypeGroupBox.Controls.Add(this.m_conflictResolutionTypeDesTextBox);
            this.m_conflictResolutionTypeGroupBox.Controls.Add(this.m_conflictResolutionTypeDesLable);
            this.m_conflictResolutionTypeGroupBox.Controls.Add(this.m_conflictResolutionTypeReplaceDesLable);
            this.m_conflictResolutionTypeGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_conflictResolutionTypeGroupBox.Name = "m_conflictResolutionTypeGroupBox";
            this.m_helpProviderDialog.SetShowHelp(this.m_conflictResolutionTypeGroupBox, ((bool)(resources.GetObject("m_conflictResolutionTypeGroupBox.ShowHelp"))));
            this.m_conflictResolutionTypeGroupBox.TabStop = false;
            // 
            // m_conflictResolutionTypeCheckBox
            // 
            resources.ApplyResources(this.m_conflictResolutionTypeCheckBox, "m_conflictResolutionTypeCheckBox");
            this.m_conflictResolutionTypeCheckBox.Name = "m_conflictResolutionTypeCheckBox";
            this.m_helpProviderDialog.SetShowHelp(this.m_conflictResolutionTypeCheckBox, ((bool)(resources.GetObject("m_conflictResolutionTypeCheckBox.ShowHelp"))));
            // 
            // m_conflictResolutionTypeReplaceComboBox
            // 
            resources.ApplyResources(this.m_conflictResolutionTypeReplaceComboBox, "m_conflictResolutionTypeReplaceComboBox");
            this.m_conflictResolutionTypeReplaceComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_conflictResolutionTypeReplaceComboBox.Name = "m_conflictResolutionTypeReplaceComboBox";
            this.m_helpProviderDialog.SetShowHelp(this.m_conflictResolutionTypeReplaceComboBox, ((bool)(resources.GetObject("m_conflictResolutionTypeReplaceComboBox.ShowHelp"))));
            this.m_conflictResolutionTypeReplaceComboBox.Sorted = true;
            // 
            // m_conflictResolutionTypeDesTextBox
            // 
            this.m_conflictResolutionTypeDesTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.m_conflictResolutionTypeDesTextBox, "m_conflictResolutionTypeDesTextBox");
            this.m_conflictResolutionTypeDesTextBox.Name = "m_conflictResolutionTypeDesTextBox";
            this.m_conflictResolutionTypeDesTextBox.ReadOnly = true;
            this.m_helpProviderDialog.SetShowHelp(this.m_conflictResolutionTypeDesTextBox, ((bool)(resources.GetObject("m_conflictResolutionTypeDesTextBox.ShowHelp"))));
            // 
            // m_conflictResolutionTypeDesLable
            // 
            this.m_conflictResolutionTypeDesLable.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.m_conflictResolutionTypeDesLable, "m_conflictResolutionTypeDesLable");
            this.m_conflictResolutionTypeDesLable.Name = "m_conflictResolutionTypeDesLable";
            this.m_helpProviderDialog.SetShowHelp(this.m_conflictResolutionTypeDesLable, ((bool)(resources.GetObject("m_conflictResolutionTypeDesLable.ShowHelp"))));
            // 
            // m_conflictResolutionTypeReplaceDesLable
            // 
            resources.ApplyResources(this.m_conflictResolutionTypeReplaceDesLable, "m_conflictResolutionTypeReplaceDesLable");
            this.m_conflictResolutionTypeReplaceDesLable.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_conflictResolutionTypeReplaceDesLable.Name = "m_conflictResolutionTypeReplaceDesLable";
            this.m_helpProviderDialog.SetShowHelp(this.m_conflictResolutionTypeReplaceDesLable, ((bool)(resources.GetObject("m_conflictResolutionTypeReplaceDesLable.ShowHelp"))));
            // 
            // m_conflictResolutionUOMGroupBox
            // 
            resources.ApplyResources(this.m_conflictResolutionUOMGroupBox, "m_conflictResolutionUOMGroupBox");
            this.m_conflictResolutionUOMGroupBox.Controls.Add(this.m_conflictResolutionUOMCheckBox);
            this.m_conflictResolutionUOMGroupBox.Controls.Add(this.m_conflictResolutionUOMReplaceComboBox);
            this.m_conflictResolutionUOMGroupBox.Controls.Add(this.m_conflictResolutionUOMDesTextBox);
            this.m_conflictResolutionUOMGroupBox.Controls.Add(this.m_conflictResolutionUOMDesLable);
            this.m_conflictResolutionUOMGroupBox.Controls.Add(this.m_conflictResolutionUOMReplaceDesLable);
            this.m_conflictResolutionUOMGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_conflictResolutionUOMGroupBox.Name = "m_conflictResolutionUOMGroupBox";
            this.m_helpProviderDialog.SetShowHelp(this.m_conflictResolutionUOMGroupBox, ((bool)(resources.GetObject("m_conflictResolutionUOMGroupBox.ShowHelp"))));
            this.m_conflictResolutionUOMGroupBox.TabStop = false;
            // 
            // m_conflictResolutionUOMCheckBox
            // 
            resources.ApplyResources(this.m_conflictResolutionUOMCheckBox, "m_conflictResolutionUOMCheckBox");
            this.m_conflictResolutionUOMCheckBox.Name = "m_conflictResolutionUOMCheckBox";
            this.m_helpProviderDialog.SetShowHelp(this.m_conflictResolutionUOMCheckBox, ((bool)(resources.GetObject("m_conflictResolutionUOMCheckBox.ShowHelp"))));
            // 
            // m_conflictResolutionUOMReplaceComboBox
            // 
            resources.ApplyResources(this.m_conflictResolutionUOMReplaceComboBox, "m_conflictResolutionUOMReplaceComboBox");
            this.m_conflictResolutionUOMReplaceComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_conflictResolutionUOMReplaceComboBox.Name = "m_conflictResolutionUOMReplaceComboBox";
            this.m_helpProviderDialog.SetShowHelp(this.m_conflictResolutionUOMReplaceComboBox, ((bool)(resources.GetObject("m_conflictResolutionUOMReplaceComboBox.ShowHelp"))));
            this.m_conflictResolutionUOMReplaceComboBox.Sorted = true;
            // 
            // m_conflictResolutionUOMDesTextBox
            // 
            this.m_conflictResolutionUOMDesTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.m_conflictResolutionUOMDesTextBox, "m_conflictResolutionUOMDesTextBox");
            this.m_conflictResolutionUOMDesTextBox.Name = "m_conflictResolutionUOMDesTextBox";
            this.m_conflictResolutionUOMDesTextBox.ReadOnly = true;
            this.m_helpProviderDialog.SetShowHelp(this.m_conflictResolutionUOMDesTextBox, ((bool)(resources.GetObject("m_conflictResolutionUOMDesTextBox.ShowHelp"))));
            // 
            // m_conflictResolutionUOMDesLable
            // 
            this.m_conflictResolutionUOMDesLable.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.m_conflictResolutionUOMDesLable, "m_conflictResolutionUOMDesLable");
            this.m_conflictResolutionUOMDesLable.Name = "m_conflictResolutionUOMDesLable";
            this.m_helpProviderDialog.SetShowHelp(this.m_conflictResolutionUOMDesLable, ((bool)(resources.GetObject("m_conflictResolutionUOMDesLable.ShowHelp"))));
            // 
            // m_conflictResolutionUOMReplaceDesLable
            // 
            resources.ApplyResources(this.m_conflictResolutionUOMReplaceDesLable, "m_conflictResolutionUOMReplaceDesLable");
            this.m_conflictResolutionUOMReplaceDesLable.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_conflictResolutionUOMReplaceDesLable.Name = "m_conflictResolutionUOMReplaceDesLable";
            this.m_helpProviderDialog.SetShowHelp(this.m_conflictResolutionUOMReplaceDesLable, ((bool)(resources.GetObject("m_conflictResolutionUOMReplaceDesLable.ShowHelp"))));
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label7.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label7.Name = "label7";
            this.m_helpProviderDialog.SetShowHelp(this.label7, ((bool)(resources.GetObject("label7.ShowHelp"))));
            // 
            // m_conflictResolutionLabel
            // 
            resources.ApplyResources(this.m_conflictResolutionLabel, "m_conflictResolutionLabel");
            this.m_conflictResolutionLabel.Name = "m_conflictResolutionLabel";
            this.m_helpProviderDialog.SetShowHelp(this.m_conflictResolutionLabel, ((bool)(resources.GetObject("m_conflictResolutionLabel.ShowHelp"))));
            // 
            // ConflictResolutionForm
            // 
            this.AcceptButton = this.m_conflictResolutionDoneButton;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.m_conflictResolutionCancelButton;
            this.Controls.Add(this.label7);
            this.Controls.Add(this.m_conflictResolutionLabel);
            this.Controls.Add(this.m_conflictResolutionPSItemInforGridControl);
            this.Controls.Add(this.m_conflictResolutionTypeGroupBox);
            this.Controls.Add(this.m_conflictResolutionUOMGroupBox);
            this.Controls.Add(this.m_conflictResolutionMethodroupBox);
            this.Controls.Add(this.m_conflictResolutionFileItemInforLable);
            this.Controls.Add(this.m_conflictResolutionPSItemInforLable);
            this.Controls.Add(this.m_conflictResolutionFileItemInforGridControl);
            this.Controls.Add(this.m_conflictResolutionDetailButton);
            this.Controls.Add(this.m_conflictResolutionHelpButton);
            this.Controls.Add(this.m_conflictResolutionCancelButton);
            this.Controls.Add(this.m_conflictResolutionDoneButton);
            this.Controls.Add(this.m_conflictResolutionTitleLable);
            this.HelpKeyword = "ID_ConflictResolutionDlg.htm";
            this.m_helpProviderDialog.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.m_helpProviderDialog.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.Name = "ConflictResolutionForm";
            this.m_helpProviderDialog.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.Load += new System.EventHandler(this.ConflictResolutionForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.m_conflictResolutionFileItemInforGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_conflictResolutionFileItemInforGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_conflictResolutionPSItemInforGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_conflictResolutionPSItemInforGridView)).EndInit();
            this.m_conflictResolutionMethodroupBox.ResumeLayout(false);
            this.m_conflictResolutionTypeGroupBox.ResumeLayout(false);
            this.m_conflictResolutionTypeGroupBox.PerformLayout();
            this.m_conflictResolutionUOMGroupBox.ResumeLayout(false);
            this.m_conflictResolutionUOMGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Item to resolve. GetResolutionInfo sets its resolution, unit and type, and the
        /// description boxes are refreshed from it after a failed update.
        /// </summary>
        public ItemInfo ItemInfo
        {
            get { return m_itemInfo; }
            set { m_itemInfo = value; }
        }

        /// <summary>
        /// All items of the import. BOM nodes refer to entries by position (ItemIndex), the SetAll
        /// passes scan it for items sharing the original unit or type, and Done replaces entries
        /// with the objects the server returns.
        /// </summary>
        public List<ItemInfo> ItemInfoList
        {
            get { return m_itemInfoList; }
            set { m_itemInfoList = value; }
        }

        /// <summary>
        /// Server result of the last Done. It stays null until an update has been attempted, and
        /// also when the server returns nothing.
        /// </summary>
        public PkgItemsAndBOM UpdateInfo
        {
            get { return m_updateInfo; }
            set { m_updateInfo = value; }
        }

        /// <summary>
        /// Root of the BOM tree whose node ItemIndex values are positions in ItemInfoList;
        /// IgnoreChildrens walks it when Ignore is chosen.
        /// </summary>
        public BOMItemInfo RootBOMItemInfo
        {
            get { return m_rootBOMItemInfo; }
            set { m_rootBOMItemInfo = value; }
        }

        #region UI Process

        /// <summary>
        /// Disables the label and both replacement boxes, so neither the unit nor the type can be
        /// changed.
        /// </summary>
        private void UpdateUI()
        {
            //due to all items cant  be imported, first do conflict resolution on current item is disabled.
            m_conflictResolutionLabel.Enabled = false;
            m_conflictResolutionTypeGroupBox.Enabled = false;
            m_conflictResolutionUOMGroupBox.Enabled = false;
        }

        /// <summary>
        /// Expand or collpase the item informations
        /// </summary>
        /// <param name="optionsOn"></param>
        private void ShowDetails(bool optionsOn)
        {
            // True shrinks the form by the file label height plus the file grid height plus 20
            // pixels, and false grows it by the same amount; with a 13-pixel label and a 150-pixel
            // grid, a 400-pixel form goes to 217 and back to 400. MinimumSize is moved first so
            // the new Height is not clamped by the old minimum, and the width is kept.
            if (optionsOn == true)
            {
                m_conflictResolutionDetailButton.Text = Resource.ConflictFormDetailButton_ON;
                this.MinimumSize = new Size(this.MinimumSize.Width, this.Height - m_conflictResolutionFileItemInforLable.Height - m_conflictResolutionFileItemInforGridControl.Height - 20);
                this.Height = this.MinimumSize.Height;
            }
            else
            {
                m_conflictResolutionDetailButton.Text = Resource.ConflictFormDetailButton_OFF;
                this.MinimumSize = new Size(this.MinimumSize.Width, this.Height + m_conflictResolutionFileItemInforLable.Height + m_conflictResolutionFileItemInforGridControl.Height + 20);
                this.Height = this.MinimumSize.Height;
            }
        }

        /// <summary>
        /// Expand or collpase the item informations button clicking event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_conflictResolutionDetailButton_Click(object sender, EventArgs e)
        {
            // The grids are rebuilt on every click, not only when expanding, so each toggle
            // repeats the latest-revision lookup.
            m_boolShowDetail = !m_boolShowDetail;

            InitializeData();
            InitializeGridView();

            ShowDetails(m_boolShowDetail);
        }

        /// <summary>
        /// Give the data of item info and item revision to corresponding datasets of plm conflicts grid view
        /// </summary>
        private void InitializeData()
        {
            // Both lists get seven rows in the same order (number, type, title, description, unit,
            // state, revision), so row n of the file grid lines up with row n of the server grid.
            List<ItemProperty> listItemInfo = new List<ItemProperty>();
            List<ItemProperty> listItemRevision = new List<ItemProperty>();

            // The file side is copied straight from the item's own fields.
            if (m_itemInfo != null)
            {
                for (int index = 0; index < 7; index++)
                {
                    ItemProperty prop = new ItemProperty();
                    if (index == 0)
                    {
                        prop.FieldName = Resource.DataPSFriendName_0;
                        prop.FieldValue = m_itemInfo.Number;
                    }
                    else if (index == 1)
                    {
                        prop.FieldName = Resource.DataPSFriendName_4;
                        prop.FieldValue = m_itemInfo.Type;
                    }
                    else if (index == 2)
                    {
                        prop.FieldName = Resource.DataPSFriendName_3;
                        prop.FieldValue = m_itemInfo.Title;
                    }
                    else if (index == 3)
                    {
                        prop.FieldName = Resource.DataPSFriendName_6;
                        prop.FieldValue = m_itemInfo.Description;
                    }
                    else if (index == 4)
                    {
                        prop.FieldName = Resource.DataPSFriendName_5;
                        prop.FieldValue = m_itemInfo.UoM;
                    }
                    else if (index == 5)
                    {
                        prop.FieldName = Resource.DataPSFriendName_11;
                        prop.FieldValue = m_itemInfo.State;

                    }
                    else if (index == 6)
                    {
                        prop.FieldName = Resource.DataPSFriendName_1;
                        prop.FieldValue = m_itemInfo.RevisionNumber;
                    }
                    else
                    {
                        return;
                    }
                    listItemInfo.Add(prop);
                }
            }

            // The server side is looked up by the file item's number; when the lookup fails, the
            // server grid is left empty.
            m_itemRevision = this.GetItemByItemNumber(m_itemInfo.Number);

            if (m_itemRevision != null)
            {
                for (int index = 0; index < 7; index++)
                {
                    ItemProperty prop = new ItemProperty();
                    if (index == 0)
                    {
                        prop.FieldName = Resource.DataPSFriendName_0;
                        prop.FieldValue = m_itemRevision.ItemNumber;

                    }
                    else if (index == 1)
                    {
                        prop.FieldName = Resource.DataPSFriendName_4;
                        // The server revision stores a category id. The row shows the category
                        // name, and has no value when the lookup returns null.
                        Autodesk.DataManagement.Client.Framework.Vault.Currency.Entities.EntityCategory itemCategory = PSEnumNames.GetItemCategoryById(m_itemRevision.CategoryId);
                        if (itemCategory != null)
                        {
                            prop.FieldValue = itemCategory.Name;
                        }
                    }
                    else if (index == 2)
                    {
                        prop.FieldName = Resource.DataPSFriendName_3;
                        prop.FieldValue = m_itemRevision.Title;
                    }
                    else if (index == 3)
                    {
                        prop.FieldName = Resource.DataPSFriendName_6;
                        prop.FieldValue = m_itemRevision.Detail;
                    }
                    else if (index == 4)
                    {
                        prop.FieldName = Resource.DataPSFriendName_5;
                        prop.FieldValue = m_itemRevision.Unit;
                    }
                    else if (index == 5)
                    {
                        prop.FieldName = Resource.DataPSFriendName_11;
                        // The state row shows the lifecycle definition's name for the revision's
                        // lifecycle id, and has no value when the lookup returns null.
                        LifeCycleDefinition itemLifeCycle = PSEnumNames.GetLifeCycleById(m_itemRevision.LifecycleID);
                        if (itemLifeCycle != null)
                        {
                            prop.FieldValue = itemLifeCycle.Name;
                        }
                    }
                    else if (index == 6)
                    {
                        prop.FieldName = Resource.DataPSFriendName_1;
                        prop.FieldValue = m_itemRevision.Revision;
                    }
                    else
                    {
                        return;
                    }
                    listItemRevision.Add(prop);
                }
            }

            // The data sources are replaced and then refreshed so both views redraw with the new
            // lists.
            m_conflictResolutionFileItemInforGridControl.DataSource = listItemInfo;
            m_conflictResolutionFileItemInforGridControl.RefreshDataSource();
            m_conflictResolutionPSItemInforGridControl.DataSource = listItemRevision;
            m_conflictResolutionPSItemInforGridControl.RefreshDataSource();
        }

        /// <summary>
        /// Get the latest item revision according to the specific item number
        /// </summary>
        /// <param name="number"></param>
        /// <returns></returns>
        private ItemRevision GetItemByItemNumber(string number)
        {
            // Any exception from the lookup is swallowed and reported as null, which
            // InitializeData treats as no server revision.
            try
            {
                return Items.GetLatestItemRevisionByItemNumber(number);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Initialize Gridview of item info and item revision
        /// </summary>
        private void InitializeGridView()
        {
            // Both grids are display-only.
            m_conflictResolutionFileItemInforGridView.OptionsBehavior.Editable = false;
            m_conflictResolutionPSItemInforGridView.OptionsBehavior.Editable = false;

            // Build the columns for plm conflicts grid view
            if (m_conflictResolutionFileItemInforGridView.Columns.Contains(m_conflictResolutionFileItemInforGridView.Columns["FieldName"])
                && (m_conflictResolutionFileItemInforGridView.Columns.Contains(m_conflictResolutionFileItemInforGridView.Columns["FieldValue"])))
            {
                // Both named columns already exist, so they are only put back in order.
                m_conflictResolutionFileItemInforGridView.Columns["FieldName"].VisibleIndex = 0;
                m_conflictResolutionFileItemInforGridView.Columns["FieldValue"].VisibleIndex = 1;
            }
            else
            {
                // Otherwise both columns are bound to the two ItemProperty fields.
                m_conflictResolutionFileItemInforGridView.Columns.AddField("FieldName");
                m_conflictResolutionFileItemInforGridView.Columns.AddField("FieldValue");
            }
            // Captions are applied by position, which relies on FieldName being column 0 and
            // FieldValue column 1 after the step above.
            m_conflictResolutionFileItemInforGridView.Columns[0].Caption = Resource.ConflictForm_FileGridViewCol_FIELDNAME;
            m_conflictResolutionFileItemInforGridView.Columns[1].Caption = Resource.ConflictForm_FileandPSGridViewCol_VALUE;

            // Build the columns for file conflicts grid view
            if (m_conflictResolutionPSItemInforGridView.Columns.Contains(m_conflictResolutionPSItemInforGridView.Columns["FieldName"])
                && (m_conflictResolutionPSItemInforGridView.Columns.Contains(m_conflictResolutionPSItemInforGridView.Columns["FieldValue"])))
            {
                m_conflictResolutionPSItemInforGridView.Columns["FieldName"].VisibleIndex = 0;
                m_conflictResolutionPSItemInforGridView.Columns["FieldValue"].VisibleIndex = 1;
            }
            else
            {
                m_conflictResolutionPSItemInforGridView.Columns.AddField("FieldName");
                m_conflictResolutionPSItemInforGridView.Columns.AddField("FieldValue");
            }
            m_conflictResolutionPSItemInforGridView.Columns[0].Caption = Resource.ConflictForm_PSGridViewCol_NAME;
            m_conflictResolutionPSItemInforGridView.Columns[1].Caption = Resource.ConflictForm_FileandPSGridViewCol_VALUE;
        }

        /// <summary>
        /// Determines whether the conflict option (overwrite) on the ConflictResolution Form is selectable.
        /// </summary>
        private void SetAvailableResolutionOption()
        {
            // Overwrite stays enabled either way. The only difference is that without a real
            // conflict the replacement controls are switched off.
            if (IsConflictExisting(m_itemInfo.Conflict))
            {
                m_conflictResolutionOverwriteRadioBox.Enabled = true;
            }
            else
            {
                m_conflictResolutionOverwriteRadioBox.Enabled = true;
                m_conflictResolutionLabel.Enabled = false;
                m_conflictResolutionTypeGroupBox.Enabled = false;
                m_conflictResolutionUOMGroupBox.Enabled = false;
            }

            //Item Exist in Client database
            if (IsItemExisting(m_itemInfo.Conflict))
            {
                // An item whose number already exists on the server defaults to Ignore. A new item
                // defaults to Overwrite, relabelled as a create. Setting Checked here can raise
                // the radio buttons' CheckedChanged handlers, which adjust the replacement
                // controls as well.
                m_conflictResolutionIgnoreRadioBox.Checked = true;
                m_conflictResolutionOverwriteRadioBox.Checked = false;

            }
            //Item doesn't exist in Client database
            else
            {
                m_conflictResolutionOverwriteRadioBox.Text = Resource.ConflictFormOverWritieText_ItemNoExisted_CREATE;
                m_conflictResolutionIgnoreRadioBox.Checked = false;
                m_conflictResolutionOverwriteRadioBox.Checked = true;
            }

            // Runs last so that the group boxes reflect the default option just chosen.
            SetUoMAndTypeResolution();
        }

        /// <summary>
        /// Called when conflict option (overwrite) is choosen. 
        /// recalculates which elements of the form should be enabled.
        /// </summary>
        private void SetUoMAndTypeResolution()
        {
            // Both conditions are needed: the group boxes follow the conflict flags only when
            // Overwrite is both selected and selectable. In every other case all replacement
            // controls are off.
            if (m_conflictResolutionOverwriteRadioBox.Checked && m_conflictResolutionOverwriteRadioBox.Enabled == true)
            {
                // No conflict record means there is nothing to replace.
                if (m_itemInfo.Conflict == null)
                {
                    m_conflictResolutionLabel.Enabled = false;
                    m_conflictResolutionTypeGroupBox.Enabled = false;
                    m_conflictResolutionUOMGroupBox.Enabled = false;
                    return;
                }
                //UoM     need to be changed          
                if (true == m_itemInfo.Conflict.IsUoMValid)
                {
                    // Each group box is enabled only for a field the conflict marks invalid. For
                    // example, IsUoMValid false with IsItemTypeValid true enables only the unit
                    // box. The label is left as it is in this branch.
                    m_conflictResolutionUOMGroupBox.Enabled = false;
                }
                else
                {
                    m_conflictResolutionUOMGroupBox.Enabled = true;
                }
                //Item type need to be changed 
                if (true == m_itemInfo.Conflict.IsItemTypeValid)
                {
                    m_conflictResolutionTypeGroupBox.Enabled = false;
                }
                else
                {
                    m_conflictResolutionTypeGroupBox.Enabled = true;
                }
            }
            else
            {
                //due to all items cant  be imported, first do conflict resolution on current item is disabled.
                m_conflictResolutionLabel.Enabled = false;
                m_conflictResolutionTypeGroupBox.Enabled = false;
                m_conflictResolutionUOMGroupBox.Enabled = false;
            }
        }


        /// <summary>
        /// Determines whether the specified item has a conlflict.
        /// </summary>
        /// <param name="conflict"></param>
        /// <returns></returns>
        private bool IsConflictExisting(ItemConflict conflict)
        {
            // Returns false for a null conflict, or for one whose validity flags are all true and
            // whose IsParentPrevent is false. Any single failing check, such as IsRevisionGE being
            // false, makes it return true.
            bool ifExist = true;

            if (conflict == null)
            {
                ifExist = false;
            }
            else if (conflict != null
                && conflict.IsDescriptionValid
                && conflict.IsItemNumberValid
                && conflict.IsItemTypeValid
                && conflict.IsRevisionGE
                && conflict.IsRevisionValid
                && conflict.IsStateValid
                && conflict.IsUoMValid
                && conflict.IsTitleValid
                && !conflict.IsParentPrevent)
            {
                ifExist = false;
            }
            return ifExist;
        }

        /// <summary>
        /// Ignore all the Children for the specific item according to the index
        /// </summary>
        /// <param name="index"></param>
        /// <param name="bii"></param>
        private void IgnoreChildrens(int index, BOMItemInfo bii)
        {
            // Finds every node below bii, at any depth, whose ItemIndex equals index, and marks
            // the whole subtree under each such node as Ignore. bii itself is not compared.
            for (int fatherIndex = 0; fatherIndex < bii.BOM.Count; fatherIndex++)
            {
                BOMItemInfo tmpBII = bii.BOM[fatherIndex];
                // On a match, each direct child is ignored. Its own children follow through the
                // recursive call, which finds that child (and any other node with the same index)
                // under tmpBII and so descends one level.
                if (tmpBII.ItemIndex == index)
                {
                    foreach (BOMItemInfo childBII in tmpBII.BOM)
                    {
                        int tmpIndex = childBII.ItemIndex;
                        ItemInfo tmpItemInfo = m_itemInfoList[tmpIndex];
                        // A child without a resolution gets a new Ignore one. An existing
                        // CanNotImport is kept, and any other method becomes Ignore; for example,
                        // a child already set to Overwrite becomes Ignore.
                        if (tmpItemInfo.Resolution == null)
                        {
                            tmpItemInfo.Resolution = new ResolutionInfo();
                            tmpItemInfo.Resolution.ResolutionMethod = ResolutionMethod.Ignore;
                        }
                        else
                        {
                            if (tmpItemInfo.Resolution.ResolutionMethod != ResolutionMethod.CanNotImport)
                            {
                                tmpItemInfo.Resolution.ResolutionMethod = ResolutionMethod.Ignore;
                            }
                        }

                        m_itemInfoList[tmpIndex] = tmpItemInfo;
                        // Every ignored child is sent to the server too. A child reached through
                        // several paths of the tree is added once per path.
                        m_toBeUpdatedItemInfoList.Add(tmpItemInfo);
                        IgnoreChildrens(tmpIndex, tmpBII);
                    }
                }
                else
                {
                    // No match at this level, so the same index is searched for further down this
                    // branch.
                    IgnoreChildrens(index, tmpBII);
                }
            }
        }

        /// <summary>
        /// Gets the resolution information from the table on the Conflictresolution form.
        /// </summary>
        private void GetResolutionInfo()
        {
            ItemInfo itemInfo = null;
            // The list starts null on each pass and is created when first needed. When it stays
            // null or empty, Done closes without calling the server.
            m_toBeUpdatedItemInfoList = null;

            // Both tables are rebuilt from scratch on each Done, so snapshots from an earlier
            // failed attempt are dropped before new ones are taken.
            m_htbNumberToItemInfo.Clear();
            m_htbNumberToOldValues.Clear();

            //Do nothing for current item. only ignore all childrens
            if (m_conflictResolutionIgnoreRadioBox.Checked)
            {
                // Ignore marks the current item here, and below it the subtree of every BOM node
                // that refers to the current item.
                itemInfo = m_itemInfo;
                itemInfo.Resolution = new ResolutionInfo();
                itemInfo.Resolution.ResolutionMethod = ResolutionMethod.Ignore;
                if (itemInfo != null)
                {
                    if (m_toBeUpdatedItemInfoList == null)
                    {
                        m_toBeUpdatedItemInfoList = new List<ItemInfo>();
                    }
                    //ignore itself
                    m_toBeUpdatedItemInfoList.Add(itemInfo);
                }

                //ignore all childrens
                int index = 0;
                // Positions in the list are the ItemIndex values of the BOM nodes. Every entry
                // carrying the current number starts its own subtree walk, so duplicate entries in
                // the list are all covered.
                foreach (ItemInfo tmpItemInfo in m_itemInfoList)
                {
                    //the ignored current item
                    if (tmpItemInfo.Number == itemInfo.Number)
                    {
                        IgnoreChildrens(index, m_rootBOMItemInfo);
                    }
                    index++;
                }
            }
            else if (m_conflictResolutionOverwriteRadioBox.Checked)
            {
                // The snapshot is taken before Resolution is replaced, so it records the method
                // the item had before this dialog.
                OldValuesToBeOverwrited ovtbow = GetOldValues(m_itemInfo);

                //overwrite current item only
                itemInfo = m_itemInfo;
                itemInfo.Resolution = new ResolutionInfo();
                itemInfo.Resolution.ResolutionMethod = ResolutionMethod.Overwrite;

                // An item without a number cannot be keyed. The update list is still null at this
                // point, so Done closes without a server call.
                if (itemInfo.Number == null)
                {
                    return;
                }
                // Registered before SetAllUoM and SetAllTypes run, so those passes treat the
                // current item as already handled. The tables were just cleared, so Add cannot
                // meet a duplicate.
                m_htbNumberToItemInfo.Add(itemInfo.Number, itemInfo);

                if (ovtbow.m_itemNumber == null)
                {
                    return;
                }
                if (!m_htbNumberToOldValues.ContainsKey(ovtbow.m_itemNumber))
                {
                    m_htbNumberToOldValues.Add(ovtbow.m_itemNumber, ovtbow);
                }

                if (itemInfo != null)
                {
                    if (m_toBeUpdatedItemInfoList == null)
                    {
                        m_toBeUpdatedItemInfoList = new List<ItemInfo>();
                    }
                    m_toBeUpdatedItemInfoList.Add(itemInfo);
                }

                // check if the UoM changed.
                if (this.UoMChanged() == true)
                {
                    // The unit comes from the combo text, looked up by unit name. If the lookup
                    // returns null the method stops here, leaving the type unchanged and the item
                    // marked Overwrite with IsUoMChanged set.
                    itemInfo.Resolution.IsUoMChanged = true;
                    UnitOfMeasure selectedUnit = PSEnumNames.GetUnitOfMeasureByName(m_conflictResolutionUOMReplaceComboBox.SelectedItem.ToString());
                    if (selectedUnit == null)
                        return;
                    itemInfo.UoM = selectedUnit.UnitName;
                    itemInfo.UoMID = selectedUnit.Id;
                    if (m_conflictResolutionUOMCheckBox.Checked == true)
                    {
                        if (selectedUnit == null)
                            return;
                        // The description box still holds the item's original unit, so SetAllUoM
                        // receives the value from before the change, not the new one.
                        this.SetAllUoM(m_conflictResolutionUOMDesTextBox.Text, selectedUnit);
                    }
                }
                else if (itemInfo.Resolution.IsUoMChanged == true)
                {
                    // Clears a flag left by an earlier pass when the unit now matches the original
                    // again.
                    itemInfo.Resolution.IsUoMChanged = false;
                }

                // check if type is changed.
                if (this.TypeChanged() == true)
                {
                    itemInfo.Resolution.IsItemTypeChanged = true;
                    // The category is looked up by display name from the combo text; a null result
                    // stops the method before any type is written.
                    Autodesk.DataManagement.Client.Framework.Vault.Currency.Entities.EntityCategory selectedType = PSEnumNames.GetCategoryByDisplayName(m_conflictResolutionTypeReplaceComboBox.SelectedItem.ToString());
                    if (selectedType == null)
                        return;
                    // DisplayType, Type and TypeID all change on the current item, whereas
                    // SetAllTypes changes only Type and TypeID on the others.
                    itemInfo.DisplayType = selectedType.Name;
                    itemInfo.Type = selectedType.Name;
                    itemInfo.TypeID = selectedType.ID;

                    if (m_conflictResolutionTypeCheckBox.Checked == true)
                    {
                        if (selectedType == null)
                            return;
                        // Runs after SetAllUoM, so items already overwritten for their unit are in
                        // the number table and only get their type changed.
                        this.SetAllTypes(m_conflictResolutionTypeDesTextBox.Text, selectedType);
                    }
                }
                else if (itemInfo.Resolution.IsItemTypeChanged == true)
                {
                    itemInfo.Resolution.IsItemTypeChanged = false;
                }
            }
        }

	
        /// <summary>
        /// Get the item's previous values
        /// </summary>
        /// <param name="ii"></param>
        /// <returns></returns>
		private OldValuesToBeOverwrited GetOldValues(ItemInfo ii)
        {
            // Copies the number, type, unit, their ids and the current method into a new snapshot
            // without changing the item.
            OldValuesToBeOverwrited ovtbow = new OldValuesToBeOverwrited();
            ovtbow.m_itemNumber = ii.Number;

            if (ii.Resolution == null)
            {
                ovtbow.m_resolutionMethod = ResolutionMethod.None;
            }
            else
            {
                ovtbow.m_resolutionMethod = ii.Resolution.ResolutionMethod;
            }

            ovtbow.m_typeName = ii.Type;
            ovtbow.m_unitName = ii.UoM;
            ovtbow.m_typeId = ii.TypeID;
            ovtbow.m_unitId = ii.UoMID;

            return ovtbow;
        }


        /// <summary>
        /// Determines whether the UoM has changed
        /// </summary>
        /// <returns></returns>
        private bool UoMChanged()
        {
            // True only when the unit box is enabled and the combo differs from the original unit,
            // ignoring case. For example, an original of "Each" with "EACH" chosen counts as
            // unchanged.
            if (m_conflictResolutionUOMDesTextBox.Text.ToUpper() != m_conflictResolutionUOMReplaceComboBox.Text.ToUpper() && m_conflictResolutionUOMGroupBox.Enabled == true)
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// Determines whether type has changed
        /// </summary>
        /// <returns></returns>
        private bool TypeChanged()
        {
            // Same rule for the type: the box must be enabled and the two texts must differ,
            // ignoring case.
            if (m_conflictResolutionTypeDesTextBox.Text.ToUpper() != m_conflictResolutionTypeReplaceComboBox.Text.ToUpper() && m_conflictResolutionTypeGroupBox.Enabled == true)
            {
                return true;
            }
            else
            {
                return false;
            }
            
        }
        /// <summary>
        /// Sets if there was changes to all UoMs
        /// </summary>
        /// <param name="originalUnitName"></param>
        /// <param name="newUnit"></param>
        private void SetAllUoM(string originalUnitName, UnitOfMeasure newUnit)
        {
            // Overwrites the unit of every other item whose unit equals the original, ignoring
            // case, provided it is not yet in the number table and has no resolution or one whose
            // method has the value 0. Items resolved in any other way keep their unit.
            foreach (ItemInfo tmpItemInfo in m_itemInfoList)
            {
                // Items without a number cannot be registered and are skipped.
                if (tmpItemInfo.Number == null)
                {
                    continue;
                }
                if (tmpItemInfo.UoM != null && originalUnitName != null)
                {
                    if (tmpItemInfo.UoM.ToUpper() == originalUnitName.ToUpper() && !(m_htbNumberToItemInfo.ContainsKey(tmpItemInfo.Number)))
                    {
                        if (tmpItemInfo.Resolution == null || (tmpItemInfo.Resolution != null && tmpItemInfo.Resolution.ResolutionMethod == 0))
                        {
                            // The snapshot comes first, before Resolution and the unit are
                            // replaced, so a rollback restores the earlier state.
                            OldValuesToBeOverwrited ovtbow = GetOldValues(tmpItemInfo);

                            tmpItemInfo.Resolution = new ResolutionInfo();
                            tmpItemInfo.Resolution.ResolutionMethod = ResolutionMethod.Overwrite;
                            tmpItemInfo.Resolution.IsUoMChanged = true;
                            tmpItemInfo.UoM = newUnit.UnitName;
                            tmpItemInfo.UoMID = newUnit.Id;
                            if (!m_htbNumberToItemInfo.ContainsKey(tmpItemInfo.Number))
                            {
                                m_htbNumberToItemInfo.Add(tmpItemInfo.Number, tmpItemInfo);
                            }
                            if (!m_htbNumberToOldValues.ContainsKey(ovtbow.m_itemNumber))
                            {
                                m_htbNumberToOldValues.Add(ovtbow.m_itemNumber, ovtbow);
                            }

                            if (m_toBeUpdatedItemInfoList == null)
                            {
                                m_toBeUpdatedItemInfoList = new List<ItemInfo>();
                            }
                            m_toBeUpdatedItemInfoList.Add(tmpItemInfo);
                        }
                    }
                }
                else if ((originalUnitName == null || originalUnitName == ""))
                {
                    // With an empty or null original unit, items whose unit is empty or null count
                    // as matching.
                    if (tmpItemInfo.UoM == "" || tmpItemInfo.UoM == null)
                    {
                        if(!m_htbNumberToItemInfo.ContainsKey(tmpItemInfo.Number))
                        {
                            if (tmpItemInfo.Resolution == null || (tmpItemInfo.Resolution != null && tmpItemInfo.Resolution.ResolutionMethod == 0))
                            {
                                OldValuesToBeOverwrited ovtbow = GetOldValues(tmpItemInfo);

                                tmpItemInfo.Resolution = new ResolutionInfo();
                                tmpItemInfo.Resolution.ResolutionMethod = ResolutionMethod.Overwrite;
                                tmpItemInfo.Resolution.IsUoMChanged = true;
                                tmpItemInfo.UoM = newUnit.UnitName;
                                tmpItemInfo.UoMID = newUnit.Id;
                                if (!m_htbNumberToItemInfo.ContainsKey(tmpItemInfo.Number))
                                {
                                    m_htbNumberToItemInfo.Add(tmpItemInfo.Number, tmpItemInfo);
                                }

                                if (!m_htbNumberToOldValues.ContainsKey(ovtbow.m_itemNumber))
                                {
                                    m_htbNumberToOldValues.Add(ovtbow.m_itemNumber, ovtbow);
                                }

                                if (m_toBeUpdatedItemInfoList == null)
                                {
                                    m_toBeUpdatedItemInfoList = new List<ItemInfo>();
                                }
                                m_toBeUpdatedItemInfoList.Add(tmpItemInfo);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets if there were changes to all types
        /// </summary>
        /// <param name="originalTypeName"></param>
        /// <param name="newType"></param>
        private void SetAllTypes(string originalTypeName, Autodesk.DataManagement.Client.Framework.Vault.Currency.Entities.EntityCategory newType)
        {
            // Same matching rule as SetAllUoM, applied to types, with one difference. An item
            // already in the number table, such as the current item or one changed by SetAllUoM,
            // gets the new type in place without a snapshot or flag, and is not added to the list
            // again because it is already there.
            foreach (ItemInfo tmpItemInfo in m_itemInfoList)
            {
                if (tmpItemInfo.Number == null)
                {
                    continue;
                }
                if (tmpItemInfo.Type != null && originalTypeName != null)
                {
                    // The comparison is case-insensitive and made against Type, the text the type
                    // box shows. A new type is set by Name, the value the combo lists.
                    if (string.Compare(tmpItemInfo.Type, originalTypeName, true) == 0)
                    {
                        ItemInfo changedItemInfo = null;
                        if (m_htbNumberToItemInfo.ContainsKey(tmpItemInfo.Number))
                        {
                            changedItemInfo = m_htbNumberToItemInfo[tmpItemInfo.Number];
                            changedItemInfo.Type = newType.Name;
                            changedItemInfo.TypeID = newType.ID;
                        }
                        else if (tmpItemInfo.Resolution == null || (tmpItemInfo.Resolution != null && tmpItemInfo.Resolution.ResolutionMethod == 0))
                        {
                            // The snapshot is taken before any field of the item changes.
                            OldValuesToBeOverwrited ovtbow = GetOldValues(tmpItemInfo);

                            changedItemInfo = tmpItemInfo;
                            changedItemInfo.Resolution = new ResolutionInfo();
                            changedItemInfo.Resolution.ResolutionMethod = ResolutionMethod.Overwrite;
                            changedItemInfo.Resolution.IsItemTypeChanged = true;
                            changedItemInfo.UoM = tmpItemInfo.UoM;
                            changedItemInfo.UoMID = tmpItemInfo.UoMID;
                            if (!m_htbNumberToItemInfo.ContainsKey(changedItemInfo.Number))
                            {
                                m_htbNumberToItemInfo.Add(changedItemInfo.Number, changedItemInfo);
                            }
                            if (!m_htbNumberToOldValues.ContainsKey(ovtbow.m_itemNumber))
                            {
                                m_htbNumberToOldValues.Add(ovtbow.m_itemNumber, ovtbow);
                            }
                            // The type is written after the snapshot and registration, so the
                            // snapshot still holds the previous type.
                            changedItemInfo.Type = newType.Name;
                            changedItemInfo.TypeID = newType.ID;

                            if (m_toBeUpdatedItemInfoList == null)
                            {
                                m_toBeUpdatedItemInfoList = new List<ItemInfo>();
                            }

                            m_toBeUpdatedItemInfoList.Add(changedItemInfo);
                        }
                    }
                }
                else if ((originalTypeName == null || originalTypeName == ""))
                {
                    // An empty or null original type matches items whose type is empty or null.
                    if (tmpItemInfo.Type == "" || tmpItemInfo.Type == null)
                    {
                        ItemInfo changedItemInfo = null;
                        if (m_htbNumberToItemInfo.ContainsKey(tmpItemInfo.Number))
                        {
                            changedItemInfo = m_htbNumberToItemInfo[tmpItemInfo.Number];
                            changedItemInfo.Type = newType.Name;
                            changedItemInfo.TypeID = newType.ID;
                        }
						else if (tmpItemInfo.Resolution == null || (tmpItemInfo.Resolution != null && tmpItemInfo.Resolution.ResolutionMethod == 0))
                        {
                            OldValuesToBeOverwrited ovtbow = GetOldValues(tmpItemInfo);

                            changedItemInfo = tmpItemInfo;
                            changedItemInfo.Resolution = new ResolutionInfo();
                            changedItemInfo.Resolution.ResolutionMethod = ResolutionMethod.Overwrite;
                            changedItemInfo.Resolution.IsItemTypeChanged = true;
                            changedItemInfo.UoM = tmpItemInfo.UoM;
                            changedItemInfo.UoMID = tmpItemInfo.UoMID;
                            if (!m_htbNumberToItemInfo.ContainsKey(changedItemInfo.Number))
                            {
                                m_htbNumberToItemInfo.Add(changedItemInfo.Number, changedItemInfo);
                            }
                            if (!m_htbNumberToOldValues.ContainsKey(ovtbow.m_itemNumber))
                            {
                                m_htbNumberToOldValues.Add(ovtbow.m_itemNumber, ovtbow);
                            }
                            changedItemInfo.Type = newType.Name;
                            changedItemInfo.TypeID = newType.ID;

                            if (m_toBeUpdatedItemInfoList == null)
                            {
                                m_toBeUpdatedItemInfoList = new List<ItemInfo>();
                            }

                            m_toBeUpdatedItemInfoList.Add(changedItemInfo);
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Click event of the Done Button on the ConflictResolution form.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_conflictResolutionDoneButton_Click(object sender, System.EventArgs e)
        {
            // The wait cursor is shown until the using block ends, on every return path.
            using (ControlCursorChanger wait = new ControlCursorChanger(Cursors.WaitCursor, this))
            {
                //get conflict resolution info including the resolution method and UoM / Type changing.
                try
                {
                    // An error while collecting is shown but does not stop Done; whatever the list
                    // holds at that point is still sent.
                    GetResolutionInfo();
                }
                catch (Exception exp)
                {
                    Autodesk.DataManagement.Client.Framework.Forms.Library.ShowError(exp);
                }

                //refresh item that had updated.
                if (m_toBeUpdatedItemInfoList == null || m_toBeUpdatedItemInfoList.Count == 0)
                {
                    // Nothing to send, for example Overwrite on an item without a number: the
                    // dialog closes with OK and no server call.
                    this.DialogResult = System.Windows.Forms.DialogResult.OK;
                    this.Close();
                    return;
                }

                // The second argument is passed as null, and the returned PkgItemsAndBOM is kept
                // for the caller through UpdateInfo.
                try
                {
                    //Update created items or item revisions
                    m_updateInfo = ERP.UpdateItemsAndBOM(m_toBeUpdatedItemInfoList, null);
                }
                catch (Exception exp)
                {
                    //Set to old values.
                    if (m_itemInfoList != null)
                    {
                        // Every list entry with a snapshot is restored; SetToOldValues leaves
                        // entries without one unchanged.
                        foreach (ItemInfo ii in m_itemInfoList)
                        {
                            SetToOldValues(ii);
                        }
                    }

                    //Show errormessage
                    Autodesk.DataManagement.Client.Framework.Forms.Library.ShowError(exp);
                    // The boxes are refreshed from the item so the original-value text matches the
                    // restored data for a retry. The dialog stays open.
                    m_conflictResolutionUOMDesTextBox.Text = m_itemInfo.UoM;
                    m_conflictResolutionTypeDesTextBox.Text = m_itemInfo.Type;
                    return;
                }

                //Check whether some item(topLevel) update failed or not. Only the top level item failed, top level item should be set to old values. including type and uom.
                if (m_updateInfo == null || m_updateInfo.ItemInfos == null)
                {
                    //Set to old values.
                    if (m_itemInfoList != null)
                    {
                        // Without a result the same rollback runs. When ItemInfoList is null there
                        // is nothing to restore, and control falls through to closing with OK.
                        foreach (ItemInfo ii in m_itemInfoList)
                        {
                            SetToOldValues(ii);
                        }
                        Autodesk.DataManagement.Client.Framework.Forms.Library.ShowError(Resource.Exception_UpdateTempItemFailed, Resource.ConflictFormMessage_UPDATEFAILED);
                        m_conflictResolutionUOMDesTextBox.Text = m_itemInfo.UoM;
                        m_conflictResolutionTypeDesTextBox.Text = m_itemInfo.Type;
                        return;
                    }
                }
                else //might update something, refresh itemList of import.
                {
                    // Set when the dialog's own item comes back unresolved.
                    bool bTopLevelFailed = false;
                    // Each returned item whose resolution is missing or has method 0 counts as not
                    // updated.
                    for (int i = 0; i < m_updateInfo.ItemInfos.Count; i++)
                    {
                        ItemInfo tmpItem = m_updateInfo.ItemInfos[i];
                        //Update 
                        if (tmpItem.Resolution == null || tmpItem.Resolution.ResolutionMethod == 0)
                        {
                            //Set to old values.
                            SetToOldValues(tmpItem);

                            //the top level item update failed due to some reasons
                            for (int j = 0; j < m_itemInfoList.Count; j++)
                            {
                                // The restored returned object replaces the first list entry with
                                // the same number.
                                ItemInfo tmpRefreshItem = m_itemInfoList[j];
                                if (tmpRefreshItem.Number == tmpItem.Number)
                                {
                                    m_itemInfoList[j] = tmpItem;
                                    break;
                                }
                            }
                            // Only a failure of the dialog's own item keeps the dialog open.
                            // Failed children are restored, and the dialog still closes with OK.
                            if (tmpItem.Number == m_itemInfo.Number)
                            {
                                bTopLevelFailed = true;
                            }
                        }
                        else //update childrens
                        {
                            // Updated items replace the matching entry, searching from position 1,
                            // so this loop does not replace the first entry of the list.
                            for (int j = 1; j < m_itemInfoList.Count; j++)
                            {
                                ItemInfo tmpRefreshItem = m_itemInfoList[j];
                                if (tmpRefreshItem.Number == tmpItem.Number)
                                {
                                    m_itemInfoList[j] = tmpItem;
                                    break;
                                }
                            }
                        }
                    }//for
                    if (bTopLevelFailed == true)
                    {
                        Autodesk.DataManagement.Client.Framework.Forms.Library.ShowError(Resource.Exception_UpdateTempItemFailed, Resource.ConflictFormMessage_UPDATEFAILED);
                        m_conflictResolutionUOMDesTextBox.Text = m_itemInfo.UoM;
                        m_conflictResolutionTypeDesTextBox.Text = m_itemInfo.Type;
                        return;
                    }
                }
                // Closing with OK tells the caller that ItemInfoList and UpdateInfo hold the
                // outcome.
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.Close();
            }//using
        }
        /// <summary>
        /// Set all previous values to the item
        /// </summary>
        /// <param name="ii"></param>
        private void SetToOldValues(ItemInfo ii)
        {
            // Items without a number, or without a snapshot from the current pass, are left
            // unchanged.
            if (ii.Number == null)
            {
                return;
            }

            if (m_htbNumberToOldValues.ContainsKey(ii.Number))
            {
                OldValuesToBeOverwrited ovtbow = m_htbNumberToOldValues[ii.Number];

                // The type, unit and method are all restored from the snapshot, whatever the
                // changed flags say: SetAllTypes changes the type of an item already in the
                // number table without setting its flag. An item without a resolution gets a new
                // one.
                ii.Type = ovtbow.m_typeName;
                ii.TypeID = ovtbow.m_typeId;
                ii.UoM = ovtbow.m_unitName;
                ii.UoMID = ovtbow.m_unitId;
                if (ii.Resolution == null)
                {
                    ii.Resolution = new ResolutionInfo();
                }
                // The method is restored even when it was None, so an item that had no resolution
                // ends up with a resolution holding None.
                ii.Resolution.ResolutionMethod = ovtbow.m_resolutionMethod;
            }
        }

        /// <summary>
        /// Indicates Conflict Resolution Option IGNORE radion button clicking event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_conflictResolutionIgnoreRadioBox_CheckedChanged(object sender, System.EventArgs e)
        {
            // Only the checked transition matters; the Overwrite handler deals with Overwrite
            // being checked.
            if (m_conflictResolutionIgnoreRadioBox.Checked == true)
            {//ignore option got clicked, UoM and Type conflict resolution should be disabled.
                m_conflictResolutionLabel.Enabled = false;
                m_conflictResolutionTypeGroupBox.Enabled = false;
                m_conflictResolutionUOMGroupBox.Enabled = false;
            }
        }

        /// <summary>
        /// Indicates Conflict Resolution Option OVERWRITE radion button clicking event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_conflictResolutionOverwriteRadioBox_CheckedChanged(object sender, System.EventArgs e)
        {
            if (m_conflictResolutionOverwriteRadioBox.Checked == true)
            {
                // If either the unit or the type is invalid, the label and both boxes are enabled
                // first. SetUoMAndTypeResolution then switches off the box of whichever field is
                // valid.
                if (m_itemInfo.Conflict != null)
                {
                    if (m_itemInfo.Conflict.IsUoMValid == false
                        || m_itemInfo.Conflict.IsItemTypeValid == false)
                    {
                        m_conflictResolutionLabel.Enabled = true;
                        m_conflictResolutionTypeGroupBox.Enabled = true;
                        m_conflictResolutionUOMGroupBox.Enabled = true;
                    }
                }
                SetUoMAndTypeResolution();
            }
        }

        /// <summary>
        /// Determines whether the specified conflict has some conflict where an item with the same item number exists.
        /// </summary>
        /// <param name="conflict"></param>
        /// <returns></returns>
        private bool IsItemExisting(ItemConflict conflict)
        {
            // True only for a non-null conflict that reports a duplicate item number, which
            // SetAvailableResolutionOption takes to mean the item already exists.
            bool ifExist = false;
            if (conflict != null && conflict.IsItemNumberDuplicate == true)
            {
                ifExist = true;
            }
            return ifExist;
        }
        /// <summary>
        /// Event for loading Conflict resolution form.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ConflictResolutionForm_Load(object sender, System.EventArgs e)
        {
            // Requires ItemInfo to be set. The default option is chosen before the combos are
            // filled.
            SetAvailableResolutionOption();
            this.Text = Resource.ConflictResolution_Title + " - " + m_itemInfo.Number;

            // These read-only boxes keep the original values that UoMChanged, TypeChanged and the
            // SetAll passes compare against.
            m_conflictResolutionUOMDesTextBox.Text = m_itemInfo.UoM;
            m_conflictResolutionTypeDesTextBox.Text = m_itemInfo.Type;
            foreach (Connectivity.Services.Item.UnitOfMeasure uom in PSEnumNames.UoM)
            {
                m_conflictResolutionUOMReplaceComboBox.Items.Add(uom.UnitName);
            }
            // The combos are sorted, so index 0 is the first name alphabetically. Setting it
            // requires at least one unit and one category to exist, and unless that first entry
            // equals the original, an enabled box counts as changed from the start.
            m_conflictResolutionUOMReplaceComboBox.SelectedIndex = 0;
            foreach (Autodesk.DataManagement.Client.Framework.Vault.Currency.Entities.EntityCategory type in PSEnumNames.ItemCategories)
            {
                m_conflictResolutionTypeReplaceComboBox.Items.Add(type.Name);
            }
            m_conflictResolutionTypeReplaceComboBox.SelectedIndex = 0;
        }
        /// <summary>
        /// Click event of the Help Button on the ConflictResolution form.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_conflictResolutionHelpButton_Click(object sender, System.EventArgs e)
        {
            // Delegates to the base dialog's ShowHelp, using the help keyword and navigator set in
            // InitializeComponent.
            this.ShowHelp();
        }
    } // ConflictResolutionForm

} // Connectivity.Explorer.Package.ImportExport.Forms
