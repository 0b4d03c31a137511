// Stand-in for the server core's Connectivity.Document.Services.FileService: file versions (check-out,
// check-in, undo, history, purge), associations and BOMs, file naming schemes and the document
// settings of the vault, kept in the store (see Documents.cs). File contents go through the file store
// (LocalFilestore) by upload and download tickets.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Connectivity.ContentSourceProperties.Currency;
using Connectivity.Core.Exceptions;
using Connectivity.Core.Objects;
using Connectivity.Document.Objects;
using Connectivity.Document.Util;
using Connectivity.Server.Common.Currency;
using Connectivity.Server.Common.Extensions;
using Connectivity.Server.Proxies;
using Connectivity.Document.BusinessLogic;
using Connectivity.Server.Storage;

namespace Connectivity.Document.Services
{
    public partial class FileService
    {
        #region Versions

        /// <summary>Adds a version to a master from an upload: its content resource, associations and BOM.</summary>
        internal static FileIteration AddVersion(FileMaster master, string fileName, string comment, DateTime lastWrite, FileAssociationParam[] associations,
            BOM bom, FileClassification fileClass, UploadTicket uploadTicket, FileIteration previous)
        {
            long userId = Documents.CurrentUserId;
            Resource resource = uploadTicket == null ? null : LocalFilestore.Instance.GetResource(uploadTicket);
            DateTime now = DateTime.UtcNow;
            FileIteration row = Documents.Files.Add(id => new FileIteration
            {
                IterationId = id, MasterId = master.Id, FileName = fileName, VersionFileName = fileName,
                IterationNumber = previous == null ? 1 : previous.IterationNumber + 1,
                CheckinDate = now, Comment = comment ?? "", CreateDate = previous == null ? now : previous.CreateDate, CreateUserId = userId,
                ModDate = lastWrite, FileClassification = fileClass,
                ResourceId = resource != null ? resource.Id : (previous == null ? 0 : previous.ResourceId),
                FileSize = resource != null ? resource.Size : (previous == null ? 0 : previous.FileSize),
                Checksum = resource != null ? resource.Checksum : (previous == null ? 0 : previous.Checksum),
                FileRevisionInfo = master.PendingRevision ?? (previous == null ? new FileRevisionInfo() : previous.FileRevisionInfo),
                FileLifeCycleInfo = master.PendingLifeCycle ?? (previous == null ? new FileLifeCycleInfo() : previous.FileLifeCycleInfo),
                FileCategoryInfo = master.PendingCategory ?? (previous == null ? new FileCategoryInfo() : previous.FileCategoryInfo)
            });
            if (resource != null)
                Store.Table<Resource>().Update(resource.Id, r => r.MasterId = master.Id);
            if (previous != null)
                SetProperties(row.IterationId, PropertiesOf(previous.IterationId));
            Documents.AddAssociations(row.IterationId, associations);
            if (bom != null)
                Documents.BOMs.Put(row.IterationId, new FileBOM { Id = row.IterationId, BOM = bom });
            Documents.Masters.Update(master.Id, m => { m.TipIterationId = row.IterationId; m.CheckedOut = false; m.PendingRevision = null; m.PendingLifeCycle = null; m.PendingCategory = null; });
            return Documents.FindFile(row.IterationId);
        }

        public File GetFileById(long fileId) { return Documents.GetFile(fileId); }

        public ArrayList GetFilesByIds(long[] fileIds) { return new ArrayList((fileIds ?? new long[0]).Select(Documents.GetFile).ToList()); }

        public ArrayList GetLatestFilesByIterationIds(long[] fileIds)
        {
            return new ArrayList((fileIds ?? new long[0]).Select(id => Documents.Tip(Documents.GetFile(id).MasterId)).ToList());
        }

        public File GetLatestFileByMasterId(long fileMasterId) { return Documents.Tip(fileMasterId); }

        public ArrayList GetLatestFilesByMasterIds(long[] fileMasterIds) { return new ArrayList((fileMasterIds ?? new long[0]).Select(Documents.Tip).ToList()); }

        /// <summary>The latest version of each master, null where there is no such master.</summary>
        public ArrayList FindLatestFilesByMasterIds(long[] masterIds)
        {
            return new ArrayList((masterIds ?? new long[0]).Select(id => Documents.Masters.Find(id) == null ? null : Documents.Tip(id)).ToList());
        }

        public ArrayList FindLatestFilesByPaths(string[] filePaths) { return new ArrayList((filePaths ?? new string[0]).Select(Documents.FindLatestByPath).ToList()); }

        public ArrayList GetFilesByMasterId(long fileMasterId) { Documents.GetMaster(fileMasterId); return new ArrayList(Documents.Versions(fileMasterId)); }

        public ArrayList GetFilesByMasterIds(long[] fileMasterIds) { return new ArrayList((fileMasterIds ?? new long[0]).Select(GetFilesByMasterId).ToList()); }

        public File GetFileByVersion(long fileMasterId, int versionNumber)
        {
            Documents.GetMaster(fileMasterId);
            File f = Documents.Versions(fileMasterId).FirstOrDefault(v => v.IterationNumber == versionNumber);
            if (f == null) throw new EncodableException(DocServiceErrCodes.FileNotFound, fileMasterId + "/" + versionNumber);
            return f;
        }

        public ArrayList GetFilesByVersions(long[] fileMasterIds, int[] versionNumbers)
        {
            if ((fileMasterIds ?? new long[0]).Length != (versionNumbers ?? new int[0]).Length)
                throw new EncodableException(CoreErrCodes.PASSED_IN_INCONSISTENT_BUSINESS_ENTITIES);
            return new ArrayList(fileMasterIds.Select((id, i) => GetFileByVersion(id, versionNumbers[i])).ToList());
        }

        /// <summary>For each file version, the versions of its file that the option selects: all of them, or
        /// the tip of each revision (consumable ones for the consumable options).</summary>
        public ArrayList GetFilesByHistoryType(long[] fileIds, object option)
        {
            int opt = Convert.ToInt32(option);
            ArrayList result = new ArrayList();
            foreach (long id in fileIds ?? new long[0])
            {
                List<FileIteration> versions = Documents.Versions(Documents.GetFile(id).MasterId);
                if (opt == 0) { result.Add(new ArrayList(versions)); continue; }
                bool consumable = opt >= 2;
                var revisionTips = versions.GroupBy(v => v.FileRevisionInfo.RevisionId)
                    .Select(g => g.Where(v => !consumable || v.FileLifeCycleInfo.Consumable).OrderBy(v => v.IterationNumber).LastOrDefault())
                    .Where(v => v != null).ToList();
                if (opt >= 4 && !revisionTips.Contains(versions.Last())) revisionTips.Add(versions.Last());
                result.Add(new ArrayList(revisionTips));
            }
            return result;
        }

        public ArrayList GetLatestFilesByFolderId(long folderId, bool includeHidden)
        {
            Documents.GetFolder(folderId);
            return new ArrayList(Documents.LatestInFolder(folderId).Where(f => includeHidden || !f.Hidden).ToList());
        }

        public ArrayList GetLatestFilesByFolderIds(long[] folderIds, bool includeHidden)
        {
            return new ArrayList((folderIds ?? new long[0]).Select(id => GetLatestFilesByFolderId(id, includeHidden)).ToList());
        }

        public ArrayList GetLatestFileIdsByFolderIds(long[] folderIds, bool includeHidden)
        {
            return new ArrayList((folderIds ?? new long[0]).SelectMany(id => GetLatestFilesByFolderId(id, includeHidden).Cast<File>())
                .Select(f => f.IterationId).ToList());
        }

        /// <summary>The id of the latest version of each version's file.</summary>
        public List<long> GetLatestFileIdsByIterationIds(long[] fileIds)
        {
            return (fileIds ?? new long[0]).Select(id => Documents.GetMaster(Documents.GetFile(id).MasterId).TipIterationId).ToList();
        }

        public List<DownloadTicket> GetDownloadTicketsByFileIds(long[] fileIds)
        {
            return fileIds.Select(id => Documents.GetFile(id).ToDownloadTicket()).ToList();
        }

        public List<DownloadTicket> GetDownloadTicketsByMasterIds(long[] masterIds)
        {
            return masterIds.Select(id => Documents.Tip(id).ToDownloadTicket()).ToList();
        }

        #endregion

        #region Check-out, check-in

        /// <summary>Checks out the latest version of a file (the extensions of the service are not run).</summary>
        internal static File Checkout(long fileId, string machine, string localPath)
        {
            FileIteration file = Documents.GetFile(fileId);
            FileMaster m = Documents.GetMaster(file.MasterId);
            if (m.CheckedOut)
                throw new EncodableException(m.CheckoutUserId == Documents.CurrentUserId ? DocServiceErrCodes.FileCheckedOut : DocServiceErrCodes.CheckedOutByOtherUser, file.FileName);
            if (m.TipIterationId != fileId)
                throw new EncodableException(DocServiceErrCodes.NotTipVersion, file.FileName);
            Documents.Masters.Update(m.Id, x => { x.CheckedOut = true; x.CheckoutUserId = Documents.CurrentUserId; x.CheckoutMachine = machine ?? ""; x.CheckoutLocalSpec = localPath ?? ""; x.CheckoutDate = DateTime.UtcNow; });
            return Documents.FindFile(fileId);
        }

        public File CheckoutFile(long fileId, Enum option, string machine, string localPath, string comment, ref DateTime modDate, out DownloadTicket downloadTicket)
        {
            File result = Checkout(fileId, machine, localPath);
            DateTime tipCommittedCheckinDate = result.CheckinDate;
            downloadTicket = result.ToDownloadTicket();
            object[] args = { fileId, option, machine, localPath, comment, tipCommittedCheckinDate, downloadTicket };
            ServiceExtensionCache.GetCacheObject().Post(this, "CheckoutFile", result, args);
            downloadTicket = (DownloadTicket)args[6];
            modDate = result.ModDate;
            return Documents.FindFile(fileId);
        }

        /// <summary>Undoes a check-out, with what an edit gave the file since (the extensions of the service are not run).</summary>
        internal static File UndoCheckout(long fileMasterId)
        {
            FileMaster m = Documents.GetMaster(fileMasterId);
            FileIteration tip = Documents.FindFile(m.TipIterationId);
            if (!m.CheckedOut)
                throw new EncodableException(DocServiceErrCodes.FileNotCheckedOut, tip.FileName);
            Documents.Masters.Update(fileMasterId, x => { x.CheckedOut = false; x.PendingRevision = null; x.PendingLifeCycle = null; x.PendingCategory = null; });
            return Documents.FindFile(m.TipIterationId);
        }

        public File UndoCheckoutFile(long fileMasterId, out DownloadTicket downloadTicket)
        {
            File result = UndoCheckout(fileMasterId);
            FileMaster m = Documents.GetMaster(fileMasterId);
            downloadTicket = result.ToDownloadTicket();
            object[] args = { fileMasterId, downloadTicket };
            ServiceExtensionCache.GetCacheObject().Post(this, "UndoCheckoutFile", result, args);
            downloadTicket = (DownloadTicket)args[1];
            return Documents.FindFile(m.TipIterationId);
        }

        /// <summary>Checks in a new version of a checked-out file from an upload (no upload: the tip's content).</summary>
        public File CheckinUploadedFile(long fileMasterId, string comment, bool keepCheckedOut, DateTime lastWrite, FileAssociationParam[] associations,
            BOM bom, bool copyBom, string newFileName, Enum fileClassification, bool hidden, UploadTicket uploadTicket)
        {
            FileMaster m = Documents.GetMaster(fileMasterId);
            FileIteration tip = Documents.FindFile(m.TipIterationId);
            if (!m.CheckedOut)
                throw new EncodableException(DocServiceErrCodes.FileNotCheckedOut, tip.FileName);
            if (m.CheckoutUserId != Documents.CurrentUserId)
                throw new EncodableException(DocServiceErrCodes.CheckedOutByOtherUser, tip.FileName);
            string name = string.IsNullOrEmpty(newFileName) ? tip.FileName : newFileName;
            if (!string.Equals(name, tip.FileName, StringComparison.OrdinalIgnoreCase))
            {
                Documents.CheckName(name);
                if (Documents.LatestInFolder(m.FolderId).Any(f => f.MasterId != fileMasterId && string.Equals(f.FileName, name, StringComparison.OrdinalIgnoreCase)))
                    throw new EncodableException(DocServiceErrCodes.FileExists, name);
            }
            if (bom == null && copyBom)
            {
                FileBOM old = Documents.BOMs.Find(tip.IterationId);
                bom = old == null ? null : old.BOM;
            }
            Documents.Masters.Update(fileMasterId, x => x.Hidden = hidden);
            FileIteration file = AddVersion(m, name, comment, lastWrite, associations, bom, Documents.ByNumber<FileClassification>(fileClassification), uploadTicket, tip);
            if (keepCheckedOut)
                Documents.Masters.Update(fileMasterId, x => x.CheckedOut = true);
            return Documents.FindFile(file.IterationId);
        }

        #endregion

        #region Delete and purge

        /// <summary>Removes a file master, its versions, their associations, BOMs and label entries.</summary>
        internal static void DeleteMaster(long masterId)
        {
            foreach (FileIteration v in Documents.Files.Where(f => f.MasterId == masterId))
                RemoveVersion(v.IterationId);
            Documents.Masters.Remove(masterId);
        }

        static void RemoveVersion(long iterationId)
        {
            foreach (FileAssociation a in Documents.Associations.Where(x => x.FromId == iterationId || x.ToId == iterationId))
                Documents.Associations.Remove(a.FileAssociationId);
            Documents.BOMs.Remove(iterationId);
            Documents.Files.Remove(iterationId);
        }

        /// <summary>The associations of other files' versions that point at any version of this master.</summary>
        internal static List<FileAssociation> ParentsOf(long masterId)
        {
            HashSet<long> versions = new HashSet<long>(Documents.Files.Where(f => f.MasterId == masterId).Select(f => f.IterationId));
            return Documents.Associations.Where(a => versions.Contains(a.ToId)).Select(Documents.Fill).Where(a => a.ParentFile != null && a.ParentFile.MasterId != masterId).ToList();
        }

        public ArrayList GetFileDeleteRestrictionsByMasterId(long fileMasterId, long folderId)
        {
            ArrayList result = new ArrayList();
            FileMaster m = Documents.GetMaster(fileMasterId);
            FileIteration tip = Documents.FindFile(m.TipIterationId);
            if (m.CheckedOut) result.Add(new DeleteRestriction(DocumentRestrictionCodes.FileCheckedOut, tip.FileName));
            foreach (FileAssociation a in ParentsOf(fileMasterId))
                result.Add(new DeleteRestriction(DocumentRestrictionCodes.FileDependantParents, a.ParentFile.FileName));
            return result;
        }

        public ArrayList GetFileDeleteRestrictionsByMasterIds(long[] fileMasterIds, long[] folderIds)
        {
            return new ArrayList((fileMasterIds ?? new long[0]).Select((id, i) => GetFileDeleteRestrictionsByMasterId(id, folderIds == null || i >= folderIds.Length ? -1 : folderIds[i])).ToList());
        }

        /// <summary>Why a version may not be purged: it is the tip, it is used by another file, or its
        /// lifecycle keeps it (released versions are kept unless uncontrolled ones are asked for).</summary>
        static PurgeRestriction PurgeRestrictionOf(FileIteration v, bool isTip)
        {
            if (isTip) return new PurgeRestriction(DocumentRestrictionCodes.FileOldVersion, v.MasterId, v.IterationId, v.IterationNumber, false, v.FileName, "");
            FileAssociation parent = Documents.AssociationsTo(v.IterationId, FileAssociationTypeEnum.All).FirstOrDefault();
            if (parent != null && parent.ParentFile != null)
                return new PurgeRestriction(DocumentRestrictionCodes.FileDependantParents, v.MasterId, v.IterationId, v.IterationNumber, true, v.FileName, parent.ParentFile.FileName);
            return null;
        }

        IEnumerable<FileIteration> PurgeCandidates(long masterId, bool deleteUncontrolledVersions, int keepCount, int minAge)
        {
            FileMaster m = Documents.GetMaster(masterId);
            List<FileIteration> versions = Documents.Versions(masterId).Where(v => v.IterationId != m.TipIterationId).ToList();
            int keep = Math.Max(0, keepCount);
            return versions.Take(Math.Max(0, versions.Count - keep))
                .Where(v => (DateTime.UtcNow - v.CheckinDate).TotalDays >= minAge)
                .Where(v => deleteUncontrolledVersions || v.FileLifeCycleInfo.LifeCycleStateId <= 0 || !v.FileLifeCycleInfo.Consumable);
        }

        public ArrayList GetFilePurgeRestrictionsByMasterIds(long[] fileMasterIds, bool deleteUncontrolledVersions, int keepCount, int minAge, string comment)
        {
            ArrayList result = new ArrayList();
            foreach (long id in fileMasterIds ?? new long[0])
                foreach (FileIteration v in PurgeCandidates(id, deleteUncontrolledVersions, keepCount, minAge))
                {
                    PurgeRestriction r = PurgeRestrictionOf(v, false);
                    if (r != null) result.Add(r);
                }
            return result;
        }

        public ArrayList GetFilePurgeRestrictionsByIterationIds(long[] fileIds)
        {
            ArrayList result = new ArrayList();
            foreach (long id in fileIds ?? new long[0])
            {
                FileIteration v = Documents.GetFile(id);
                PurgeRestriction r = PurgeRestrictionOf(v, Documents.GetMaster(v.MasterId).TipIterationId == id);
                if (r != null) result.Add(r);
            }
            return result;
        }

        ArrayList Purge(IEnumerable<FileIteration> versions, bool unconditional)
        {
            ArrayList result = new ArrayList();
            foreach (FileIteration v in versions.ToList())
            {
                bool isTip = Documents.GetMaster(v.MasterId).TipIterationId == v.IterationId;
                PurgeRestriction r = PurgeRestrictionOf(v, isTip);
                if (r != null && !(unconditional && r.CanOverride))
                {
                    result.Add(new PurgeStatus(r.Code, v));
                    continue;
                }
                RemoveVersion(v.IterationId);
                result.Add(new PurgeStatus(0, v));
            }
            return result;
        }

        public ArrayList PurgeFilesByMasterIds(long[] fileMasterIds, bool deleteUncontrolledVersions, int keepCount, int minAge, string comment)
        {
            return Purge((fileMasterIds ?? new long[0]).SelectMany(id => PurgeCandidates(id, deleteUncontrolledVersions, keepCount, minAge)), false);
        }

        public ArrayList PurgeFilesByMasterIdsUnconditional(long[] fileMasterIds, bool deleteUncontrolledVersions, int keepCount, int minAge, string comment)
        {
            return Purge((fileMasterIds ?? new long[0]).SelectMany(id => PurgeCandidates(id, deleteUncontrolledVersions, keepCount, minAge)), true);
        }

        public ArrayList PurgeFilesByIterationIds(long[] fileIds) { return Purge((fileIds ?? new long[0]).Select(Documents.GetFile), false); }

        public ArrayList PurgeFilesByIterationIdsUnconditional(long[] fileIds) { return Purge((fileIds ?? new long[0]).Select(Documents.GetFile), true); }

        #endregion
    }
}
