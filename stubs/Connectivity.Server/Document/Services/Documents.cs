// Stand-in for the server core's document database: the tables of folders, file masters and file
// versions, associations and BOMs, and the helpers that the document services share.
using System;
using System.Collections.Generic;
using System.Linq;
using Connectivity.ContentSourceProperties.Currency;
using Connectivity.Core.Exceptions;
using Connectivity.Core.Objects;
using Connectivity.Core.Security;
using Connectivity.Document.Objects;
using Connectivity.Server.Storage;

namespace Connectivity.Document.Services
{
    /// <summary>A file master: what all versions of one file share (folder, check-out state).</summary>
    public partial class FileMaster
    {
        public long Id { get; set; }
        public long FolderId { get; set; }
        public long TipIterationId { get; set; }
        public bool CheckedOut { get; set; }
        public long CheckoutUserId { get; set; }
        public string CheckoutMachine { get; set; }
        public string CheckoutLocalSpec { get; set; }
        public DateTime CheckoutDate { get; set; }
        public bool Hidden { get; set; }
        public bool TrackStatus { get; set; } = true;
        /// <summary>Behaviors an edit gave the checked-out file; its next version takes them (null: the tip's).</summary>
        public FileRevisionInfo PendingRevision { get; set; }
        public FileLifeCycleInfo PendingLifeCycle { get; set; }
        public FileCategoryInfo PendingCategory { get; set; }
    }

    /// <summary>The BOM stored with a file version.</summary>
    public partial class FileBOM
    {
        public long Id { get; set; }
        public BOM BOM { get; set; }
    }

    /// <summary>The document services' settings of the vault, by name.</summary>
    public partial class VaultOptions
    {
        public Dictionary<string, string> Values { get; set; } = new Dictionary<string, string>();
    }

    static partial class Documents
    {
        public const string RootName = "$";

        public static Table<Folder> Folders { get { return Store.Table<Folder>(); } }
        public static Table<FileMaster> Masters { get { return Store.Table<FileMaster>(); } }
        public static Table<FileIteration> Files { get { return Store.Table<FileIteration>("File"); } }
        public static Table<FileAssociation> Associations { get { return Store.Table<FileAssociation>(); } }
        public static Table<FileBOM> BOMs { get { return Store.Table<FileBOM>("BOM"); } }
        public static Table<VaultOptions> Options { get { return Store.Table<VaultOptions>("DocumentOptions"); } }

        /// <summary>A server enum value from a web tier's enum of the same numbers.</summary>
        public static T ByNumber<T>(Enum value) where T : struct
        {
            return (T)Enum.ToObject(typeof(T), Convert.ToInt32(value));
        }

        public static long CurrentUserId { get { Token t = SystemPrincipal.CurrentPrincipal?.Token; return t == null ? 0 : t.UserId; } }

        public static string UserName(long userId)
        {
            User user = Store.Table<User>().Find(userId);
            return user == null ? "" : user.Name;
        }

        public static Folder Root()
        {
            Folder root = Folders.Where(f => f.ParentId == -1).FirstOrDefault();
            if (root == null)
                root = Folders.Add(id => new Folder { FolderId = id, FolderName = RootName, FullName = RootName, ParentId = -1, CreateDate = DateTime.UtcNow, CreateUserId = CurrentUserId, CreateUserName = UserName(CurrentUserId) });
            return root;
        }

        public static Folder FindFolder(long id)
        {
            Root();
            Folder f = Folders.Find(id);
            if (f != null)
                f.ChildCount = Folders.Where(c => c.ParentId == id).Count;
            return f;
        }

        public static Folder GetFolder(long id)
        {
            Folder f = FindFolder(id);
            if (f == null) throw new EncodableException(DocServiceErrCodes.FolderNotFound, id.ToString());
            return f;
        }

        public static Folder FindFolderByPath(string path)
        {
            Root();
            string p = (path ?? "").Replace('\\', '/').TrimEnd('/');
            Folder f = Folders.Where(x => string.Equals(x.FullName, p, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
            return f == null ? null : FindFolder(f.FolderId);
        }

        public static List<Folder> Children(long parentId, bool recurse)
        {
            List<Folder> result = new List<Folder>();
            foreach (Folder c in Folders.Where(f => f.ParentId == parentId).OrderBy(f => f.FolderName, StringComparer.OrdinalIgnoreCase))
            {
                result.Add(FindFolder(c.FolderId));
                if (recurse) result.AddRange(Children(c.FolderId, true));
            }
            return result;
        }

        public static bool IsDescendantOrSelf(long folderId, long ancestorId)
        {
            for (Folder f = Folders.Find(folderId); f != null; f = Folders.Find(f.ParentId))
                if (f.FolderId == ancestorId) return true;
            return false;
        }

        public static void CheckName(string name)
        {
            if (string.IsNullOrEmpty(name) || name.IndexOfAny(new[] { '/', '\\', ':', '*', '?', '"', '<', '>', '|' }) >= 0 || name.Trim() != name)
                throw new EncodableException(DocServiceErrCodes.InvalidName, name ?? "");
        }

        /// <summary>A file version as handed out: the stored row with its master's current state.</summary>
        public static FileIteration Compose(FileIteration row)
        {
            if (row == null) return null;
            FileMaster m = Masters.Find(row.MasterId);
            FileIteration tip = m == null ? null : Files.Find(m.TipIterationId);
            if (m != null)
            {
                row.FolderId = m.FolderId;
                row.CheckedOut = m.CheckedOut;
                row.CheckoutUserId = m.CheckedOut ? m.CheckoutUserId : -1;
                row.CheckoutMachine = m.CheckedOut ? m.CheckoutMachine : "";
                row.CheckoutLocalSpec = m.CheckedOut ? m.CheckoutLocalSpec : "";
                row.Hidden = m.Hidden;
                row.FileStatus = m.TrackStatus ? FileStatus.UpToDate : FileStatus.Unknown;
            }
            if (tip != null)
                row.MaxCkInIterationNumber = tip.IterationNumber;
            row.CreateUserName = UserName(row.CreateUserId);
            return row;
        }

        public static FileIteration FindFile(long iterationId) { return Compose(Files.Find(iterationId)); }

        public static FileIteration GetFile(long iterationId)
        {
            FileIteration f = FindFile(iterationId);
            if (f == null) throw new EncodableException(DocServiceErrCodes.FileNotFound, iterationId.ToString());
            return f;
        }

        public static FileMaster GetMaster(long masterId)
        {
            FileMaster m = Masters.Find(masterId);
            if (m == null) throw new EncodableException(DocServiceErrCodes.FileNotFound, masterId.ToString());
            return m;
        }

        public static FileIteration Tip(long masterId) { return FindFile(GetMaster(masterId).TipIterationId); }

        public static List<FileIteration> Versions(long masterId)
        {
            return Files.Where(f => f.MasterId == masterId).OrderBy(f => f.IterationNumber).Select(Compose).ToList();
        }

        public static List<FileIteration> LatestInFolder(long folderId)
        {
            return Masters.Where(m => m.FolderId == folderId).Select(m => FindFile(m.TipIterationId)).Where(f => f != null)
                .OrderBy(f => f.FileName, StringComparer.OrdinalIgnoreCase).ToList();
        }

        public static FileIteration FindLatestByPath(string path)
        {
            string p = (path ?? "").Replace('\\', '/');
            int slash = p.LastIndexOf('/');
            if (slash < 0) return null;
            Folder folder = FindFolderByPath(p.Substring(0, slash));
            if (folder == null) return null;
            string name = p.Substring(slash + 1);
            return LatestInFolder(folder.FolderId).FirstOrDefault(f => string.Equals(f.FileName, name, StringComparison.OrdinalIgnoreCase));
        }

        public static string PathOf(File f)
        {
            Folder folder = FindFolder(f.FolderId);
            return (folder == null ? RootName : folder.FullName) + "/" + f.FileName;
        }

        public static List<FileAssociation> AssociationsFrom(long iterationId, FileAssociationTypeEnum types)
        {
            return Associations.Where(a => a.FromId == iterationId && Matches(a.AssociationType, types)).Select(Fill).ToList();
        }

        public static List<FileAssociation> AssociationsTo(long iterationId, FileAssociationTypeEnum types)
        {
            return Associations.Where(a => a.ToId == iterationId && Matches(a.AssociationType, types)).Select(Fill).ToList();
        }

        static bool Matches(AssociationTypeEnum type, FileAssociationTypeEnum types)
        {
            return type == AssociationTypeEnum.Attachment ? (types & FileAssociationTypeEnum.Attachment) != 0 : (types & FileAssociationTypeEnum.Dependency) != 0;
        }

        public static FileAssociation Fill(FileAssociation a)
        {
            a.ParentFile = FindFile(a.FromId);
            a.ChildFile = FindFile(a.ToId);
            if (a.ChildFile != null)
            {
                a.ToFileMasterId = a.ChildFile.MasterId;
                a.VaultPathChanged = !string.IsNullOrEmpty(a.ExpectedVaultPath) && !string.Equals(a.ExpectedVaultPath, PathOf(a.ChildFile), StringComparison.OrdinalIgnoreCase);
            }
            return a;
        }

        /// <summary>Stores a version's associations as sent (each to an existing file version).</summary>
        public static void AddAssociations(long fromId, FileAssociationParam[] associations)
        {
            foreach (FileAssociationParam p in associations ?? new FileAssociationParam[0])
            {
                if (p == null) continue;
                FileIteration child = GetFile(p.ToId);
                Associations.Add(id => new FileAssociation
                {
                    FileAssociationId = id, FromId = fromId, ToId = child.IterationId, ToFileMasterId = child.MasterId,
                    AssociationType = p.AssociationType, Source = p.Source ?? "", RefId = p.RefId ?? "",
                    ExpectedVaultPath = p.ExpectedVaultPath ?? "", ParentVaultPath = p.ParentVaultPath ?? ""
                });
            }
        }

        /// <summary>A vault setting of the document services (site and design-visualization settings), or the default.</summary>
        public static string Option(string name, string defaultValue)
        {
            VaultOptions o = Options.Find(1);
            string value;
            return o != null && o.Values.TryGetValue(name, out value) ? value : defaultValue;
        }

        public static void SetOption(string name, string value)
        {
            VaultOptions o = Options.Find(1) ?? new VaultOptions();
            o.Values[name] = value ?? "";
            Options.Put(1, o);
        }
    }
}
