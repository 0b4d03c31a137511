using Connectivity.Services.LifeCyclesAndRevisions;
using Connectivity.Services.Item;
using Connectivity.Common;
using Connectivity.Application.VaultBase;

namespace Connectivity.Explorer.Item.Admin
{
    public class ConfigureLifeCycleDisplayNames : Connectivity.Explorer.Framework.ExplorerDialog
    {

        private ItemLifeCycleNamesController m_controller;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public ConfigureLifeCycleDisplayNames()
        {

            this.InitializeComponent();
        }

        public ConfigureLifeCycleDisplayNames(ItemLifeCycleNamesController controller)
            : this()
        {

            this.m_controller = controller;
            ILifeCyclesSchemeNamesControlled scheme = m_controller.GetScheme(0);
            this.m_gridControl.DataSource = scheme.States;
        }

        private void m_okButton_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void m_gridView_InvalidValueException(object sender, DevExpress.XtraEditors.Controls.InvalidValueExceptionEventArgs e)
        {
            e.ExceptionMode = DevExpress.XtraEditors.Controls.ExceptionMode.Ignore;
        }

        private void m_gridView_ValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
        {
            RealNameDisplayNamePair current = this.m_gridView.GetRow(this.m_gridView.FocusedRowHandle) as RealNameDisplayNamePair;
            if (current == null)
                return;

            // an empty name falls back to the current one
            if (StringUtils.IsNullOrEmpty((string)e.Value))
            {
                e.Value = current.DisplayName;
                e.Valid = true;
            }

            // a name already used by another state falls back to the current one
            for (int row = 0; row < this.m_gridView.RowCount; row++)
            {
                if (row == this.m_gridView.FocusedRowHandle)
                    continue;

                RealNameDisplayNamePair other = this.m_gridView.GetRow(row) as RealNameDisplayNamePair;
                if (other != null && string.Compare((string)e.Value, other.DisplayName, true) == 0)
                {
                    e.Value = current.DisplayName;
                    e.Valid = true;
                    return;
                }
            }
            e.Valid = true;
        }

        private void m_helpButton_Click(object sender, System.EventArgs e)
        {
            this.ShowHelp();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify the the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigureLifeCycleDisplayNames));
            this.m_okButton = new System.Windows.Forms.Button();
            this.m_cancelButton = new System.Windows.Forms.Button();
            this.m_helpButton = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.m_gridControl = new DevExpress.XtraGrid.GridControl();
            this.m_gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.m_lifecycleStateName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_lifecycleStateDisplayName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_displayNameTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.m_gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_displayNameTextEdit)).BeginInit();
            this.SuspendLayout();
            // 
            // m_okButton
            // 
            this.m_okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.m_okButton, "m_okButton");
            this.m_okButton.Name = "m_okButton";
            this.m_okButton.UseVisualStyleBackColor = true;
            this.m_okButton.Click += new System.EventHandler(this.m_okButton_Click);
            // 
            // m_cancelButton
            // 
            this.m_cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.m_cancelButton, "m_cancelButton");
            this.m_cancelButton.Name = "m_cancelButton";
            this.m_cancelButton.UseVisualStyleBackColor = true;
            // 
            // m_helpButton
            // 
            resources.ApplyResources(this.m_helpButton, "m_helpButton");
            this.m_helpButton.Name = "m_helpButton";
            this.m_helpButton.UseVisualStyleBackColor = true;
            this.m_helpButton.Click += new System.EventHandler(this.m_helpButton_Click);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // m_gridControl
            // 
            // 
            // m_gridControl.EmbeddedNavigator
            // 
            this.m_gridControl.EmbeddedNavigator.Name = "";
            resources.ApplyResources(this.m_gridControl, "m_gridControl");
            this.m_gridControl.MainView = this.m_gridView;
            this.m_gridControl.Name = "m_gridControl";
            this.m_gridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.m_displayNameTextEdit});
            this.m_gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.m_gridView});
            // 
            // m_gridView
            // 
            this.m_gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.m_lifecycleStateName,
            this.m_lifecycleStateDisplayName});
            this.m_gridView.GridControl = this.m_gridControl;
            this.m_gridView.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
            this.m_gridView.Name = "m_gridView";
            this.m_gridView.OptionsMenu.EnableColumnMenu = false;
            this.m_gridView.OptionsMenu.EnableFooterMenu = false;
            this.m_gridView.OptionsMenu.EnableGroupPanelMenu = false;
            this.m_gridView.OptionsNavigation.UseTabKey = false;
            this.m_gridView.OptionsView.ShowGroupPanel = false;
            this.m_gridView.InvalidValueException += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(this.m_gridView_InvalidValueException);
            this.m_gridView.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.m_gridView_ValidatingEditor);
            // 
            // m_lifecycleStateName
            // 
            resources.ApplyResources(this.m_lifecycleStateName, "m_lifecycleStateName");
            this.m_lifecycleStateName.FieldName = "RealName";
            this.m_lifecycleStateName.Name = "m_lifecycleStateName";
            this.m_lifecycleStateName.OptionsColumn.AllowEdit = false;
            this.m_lifecycleStateName.OptionsColumn.AllowFocus = false;
            this.m_lifecycleStateName.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.m_lifecycleStateName.OptionsColumn.AllowMove = false;
            this.m_lifecycleStateName.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.m_lifecycleStateName.OptionsColumn.ReadOnly = true;
            this.m_lifecycleStateName.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // m_lifecycleStateDisplayName
            // 
            resources.ApplyResources(this.m_lifecycleStateDisplayName, "m_lifecycleStateDisplayName");
            this.m_lifecycleStateDisplayName.ColumnEdit = this.m_displayNameTextEdit;
            this.m_lifecycleStateDisplayName.FieldName = "DisplayName";
            this.m_lifecycleStateDisplayName.Name = "m_lifecycleStateDisplayName";
            this.m_lifecycleStateDisplayName.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.m_lifecycleStateDisplayName.OptionsColumn.AllowMove = false;
            this.m_lifecycleStateDisplayName.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.m_lifecycleStateDisplayName.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // m_displayNameTextEdit
            // 
            resources.ApplyResources(this.m_displayNameTextEdit, "m_displayNameTextEdit");
            this.m_displayNameTextEdit.MaxLength = 50;
            this.m_displayNameTextEdit.Name = "m_displayNameTextEdit";
            // 
            // ConfigureLifeCycleDisplayNames
            // 
            this.AcceptButton = this.m_okButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_cancelButton;
            this.Controls.Add(this.m_gridControl);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.m_helpButton);
            this.Controls.Add(this.m_cancelButton);
            this.Controls.Add(this.m_okButton);
            this.HelpKeyword = "ID_configureItemLifecycle.htm";
            this.m_helpProviderDialog.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.m_helpProviderDialog.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.Name = "ConfigureLifeCycleDisplayNames";
            this.m_helpProviderDialog.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            ((System.ComponentModel.ISupportInitialize)(this.m_gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_displayNameTextEdit)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button m_okButton;
        private System.Windows.Forms.Button m_cancelButton;
        private System.Windows.Forms.Button m_helpButton;
        private System.Windows.Forms.Label label3;
        private DevExpress.XtraGrid.GridControl m_gridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView m_gridView;
        private DevExpress.XtraGrid.Columns.GridColumn m_lifecycleStateName;
        private DevExpress.XtraGrid.Columns.GridColumn m_lifecycleStateDisplayName;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit m_displayNameTextEdit;


    }
}
