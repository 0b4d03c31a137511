using System;
using System.Windows.Forms;
using System.Collections;
using System.Security;
using System.Security.Permissions;
using TalnoVel;

namespace TalnoVel
{
	/// <summary>
	/// Summary description for BSBase.
	/// </summary>
	public abstract class BSBase
	{
		private static string m_LogFileName = "ScriptTool";
		private static string m_assemblyName = string.Empty;
		private static string m_setupFolder = Environment.CurrentDirectory;
		private static string s_customWebsiteName = "Autodesk Data Management";
		private bool m_SkipChecks = false;
		private bool m_DelayReboot = false;
		private string m_DisplayName = string.Empty;
		private ArrayList m_RunScript = new ArrayList();
		
		public BSBase(string basename, string checkassembly)
		{
			m_LogFileName = basename;
			IniFile.Instance.FileName = basename + ".ini";
			Init(checkassembly);
		}

		public BSBase(string checkassembly)
		{
			Init(checkassembly);
		}

		private void Init(string checkassembly)
		{
			try
			{
				m_assemblyName = checkassembly;
				
				//sets the setup folder path to the special value if specified
				string sFolder = Arguments.Instance.GetValue(string.Empty, "SETUP_FOLDER");
				if (sFolder != string.Empty)
				{
					SetupFolder = sFolder;
				}
				
				//set the working directory. This is needed because after uninstall, the
				//working directory will point into windows installer cache folder which
				//may not exist anymore.
				System.Environment.CurrentDirectory = Utility.ExecutablePath();

				// The permission object is built but never demanded or asserted.
				new EnvironmentPermission(EnvironmentPermissionAccess.AllAccess, Environment.CurrentDirectory);

				//retrieve whether we need to check or not.
				m_SkipChecks = (Arguments.Instance.GetValue("SETUP", "EDM_SKIPCHECKS").ToLower() == "yes");
			}
			catch(Exception exception)
			{
				ErrorLogItem error = new ErrorLogItem();
				error.Title = Utility.ResourceFile.GetString("Error");
				error.Message = exception.Message;
				LogUtil.Instance.WriteMessage(error);
			}
		}
		
		public static string BootAssemblyName
		{
			set {m_assemblyName = value;}
			get {return m_assemblyName;}
		}

		public ArrayList RunScript
		{
			get {return m_RunScript;}
			set {m_RunScript = value;}
		}

		public string InstallName
		{
			get {return m_DisplayName;}
			set {m_DisplayName = value;}
		}

        public bool SkipChecks
		{
			get {return m_SkipChecks;}
		}

		public static string LogFileName
		{
			get{return m_LogFileName;}
			set{m_LogFileName = value;}
		}

		public static string SetupFolder
		{
			get{return m_setupFolder;}
			set{m_setupFolder = value;}
		}

		public virtual ErrorCodes Run()
		{
			ErrorCodes returnCode = ErrorCodes.SUCCESSFUL;
			try
			{
				string iisWebsiteName = Arguments.Instance.GetValue(string.Empty, "IISWEBSITENAME");
				string iisPortNumber = Arguments.Instance.GetValue(string.Empty, "IISPORTNUMBER");
				string iisWebsiteID = string.Empty;

				string commandGroup = Arguments.Instance.GetValue(string.Empty, "COMMAND_GROUP");
				// Only precheck groups create a temporary site, so later non-precheck groups can
				// find its ID in IISWEBSITEID.
				if( commandGroup == "Precheck" || commandGroup == "AVFSPrecheck" || commandGroup == "ATCPrecheck")
                {
                    // if site name is not default site 
                    if( iisWebsiteName != "Default Web Site" )
                    {
                        // Internet site name is not used on Precheck page, 
                        // create the temp site to ensure ProvisionWeb command can pass 8 text field checks.
                        iisWebsiteID = WebsiteUtil.CreateSite(iisWebsiteName, iisPortNumber, false);

                        // Since this site is only temporary, it will be deleted later by non-precheck command group.
                        Arguments.Instance.SetValue("IISWEBSITEID", iisWebsiteID);
                    }
				}

				bool stopScript = false;
				foreach (BSCommand cmd in RunScript)
				{
					// The loop repeats the same command only when the user answers No to the exit
					// question; every other path breaks.
					while (true)
					{
						//if we are checking, but the check flag is not set,
						//cancel check and set the return code to success
						if (cmd is CheckCommand && SkipChecks)
						{
							break;
						}
						else
						{
							try
							{
								// Each command receives the previous return code, so one command's
								// result can steer the next.
								returnCode = cmd.Run(returnCode);
								if (returnCode == ErrorCodes.USER_EXITED && returnCode != ErrorCodes.FAILURE)
								{
                                    // Don't do this when we are running in silent mode.
									if (!Utility.PassiveMode() || !Utility.QuietMode())
									{
										string message = Utility.ResourceFile.GetString("Exit_Question");
										string title = Arguments.Instance.GetValue("SETUP", "SETUP_PRODUCT_NAME");
										if (title == string.Empty)
										{
											title = Arguments.Instance.GetValue(string.Empty, "PRODUCT_NAME");
										}
										DialogResult result = MessageBox.Show(null, message, 
											title,  MessageBoxButtons.YesNo, MessageBoxIcon.Question);
										if (result == DialogResult.No)
										{
											continue;
										}
										else //if yes, then return which will bring us above
										{
											// If site is created by us and not the user specified, then we should delete it
											if (WebsiteUtil.sCreatedByPrecheck)
                                            {
                                                WebsiteUtil.DeleteSite(iisWebsiteName);
                                            }
											stopScript = true;
											break; // break from while(true) and foreach
										}
									}
									else
									{
										stopScript = true;
										break; // break from while(true) and foreach
									}
								}
								else if (returnCode == ErrorCodes.FAILURE)
								{
									stopScript = true;
									break; // break from while(true) and foreach
								}
								else if (returnCode == ErrorCodes.REBOOT_INITIATED ||
									returnCode == ErrorCodes.REBOOT_REQUIRED)
								{
									// A delayed reboot lets the remaining commands run and is
									// turned into REBOOT_REQUIRED after the loop.
									if (cmd.DelayReboot)
									{
										// if the command needs to delay the reboot, we remember that
										// and then continue with the rest of the commands.
										m_DelayReboot = true;
									}
									else
									{
										stopScript = true;
										break; // break from while(true) and foreach
									}
								}
								break; // go on with the next command
							}
                            catch (Exception e)
							{
								// A throwing command is logged and the script moves on to the next
								// command; returnCode keeps its last value.
								ErrorLogItem error = new ErrorLogItem();
								error.Title = Utility.ResourceFile.GetString("Error");
								error.Message = e.Message;
								LogUtil.Instance.WriteMessage(error);
								break; // break from while(true)
							}
						}
					}
					if (stopScript)
					{
						break;
					}
				}

				if (m_DelayReboot)
				{
					// if we didn't return so far and we have been asked to delay the
					// reboot, then set the return to REBOOT_REQUIRED
					returnCode = ErrorCodes.REBOOT_REQUIRED;
				}
			}
			catch (Exception e)
			{
				ErrorLogItem error = new ErrorLogItem();
				error.Title = Utility.ResourceFile.GetString("Error");
				error.Message = e.Message;
				LogUtil.Instance.WriteMessage(error);
			}
			// The machine summary is logged and saved even when the run failed or threw.
			InfoLogItem infolog = new InfoLogItem();
			infolog.OSVersion = OperatingSystemInfo.GetInstance().Caption;
			infolog.Date = DateTime.Now.ToShortDateString();
			infolog.Time = DateTime.Now.ToShortTimeString();
			infolog.Machine = Environment.MachineName.ToString();
			infolog.Location = System.Windows.Forms.Application.ExecutablePath;
			LogUtil.Instance.WriteMessage(infolog);
			LogUtil.Instance.SaveLog();
			return returnCode;

		}
	}
}
