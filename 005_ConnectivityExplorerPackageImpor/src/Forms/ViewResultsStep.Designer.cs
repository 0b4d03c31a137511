using System;
using System.Windows.Forms;
using Connectivity.Common;

namespace Connectivity.Explorer.Package.ImportExport.Forms
{
    /// <summary>
    /// Represents a step that allows user to see summary information
    /// </summary>
    public class ViewResultsStep : UserControl, Connectivity.Explorer.Framework.WizardDialog.IPage
    {
        private delegate void GetSummaryDelegate();

        public ViewResultsStep()
        {
            InitializeComponent();

            System.Drawing.Font iconTitleFont = SystemFonts.IconTitleFont;
            if (iconTitleFont != null)
            {
                m_viewResultPrintTitleLabel.Font = FontUtils.CreateDerivativeFont(iconTitleFont, iconTitleFont.Style | System.Drawing.FontStyle.Bold);
            }
            Load += new EventHandler(ViewResultsStep_Load);
        }

        public ViewResultsStep(Objects.SystemTargetType systemTargetType)
            : this()
        {
            m_systemTargetType = systemTargetType;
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
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewResultsStep));
            this.m_viewResultaxDHTMLEdit = new System.Windows.Forms.WebBrowser();
            this.m_viewResultPrintButton = new System.Windows.Forms.Button();
            this.m_viewResultSendButton = new System.Windows.Forms.Button();
            this.m_viewResultPrintTitleLabel = new System.Windows.Forms.Label();
            this.m_lblWaitMessage = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // m_viewResultaxDHTMLEdit
            // 
            this.m_viewResultaxDHTMLEdit.AllowWebBrowserDrop = false;
            resources.ApplyResources(this.m_viewResultaxDHTMLEdit, "m_viewResultaxDHTMLEdit");
            this.m_viewResultaxDHTMLEdit.Name = "m_viewResultaxDHTMLEdit";
            this.m_viewResultaxDHTMLEdit.ScriptErrorsSuppressed = true;
            // 
            // m_viewResultPrintButton
            // 
            resources.ApplyResources(this.m_viewResultPrintButton, "m_viewResultPrintButton");
            this.m_viewResultPrintButton.Name = "m_viewResultPrintButton";
            this.m_viewResultPrintButton.Click += new System.EventHandler(this.m_viewResultPrintButton_Click);
            // 
            // m_viewResultSendButton
            // 
            resources.ApplyResources(this.m_viewResultSendButton, "m_viewResultSendButton");
            this.m_viewResultSendButton.Name = "m_viewResultSendButton";
            this.m_viewResultSendButton.Click += new System.EventHandler(this.m_viewResultSendButton_Click);
            // 
            // m_viewResultPrintTitleLabel
            // 
            this.m_viewResultPrintTitleLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.m_viewResultPrintTitleLabel, "m_viewResultPrintTitleLabel");
            this.m_viewResultPrintTitleLabel.Name = "m_viewResultPrintTitleLabel";
            // 
            // m_lblWaitMessage
            // 
            this.m_lblWaitMessage.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.m_lblWaitMessage, "m_lblWaitMessage");
            this.m_lblWaitMessage.Name = "m_lblWaitMessage";
            // 
            // ViewResultsStep
            // 
            this.Controls.Add(this.m_lblWaitMessage);
            this.Controls.Add(this.m_viewResultPrintTitleLabel);
            this.Controls.Add(this.m_viewResultSendButton);
            this.Controls.Add(this.m_viewResultPrintButton);
            this.Controls.Add(this.m_viewResultaxDHTMLEdit);
            this.Name = "ViewResultsStep";
            resources.ApplyResources(this, "$this");
            this.Controls.SetChildIndex(this.m_viewResultaxDHTMLEdit, 0);
            this.Controls.SetChildIndex(this.m_viewResultPrintButton, 0);
            this.Controls.SetChildIndex(this.m_viewResultSendButton, 0);
            this.Controls.SetChildIndex(this.m_viewResultPrintTitleLabel, 0);
            this.Controls.SetChildIndex(this.m_lblWaitMessage, 0);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.WebBrowser m_viewResultaxDHTMLEdit;
        private System.Windows.Forms.Button m_viewResultPrintButton;
        private System.Windows.Forms.Button m_viewResultSendButton;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label m_viewResultPrintTitleLabel;
        private System.Windows.Forms.Label m_lblWaitMessage;
        private Explorer.Framework.WizardDialog m_wizard;
        private Objects.SystemTargetType m_systemTargetType;
        private Objects.Summary m_summary;

        private void ViewResultsStep_Load(object sender, EventArgs e)
        {
            ShowStep();
        }

        private void UpdateUI()
        {
            m_wizard.BackButtonStyle.Visible = false;
            m_wizard.BackButtonStyle.Enabled = false;

            m_wizard.NextButtonStyle.Visible = false;
            m_wizard.NextButtonStyle.Enabled = false;

            m_wizard.CancelButtonStyle.Visible = true;
            m_wizard.CancelButtonStyle.Enabled = true;
            m_wizard.CancelButtonStyle.Text = Resource.Button_Finish;
        }

        private void ShowStep()
        {
            m_summary = null;
            try
            {
                m_lblWaitMessage.Visible = true;
                GetSummaryDelegate delegateObj = new GetSummaryDelegate(GetSummary);
                delegateObj.BeginInvoke(new AsyncCallback(FinishGetSummary), null);
                UpdateUI();
            }
            catch (Exception specificErr)
            {
                Autodesk.DataManagement.Client.Framework.Forms.Library.ShowError(specificErr);
            }
        }

        public bool OnNextButtonPressed(Explorer.Framework.WizardDialog workFlow)
        {
            ValidateStep();
            return true;
        }

        public bool OnBackButtonPressed(Explorer.Framework.WizardDialog workFlow)
        {
            return true;
        }

        /// <summary>
        /// temp file will delete when exit it.
        /// </summary>
        private void ValidateStep()
        {
            try
            {
                if (System.IO.File.Exists(m_summary.TempHtmlFilePath))
                {
                    System.IO.File.Delete(m_summary.TempHtmlFilePath);
                    System.IO.DirectoryInfo di = System.IO.Directory.GetParent(m_summary.TempHtmlFilePath);
                    di.Delete();
                }
            }
            catch
            {
            }
        }

        private void m_viewResultPrintButton_Click(object sender, EventArgs e)
        {
            try
            {
                this.m_viewResultaxDHTMLEdit.Document.ExecCommand("Print", false, 0);
            }
            catch (Exception exp)
            {
                Autodesk.DataManagement.Client.Framework.Forms.Library.ShowError(exp.Message, Resource.Exception_Print);
            }
        }

        private void m_viewResultSendButton_Click(object sender, EventArgs e)
        {
            try
            {
                SendEmail sendEmail = new SendEmail();
                sendEmail.SetEmail(m_summary.MailSubject, m_summary.MailBody, m_summary.Succeed, m_summary.SummaryType, m_summary.DataSystemType, m_summary.TempHtmlFilePath, m_summary.FilePath);
                sendEmail.ShowDialog();
            }
            catch (Exception exp)
            {
                Autodesk.DataManagement.Client.Framework.Forms.Library.ShowError(exp.Message, Resource.Exception_Send);
            }
        }


        /// <summary>
        /// when exported fail, set the exported flag to false
        /// </summary>
        /// <param name="rootBomInfo"></param>
        public void ExportedFailDisposal(Connectivity.Explorer.Package.ImportExport.Objects.BOMItemInfo rootBomInfo)
        {
            foreach (Connectivity.Explorer.Package.ImportExport.Objects.BOMItemInfo bomInfo in rootBomInfo.BOM)
            {
                if (bomInfo.Succeed == true)
                {
                    bomInfo.Succeed = false;
                    bomInfo.RestrictionStatus = Objects.RestrictionStatus.ExportFatalError;
                }
                ExportedFailDisposal(bomInfo);
            }

        }

        private void GetSummary()
        {
            try
            {
                if (m_systemTargetType == Objects.SystemTargetType.ExportImportSystem)
                {
                    ImportItemsWizard importItemsDataModel = m_wizard.DataModel as ImportItemsWizard;
                    importItemsDataModel.WizardSummary.FinalItemInfo = importItemsDataModel.ItemInfoList;
                    importItemsDataModel.WizardSummary.FinalBOMItemInfo = importItemsDataModel.BOMItemInfo;
                    importItemsDataModel.WizardSummary.ServerName = Connectivity.Application.VaultBase.ConnectionManager.Instance.Connection.Server;

                    importItemsDataModel.WizardSummary.GenerateString();
                    m_summary = importItemsDataModel.WizardSummary;
                }
                else
                {
                    ExportItemsWizard exportItemsDataModel = m_wizard.DataModel as ExportItemsWizard;

                    if (exportItemsDataModel.IsExportError == true)
                    {
                        //Disposal exported fail flag
                        ExportedFailDisposal(exportItemsDataModel.BOM);
                    }
                    exportItemsDataModel.WizardSummary.FinalItemInfo = exportItemsDataModel.ItemsList;
                    exportItemsDataModel.WizardSummary.FinalBOMItemInfo = exportItemsDataModel.BOM;
                    exportItemsDataModel.WizardSummary.ERPSystemName = exportItemsDataModel.DataSystems[exportItemsDataModel.DataSystemIDSelected].Title;

                    exportItemsDataModel.WizardSummary.GenerateString();
                    m_summary = exportItemsDataModel.WizardSummary;
                }
                this.Invoke((MethodInvoker)delegate { m_viewResultaxDHTMLEdit.DocumentText = m_summary.HTMLString; });

            }
            catch
            {
                Autodesk.DataManagement.Client.Framework.Forms.Library.ShowError(new Util.GenericERPException(Util.GenericERPExceptionCode.DisplaySummaryFailed), null);
            }
        }

        private void FinishGetSummary(IAsyncResult result)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new AsyncCallback(FinishGetSummary), new object[] { result });
                return;
            }

            m_lblWaitMessage.Visible = false;
        }

        protected Explorer.Framework.WizardDialog Wizard
        {
            set
            {
                m_wizard = value;
            }
        }
    }
}
