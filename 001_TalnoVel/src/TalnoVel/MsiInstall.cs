namespace TalnoVel
{
	/// <summary>
	/// A Windows Installer package, run through msiexec.
	/// </summary>
	public class MsiInstall : BSInstall
	{
		public MsiInstall(string section)
		{
			RetrieveGeneralParameters(section);
			InstallSetupOperation = SetupOperation.Install;
			PrepareCommandAndArgs(Arguments.Instance.GetValue(section, IniUtil.Keyword.INSTALL_CMD),
				Arguments.Instance.GetValue(section, IniUtil.Keyword.INSTALL_CMD_ARGS));
			IfQuietModeAddBackslashQ();
			EnsureLogFolderExists();
		}
	}

	/// <summary>
	/// A Windows Installer patch, applied through msiexec /p.
	/// </summary>
	public class MspInstall : MsiInstall
	{
		public MspInstall(string section)
			: base(section)
		{
		}
	}

	/// <summary>
	/// A setup program, started with its arguments.
	/// </summary>
	public class ExeInstall : BSInstall
	{
		public ExeInstall(string section)
		{
			RetrieveGeneralParameters(section);
			PrepareCommandAndArgs(Arguments.Instance.GetValue(section, IniUtil.Keyword.INSTALL_CMD),
				Arguments.Instance.GetValue(section, IniUtil.Keyword.INSTALL_CMD_ARGS));
			// The program is started apart from its arguments, so its path needs no quotes (Mono
			// would take them as part of the file name).
			Command = Command.Trim('"');
		}
	}
}
