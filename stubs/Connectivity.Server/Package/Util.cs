// Stand-in for the server core's Connectivity.Package.Util: package files on the server (written to
// <data folder>/Packages, downloaded through PackageContent.aspx), the MSMQ settings of the ERP
// connection and the package service's coded errors.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Connectivity.Core.Exceptions;
using Connectivity.Server.Storage;

namespace Connectivity.Package.Util
{
    /// <summary>A package file kept on the server: its name, size, download address and (when read) content.</summary>
    public partial class PackageContent
    {
        public string URL { get; set; }
        public string Name { get; set; }
        public long FileSize { get; set; } = -1;
        public Stream Stream { get; set; }
    }

    /// <summary>Where the package files live and how they are found by name (the uid of PackageContent.aspx).</summary>
    public partial class PackageContentManager
    {
        /// <summary>The download page, relative to the services' virtual directory.</summary>
        public const string DownloadPage = "PackageContent.aspx";

        public static string Folder
        {
            get
            {
                string folder = Path.Combine(Store.DataFolder, "Packages");
                Directory.CreateDirectory(folder);
                return folder;
            }
        }

        /// <summary>The full path of the package file with this name (any case); a name that is no package gives 2102.</summary>
        public string GetContentAsPhysicalPathname(string uid)
        {
            string name = uid == null ? null : Path.GetFileName(uid.Trim());
            string path = string.IsNullOrEmpty(name) ? null : Directory.GetFiles(Folder)
                .FirstOrDefault(f => string.Equals(Path.GetFileName(f), name, StringComparison.OrdinalIgnoreCase));
            if (path == null)
                throw new PackageException(ERPServiceErrCodes.PackageNotFound, uid);
            return path;
        }

        public static PackageContent Describe(string path, bool withStream)
        {
            string name = Path.GetFileName(path);
            return new PackageContent
            {
                Name = name,
                FileSize = new FileInfo(path).Length,
                URL = DownloadPage + "?uid=" + name,
                Stream = withStream ? new MemoryStream(File.ReadAllBytes(path)) : null
            };
        }

        public static List<PackageContent> All()
        {
            return Directory.GetFiles(Folder).OrderBy(f => f).Select(f => Describe(f, false)).ToList();
        }
    }

    /// <summary>The MSMQ connection of the ERP link: the queues packages go out to and come in from.</summary>
    public partial class MSMQSettingsContent
    {
        public MSMQSettingsContent() { }

        public MSMQSettingsContent(string url, string physicalDir, string outgoingQueue, string incomingQueue, string deadQueue,
            string user, string password, string machineName)
        {
            Url = url;
            PhysicalDir = physicalDir;
            OutgoingQueue = outgoingQueue;
            IncomingQueue = incomingQueue;
            DeadQueue = deadQueue;
            User = user;
            Password = password;
            MachineName = machineName;
        }

        public long Id { get; set; }
        public string Url { get; set; }
        public string PhysicalDir { get; set; }
        public string OutgoingQueue { get; set; }
        public string IncomingQueue { get; set; }
        public string DeadQueue { get; set; }
        public string User { get; set; }
        public string Password { get; set; }
        public string MachineName { get; set; }
    }

    /// <summary>A coded error of the package service (codes: Core.Exceptions.ERPServiceErrCodes).</summary>
    public partial class PackageException : EncodableException
    {
        public PackageException(int code, params string[] parameters) : base(code, parameters) { }
    }
}
