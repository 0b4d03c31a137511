/*
 * Keeps one process-wide MessageViewer, set by Initialize, that starts the viewer executable with
 * its port as the only command-line argument and can later close it. Launch checks in order that
 * messaging is enabled, that the process it started is not still running, that the code is not
 * hosted by ASP.NET and that the executable exists, and it returns the first failing check as a
 * LaunchResult.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace DataManagement.Common.Messaging
{
    /// <summary>
    /// Starts and stops the message viewer program, a message reception service with a display,
    /// started with the port it is to listen on.
    /// </summary>
    public class MessageViewer
    {
        /// <summary>
        /// Null until Initialize runs, so Instance returns null before then; a later Initialize
        /// replaces it with an instance that tracks no process.
        /// </summary>
        private static MessageViewer m_instance;
        private Process m_process;

        private MessageViewer(string executableName, bool acceptLocalMessagesOnly, int port)
        {
            ExecutableName = executableName;
            Port = port;
        }

        public static void Initialize(string executableName, bool acceptLocalMessagesOnly, int port)
        {
            m_instance = new MessageViewer(executableName, acceptLocalMessagesOnly, port);
        }

        public static MessageViewer Instance()
        {
            return m_instance;
        }

        public string ExecutableName { get; private set; }
        public int Port { get; private set; }

        public class LaunchResult
        {
            /// <summary>
            /// Same members, in the same order, as LogViewer.LaunchResultType.
            /// </summary>
            public enum Values
            {
                Success,
                AlreadyLaunched,
                LoggingNotEnabled,
                ViewerExeNotFound,
                CannotLaunchFromWebApplication,
                Error,
            }

            internal LaunchResult(Values status, Exception exception = null)
            {
                Status = status;
                Exception = exception;
            }

            public Values Status { get; private set; }
            public Exception Exception { get; private set; }
        }

        public bool IsMessagingEnabled()
        {
            var configuration = MessagingConfiguration.Instance();
            return configuration != null && configuration.IsEnabled;
        }

        public bool IsRunning()
        {
            // Only the process this instance started counts, so a viewer started some other way,
            // or one that has exited, reads as not running and Launch starts a new one.
            return m_process != null && !m_process.HasExited;
        }

        public LaunchResult Launch()
        {
            if (!IsMessagingEnabled())
            {
                return new LaunchResult(LaunchResult.Values.LoggingNotEnabled);
            }
            if (IsRunning())
            {
                return new LaunchResult(LaunchResult.Values.AlreadyLaunched);
            }
            if (System.Web.Hosting.HostingEnvironment.IsHosted)
            {
                return new LaunchResult(LaunchResult.Values.CannotLaunchFromWebApplication);
            }
            if (!File.Exists(ExecutableName))
            {
                return new LaunchResult(LaunchResult.Values.ViewerExeNotFound);
            }
            try
            {
                // A port of 8733 gives the argument "8733"; any exception from the start becomes
                // an Error result that holds it.
                m_process = Process.Start(ExecutableName, Port.ToString());
                return new LaunchResult(LaunchResult.Values.Success);
            }
            catch (Exception ex)
            {
                return new LaunchResult(LaunchResult.Values.Error, ex);
            }
        }

        public void Close()
        {
            // CloseMainWindow only asks the window to close and returns false when there is no
            // main window to ask, and then the process is killed.
            if (IsRunning() && !m_process.CloseMainWindow())
            {
                m_process.Kill();
            }
        }
    }
}
