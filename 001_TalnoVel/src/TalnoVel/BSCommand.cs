using Microsoft.Win32;			

namespace TalnoVel
{
    #region Command Classes
    /**********************
      *   BSCommands   *
      *                      *
      *  - handles all actions for the framework operations             *
      *  - is the framework  business logic   *
      *                                          *
      **********************/
    public abstract class BSCommand
    {
        protected BSCommand() { }

        //***********************
        //    BSCommand Base class
        //  The base for all command classes 
        //  Its not expected that all commands need all members, but rather that 
        //  this is a balancing act to reduce the need for implementation abstraction and 
        //  have something that fits all needs
        //*******************
        #region Members
        //**********************
        // Accessors (properties)
        //**********************
        private string m_DisplayName = string.Empty;
        /// <summary>
        /// Defaults to setup.exe and delays the reboot unless a command changes these.
        /// </summary>
        private string m_RebootExe = "setup.exe";
        private bool m_DelayReboot = true;
        /// <summary>
        /// Each command starts in CHECKING until its Run result is recorded by the caller.
        /// </summary>
        private ErrorCodes m_Status = ErrorCodes.CHECKING;
        public string DisplayName 
        {
            get { return m_DisplayName; }
            set { m_DisplayName = value; }
        }

        public string RebootExe
        {
            get { return m_RebootExe; }
            set { m_RebootExe = value; }
        }

        public bool DelayReboot
        {
            get { return m_DelayReboot; }
            set { m_DelayReboot = value; }
        }

        public ErrorCodes Status
        {
            get { return m_Status; }
            set { m_Status = value; }
        }
        #endregion //Members

        //************
        // BSCommand Interface
        //*******************
        #region BSCommand Interface
        abstract public ErrorCodes Run(ErrorCodes status);
        #endregion //BSCommand Interface
    }

    public class DetermineServerCommand: BSCommand
    {
        public DetermineServerCommand(string displayname)
        {
            this.DisplayName = displayname;
        }

        #region BSCommand Interface
        /// <summary>
        /// Returns the status passed in unless no web server is detected, in which case it returns
        /// SUCCESSFUL or FAILURE.
        /// </summary>
        public override ErrorCodes Run(ErrorCodes status)
        {
            IISVer ver = OperatingSystemInfo.GetIISVersion();
            if (ver == IISVer.NO_IIS)
            {
                // Prompt if user wants to install on IIS server
                if (!Utility.PassiveMode())
                {
                    IISServerQuestionForm form = new IISServerQuestionForm();
                    // Only an explicit Yes continues; closing the form or any other result counts
                    // as FAILURE.
                    if (form.ShowDialog() == System.Windows.Forms.DialogResult.Yes)
                    {
                        status = ErrorCodes.SUCCESSFUL;
                    }
                    else
                    {
                        status = ErrorCodes.FAILURE;
                    }
                }
                else
                {
                    // In passive mode no dialog is shown and setup proceeds as if the user had
                    // agreed to install without a server.
                    status = ErrorCodes.SUCCESSFUL;
                }
            }
            // When a server is found, the incoming status is returned unchanged, so this step only
            // overrides the flow's result when no server is present.
            return status;
        }
        #endregion
    }
    #endregion // command classes
};
