/*
 * Install progress and check states, numbered 0 through 6.
 */
namespace TalnoVel
{
	public enum InstallStatus
	{
		INSTALLING		= 0,
        SUCCESSFUL		= 1,
		FAILURE			= 2,
        NOTINSTALLED    = 3,
        STARTING        = 4,
		CHECKED			= 5,
		UNCHECKED		= 6
	}
}
