// Stand-in for the server core's Connectivity.Core.Security (see Security.cs), the members the bulk copy
// program (035) calls: a principal may act as the Windows administrator of the process for file system
// work, and paths are opened to a Windows identity.
using System;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;

namespace Connectivity.Core.Security
{
    public partial class SystemPrincipal
    {
        /// <summary>The Windows identity this principal acts as for file system work; null until allowed.</summary>
        public WindowsIdentity WindowsAdminCredentials { get; private set; }

        /// <summary>Lets this principal act as the given Windows identity (the process's) for file system work.</summary>
        public void AllowWindowsAdmin(WindowsIdentity identity)
        {
            WindowsAdminCredentials = identity;
        }
    }

    public static partial class SecurityUtil
    {
        /// <summary>Gives the account these rights on a file or folder (a Windows ACL entry); acting as the
        /// given administrator. Where the file system has no Windows ACLs the call is refused.</summary>
        public static void GrantPathPermission(string path, SecurityIdentifier account, FileSystemRights rights, WindowsIdentity admin)
        {
            if (Directory.Exists(path))
            {
                DirectorySecurity security = Directory.GetAccessControl(path);
                security.AddAccessRule(new FileSystemAccessRule(account, rights, InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit, PropagationFlags.None, AccessControlType.Allow));
                Directory.SetAccessControl(path, security);
            }
            else
            {
                FileSecurity security = File.GetAccessControl(path);
                security.AddAccessRule(new FileSystemAccessRule(account, rights, AccessControlType.Allow));
                File.SetAccessControl(path, security);
            }
        }
    }
}

namespace Connectivity.Core.Security.Utilities
{
    /// <summary>
    /// Opens a path to the current Windows user for a while: the rights are granted when made and taken
    /// back when disposed. Where the file system has no Windows ACLs (not Windows), access is the file
    /// mode's and there is nothing to grant.
    /// </summary>
    public partial class TransientPathPermission : IDisposable
    {
        readonly string path;
        readonly FileSystemAccessRule rule;

        TransientPathPermission(string path, FileSystemAccessRule rule)
        {
            this.path = path;
            this.rule = rule;
        }

        public static TransientPathPermission AllowCurrentUser(string path, FileSystemRights rights)
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
                return new TransientPathPermission(path, null);
            FileSystemAccessRule rule = new FileSystemAccessRule(WindowsIdentity.GetCurrent().User, rights,
                InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit, PropagationFlags.None, AccessControlType.Allow);
            DirectorySecurity security = Directory.GetAccessControl(path);
            security.AddAccessRule(rule);
            Directory.SetAccessControl(path, security);
            return new TransientPathPermission(path, rule);
        }

        public void Dispose()
        {
            if (rule == null || !Directory.Exists(path))
                return;
            DirectorySecurity security = Directory.GetAccessControl(path);
            security.RemoveAccessRule(rule);
            Directory.SetAccessControl(path, security);
        }
    }
}
