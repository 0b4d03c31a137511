// Stand-in for the server core's document logic below the services (Connectivity.Document.BusinessLogic FileBL, FolderBL,
// FileAssociationBL, FileEntityData) and its data access (Connectivity.Document.DataAccess Files, Folders, Dependencies),
// as 009 calls them: the same store as the document services (Document/Services), without the services' extensions
// (the callers run those themselves).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Connectivity.ContentSourceProperties.Currency;
using Connectivity.Core.Behaviors.BusinessLogic;
using Connectivity.Core.BusinessLogic;
using Connectivity.Core.Objects;
using Connectivity.Document.Objects;
using Connectivity.Document.Services;
using Connectivity.Server.Common.Currency;

namespace Connectivity.Document.BusinessLogic
{
    public partial class FileBL
    {
        /// <summary>What a check-in does besides the new version.</summary>
        public enum CheckinOptions
        {
            None = 0,
            BreakVisualization = 1
        }

        public File[] GetFilesByIds(long[] fileIds) { return (fileIds ?? new long[0]).Select(id => (File)Documents.GetFile(id)).ToArray(); }

        public ArrayList GetFilesByIds(long[] fileIds, bool includeHidden) { return new ArrayList(GetFilesByIds(fileIds)); }

        public File CheckoutFile(long fileId, CheckoutFileOptions option, string machine, string localPath, string comment, ref DateTime lastCommitDate,
            out DownloadTicket downloadTicket, bool raiseEvents)
        {
            lastCommitDate = Documents.GetFile(fileId).CheckinDate;
            File file = FileService.Checkout(fileId, machine, localPath);
            downloadTicket = file.ToDownloadTicket();
            return file;
        }

        public File UndoCheckoutFile(long fileMasterId, out DownloadTicket downloadTicket)
        {
            File file = FileService.UndoCheckout(fileMasterId);
            downloadTicket = file.ToDownloadTicket();
            return file;
        }

        /// <summary>A new version of a checked-out file (no upload: the latest version's content; no date: now). With
        /// BreakVisualization the new version keeps no design-visualization attachment.</summary>
        public File CheckinUploadedFile(long fileMasterId, string comment, bool keepCheckedOut, DateTime? lastWrite, FileAssociationParam[] associations,
            BOM bom, bool copyBom, string newFileName, FileClassification fileClassification, bool hidden, CheckinOptions options, UploadTicket uploadTicket)
        {
            if (options == CheckinOptions.BreakVisualization)
                associations = (associations ?? new FileAssociationParam[0]).Where(a => a.AssociationType != AssociationTypeEnum.Attachment
                    || Documents.GetFile(a.ToId).FileClassification != FileClassification.DesignVisualization).ToArray();
            return new FileService().CheckinUploadedFile(fileMasterId, comment, keepCheckedOut, lastWrite ?? DateTime.UtcNow, associations, bom, copyBom,
                newFileName, fileClassification, hidden, uploadTicket);
        }

        public EntityPropertyData CreateEntityPropertyDataObject(File file)
        {
            return new EntityPropertyData(EntityClass.FileIteration, file.IterationId, true);
        }

        public List<EntityPropertyData> CreateEntityPropertyDataObjects(ArrayList files, Dictionary<long, File> masterToFile)
        {
            return files.Cast<File>().Select(CreateEntityPropertyDataObject).ToList();
        }
    }

    /// <summary>A file master and the version an edit works on.</summary>
    public partial class FileEntityData : EntityData
    {
        public FileEntityData(File file) : base(file.MasterId, EntityClass.FileMaster, file.IterationId, EntityClass.FileIteration) { }

        public static List<FileEntityData> CreateObjects(File[] files, Dictionary<long, File> masterToFile)
        {
            return files.Select(f => new FileEntityData(f)).ToList();
        }
    }

    public partial class FolderBL
    {
        public Folder AddFolder(string name, long parentId, bool isLibrary) { return FolderService.Add(name, parentId, isLibrary); }

        public File AddUploadedFile(long folderId, string filename, string comment, DateTime lastWrite, FileAssociationParam[] associations, BOM bom,
            FileClassification fileClass, bool hidden, UploadTicket uploadTicket)
        {
            return FolderService.AddFile(folderId, filename, comment, lastWrite, associations, bom, fileClass, hidden, uploadTicket);
        }

        /// <summary>Sets property values of folders: values[i] is the value of propDefIds[i] on every folder.</summary>
        public void UpdateFolderProperties(long[] folderIds, long[] propDefIds, object[] values)
        {
            propDefIds = propDefIds ?? new long[0];
            if (values == null || values.Length != propDefIds.Length)
                throw new Core.Exceptions.EncodableException(Core.Exceptions.CoreErrCodes.INVALID_INPUT_PARAMS, "values");
            foreach (long folderId in folderIds ?? new long[0])
            {
                Documents.GetFolder(folderId);
                Core.Services.PropertyService.SetValues(EntityClass.Folder, folderId, Enumerable.Range(0, propDefIds.Length).ToDictionary(i => propDefIds[i], i => values[i]));
            }
        }
    }

    public partial class FileAssociationBL
    {
        static List<List<FileAssociation>> Lists(ArrayList lists)
        {
            return lists.Cast<ArrayList>().Select(l => l.Cast<FileAssociation>().ToList()).ToList();
        }

        public List<List<FileAssociation>> GetRevisionFileAssociationsByIds(long[] fileIds, FileAssociationTypeEnum parentAssociationType, bool parentRecurse,
            FileAssociationTypeEnum childAssociationType, bool childRecurse, bool includeRelatedDocuments, bool includeHidden, bool dateBiased, bool releasedBiased,
            bool includeLibraryFiles)
        {
            return Lists(new FileService().GetRevisionFileAssociationsByIds(fileIds, parentAssociationType, parentRecurse, childAssociationType, childRecurse,
                includeRelatedDocuments, includeHidden, dateBiased, releasedBiased));
        }

        public List<List<FileAssociation>> GetLatestFileAssociationsByMasterIds(long[] fileMasterIds, FileAssociationTypeEnum parentAssociationType, bool parentRecurse,
            FileAssociationTypeEnum childAssociationType, bool childRecurse, bool includeRelatedDocuments, bool includeHidden, bool releasedBiased)
        {
            return Lists(new FileService().GetLatestFileAssociationsByMasterIds(fileMasterIds, parentAssociationType, parentRecurse, childAssociationType, childRecurse,
                includeRelatedDocuments, includeHidden, releasedBiased));
        }

        /// <summary>The associations from each version to its children (the children's latest versions when asked), by the
        /// version's id; every version asked for has an entry.</summary>
        public Dictionary<long, List<FileAssociationBase>> GetChildBaseFileAssociationsByIds(long[] fileIds, FileAssociationTypeEnum childAssociationType,
            bool childRecurse, bool latestChildren)
        {
            Dictionary<long, List<FileAssociationBase>> result = new Dictionary<long, List<FileAssociationBase>>();
            foreach (long id in (fileIds ?? new long[0]).Distinct())
                result[id] = new FileService().GetFileAssociationsByFileIterationIds(new[] { id },
                    latestChildren ? FileAssocationAlgorithmEnum.LatestTip : FileAssocationAlgorithmEnum.Actual,
                    FileAssociationTypeEnum.None, false, childAssociationType, childRecurse, true, false, true);
            return result;
        }
    }
}

namespace Connectivity.Document.DataAccess
{
    public static partial class Files
    {
        public static ArrayList GetFilesByIds(long[] fileIds) { return new ArrayList((fileIds ?? new long[0]).Select(Documents.GetFile).ToList()); }

        public static ArrayList GetFilesByIds(long[] fileIds, bool includeHidden) { return GetFilesByIds(fileIds); }

        public static ArrayList GetLatestFilesByMasterIds(long[] fileMasterIds) { return new ArrayList((fileMasterIds ?? new long[0]).Select(Documents.Tip).ToList()); }

        public static File GetFileById(long fileId, bool includeHidden) { return Documents.GetFile(fileId); }

        /// <summary>The first latest version, in the folders, that may not be used by others (not released): its id, and
        /// the folder it is in; 0 and -1 when there is none.</summary>
        public static long GetLatestFirstNonConsumableEntityIdByFolderIds(long[] folderIds, bool includeHidden, bool recurse, out long folderId)
        {
            foreach (long id in folderIds ?? new long[0])
            {
                FileIteration f = Documents.LatestInFolder(id).FirstOrDefault(x => x.FileLifeCycleInfo != null && !x.FileLifeCycleInfo.Consumable);
                if (f != null)
                {
                    folderId = id;
                    return f.IterationId;
                }
            }
            folderId = -1;
            return 0;
        }

        public static long GetTotalNumberOfFileMastersWithoutCategory()
        {
            return Documents.Masters.All().Select(m => Documents.FindFile(m.TipIterationId))
                .Count(f => f != null && (f.FileCategoryInfo == null || f.FileCategoryInfo.CategoryId <= 0));
        }
    }

    public static partial class Folders
    {
        /// <summary>The folders of each file master (one list per master, in order).</summary>
        public static ArrayList GetFoldersByFileMasterIds(long[] fileMasterIds, bool includeHidden)
        {
            return new FolderService().GetFoldersByFileMasterIds(fileMasterIds);
        }

        /// <summary>The direct child folders of the folders.</summary>
        public static ArrayList GetFoldersByParentIds(long[] parentIds)
        {
            return new ArrayList((parentIds ?? new long[0]).SelectMany(id => Documents.Children(id, false)).ToList());
        }
    }

    public static partial class Dependencies
    {
        /// <summary>Gives the associations of a file being added the vault path it will have (its folder's and name).</summary>
        public static void UpdateAssociationParamsByFolderId(FileAssociationParam[] associations, string fileName, long folderId)
        {
            string path = Documents.GetFolder(folderId).FullName + "/" + fileName;
            foreach (FileAssociationParam a in associations ?? new FileAssociationParam[0])
                if (a != null) a.ParentVaultPath = path;
        }
    }
}
