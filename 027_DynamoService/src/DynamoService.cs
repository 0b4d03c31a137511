/*
 * Starts a separate DynamoServiceHost process, waits for it to report that it is ready, then
 * connects to it over IPC through the base class. Each constructor checks its paths and calls
 * StartHost. StartHost uses one fresh GUID to name both a semaphore and the IPC channel, and
 * passes that GUID on the host's command line. It launches the host either directly or under given
 * credentials, then blocks until the host releases the semaphore or exits. Only after that does it
 * register the client channel and make the first call through the proxy. The launched Process is
 * kept so that StopHost can kill it on failure or on disposal.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Linq;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Threading;
using Microsoft.Win32.SafeHandles;

namespace DynamoService
{
    public class DynamoService : DynamoServiceBase
    {
        /// <summary>
        /// The first two constructors resolve this relative to the folder of the executing
        /// assembly, so the host must sit in a DynamoServiceHost subfolder next to this library.
        /// </summary>
        public const string HOSTNAME = "DynamoServiceHost\\DynamoServiceHost.exe";
        private const string DEFAULT_APP_NAME = "Autodesk Vault";

        // Keep a handle to the DynamoServiceHost process we launch so we can shut it off later.
        private Process m_dynamoServiceHostProcess;

        public Process DynamoServiceHost
        {
            get { return m_dynamoServiceHostProcess; }
        }

        /// <summary>
        /// Use this contructor when running the DynamoDocServer on the workstation that 
        /// in intalled (local).
        /// </summary>
        public DynamoService()
        {
            System.Reflection.Assembly assem = System.Reflection.Assembly.GetExecutingAssembly();
            string path = Path.GetDirectoryName(assem.Location);
            var pathDynamoHost = Path.Combine(path, HOSTNAME);

            if (!File.Exists(pathDynamoHost))
            {
                throw new DynamoServiceException(Resource.E_DYNAMOSERVICEHOSTNOTFOUND);
            }

            // The Revit path handed to the host is the host's own folder: for a library in C:\App,
            // it is C:\App\DynamoServiceHost.
            string revitPath = Path.GetDirectoryName(pathDynamoHost);

            StartHost(pathDynamoHost, revitPath, DEFAULT_APP_NAME);
        }

        /// <summary>
        /// Use this constructor when running Revit from a network share - typically from
        /// team
        /// </summary>
        /// <param name="revitPath"></param>
        public DynamoService(string revitPath)
        {
            // Only this constructor checks that the Revit folder exists; the explicit-path
            // constructors pass revitPath through unchecked, and it may be null.
            if (!Directory.Exists(revitPath))
            {
                throw new DynamoServiceException(Resource.E_REQUIREREVIT);
            }

            System.Reflection.Assembly assem = System.Reflection.Assembly.GetExecutingAssembly();
            string path = Path.GetDirectoryName(assem.Location);
            var pathDynamoHost = Path.Combine(path, HOSTNAME);

            if (!File.Exists(pathDynamoHost))
            {
                throw new DynamoServiceException(Resource.E_DYNAMOSERVICEHOSTNOTFOUND);
            }

            StartHost(pathDynamoHost, revitPath, DEFAULT_APP_NAME);
        }

        /// <summary>
        /// Use this constructor to give the host path, the Revit path
        /// and the application name explicitly.
        /// </summary>
        /// <param name="dynamoHostPath"></param>
        /// <param name="revitPath"></param>
        public DynamoService(string dynamoHostPath, string revitPath, string appName)
        {
            if (!File.Exists(dynamoHostPath))
            {
                throw new DynamoServiceException(Resource.E_DYNAMOSERVICEHOSTNOTFOUND);
            }

            StartHost(dynamoHostPath, revitPath, appName);
        }

        /// <summary>
        /// Same as the three-argument constructor, except that a non-empty userName makes StartHost
        /// launch the host under that account and grant that account access to the semaphore.
        /// </summary>
        public DynamoService(
            string dynamoHostPath, 
            string revitPath, 
            string appName, 
            string userName, 
            string password)
        {
            if (!File.Exists(dynamoHostPath))
            {
                throw new DynamoServiceException(Resource.E_DYNAMOSERVICEHOSTNOTFOUND);
            }

            StartHost(dynamoHostPath, revitPath, appName, userName, password);
        }

        private bool StartHost(string dynamoHostPath, string revitPath, string appName)
        {
            return StartHost(dynamoHostPath, revitPath, appName, null, null);
        }

        /// <summary>
        /// Returns true on success. Any failure while creating the semaphore, launching, waiting,
        /// registering the channel or calling the proxy kills a started host and rethrows as
        /// DynamoServiceException, with the original as inner exception.
        /// </summary>
        private bool StartHost(string dynamoHostPath, string revitPath, string appName, string userName, string password)
        {
            try
            {
                // This one string names the semaphore, is passed to the host, and becomes the IPC
                // port name in the service URL, so all three stay identical.
                string channelName = Guid.NewGuid().ToString();

                // Create a named semaphore to use used to suspend this thread
                // until the new DynamoServiceHost used to host the rest of this
                // library signals when it has finished initializing and
                // establishes a communication channel.  Once signalled we will
                // wake up and attempt to connect to that communication channel
                // to proceed.
                bool createdNew = false;
                // Initial count 0 and maximum 1 make the wait block until the host releases the
                // semaphore once.
                Semaphore semaphore = createChannelSemaphore(0, 1, channelName, out createdNew, userName);

                try
                {
                    if (string.IsNullOrEmpty(userName))
                    {
                        StartProcess(dynamoHostPath, revitPath, appName, channelName);
                    }
                    else
                    {
                        StartProcessImpersonated(dynamoHostPath, revitPath, appName, channelName, userName, password);
                    }

                    // There is no timeout, but if the host exits before releasing the semaphore
                    // the wait ends and the failure is reported.
                    WaitForHostSignal(semaphore, m_dynamoServiceHostProcess);
                }
                finally
                {
                    if (semaphore != null)
                        semaphore.Dispose();
                }

                RegisterCommunicationChannel(channelName);

                // Resolves to the base DynamoServerProxy property, not the type, and so makes a
                // call through the remoting proxy. It must follow RegisterCommunicationChannel,
                // because the property throws while the proxy is unset.
                DynamoServerProxy.Initalize();
            }
            catch (Exception ex)
            {
                try
                {
                    // Errors from stopping are swallowed so that the caller sees the original
                    // failure as the inner exception.
                    StopHost();
                }
                catch (Exception)
                {
                }
                throw new DynamoServiceException(Resource.E_ERRORDURINGUPDATEVIEW, ex);
            }

            return true;
        }

        private static void WaitForHostSignal(Semaphore semaphore, Process host)
        {
            using (var exited = new ManualResetEvent(false))
            {
                // The process handle is borrowed with ownsHandle false, so disposing the event
                // leaves the Process object's handle open.
                exited.SafeWaitHandle = new SafeWaitHandle(host.Handle, false);
                // WaitAny returns 0 when the semaphore is released and 1 when the process handle
                // is signalled because the host exited.
                if (WaitHandle.WaitAny(new WaitHandle[] { semaphore, exited }) != 0)
                    throw new InvalidOperationException("DynamoServiceHost exited before signalling that it was ready.");
            }
        }

        /// <summary>
        /// Without a user name, the semaphore gets default security. With one, a rule grants that
        /// account full control, so a host running as that user can open and release it.
        /// </summary>
        private Semaphore createChannelSemaphore(int initialCount, int maximumCount, string channelName, out bool createdNew, string userName)
        {
            if(string.IsNullOrEmpty(userName))
            {
                return new Semaphore(initialCount, maximumCount, channelName, out createdNew);
            }
            else
            {
                // Create named semaphore with current user able to open the semaphore.
                SemaphoreSecurity semaphoreSecurity = new SemaphoreSecurity();
                semaphoreSecurity.AddAccessRule(
                    new SemaphoreAccessRule(userName, SemaphoreRights.FullControl, AccessControlType.Allow));
                return new Semaphore(initialCount, maximumCount, channelName, out createdNew, semaphoreSecurity);
            }
        }

        private void StartProcess(string dynamoHostPath, string revitPath, string appName, string channelName)
        {
            m_dynamoServiceHostProcess = new Process();
            m_dynamoServiceHostProcess.StartInfo.FileName = dynamoHostPath;
            // Doubles any trailing backslashes so that they do not escape the closing quote.
            // C:\Revit\ has one trailing backslash, so one more is appended, giving C:\Revit\\,
            // which Windows argument parsing reads back as C:\Revit\. A null path formats as an
            // empty quoted argument.
            string argRevitPath = revitPath == null ? null : revitPath + new string('\\', revitPath.Length - revitPath.TrimEnd('\\').Length);
            m_dynamoServiceHostProcess.StartInfo.Arguments = string.Format(@"""{0}"" ""{1}"" ""{2}""", channelName, argRevitPath, appName);
            m_dynamoServiceHostProcess.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            m_dynamoServiceHostProcess.Start();
        }

        private void StartProcessImpersonated(string dynamoHostPath, string revitPath, string appName, string channelName, string userName, string password)
        {
            string argRevitPath = revitPath == null ? null : revitPath + new string('\\', revitPath.Length - revitPath.TrimEnd('\\').Length);
            // CreateProcessAsUser gets no application name, so the host path leads the command
            // line as the first quoted token, followed by the same three arguments that
            // StartProcess uses.
            var arguments = string.Format(@"""{0}"" ""{1}"" ""{2}"" ""{3}""", dynamoHostPath, channelName, argRevitPath, appName);
            string domain = ".";

            // An account written DOMAIN\name is split into domain and name; otherwise "." stands
            // for the local machine. Only the first two pieces of the split are used.
            if(userName.Contains('\\'))
            {   
                var splitCredentials = userName.Split(new char[] {'\\'});
                domain = splitCredentials[0];
                userName = splitCredentials[1];
            }

            m_dynamoServiceHostProcess =
                Process.GetProcessById(
                    ProcessUtility.LaunchProcessAsUser(arguments, domain, userName, password));
        }

        /// <summary>
        /// Always returns true. If Kill throws, for example because the host has already exited,
        /// the exception is swallowed and the field keeps its Process.
        /// </summary>
        private bool StopHost()
        {
            if (m_dynamoServiceHostProcess != null)
            {
                try
                {
                    m_dynamoServiceHostProcess.Kill();
                    m_dynamoServiceHostProcess = null;
                }
                catch
                {
                }
            }
            return true;
        }

        /// <summary>
        /// Release goes through the proxy while the channel is still registered, before base
        /// disposal unregisters it. The finally block kills the host even if either call throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                DynamoServerProxy.Release();
                base.Dispose(disposing);
            }
            finally
            {
                StopHost();
            }

        }

    }

}
