/*
 * Fails first when the installed IIS version is not accepted, then when the port setting is not a
 * whole number from 1 to 65535; otherwise reports the IIS version, the site name and the port. The
 * site name is only placed in the message.
 */
using TalnoVel;

namespace ScriptTool
{
    /// <summary>
    /// IIS 5 or later serves web sites here, and IISPORTNUMBER is a port the web site
    /// IISWEBSITENAME can take.
    /// </summary>
    public class IISWebSiteCheck : BSCheck
    {
        public IISWebSiteCheck()
        {
            Action = Resources.GetString("IISWebSiteCheck");
        }

        protected override ErrorCodes DoCheck()
        {
            string site = Arguments.Instance.GetValue(string.Empty, IniUtil.Keyword.IISWEBSITENAME);
            string port = Arguments.Instance.GetValue(string.Empty, IniUtil.Keyword.IISPORTNUMBER);

            if (!OperatingSystemInfo.IsIISValidVersion())
            {
                Message = string.Format(Resources.GetString("IISNotFound"), OperatingSystemInfo.GetIISVersion());
                ToolTip = Resources.GetString("IISHint");
                return ErrorCodes.FAILURE;
            }

            int number;
            // "8080" passes, while "0", "70000", "" or "80a" fail, and the raw text is shown in
            // the message.
            if (!int.TryParse(port, out number) || number < 1 || number > 65535)
            {
                Message = string.Format(Resources.GetString("IISPortInvalid"), port);
                return ErrorCodes.FAILURE;
            }

            Message = string.Format(Resources.GetString("IISWebSiteFound"), OperatingSystemInfo.GetIISVersion(), site, number);
            return ErrorCodes.SUCCESSFUL;
        }
    }
}
