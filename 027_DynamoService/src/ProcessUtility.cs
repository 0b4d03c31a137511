using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Security;

namespace DynamoService
{
    /// <summary>
    /// This is a managed wrapper around the native API functions necessary to launch
    /// processes as other users.
    /// </summary>
    public class ProcessUtility
    {

        /// <summary>
        /// Constant used for specifying infinite waiting period.
        /// </summary>
        private const uint INFINITE = 0xFFFFFFFF;

        /// <summary>
        ///  Constant used for specifying wait failed.
        /// </summary>
        private const uint WAIT_FAILED = 0xFFFFFFFF;

        /// <summary>
        /// Constant indicating a unicode environment block. 
        /// </summary>
        private const uint CREATE_UNICODE_ENVIRONMENT = 0x00000400;

        /// <summary>
        /// The type of login the user is logging in as. 
        /// </summary>
        [Flags]
        private enum LogonType
        {
            /// <summary>
            /// This logon type is intended for users who will be interactively using the computer.
            /// 
            /// This logon type can generate a unique audit record that shows when the user logged on.
            /// 
            /// This logon type will let the user be authenticated by a Kerberos distributed authentication server.
            /// </summary>
            LOGON32_LOGON_INTERACTIVE = 2,

            /// <summary>
            /// This logon type is intended for high performance servers to authenticate plaintext passwords.
            /// 
            /// The LogonUser function does not cache credentials for this logon type.
            /// </summary>
            LOGON32_LOGON_NETWORK = 3,

            /// <summary>
            /// This logon type is intended for batch servers, where processes may be executing on behalf of a user without their direct intervention. 
            /// 
            /// This type is also for higher performance servers that process many plaintext authentication attempts at a time, 
            ///             such as mail or Web servers. 
            /// 
            /// The LogonUser function can generate an audit record that shows when the service started and what user it is logged on as.
            /// </summary>
            LOGON32_LOGON_BATCH = 4,
           
            /// <summary>
            /// Indicates a service-type logon. The account provided must have the service privilege enabled. 
            /// </summary>
            LOGON32_LOGON_SERVICE = 5,
             
            /// <summary>
            /// This logon type is for GINA DLLs that log on users who will be interactively using the computer.
            /// 
            /// This logon type can generate a unique audit record that shows when the user logged on.
            /// 
            /// This logon type will let the user be authenticated by a Kerberos distributed authentication server.
            /// </summary>
            LOGON32_LOGON_UNLOCK = 7,
            
            /// <summary>
            /// This logon type preserves the name and password in the authentication package, 
            /// which allows the server to make connections to other network servers while impersonating the client.
            /// 
            /// A server can accept plaintext credentials from a client, call LogonUser, verify that the user can access the system across the network, 
            /// and still communicate with other servers. 
            /// 
            /// NOTE: Windows NT:  This value is not supported. 
            /// </summary>
            LOGON32_LOGON_NETWORK_CLEARTEXT = 8,
             
            /// <summary>
            /// This logon type allows the caller to clone its current token and specify new credentials for outbound connections.
            /// 
            /// The new logon session has the same local identifier but uses different credentials for other network connections. 
            /// 
            /// NOTE: This logon type is supported only by the LOGON32_PROVIDER_WINNT50 logon provider.
            /// 
            /// NOTE: Windows NT:  This value is not supported. 
            /// </summary>
            LOGON32_LOGON_NEW_CREDENTIALS = 9,
        }

        /// <summary>
        /// Specifies the logon provider. 
        /// </summary>
        [Flags]
        private enum LogonProvider
        {
          /// <summary>
          /// Use the standard logon provider for the system. 
          /// 
          /// The default security provider is negotiate, unless you pass NULL for the domain name 
          /// and the user name is not in UPN format. In this case, the default provider is NTLM. 
          /// 
          /// NOTE: Windows 2000/NT:   The default security provider is NTLM.
          /// </summary>
          LOGON32_PROVIDER_DEFAULT = 0,
           
          /// <summary>
          /// Use this provider when you want to log on to Windows NT 3.5 domains.
          /// </summary>
          LOGON32_PROVIDER_WINNT35 = 1,
          
          /// <summary>
          /// Use the NTLM logon provider. 
          /// </summary>
          LOGON32_PROVIDER_WINNT40 = 2,
            
          /// <summary>
          /// Use the negotiate logon provider.
          /// </summary>
          LOGON32_PROVIDER_WINNT50 = 3,
        }

        /// <summary>
        /// The PROCESS_INFORMATION structure is filled in when a new process is created. 
        /// This structure returns handles and IDs for the new process and its primary thread.
        /// </summary>
        struct PROCESS_INFORMATION
        {
            public IntPtr hProcess;

            public IntPtr hThread;

            [MarshalAs(UnmanagedType.I4)]
            public int dwProcessId;

            [MarshalAs(UnmanagedType.I4)]
            public int dwThreadId;
        }

        /// <summary>
        /// Contains information that the LoadUserProfile function uses to load a user's profile.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        struct PROFILE_INFO
        {
            
            public int dwSize;
            
            public int dwFlags;
            
            // The user name string, 
            // the registry key name, 
            // or the encoded LOCALSID of a Windows 9x roaming user
            // (S-1-9x-*domain-RID*-*user-to connect as-RID*).
            public string lpUserName;
            
            // The path to the roaming user profile.
            public string lpProfilePath;
            
            // The path to the default user profile.
            public string lpDefaultPath;
            
            // The name of the validating domain controller,
            // in NetBIOS format, to use when attempting to
            // download the user profile. 
            public string lpServerName;
            
            // The path of the servers security policy.
            public string lpPolicyPath;
            
            // Receives the hive key for the loaded user profile. 
            public IntPtr hProfile;
        }

        /// <summary>
        /// Specifies the window station, desktop, standard handles, and appearance of the main window 
        /// for a process at creation time.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        struct STARTUPINFO
        {
            [MarshalAs(UnmanagedType.I4)]
            public int cb;

            public string lpReserved;

            public string lpDesktop;

            public string lpTitle;

            [MarshalAs(UnmanagedType.I4)]
            public int dwX;

            [MarshalAs(UnmanagedType.I4)]
            public int dwY;

            [MarshalAs(UnmanagedType.I4)]
            public int dwXSize;

            [MarshalAs(UnmanagedType.I4)]
            public int dwYSize;

            [MarshalAs(UnmanagedType.I4)]
            public int dwXCountChars;

            [MarshalAs(UnmanagedType.I4)]
            public int dwYCountChars;

            [MarshalAs(UnmanagedType.I4)]
            public int dwFillAttribute;

            [MarshalAs(UnmanagedType.I4)]
            public int dwFlags;

            [MarshalAs(UnmanagedType.I2)]
            public short wShowWindow;

            [MarshalAs(UnmanagedType.I2)]
            public short cbReserved2;

            public IntPtr lpReserved2;

            public IntPtr hStdInput;

            public IntPtr hStdOutput;

            public IntPtr hStdError;
        }

        /// <summary>
        /// This function invokes the native API function LogonUser with the 
        /// respective signature from advapi32.dll.
        /// </summary>
        [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern bool LogonUser(
            String lpszUserName,
            String lpszDomain,
            String lpszPassword,
            LogonType dwLogonType,
            LogonProvider dwLogonProvider, 
            out IntPtr phToken);

        /// <summary>
        /// This function invokes the native API function CreateProcessAsUser with the 
        /// respective signature from advapi32.dll
        /// </summary>
        [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        private static extern bool CreateProcessAsUser(
            IntPtr hToken,
            String lpApplicationName,
            String lpCommandLine,
            IntPtr lpProcessAttributes,
            IntPtr lpThreadAttributes,
            bool bInheritHandles,
            uint dwCreationFlags,
            IntPtr lpEnvironment,
            String lpCurrentDirectory,
            ref STARTUPINFO lpStartupInfo,
            out PROCESS_INFORMATION lpProcessInformation);

        /// <summary>
        /// This function invokes the native API function LoadUserProfile with the 
        /// respective signature from userenv.dll
        /// </summary>
        [DllImport("Userenv.dll", SetLastError = true, CharSet = CharSet.Auto)]
        private static extern bool LoadUserProfile(
            IntPtr hToken, 
            ref PROFILE_INFO lpProfileInfo);

        /// <summary>
        /// This function invokes the native API function UnloadUserProfile with the 
        /// respective signature from userenv.dll
        /// </summary>
        [DllImport("Userenv.dll", SetLastError = true, CharSet = CharSet.Auto)]
        private static extern bool UnloadUserProfile(IntPtr hToken, IntPtr hProfile); 
        

        /// <summary>
        /// This function invokes the native API function CloseHandle with the 
        /// respective signature from kernel32.dll
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool CloseHandle(IntPtr handle);

        /// <summary>
        /// This function invokes the native API function CreateEnvironmentBlock with the 
        /// respective signature from userenv.dll
        /// </summary>
        [DllImport("Userenv.dll", SetLastError = true)]
        private static extern bool CreateEnvironmentBlock(
            out IntPtr lpEnvironment, 
            IntPtr hToken, 
            bool bInherit);

        /// <summary>
        /// This function invokes the native API function DestroyEnvironmentBlock with the 
        /// respective signature from userenv.dll
        /// </summary>
        [DllImport("Userenv.dll", SetLastError = true)]
        private static extern bool DestroyEnvironmentBlock(IntPtr lpEnvironment);

        /// <summary>
        /// Provides a capability to launch a process as a different user, given that the
        /// executing process has the priviledges to do so.
        /// </summary>
        public static int LaunchProcessAsUser(string command, string domain, string userName, string password)
        {
            // By the end of executing this function, this variable should be filled with
            // important information about the new process, such as processid.
            PROCESS_INFORMATION procInfo = new PROCESS_INFORMATION();

            // By the end of executing this function, this variable should be filled with
            // descriptive information about the start up status of the new process.
            STARTUPINFO startInfo = new STARTUPINFO();

            // The same variable holds the result of each native step in turn. Each failure throws,
            // with the Win32 error code in the message.
            bool logonReturn = false;
            IntPtr pEnv = IntPtr.Zero;
            IntPtr hToken = IntPtr.Zero;
            IntPtr hProfile = IntPtr.Zero;

            try
            {
                // The interactive logon is tried first. Only ERROR_RIGHT_NOT_GRANTED (1385)
                // triggers the batch retry; any other error fails straight away.
                logonReturn = LogonUser(
                    domain,
                    userName,
                    password,
                    LogonType.LOGON32_LOGON_INTERACTIVE,
                    out hToken);

                if (!logonReturn)
                {
                    int lastError = Marshal.GetLastWin32Error();

                    // ERROR_RIGHT_NOT_GRANTED (1385) means interactive logon is not allowed.
                    // We need to switch to attempting batch logon.
                    if (lastError == 1385)
                    {
                        logonReturn = LogonUser(
                            domain,
                            userName,
                            password,
                            LogonType.LOGON32_LOGON_BATCH,
                            out hToken);    
                    }

                    if (!logonReturn)
                    {
                        // The error code is read again here, so after a batch retry it reflects
                        // the second LogonUser call.
                        throw new Exception("Logon error #" + Marshal.GetLastWin32Error());
                    }
                }


                // We have the handle for the user account.  
                // Initialize profile structure
                PROFILE_INFO pInfo = new PROFILE_INFO();
                // dwSize must hold the marshalled size of the struct, or LoadUserProfile rejects
                // it.
                pInfo.dwSize = Marshal.SizeOf(pInfo);
                pInfo.lpUserName = userName;
                // pInfo.hProfile is unloaded in the finally block of this method when the launch
                // fails; a started process keeps the profile it runs in.
                // CleanupImpersonatedLoginAndProfile exists for that but is not called here.
                pInfo.dwFlags = 1; // PI_NOUI flag - prevents the display of (Yes/No dialog box message).

                // Load the users profile.
                logonReturn = LoadUserProfile(hToken, ref pInfo);
                hProfile = pInfo.hProfile;

                if (!logonReturn)
                {
                    throw new Exception("LoadUserProfile error #" + Marshal.GetLastWin32Error());
                }

                // Prepare the new process environment block. 

                // It is the method that is responsible for releasing the environment block memory. 
                logonReturn = CreateEnvironmentBlock(out pEnv, hToken, false);

                if (!logonReturn)
                {
                    throw new Exception("CreateEnvironmentBlock error #" + Marshal.GetLastWin32Error());
                }

                // Prepare the struct 
                startInfo = new STARTUPINFO();
                // lpDesktop names the interactive window station and desktop that the new process
                // is started on.
                startInfo.cb = Marshal.SizeOf(startInfo);
                startInfo.lpDesktop = @"WinSta0\Default";

                // The child inherits this process's current directory, not the directory of the
                // executable.
                string workingDir = Directory.GetCurrentDirectory();

                // Let's LAUNCH process

                // Call the native function
                logonReturn = CreateProcessAsUser(
                    hToken,
                    null,
                    command,
                    IntPtr.Zero,
                    IntPtr.Zero,
                    false,
                    CREATE_UNICODE_ENVIRONMENT,
                    pEnv,
                    workingDir,
                    ref startInfo,
                    out procInfo);

                if (!logonReturn)
                {
                    throw new Exception("CreateProcessAsUser error #" + Marshal.GetLastWin32Error());
                }

                // Only the id is returned. The thread and process handles are closed in finally,
                // so the caller has to reopen the process by id.
                return procInfo.dwProcessId;
            }
            finally
            {
                // Cleanup
                DestroyEnvironmentBlock(pEnv);

                // These handles are zero if a step failed before the process was created. Closing
                // a zero handle just fails quietly, since the results are ignored.
                CloseHandle(procInfo.hThread);
                CloseHandle(procInfo.hProcess);
                if (hProfile != IntPtr.Zero && procInfo.hProcess == IntPtr.Zero) UnloadUserProfile(hToken, hProfile);
                CloseHandle(hToken);
            }
        }


        /// <summary>
        /// Switches the user account on the current thread to the given user and password.
        /// </summary>
        /// <param name="domain">Windows domain to use.</param>
        /// <param name="userName">Windows username to use.</param>
        /// <param name="password">Windows password to use.</param>
        /// <param name="logonType">The type of logon to use, i.e. network vs interactive.</param>
        /// <param name="hToken">The access token returned by a successful call to LogonUser.</param>
        /// <returns>true if the logon was successful, otherwise false.</returns>
        private static bool LogonUser(
            string domain,
            string userName,
            string password,
            LogonType logonType,
            out IntPtr hToken)
        {

            // Call the native API with our arguments
            return ProcessUtility.LogonUser(
                userName,
                string.IsNullOrEmpty(domain) ? "." : domain,
                password,
                logonType,
                LogonProvider.LOGON32_PROVIDER_DEFAULT,
                out hToken);
        }

        /// <summary>
        /// Releases the logon and profile handles for a successful login call.
        /// </summary>
        /// <param name="hToken">The token returned from a call to LogonUser.</param>
        /// <param name="hUserProfile">The profile returned from a call to LoadUserProfile.
        /// If zero, this function will just release the token, and not attempt to
        /// unload the profile.</param>
        public static void CleanupImpersonatedLoginAndProfile(IntPtr hToken, IntPtr hUserProfile)
        {
            // The token is always closed, even when unloading the profile fails and this method
            // throws.
            bool isUnloadProfileOK = false;
            try
            {
                // If a handle to the profile is supplied, attempt to unload it.
                if (hUserProfile != IntPtr.Zero)
                {
                    isUnloadProfileOK = ProcessUtility.UnloadUserProfile(hToken, hUserProfile);

                    if (!isUnloadProfileOK)
                    {
                        throw new Exception("UnloadUserProfile error #" + Marshal.GetLastWin32Error());
                    }
                }
            }
            finally
            {
                ProcessUtility.CloseHandle(hToken);
            }
        }
        
    }
}
