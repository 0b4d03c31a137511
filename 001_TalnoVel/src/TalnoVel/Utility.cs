using System;
using System.IO;
using System.Windows.Forms;

namespace TalnoVel
{
	/// <summary>
	/// Shared helpers of the setup framework: the string resources, the run modes taken from the
	/// arguments, and the paths and command line of this program.
	/// </summary>
	public class Utility
	{
		private Utility()
		{
		}

		/// <summary>
		/// The TalnoVel.Resource strings, shared with the log items.
		/// </summary>
		public static ResourceUtil ResourceFile
		{
			get { return ErrorLogItem.ResourceFile; }
			set { ErrorLogItem.ResourceFile = value; }
		}

		/// <summary>
		/// The localized text of a value, such as an ErrorCodes member, looked up by its name.
		/// </summary>
		public static string ConvertObjectToResString(object value)
		{
			return ResourceFile.GetString(value.ToString());
		}

		/// <summary>
		/// Logs the exception and, unless the run is quiet, shows its message.
		/// </summary>
		public static void ShowExceptionMessage(Exception exception, string title)
		{
			LogUtil.Instance.WriteMessage(new ErrorLogItem(exception));
			if (!QuietMode())
			{
				MessageBox.Show(exception.Message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// PASSIVE=yes: dialogs show progress but need no answer.
		/// </summary>
		public static bool PassiveMode()
		{
			return IsYes(Arguments.Instance.GetValue(string.Empty, IniUtil.Keyword.PASSIVE));
		}

		/// <summary>
		/// QUIET=yes: no dialog at all, checks and installs run unattended.
		/// </summary>
		public static bool QuietMode()
		{
			return IsYes(Arguments.Instance.GetValue(string.Empty, IniUtil.Keyword.QUIET));
		}

		/// <summary>
		/// [SETUP] SETUP_UI_MODE=semisilent: a quiet run still shows the checks when one fails.
		/// </summary>
		public static bool SemiSilentMode()
		{
			return UIMode() == "semisilent";
		}

		/// <summary>
		/// [SETUP] SETUP_UI_MODE=warning: a quiet run still shows the checks on a warning or failure.
		/// </summary>
		public static bool WarningMode()
		{
			return UIMode() == "warning";
		}

		private static string UIMode()
		{
			return Arguments.Instance.GetValue(IniUtil.Section.SETUP, IniUtil.Keyword.SETUP_UI_MODE).Trim().ToLower();
		}

		private static bool IsYes(string value)
		{
			return value.ToLower().IndexOf("yes") > -1;
		}

		/// <summary>
		/// The folder of this program, without a trailing separator.
		/// </summary>
		public static string ExecutablePath()
		{
			return Path.GetDirectoryName(Application.ExecutablePath);
		}

		/// <summary>
		/// The full path of this program, quoted, as a restart command starts it.
		/// </summary>
		public static string GetExe()
		{
			return "\"" + Application.ExecutablePath + "\"";
		}

		/// <summary>
		/// The arguments this program was started with, each after a space.
		/// </summary>
		public static string GetEnv()
		{
			return Arguments.Instance.CreateCmdLineString();
		}

		/// <summary>
		/// A file of the given name in the temporary folder.
		/// </summary>
		public static string CreateTempFileName(string filename)
		{
			return Path.Combine(Path.GetTempPath(), filename);
		}

		/// <summary>
		/// Sets IISWEBSITEID to the default web site (1) when no argument, registry value or INI
		/// entry gives one.
		/// </summary>
		public static string GetIISWEBSITEID()
		{
			string id = Arguments.Instance.GetValue(string.Empty, IniUtil.Keyword.IISWEBSITEID);
			if (id == string.Empty)
			{
				id = "1";
				Arguments.Instance.SetValue(IniUtil.Keyword.IISWEBSITEID, id);
			}
			return id;
		}

		/// <summary>
		/// EDM_CMD_ENCRYPTED_ARGS holds installer arguments hidden from a reader. Their decoder is
		/// not part of this source, so nothing is decoded and no hidden argument is passed on.
		/// </summary>
		public static string decode(string encoded)
		{
			return string.Empty;
		}
	}
}
