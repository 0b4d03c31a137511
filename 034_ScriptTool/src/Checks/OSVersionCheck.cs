/*
 * Compares the running OS version with the minimum major.minor read from [SETUP]. Only when major
 * and minor match exactly does it also compare the installed service pack major number. A failure
 * names the running version, the required version and the required pack.
 */
using System;
using TalnoVel;

namespace ScriptTool
{
    /// <summary>
    /// The operating system is at least [SETUP] SETUP_OSMAJVER.SETUP_OSMINVER, and on that very
    /// version has service pack SETUP_SERVICEPACKMAJOR or later.
    /// </summary>
    public class OSVersionCheck : BSCheck
    {
        public OSVersionCheck()
        {
            Action = Resources.GetString("OSVersionCheck");
        }

        protected override ErrorCodes DoCheck()
        {
            Version os = Environment.OSVersion.Version;
            int major = CheckValues.Number(IniUtil.Keyword.SETUP_OSMAJVER);
            int minor = CheckValues.Number(IniUtil.Keyword.SETUP_OSMINVER);
            int servicePack = CheckValues.Number(IniUtil.Keyword.SETUP_SERVICEPACKMAJOR);
            int installedPack = OperatingSystemInfo.GetInstance().ServicePackMajorVersion;

            // Take a minimum of 5.1 SP 2. OS 6.0 passes on its major, 5.2 passes on its minor, 5.1
            // with SP 1 fails, and 5.0 fails whatever its pack. Unset or non-numeric settings read
            // as 0, so 0.0 SP 0 lets any OS with a major above 0 pass.
            bool newEnough = os.Major > major
                || (os.Major == major && (os.Minor > minor || (os.Minor == minor && installedPack >= servicePack)));
            if (newEnough)
            {
                Message = string.Format(Resources.GetString("OSVersionFound"), Environment.OSVersion.VersionString);
                return ErrorCodes.SUCCESSFUL;
            }

            Message = string.Format(Resources.GetString("OSVersionTooOld"), Environment.OSVersion.VersionString,
                major + "." + minor, servicePack);
            ToolTip = Resources.GetString("OSVersionHint");
            return ErrorCodes.FAILURE;
        }
    }
}
