/*
 * Shows a dialog for composing an email about an import or export run, with the From box filled
 * from the logged-in user and two optional attachments: a data file and a summary file. SetEmail
 * must be called after construction and before the dialog is shown, because it fills the fields
 * and stores the attachment paths that the OK handler reads. Each attachment checkbox adds or
 * removes a fixed resource line in the body, so the body tracks which attachments are selected. On
 * OK the receiver is checked, the checked paths are collected and handed to ERP.SendEmail, and any
 * failure sets DialogResult to None so the dialog stays open.
 */
namespace Connectivity.Explorer.Package.ImportExport.Forms {
    using System;
    using System.ComponentModel;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Resources;

    using Connectivity.Application.VaultBase;
    using Connectivity.Common;
    using Connectivity.Request.Runtime;
    using Connectivity.Request.Vault.Request.User;
    using Connectivity.Common.CommonDialog;
    using Connectivity.Explorer.Framework;
    using Autodesk.DataManagement.Client.Framework.Forms;
    using static Connectivity.Explorer.Package.ImportExport.Objects.Summary;

    [NoAcceptButton]
    [NoCancelButton]
    public class SendEmail : ExplorerDialog {
        #region Constant member

        /// <summary>
        /// The checkbox handlers measure text with this two-character CRLF, so their "length - 2"
        /// and "length - 4" tests assume its length is 2.
        /// </summary>
        private const string m_breakLine = "\r\n";

        #endregion

        #region Member variables
        
        private System.Windows.Forms.Label m_mailToLabel;
        private System.Windows.Forms.Label m_mailFromLabel;
        private System.Windows.Forms.Label m_mailSubjectLabel;
        private System.Windows.Forms.TextBox m_mailTotextBox;
        private System.Windows.Forms.TextBox m_mailFromtextBox;
        private System.Windows.Forms.TextBox m_mailSubjecttextBox;
        private System.Windows.Forms.GroupBox m_mailAttachmentsgroupBox;
        private System.Windows.Forms.CheckBox m_attmtExportFilecheckBox;
        private System.Windows.Forms.CheckBox m_attmtSummaryFilecheckBox;
        private System.Windows.Forms.Label m_mailBodyLabel;
        private System.Windows.Forms.TextBox m_mailBodytextBox;
        private System.Windows.Forms.Button m_okButton;
        private System.Windows.Forms.Button m_closeButton;
        private System.Windows.Forms.Button m_helpButton;
        private System.ComponentModel.Container components;
        
        #endregion

        #region Private members

        /// <summary>
        /// Set by SetEmail; checkBox_SummaryFile_CheckedChanged uses it to choose between the
        /// export and import summary lines.
        /// </summary>
        private SummaryTypeEnum m_summaryType;
        private DataSystemTypeEnum m_dataSystemType;
        private string m_htmlAttachmentPath = "";
        private string m_fileAttachmentPath = "";
        /// <summary>
        /// These names start empty and stay empty when FileInfo rejects a path, so that checkbox
        /// label shows only its resource prefix.
        /// </summary>
        private string m_fileName = "";
        private string m_htmlName = "";
        /// <summary>
        /// SetEmail uses this to rebuild the checkbox labels from their resource prefixes.
        /// </summary>
        private ResourceManager m_resources = new ResourceManager(typeof(SendEmail));
        #endregion
        
        /// <summary>
        /// Constructor
        /// </summary>
        public SendEmail() {
            InitializeComponent();
        }

        /// <summary>
        /// Set the email from, to attments and each default content
        /// </summary>
        /// <param name="emailSubject"></param>
        /// <param name="emailBody"></param>
        /// <param name="summaryType"></param>
        /// <param name="htmlPath"></param>
        /// <param name="filePath"></param>
        public void SetEmail(string emailSubject, string emailBody, bool succeed, SummaryTypeEnum summaryType, DataSystemTypeEnum dataSystemType, string htmlPath, string filePath) {
            // The request runs through the shared executor, and its Result is read afterwards;
            // only the user's Email is used here.
            GetCurrentLoggedUser getCurrentLoggedUser = new GetCurrentLoggedUser(ConnectionManager.Instance.Connection);

            //Execute the request
            RequestRuntimeManager.Instance.RequestExecutor.Execute(getCurrentLoggedUser);

            //Get the current user info.
            Connectivity.Request.Vault.Currency.User user = getCurrentLoggedUser.Result;

            this.m_mailFromtextBox.Text = user.Email;

            this.m_mailSubjecttextBox.Text = emailSubject;

            this.m_mailBodytextBox.Text = emailBody;

            // FileInfo throws on a null, empty or malformed path; the catch leaves m_fileName
            // empty instead of failing the dialog.
            try {
                System.IO.FileInfo file = new System.IO.FileInfo(filePath);
                m_fileName = file.Name;
            } catch {

            }

            try {
                System.IO.FileInfo html = new System.IO.FileInfo(htmlPath);
                m_htmlName = html.Name;
            } catch {

            }
            // The label is the resource prefix plus the file name, so a path ending in run.html
            // gives a label ending in "run.html".
            m_attmtSummaryFilecheckBox.Text = m_resources.GetString("m_attmtSummaryFilecheckBox.Text") + m_htmlName;

            //Special for import
            if (summaryType == SummaryTypeEnum.ImportSummary || dataSystemType == DataSystemTypeEnum.ERP) {
                m_attmtExportFilecheckBox.Checked = false;
                m_attmtExportFilecheckBox.Enabled = false;
                m_attmtExportFilecheckBox.Text = m_resources.GetString("m_attmtExportFilecheckBox.Text");
            } else {
                m_attmtExportFilecheckBox.Text = m_resources.GetString("m_attmtExportFilecheckBox.Text") + m_fileName;
            }
            // The paths are stored for m_okButton_Click, which adds only the checked ones.
            m_htmlAttachmentPath = htmlPath;
            m_fileAttachmentPath = filePath;
            m_summaryType = summaryType;
            m_dataSystemType = dataSystemType;            
        }
        
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if(components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SendEmail));
            this.m_mailToLabel = new System.Windows.Forms.Label();
            this.m_mailFromLabel = new System.Windows.Forms.Label();
            this.m_mailSubjectLabel = new System.Windows.Forms.Label();
            this.m_mailTotextBox = new System.Windows.Forms.TextBox();
            this.m_mailFromtextBox = new System.Windows.Forms.TextBox();
            this.m_mailSubjecttextBox = new System.Windows.Forms.TextBox();
            this.m_mailAttachmentsgroupBox = new System.Windows.Forms.GroupBox();
            this.m_attmtExportFilecheckBox = new System.Windows.Forms.CheckBox();
            this.m_attmtSummaryFilecheckBox = new System.Windows.Forms.CheckBox();
            this.m_mailBodytextBox = new System.Windows.Forms.TextBox();
            this.m_mailBodyLabel = new System.Windows.Forms.Label();
            this.m_okButton = new System.Windows.Forms.Button();
            this.m_closeButton = new System.Windows.Forms.Button();
            this.m_helpButton = new System.Windows.Forms.Button();
            this.m_mailAttachmentsgroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_mailToLabel
            // 
            this.m_mailToLabel.AccessibleDescription = resources.GetString("m_mailToLabel.AccessibleDescription");
            this.m_mailToLabel.AccessibleName = resources.GetString("m_mailToLabel.AccessibleName");
            this.m_mailToLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_mailToLabel.Anchor")));
            this.m_mailToLabel.AutoSize = ((bool)(resources.GetObject("m_mailToLabel.AutoSize")));
            this.m_mailToLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_mailToLabel.Dock")));
            this.m_mailToLabel.Enabled = ((bool)(resources.GetObject("m_mailToLabel.Enabled")));
            this.m_mailToLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_mailToLabel.Font = ((System.Drawing.Font)(resources.GetObject("m_mailToLabel.Font")));
            this.m_helpProviderDialog.SetHelpKeyword(this.m_mailToLabel, resources.GetString("m_mailToLabel.HelpKeyword"));
            this.m_helpProviderDialog.SetHelpNavigator(this.m_mailToLabel, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("m_mailToLabel.HelpNavigator"))));
            this.m_helpProviderDialog.SetHelpString(this.m_mailToLabel, resources.GetString("m_mailToLabel.HelpString"));
            this.m_mailToLabel.Image = ((System.Drawing.Image)(resources.GetObject("m_mailToLabel.Image")));
            this.m_mailToLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_mailToLabel.ImageAlign")));
            this.m_mailToLabel.ImageIndex = ((int)(resources.GetObject("m_mailToLabel.ImageIndex")));
            this.m_mailToLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_mailToLabel.ImeMode")));
            this.m_mailToLabel.Location = ((System.Drawing.Point)(resources.GetObject("m_mailToLabel.Location")));
            this.m_mailToLabel.Name = "m_mailToLabel";
            this.m_mailToLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_mailToLabel.RightToLeft")));
            this.m_helpProviderDialog.SetShowHelp(this.m_mailToLabel, ((bool)(resources.GetObject("m_mailToLabel.ShowHelp"))));
            this.m_mailToLabel.Size = ((System.Drawing.Size)(resources.GetObject("m_mailToLabel.Size")));
            this.m_mailToLabel.TabIndex = ((int)(resources.GetObject("m_mailToLabel.TabIndex")));
            this.m_mailToLabel.Text = resources.GetString("m_mailToLabel.Text");
            this.m_mailToLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_mailToLabel.TextAlign")));
            this.m_mailToLabel.Visible = ((bool)(resources.GetObject("m_mailToLabel.Visible")));
            // 
            // m_mailFromLabel
            // 
            this.m_mailFromLabel.AccessibleDescription = resources.GetString("m_mailFromLabel.AccessibleDescription");
            this.m_mailFromLabel.AccessibleName = resources.GetString("m_mailFromLabel.AccessibleName");
            this.m_mailFromLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_mailFromLabel.Anchor")));
            this.m_mailFromLabel.AutoSize = ((bool)(resources.GetObject("m_mailFromLabel.AutoSize")));
            this.m_mailFromLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_mailFromLabel.Dock")));
            this.m_mailFromLabel.Enabled = ((bool)(resources.GetObject("m_mailFromLabel.Enabled")));
            this.m_mailFromLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_mailFromLabel.Font = ((System.Drawing.Font)(resources.GetObject("m_mailFromLabel.Font")));
            this.m_helpProviderDialog.SetHelpKeyword(this.m_mailFromLabel, resources.GetString("m_mailFromLabel.HelpKeyword"));
            this.m_helpProviderDialog.SetHelpNavigator(this.m_mailFromLabel, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("m_mailFromLabel.HelpNavigator"))));
            this.m_helpProviderDialog.SetHelpString(this.m_mailFromLabel, resources.GetString("m_mailFromLabel.HelpString"));
            this.m_mailFromLabel.Image = ((System.Drawing.Image)(resources.GetObject("m_mailFromLabel.Image")));
            this.m_mailFromLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_mailFromLabel.ImageAlign")));
            this.m_mailFromLabel.ImageIndex = ((int)(resources.GetObject("m_mailFromLabel.ImageIndex")));
            this.m_mailFromLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_mailFromLabel.ImeMode")));
            this.m_mailFromLabel.Location = ((System.Drawing.Point)(resources.GetObject("m_mailFromLabel.Location")));
            this.m_mailFromLabel.Name = "m_mailFromLabel";
            this.m_mailFromLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_mailFromLabel.RightToLeft")));
            this.m_helpProviderDialog.SetShowHelp(this.m_mailFromLabel, ((bool)(resources.GetObject("m_mailFromLabel.ShowHelp"))));
            this.m_mailFromLabel.Size = ((System.Drawing.Size)(resources.GetObject("m_mailFromLabel.Size")));
            this.m_mailFromLabel.TabIndex = ((int)(resources.GetObject("m_mailFromLabel.TabIndex")));
            this.m_mailFromLabel.Text = resources.GetString("m_mailFromLabel.Text");
            this.m_mailFromLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_mailFromLabel.TextAlign")));
            this.m_mailFromLabel.Visible = ((bool)(resources.GetObject("m_mailFromLabel.Visible")));
            // 
            // m_mailSubjectLabel
            // 
            this.m_mailSubjectLabel.AccessibleDescription = resources.GetString("m_mailSubjectLabel.AccessibleDescription");
            this.m_mailSubjectLabel.AccessibleName = resources.GetString("m_mailSubjectLabel.AccessibleName");
            this.m_mailSubjectLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_mailSubjectLabel.Anchor")));
            this.m_mailSubjectLabel.AutoSize = ((bool)(resources.GetObject("m_mailSubjectLabel.AutoSize")));
            this.m_mailSubjectLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_mailSubjectLabel.Dock")));
            this.m_mailSubjectLabel.Enabled = ((bool)(resources.GetObject("m_mailSubjectLabel.Enabled")));
            this.m_mailSubjectLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_mailSubjectLabel.Font = ((System.Drawing.Font)(resources.GetObject("m_mailSubjectLabel.Font")));
            this.m_helpProviderDialog.SetHelpKeyword(this.m_mailSubjectLabel, resources.GetString("m_mailSubjectLabel.HelpKeyword"));
            this.m_helpProviderDialog.SetHelpNavigator(this.m_mailSubjectLabel, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("m_mailSubjectLabel.HelpNavigator"))));
            this.m_helpProviderDialog.SetHelpString(this.m_mailSubjectLabel, resources.GetString("m_mailSubjectLabel.HelpString"));
            this.m_mailSubjectLabel.Image = ((System.Drawing.Image)(resources.GetObject("m_mailSubjectLabel.Image")));
            this.m_mailSubjectLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_mailSubjectLabel.ImageAlign")));
            this.m_mailSubjectLabel.ImageIndex = ((int)(resources.GetObject("m_mailSubjectLabel.ImageIndex")));
            this.m_mailSubjectLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_mailSubjectLabel.ImeMode")));
            this.m_mailSubjectLabel.Location = ((System.Drawing.Point)(resources.GetObject("m_mailSubjectLabel.Location")));
            this.m_mailSubjectLabel.Name = "m_mailSubjectLabel";
            this.m_mailSubjectLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_mailSubjectLabel.RightToLeft")));
            this.m_helpProviderDialog.SetShowHelp(this.m_mailSubjectLabel, ((bool)(resources.GetObject("m_mailSubjectLabel.ShowHelp"))));
            this.m_mailSubjectLabel.Size = ((System.Drawing.Size)(resources.GetObject("m_mailSubjectLabel.Size")));
            this.m_mailSubjectLabel.TabIndex = ((int)(resources.GetObject("m_mailSubjectLabel.TabIndex")));
            this.m_mailSubjectLabel.Text = resources.GetString("m_mailSubjectLabel.Text");
            this.m_mailSubjectLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_mailSubjectLabel.TextAlign")));
            this.m_mailSubjectLabel.Visible = ((bool)(resources.GetObject("m_mailSubjectLabel.Visible")));
            // 
            // m_mailTotextBox
            // 
            this.m_mailTotextBox.AccessibleDescription = resources.GetString("m_mailTotextBox.AccessibleDescription");
            this.m_mailTotextBox.AccessibleName = resources.GetString("m_mailTotextBox.AccessibleName");
            this.m_mailTotextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_mailTotextBox.Anchor")));
            this.m_mailTotextBox.AutoSize = ((bool)(resources.GetObject("m_mailTotextBox.AutoSize")));
            this.m_mailTotextBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_mailTotextBox.BackgroundImage")));
            this.m_mailTotextBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_mailTotextBox.Dock")));
            this.m_mailTotextBox.Enabled = ((bool)(resources.GetObject("m_mailTotextBox.Enabled")));
            this.m_mailTotextBox.Font = ((System.Drawing.Font)(resources.GetObject("m_mailTotextBox.Font")));
            this.m_helpProviderDialog.SetHelpKeyword(this.m_mailTotextBox, resources.GetString("m_mailTotextBox.HelpKeyword"));
            this.m_helpProviderDialog.SetHelpNavigator(this.m_mailTotextBox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("m_mailTotextBox.HelpNavigator"))));
            this.m_helpProviderDialog.SetHelpString(this.m_mailTotextBox, resources.GetString("m_mailTotextBox.HelpString"));
            this.m_mailTotextBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_mailTotextBox.ImeMode")));
            this.m_mailTotextBox.Location = ((System.Drawing.Point)(resources.GetObject("m_mailTotextBox.Location")));
            this.m_mailTotextBox.MaxLength = ((int)(resources.GetObject("m_mailTotextBox.MaxLength")));
            this.m_mailTotextBox.Multiline = ((bool)(resources.GetObject("m_mailTotextBox.Multiline")));
            this.m_mailTotextBox.Name = "m_mailTotextBox";
            this.m_mailTotextBox.PasswordChar = ((char)(resources.GetObject("m_mailTotextBox.PasswordChar")));
            this.m_mailTotextBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_mailTotextBox.RightToLeft")));
            this.m_mailTotextBox.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("m_mailTotextBox.ScrollBars")));
            this.m_helpProviderDialog.SetShowHelp(this.m_mailTotextBox, ((bool)(resources.GetObject("m_mailTotextBox.ShowHelp"))));
            this.m_mailTotextBox.Size = ((System.Drawing.Size)(resources.GetObject("m_mailTotextBox.Size")));
            this.m_mailTotextBox.TabIndex = ((int)(resources.GetObject("m_mailTotextBox.TabIndex")));
            this.m_mailTotextBox.Text = resources.GetString("m_mailTotextBox.Text");
            this.m_mailTotextBox.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_mailTotextBox.TextAlign")));
            this.m_mailTotextBox.Visible = ((bool)(resources.GetObject("m_mailTotextBox.Visible")));
            this.m_mailTotextBox.WordWrap = ((bool)(resources.GetObject("m_mailTotextBox.WordWrap")));
            // 
            // m_mailFromtextBox
            // 
            this.m_mailFromtextBox.AccessibleDescription = resources.GetString("m_mailFromtextBox.AccessibleDescription");
            this.m_mailFromtextBox.AccessibleName = resources.GetString("m_mailFromtextBox.AccessibleName");
            this.m_mailFromtextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_mailFromtextBox.Anchor")));
            this.m_mailFromtextBox.AutoSize = ((bool)(resources.GetObject("m_mailFromtextBox.AutoSize")));
            this.m_mailFromtextBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_mailFromtextBox.BackgroundImage")));
            this.m_mailFromtextBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_mailFromtextBox.Dock")));
            this.m_mailFromtextBox.Enabled = ((bool)(resources.GetObject("m_mailFromtextBox.Enabled")));
            this.m_mailFromtextBox.Font = ((System.Drawing.Font)(resources.GetObject("m_mailFromtextBox.Font")));
            this.m_helpProviderDialog.SetHelpKeyword(this.m_mailFromtextBox, resources.GetString("m_mailFromtextBox.HelpKeyword"));
            this.m_helpProviderDialog.SetHelpNavigator(this.m_mailFromtextBox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("m_mailFromtextBox.HelpNavigator"))));
            this.m_helpProviderDialog.SetHelpString(this.m_mailFromtextBox, resources.GetString("m_mailFromtextBox.HelpString"));
            this.m_mailFromtextBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_mailFromtextBox.ImeMode")));
            this.m_mailFromtextBox.Location = ((System.Drawing.Point)(resources.GetObject("m_mailFromtextBox.Location")));
            this.m_mailFromtextBox.MaxLength = ((int)(resources.GetObject("m_mailFromtextBox.MaxLength")));
            this.m_mailFromtextBox.Multiline = ((bool)(resources.GetObject("m_mailFromtextBox.Multiline")));
            this.m_mailFromtextBox.Name = "m_mailFromtextBox";
            this.m_mailFromtextBox.PasswordChar = ((char)(resources.GetObject("m_mailFromtextBox.PasswordChar")));
            this.m_mailFromtextBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_mailFromtextBox.RightToLeft")));
            this.m_mailFromtextBox.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("m_mailFromtextBox.ScrollBars")));
            this.m_helpProviderDialog.SetShowHelp(this.m_mailFromtextBox, ((bool)(resources.GetObject("m_mailFromtextBox.ShowHelp"))));
            this.m_mailFromtextBox.Size = ((System.Drawing.Size)(resources.GetObject("m_mailFromtextBox.Size")));
            this.m_mailFromtextBox.TabIndex = ((int)(resources.GetObject("m_mailFromtextBox.TabIndex")));
            this.m_mailFromtextBox.Text = resources.GetString("m_mailFromtextBox.Text");
            this.m_mailFromtextBox.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_mailFromtextBox.TextAlign")));
            this.m_mailFromtextBox.Visible = ((bool)(resources.GetObject("m_mailFromtextBox.Visible")));
            this.m_mailFromtextBox.WordWrap = ((bool)(resources.GetObject("m_mailFromtextBox.WordWrap")));
            // 
            // m_mailSubjecttextBox
            // 
            this.m_mailSubjecttextBox.AccessibleDescription = resources.GetString("m_mailSubjecttextBox.AccessibleDescription");
            this.m_mailSubjecttextBox.AccessibleName = resources.GetString("m_mailSubjecttextBox.AccessibleName");
            this.m_mailSubjecttextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_mailSubjecttextBox.Anchor")));
            this.m_mailSubjecttextBox.AutoSize = ((bool)(resources.GetObject("m_mailSubjecttextBox.AutoSize")));
            this.m_mailSubjecttextBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_mailSubjecttextBox.BackgroundImage")));
            this.m_mailSubjecttextBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_mailSubjecttextBox.Dock")));
            this.m_mailSubjecttextBox.Enabled = ((bool)(resources.GetObject("m_mailSubjecttextBox.Enabled")));
            this.m_mailSubjecttextBox.Font = ((System.Drawing.Font)(resources.GetObject("m_mailSubjecttextBox.Font")));
            this.m_helpProviderDialog.SetHelpKeyword(this.m_mailSubjecttextBox, resources.GetString("m_mailSubjecttextBox.HelpKeyword"));
            this.m_helpProviderDialog.SetHelpNavigator(this.m_mailSubjecttextBox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("m_mailSubjecttextBox.HelpNavigator"))));
            this.m_helpProviderDialog.SetHelpString(this.m_mailSubjecttextBox, resources.GetString("m_mailSubjecttextBox.HelpString"));
            this.m_mailSubjecttextBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_mailSubjecttextBox.ImeMode")));
            this.m_mailSubjecttextBox.Location = ((System.Drawing.Point)(resources.GetObject("m_mailSubjecttextBox.Location")));
            this.m_mailSubjecttextBox.MaxLength = ((int)(resources.GetObject("m_mailSubjecttextBox.MaxLength")));
            this.m_mailSubjecttextBox.Multiline = ((bool)(resources.GetObject("m_mailSubjecttextBox.Multiline")));
            this.m_mailSubjecttextBox.Name = "m_mailSubjecttextBox";
            this.m_mailSubjecttextBox.PasswordChar = ((char)(resources.GetObject("m_mailSubjecttextBox.PasswordChar")));
            this.m_mailSubjecttextBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_mailSubjecttextBox.RightToLeft")));
            this.m_mailSubjecttextBox.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("m_mailSubjecttextBox.ScrollBars")));
            this.m_helpProviderDialog.SetShowHelp(this.m_mailSubjecttextBox, ((bool)(resources.GetObject("m_mailSubjecttextBox.ShowHelp"))));
            this.m_mailSubjecttextBox.Size = ((System.Drawing.Size)(resources.GetObject("m_mailSubjecttextBox.Size")));
            this.m_mailSubjecttextBox.TabIndex = ((int)(resources.GetObject("m_mailSubjecttextBox.TabIndex")));
            this.m_mailSubjecttextBox.Text = resources.GetString("m_mailSubjecttextBox.Text");
            this.m_mailSubjecttextBox.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_mailSubjecttextBox.TextAlign")));
            this.m_mailSubjecttextBox.Visible = ((bool)(resources.GetObject("m_mailSubjecttextBox.Visible")));
            this.m_mailSubjecttextBox.WordWrap = ((bool)(resources.GetObject("m_mailSubjecttextBox.WordWrap")));
            // 
            // m_mailAttachmentsgroupBox
            // 
            this.m_mailAttachmentsgroupBox.AccessibleDescription = resources.GetString("m_mailAttachmentsgroupBox.AccessibleDescription");
            this.m_mailAttachmentsgroupBox.AccessibleName = resources.GetString("m_mailAttachmentsgroupBox.AccessibleName");
            this.m_mailAttachmentsgroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_mailAttachmentsgroupBox.Anchor")));
            this.m_mailAttachmentsgroupBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_mailAttachmentsgroupBox.BackgroundImage")));
            this.m_mailAttachmentsgroupBox.Controls.Add(this.m_attmtExportFilecheckBox);
            this.m_mailAttachmentsgroupBox.Controls.Add(this.m_attmtSummaryFilecheckBox);
            this.m_mailAttachmentsgroupBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_mailAttachmentsgroupBox.Dock")));
            this.m_mailAttachmentsgroupBox.Enabled = ((bool)(resources.GetObject("m_mailAttachmentsgroupBox.Enabled")));
            this.m_mailAttachmentsgroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_mailAttachmentsgroupBox.Font = ((System.Drawing.Font)(resources.GetObject("m_mailAttachmentsgroupBox.Font")));
            this.m_helpProviderDialog.SetHelpKeyword(this.m_mailAttachmentsgroupBox, resources.GetString("m_mailAttachmentsgroupBox.HelpKeyword"));
            this.m_helpProviderDialog.SetHelpNavigator(this.m_mailAttachmentsgroupBox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("m_mailAttachmentsgroupBox.HelpNavigator"))));
            this.m_helpProviderDialog.SetHelpString(this.m_mailAttachmentsgroupBox, resources.GetString("m_mailAttachmentsgroupBox.HelpString"));
            this.m_mailAttachmentsgroupBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_mailAttachmentsgroupBox.ImeMode")));
            this.m_mailAttachmentsgroupBox.Location = ((System.Drawing.Point)(resources.GetObject("m_mailAttachmentsgroupBox.Location")));
            this.m_mailAttachmentsgroupBox.Name = "m_mailAttachmentsgroupBox";
            this.m_mailAttachmentsgroupBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_mailAttachmentsgroupBox.RightToLeft")));
            this.m_helpProviderDialog.SetShowHelp(this.m_mailAttachmentsgroupBox, ((bool)(resources.GetObject("m_mailAttachmentsgroupBox.ShowHelp"))));
            this.m_mailAttachmentsgroupBox.Size = ((System.Drawing.Size)(resources.GetObject("m_mailAttachmentsgroupBox.Size")));
            this.m_mailAttachmentsgroupBox.TabIndex = ((int)(resources.GetObject("m_mailAttachmentsgroupBox.TabIndex")));
            this.m_mailAttachmentsgroupBox.TabStop = false;
            this.m_mailAttachmentsgroupBox.Text = resources.GetString("m_mailAttachmentsgroupBox.Text");
            this.m_mailAttachmentsgroupBox.Visible = ((bool)(resources.GetObject("m_mailAttachmentsgroupBox.Visible")));
            // 
            // m_attmtExportFilecheckBox
            // 
            this.m_attmtExportFilecheckBox.AccessibleDescription = resources.GetString("m_attmtExportFilecheckBox.AccessibleDescription");
            this.m_attmtExportFilecheckBox.AccessibleName = resources.GetString("m_attmtExportFilecheckBox.AccessibleName");
            this.m_attmtExportFilecheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_attmtExportFilecheckBox.Anchor")));
            this.m_attmtExportFilecheckBox.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("m_attmtExportFilecheckBox.Appearance")));
            this.m_attmtExportFilecheckBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_attmtExportFilecheckBox.BackgroundImage")));
            this.m_attmtExportFilecheckBox.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_attmtExportFilecheckBox.CheckAlign")));
            this.m_attmtExportFilecheckBox.Checked = true;
            this.m_attmtExportFilecheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_attmtExportFilecheckBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_attmtExportFilecheckBox.Dock")));
            this.m_attmtExportFilecheckBox.Enabled = ((bool)(resources.GetObject("m_attmtExportFilecheckBox.Enabled")));
            this.m_attmtExportFilecheckBox.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_attmtExportFilecheckBox.FlatStyle")));
            this.m_attmtExportFilecheckBox.Font = ((System.Drawing.Font)(resources.GetObject("m_attmtExportFilecheckBox.Font")));
            this.m_helpProviderDialog.SetHelpKeyword(this.m_attmtExportFilecheckBox, resources.GetString("m_attmtExportFilecheckBox.HelpKeyword"));
            this.m_helpProviderDialog.SetHelpNavigator(this.m_attmtExportFilecheckBox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("m_attmtExportFilecheckBox.HelpNavigator"))));
            this.m_helpProviderDialog.SetHelpString(this.m_attmtExportFilecheckBox, resources.GetString("m_attmtExportFilecheckBox.HelpString"));
            this.m_attmtExportFilecheckBox.Image = ((System.Drawing.Image)(resources.GetObject("m_attmtExportFilecheckBox.Image")));
            this.m_attmtExportFilecheckBox.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_attmtExportFilecheckBox.ImageAlign")));
            this.m_attmtExportFilecheckBox.ImageIndex = ((int)(resources.GetObject("m_attmtExportFilecheckBox.ImageIndex")));
            this.m_attmtExportFilecheckBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_attmtExportFilecheckBox.ImeMode")));
            this.m_attmtExportFilecheckBox.Location = ((System.Drawing.Point)(resources.GetObject("m_attmtExportFilecheckBox.Location")));
            this.m_attmtExportFilecheckBox.Name = "m_attmtExportFilecheckBox";
            this.m_attmtExportFilecheckBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_attmtExportFilecheckBox.RightToLeft")));
            this.m_helpProviderDialog.SetShowHelp(this.m_attmtExportFilecheckBox, ((bool)(resources.GetObject("m_attmtExportFilecheckBox.ShowHelp"))));
            this.m_attmtExportFilecheckBox.Size = ((System.Drawing.Size)(resources.GetObject("m_attmtExportFilecheckBox.Size")));
            this.m_attmtExportFilecheckBox.TabIndex = ((int)(resources.GetObject("m_attmtExportFilecheckBox.TabIndex")));
            this.m_attmtExportFilecheckBox.Text = resources.GetString("m_attmtExportFilecheckBox.Text");
            this.m_attmtExportFilecheckBox.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_attmtExportFilecheckBox.TextAlign")));
            this.m_attmtExportFilecheckBox.Visible = ((bool)(resources.GetObject("m_attmtExportFilecheckBox.Visible")));
            this.m_attmtExportFilecheckBox.CheckedChanged += new System.EventHandler(this.checkBox_ExportFile_CheckedChanged);
            // 
            // m_attmtSummaryFilecheckBox
            // 
            this.m_attmtSummaryFilecheckBox.AccessibleDescription = resources.GetString("m_attmtSummaryFilecheckBox.AccessibleDescription");
            this.m_attmtSummaryFilecheckBox.AccessibleName = resources.GetString("m_attmtSummaryFilecheckBox.AccessibleName");
            this.m_attmtSummaryFilecheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_attmtSummaryFilecheckBox.Anchor")));
            this.m_attmtSummaryFilecheckBox.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("m_attmtSummaryFilecheckBox.Appearance")));
            this.m_attmtSummaryFilecheckBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_attmtSummaryFilecheckBox.BackgroundImage")));
            this.m_attmtSummaryFilecheckBox.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_attmtSummaryFilecheckBox.CheckAlign")));
            this.m_attmtSummaryFilecheckBox.Checked = true;
            this.m_attmtSummaryFilecheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_attmtSummaryFilecheckBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_attmtSummaryFilecheckBox.Dock")));
            this.m_attmtSummaryFilecheckBox.Enabled = ((bool)(resources.GetObject("m_attmtSummaryFilecheckBox.Enabled")));
            this.m_attmtSummaryFilecheckBox.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_attmtSummaryFilecheckBox.FlatStyle")));
            this.m_attmtSummaryFilecheckBox.Font = ((System.Drawing.Font)(resources.GetObject("m_attmtSummaryFilecheckBox.Font")));
            this.m_helpProviderDialog.SetHelpKeyword(this.m_attmtSummaryFilecheckBox, resources.GetString("m_attmtSummaryFilecheckBox.HelpKeyword"));
            this.m_helpProviderDialog.SetHelpNavigator(this.m_attmtSummaryFilecheckBox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("m_attmtSummaryFilecheckBox.HelpNavigator"))));
            this.m_helpProviderDialog.SetHelpString(this.m_attmtSummaryFilecheckBox, resources.GetString("m_attmtSummaryFilecheckBox.HelpString"));
            this.m_attmtSummaryFilecheckBox.Image = ((System.Drawing.Image)(resources.GetObject("m_attmtSummaryFilecheckBox.Image")));
            this.m_attmtSummaryFilecheckBox.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_attmtSummaryFilecheckBox.ImageAlign")));
            this.m_attmtSummaryFilecheckBox.ImageIndex = ((int)(resources.GetObject("m_attmtSummaryFilecheckBox.ImageIndex")));
            this.m_attmtSummaryFilecheckBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_attmtSummaryFilecheckBox.ImeMode")));
            this.m_attmtSummaryFilecheckBox.Location = ((System.Drawing.Point)(resources.GetObject("m_attmtSummaryFilecheckBox.Location")));
            this.m_attmtSummaryFilecheckBox.Name = "m_attmtSummaryFilecheckBox";
            this.m_attmtSummaryFilecheckBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_attmtSummaryFilecheckBox.RightToLeft")));
            this.m_helpProviderDialog.SetShowHelp(this.m_attmtSummaryFilecheckBox, ((bool)(resources.GetObject("m_attmtSummaryFilecheckBox.ShowHelp"))));
            this.m_attmtSummaryFilecheckBox.Size = ((System.Drawing.Size)(resources.GetObject("m_attmtSummaryFilecheckBox.Size")));
            this.m_attmtSummaryFilecheckBox.TabIndex = ((int)(resources.GetObject("m_attmtSummaryFilecheckBox.TabIndex")));
            this.m_attmtSummaryFilecheckBox.Text = resources.GetString("m_attmtSummaryFilecheckBox.Text");
            this.m_attmtSummaryFilecheckBox.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_attmtSummaryFilecheckBox.TextAlign")));
            this.m_attmtSummaryFilecheckBox.Visible = ((bool)(resources.GetObject("m_attmtSummaryFilecheckBox.Visible")));
            this.m_attmtSummaryFilecheckBox.CheckedChanged += new System.EventHandler(this.checkBox_SummaryFile_CheckedChanged);
            // 
            // m_mailBodytextBox
            // 
            this.m_mailBodytextBox.AcceptsReturn = true;
            this.m_mailBodytextBox.AccessibleDescription = resources.GetString("m_mailBodytextBox.AccessibleDescription");
            this.m_mailBodytextBox.AccessibleName = resources.GetString("m_mailBodytextBox.AccessibleName");
            this.m_mailBodytextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_mailBodytextBox.Anchor")));
            this.m_mailBodytextBox.AutoSize = ((bool)(resources.GetObject("m_mailBodytextBox.AutoSize")));
            this.m_mailBodytextBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_mailBodytextBox.BackgroundImage")));
            this.m_mailBodytextBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_mailBodytextBox.Dock")));
            this.m_mailBodytextBox.Enabled = ((bool)(resources.GetObject("m_mailBodytextBox.Enabled")));
            this.m_mailBodytextBox.Font = ((System.Drawing.Font)(resources.GetObject("m_mailBodytextBox.Font")));
            this.m_helpProviderDialog.SetHelpKeyword(this.m_mailBodytextBox, resources.GetString("m_mailBodytextBox.HelpKeyword"));
            this.m_helpProviderDialog.SetHelpNavigator(this.m_mailBodytextBox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("m_mailBodytextBox.HelpNavigator"))));
            this.m_helpProviderDialog.SetHelpString(this.m_mailBodytextBox, resources.GetString("m_mailBodytextBox.HelpString"));
            this.m_mailBodytextBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_mailBodytextBox.ImeMode")));
            this.m_mailBodytextBox.Location = ((System.Drawing.Point)(resources.GetObject("m_mailBodytextBox.Location")));
            this.m_mailBodytextBox.MaxLength = ((int)(resources.GetObject("m_mailBodytextBox.MaxLength")));
            this.m_mailBodytextBox.Multiline = ((bool)(resources.GetObject("m_mailBodytextBox.Multiline")));
            this.m_mailBodytextBox.Name = "m_mailBodytextBox";
            this.m_mailBodytextBox.PasswordChar = ((char)(resources.GetObject("m_mailBodytextBox.PasswordChar")));
            this.m_mailBodytextBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_mailBodytextBox.RightToLeft")));
            this.m_mailBodytextBox.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("m_mailBodytextBox.ScrollBars")));
            this.m_helpProviderDialog.SetShowHelp(this.m_mailBodytextBox, ((bool)(resources.GetObject("m_mailBodytextBox.ShowHelp"))));
            this.m_mailBodytextBox.Size = ((System.Drawing.Size)(resources.GetObject("m_mailBodytextBox.Size")));
            this.m_mailBodytextBox.TabIndex = ((int)(resources.GetObject("m_mailBodytextBox.TabIndex")));
            this.m_mailBodytextBox.Text = resources.GetString("m_mailBodytextBox.Text");
            this.m_mailBodytextBox.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_mailBodytextBox.TextAlign")));
            this.m_mailBodytextBox.Visible = ((bool)(resources.GetObject("m_mailBodytextBox.Visible")));
            this.m_mailBodytextBox.WordWrap = ((bool)(resources.GetObject("m_mailBodytextBox.WordWrap")));
            // 
            // m_mailBodyLabel
            // 
            this.m_mailBodyLabel.AccessibleDescription = resources.GetString("m_mailBodyLabel.AccessibleDescription");
            this.m_mailBodyLabel.AccessibleName = resources.GetString("m_mailBodyLabel.AccessibleName");
            this.m_mailBodyLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_mailBodyLabel.Anchor")));
            this.m_mailBodyLabel.AutoSize = ((bool)(resources.GetObject("m_mailBodyLabel.AutoSize")));
            this.m_mailBodyLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_mailBodyLabel.Dock")));
            this.m_mailBodyLabel.Enabled = ((bool)(resources.GetObject("m_mailBodyLabel.Enabled")));
            this.m_mailBodyLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_mailBodyLabel.Font = ((System.Drawing.Font)(resources.GetObject("m_mailBodyLabel.Font")));
            this.m_helpProviderDialog.SetHelpKeyword(this.m_mailBodyLabel, resources.GetString("m_mailBodyLabel.HelpKeyword"));
            this.m_helpProviderDialog.SetHelpNavigator(this.m_mailBodyLabel, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("m_mailBodyLabel.HelpNavigator"))));
            this.m_helpProviderDialog.SetHelpString(this.m_mailBodyLabel, resources.GetString("m_mailBodyLabel.HelpString"));
            this.m_mailBodyLabel.Image = ((System.Drawing.Image)(resources.GetObject("m_mailBodyLabel.Image")));
            this.m_mailBodyLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_mailBodyLabel.ImageAlign")));
            this.m_mailBodyLabel.ImageIndex = ((int)(resources.GetObject("m_mailBodyLabel.ImageIndex")));
            this.m_mailBodyLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_mailBodyLabel.ImeMode")));
            this.m_mailBodyLabel.Location = ((System.Drawing.Point)(resources.GetObject("m_mailBodyLabel.Location")));
            this.m_mailBodyLabel.Name = "m_mailBodyLabel";
            this.m_mailBodyLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_mailBodyLabel.RightToLeft")));
            this.m_helpProviderDialog.SetShowHelp(this.m_mailBodyLabel, ((bool)(resources.GetObject("m_mailBodyLabel.ShowHelp"))));
            this.m_mailBodyLabel.Size = ((System.Drawing.Size)(resources.GetObject("m_mailBodyLabel.Size")));
            this.m_mailBodyLabel.TabIndex = ((int)(resources.GetObject("m_mailBodyLabel.TabIndex")));
            this.m_mailBodyLabel.Text = resources.GetString("m_mailBodyLabel.Text");
            this.m_mailBodyLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_mailBodyLabel.TextAlign")));
            this.m_mailBodyLabel.Visible = ((bool)(resources.GetObject("m_mailBodyLabel.Visible")));
            // 
            // m_okButton
            // 
            this.m_okButton.AccessibleDescription = resources.GetString("m_okButton.AccessibleDescription");
            this.m_okButton.AccessibleName = resources.GetString("m_okButton.AccessibleName");
            this.m_okButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_okButton.Anchor")));
            this.m_okButton.BackColor = System.Drawing.SystemColors.Control;
            this.m_okButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_okButton.BackgroundImage")));
            this.m_okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_okButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_okButton.Dock")));
            this.m_okButton.Enabled = ((bool)(resources.GetObject("m_okButton.Enabled")));
            this.m_okButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_okButton.FlatStyle")));
            this.m_okButton.Font = ((System.Drawing.Font)(resources.GetObject("m_okButton.Font")));
            this.m_helpProviderDialog.SetHelpKeyword(this.m_okButton, resources.GetString("m_okButton.HelpKeyword"));
            this.m_helpProviderDialog.SetHelpNavigator(this.m_okButton, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("m_okButton.HelpNavigator"))));
            this.m_helpProviderDialog.SetHelpString(this.m_okButton, resources.GetString("m_okButton.HelpString"));
            this.m_okButton.Image = ((System.Drawing.Image)(resources.GetObject("m_okButton.Image")));
            this.m_okButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_okButton.ImageAlign")));
            this.m_okButton.ImageIndex = ((int)(resources.GetObject("m_okButton.ImageIndex")));
            this.m_okButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_okButton.ImeMode")));
            this.m_okButton.Location = ((System.Drawing.Point)(resources.GetObject("m_okButton.Location")));
            this.m_okButton.Name = "m_okButton";
            this.m_okButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_okButton.RightToLeft")));
            this.m_helpProviderDialog.SetShowHelp(this.m_okButton, ((bool)(resources.GetObject("m_okButton.ShowHelp"))));
            this.m_okButton.Size = ((System.Drawing.Size)(resources.GetObject("m_okButton.Size")));
            this.m_okButton.TabIndex = ((int)(resources.GetObject("m_okButton.TabIndex")));
            this.m_okButton.Text = resources.GetString("m_okButton.Text");
            this.m_okButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_okButton.TextAlign")));
            this.m_okButton.Visible = ((bool)(resources.GetObject("m_okButton.Visible")));
            this.m_okButton.Click += new System.EventHandler(this.m_okButton_Click);
            // 
            // m_closeButton
            // 
            this.m_closeButton.AccessibleDescription = resources.GetString("m_closeButton.AccessibleDescription");
            this.m_closeButton.AccessibleName = resources.GetString("m_closeButton.AccessibleName");
            this.m_closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_closeButton.Anchor")));
            this.m_closeButton.BackColor = System.Drawing.SystemColors.Control;
            this.m_closeButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_closeButton.BackgroundImage")));
            this.m_closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_closeButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_closeButton.Dock")));
            this.m_closeButton.Enabled = ((bool)(resources.GetObject("m_closeButton.Enabled")));
            this.m_closeButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_closeButton.FlatStyle")));
            this.m_closeButton.Font = ((System.Drawing.Font)(resources.GetObject("m_closeButton.Font")));
            this.m_helpProviderDialog.SetHelpKeyword(this.m_closeButton, resources.GetString("m_closeButton.HelpKeyword"));
            this.m_helpProviderDialog.SetHelpNavigator(this.m_closeButton, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("m_closeButton.HelpNavigator"))));
            this.m_helpProviderDialog.SetHelpString(this.m_closeButton, resources.GetString("m_closeButton.HelpString"));
            this.m_closeButton.Image = ((System.Drawing.Image)(resources.GetObject("m_closeButton.Image")));
            this.m_closeButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_closeButton.ImageAlign")));
            this.m_closeButton.ImageIndex = ((int)(resources.GetObject("m_closeButton.ImageIndex")));
            this.m_closeButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_closeButton.ImeMode")));
            this.m_closeButton.Location = ((System.Drawing.Point)(resources.GetObject("m_closeButton.Location")));
            this.m_closeButton.Name = "m_closeButton";
            this.m_closeButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_closeButton.RightToLeft")));
            this.m_helpProviderDialog.SetShowHelp(this.m_closeButton, ((bool)(resources.GetObject("m_closeButton.ShowHelp"))));
            this.m_closeButton.Size = ((System.Drawing.Size)(resources.GetObject("m_closeButton.Size")));
            this.m_closeButton.TabIndex = ((int)(resources.GetObject("m_closeButton.TabIndex")));
            this.m_closeButton.Text = resources.GetString("m_closeButton.Text");
            this.m_closeButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_closeButton.TextAlign")));
            this.m_closeButton.Visible = ((bool)(resources.GetObject("m_closeButton.Visible")));
            // 
            // m_helpButton
            // 
            this.m_helpButton.AccessibleDescription = resources.GetString("m_helpButton.AccessibleDescription");
            this.m_helpButton.AccessibleName = resources.GetString("m_helpButton.AccessibleName");
            this.m_helpButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_helpButton.Anchor")));
            this.m_helpButton.BackColor = System.Drawing.SystemColors.Control;
            this.m_helpButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_helpButton.BackgroundImage")));
            this.m_helpButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_helpButton.Dock")));
            this.m_helpButton.Enabled = ((bool)(resources.GetObject("m_helpButton.Enabled")));
            this.m_helpButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_helpButton.FlatStyle")));
            this.m_helpButton.Font = ((System.Drawing.Font)(resources.GetObject("m_helpButton.Font")));
            this.m_helpProviderDialog.SetHelpKeyword(this.m_helpButton, resources.GetString("m_helpButton.HelpKeyword"));
            this.m_helpProviderDialog.SetHelpNavigator(this.m_helpButton, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("m_helpButton.HelpNavigator"))));
            this.m_helpProviderDialog.SetHelpString(this.m_helpButton, resources.GetString("m_helpButton.HelpString"));
            this.m_helpButton.Image = ((System.Drawing.Image)(resources.GetObject("m_helpButton.Image")));
            this.m_helpButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_helpButton.ImageAlign")));
            this.m_helpButton.ImageIndex = ((int)(resources.GetObject("m_helpButton.ImageIndex")));
            this.m_helpButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_helpButton.ImeMode")));
            this.m_helpButton.Location = ((System.Drawing.Point)(resources.GetObject("m_helpButton.Location")));
            this.m_helpButton.Name = "m_helpButton";
            this.m_helpButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_helpButton.RightToLeft")));
            this.m_helpProviderDialog.SetShowHelp(this.m_helpButton, ((bool)(resources.GetObject("m_helpButton.ShowHelp"))));
            this.m_helpButton.Size = ((System.Drawing.Size)(resources.GetObject("m_helpButton.Size")));
            this.m_helpButton.TabIndex = ((int)(resources.GetObject("m_helpButton.TabIndex")));
            this.m_helpButton.Text = resources.GetString("m_helpButton.Text");
            this.m_helpButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_helpButton.TextAlign")));
            this.m_helpButton.Visible = ((bool)(resources.GetObject("m_helpButton.Visible")));
            this.m_helpButton.Click += new System.EventHandler(this.m_helpButton_Click);
            // 
            // SendEmail
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
            this.Controls.Add(this.m_helpButton);
            this.Controls.Add(this.m_closeButton);
            this.Controls.Add(this.m_okButton);
            this.Controls.Add(this.m_mailBodyLabel);
            this.Controls.Add(this.m_mailBodytextBox);
            this.Controls.Add(this.m_mailSubjecttextBox);
            this.Controls.Add(this.m_mailFromtextBox);
            this.Controls.Add(this.m_mailTotextBox);
            this.Controls.Add(this.m_mailAttachmentsgroupBox);
            this.Controls.Add(this.m_mailSubjectLabel);
            this.Controls.Add(this.m_mailFromLabel);
            this.Controls.Add(this.m_mailToLabel);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.m_helpProviderDialog.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.HelpKeyword = "ID_ERPSendEmailDlg.htm ";
            this.m_helpProviderDialog.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.m_helpProviderDialog.SetHelpString(this, resources.GetString("$this.HelpString"));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
            this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
            this.Name = "SendEmail";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.m_helpProviderDialog.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.m_mailAttachmentsgroupBox.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private void m_okButton_Click(object sender, System.EventArgs e) {
            // The OK button closes the form with this result. Each failure path below resets
            // DialogResult to None so the form stays open.
            this.DialogResult = DialogResult.OK;
            
            //In order to check the correctness of E-mail address
            string strRegex = @"\w+([-+.]\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*";
            System.Text.RegularExpressions.Regex re = new System.Text.RegularExpressions.Regex(strRegex, 
                System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            
            if (m_mailTotextBox.Text == "" || !re.IsMatch(m_mailTotextBox.Text)) {
                Library.ShowError(Resource.Exception_Email_Invalid_Receiver, Resource.Exception_Send);
                this.DialogResult = DialogResult.None;
                return;
            }
            
            // The data file is added first, then the summary file, in the order the checkboxes are
            // tested.
            List<string> attachments = new List<string>();

            if (this.m_attmtExportFilecheckBox.Checked) {
                attachments.Add(this.m_fileAttachmentPath);
            }

            if (this.m_attmtSummaryFilecheckBox.Checked) {
                attachments.Add(this.m_htmlAttachmentPath);               
            }

            try {
                // Any exception from sending is shown to the user and keeps the dialog open.
                Connectivity.Explorer.Package.ImportExport.Server.ERP.SendEmail(
                    m_mailTotextBox.Text, m_mailFromtextBox.Text,
                    m_mailSubjecttextBox.Text, m_mailBodytextBox.Text, attachments);
            } catch (Exception ex) {
                Library.ShowError(ex);
                this.DialogResult = DialogResult.None;
            }
        }

        /// <summary>
        /// Keeps the summary-attachment line in sync with the checkbox. The line is always added
        /// with two leading CRLFs. When the body ends in a single CRLF, one more is added first:
        /// "Hello\r\n" (length 7, last CRLF at 5) gets CRLF plus the line. "Hello\r\n\r\n" (last
        /// double CRLF at 5 = 9 - 4) gets the line alone, and "Hello" gets it directly.
        /// </summary>
        private void checkBox_SummaryFile_CheckedChanged(object sender, System.EventArgs e) {
            string strBodyText = this.m_mailBodytextBox.Text;
            int iStrLength = this.m_mailBodytextBox.Text.Length;
            string strToAdd;
            if (this.m_summaryType == SummaryTypeEnum.ExportSummary) {
                strToAdd = m_breakLine + m_breakLine + Resource.Summary_Mail_Export_HTML_Attachment;
            }
            else {
                strToAdd = m_breakLine + m_breakLine + Resource.Summary_Mail_Import_HTML_Attachment;
            }

            // The search looks for the full string, separators included, so the line is never
            // added twice. It is only found again if its two leading CRLFs are still intact.
            int iStartPos = strBodyText.IndexOf(strToAdd);

            if (this.m_attmtSummaryFilecheckBox.Checked) {
                if (iStartPos == -1) {
                    // A body shorter than two characters cannot end in CRLF, so the line is
                    // appended without the separator checks.
                    if (iStrLength < 2) {
                        strBodyText += strToAdd;
                    }
                    else if (strBodyText.LastIndexOf(m_breakLine) == iStrLength - 2) {
                        if (iStrLength < 4 || strBodyText.LastIndexOf(m_breakLine + m_breakLine) != iStrLength - 4)
                            strBodyText += m_breakLine + strToAdd;
                        else
                            strBodyText += strToAdd;
                    }
                    else {
                        strBodyText += strToAdd;
                    }
                }
            }
            else {
                if (iStartPos >= 0) {
                    // Only the first match is removed, together with its two leading CRLFs. Any
                    // extra CRLF added before it stays in the body.
                    string strsub1 = strBodyText.Substring(0, iStartPos);
                    // This is the index just past the match. For "Hi" followed by a line of length
                    // L, the start is 2, the end is 2 + L, and 0 characters remain after it,
                    // leaving "Hi".
                    int iSubLength = iStartPos + strToAdd.Length;
                    int iNewLength = iStrLength - iSubLength;
                    string strsub2 = strBodyText.Substring(iSubLength, iNewLength);
                    strBodyText = strsub1 + strsub2;
                }
            }

            // The text is written back on every toggle, even when no line was added or removed.
            this.m_mailBodytextBox.Text = strBodyText;
        }

        /// <summary>
        /// Works like the summary handler, but with the data-file line, which is the same for
        /// import and export.
        /// </summary>
        private void checkBox_ExportFile_CheckedChanged(object sender, System.EventArgs e) {
            string strBodyText = this.m_mailBodytextBox.Text;
            int iStrLength = this.m_mailBodytextBox.Text.Length;
            string strToAdd = m_breakLine + m_breakLine + Resource.Summary_Mail_File_Attachment;

            int iStartPos = strBodyText.IndexOf(strToAdd);

            if (this.m_attmtExportFilecheckBox.Checked) {

                if (iStartPos == -1) {
                    if (iStrLength < 2) {
                        strBodyText += strToAdd;
                    }
                    else if (strBodyText.LastIndexOf(m_breakLine) == iStrLength - 2) {
                        if (iStrLength < 4 || strBodyText.LastIndexOf(m_breakLine + m_breakLine) != iStrLength - 4)
                            strBodyText += m_breakLine + strToAdd;
                        else
                            strBodyText += strToAdd;
                    }
                    else {
                        strBodyText += strToAdd;
                    }
                }
            }
            else {
                if (iStartPos >= 0) {
                    string strsub1 = strBodyText.Substring(0, iStartPos);
                    int iSubLength = iStartPos + strToAdd.Length;
                    int iNewLength = iStrLength - iSubLength;
                    string strsub2 = strBodyText.Substring(iSubLength, iNewLength);
                    strBodyText = strsub1 + strsub2;
                }

            }
            
            this.m_mailBodytextBox.Text = strBodyText;
        }

        /// <summary>
        /// The help keyword is set in InitializeComponent; ShowHelp comes from the base dialog.
        /// </summary>
        private void m_helpButton_Click(object sender, System.EventArgs e) {
            this.ShowHelp();
        }
    }
}
