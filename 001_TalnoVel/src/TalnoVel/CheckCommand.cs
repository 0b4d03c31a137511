using System;
using System.Collections;
using System.Text;
using System.ComponentModel;
using System.Windows.Forms;

namespace TalnoVel
{
    /// <summary>
    /// A collection of checks to be done
    /// </summary>
    public class CheckCommand : BSCommand
    {
        protected ArrayList m_Checks;

        /// <summary>
        /// The style on how we want check the dialog to look,
        /// shared by all check commands.
        /// </summary>
        public static CheckDialogStyle DialogStyle = CheckDialogStyle.WizardFirstStep;


        /// <summary>
        /// The type of operation, display in the dialog.
        /// </summary>
        private string m_operationType = string.Empty;

        /// <summary>
        /// Simple setter proeprty 
        /// </summary>
        protected string OperationType
        {
            set
            {
                m_operationType = value;
            }
        }

        /// <summary>
        /// Constructor for the checks
        /// </summary>
        public CheckCommand(string checkType, string displayname)
        {
            //  Load the list of checks
            m_Checks = ChecksFactory.GetList(checkType);
            // Set the display name for the checks
            DisplayName = displayname;
            OperationType = Utility.ResourceFile.GetString("DiagnosticOperation");
        }


        /// <summary>
        /// Command override that runs the checks, quietly or in the check dialog.
        /// </summary>
        /// <param name="status">status of the current run</param>
        /// <returns>A <see cref="ErrorCodes"/> indicating weither running this command was successful.</returns>
        public override ErrorCodes Run(ErrorCodes status)
        {
            // A run that has already failed skips the checks and keeps the failure.
            if (status == ErrorCodes.FAILURE)
            {
                return status;
            }

            CheckForm cf;
            try
            {
                bool stopPreCheck = false;
                // In quiet mode the checks always run and are logged without a dialog. The dialog
                // is shown only in semi-silent mode when there are errors, or in warning mode when
                // there are warnings or errors. In every other case the incoming status passes
                // through.
                if (Utility.QuietMode())
                {
                    QuietCheck();
                    if (Utility.SemiSilentMode())
                    {
                        if (AnyErrors())
                        {
                            stopPreCheck = true;
                        }
                        else
                        {
                            return status;
                        }
                    }
                    else if (Utility.WarningMode())
                    {
                        if (AnyWarnings() || AnyErrors())
                        {
                            stopPreCheck = true;
                        }
                        else
                        {
                            return status;
                        }
                    }
                    else
                    {
                        return status;
                    }

                    if (stopPreCheck == false)
                    {
                        return status;
                    }
                }


                // If there are any checks run them
                if (m_Checks.Count > 0)
                {
                    cf = new CheckForm();

                    // Get the checks
                    cf.Checks = m_Checks;
                    cf.OperationName = DisplayName;

                    cf.OperationType = m_operationType;
                    cf.DialogStyle = DialogStyle;
                    // Show the Dialog
                    cf.ShowDialog();

                    // Check user hit did hit cancel and not throw an exception
                    if (cf.DialogResult == DialogResult.Cancel && cf.ReturnStatus != ErrorCodes.FAILURE)
                    {
                        status = ErrorCodes.USER_EXITED;
                    }
                    else
                    {
                        status = cf.ReturnStatus;
                    }
                    cf.Close();
                }
            }
            catch (Exception ex)
            {
                ErrorLogItem logItem = new ErrorLogItem();
                // Any exception while showing or running the checks is logged and turned into
                // FAILURE.
                logItem.Title = DisplayName + Utility.ResourceFile.GetString("LOG_Failure");
                logItem.Message = ex.Message;
                LogUtil.Instance.WriteMessage(logItem);
                status = ErrorCodes.FAILURE;
            }

            return status;

        }

        /// <summary>
        /// If any error in the test.
        /// </summary>
        /// <returns></returns>
        protected bool AnyErrors()
        {
            bool foundError = false;
            // Results are compared as localized strings, so they must match the text that
            // QuietCheck stores through the same conversion.
            string statusText = Utility.ConvertObjectToResString(ErrorCodes.FAILURE);

            foreach (BSCheck check in m_Checks)
            {
                if (check.Log.Result == statusText)
                {
                    foundError = true;
                }
            }
            return foundError;
        }

        /// <summary>
        /// If any warning in the test.
        /// </summary>
        /// <returns></returns>
        protected bool AnyWarnings()
        {
            bool foundWarning = false;
            string statusText = Utility.ConvertObjectToResString(ErrorCodes.WARNING);

            foreach (BSCheck check in m_Checks)
            {
                if (check.Log.Result == statusText)
                {
                    foundWarning = true;
                }
            }
            return foundWarning;
        }

        /// <summary>
        /// Quiet mode 
        /// </summary>
        protected void QuietCheck()
        {
            ArrayList checkLogs = new ArrayList();
            foreach (BSCheck check in m_Checks)
            {
                try
                {
                    // The check log is filled in only after Initialize and Result have run. A
                    // check that throws is logged as an exception, marked as failed and left out of checkLogs.
                    check.Log.Name = check.Action;
                    check.Initialize();
                    ErrorCodes retval = check.Result;
                    check.Log.Result = Utility.ConvertObjectToResString(check.Result);
                    check.Log.Message = check.Message;
                    check.Log.Hint = check.ToolTip;
                    checkLogs.Add(check.Log);
                    check.CleanUp();
                }
                catch (Exception ex)
                {
                    ErrorLogItem logItem = new ErrorLogItem();
                    check.Log.Result = Utility.ConvertObjectToResString(ErrorCodes.FAILURE);
                    logItem.Title = Utility.ResourceFile.GetString("Exception");
                    logItem.Message = ex.Message;
                    LogUtil.Instance.WriteMessage(logItem);
                }
            }

            // The check results are written after every check has run, so any exception entries
            // come before them in the log.
            foreach (CheckLogItem logItem in checkLogs)
            {
                LogUtil.Instance.WriteMessage(logItem);
            }
        }
    }
}
