/*
 * Edits the connection settings for an ERP message queue: machine name, user and password. The
 * constructor builds the controls, then loads the stored settings through the manager into a
 * shared settings object and shows them, decrypting the password with the class's fixed key and
 * IV. The test and OK buttons both copy the text boxes back into that object and encrypt the
 * password before passing it to the manager. Test runs only when both password boxes match, and OK
 * closes the dialog only after saving succeeds.
 */
namespace Connectivity.Explorer.Item.Admin
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Connectivity.Common;
    using Connectivity.Common.Utils;
    using Connectivity.Explorer.Admin;
    using Connectivity.Explorer.Framework;
    using Connectivity.Explorer.Item;
    using Connectivity.Services.Item;
    using Autodesk.DataManagement.Client.Framework;
    using Autodesk.DataManagement.Client.Framework.Forms;
    using Autodesk.DataManagement.Client.Framework.Internal;
    using DevExpress.XtraEditors;
    using ERP = Connectivity.Explorer.Package.ImportExport.Objects.MSMQSettingsContent;

    public class ERPAdministrationDialog : ExplorerDialog
    {
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Button m_testQueueButton;
        private Button m_okButton;
        private Button m_cancelButton;
        private Button m_helpButton;
        private TextEdit m_machineNameTextEdit;
        private TextEdit m_userNameTextEdit;
        private TextEdit m_confirmPasswordTextEdit;
        private TextEdit m_passwordTextEdit;

        private Container components = null;

        /// <summary>
        /// One manager instance reads, tests and saves the queue settings for the whole dialog.
        /// </summary>
        private ERPMgr m_ERPMgr = new ERPMgr();
        /// <summary>
        /// Replaced in Init by the object the manager returns; both button handlers then write into
        /// that same object.
        /// </summary>
        private ERP m_erp = new ERP();

        /// <summary>
        /// Key and IV are shared by every Encrypt and Decrypt call here, so changing either leaves
        /// previously stored passwords undecryptable, and Init then shows them as stored text.
        /// </summary>
        private static byte[] Key = { 
            0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
        private static byte[] IV = { 
            0xff, 0x34, 0x56, 0x88, 0x90, 0xab, 0xcd, 0xef };

        public ERPAdministrationDialog()
        {
            this.InitializeComponent();
            // Must run after InitializeComponent, which creates the text boxes this call fills.
            this.Init();
        }

        private void Init()
        {
            using (CurrentCursorChanger cchanger = new CurrentCursorChanger(Cursors.WaitCursor))
            {
                string password = string.Empty;
                try
                {
                    // If loading below throws, the exception is rethrown out of the constructor,
                    // so the dialog never opens showing this placeholder.
                    this.m_passwordTextEdit.Text = "********";
                    this.m_confirmPasswordTextEdit.Text = "********";

                    m_erp = this.m_ERPMgr.GetMSMQConfig();
                    this.m_machineNameTextEdit.Text = m_erp.MachineName;
                    this.m_userNameTextEdit.Text = m_erp.User;

                    try
                    {
                        // If decryption throws for any reason, the stored value is shown unchanged
                        // in both password boxes.
                        password = Security.Decrypt(m_erp.Password, Key, IV);
                    }
                    catch
                    {
                        password = m_erp.Password;
                    }

                    this.m_passwordTextEdit.Text = password;
                    this.m_confirmPasswordTextEdit.Text = password;
                }
                catch (Exception ex)
                {
                    throw ex;
                }

                this.Text = Resource.IDS_ERPADMINISTRATIONDIALOG_FORM_TITLE;
            }
        }

        /// <summary>
        /// Only the designer container is released here; controls in Controls are disposed by the
        /// base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void ApplyHelpResources(ComponentResourceManager resources, Control control, string name)
        {
            // Reads four entries named after the control, for example "m_okButton.HelpKeyword".
            // The casts on the next lines need the HelpNavigator and ShowHelp entries to exist in
            // the resources.
            this.m_helpProviderDialog.SetHelpKeyword(control, resources.GetString(name + ".HelpKeyword"));
            this.m_helpProviderDialog.SetHelpNavigator(control, (HelpNavigator)resources.GetObject(name + ".HelpNavigator"));
            this.m_helpProviderDialog.SetHelpString(control, resources.GetString(name + ".HelpString"));
            this.m_helpProviderDialog.SetShowHelp(control, (bool)resources.GetObject(name + ".ShowHelp"));
        }

        /// <summary>
        /// Each control takes its layout and text from the resources under its own name, then its
        /// help settings. Password boxes mask with '*' and allow 20 characters; the name boxes
        /// allow 50. OK is the AcceptButton and Cancel the CancelButton, so Enter and Escape reach
        /// them.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ERPAdministrationDialog));
            this.m_testQueueButton = new Button();
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.m_okButton = new Button();
            this.m_cancelButton = new Button();
            this.m_helpButton = new Button();
            this.m_machineNameTextEdit = new TextEdit();
            this.m_userNameTextEdit = new TextEdit();
            this.m_passwordTextEdit = new TextEdit();
            this.m_confirmPasswordTextEdit = new TextEdit();
            this.m_machineNameTextEdit.Properties.BeginInit();
            this.m_userNameTextEdit.Properties.BeginInit();
            this.m_passwordTextEdit.Properties.BeginInit();
            this.m_confirmPasswordTextEdit.Properties.BeginInit();
            base.SuspendLayout();
            resources.ApplyResources(this.m_testQueueButton, "m_testQueueButton");
            this.ApplyHelpResources(resources, this.m_testQueueButton, "m_testQueueButton");
            this.m_testQueueButton.BackColor = SystemColors.Control;
            this.m_testQueueButton.Name = "m_testQueueButton";
            this.m_testQueueButton.Click += new EventHandler(this.m_testQueueButton_Click);
            resources.ApplyResources(this.label1, "label1");
            this.ApplyHelpResources(resources, this.label1, "label1");
            this.label1.Name = "label1";
            resources.ApplyResources(this.label2, "label2");
            this.ApplyHelpResources(resources, this.label2, "label2");
            this.label2.Name = "label2";
            resources.ApplyResources(this.label3, "label3");
            this.ApplyHelpResources(resources, this.label3, "label3");
            this.label3.Name = "label3";
            resources.ApplyResources(this.label4, "label4");
            this.ApplyHelpResources(resources, this.label4, "label4");
            this.label4.Name = "label4";
            resources.ApplyResources(this.m_okButton, "m_okButton");
            this.ApplyHelpResources(resources, this.m_okButton, "m_okButton");
            this.m_okButton.BackColor = SystemColors.Control;
            this.m_okButton.Name = "m_okButton";
            this.m_okButton.Click += new EventHandler(this.m_okButton_Click);
            resources.ApplyResources(this.m_cancelButton, "m_cancelButton");
            this.ApplyHelpResources(resources, this.m_cancelButton, "m_cancelButton");
            this.m_cancelButton.DialogResult = DialogResult.Cancel;
            this.m_cancelButton.Name = "m_cancelButton";
            resources.ApplyResources(this.m_helpButton, "m_helpButton");
            this.ApplyHelpResources(resources, this.m_helpButton, "m_helpButton");
            this.m_helpButton.BackColor = SystemColors.Control;
            this.m_helpButton.Name = "m_helpButton";
            this.m_helpButton.Click += new EventHandler(this.m_helpButton_Click);
            resources.ApplyResources(this.m_machineNameTextEdit, "m_machineNameTextEdit");
            this.ApplyHelpResources(resources, this.m_machineNameTextEdit, "m_machineNameTextEdit");
            this.m_machineNameTextEdit.Name = "m_machineNameTextEdit";
            this.m_machineNameTextEdit.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Style3D;
            resources.ApplyResources(this.m_machineNameTextEdit.Properties, "m_machineNameTextEdit.Properties");
            resources.ApplyResources(this.m_machineNameTextEdit.Properties.Mask, "m_machineNameTextEdit.Properties.Mask");
            this.m_machineNameTextEdit.Properties.MaxLength = 50;
            resources.ApplyResources(this.m_userNameTextEdit, "m_userNameTextEdit");
            this.ApplyHelpResources(resources, this.m_userNameTextEdit, "m_userNameTextEdit");
            this.m_userNameTextEdit.Name = "m_userNameTextEdit";
            this.m_userNameTextEdit.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Style3D;
            resources.ApplyResources(this.m_userNameTextEdit.Properties, "m_userNameTextEdit.Properties");
            resources.ApplyResources(this.m_userNameTextEdit.Properties.Mask, "m_userNameTextEdit.Properties.Mask");
            this.m_userNameTextEdit.Properties.MaxLength = 50;
            resources.ApplyResources(this.m_passwordTextEdit, "m_passwordTextEdit");
            this.ApplyHelpResources(resources, this.m_passwordTextEdit, "m_passwordTextEdit");
            this.m_passwordTextEdit.Name = "m_passwordTextEdit";
            this.m_passwordTextEdit.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Style3D;
            resources.ApplyResources(this.m_passwordTextEdit.Properties, "m_passwordTextEdit.Properties");
            resources.ApplyResources(this.m_passwordTextEdit.Properties.Mask, "m_passwordTextEdit.Properties.Mask");
            this.m_passwordTextEdit.Properties.MaxLength = 20;
            this.m_passwordTextEdit.Properties.PasswordChar = '*';
            resources.ApplyResources(this.m_confirmPasswordTextEdit, "m_confirmPasswordTextEdit");
            this.ApplyHelpResources(resources, this.m_confirmPasswordTextEdit, "m_confirmPasswordTextEdit");
            this.m_confirmPasswordTextEdit.Name = "m_confirmPasswordTextEdit";
            this.m_confirmPasswordTextEdit.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Style3D;
            resources.ApplyResources(this.m_confirmPasswordTextEdit.Properties, "m_confirmPasswordTextEdit.Properties");
            resources.ApplyResources(this.m_confirmPasswordTextEdit.Properties.Mask, "m_confirmPasswordTextEdit.Properties.Mask");
            this.m_confirmPasswordTextEdit.Properties.MaxLength = 20;
            this.m_confirmPasswordTextEdit.Properties.PasswordChar = '*';
            base.AcceptButton = this.m_okButton;
            resources.ApplyResources(this, "$this");
            base.BackColor = SystemColors.Control;
            base.CancelButton = this.m_cancelButton;
            base.Controls.Add(this.m_confirmPasswordTextEdit);
            base.Controls.Add(this.m_passwordTextEdit);
            base.Controls.Add(this.m_userNameTextEdit);
            base.Controls.Add(this.m_machineNameTextEdit);
            base.Controls.Add(this.m_helpButton);
            base.Controls.Add(this.m_cancelButton);
            base.Controls.Add(this.m_okButton);
            base.Controls.Add(this.label4);
            base.Controls.Add(this.label3);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.m_testQueueButton);
            base.Name = "ERPAdministrationDialog";
            this.ApplyHelpResources(resources, this, "$this");
            base.HelpKeyword = "ID_psadminerpadministrationref.htm";
            this.m_machineNameTextEdit.Properties.EndInit();
            this.m_userNameTextEdit.Properties.EndInit();
            this.m_passwordTextEdit.Properties.EndInit();
            this.m_confirmPasswordTextEdit.Properties.EndInit();
            base.ResumeLayout(false);
        }

        private void m_testQueueButton_Click(object sender, EventArgs e)
        {
            bool bRst = false;

            this.m_erp.MachineName = this.m_machineNameTextEdit.Text;
            this.m_erp.User = this.m_userNameTextEdit.Text;

            //if password is changed but confirm one is not the same, show error message.
            if (this.m_passwordTextEdit.Text == this.m_confirmPasswordTextEdit.Text)
            {
                // The test sends the same encrypted form that OK saves; m_erp keeps these edits in
                // memory whether or not OK is pressed later.
                this.m_erp.Password = Security.Encrypt(this.m_passwordTextEdit.Text, Key, IV);

                try
                {
                    // A false result shows the failure message, while an exception goes to
                    // Library.ShowError instead.
                    bRst = this.m_ERPMgr.TestMSMQConfig(this.m_erp);
                    if (bRst)
                    {
                        string caption = Resource.IDS_TESTMBS_MESSAGE_TITLE;
                        string text = Resource.IDS_TESTMBS_MESSAGE_INFO_SUCCESS;
                        MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    else
                    {
                        string caption = Resource.IDS_TESTMBS_MESSAGE_TITLE;
                        string text = Resource.IDS_TESTMBS_MESSAGE_INFO_FAILED;
                        MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }
                catch (Exception ex)
                {
                    Library.ShowError(ex, null);
                }
            }
            else
            {
                string caption = Resource.IDS_CHANGEPWDERROR_MESSAGE_TITLE;
                string text = Resource.IDS_CHANGEPWDERROR1_MESSAGE_INFO;
                string text2 = Resource.IDS_CHANGEPWDERROR2_MESSAGE_INFO;
                // The two resource strings are joined on separate lines.
                MessageBox.Show(text + "\r\n" + text2, caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            return;
        }

        private void m_okButton_Click(object sender, EventArgs e)
        {
            // The settings as shown are saved, the password encrypted as the queue test sends it.
            this.m_erp.MachineName = this.m_machineNameTextEdit.Text;
            this.m_erp.User = this.m_userNameTextEdit.Text;
            this.m_erp.Password = Security.Encrypt(this.m_passwordTextEdit.Text, Key, IV);
            try
            {
                // On failure the method returns before Close, leaving the dialog open with the
                // entered values.
                this.m_ERPMgr.SaveMSMQConfig(this.m_erp);
            }
            catch (Exception ex)
            {
                Library.ShowError(ex, null);
                return;
            }
            this.Close();
        }

        private void m_helpButton_Click(object sender, EventArgs e)
        {
            // The form's help keyword used here is set in InitializeComponent.
            this.ShowHelp();
        }
    }
}
