namespace Connectivity.Explorer.Item.Admin
{
    partial class ItemCustomWatermarkSettingsDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ItemCustomWatermarkSettingsDialog));
            this.m_locationLabel = new System.Windows.Forms.Label();
            this.m_fontLabel = new System.Windows.Forms.Label();
            this.m_colorLabel = new System.Windows.Forms.Label();
            this.m_sizeLabel = new System.Windows.Forms.Label();
            this.m_locationComboBoxEdit = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.m_fontComboBoxEdit = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.m_sizeComboBoxEdit = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.m_colorEdit = new DevExpress.XtraEditors.ColorEdit();
            this.m_propertiesGroupBox = new System.Windows.Forms.GroupBox();
            this.m_okButton = new System.Windows.Forms.Button();
            this.m_cancelButton = new System.Windows.Forms.Button();
            this.m_helpButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.m_locationComboBoxEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_fontComboBoxEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_sizeComboBoxEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_colorEdit.Properties)).BeginInit();
            this.m_propertiesGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_locationLabel
            // 
            resources.ApplyResources(this.m_locationLabel, "m_locationLabel");
            this.m_locationLabel.Name = "m_locationLabel";
            // 
            // m_fontLabel
            // 
            resources.ApplyResources(this.m_fontLabel, "m_fontLabel");
            this.m_fontLabel.Name = "m_fontLabel";
            // 
            // m_colorLabel
            // 
            resources.ApplyResources(this.m_colorLabel, "m_colorLabel");
            this.m_colorLabel.Name = "m_colorLabel";
            // 
            // m_sizeLabel
            // 
            resources.ApplyResources(this.m_sizeLabel, "m_sizeLabel");
            this.m_sizeLabel.Name = "m_sizeLabel";
            // 
            // m_locationComboBoxEdit
            // 
            resources.ApplyResources(this.m_locationComboBoxEdit, "m_locationComboBoxEdit");
            this.m_locationComboBoxEdit.Name = "m_locationComboBoxEdit";
            this.m_locationComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("m_locationComboBoxEdit.Properties.Buttons"))))});
            // 
            // m_fontComboBoxEdit
            // 
            resources.ApplyResources(this.m_fontComboBoxEdit, "m_fontComboBoxEdit");
            this.m_fontComboBoxEdit.Name = "m_fontComboBoxEdit";
            this.m_fontComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("m_fontComboBoxEdit.Properties.Buttons"))))});
            // 
            // m_sizeComboBoxEdit
            // 
            resources.ApplyResources(this.m_sizeComboBoxEdit, "m_sizeComboBoxEdit");
            this.m_sizeComboBoxEdit.Name = "m_sizeComboBoxEdit";
            this.m_sizeComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("m_sizeComboBoxEdit.Properties.Buttons"))))});
            // 
            // m_colorEdit
            // 
            resources.ApplyResources(this.m_colorEdit, "m_colorEdit");
            this.m_colorEdit.Name = "m_colorEdit";
            this.m_colorEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("m_colorEdit.Properties.Buttons"))))});
            // 
            // m_propertiesGroupBox
            // 
            this.m_propertiesGroupBox.Controls.Add(this.m_colorLabel);
            this.m_propertiesGroupBox.Controls.Add(this.m_colorEdit);
            this.m_propertiesGroupBox.Controls.Add(this.m_locationLabel);
            this.m_propertiesGroupBox.Controls.Add(this.m_sizeComboBoxEdit);
            this.m_propertiesGroupBox.Controls.Add(this.m_fontLabel);
            this.m_propertiesGroupBox.Controls.Add(this.m_fontComboBoxEdit);
            this.m_propertiesGroupBox.Controls.Add(this.m_sizeLabel);
            this.m_propertiesGroupBox.Controls.Add(this.m_locationComboBoxEdit);
            resources.ApplyResources(this.m_propertiesGroupBox, "m_propertiesGroupBox");
            this.m_propertiesGroupBox.Name = "m_propertiesGroupBox";
            this.m_propertiesGroupBox.TabStop = false;
            // 
            // m_okButton
            // 
            resources.ApplyResources(this.m_okButton, "m_okButton");
            this.m_okButton.Name = "m_okButton";
            this.m_okButton.UseVisualStyleBackColor = true;
            this.m_okButton.Click += new System.EventHandler(this.m_okButton_Click);
            // 
            // m_cancelButton
            // 
            resources.ApplyResources(this.m_cancelButton, "m_cancelButton");
            this.m_cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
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
            // ItemCustomWatermarkSettingsDialog
            // 
            this.AcceptButton = this.m_okButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_cancelButton;
            this.Controls.Add(this.m_helpButton);
            this.Controls.Add(this.m_cancelButton);
            this.Controls.Add(this.m_okButton);
            this.Controls.Add(this.m_propertiesGroupBox);
            this.HelpKeyword = "ID_plotcustomwatermark.htm";
            this.m_helpProviderDialog.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.m_helpProviderDialog.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.Name = "ItemCustomWatermarkSettingsDialog";
            this.PersistLocation = true;
            this.m_helpProviderDialog.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            ((System.ComponentModel.ISupportInitialize)(this.m_locationComboBoxEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_fontComboBoxEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_sizeComboBoxEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_colorEdit.Properties)).EndInit();
            this.m_propertiesGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label m_locationLabel;
        private System.Windows.Forms.Label m_fontLabel;
        private System.Windows.Forms.Label m_colorLabel;
        private System.Windows.Forms.Label m_sizeLabel;
        private DevExpress.XtraEditors.ImageComboBoxEdit m_locationComboBoxEdit;
        private DevExpress.XtraEditors.ImageComboBoxEdit m_fontComboBoxEdit;
        private DevExpress.XtraEditors.ImageComboBoxEdit m_sizeComboBoxEdit;
        private DevExpress.XtraEditors.ColorEdit m_colorEdit;
        private System.Windows.Forms.GroupBox m_propertiesGroupBox;
        private System.Windows.Forms.Button m_okButton;
        private System.Windows.Forms.Button m_cancelButton;
        private System.Windows.Forms.Button m_helpButton;
    }
}
