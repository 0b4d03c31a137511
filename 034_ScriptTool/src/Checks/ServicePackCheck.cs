/*
 * Compares the OS service pack with the [SETUP] minimum. A pack that cannot be read is a warning
 * only when a minimum above 0 is set, and passes otherwise.
 */
using TalnoVel;

namespace ScriptTool
{
    /// <summary>
    /// The service pack of the operating system is at least [SETUP] SETUP_MIN_SERVICEPACKMAJOR.
    /// A service pack that cannot be read is a warning.
    /// </summary>
    public class ServicePackCheck : BSCheck
    {
        public ServicePackCheck()
        {
            Action = Resources.GetString("ServicePackCheck");
        }

        protected override ErrorCodes DoCheck()
        {
            int minimum = CheckValues.Number(IniUtil.Keyword.SETUP_MIN_SERVICEPACKMAJOR);
            ServicePack servicePack = OperatingSystemInfo.GetOSServicePack();
            if (servicePack == ServicePack.UNKNOWN)
            {
                Message = Resources.GetString("ServicePackUnknown");
                ToolTip = Resources.GetString("ServicePackHint");
                // With no minimum, the unknown pack still passes but keeps its message and hint.
                return minimum > 0 ? ErrorCodes.WARNING : ErrorCodes.SUCCESSFUL;
            }
            // The enum's numeric value is what gets compared with the minimum and shown in the
            // messages.
            if ((int)servicePack < minimum)
            {
                Message = string.Format(Resources.GetString("ServicePackTooOld"), (int)servicePack, minimum);
                ToolTip = Resources.GetString("ServicePackHint");
                return ErrorCodes.FAILURE;
            }
            Message = string.Format(Resources.GetString("ServicePackFound"), (int)servicePack);
            return ErrorCodes.SUCCESSFUL;
        }
    }
}
