using System;
using System.Collections;
using System.Diagnostics;
using System.Windows.Forms;
using System.Threading;

namespace TalnoVel
{
    /// <summary>
    /// Command that installs the configured components.
    /// </summary>
    public class InstallCommand : BSCommand
    {
        /// <summary>
        /// Replaced in the constructor by InstallFactory.GetList(), so the initial list is never
        /// used.
        /// </summary>
        private ArrayList m_Installs = new ArrayList();
        private bool m_testloop = true;

        public InstallCommand(string displayname)
            : base() 
        {
            m_Installs = InstallFactory.GetList();
            this.DisplayName = displayname;
            this.DelayReboot = false;
        }
                
        /// <summary>
        /// This method installs the specified packages. The user interface is presented unless
        /// the session is in quiet or silent mode.
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>
        public override ErrorCodes Run(ErrorCodes status)
        {           
            // Remove the HKLM Run entry that is present if a reboot is initiated
    
            RegistryUtil.DeleteValue(RegistryUtil.Root.LOCALMACHINE, 
                      @"SOFTWARE\Microsoft\Windows\CurrentVersion\Run", "ADMSetup2006");

            // Just return if GeneralChecksCommand failed
            if (status == ErrorCodes.FAILURE)
            {
                // The Run value is deleted before this check, so a resume entry from a previous
                // reboot is always cleared, even when the run stops here.
                return status;
            }

            try
            {
                // With an empty list, or when no component's Check returns true, status is
                // returned unchanged.
                if (m_Installs.Count > 0)
                {
                    bool bInstallsNeeded = false;
                    foreach (BSInstall component in m_Installs)
                    {
                        // Every component is checked, with no early exit, so any side effects of
                        // Check happen for all of them.
                        if (component.Check()) 
                        {
                           bInstallsNeeded = true;
                        }
                    }

                    if (bInstallsNeeded)
                    {
                        // The user interface is visible
                        if (!Utility.QuietMode())
                        {
                            // Display the installation form
                            InstallComponentsForm component = new InstallComponentsForm();
                            component.Installations = m_Installs;
                            component.ShowDialog();
       
                            // Cancel takes priority over the form's ReturnStatus; unknown statuses
                            // are reported as SUCCESSFUL.
                            if (component.DialogResult == DialogResult.Cancel)
                            {
                                status = ErrorCodes.USER_EXITED;
                            }
                            else if(component.ReturnStatus == ErrorCodes.FAILURE)
                            {
                                status = ErrorCodes.FAILURE;
                            }
                            else if (component.ReturnStatus == ErrorCodes.REBOOT_REQUIRED ||
                                     component.ReturnStatus == ErrorCodes.REBOOT_INITIATED ||
                                     component.ReturnStatus == ErrorCodes.USER_EXITED)
                            {
                                status = component.ReturnStatus;
                            }
                            else
                            {
                                status = ErrorCodes.SUCCESSFUL;
                            }
                        }                        
                        else
                        {
                            // Quiet mode shows no UI and installs each component directly, in list
                            // order.
                            status = QuietInstall();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                ErrorLogItem TheErrorLog = new ErrorLogItem();

                TheErrorLog.Title = Utility.ResourceFile.GetString("ComponentInstallFailure");
                TheErrorLog.Message = e.Message;
                LogUtil.Instance.WriteMessage(TheErrorLog);
                // Any exception from checking, the form or the quiet install turns the whole
                // command into FAILURE after it is logged.
                status = ErrorCodes.FAILURE;
            }
            return status;
        }

        /// <summary>
        /// This method installs the specified packages.
        /// </summary>
        /// <returns></returns>
        private ErrorCodes QuietInstall()
        {                        
            bool m_RebootDelayed = false;
            ErrorCodes retStatus = ErrorCodes.SUCCESSFUL;

            foreach (BSInstall component in m_Installs)
            {
                m_testloop = true;

                // A component is launched only when Check reports it is needed and it has a
                // command; others are skipped with no log entry.
                if (component.Check() && component.Command != String.Empty)
                {
                    Process p = null;

                    try
                    {
                        // Before we launch we need to get log information
                        component.Log.Name = component.DisplayName;
                        component.Log.Command = component.Command;                        
                        // The logged arguments come from AsterisksOutArgs, while the real
                        // arguments are passed to the process below.
                        component.Log.Arguments = Arguments.Instance.AsterisksOutArgs(component.Args, component.AsterisksOutList);

                        // Launch the installation process
                        ProcessStartInfo pinfo =
                            new ProcessStartInfo(component.Command, component.Args);
                        
                        // Default to show window as it can package assume to be normal
                        if (component.ProcWndStyle != ProcessWindowStyle.Normal)
                        {
                            // Any style other than Normal also suppresses the console window;
                            // Normal keeps the ProcessStartInfo defaults.
                            pinfo.CreateNoWindow = true;
                            pinfo.WindowStyle = component.ProcWndStyle;
                        }

                        p = Process.Start(pinfo);

                        // Yield to other threads.
                        Thread.Sleep(0);

                        // EnableRaisingEvents is set after Start, so an installer that exits very
                        // quickly may not raise Exited; the polling loop still sees HasExited.
                        p.EnableRaisingEvents = true;
                        // Handle the exited event
                        p.Exited += new EventHandler(p_Exited);

                        m_testloop = true;

                        // The loop ends only when the process has exited and does not still look
                        // like a live, responding multi-threaded process; p_Exited may clear the
                        // flag, but the next pass recomputes it from the process state, so the
                        // event alone never ends the wait.
                        while (m_testloop)
                        {
                            // If a process is not run we need to hang
                            // on ourselves so that we do not just fall through.

                            // There are some cases where the installer
                            // starts other processes and then exits without
                            // monitoring the process first. So we need to check
                            // to see if we have other processes running also.
                            p.Refresh();
                            try
                            {
                                m_testloop = ((p.Threads.Count > 1) && (p.Responding)) || (!p.HasExited);
                            }
                            catch (InvalidOperationException)
                            {
                                // Thread information is not available once the process has exited.
                                m_testloop = !p.HasExited;
                            }

                            // Tell the system to pay attention to other events.
                            // We should do this to ensure that the event knows
                            // that we are monitoring for the exit event.
                            Application.DoEvents();
                        }

                        if (p.HasExited)
                        {
                            // Check for reboot initiation based on return
                            // code or if the ForceReboot option has been set in the Exec.cfg file.
                            if (p.ExitCode == 1641 || p.ExitCode == 3010 || component.ForceReboot)
                            {                                                                
                                retStatus = ErrorCodes.REBOOT_REQUIRED;

                                // If not delaying reboot do it now
                                if (!component.DelayReboot)
                                {
                                    // Complete the log item before a reboot
                                    component.Log.Result = Utility.ConvertObjectToResString(retStatus);
                                    LogUtil.Instance.WriteMessage(component.Log);

                                    // The command line stored under Run is the executable path
                                    // followed directly by the environment arguments, with no
                                    // separator added here, so GetEnv must supply its own leading
                                    // space.
                                    String execargs = Utility.GetEnv();                                    
                                    String execcmd = Utility.GetExe();
                                    execcmd += execargs;

                                    // Put it in Run so it restarts.
                                
                                    RegistryUtil.SetValue(RegistryUtil.Root.LOCALMACHINE, 
                                        @"SOFTWARE\Microsoft\Windows\CurrentVersion\Run", "ADMSetup2006", execcmd);                                
                                    // Leaving the loop here skips the remaining components and the
                                    // shared log write after the finally block; the log item was
                                    // already written above, so it is written exactly once.
                                    break; // No error so exit
                                }
                                else
                                {
                                    m_RebootDelayed = true;
                                }
                            }
                            else if (p.HasExited && p.ExitCode != 0)
                            {
                                // GENERAL INSTALLATION FAILED
                                component.ExitCode = p.ExitCode;
                                if (component.IgnoreFailure)
                                {
                                    // As the installs form: logged as a failure, the run goes on.
                                    component.Log.Result = Utility.ConvertObjectToResString(ErrorCodes.FAILURE);
                                    LogUtil.Instance.WriteMessage(component.Log);
                                    continue;
                                }
                                retStatus = ErrorCodes.FAILURE;

                                // Complete the log item
                                component.Log.Result = Utility.ConvertObjectToResString(retStatus);
                                LogUtil.Instance.WriteMessage(component.Log);

                                // Add an error log entry
                                ErrorLogItem el = new ErrorLogItem();

                                el.Title = Utility.ResourceFile.GetString("LOG_InstallError");
                                el.Message = component.ExitCode.ToString();
                                LogUtil.Instance.WriteMessage(el);
                                break; // Exit on error
                            }
                        }

                        // if no failures put success else fail
                        // Complete the log item
                        component.Log.Result = Utility.ConvertObjectToResString(retStatus);
                    }
                    catch (Exception e)
                    {
                        retStatus = ErrorCodes.FAILURE;

                        // GENERAL INSTALLATION FAILED
                        // Complete the log item
                        component.Log.Result = Utility.ConvertObjectToResString(retStatus);
                        LogUtil.Instance.WriteMessage(component.Log);

                        // Add an error log entry
                        ErrorLogItem el = new ErrorLogItem();

                        el.Title = Utility.ResourceFile.GetString("LOG_InstallError");
                        el.Message = e.Message;
                        LogUtil.Instance.WriteMessage(el);
                        break; // Exit on error
                    }
                    finally
                    {
                        // Close releases the process handle only; it does not stop a running
                        // installer.
                        if (p != null)
                        {
                            p.Close();
                        }
                    }

                    // Reached for components that finished without failure, or that asked for a
                    // delayed reboot; the break paths write the log item themselves.
                    LogUtil.Instance.WriteMessage(component.Log);
                }
            }

            // Map the quiet install warning status to success
            // for proper application termination during
            // quiet unattended installs (voluntary or involuntary).
            // Allows the client to return an accurate processing
            // status.
            if (retStatus == ErrorCodes.WARNING)
            {
                retStatus = ErrorCodes.SUCCESSFUL;
            }
            // A delayed reboot overrides every earlier status, including FAILURE from a later
            // component.
            if (m_RebootDelayed)
            {
                retStatus = ErrorCodes.REBOOT_REQUIRED;
            }
            return retStatus;
        }

        /// <summary>
        /// Exited is raised from the event mechanism enabled above; it only clears the loop flag.
        /// </summary>
        private void p_Exited(object sender, System.EventArgs e)
        {
            m_testloop = false;
        }
    }
}
