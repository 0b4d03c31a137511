/*
 * Numbers the dialog steps of the setup interface; RemoteSQL equals RemoteSql, so both names map
 * to 4.
 */
namespace TalnoVel
{
	public enum DiagUI
	{
		Welcome		= 0,
		License		= 1,
		FindPath	= 2,
		Shortcut	= 3,
        RemoteSql   = 4,
		Confirm		= 5,
		Check		= 6,
		Install		= 7,
		Cancel		= 8,
		Error		= 9,
		Finish		= 10,
        Final       = 11,
        // Steps named by the setup front end (ScriptTool)
        Progress    = 12,
        Reboot      = 13,
        Vault       = 14,
        Perm        = 15,
        ui_EULA     = 16,
        ui_Intro    = 17,
        RemoteSQL   = RemoteSql
	}
}
