/*
 * Wizard page that loads the import jobs of the data system chosen on an earlier page, lists their
 * titles, shows details of the selected job, and on Next reads that job's package to pick the
 * following page. On Load, ShowStep disables the wizard buttons, clears both lists and calls
 * ProcessTempItems on the shared ImportItemsWizard model. It then runs GetJobFormSystem inside a
 * modal, non-cancellable progress dialog, and any failure comes back through the
 * ImportExportItemsData context instead of being thrown. The job list, selected job index, preview
 * info and next-page choice all live on the shared model, so other pages read them from there.
 * Layout-driven refreshes only take effect once Next or Back has been pressed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.DataManagement.Client.Framework.Forms;
using Connectivity.Common;
using Connectivity.Explorer.Framework;
using Connectivity.Explorer.Package.ImportExport.Objects;
using Connectivity.Explorer.Package.ImportExport.Server;
using Connectivity.Explorer.Package.ImportExport.Util;
using Connectivity.Request.Foundation.Currency;
using Connectivity.Request.Vault;

namespace Connectivity.Explorer.Package.ImportExport.Forms
{
    /// <summary>
    /// ImportSpecifyJobStep.
    /// </summary>
    public class ImportSpecifyJobStep : UserControl, WizardDialog.IPage
    {
        private Label m_importSpecifyJoblabel;
        private Label m_importSpecifyJobTitleLabel;
        private Label m_importSpecifyJobDesLabel;
        /// <summary>
        /// Shows the wait text while jobs load and is reused for the no-items text when the job
        /// list is empty; UpdateStepView hides it only when jobs exist.
        /// </summary>
        private Label m_lblWaitMessage;
        private Label m_importSpecifyJobNextLabel;
        private Label m_importSpecifyJobDetailLable;
        /// <summary>
        /// Filled by GetJobDetail with four resource-prefixed lines for the selected job.
        /// </summary>
        private ListBox m_importSpecifyJobDetailListBox;
        /// <summary>
        /// Titles are added in ImportJobs order, so a list index is used directly as an index into
        /// ImportJobs.
        /// </summary>
        private ListBox m_importSpecifyJobListBox;
        #region CTORS

        /// <summary>
        /// Initializes a new instance of the <see cref="ImportSpecifyJobStep"/>
        /// class, based on the given wizard.
        /// </summary>
        /// <param name="wizard">The wizard.</param>
        public ImportSpecifyJobStep(WizardDialog wizard)
            : this()
        {
            m_wizard = wizard;
            // The "as" cast gives null when the wizard model is another type; the Load handler
            // reads it again and stops there in that case.
            m_importDataModel = m_wizard.DataModel as ImportItemsWizard;
        }   // CTORS

        /// <summary>
        /// Create an instance of <see cref="ImportSpecifyJobStep"/> class.
        /// </summary>
        public ImportSpecifyJobStep()
        {
            InitializeComponent();
            // The title label gets a bold copy of the icon title font; if none is available it
            // keeps the font applied from resources.
            Font iconTitleFont = Connectivity.Common.SystemFonts.IconTitleFont;
            if (iconTitleFont != null)
                m_importSpecifyJobTitleLabel.Font = FontUtils.CreateDerivativeFont(iconTitleFont, (iconTitleFont.Style | FontStyle.Bold));
            // Load does the one-time fetch through ShowStep, while Layout handles refreshes when
            // the page is shown again later.
            Load += new EventHandler(ImportSpecifyJobStep_Load);
            Layout += new LayoutEventHandler(ImportSpecifyJobStep_Layout);
        }   // ImportSpecifyJobStep CTOR
        #endregion

        #region FIELDS
        private IContainer components = null;

        private ImportItemsWizard m_importDataModel;

        private WizardDialog m_wizard;
        /// <summary>
        /// Stays true until Next or Back is pressed, so layout passes during construction and first
        /// load leave the wizard buttons alone.
        /// </summary>
        private bool m_justCreatedPage = true;

        #endregion
        private void ImportSpecifyJobStep_Layout(Object sender, LayoutEventArgs e)
        {
            // After navigation, each layout pass restores the Next caption and recomputes button
            // states from the current job list.
            if (!m_justCreatedPage)
            {
                m_wizard.NextButtonStyle.Text = Connectivity.Explorer.Package.ImportExport.Resource.Button_Next;
                UpdateStepView();
            }
        }  // ImportSpecifyJobStep_Layout

        #region EVENTS
        private void ImportSpecifyJobStep_Load(object sender, EventArgs e)
        {
            m_importDataModel = m_wizard.DataModel as ImportItemsWizard;
            // Without an ImportItemsWizard model nothing is fetched and the page stays empty.
            if (m_importDataModel == null)
                return;


            ShowStep();
        }   // ImportSpecifyJobStep_Load
        #endregion

        #region METHODS

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True - disposing.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }   // Dispose

        /// <summary>
        /// Initializes UI
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ImportSpecifyJobStep));
            this.m_importSpecifyJobListBox = new System.Windows.Forms.ListBox();
            this.m_importSpecifyJoblabel = new System.Windows.Forms.Label();
            this.m_importSpecifyJobNextLabel = new System.Windows.Forms.Label();
            this.m_importSpecifyJobDetailLable = new System.Windows.Forms.Label();
            this.m_importSpecifyJobDetailListBox = new System.Windows.Forms.ListBox();
            this.m_importSpecifyJobTitleLabel = new System.Windows.Forms.Label();
            this.m_importSpecifyJobDesLabel = new System.Windows.Forms.Label();
            this.m_lblWaitMessage = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // m_importSpecifyJobListBox
            // 
            resources.ApplyResources(this.m_importSpecifyJobListBox, "m_importSpecifyJobListBox");
            this.m_importSpecifyJobListBox.Name = "m_importSpecifyJobListBox";
            this.m_importSpecifyJobListBox.SelectedIndexChanged += new System.EventHandler(this.m_importSpecifyJobListBox_SelectedIndexChanged);
            // 
            // m_importSpecifyJoblabel
            // 
            resources.ApplyResources(this.m_importSpecifyJoblabel, "m_importSpecifyJoblabel");
            this.m_importSpecifyJoblabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_importSpecifyJoblabel.Name = "m_importSpecifyJoblabel";
            // 
            // m_importSpecifyJobNextLabel
            // 
            resources.ApplyResources(this.m_importSpecifyJobNextLabel, "m_importSpecifyJobNextLabel");
            this.m_importSpecifyJobNextLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_importSpecifyJobNextLabel.Name = "m_importSpecifyJobNextLabel";
            // 
            // m_importSpecifyJobDetailLable
            // 
            resources.ApplyResources(this.m_importSpecifyJobDetailLable, "m_importSpecifyJobDetailLable");
            this.m_importSpecifyJobDetailLable.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_importSpecifyJobDetailLable.Name = "m_importSpecifyJobDetailLable";
            // 
            // m_importSpecifyJobDetailListBox
            // 
            resources.ApplyResources(this.m_importSpecifyJobDetailListBox, "m_importSpecifyJobDetailListBox");
            this.m_importSpecifyJobDetailListBox.Name = "m_importSpecifyJobDetailListBox";
            // 
            // m_importSpecifyJobTitleLabel
            // 
            resources.ApplyResources(this.m_importSpecifyJobTitleLabel, "m_importSpecifyJobTitleLabel");
            this.m_importSpecifyJobTitleLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_importSpecifyJobTitleLabel.Name = "m_importSpecifyJobTitleLabel";
            // 
            // m_importSpecifyJobDesLabel
            // 
            resources.ApplyResources(this.m_importSpecifyJobDesLabel, "m_importSpecifyJobDesLabel");
            this.m_importSpecifyJobDesLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_importSpecifyJobDesLabel.Name = "m_importSpecifyJobDesLabel";
            // 
            // m_lblWaitMessage
            // 
            resources.ApplyResources(this.m_lblWaitMessage, "m_lblWaitMessage");
            this.m_lblWaitMessage.BackColor = System.Drawing.SystemColors.Window;
            this.m_lblWaitMessage.Name = "m_lblWaitMessage";
            // 
            // ImportSpecifyJobStep
            // 
            this.Controls.Add(this.m_lblWaitMessage);
            this.Controls.Add(this.m_importSpecifyJobDesLabel);
            this.Controls.Add(this.m_importSpecifyJobTitleLabel);
            this.Controls.Add(this.m_importSpecifyJobListBox);
            this.Controls.Add(this.m_importSpecifyJobDetailListBox);
            this.Controls.Add(this.m_importSpecifyJobNextLabel);
            this.Controls.Add(this.m_importSpecifyJobDetailLable);
            this.Controls.Add(this.m_importSpecifyJoblabel);
            this.MinimumSize = new System.Drawing.Size(422, 430);
            this.Name = "ImportSpecifyJobStep";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);

        }   // InitializeComponent

        /// <summary>
        /// Show the ui.
        /// </summary>
        private void ShowStep()
        {
            // The order matters: UpdateUI disables Next before anything is fetched, and
            // RefreshIndicator makes the mapping step the default next page until ValidateStep
            // chooses. An error here is shown, but the job fetch below still runs.
            try
            {
                UpdateUI();

                InitializeListBoxView();

                m_importDataModel.ProcessTempItems();

                RefreshIndicator();

            }
            catch (Exception ex)
            {
                Library.ShowError(ex, null);
            }

            // The context carries the progress reporter into the worker and brings back any
            // exception; it starts at null so a clean run can be told apart.
            ImportExportItemsData context = new ImportExportItemsData();
            {
                context.Exception = null;
            }

            // ShowDialog blocks until the DoWork handler GetJobFormSystem finishes; AllowCancel is
            // false, so the user cannot abort the fetch.
            using (CommonProgressDlg m_waitDlg = new CommonProgressDlg(Connectivity.Explorer.Package.ImportExport.Resource.ProgressBarTitle, Connectivity.Explorer.Package.ImportExport.Resource.ProgressBar_SetMessage_GETTINGJOB, true))
            {
                m_waitDlg.AllowCancel = false;
                context.ProgressBarReporter = m_waitDlg;
                m_waitDlg.DoWork += new DoWorkEventHandler(this.GetJobFormSystem);
                m_waitDlg.Argument = context;
                m_waitDlg.ShowDialog();
            }
            // On failure the jobs are cleared in the model and in the view, so UpdateStepView
            // keeps Next disabled while the user chooses Retry or Cancel.
            if (context.Exception != null)
            {
                ClearJob();
                ClearJobView();
                UpdateStepView();
                DialogResult result = Library.ShowMessage(context.Exception.Message, null, Autodesk.DataManagement.Client.Framework.Forms.Currency.ButtonConfiguration.RetryCancel);
                if (result == DialogResult.Retry)
                {
                    // Retry reruns the whole step, including ProcessTempItems and a new progress
                    // dialog, by calling ShowStep recursively.
                    ShowStep();
                }
                else
                {
                    // On Cancel the empty job list makes ShowJobView show the no-items text, and
                    // the page stays with Back enabled and Next disabled.
                    ShowJobView();
                    UpdateStepView();
                }
            }
            else
            {
                ShowJobView();
                UpdateStepView();
            }
        }   // ShowStep

        /// <summary>
        /// Occurs when the user press the next button in the wizard dialog and before update the UI.
        /// </summary>
        /// <param name="workFlow">The wizard dialog.</param>
        /// <returns>True - update dialog.</returns>
        public bool OnNextButtonPressed(WizardDialog workFlow)
        {
            m_justCreatedPage = false;
            // Returning false keeps the wizard on this page, for example when the package cannot
            // be read.
            return ValidateStep();
        }   // OnNextButtonPressed

        /// <summary>
        /// Occurs when the user press the back button in the wizard dialog and before update the UI.
        /// </summary>
        /// <param name="workFlow">The Wizard dialog.</param>
        /// <returns>True - update dialog.</returns>
        public bool OnBackButtonPressed(WizardDialog workFlow)
        {
            m_justCreatedPage = false;
            return true;
        }   // OnBackButtonPressed

        /// <summary>
        /// Validate current step.
        /// 1. validate the UDP;
        /// 2. parse the dwf or xml.
        /// </summary>
        private bool ValidateStep()
        {
            // Chooses the next page. Example: if the preview reports UDPs in the package and the
            // source step recorded IsUDPExisting as true, the mapping step follows; if either is
            // false, the preview results step follows. m_removeTempItems is true only after a
            // successful read.
            bool returnFlag = true;
            try
            {
                CheckFileAndRead();
                if (m_importDataModel.PreviewInfo.IsUDPsExistingForDWFAndXMLFile && m_importDataModel.IsUDPExisting)
                    m_wizard.SetNextPage(Connectivity.Explorer.Package.ImportExport.Resource.ImportSpecifyMappingStep);
                else
                    m_wizard.SetNextPage(Connectivity.Explorer.Package.ImportExport.Resource.ImportPreviewResultsStep);
                m_importDataModel.m_removeTempItems = true;
            }
            catch (Exception ex)
            {
                m_importDataModel.m_removeTempItems = false;
                returnFlag = false;
                // On error, CheckFileAndRead's exception is shown here and the page stays put.
                Library.ShowError(ex, null);
            }
            return returnFlag;
        }   // ValidateStep
        #endregion
        #region EVENTS
        private void m_importSpecifyJobListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            int importJobIndex = m_importSpecifyJobListBox.SelectedIndex;
            // The list index is stored as the model's job index, which is valid because the list
            // mirrors ImportJobs order.
            m_importDataModel.ImportJobIDSelected = importJobIndex;
            GetJobDetail(importJobIndex);
        }

        /// <summary>
        /// Update UI.
        /// </summary>
        private void UpdateUI()
        {
            m_wizard.BackButtonStyle.Visible = true;
            // Back and Next stay disabled while jobs load; UpdateStepView enables them afterwards.
            m_wizard.BackButtonStyle.Enabled = false;
            m_wizard.NextButtonStyle.Visible = true;
            m_wizard.NextButtonStyle.Text = Connectivity.Explorer.Package.ImportExport.Resource.Button_Next;
            m_wizard.NextButtonStyle.Enabled = false;
            m_wizard.CancelButtonStyle.Visible = true;
            m_lblWaitMessage.Text = Connectivity.Explorer.Package.ImportExport.Resource.WaitMessage_Text_WAIT;
            m_lblWaitMessage.Visible = true;
        }   // UpdateUI

        /// <summary>
        /// Clear the content in listbox.
        /// </summary>
        private void InitializeListBoxView()
        {
            m_importSpecifyJobListBox.Items.Clear();
            m_importSpecifyJobDetailListBox.Items.Clear();
        }   // InitializeListBoxView

        /// <summary>
        /// Get the job Detail with by jobID.
        /// </summary>
        /// <param name="jobID">jobID.</param>
        private void GetJobDetail(int jobID)
        {
            // The detail list is rebuilt on every selection change, so it only ever shows the
            // current job.
            m_importSpecifyJobDetailListBox.Items.Clear();
            m_importSpecifyJobDetailListBox.Items.AddRange(new object[] {
            Connectivity.Explorer.Package.ImportExport.Resource.SpecifyJobDetail_JOBTITLE+m_importDataModel.ImportJobs[jobID].Title,
            Connectivity.Explorer.Package.ImportExport.Resource.SpecifyJobDetail_JOBURL+m_importDataModel.ImportJobs[jobID].PackageUri,
            Connectivity.Explorer.Package.ImportExport.Resource.SpecifyJobDetail_JOBCOMMENT+m_importDataModel.ImportJobs[jobID].Description,
            Connectivity.Explorer.Package.ImportExport.Resource.SpecifyJobDetail_JOBCREATETIME+m_importDataModel.ImportJobs[jobID].CreateDateTime});
        }   // GetJobDetail
        #endregion
        #region METHODS
        /// <summary>
        /// Get job form the given system.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">DoWorkEventArgs.</param>
        private void GetJobFormSystem(object sender, DoWorkEventArgs e)
        {
            ImportExportItemsData context = e.Argument as ImportExportItemsData;
            // Runs on the progress dialog's DoWork; without a context or reporter it marks the
            // work cancelled and leaves the job list untouched.
            if (context == null || context.ProgressBarReporter == null)
            {
                e.Cancel = true;
                return;
            }
            try
            {
                // Uses the system index set by the source step. Only MSMQ systems can list jobs;
                // any other type throws a resource message that ends up in the context.
                DataSystem system = m_importDataModel.DataSystems[m_importDataModel.DataSystemIDSelected];
                MessagingSystemType messageType = system.MessagingSystemType;
                switch (messageType)
                {
                    case MessagingSystemType.MSMQ:
                        m_importDataModel.ImportJobs = ERP.GetImportJobsByDataSystem(system);
                        break;
                    default:
                        throw new Exception(Connectivity.Explorer.Package.ImportExport.Resource.SpecifyJob_Message_ERROR_NOTSUPPORTSYS);
                }
            }
            catch (Exception exception)
            {
                // The exception is stored instead of rethrown so ShowStep can offer Retry once the
                // dialog has closed.
                context.Exception = exception;
            }
        }   // GetJobFormSystem

        /// <summary>
        /// Clear the job display to the screen.
        /// </summary>
        private void ClearJobView()
        {
            m_importSpecifyJobListBox.Items.Clear();
            m_importSpecifyJobDetailListBox.Items.Clear();
        }   // ClearJobView

        /// <summary>
        /// Clear the data ssytem Jobs data resides in import data modle.
        /// </summary>
        private void ClearJob()
        {
            m_importDataModel.ImportJobs = null;
        }   // ClearJob

        /// <summary>
        /// Get the import jobs listbox and the job detail view.
        /// </summary>
        private void ShowJobView()
        {
            // The previous selection is read before the list is cleared so it can be restored.
            // Example: with five jobs and job 2 selected earlier, the list is rebuilt and job 2 is
            // selected again; with no earlier selection, or a model index of -1, job 0 is
            // selected.
            int lastSelectItem = m_importSpecifyJobListBox.SelectedIndex;
            m_importSpecifyJobListBox.Items.Clear();
            m_importSpecifyJobDetailListBox.Items.Clear();
            if (m_importDataModel.ImportJobs == null || m_importDataModel.ImportJobs.Count == 0)
            {
                m_lblWaitMessage.Text = Connectivity.Explorer.Package.ImportExport.Resource.Message_NoItemsToShow;
            }
            else
            {
                for (int i = 0; i < m_importDataModel.ImportJobs.Count; i++)
                {
                    m_importSpecifyJobListBox.Items.Add(m_importDataModel.ImportJobs[i].Title);
                }
                if (m_importDataModel.ImportJobIDSelected == -1 || lastSelectItem == -1)
                    m_importSpecifyJobListBox.SelectedIndex = 0;
                else
                    m_importSpecifyJobListBox.SelectedIndex = lastSelectItem;

                // Setting SelectedIndex above raises SelectedIndexChanged, which fills the detail
                // list; this line keeps the model in step with the list.
                m_importDataModel.ImportJobIDSelected = m_importSpecifyJobListBox.SelectedIndex;
            }
        }   // ShowJobView

        /// <summary>
        /// Update the view according the given inputs.
        /// </summary>
        private void UpdateStepView()
        {
            m_wizard.BackButtonStyle.Enabled = true;
            // Next is enabled only when at least one job is listed; Back is always re-enabled once
            // loading is over.
            if (m_importDataModel.ImportJobs == null || m_importDataModel.ImportJobs.Count == 0)
            {
                m_wizard.NextButtonStyle.Enabled = false;
            }
            else
            {
                m_lblWaitMessage.Visible = false;
                m_wizard.NextButtonStyle.Enabled = true;
            }
        }   // UpdateStepView

        /// <summary>
        /// Check the selected job and read its package.
        /// </summary>
        private void CheckFileAndRead()
        {
            try
            {
                // The job comes from the model's selected index, but the system type is checked on
                // SelectedSystem, which the source step set.
                Job job = m_importDataModel.ImportJobs[m_importDataModel.ImportJobIDSelected];

                if (m_importDataModel.SelectedSystem.MessagingSystemType == MessagingSystemType.MSMQ)
                {
                    ParseJobPackage(job);
                    // MappingInfo is cleared after a successful parse so the mapping step works
                    // from the new preview data.
                    m_importDataModel.MappingInfo = null;
                }
                else
                {
                    throw new GenericERPException(GenericERPExceptionCode.File_Format_Error);
                }
            }
            catch (Exception ex)
            {
                // Rethrown so ValidateStep can show the error and block navigation.
                throw ex;
            }
        }   // CheckFileAndRead

        /// <summary>
        /// Refresh wizard page for mapping.
        /// </summary>
        private void RefreshIndicator()
        {
            // Sets the mapping step as the default next page; ValidateStep replaces it once the
            // package has been read.
            m_wizard.SetNextPage(Connectivity.Explorer.Package.ImportExport.Resource.ImportSpecifyMappingStep);
        }   // RefreshIndicator

        /// <summary>
        /// Parse DWF file and get UDPs.
        /// </summary>
        /// <param name="job"></param>
        private void ParseJobPackage(Job job)
        {
            // Replaces PreviewInfo with the job's preview. Example: three UDP rows set the flag
            // and add three List<string> copies to DataList, and LinesCount becomes
            // DataList.Count. With no rows, the flag keeps whatever value the returned preview
            // carried.
            m_importDataModel.PreviewInfo = ERP.GetPreviewInfoFromJob(job);
            if (m_importDataModel.PreviewInfo != null && m_importDataModel.PreviewInfo.ItemUDPs != null && m_importDataModel.PreviewInfo.ItemUDPs.Length > 0)
            {
                m_importDataModel.PreviewInfo.IsUDPsExistingForDWFAndXMLFile = true;
                foreach (string[] aline in m_importDataModel.PreviewInfo.ItemUDPs)
                {
                    m_importDataModel.PreviewInfo.DataList.Add(new List<string>(aline));
                }
                m_importDataModel.PreviewInfo.ResetLineNo();
                m_importDataModel.PreviewInfo.LinesCount = m_importDataModel.PreviewInfo.DataList.Count;
            }
        }
        #endregion

    }   // ImportSpecifyJobStep
}
