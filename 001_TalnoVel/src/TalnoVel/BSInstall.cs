using System;
using System.Collections;
using System.Text.RegularExpressions;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using Microsoft.Win32;

namespace TalnoVel
{
	/// <summary>
	/// Install log item
	/// </summary>
	public class InstallLogItem
	{
		public string Name {
			get { return m_Name; }
			set { m_Name = value; }
		}
		public string Command {
			get { return m_command; }
			set { m_command = value; }
		}

		public string Arguments {
			get { return m_arguments; }
			set { m_arguments = value; }
		}

		public string Result {
			get { return m_result; }
			set { m_result = value; }
		}
#region Private Attributes
		private string m_Name = string.Empty;
		private string m_command = string.Empty;
		private string m_arguments = string.Empty;
		private string m_result = string.Empty;
#endregion
	}

	/// <summary>
	///  Base class for installing all different kind of components.
	///  All components install program will be derived from this class
	/// </summary>
	public abstract class BSInstall
	{
		public enum SetupType
		{			
			UpdateNet = 1,
			UpdateMSI = 2,
			MCAD = 3,
			MSDE = 4,
			DWFView = 5,
			DWFCompose = 6,
			ASPFilter = 7,
			RegularMsi = 8,
			RegularMsp = 9,
			RegularExe = 10,
			CheckProdCode = 11,
			NetLang = 12,
			Net=13,
		};

		public enum SetupOperation
		{
			Install = 0,
			Reinstall = 1,
			Uninstall = 2,
		}

		public enum OSType
		{
			Win32 = 1,
			Win64 = 2,
			TabletPC = 3,
			All = 4,
		}

		public short OptionInstall;

		public ProcessWindowStyle ProcWndStyle;

		public bool ForceReboot;

		public int ExitCode;

        public string EncryptedArgs;

		public string FromCommandShows
		{
			get {  return m_fromcmdShows; }
			set { m_fromcmdShows = value; }
		}

		public string FromCommandRootDir
		{
			get { return m_fromcmdRootDir; }
			set { m_fromcmdRootDir = value; }
		}

		public string IdentityExe
		{
			get { return m_identityExe; }
			set { m_identityExe = value; }
		}

		public string RootDir
		{
			get {  return m_rootdir; }
			set { m_rootdir = value; }
		}

		public string PatchList
		{
			get { return m_patchlist; }
			set { m_patchlist = value; }
		}

		public ArrayList AsterisksOutList
		{
			get { return m_AsterisksOut; }
			set { m_AsterisksOut = value; }
		}

		public InstallLogItem Log
		{
			get { return m_log; }
		}

		// The setup type see enum SetupType 
		public SetupType InstallSetupType;

		// The setup operation,see enum SetupOperation
		public SetupOperation InstallSetupOperation;

		// Indicating the success of the failure can be igored or not 
		public bool IgnoreFailure;

        // The minimal version 
        public string MinimalVersion;

		// The operating system will not be installed on 
		public OS ExceptOS;

		// Delay the reboot after installing,
		public bool DelayReboot = true;

		// The actual command
		public string Command = string.Empty;

		// Command line arguments
		public string Args = string.Empty;

		// The display name of the product need to be installed. Reouiqred by error logging
		public string DisplayName = string.Empty;

		// The product code of the MSI product that gets installed. This claue is to assist checking if already have
		// such product. If not empty, it is a list of product codes of multple MSIs.
		public string ProductCodes = string.Empty;

		private string InstallPlatform;

		private string m_rootdir = string.Empty;	// 'ROOTDIR' related to 'EDM_ROOTDIR'

		private string m_patchlist = string.Empty; // related to 'HF_INFO=' in the VMF

		private string m_identityExe = string.Empty;

		private string m_fromcmdShows = string.Empty; // the commandline arg 'show' inherted from the installer

		private string m_fromcmdRootDir = string.Empty; // the commandline arg 'rootdir' inherited from the installer

		/// <summary>Set to <c>false</c> to exit the loop that started a process.</summary>
		private bool m_testloop = true;

		private ArrayList m_AsterisksOut = new ArrayList();

		private InstallLogItem m_log = new InstallLogItem();

		private static Hashtable OSTable;

		protected void RetrieveGeneralParameters(string section)
		{	
			DisplayName = Arguments.Instance.GetValue(section, "PRODUCT_NAME");
			ProductCodes = Arguments.Instance.GetValue(section, "INSTALL_PRODUCT_CODE");
			EncryptedArgs = Utility.decode(Arguments.Instance.GetValue(section, "EDM_CMD_ENCRYPTED_ARGS"));
			ExceptOS = ExceptOSFromId(Arguments.Instance.GetValue(section, "EDM_OS_EXCEPT"));

			MinimalVersion = Arguments.Instance.GetValue(section, "INSTALL_MINIMAL_VERSION");

			InstallPlatform = Arguments.Instance.GetValue(section, "INSTALL_PLATFORM");
			InstallPlatform = InstallPlatform.ToUpper();

			string tempString = Arguments.Instance.GetValue(section, "INSTALL_IGNORE_FAILURE");
			// Any value containing "yes" turns it on, whatever the case, for example "YES" or
			// "yes-please".
			if (tempString.ToLower().IndexOf("yes") > -1)
				IgnoreFailure = true;
			else
				IgnoreFailure = false;

			// The ProcessWindowStyle

			tempString = Arguments.Instance.GetValue(section, "EDM_ProcessWindowStyle");
			// A value of one character or less leaves the window style as it was.
			if (tempString.Length > 1)
			{
                switch (tempString.ToLower())
				{
					case "hidden":
						ProcWndStyle = ProcessWindowStyle.Hidden;
						break;
                    case "maximized":
						ProcWndStyle = ProcessWindowStyle.Maximized;
						break;
                    case "minimized":
						ProcWndStyle = ProcessWindowStyle.Minimized;
						break;
                    default:
                        break;
				}
			}

			// The option install

			tempString = Arguments.Instance.GetValue(section, "OPTION_INSTALL");
			
			// This is a substring test, checked in order, so a value holding both "1" and "2" ends
			// as 2. With neither, OptionInstall keeps its earlier value.
			if (tempString.ToLower().IndexOf("1") > -1)
				OptionInstall = 1;
			if (tempString.ToLower().IndexOf("2") > -1)
				OptionInstall = 2;

			// The root dir (record the value, and can check its state afterwards)
			
			RootDir = Arguments.Instance.GetValue(section, "EDM_ROOTDIR");
					
			// The patches info

			PatchList = Arguments.Instance.GetValue(section, "HF_INFO");

			// The install cmd

			string tempCmd = Arguments.Instance.GetValue(section, "INSTALL_CMD");
			
			if (tempCmd != string.Empty)
			{				
				FileInfo tempfileInfo = new FileInfo(tempCmd.ToLower());
				// The path is lower-cased, so ".MSI" matches as well. INSTALL_UPGRADE below
				// overrides the type taken from the extension when it matches a case.
				switch (tempfileInfo.Extension)
				{
					case ".msi":			
						InstallSetupType = SetupType.RegularMsi;
						break;
					case ".msp":
						InstallSetupType = SetupType.RegularMsp;
						break;									
					case ".exe":
						InstallSetupType = SetupType.RegularExe;
						break;
					default:
						break;
				}
			}

			// The install_upgrade
			
			string tempUpdateType = Arguments.Instance.GetValue(section, "INSTALL_UPGRADE");
	
			switch(tempUpdateType.ToLower())
			{
				case "aspfilter":
					InstallSetupType = SetupType.ASPFilter;
					break;
				case "dwfview":
					InstallSetupType = SetupType.DWFView;
					break;
				case "mcad":
					InstallSetupType = SetupType.MCAD;
					break;
				case "msde":
					InstallSetupType = SetupType.MSDE;
					break;
				case "msi":
					InstallSetupType = SetupType.UpdateMSI;
					break;
                case ".net":
                    InstallSetupType = SetupType.Net;
                    break;
				case "upgrade.net":
					InstallSetupType = SetupType.UpdateNet;
					break;
				case ".netlang":
					InstallSetupType = SetupType.NetLang;
					break;
				case "exe":
					InstallSetupType = SetupType.RegularExe;
					break;
				case "msp":
					InstallSetupType = SetupType.RegularMsp;
					break;
				case "checkprodcode":
					InstallSetupType = SetupType.CheckProdCode;
					break;
				default:
					break;
			}

			// Identity Exe. This is for certain type of components, such as GPL1.0, upon which,
			// the EDM.exe get installed.

			tempString = Arguments.Instance.GetValue(section, "REGISTRY").Trim();
			if (tempString.Length > 0)
			{
				try
				{	
					RegistryKey rk = Registry.LocalMachine.OpenSubKey(tempString);					
					if (rk != null)
					{
						string regName = Arguments.Instance.GetValue(section, "REGISTRY_NAME");
						if (regName.Length > 0)
						{
							// The result is not used. GetValue returns null for a missing name,
							// and ToString then throws, which the empty catch absorbs, leaving
							// IdentityExe unset.
							rk.GetValueNames();

							string tempdir = rk.GetValue(regName.Trim()).ToString();
							string tempexe = Arguments.Instance.GetValue(section, "IDENTITY_EXE");
							
							if (tempdir.EndsWith(@"\"))
								tempdir += tempexe;
							else 
								tempdir = tempdir + @"\" + tempexe;
							
							IdentityExe = tempdir;
						}
					}

					// If rk is null this throws, and the empty catch swallows it.
					rk.Close();
				}
				catch 
				{}
			}
			

			// Containment test, not equality: any section whose upper-cased name is a substring of
			// "VAULTSHOWS" matches, e.g. "SHOWS" or "VAULT". An empty section name also matches,
			// since IndexOf of an empty string returns 0.
			if ("VAULTSHOWS".IndexOf(section.ToUpper()) > -1)
			{
				FromCommandShows = Arguments.Instance.GetValue(null, "VAULTSHOWS");
				if (RootDir.Length < 1 && Arguments.Instance.GetValue(null, "VAULTROOTDIR").Length > 0)
					RootDir = "ROOTDIR";
			}
		}

		protected void EnsureLogFolderExists()
		{
			try 
			{
				bool bFound = false;
				// Tokens are either a quoted string, quotes included, or a run of non-spaces. The
				// regex also yields empty matches, which the loop skips.
				Regex regex = new Regex("(\"[^\"]*\")|(\\S*)");
				MatchCollection matches = regex.Matches(Args);
				foreach (Match m in matches)
				{
					if (m.Value != string.Empty)
					{
						if (!bFound)
						{
							// Once "/l" or "/l*v" has been seen, every later token is taken as a
							// log path, and its folder is created.
							bFound = m.Value.ToLower() == "/l*v" || m.Value.ToLower() == "/l";
						}
						else
						{
							// the log file name and path
							FileInfo fi = new FileInfo(m.Value.Trim("\"".ToCharArray()));
							// the log file directory name
							DirectoryInfo di = new DirectoryInfo(fi.DirectoryName);
							// make sure the directory exists
							if (!di.Exists)
							{
								di.Create();
							}
						}
					}
				}
			}
			catch(Exception)
			{
			}
		}

		protected void IfQuietModeAddBackslashQ()
		{
			if (Utility.QuietMode())
			{
				bool bFound = false;
				int pos = Args.IndexOf("/q");
				if (pos != -1)
				{
					int spaceindex = Args.IndexOf(" ", pos);
					if (spaceindex != -1)
					{
						// Replace swaps every occurrence of the option text starting at "/q", for
						// example "/qb", not only this one. If "/q" is the last token, with no
						// space after it, a second " /q" is appended.
						Args = Args.Replace(Args.Substring(pos, spaceindex-pos), " /q");
						bFound = true;
					}
				}

				if (!bFound)
				{
					Args = Args + " /q";
				}
			}
		}

		#region Private Methods


		/// <summary>
		/// The table is built once, on first use, and shared by all instances. An empty or unknown
		/// id maps to OS.Undefined.
		/// </summary>
		private OS ExceptOSFromId(string id)
		{
			if (OSTable == null)
			{
				OSTable = new Hashtable();
				OSTable.Add("win95", OS.Win95);
				OSTable.Add("win98", OS.Win98);
				OSTable.Add("win98se", OS.Win98Se);
				OSTable.Add("winme", OS.WinMe);
				OSTable.Add("winnt3_51", OS.WinNT3_51);
				OSTable.Add("winnt4", OS.WinNT4_0);
				OSTable.Add("winxp", OS.WinXP);
				OSTable.Add("win2000", OS.Win2000);
				OSTable.Add("win2003",OS.Win2003);
			}

			if (id != string.Empty)
				if (OSTable.ContainsKey(id.ToLower()))
					return (OS) OSTable[id.ToLower()];
				else
					return OS.Undefined;
			else 
				return OS.Undefined;
		}

		/// <summary>
		/// Always returns four parts. A part that is missing or not numeric leaves that part and
		/// every later one at 0. For example, "3.1" becomes {3,1,0,0}, and "1.x.5.2" becomes
		/// {1,0,0,0}.
		/// </summary>
		private int[] GetVersion(string version)
		{
			string[] ss = version.Split('.');
			int[] versions = new int[4];

			try 
			{
				for (int i = 0; i < 4; i ++)
					versions[i] = Convert.ToInt32(ss[i]);
			}
			catch (Exception)
			{
			}
			
			return versions;
		}

		private bool UpdateDotNet(string version)
		{
			int[] requiredVersion = GetVersion(version);

			string directory = @"v" + requiredVersion[0] + "." + requiredVersion[1]+"." + requiredVersion[2]; 
			StringBuilder buffer = new StringBuilder(256);
			MsiWrapper.GetWindowsDirectory(buffer, 256);

			string native = buffer.ToString() + @"\Microsoft.NET\Framework\";
			native = native + directory + @"\System.dll";
			
			bool need = false;
			
			try 
			{
				FileVersionInfo fileInfo = FileVersionInfo.GetVersionInfo(native);	
				int[] nativeVersion = GetVersion(fileInfo.FileVersion);	
				// The parts are compared in order, as a version. Required 4.0.30319.1 against
				// installed 4.8.4084.0 gives false, because minor 8 > 0.
				need = nativeVersion[0] < requiredVersion[0] ||
					(nativeVersion[0] == requiredVersion[0] && (nativeVersion[1] < requiredVersion[1] ||
					(nativeVersion[1] == requiredVersion[1] && (nativeVersion[2] < requiredVersion[2] ||
					(nativeVersion[2] == requiredVersion[2] && nativeVersion[3] < requiredVersion[3])))));
			}
			catch
			{}

			return need;
		}

		private bool UpdateMsiEngine(string version)
		{
			StringBuilder buffer = new StringBuilder(256);
			MsiWrapper.GetSystemDirectory(buffer, buffer.Capacity);						
			buffer.Append(@"\msi.dll");

			int[] requiredVersion = GetVersion(version);

			FileVersionInfo fileInfo = FileVersionInfo.GetVersionInfo(buffer.ToString());
			
			// The parts are compared in order, as a version. Required 3.1.4000 against installed
			// 4.0.6000 gives false, because major 4 > 3.
			return fileInfo.FileMajorPart < requiredVersion[0] ||
				(fileInfo.FileMajorPart == requiredVersion[0] && (fileInfo.FileMinorPart < requiredVersion[1] ||
				(fileInfo.FileMinorPart == requiredVersion[1] && fileInfo.FileBuildPart < requiredVersion[2])));
			
		}

        private bool NeedUpdateExe(string version, string exefile)
        {
            // If there is no identity exe, or the file does not exist, the update is always
            // needed.
            if (exefile.Length < 1)
                return true;

            if (!File.Exists(exefile))
                return true;

            int[] requiredVersion = GetVersion(version);

            FileVersionInfo fileInfo = FileVersionInfo.GetVersionInfo(exefile);

            // The parts are compared in order, so an exe whose version equals the required one
            // does not need an update.
            return fileInfo.FileMajorPart < requiredVersion[0] ||
                   (fileInfo.FileMajorPart == requiredVersion[0] && (fileInfo.FileMinorPart < requiredVersion[1] ||
                   (fileInfo.FileMinorPart == requiredVersion[1] && (fileInfo.FileBuildPart < requiredVersion[2] ||
                   (fileInfo.FileBuildPart == requiredVersion[2] && fileInfo.FilePrivatePart < requiredVersion[3])))));
        }

		private void p_Exited(object sender, EventArgs e)
		{
			m_testloop = false;
		}
		
		#endregion		

		#region Public Methods

		/// <summary>
		///  Check if this component install program should be executed
		/// </summary>		
		/// <returns> return true if this install program should be executed, otherwise returns false</returns>		
		public virtual bool Check()
		{
			// Check() returns false to skip the component. Each rule below is a reason not to
			// install: the product or patch is already present, the installed version is already
			// new enough, or the OS or platform does not match.
			if (Command == string.Empty)
				return false;

			if (InstallSetupType == SetupType.Net || InstallSetupType == SetupType.NetLang)
				return false;

			if (InstallSetupType == SetupType.RegularMsp && MsiWrapper.IsPatchInstalled(PatchList))
				return false;

			if (InstallSetupType == SetupType.RegularMsi && MsiWrapper.IsProductInstalled(ProductCodes))
				return false;
			
			// Update .NET if needed
			if (InstallSetupType == SetupType.UpdateNet && !UpdateDotNet(MinimalVersion))
				return false;

			// Update MSI if needed
			if (InstallSetupType == SetupType.UpdateMSI && !UpdateMsiEngine(MinimalVersion))
				return false;

            // Update EXE if needed
            if (InstallSetupType == SetupType.RegularExe && !NeedUpdateExe(MinimalVersion, IdentityExe))
                return false;

			if (InstallSetupType == SetupType.CheckProdCode && MsiWrapper.IsProductInstalled(ProductCodes))
				return false;
			
			// If not the applicable operating system 
			if (ExceptOS == OperatingSystemInfo.GetOSType())
				return false;
		
			// INSTALL_PLATFORM is upper-cased when read. WIN32 or WIN64 is compared with the
			// pointer size of this process, not of the OS, so a 32-bit process on 64-bit Windows
			// counts as WIN32. Any other non-empty value always skips.
			if (InstallPlatform != "")
			{
				bool bWin32 = (IntPtr.Size == 4);
				bool bWin64 = (IntPtr.Size == 8);

				if (!(InstallPlatform == "WIN32" && bWin32) && !(InstallPlatform == "WIN64" && bWin64))
					return false;
			}

			return true;
		}
		
		/// <summary>
		///  Execute the install program
		/// </summary>
		/// <returns>the exit code</returns> 
		public virtual TalnoVel.ErrorCodes Run()
		{
			// CHECKING is returned unchanged when the component is skipped: Check() fails,
			// simulation mode is set, or the command file is missing.
			TalnoVel.ErrorCodes excode = TalnoVel.ErrorCodes.CHECKING;
		
			if (!Check())
			{
				return excode;
			}

			// OPTION_INSTALL containing "2" means simulation: every check runs, but nothing is
			// launched.
			if (OptionInstall == 2) // Simulation
			{
				return excode; // do not do nothing
			}
			
			// If the command does not exist, do not launch it; the bare installer engine name is
			// found on the search path.
			FileInfo fi = new FileInfo(Command.Trim("\"".ToCharArray()));
			if (!fi.Exists && Command != "msiexec.exe")
				return excode;

			Process installProcess = null ;

			try
			{				
				// The result is assumed successful from here on. Only a known non-zero exit code
				// or an exception changes it.
				excode = TalnoVel.ErrorCodes.SUCCESSFUL;
				ProcessStartInfo procInfo = new ProcessStartInfo(Command, Args);
				if (ProcWndStyle != ProcessWindowStyle.Normal)
				{
					procInfo.CreateNoWindow = true;
					procInfo.WindowStyle = ProcWndStyle;
				}
				
				installProcess = Process.Start(procInfo);
				
				installProcess.EnableRaisingEvents = true;
				installProcess.Exited += new EventHandler(p_Exited);

				while ( m_testloop  )
				{
					// The loop keeps going while the process has not exited. The Exited handler can
					// also clear the flag, but the next pass reassigns it from the process state.
					m_testloop = !installProcess.HasExited;
					
					// Pumps Windows Forms messages so the calling UI keeps repainting while the
					// installer runs; this makes the wait a busy loop on the UI thread.
					Application.DoEvents();
				}

				installProcess.WaitForExit();
				
				if (installProcess.HasExited)
				{
                    // if user exited the installation, exitcode = 1602
                    ExitCode = installProcess.ExitCode;

					// 1602 is the Windows Installer code for a user cancel, so it is reported
					// apart from other non-zero failures.
					if (installProcess.ExitCode == 1602 )
					{
						excode = TalnoVel.ErrorCodes.USER_EXITED;
					}
                    // 1641 as a rarely successfulness reboot, in addition to 3010
					else if (installProcess.ExitCode == 1641 || installProcess.ExitCode == 3010) 
					{
						excode = TalnoVel.ErrorCodes.REBOOT_REQUIRED ;
					}
					else if (installProcess.HasExited && installProcess.ExitCode != 0)
					{
						excode = TalnoVel.ErrorCodes.FAILURE;
					}
				}
				installProcess.Close();
			}
			catch (Exception)
			{
				if (installProcess != null)
					installProcess.Close();

				excode = TalnoVel.ErrorCodes.FAILURE;

				ErrorLogItem err = new ErrorLogItem();
				err.Title = Utility.ResourceFile.GetString("Error");
				err.Message = Utility.ConvertObjectToResString(excode);
				
				LogUtil.Instance.WriteMessage(err);
			}
			finally
			{
				if (installProcess != null)
				{
					installProcess.Close() ;
					installProcess = null;
				}
			}

			return excode;
		}

		public void PrepareCommandAndArgs(string cmd, string args)
		{
            // see whether the files is there
            FileInfo fileinfo = new FileInfo(cmd);
            string extensionName = fileinfo.Extension;
            if (!fileinfo.Exists)
            {
                string var = BSBase.SetupFolder+@"\"+cmd;
                fileinfo = new FileInfo(var);
                if (fileinfo.Exists)
                    cmd = fileinfo.FullName;
            }

    #region Expand the enviroment and surrounding the cmd with \"\" is necessary

            // The command is lower-cased before the variables are expanded and is then quoted, so
            // paths with spaces are passed as one argument.
            cmd = @"""" + System.Environment.ExpandEnvironmentVariables(cmd.ToLower()) + @"""";
            args = System.Environment.ExpandEnvironmentVariables(args);

    #endregion

            // The extension comes from the cmd as given, before any lookup in the setup folder,
            // and the comparison ignores case, so ".MSI" is treated as a package.
            bool isMSI = (extensionName.ToLower() == ".msi");
            bool isMSP = (extensionName.ToLower() == ".msp");

            if (!isMSI && !isMSP)
            {
                Command = cmd;
                Args = args;
            }
            else
            {
                Command = "msiexec.exe";
                
                if (isMSP)
                {
                    Args = "/p ";
                }
                else
                {
                    switch (InstallSetupOperation)
                    {
                        case SetupOperation.Install:
                            Args = "/i ";
                            break;
                        case SetupOperation.Uninstall:
                            Args = "/x ";
                            break;
                        // Reinstall adds no option, so msiexec gets the package path with no /i or
                        // /x.
                        case SetupOperation.Reinstall:
                            break;
                        default:
                            throw new Exception("Illegal argument: BSInstall.InstallSetupOperation");
                    }
                }

                Args += cmd;
                Args = Args + " " + args;
            }   

            // This is always appended, even when empty, which leaves a trailing space.
            Args += " " + EncryptedArgs;

            // Append argument ROOTDIR
            // refer to "vmf format.doc"
            if (RootDir != string.Empty)
            {
                // The value comes from the global section, not from the component's own; RootDir
                // only supplies the property name, for example ROOTDIR=<dir>.
                string tempRootDir = Arguments.Instance.GetValue(null, "EDM_ROOTDIR");
                // if this is in the format of Program Files, add quotation marks
                if (tempRootDir.IndexOf(" ") > -1)
                {
                    tempRootDir = "\"" + tempRootDir + "\"";
                }

                if (Args.Length > 0)
                    Args += " " + RootDir + "=" + tempRootDir;
                else
                    Args = RootDir + "=" + tempRootDir;
            }

            // Any "0" in the inherited show value, for example "10", adds SHOWS=0.
            if (FromCommandShows.IndexOf("0") > -1)
            {
                if (Args.Length > 0)
                    Args += " SHOWS=0";
                else
                    Args = "SHOWS=0";
            }
		}        

		#endregion	
	}
}
