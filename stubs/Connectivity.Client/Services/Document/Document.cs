// Stands in for the client service layer's document classes (Connectivity.Services.Document):
// files (masters), file versions, folders and paths, and the document service over the in-memory vault.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Connections;
using Connectivity.Client;
using Connectivity.Request.Foundation.Currency;

namespace Connectivity.Services.Document
{
    /// <summary>One version of a file.</summary>
    public class FileVersion : IEntity
    {
        /// <summary>A file version and where it sits in the vault.</summary>
        public class Path
        {
            public Path(FileVersion fileVersion, string virtualPath)
            {
                FileVersion = fileVersion;
                VirtualPath = virtualPath;
            }

            public FileVersion FileVersion { get; private set; }
            public File File { get { return FileVersion.File; } }
            public string VirtualPath { get; private set; }
        }

        /// <summary>A file version this one uses (a part of an assembly...).</summary>
        public class Dependency
        {
            public long ParentId { get; set; }
            public long ChildId { get; set; }
            public FileVersion Parent { get; set; }
            public FileVersion Child { get; set; }
        }

        public long Id { get; set; }
        public long VersionId { get { return Id; } }
        public long MasterId { get; set; }
        public long FolderId { get; set; }
        public string Name { get; set; }
        public int VersionNumber { get; set; }
        public Autodesk.Connectivity.WebServices.FileClassification FileClass { get; set; }
        public bool CheckedOut { get; set; }
        public long CheckedOutUserId { get; set; }
        public bool Cloaked { get; set; }
        public DateTime CreateDate { get; set; }
        public long FileSize { get; set; }
        public string Comment { get; set; }

        public long EntityIterationId { get { return Id; } }
        public long EntityMasterId { get { return MasterId; } }
        public string EntityClassName { get { return "FILE"; } }

        /// <summary>The file (master) of this version, with this version at hand.</summary>
        public File File { get { return new File(this); } }

        public FileVersion Clone() { return (FileVersion)MemberwiseClone(); }
        public override bool Equals(object obj) { FileVersion o = obj as FileVersion; return o != null && o.Id == Id; }
        public override int GetHashCode() { return Id.GetHashCode(); }
        public override string ToString() { return Name; }
    }

    /// <summary>A file (its master) with the version at hand.</summary>
    public class File : IEntity
    {
        public const string PROP_VERSION_NUMBER = "VersionNumber";
        public const string PROP_CLIENT_FILE_NAME = "ClientFileName";

        [Flags]
        public enum Attributes { None = 0, CheckedOutByUser = 1, Visualization = 2, Hidden = 4 }

        public File(FileVersion version) { FileVersion = version; }

        /// <summary>The folders the file is in (its folder first).</summary>
        public List<Folder> ParentFolders(Connection connection)
        {
            return new List<Folder> { DocServices.Instance.GetFolderById(connection, FileVersion.FolderId) };
        }

        public FileVersion FileVersion { get; set; }
        /// <summary>The file (master) id: a file is the same file whatever its version (ownership and file maps key files by it).</summary>
        public long Id { get { return FileVersion.MasterId; } }
        public long MasterId { get { return FileVersion.MasterId; } }
        public string Name { get { return FileVersion.Name; } }
        public bool Cloaked { get { return FileVersion.Cloaked; } }
        public bool CheckedOut { get { return FileVersion.CheckedOut; } }
        public long CheckedOutUserId { get { return FileVersion.CheckedOutUserId; } }
        public long EntityIterationId { get { return FileVersion.Id; } }
        public long EntityMasterId { get { return FileVersion.MasterId; } }
        public string EntityClassName { get { return "FILE"; } }
        public override string ToString() { return Name; }
    }

    /// <summary>A file in the vault by its full path ($/folder/name).</summary>
    public class FilePath
    {
        public FilePath(File file, Folder folder)
        {
            File = file;
            Folder = folder;
            Path = folder.FullName + "/" + file.Name;
        }

        public File File { get; private set; }
        public Folder Folder { get; private set; }
        public string Path { get; private set; }
    }

    public class Folder : IEntity
    {
        public long Id { get; set; }
        public long ParentId { get; set; }
        public string Name { get; set; }
        public string FullName { get; set; }
        public long EntityIterationId { get { return Id; } }
        public long EntityMasterId { get { return Id; } }
        public string EntityClassName { get { return "FLDR"; } }
        public override string ToString() { return FullName; }
    }

    /// <summary>The document service (files, folders) over the in-memory vault.</summary>
    public partial class DocServices
    {
        public static readonly DocServices Instance = new DocServices();

        internal static VaultStore Store(Connection connection)
        {
            if (connection == null)
                throw new ServerException(300, "Not signed in.");
            return connection.Store;
        }

        /// <summary>A file version by id; the error 1000 for an unknown id.</summary>
        public FileVersion GetFileVersionById(Connection connection, long id)
        {
            FileVersion v = Store(connection).FileVersions.FirstOrDefault(f => f.Id == id);
            if (v == null)
                throw new ServerException(1000, "No file version " + id);
            return v.Clone();
        }

        /// <summary>The file versions, in the order of the ids.</summary>
        public List<FileVersion> GetFileVersionsByIDs(Connection connection, IEnumerable<long> ids)
        {
            return ids.Select(id => GetFileVersionById(connection, id)).ToList();
        }

        public File GetFileByVersionId(Connection connection, long fileVersionId)
        {
            return new File(GetFileVersionById(connection, fileVersionId));
        }

        public List<FilePath> GetFilePathsByFileIds(Connection connection, IEnumerable<long> fileVersionIds)
        {
            return fileVersionIds.Select(id => GetFilePath(connection, id)).ToList();
        }

        /// <summary>The versions of a file, newest first.</summary>
        public List<FileVersion> GetFileVersionsByMasterId(Connection connection, long masterId)
        {
            return Store(connection).FileVersions.Where(f => f.MasterId == masterId).OrderByDescending(f => f.VersionNumber).Select(f => f.Clone()).ToList();
        }

        public FilePath GetFilePath(Connection connection, long fileVersionId)
        {
            FileVersion v = GetFileVersionById(connection, fileVersionId);
            return new FilePath(new File(v), GetFolderById(connection, v.FolderId));
        }

        /// <summary>The files a file version uses.</summary>
        public List<FileVersion.Dependency> GetDependencies(Connection connection, long fileVersionId)
        {
            VaultStore store = Store(connection);
            return store.FileDependencies.Where(d => d.Key == fileVersionId)
                .Select(d => new FileVersion.Dependency { ParentId = fileVersionId, ChildId = d.Value, Parent = GetFileVersionById(connection, fileVersionId), Child = GetFileVersionById(connection, d.Value) }).ToList();
        }

        /// <summary>Makes a new (latest) version of the file with the content of the given version.</summary>
        public FileVersion CheckInNewVersion(Connection connection, FileVersion from, string comment)
        {
            VaultStore store = Store(connection);
            FileVersion latest = store.FileVersions.Where(f => f.MasterId == from.MasterId).OrderBy(f => f.VersionNumber).Last();
            if (latest.CheckedOut && latest.CheckedOutUserId != connection.UserID)
                throw new ServerException(1013, from.Name + " is checked out by another user.");
            FileVersion v = latest.Clone();
            v.Id = store.NewId();
            v.VersionNumber = latest.VersionNumber + 1;
            v.FileSize = from.FileSize;
            v.Comment = comment;
            v.CreateDate = DateTime.Now;
            v.CheckedOut = false;
            store.FileVersions.Add(v);
            return v.Clone();
        }

        public Folder GetFolderById(Connection connection, long id)
        {
            Folder f = Store(connection).Folders.FirstOrDefault(x => x.Id == id);
            if (f == null)
                throw new ServerException(1001, "No folder " + id);
            return f;
        }
    }
}
