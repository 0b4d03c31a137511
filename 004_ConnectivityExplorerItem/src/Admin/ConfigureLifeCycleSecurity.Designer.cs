using Connectivity.Explorer.Document;
using Connectivity.Services.Item;
using Connectivity.Application.VaultBase;

namespace Connectivity.Explorer.Item.Admin
{
    public class ConfigureLifeCycleSecurity : Connectivity.Explorer.Framework.ExplorerDialog
    {

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private SecurityControl m_securityControl;
        private System.Windows.Forms.Button m_okBtn;
        private System.Windows.Forms.Button m_cancelBtn;
        private System.Windows.Forms.Button m_helpButton;

        private System.Windows.Forms.CheckBox m_enforceLockingCheckBox;

        private bool _originalEnforce;
        private System.Collections.Generic.List<Connectivity.Request.Foundation.Currency.Ace> _originalAces = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigureLifeCycleSecurity));
            this.m_okBtn = new System.Windows.Forms.Button();
            this.m_cancelBtn = new System.Windows.Forms.Button();
            this.m_helpButton = new System.Windows.Forms.Button();
            this.m_enforceLockingCheckBox = new System.Windows.Forms.CheckBox();
            this.m_securityControl = new Connectivity.Explorer.Document.SecurityControl();
            this.SuspendLayout();
            // 
            // m_okBtn
            // 
            resources.ApplyResources(this.m_okBtn, "m_okBtn");
            this.m_okBtn.Name = "m_okBtn";
            this.m_helpProviderDialog.SetShowHelp(this.m_okBtn, ((bool)(resources.GetObject("m_okBtn.ShowHelp"))));
            this.m_okBtn.UseVisualStyleBackColor = true;
            this.m_okBtn.Click += new System.EventHandler(this.m_okBtn_Click);
            // 
            // m_cancelBtn
            // 
            resources.ApplyResources(this.m_cancelBtn, "m_cancelBtn");
            this.m_cancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_cancelBtn.Name = "m_cancelBtn";
            this.m_helpProviderDialog.SetShowHelp(this.m_cancelBtn, ((bool)(resources.GetObject("m_cancelBtn.ShowHelp"))));
            this.m_cancelBtn.UseVisualStyleBackColor = true;
            // 
            // m_helpButton
            // 
            resources.ApplyResources(this.m_helpButton, "m_helpButton");
            this.m_helpButton.Name = "m_helpButton";
            this.m_helpProviderDialog.SetShowHelp(this.m_helpButton, ((bool)(resources.GetObject("m_helpButton.ShowHelp"))));
            this.m_helpButton.UseVisualStyleBackColor = true;
            this.m_helpButton.Click += new System.EventHandler(this.m_helpButton_Click);
            // 
            // m_enforceLockingCheckBox
            // 
            resources.ApplyResources(this.m_enforceLockingCheckBox, "m_enforceLockingCheckBox");
            this.m_enforceLockingCheckBox.Name = "m_enforceLockingCheckBox";
            this.m_helpProviderDialog.SetShowHelp(this.m_enforceLockingCheckBox, ((bool)(resources.GetObject("m_enforceLockingCheckBox.ShowHelp"))));
            // 
            // m_securityControl
            // 
            resources.ApplyResources(this.m_securityControl, "m_securityControl");
            this.m_securityControl.Name = "m_securityControl";
            this.m_helpProviderDialog.SetShowHelp(this.m_securityControl, ((bool)(resources.GetObject("m_securityControl.ShowHelp"))));
            // 
            // ConfigureLifeCycleSecurity
            // 
            this.AcceptButton = this.m_okBtn;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_cancelBtn;
            this.Controls.Add(this.m_enforceLockingCheckBox);
            this.Controls.Add(this.m_helpButton);
            this.Controls.Add(this.m_cancelBtn);
            this.Controls.Add(this.m_okBtn);
            this.Controls.Add(this.m_securityControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.HelpKeyword = "ID_ItemLifecycleSecurity.htm";
            this.m_helpProviderDialog.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.m_helpProviderDialog.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.m_helpProviderDialog.SetHelpString(this, resources.GetString("$this.HelpString"));
            this.Name = "ConfigureLifeCycleSecurity";
            this.PersistLocation = true;
            this.m_helpProviderDialog.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.Load += new System.EventHandler(this.ConfigureLifeCycleSecurity_Load);
            this.ResumeLayout(false);

        }

        #endregion

        public ConfigureLifeCycleSecurity()
        {

            InitializeComponent();

            this._originalEnforce = ItemServices.Instance.GetUseACLForItemLifeCycleStates(ConnectionManager.Instance.Connection);
            Connectivity.Request.Foundation.Currency.Acl acl = ItemServices.Instance.GetItemLifeCycleStatesACL(ConnectionManager.Instance.Connection);
            if (acl != null)
            {
                _originalAces = Connectivity.Request.Foundation.Currency.Ace.GetDeepCopyFromAceList(acl.Aces);
            }
            m_securityControl.Initialize(acl);
        }

        private void m_helpButton_Click(object sender, System.EventArgs e)
        {
            this.ShowHelp();
        }

        private void ConfigureLifeCycleSecurity_Load(object sender, System.EventArgs e)
        {
            if (_originalEnforce && _originalAces == null)
            {
                _originalEnforce = false;
            }
            this.m_enforceLockingCheckBox.CheckedChanged += new System.EventHandler(this.m_enforceLockingCheckBox_CheckedChanged);
            try
            {
                this.m_enforceLockingCheckBox.Checked = _originalEnforce;
                this.m_securityControl.Enabled = m_enforceLockingCheckBox.Checked;
                this.m_securityControl.SetACLControlEnable(m_enforceLockingCheckBox.Checked);
            }
            catch (System.Exception ex)
            {
                Autodesk.DataManagement.Client.Framework.Forms.Library.ShowError(ex, null);
                this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                this.Dispose();
            }
        }

        private void m_enforceLockingCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            this.m_securityControl.Enabled = m_enforceLockingCheckBox.Checked;
            this.m_securityControl.SetACLControlEnable(m_enforceLockingCheckBox.Checked);
        }

        private void m_okBtn_Click(object sender, System.EventArgs e)
        {
            Connectivity.Request.Foundation.Currency.Acl acl = m_securityControl.GetUpdatedAcl();
            try
            {
                if (this._originalEnforce != m_enforceLockingCheckBox.Checked || Connectivity.Request.Foundation.Currency.Ace.CompareTwoAceList(_originalAces, acl.Aces) == false)
                {
                    bool boolAclEnable = m_enforceLockingCheckBox.Checked;
                    if (boolAclEnable && acl.Aces.Count == 0) // if the checked but empty, treate as false
                        boolAclEnable = false;

                    // update the ACL and the enforce setting
                    Connectivity.Services.Item.ItemServices.Instance.UpdateItemLifeCycleStatesACLAndSecurity(ConnectionManager.Instance.Connection, boolAclEnable, acl);
                }
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
            }
            catch (System.Exception ex)
            {
                Autodesk.DataManagement.Client.Framework.Forms.Library.ShowError(ex, null);
                this.DialogResult = System.Windows.Forms.DialogResult.None;
            }
        }


    }
}
