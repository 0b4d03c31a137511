using System;
using System.IO;
using System.Security.Principal;
using Connectivity.Core.Security;
using Connectivity.Core.Services;
using Connectivity.Server.Storage;
using VaultBCP;
using VaultBCP.Serialization;
using File = System.IO.File;

namespace BulkCopy.Tests
{
    /// <summary>
    /// An empty knowledge vault of the stand-in server core in a new data folder, signed in as its
    /// administrator the way Processor.SignIn does (its edition check aside: the stand-in is the lowest
    /// edition, so the jobs start behind it), and the jobs run as Processor.begin runs them after sign-in.
    /// </summary>
    sealed class Vault
    {
        public readonly string DataFolder = Temp.Folder();

        public Vault()
        {
            Store.Open(DataFolder);
            SignIn();
        }

        /// <summary>Processor.SignIn and InitUsingToken up to the edition check.</summary>
        public static void SignIn()
        {
            SystemPrincipal.Assign();
            SystemPrincipal.Assign(new SecurityService().SignIn(Environment.MachineName, "Administrator", "", "Vault"));
            SystemPrincipal.CurrentPrincipal.AllowWindowsAdmin(WindowsIdentity.GetCurrent());
            SecurityUtil.EnsureProcessesTemporaryDirectoryPermission();
            if (!SystemIdentity.CurrentIdentity.HasPermission(46L))
                throw new ApplicationException("User is not a vault administrator");
        }

        /// <summary>Runs one operation as Main and Processor.begin do, and returns what it printed.</summary>
        public static string Run(Operation op, string packageDir, Inclusions inclusions = Inclusions.All, string folderRoot = null,
            bool ignoreMissingDesignFiles = false, bool sanitize = false, int verboseLevel = 0)
        {
            using (var output = new Output())
            using (var p = new Processor(op, packageDir, "Administrator", "", "Vault", inclusions, ignoreMissingDesignFiles, folderRoot, null, false, false, verboseLevel, sanitize))
            {
                if (op == Operation.Export)
                    Directory.CreateDirectory(packageDir);
                p.Initialize();
                Processor.InsertImportSprocs();
                try
                {
                    switch (op)
                    {
                        case Operation.Export: p.Export(); break;
                        case Operation.Import: p.Import(); break;
                        case Operation.Validate: p.Validate(); break;
                    }
                }
                finally
                {
                    Processor.cleanupImportSprocs();
                    p.Context.flushOutputBuffer();
                }
                return output.Text;
            }
        }

        /// <summary>A copy of a package of the tests' Packages folder, in a new folder.</summary>
        public static string Package(string name)
        {
            string target = Path.Combine(Temp.Folder(), name);
            Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Packages", name), target);
            return target;
        }

        static void Copy(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string file in Directory.GetFiles(from))
                File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
            foreach (string dir in Directory.GetDirectories(from))
                Copy(dir, Path.Combine(to, Path.GetFileName(dir)));
        }
    }
}
