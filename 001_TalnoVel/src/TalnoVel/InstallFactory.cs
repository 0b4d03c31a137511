using System;
using System.Collections;
using System.IO;

namespace TalnoVel
{
	/// <summary>
	/// Builds the components to install: one per section of the setup INI file that names an
	/// INSTALL_CMD, in the order of the file.
	/// </summary>
	public class InstallFactory
	{
		private InstallFactory()
		{
		}

		public static ArrayList GetList()
		{
			ArrayList installs = new ArrayList();
			foreach (string section in IniFile.Instance.ReadSectorNames())
			{
				if (section.Length > 0 && Arguments.Instance.GetValue(section, IniUtil.Keyword.INSTALL_CMD) != string.Empty)
				{
					installs.Add(CreateInstallation(section));
				}
			}
			return installs;
		}

		/// <summary>
		/// The component of an INI section: a Windows Installer package, a patch or a program,
		/// after the extension of its INSTALL_CMD.
		/// </summary>
		public static BSInstall CreateInstallation(string section)
		{
			string cmd = Arguments.Instance.GetValue(section, IniUtil.Keyword.INSTALL_CMD);
			BSInstall install;
			switch (Path.GetExtension(cmd).ToLower())
			{
				case ".msi":
					install = new MsiInstall(section);
					break;
				case ".msp":
					install = new MspInstall(section);
					break;
				default:
					install = new ExeInstall(section);
					break;
			}

			// EDM_FORCE_REBOOT=yes: a restart follows even a clean exit; EDM_DELAYREBOOT=no: the
			// restart is not left to the end of the setup.
			install.ForceReboot = Arguments.Instance.GetValue(section, IniUtil.Keyword.EDM_FORCE_REBOOT).ToLower().IndexOf("yes") > -1;
			string delay = Arguments.Instance.GetValue(section, IniUtil.Keyword.EDM_DELAYREBOOT);
			if (delay.Length > 0)
			{
				install.DelayReboot = delay.ToLower().IndexOf("yes") > -1;
			}
			return install;
		}
	}
}
