// Stand-in for the server core's Connectivity.Document.Services.FolderService (see FolderService.cs), the
// calls of the bulk copy program (035): folders and files added with their history (who, when, category,
// life cycle state, properties; for files also revision), and the count of folders.
using System;
using System.Collections.Generic;
using System.Linq;
using Connectivity.ContentSourceProperties.Currency;
using Connectivity.Core.Exceptions;
using Connectivity.Document.Objects;
using Connectivity.Server.Common.Currency;
using Connectivity.Server.Common.Extensions;

namespace Connectivity.Document.Services
{
    public partial class FolderService
    {
        /// <summary>The number of folders at this path and below it, itself included; null: the whole vault.</summary>
        public long GetTotalNumberOfFolders(string folderPath)
        {
            Folder top = string.IsNullOrEmpty(folderPath) ? Documents.Root() : Documents.FindFolderByPath(folderPath);
            return top == null ? 0 : 1 + Documents.Children(top.FolderId, true).Count;
        }

        public Folder AddHistoricalFolder(string name, long parentId, bool isLibrary, long createUserId, DateTime createDate, long categoryId,
            IDictionary<long, object> udps, long lcDefId, long lcStateId)
        {
            Documents.CheckName(name);
            Folder parent = Documents.GetFolder(parentId);
            if (Documents.Folders.Where(f => f.ParentId == parentId && string.Equals(f.FolderName, name, StringComparison.OrdinalIgnoreCase)).Any())
                throw new EncodableException(DocServiceErrCodes.FolderExists, name);
            Folder folder = Documents.Folders.Add(id => new Folder
            {
                FolderId = id, FolderName = name, ParentId = parentId, FullName = parent.FullName + "/" + name, Library = isLibrary || parent.Library,
                CreateDate = createDate, CreateUserId = createUserId, CreateUserName = Documents.UserName(createUserId),
                CategoryDefId = categoryId, CategoryDefName = History.CategoryName(categoryId),
                LifeCycleInfo = History.LifeCycleInfo(lcDefId, lcStateId)
            });
            History.SetProperties(Connectivity.Core.Objects.EntityClass.Folder, folder.FolderId, udps);
            folder = Documents.GetFolder(folder.FolderId);
            ServiceExtensionCache.GetCacheObject().Post(this, "AddHistoricalFolder", ref folder, name, parentId, isLibrary, createUserId, createDate, categoryId, udps, lcDefId, lcStateId);
            return folder;
        }

        /// <summary>Adds a file with its first version and that version's history.</summary>
        public File AddHistoricalFile(long folderId, string filename, string comment, long createUserId, DateTime createDate, DateTime lastWrite,
            FileClassification fileClass, long categoryId, bool hidden, IDictionary<long, object> udps, long revisionDefId, string revisionLabel,
            long lcDefId, long lcStateId, BOM bom, UploadTicket uploadTicket)
        {
            Documents.CheckName(filename);
            Documents.GetFolder(folderId);
            if (Documents.LatestInFolder(folderId).Any(f => string.Equals(f.FileName, filename, StringComparison.OrdinalIgnoreCase)))
                throw new EncodableException(DocServiceErrCodes.FileExists, filename);
            FileMaster master = Documents.Masters.Add(id => new FileMaster { Id = id, FolderId = folderId, Hidden = hidden });
            FileIteration row = FileService.AddVersion(master, filename, comment, lastWrite, null, bom, fileClass, uploadTicket, null);
            File file = FileService.SetHistory(row.IterationId, createUserId, createDate, categoryId, udps, revisionDefId, revisionLabel, lcDefId, lcStateId);
            ServiceExtensionCache.GetCacheObject().Post(this, "AddHistoricalFile", ref file, folderId, filename, comment, createUserId, createDate, lastWrite,
                fileClass, categoryId, hidden, udps, revisionDefId, revisionLabel, lcDefId, lcStateId, bom, uploadTicket);
            return file;
        }
    }
}
