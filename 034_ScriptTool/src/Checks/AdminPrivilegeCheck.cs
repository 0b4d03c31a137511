/*
 * Checks whether the process runs under an administrator account and names that account in the
 * message. Lacking the role fails the check only when the [SETUP] setting asks for it; otherwise
 * the check passes, with a message saying the role is missing.
 */
using System.Security.Principal;
using TalnoVel;

namespace ScriptTool
{
    /// <summary>
    /// With [SETUP] SETUP_REQUIRES_ADMIN_PRIV=yes, the user running the setup is an administrator.
    /// </summary>
    public class AdminPrivilegeCheck : BSCheck
    {
        public AdminPrivilegeCheck()
        {
            Action = Resources.GetString("AdminPrivilegeCheck");
        }

        protected override ErrorCodes DoCheck()
        {
            WindowsIdentity user = WindowsIdentity.GetCurrent();
            bool admin = new WindowsPrincipal(user).IsInRole(WindowsBuiltInRole.Administrator);
            // The setting counts as set when "yes" appears anywhere in it, in any case, so "Yes"
            // or "yes please" both make the role required.
            bool required = Arguments.Instance.GetValue(IniUtil.Section.SETUP, IniUtil.Keyword.SETUP_REQUIRES_ADMIN_PRIV).ToLower().IndexOf("yes") > -1;

            if (admin)
            {
                Message = string.Format(Resources.GetString("AdminFound"), user.Name);
                return ErrorCodes.SUCCESSFUL;
            }
            Message = string.Format(Resources.GetString("AdminMissing"), user.Name);
            if (required)
            {
                ToolTip = Resources.GetString("AdminHint");
                return ErrorCodes.FAILURE;
            }
            return ErrorCodes.SUCCESSFUL;
        }
    }
}
