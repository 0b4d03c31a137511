/*
 * Runs a list of check objects and shows their results in a fixed dialog that serves either as a
 * wizard step or as a standalone tool. Load sizes the progress bar to the check count and adjusts
 * buttons for DialogStyle. RunPreCheck then hands the list to a pool thread, which only queues
 * UpdateChecks back onto the UI thread. UpdateChecks initializes the checks on the first pass,
 * adds each one to the CheckView, records help keywords and log items, and sets m_status to
 * FAILURE if any check fails. Log items stay buffered in m_CheckLog until the log is viewed,
 * produced in semi-silent mode, or the form closes. Callers set Checks, OperationName,
 * OperationType and DialogStyle before showing the form and read ReturnStatus afterwards.
 */
using System;
using System.Collections;
using System.Text;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Threading;
using System.Diagnostics;
using TalnoVel.Controls;
using System.IO;

namespace TalnoVel
{
    public partial class CheckForm : Form
    {
        /// <summary>
        /// Builds the designer layout first; when DesignMode is set it returns right after,
        /// skipping every argument and help lookup below.
        /// </summary>
        public CheckForm()
        {
            InitializeComponent();
            if (this.DesignMode)
                return;

            // An empty SETUP_TITLE falls back to PRODUCT_NAME, which is read with an empty section
            // name.
            string title = Arguments.Instance.GetValue("SETUP", "SETUP_TITLE");
            if (title == string.Empty)
                title = Arguments.Instance.GetValue(string.Empty, "PRODUCT_NAME");
            Text = title;
            Arguments.Instance.GetValue("SETUP", "SETUP_PRODUCT_NAME");

            // F1 on any control opens the HelpManager index file, while the form-level
            // HelpRequested event is routed to the same handler as the Help button.
            m_helpProvider.HelpNamespace = HelpManager.Instance.HtmlIndexFilePath;
            m_CheckView.LogLinkClicked += new CheckView.LogLinkClickedHandler(LogLinkClicked);
            m_CheckView.MessageLinkClicked += new CheckView.MessageLinkClickedHandler(MessageLinkClicked);
            HelpRequested += new HelpEventHandler(btnHelp_Click);

            // The banner is picked by substring match on EDM_PRODUCTS, tested in this order, so a
            // list naming several products gets the first match's banner; no match gives the
            // generic banner.
            string prod_ids = Arguments.Instance.GetValue("BOOTSTRAP", "EDM_PRODUCTS");
            if (prod_ids.Contains("Autodesk.Productstream"))
                m_pictureBox.Image = Resource.VP_TopBanner;
            else if (prod_ids.Contains("Autodesk.VaultCollaboration"))
                m_pictureBox.Image = Resource.VC_TopBanner;
            else if (prod_ids.Contains("Autodesk.VaultPro"))
                m_pictureBox.Image = Resource.VW_TopBanner;
            else
                m_pictureBox.Image = Resource.V_TopBanner;

               Icon = Resource.App;
        }

        /// <summary>
        /// Every loop casts items to BSCheck, so the list must hold only BSCheck objects; Recheck
        /// alone tolerates null entries.
        /// </summary>
        private ArrayList m_Checks = new ArrayList();
        private string m_operationName = string.Empty;
        private string m_operationType = string.Empty;
        /// <summary>
        /// The default style hides Back on load.
        /// </summary>
        private CheckDialogStyle m_dialogStyle = CheckDialogStyle.WizardFirstStep;
        /// <summary>
        /// Starts as CHECKING; UpdateChecks leaves CHECKING or FAILURE after a run, and the Back,
        /// Next and Cancel handlers overwrite it with BACK, NEXT or CANCEL.
        /// </summary>
        private ErrorCodes m_status = ErrorCodes.CHECKING;
        /// <summary>
        /// Log items from the latest run, waiting to be written to LogUtil; Recheck and
        /// ProduceLogFile empty it.
        /// </summary>
        private ArrayList m_CheckLog = new ArrayList();
        /// <summary>
        /// Maps a check's Action to its HelpKeyword; the first check with a given Action wins
        /// because later duplicates are skipped. MessageLinkClicked reads it.
        /// </summary>
        private Hashtable m_HelpKeywords = new Hashtable();
        private Pen m_Black = new Pen(Color.Black);

        public ArrayList Checks { get { return m_Checks; } set { m_Checks = value; } }
        public string OperationName { get { return m_operationName; } set { m_operationName = value; } }
        public string OperationType { get { return m_operationType; } set { m_operationType = value; } }
        public CheckDialogStyle DialogStyle { get { return m_dialogStyle; } set { m_dialogStyle = value; } }
        public ErrorCodes ReturnStatus { get { return m_status; } set { m_status = value; } }

        private void CheckForm_Load(object sender, EventArgs e)
        {
            m_CheckView.OperationType = OperationType;

            ProgressBar.Minimum = 0;
            // Maximum equals the check count and UpdateChecks steps once per check, so with 4
            // checks the bar is full after the fourth step of 1.
            ProgressBar.Maximum = Checks.Count;
            ProgressBar.Step = 1;

            switch (DialogStyle)
            {
                case CheckDialogStyle.WizardFirstStep:
                    //Back button is hidden as it's the first step
                    BackBtn.Visible = false;
                    break;
                // Hides the navigation links, Next and Back, relabels Cancel as a close button,
                // and moves log, print and retest up by one help-button height plus twice its top
                // margin, e.g. 23 + 2*3 = 29 pixels.
                case CheckDialogStyle.Standalone:
                    lnkDocumentation.Visible = false;
                    lnkSupport.Visible = false;
                    labelSeperator.Visible = false;
                    m_sytemRequireLinkLabel.Visible = false;
                    label1.Visible = false;
                    
                    CancelBtn.Text = Utility.ResourceFile.GetString("CloseButtonText");
                    NextBtn.Visible = false;
                    BackBtn.Visible = false;
                    btnHelp.Visible = true;

                    int distance = btnHelp.Size.Height + (2*btnHelp.Margin.Top);
                    
                    btnViewLog.Location = new System.Drawing.Point(btnViewLog.Location.X, btnViewLog.Location.Y - distance);
                    btnPrint.Location = new System.Drawing.Point(btnPrint.Location.X, btnPrint.Location.Y - distance);
                    btnReTest.Location = new System.Drawing.Point(btnReTest.Location.X, btnReTest.Location.Y - distance);
                    break;

                }



            // The view and LogUtil are cleared before the first run; passing true makes
            // UpdateChecks call Initialize on each check.
            m_CheckView.Prepare();
            LogUtil.Instance.Clear();

            RunPreCheck(true);

        }

        /// <summary>
        /// Writes any still-buffered items to LogUtil on close. Items already flushed by
        /// ProduceLogFile were removed from the buffer, so they are not written twice.
        /// </summary>
        private void CheckForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            foreach (CheckLogItem log in m_CheckLog)
            {
                LogUtil.Instance.WriteMessage(log);
            }
        }

        /// <summary>
        /// Any exception from CleanUp is swallowed, and the first one ends the loop, so the checks
        /// after it are not cleaned up.
        /// </summary>
        private void Cleanup()
        {
            try
            {
                foreach (BSCheck check in Checks)
                {
                    check.CleanUp();
                }
            }
            catch (Exception) { }
        }
        #region End Session Buttons
        /// <summary>
        /// Each end-session handler disables the buttons first, records the status callers read
        /// through ReturnStatus, sets DialogResult, cleans up the checks and closes. Back and Next
        /// both give OK, so only ReturnStatus tells them apart.
        /// </summary>
        private void BackBtn_Click(object sender, EventArgs e)
        {
            DisableUserButtons();
            m_status = ErrorCodes.BACK;
            BackBtn.DialogResult = DialogResult.OK;
            DialogResult = DialogResult.OK;
            Cleanup();
            Close();
        }

        private void NextBtn_Click(object sender, EventArgs e)
        {
            DisableUserButtons();
            m_status = ErrorCodes.NEXT;
            NextBtn.DialogResult = DialogResult.OK;
            DialogResult = DialogResult.OK;
            Cleanup();
            Close();
        }

        /// <summary>
        /// A DialogResult of Cancel is also what UpdateChecks tests to stop its loop and to keep
        /// Next disabled.
        /// </summary>
        private void CancelBtn_Click(object sender, EventArgs e)
        {
            DisableUserButtons();
            m_status = ErrorCodes.CANCEL;
            CancelBtn.DialogResult = DialogResult.Cancel;
            DialogResult = DialogResult.Cancel;
            Cleanup();
            Close();
        }
        #endregion

        /// <summary>
        /// Switches the fixed dialog to a sizable window with maximize and minimize boxes.
        /// </summary>
        private void MakeResizeable()
        {
            this.FormBorderStyle = FormBorderStyle.Sizable;
            MaximizeBox = true;
            MinimizeBox = true;
        }

        /// <summary>
        /// Resets progress, disables Next and the user buttons, shows the testing text and a wait
        /// cursor, then starts ChecksResults asynchronously and returns at once; binit is passed
        /// through to UpdateChecks.
        /// </summary>
        private void RunPreCheck(bool binit)
        {
            ProgressBar.Value = 0;
            NextBtn.Enabled = false;
            DisableUserButtons();

            lblStatus.Text = String.Format(Utility.ResourceFile.GetString("StatusTesting"));
            lblReview.Text = String.Format(Utility.ResourceFile.GetString("PleaseWait"));
            ProgressLbl.Text = String.Format(Utility.ResourceFile.GetString("ProgressText"), OperationName);

            Cursor = Cursor.Current = Cursors.WaitCursor;

            ChecksDelegate checkdel = new ChecksDelegate(ChecksResults);

            // The delegate itself is passed as the async state so ChecksCallback can call
            // EndInvoke on it.
            checkdel.BeginInvoke(Checks, binit,
                            new AsyncCallback(ChecksCallback), checkdel);

            Thread.Sleep(0);
        }

        /// <summary>
        /// A retest clears the view, the buffer and LogUtil, resets each non-null check, and reruns
        /// without calling Initialize again.
        /// </summary>
        private void Recheck()
        {
            m_CheckView.Reset();
            m_CheckLog.Clear();
            LogUtil.Instance.Clear();
        
            foreach (BSCheck check in Checks)
            {
                if (check != null)
                {
                    check.ResetCheck();
                }
            }

            RunPreCheck(false);
        }

        /// <summary>
        /// Flushes and saves the log, then opens the saved file through the shell; the quotes keep
        /// a path with spaces intact.
        /// </summary>
        private void ViewLogFile()
        {
            ProduceLogFile();

            ProcessStartInfo psi = new ProcessStartInfo("\"" + LogUtil.Instance.Filename + "\"",
                string.Empty);
            Process.Start(psi);
        }

        /// <summary>
        /// Write, save, then clear: clearing after the save keeps Closing from writing the same
        /// items again.
        /// </summary>
        private void ProduceLogFile()
        {
            foreach (CheckLogItem log in m_CheckLog)
            {
                LogUtil.Instance.WriteMessage(log);
            }
            LogUtil.Instance.SaveLog();
            m_CheckLog.Clear();
        }
 
        delegate void ChecksDelegate(ArrayList checkslist, bool binit);

        /// <summary>
        /// EndInvoke completes the asynchronous call on the pool thread; an exception thrown by
        /// ChecksResults is raised again here.
        /// </summary>
        private void ChecksCallback(IAsyncResult iar)
        {
            ChecksDelegate del = iar.AsyncState as ChecksDelegate;
            if (del == null)
                return;

            del.EndInvoke(iar);
        }

        private void ChecksResults(ArrayList checkslist, bool binit)
        {
            UpdateChecksDelegate performcheck = new UpdateChecksDelegate(UpdateChecks);

            // Queued to the UI thread. Invoke would run UpdateChecks on this pool thread when it
            // comes before the form has recorded its creating thread, which Mono allows while Load runs.
            BeginInvoke(performcheck, new Object[] { binit });
        }

        delegate void UpdateChecksDelegate(bool binit);

        /// <summary>
        /// Runs on the UI thread, so it can touch controls directly; the wait cursor and Refresh
        /// make the busy state visible before the loop starts.
        /// </summary>
        private void UpdateChecks(bool binit)
        {
            Cursor = Cursor.Current = Cursors.WaitCursor;
            Refresh();

            // Initialize runs only on the first pass; a retest reuses initialized checks. Each
            // check has its own try, so one throwing check does not stop the others from
            // initializing.
            if (binit)
            {
                foreach (BSCheck aCheck in Checks)
                {
                    try
                    {
                        aCheck.Initialize();
                    }
                    catch (Exception ex)
                    {
                        ErrorLogItem errorLogItem = new ErrorLogItem();
                        errorLogItem.Title = Utility.ResourceFile.GetString("Exception");
                        errorLogItem.Message = ex.Message;
                        LogUtil.Instance.WriteMessage(errorLogItem);
                    }
                }
            }

            // Reset here so that a FAILURE from an earlier run does not carry over into a retest.
            m_status = ErrorCodes.CHECKING;

            foreach (BSCheck aCheck in Checks)
            {
                try
                {
                    ProgressBar.PerformStep();

                    m_CheckView.AddCheckResult(aCheck);

                    if (!m_HelpKeywords.ContainsKey(aCheck.Action))
                    {
                       
                            m_HelpKeywords.Add(aCheck.Action, aCheck.HelpKeyword);
                       
                    }

                    // Only FAILURE changes m_status; a WARNING leaves it as CHECKING, so warnings
                    // alone still enable Next.
                    if (aCheck.Result == ErrorCodes.FAILURE)
                    {
                        m_status = aCheck.Result;
                    }
                    // Log.Result is stored as a resource string, and NumFailures and NumWarnings
                    // later count checks by comparing against that same string.
                    aCheck.Log.Name = aCheck.Action;
                    aCheck.Log.Result = Utility.ConvertObjectToResString(aCheck.Result);
                    aCheck.Log.Message = aCheck.Message;
                    aCheck.Log.Hint = aCheck.ToolTip;
                    m_CheckLog.Add(aCheck.Log);

                    // A cancelled dialog stops the loop, leaving the remaining checks out of the
                    // view and the log.
                    if (DialogResult == DialogResult.Cancel)
                        break;

                    // Pumps pending messages so the progress bar and tree repaint between checks.
                    System.Windows.Forms.Application.DoEvents();
                }
                catch (Exception ex)
                {
                    ErrorLogItem errorLogItem = new ErrorLogItem();
                    errorLogItem.Title = Utility.ResourceFile.GetString("Exception");
                    errorLogItem.Message = ex.Message;
                    LogUtil.Instance.WriteMessage(errorLogItem);
                }
            }

            EnableUserButtons();

            // Setting TopMost on and then off brings the form to the front without keeping it
            // above other windows.
            TopMost = true;
            TopMost = false;

            // Next is enabled only when no check failed and the dialog was not cancelled.
            if ((m_status != ErrorCodes.FAILURE) && (DialogResult != DialogResult.Cancel))
            {
                NextBtn.Enabled = true;
                m_CheckView.SetResultsState(true);
                SetResultsState(true);
            }
            else
            {
                NextBtn.Enabled = false;
                m_CheckView.SetResultsState(false);
                SetResultsState(false);
            }

            Cursor = Cursor.Current = Cursors.Default;

            // In passive mode the form goes on by itself, as though Next had been clicked.
            if (Utility.PassiveMode())
            {
                NextBtn.PerformClick();
            }

            // In semi-silent mode the log is written and saved at once, which empties the buffer.
            if (Utility.SemiSilentMode())
            {
                ProduceLogFile();
            }
        }

        /// <summary>
        /// pctFail is moved onto pctPass so one icon shows in the same spot. The counts pick the
        /// text: with 0 failures and 0 warnings all pass, with 0 failures and 1 warning the warning
        /// count is shown, and with 2 failures and 1 warning ResultsTotal gets "2" and "1".
        /// </summary>
        private void SetResultsState(bool success)
        {
            pctPass.Visible = success;
            pctFail.Location = pctPass.Location;
            pctFail.Visible = !success;

            int nwarnings = NumWarnings();
            int nerrors = NumFailures();

            if ((nwarnings == 0) && (nerrors == 0))
            {
                lblStatus.Text = String.Format(Utility.ResourceFile.GetString("AllTestsPass"));
                if (DialogStyle == CheckDialogStyle.WizardFirstStep)
                {

                    lblReview.Text = String.Format(Utility.ResourceFile.GetString("ClickContinue"));
                }
                else
                {
                    lblReview.Text = String.Format(Utility.ResourceFile.GetString("ClickContinueInstallation"));
                }
            }
            else if (nerrors == 0)
            {
                lblStatus.Text = String.Format(Utility.ResourceFile.GetString("WarningsFound"), nwarnings.ToString());
                if (DialogStyle == CheckDialogStyle.WizardFirstStep)
                {
                    lblReview.Text = String.Format(Utility.ResourceFile.GetString("ReviewWarningAndClose"));
                }
                else
                {
                    lblReview.Text = String.Format(Utility.ResourceFile.GetString("ReviewWarning"));
                }
            }
            else
            {
                lblStatus.Text = String.Format(Utility.ResourceFile.GetString("ResultsTotal"), nerrors.ToString(), nwarnings.ToString());
                lblReview.Text = String.Format(Utility.ResourceFile.GetString("ReviewErrorsWarnings"));
            }

            lblStatus.Visible = true;
            lblReview.Visible = true;

            ProgressLbl.Text = Utility.ResourceFile.GetString("TestingComplete");
        }
        /// <summary>
        /// Counts checks whose Log.Result equals the resource string for FAILURE, so it depends on
        /// UpdateChecks having filled Log.Result. A check skipped after a cancel keeps whatever
        /// Log.Result it already had.
        /// </summary>
        protected int NumFailures()
        {
            int nfailures = 0;
            string error = Utility.ConvertObjectToResString(ErrorCodes.FAILURE);
            foreach (BSCheck aBSC in m_Checks)
            {
                if (aBSC.Log.Result == error)
                    nfailures++;
            }

            return nfailures;
        }

        /// <summary>
        /// Same scheme as NumFailures, matched against the WARNING resource string.
        /// </summary>
        protected int NumWarnings()
        {
            int nscf = 0;
            string warning = Utility.ConvertObjectToResString(ErrorCodes.WARNING);
            foreach (BSCheck aBSC in m_Checks)
            {
                if (aBSC.Log.Result == warning)
                    nscf++;
            }

            return nscf;
        }

        private void LogLinkClicked(Object sender, EventArgs e)
        {
            ViewLogFile();
        }

        /// <summary>
        /// Looks up the clicked check's help keyword by its Action and opens that help page; any
        /// error from the help call is ignored.
        /// </summary>
        private void MessageLinkClicked(Object sender, MessageLinkClickedEventArgs e)
        {
            string action = e.Action;

            string foreignKeyword = m_HelpKeywords[action] as string;
            if (foreignKeyword != string.Empty)
            {
                try
                {
                    HelpManager.Instance.ShowHtmlHelp(foreignKeyword);
                }
                catch (Exception)
                {
                }
            }
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            m_CheckView.PrintTree();
        }

        private void btnReTest_Click(object sender, EventArgs e)
        {
            Recheck();
        }

        private void btnViewLog_Click(object sender, EventArgs e)
        {
            ViewLogFile();
        }

        /// <summary>
        /// A HELP_PreCheck value that is blank after trimming falls back to the default diagnostics
        /// page.
        /// </summary>
        private void lnkWhatArePrechecks_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string keyword = Arguments.Instance.GetValue("BOOTSTRAP", "HELP_PreCheck").Trim();
            if (keyword.Length < 1)
                keyword = "HELPID_WhatDiagnostics.htm";
            HelpManager.Instance.ShowHtmlHelp(keyword);
        }

        private void lnkPrepare_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string keyword = "HELPID_PrepareSystem.htm";
            HelpManager.Instance.ShowHtmlHelp(keyword);
        }


        private void lnkDocumentation_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ShowLink("DOCUMENT_LINK");
        }

        private void pctLink1_Click(object sender, EventArgs e)
        {
            ShowLink("DOCUMENT_LINK");
        }

        private void lnkSupport_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ShowLink("SUPPORT_LINK");
        }

        private void pctLink2_Click(object sender, EventArgs e)
        {
            ShowLink("DOCUMENT_LINK");
        }

        private void m_sytemRequireLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ShowLink("SYSTEMREQUIRE_LINK");
        }
 
        /// <summary>
        /// Cancel is disabled as well, so while checks run the button cannot end the session.
        /// </summary>
        private void DisableUserButtons()
        {
            btnViewLog.Enabled = false;

            btnPrint.Enabled = false;
            btnReTest.Enabled = false;
            btnHelp.Enabled = false;
            CancelBtn.Enabled = false;
        }
        private void EnableUserButtons()
        {
            btnViewLog.Enabled = true;

            btnPrint.Enabled = true;
            btnReTest.Enabled = true;
            btnHelp.Enabled = true;
            CancelBtn.Enabled = true;
        }
        /// <summary>
        /// An empty SETUP value does nothing. A value starting with HTTP, in any letter case, is
        /// used as is; any other value is joined to UILANGFOLDER, e.g. "lang" and "guide.htm" give
        /// "lang\guide.htm". Either way the result is passed to explorer in quotes.
        /// </summary>
        private void ShowLink(string sLink)
        {
           
            string linkPath = Arguments.Instance.GetValue("SETUP", sLink);
       
            if (linkPath.Length == 0)
                return;

            string folder = Arguments.Instance.GetValue(string.Empty, "UILANGFOLDER");
          
            // Show link via Explorer.
            if (linkPath.ToUpper().StartsWith("HTTP"))
            {
                folder = linkPath;
            }
            else
            {
                folder = Path.Combine(folder, linkPath);
            }

            ProcessStartInfo psi = new ProcessStartInfo("explorer", "\"" + folder + "\"");
            System.Diagnostics.Process.Start(psi);
        }

        /// <summary>
        /// HelpBaseKeyword receives the diagnostics page name, and its result is opened as HTML
        /// help.
        /// </summary>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            HelpManager.Instance.ShowHtmlHelp(HelpManager.Instance.HelpBaseKeyword("HELPID_DiagnosticTool.htm"));
        }

    }
}
