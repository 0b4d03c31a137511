namespace TalnoVel
{
    public enum ErrorCodes
    {
        /// <summary>
        /// The standard codes use Windows Installer exit values.
        /// </summary>
        NOT_APPLICABLE              = 1626, // Function could not be executed.
        SUCCESSFUL                  = 0,    // Action completed.
        USER_EXITED                 = 1602, // User cancelled the installation.
        FAILURE                     = 1603, // Fatal error during installation.
        REBOOT_INITIATED            = 1641, // The installer has started a reboot. This error code is not available on Windows Installer version 1.0.
        REBOOT_REQUIRED             = 3010, // A reboot is required to complete the install. This does not include installs where the ForceReboot action is run. Note that this error will not be available until version 1.1 of the Windows Installer.
        /* Custom Error Codes -- defintions must not overlap with MSFT */
        WARNING                     = 1698, // warning occurs
        /// <summary>
        /// Custom codes must stay out of the installer's range.
        /// </summary>
        CHECKING                    = 1699, // Some Checking Item is in checking statement
        /// <summary>
        /// NEXT is 1, so anything testing only for zero treats it as a non-success.
        /// </summary>
        NEXT                        = 1,    // When press [Next] button during, the message will be send
        BACK                        = 1001, // When press [Back] button during, the message will be send
        CANCEL                      = 1003, // when press [Cancel]. exit checks.
        /* Names used by the setup front end (ScriptTool) */
        eSuccess                    = SUCCESSFUL,
        ERROR_INSTALL_USEREXIT      = USER_EXITED
    } // ErrorCodes
} // TalnoVel
