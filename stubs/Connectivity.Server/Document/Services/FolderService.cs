// Stand-in for the server core's Connectivity.Document.Services.FolderService: the vault's folder tree
// and the files in each folder (add, move, delete), kept in the store (see Documents.cs). Registered
// service extensions run after the operations that they extend (ServiceExtensionCache).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Connectivity.ContentSourceProperties.Currency;
using Connectivity.Core.Exceptions;
using Connectivity.Document.Objects;
using Connectivity.Document.Util;
using Connectivity.Server.Common.Currency;
using Connectivity.Server.Common.Extensions;

namespace Connectivity.Document.Services
{
    public partial class FolderService
    {
        public Folder GetFolderRoot() { return Documents.Root(); }

        public Folder GetFolderById(long folderId) { return Documents.GetFolder(folderId); }

        /// <summary>The folder at this vault path; a path that is not found gives a folder with id -1.</summary>
        /// <summary>The folder at a vault path; an unknown path is refused (FolderPathNotFound, which 035 reads).</summary>
        public Folder GetFolderByPath(string path)
        {
            Folder f = Documents.FindFolderByPath(path);
            if (f == null) throw new EncodableException(DocServiceErrCodes.FolderPathNotFound, path ?? "");
            return f;
        }

        /// <summary>The folder at each path; a folder that is not found has the id -1.</summary>
        public ArrayList GetFoldersByPaths(string[] paths)
        {
            return new ArrayList((paths ?? new string[0]).Select(p => Documents.FindFolderByPath(p) ?? new Folder { FolderId = -1, FullName = p }).ToList());
        }

        /// <summary>The folder at each path, null where none is.</summary>
        public ArrayList FindFoldersByPaths(string[] paths)
        {
            return new ArrayList((paths ?? new string[0]).Select(Documents.FindFolderByPath).ToList());
        }

        public ArrayList GetFoldersByIds(long[] folderIds)
        {
            return new ArrayList((folderIds ?? new long[0]).Select(Documents.GetFolder).ToList());
        }

        public ArrayList FindFoldersByIds(long[] folderIds)
        {
            return new ArrayList((folderIds ?? new long[0]).Select(Documents.FindFolder).ToList());
        }

        public ArrayList GetFoldersByParentId(long parentFolderId, bool recurse)
        {
            Documents.GetFolder(parentFolderId);
            return new ArrayList(Documents.Children(parentFolderId, recurse));
        }

        /// <summary>For each parent, the list of its child folders.</summary>
        public ArrayList GetFoldersByParentIds(long[] parentFolderIds, bool recurse)
        {
            return new ArrayList((parentFolderIds ?? new long[0]).Select(id => GetFoldersByParentId(id, recurse)).ToList());
        }

        public ArrayList GetFolderIdsByParentIds(long[] parentFolderIds, bool recurse)
        {
            return new ArrayList((parentFolderIds ?? new long[0]).Select(id => Documents.Children(id, recurse).Select(f => f.FolderId).ToArray()).ToList());
        }

        public ArrayList GetFoldersByFileMasterId(long fileMasterId)
        {
            return new ArrayList { Documents.GetFolder(Documents.GetMaster(fileMasterId).FolderId) };
        }

        public ArrayList GetFoldersByFileMasterIds(long[] fileMasterIds)
        {
            return new ArrayList((fileMasterIds ?? new long[0]).Select(GetFoldersByFileMasterId).ToList());
        }

        public Folder AddFolder(string name, long parentId, bool isLibrary)
        {
            Folder folder = Add(name, parentId, isLibrary);
            ServiceExtensionCache.GetCacheObject().Post(this, "AddFolder", ref folder, name, parentId, isLibrary);
            return Documents.GetFolder(folder.FolderId);
        }

        /// <summary>Adds a folder (the extensions of the service are not run).</summary>
        internal static Folder Add(string name, long parentId, bool isLibrary)
        {
            Documents.CheckName(name);
            Folder parent = Documents.GetFolder(parentId);
            if (Documents.Folders.Where(f => f.ParentId == parentId && string.Equals(f.FolderName, name, StringComparison.OrdinalIgnoreCase)).Any())
                throw new EncodableException(DocServiceErrCodes.FolderExists, name);
            long userId = Documents.CurrentUserId;
            Folder folder = Documents.Folders.Add(id => new Folder
            {
                FolderId = id, FolderName = name, ParentId = parentId, FullName = parent.FullName + "/" + name, Library = isLibrary || parent.Library,
                CreateDate = DateTime.UtcNow, CreateUserId = userId, CreateUserName = Documents.UserName(userId)
            });
            return Documents.GetFolder(folder.FolderId);
        }

        public Folder UpdateFolderName(long folderId, string folderName)
        {
            DocumentRestrictions restrictions = GetFolderRenameRestrictions(folderId, folderName);
            if (restrictions.Count > 0)
                throw new EncodableException(((DocumentRestriction)restrictions[0]).Code, ((DocumentRestriction)restrictions[0]).Parameters);
            Folder folder = Documents.GetFolder(folderId);
            Documents.Folders.Update(folderId, f => f.FolderName = folderName);
            Rebase(folderId, Documents.GetFolder(folder.ParentId).FullName + "/" + folderName);
            return Documents.GetFolder(folderId);
        }

        public Folder UpdateFolderUNCPath(long folderId, string uncPath)
        {
            Documents.GetFolder(folderId);
            Documents.Folders.Update(folderId, f => f.FullUncPath = uncPath ?? "");
            return Documents.GetFolder(folderId);
        }

        /// <summary>Sets a folder's path and those of everything below it.</summary>
        static void Rebase(long folderId, string fullName)
        {
            Documents.Folders.Update(folderId, f => f.FullName = fullName);
            foreach (Folder child in Documents.Folders.Where(f => f.ParentId == folderId))
                Rebase(child.FolderId, fullName + "/" + child.FolderName);
        }

        public DocumentRestrictions GetFolderRenameRestrictions(long folderId, string newFolderName)
        {
            DocumentRestrictions result = new DocumentRestrictions();
            Folder folder = Documents.FindFolder(folderId);
            if (folder == null) { result.Add(new DocumentRestriction(DocumentRestrictionCodes.BadFolderId, folderId.ToString())); return result; }
            if (folder.ParentId == -1) result.Add(new DocumentRestriction(DocumentRestrictionCodes.FolderIsRoot, folder.FullName));
            else if (Documents.Folders.Where(f => f.ParentId == folder.ParentId && f.FolderId != folderId && string.Equals(f.FolderName, newFolderName, StringComparison.OrdinalIgnoreCase)).Any())
                result.Add(new DocumentRestriction(DocumentRestrictionCodes.MoveFolderExists, newFolderName));
            Documents.CheckName(newFolderName);
            return result;
        }

        public DocumentRestrictions GetFolderMoveRestrictions(long folderId, long newParentFolderId)
        {
            DocumentRestrictions result = new DocumentRestrictions();
            Folder folder = Documents.FindFolder(folderId), parent = Documents.FindFolder(newParentFolderId);
            if (folder == null || parent == null) { result.Add(new DocumentRestriction(DocumentRestrictionCodes.BadFolderId, (folder == null ? folderId : newParentFolderId).ToString())); return result; }
            if (folder.ParentId == -1) result.Add(new DocumentRestriction(DocumentRestrictionCodes.FolderIsRoot, folder.FullName));
            else if (folderId == newParentFolderId) result.Add(new DocumentRestriction(DocumentRestrictionCodes.MoveFolderDestinationIsSelf, folder.FullName));
            else if (Documents.IsDescendantOrSelf(newParentFolderId, folderId)) result.Add(new DocumentRestriction(DocumentRestrictionCodes.MoveFolderDestinationIsDescendant, folder.FullName, parent.FullName));
            else if (Documents.Folders.Where(f => f.ParentId == newParentFolderId && string.Equals(f.FolderName, folder.FolderName, StringComparison.OrdinalIgnoreCase)).Any())
                result.Add(new DocumentRestriction(DocumentRestrictionCodes.MoveFolderExists, folder.FolderName, parent.FullName));
            else if (Documents.LatestInFolder(newParentFolderId).Any(f => string.Equals(f.FileName, folder.FolderName, StringComparison.OrdinalIgnoreCase)))
                result.Add(new DocumentRestriction(DocumentRestrictionCodes.MoveFolderFolderFileNameCollision, folder.FolderName, parent.FullName));
            if (result.Count == 0 && CheckedOutBelow(folderId).Any())
                result.Add(new DocumentRestriction(DocumentRestrictionCodes.MoveFolderDescendentCheckedOut, folder.FullName));
            return result;
        }

        public void MoveFolder(long folderId, long newParentFolderId)
        {
            DocumentRestrictions restrictions = GetFolderMoveRestrictions(folderId, newParentFolderId);
            if (restrictions.Count > 0)
                throw new EncodableException(((DocumentRestriction)restrictions[0]).Code, ((DocumentRestriction)restrictions[0]).Parameters);
            Folder folder = Documents.GetFolder(folderId);
            Documents.Folders.Update(folderId, f => f.ParentId = newParentFolderId);
            Rebase(folderId, Documents.GetFolder(newParentFolderId).FullName + "/" + folder.FolderName);
        }

        static IEnumerable<FileMaster> CheckedOutBelow(long folderId)
        {
            return Documents.Masters.Where(m => m.CheckedOut && Documents.IsDescendantOrSelf(m.FolderId, folderId));
        }

        static IEnumerable<FileMaster> MastersBelow(long folderId)
        {
            return Documents.Masters.Where(m => Documents.IsDescendantOrSelf(m.FolderId, folderId));
        }

        /// <summary>What stops the folder from being deleted: it is the root, or a file in it is checked out or used by a file outside it.</summary>
        public ArrayList GetFolderDeleteRestrictionsById(long folderId)
        {
            ArrayList result = new ArrayList();
            Folder folder = Documents.GetFolder(folderId);
            if (folder.ParentId == -1)
                result.Add(new DeleteFolderRestriction(DocumentRestrictionCodes.FolderIsRoot, folder.FullName, ""));
            foreach (FileMaster m in MastersBelow(folderId))
            {
                FileIteration tip = Documents.FindFile(m.TipIterationId);
                if (m.CheckedOut)
                    result.Add(new DeleteFolderRestriction(DocumentRestrictionCodes.FileCheckedOut, tip.FileName, folder.FullName));
                foreach (FileAssociation parent in FileService.ParentsOf(m.Id))
                    if (!Documents.IsDescendantOrSelf(parent.ParentFile.FolderId, folderId))
                        result.Add(new DeleteFolderRestriction(DocumentRestrictionCodes.FileDependantParents, tip.FileName, parent.ParentFile.FileName));
            }
            return result;
        }

        public ArrayList GetFolderDeleteRestrictionsByIds(long[] folderIds)
        {
            return new ArrayList((folderIds ?? new long[0]).Select(GetFolderDeleteRestrictionsById).ToList());
        }

        public void DeleteFolder(long folderId)
        {
            ArrayList restrictions = GetFolderDeleteRestrictionsById(folderId);
            if (restrictions.Count > 0)
                throw new EncodableException(((DeleteFolderRestriction)restrictions[0]).Code, ((DeleteFolderRestriction)restrictions[0]).Param, ((DeleteFolderRestriction)restrictions[0]).Param2);
            DeleteFolderUnconditional(folderId);
        }

        /// <summary>Deletes the folder, everything below it and every version of the files in it.</summary>
        public void DeleteFolderUnconditional(long folderId)
        {
            Folder folder = Documents.GetFolder(folderId);
            if (folder.ParentId == -1)
                throw new EncodableException(DocServiceErrCodes.FolderIsRoot, folder.FullName);
            foreach (FileMaster m in MastersBelow(folderId).ToList())
                FileService.DeleteMaster(m.Id);
            foreach (Folder f in Documents.Children(folderId, true).Concat(new[] { folder }).ToList())
                Documents.Folders.Remove(f.FolderId);
        }

        public File AddUploadedFile(long folderId, string filename, string comment, DateTime lastWrite, FileAssociationParam[] associations,
            BOM bom, Enum fileClass, bool hidden, UploadTicket uploadTicket)
        {
            File file = AddFile(folderId, filename, comment, lastWrite, associations, bom, fileClass, hidden, uploadTicket);
            ServiceExtensionCache.GetCacheObject().Post(this, "AddUploadedFile", ref file, folderId, filename, comment, lastWrite, associations, bom, fileClass, hidden, uploadTicket);
            return Documents.FindFile(file.IterationId);
        }

        /// <summary>Adds a file from an upload (the extensions of the service are not run).</summary>
        internal static File AddFile(long folderId, string filename, string comment, DateTime lastWrite, FileAssociationParam[] associations,
            BOM bom, Enum fileClass, bool hidden, UploadTicket uploadTicket)
        {
            Documents.CheckName(filename);
            Documents.GetFolder(folderId);
            if (Documents.LatestInFolder(folderId).Any(f => string.Equals(f.FileName, filename, StringComparison.OrdinalIgnoreCase)))
                throw new EncodableException(DocServiceErrCodes.FileExists, filename);
            if (FileService.UniqueFileNameRequired && Documents.Masters.All().Select(m => Documents.FindFile(m.TipIterationId)).Any(f => f != null && string.Equals(f.FileName, filename, StringComparison.OrdinalIgnoreCase)))
                throw new EncodableException(DocServiceErrCodes.FileExists, filename);
            FileMaster master = Documents.Masters.Add(id => new FileMaster { Id = id, FolderId = folderId, Hidden = hidden });
            File file = FileService.AddVersion(master, filename, comment, lastWrite, associations, bom, Documents.ByNumber<FileClassification>(fileClass), uploadTicket, null);
            return Documents.FindFile(file.IterationId);
        }

        /// <summary>Moves a file (every version) from one folder to another.</summary>
        public void MoveFile(long fileMasterId, long srcFolderId, long dstFolderId)
        {
            FileMaster m = Documents.GetMaster(fileMasterId);
            Documents.GetFolder(dstFolderId);
            if (m.FolderId != srcFolderId)
                throw new EncodableException(DocServiceErrCodes.ER_INVALID_PARAM, srcFolderId.ToString());
            FileIteration tip = Documents.FindFile(m.TipIterationId);
            if (Documents.LatestInFolder(dstFolderId).Any(f => f.MasterId != fileMasterId && string.Equals(f.FileName, tip.FileName, StringComparison.OrdinalIgnoreCase)))
                throw new EncodableException(DocServiceErrCodes.FileExists, tip.FileName);
            if (m.CheckedOut)
                throw new EncodableException(DocServiceErrCodes.FileCheckedOut, tip.FileName);
            Documents.Masters.Update(fileMasterId, x => x.FolderId = dstFolderId);
        }

        public void DeleteFileFromFolder(long fileMasterId, long folderId)
        {
            DeleteFilesFromFolder(new[] { fileMasterId }, folderId);
        }

        /// <summary>Deletes files (every version) that nothing else uses and that are not checked out.</summary>
        public void DeleteFilesFromFolder(long[] fileMasterIds, long folderId)
        {
            foreach (long id in fileMasterIds ?? new long[0])
            {
                FileMaster m = Documents.GetMaster(id);
                FileIteration tip = Documents.FindFile(m.TipIterationId);
                if (m.CheckedOut)
                    throw new EncodableException(DocServiceErrCodes.FileCheckedOut, tip.FileName);
                if (FileService.ParentsOf(id).Any(a => a.ParentFile.MasterId != id))
                    throw new EncodableException(DocServiceErrCodes.FileHasParents, tip.FileName);
            }
            DeleteFilesFromFolderUnconditional(fileMasterIds, folderId);
        }

        public void DeleteFileFromFolderUnconditional(long fileMasterId, long folderId)
        {
            DeleteFilesFromFolderUnconditional(new[] { fileMasterId }, folderId);
        }

        public void DeleteFilesFromFolderUnconditional(long[] fileMasterIds, long folderId)
        {
            foreach (long id in fileMasterIds ?? new long[0])
            {
                FileMaster m = Documents.GetMaster(id);
                if (m.FolderId != folderId)
                    throw new EncodableException(DocServiceErrCodes.ER_INVALID_PARAM, folderId.ToString());
                FileService.DeleteMaster(id);
            }
        }
    }
}
