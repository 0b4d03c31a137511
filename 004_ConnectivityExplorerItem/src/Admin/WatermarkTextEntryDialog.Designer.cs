namespace Connectivity.Explorer.Item.Admin
{
   partial class WatermarkTextEntryDialog
   {
      /// <summary>
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components = null;

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
      protected override void Dispose( bool disposing )
      {
         if ( disposing && ( components != null ) )
         {
            components.Dispose();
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
         this.components = new System.ComponentModel.Container();
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Connectivity.Explorer.Item.Admin.WatermarkTextEntryDialog));
         this.m_okButton = new System.Windows.Forms.Button();
         this.m_cancelButton = new System.Windows.Forms.Button();
         this.m_helpButton = new System.Windows.Forms.Button();
         this.m_addButton = new System.Windows.Forms.Button();
         this.m_waterMarkImageList = new System.Windows.Forms.ImageList(this.components);
         this.m_moveDownButton = new System.Windows.Forms.Button();
         this.m_moveUpButton = new System.Windows.Forms.Button();
         this.m_availablePropertiesLabel = new System.Windows.Forms.Label();
         this.m_watermarkTextDisplayLabel = new System.Windows.Forms.Label();
         this.m_freeTextTextBox = new System.Windows.Forms.TextBox();
         this.m_freeTextLabel = new System.Windows.Forms.Label();
         this.m_propertyImageComboBoxEdit = new DevExpress.XtraEditors.ImageComboBoxEdit();
         this.m_freeTextRadioButton = new System.Windows.Forms.RadioButton();
         this.m_propertyRadioButton = new System.Windows.Forms.RadioButton();
         this.m_deleteButton = new System.Windows.Forms.Button();
         this.m_watermarkTextDisplayListBox = new System.Windows.Forms.ListBox();
         this.m_freeTextErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
         this.m_watermarkToolTip = new System.Windows.Forms.ToolTip(this.components);
         ((System.ComponentModel.ISupportInitialize)(this.m_propertyImageComboBoxEdit.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.m_freeTextErrorProvider)).BeginInit();
         this.SuspendLayout();
         // 
         // m_okButton
         // 
         resources.ApplyResources(this.m_okButton, "m_okButton");
         this.m_okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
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
         // m_addButton
         // 
         this.m_addButton.ImageList = this.m_waterMarkImageList;
         resources.ApplyResources(this.m_addButton, "m_addButton");
         this.m_addButton.Name = "m_addButton";
         this.m_addButton.UseVisualStyleBackColor = true;
         this.m_addButton.Click += new System.EventHandler(this.m_addButton_Click);
         // 
         // m_waterMarkImageList
         // 
         this.m_waterMarkImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
         resources.ApplyResources(this.m_waterMarkImageList, "m_waterMarkImageList");
         this.m_waterMarkImageList.TransparentColor = System.Drawing.Color.Transparent;
         // 
         // m_moveDownButton
         // 
         resources.ApplyResources(this.m_moveDownButton, "m_moveDownButton");
         this.m_moveDownButton.ImageList = this.m_waterMarkImageList;
         this.m_moveDownButton.Name = "m_moveDownButton";
         this.m_moveDownButton.UseVisualStyleBackColor = true;
         this.m_moveDownButton.Click += new System.EventHandler(this.m_moveDownButton_Click);
         // 
         // m_moveUpButton
         // 
         resources.ApplyResources(this.m_moveUpButton, "m_moveUpButton");
         this.m_moveUpButton.ImageList = this.m_waterMarkImageList;
         this.m_moveUpButton.Name = "m_moveUpButton";
         this.m_moveUpButton.UseVisualStyleBackColor = true;
         this.m_moveUpButton.Click += new System.EventHandler(this.m_moveUpButton_Click);
         // 
         // m_availablePropertiesLabel
         // 
         resources.ApplyResources(this.m_availablePropertiesLabel, "m_availablePropertiesLabel");
         this.m_availablePropertiesLabel.Name = "m_availablePropertiesLabel";
         // 
         // m_watermarkTextDisplayLabel
         // 
         resources.ApplyResources(this.m_watermarkTextDisplayLabel, "m_watermarkTextDisplayLabel");
         this.m_watermarkTextDisplayLabel.Name = "m_watermarkTextDisplayLabel";
         // 
         // m_freeTextTextBox
         // 
         resources.ApplyResources(this.m_freeTextTextBox, "m_freeTextTextBox");
         this.m_freeTextTextBox.Name = "m_freeTextTextBox";
         this.m_freeTextTextBox.TextChanged += new System.EventHandler(this.m_freeTextTextBox_TextChanged);
         // 
         // m_freeTextLabel
         // 
         resources.ApplyResources(this.m_freeTextLabel, "m_freeTextLabel");
         this.m_freeTextLabel.Name = "m_freeTextLabel";
         // 
         // m_propertyImageComboBoxEdit
         // 
         resources.ApplyResources(this.m_propertyImageComboBoxEdit, "m_propertyImageComboBoxEdit");
         this.m_propertyImageComboBoxEdit.Name = "m_propertyImageComboBoxEdit";
         this.m_propertyImageComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("m_propertyImageComboBoxEdit.Properties.Buttons"))))});
         this.m_propertyImageComboBoxEdit.Properties.LargeImages = this.m_waterMarkImageList;
         this.m_propertyImageComboBoxEdit.SelectedIndexChanged += new System.EventHandler(this.m_propertyImageComboBoxEdit_SelectedIndexChanged);
         // 
         // m_freeTextRadioButton
         // 
         resources.ApplyResources(this.m_freeTextRadioButton, "m_freeTextRadioButton");
         this.m_freeTextRadioButton.Name = "m_freeTextRadioButton";
         this.m_freeTextRadioButton.TabStop = true;
         this.m_freeTextRadioButton.UseVisualStyleBackColor = true;
         this.m_freeTextRadioButton.CheckedChanged += new System.EventHandler(this.OnRadioButtonCheckedChanged);
         // 
         // m_propertyRadioButton
         // 
         resources.ApplyResources(this.m_propertyRadioButton, "m_propertyRadioButton");
         this.m_propertyRadioButton.Name = "m_propertyRadioButton";
         this.m_propertyRadioButton.TabStop = true;
         this.m_propertyRadioButton.UseVisualStyleBackColor = true;
         this.m_propertyRadioButton.CheckedChanged += new System.EventHandler(this.OnRadioButtonCheckedChanged);
         // 
         // m_deleteButton
         // 
         resources.ApplyResources(this.m_deleteButton, "m_deleteButton");
         this.m_deleteButton.ImageList = this.m_waterMarkImageList;
         this.m_deleteButton.Name = "m_deleteButton";
         this.m_deleteButton.UseVisualStyleBackColor = true;
         this.m_deleteButton.Click += new System.EventHandler(this.m_deleteButton_Click);
         // 
         // m_watermarkTextDisplayListBox
         // 
         resources.ApplyResources(this.m_watermarkTextDisplayListBox, "m_watermarkTextDisplayListBox");
         this.m_watermarkTextDisplayListBox.FormattingEnabled = true;
         this.m_watermarkTextDisplayListBox.Name = "m_watermarkTextDisplayListBox";
         this.m_watermarkTextDisplayListBox.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.OnWatermarkTextDisplayDrawItem);
         this.m_watermarkTextDisplayListBox.SelectedIndexChanged += new System.EventHandler(this.OnWatermarkTextDisplaySelectedIndexChanged);
         // 
         // m_freeTextErrorProvider
         // 
         this.m_freeTextErrorProvider.ContainerControl = this;
         // 
         // WatermarkTextEntryDialog
         // 
         this.AcceptButton = this.m_okButton;
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.CancelButton = this.m_cancelButton;
         this.Controls.Add(this.m_watermarkTextDisplayListBox);
         this.Controls.Add(this.m_deleteButton);
         this.Controls.Add(this.m_propertyRadioButton);
         this.Controls.Add(this.m_freeTextRadioButton);
         this.Controls.Add(this.m_propertyImageComboBoxEdit);
         this.Controls.Add(this.m_freeTextLabel);
         this.Controls.Add(this.m_freeTextTextBox);
         this.Controls.Add(this.m_watermarkTextDisplayLabel);
         this.Controls.Add(this.m_availablePropertiesLabel);
         this.Controls.Add(this.m_moveUpButton);
         this.Controls.Add(this.m_moveDownButton);
         this.Controls.Add(this.m_addButton);
         this.Controls.Add(this.m_helpButton);
         this.Controls.Add(this.m_cancelButton);
         this.Controls.Add(this.m_okButton);
         this.HelpKeyword = "ID_WATERMARK_TEXT_ENTRY.htm";        
         this.m_helpProviderDialog.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
         this.m_helpProviderDialog.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
         this.Name = "WatermarkTextEntryDialog";
         this.m_helpProviderDialog.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
         ((System.ComponentModel.ISupportInitialize)(this.m_propertyImageComboBoxEdit.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.m_freeTextErrorProvider)).EndInit();
         this.ResumeLayout(false);
         this.PerformLayout();

      }

      #endregion

      private System.Windows.Forms.Button m_okButton;
      private System.Windows.Forms.Button m_cancelButton;
      private System.Windows.Forms.Button m_helpButton;
      private System.Windows.Forms.Button m_addButton;
      private System.Windows.Forms.Button m_moveDownButton;
      private System.Windows.Forms.Button m_moveUpButton;
      private System.Windows.Forms.Label m_availablePropertiesLabel;
      private System.Windows.Forms.Label m_watermarkTextDisplayLabel;
      private System.Windows.Forms.TextBox m_freeTextTextBox;
      private System.Windows.Forms.Label m_freeTextLabel;      
      private DevExpress.XtraEditors.ImageComboBoxEdit m_propertyImageComboBoxEdit;      
      private System.Windows.Forms.RadioButton m_freeTextRadioButton;
      private System.Windows.Forms.RadioButton m_propertyRadioButton;
      private System.Windows.Forms.ImageList m_waterMarkImageList;
      private System.Windows.Forms.Button m_deleteButton;
      private System.Windows.Forms.ListBox m_watermarkTextDisplayListBox;
      private System.Windows.Forms.ErrorProvider m_freeTextErrorProvider;
      private System.Windows.Forms.ToolTip m_watermarkToolTip;
   }
}
