// Stand-in for the server core's Connectivity.Document.Services.FileService: associations between file
// versions, BOMs, file paths and finds by name, date and checksum (see FileService.cs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Connectivity.ContentSourceProperties.Currency;
using Connectivity.Core.Exceptions;
using Connectivity.Document.Objects;
using Connectivity.Document.Util;

namespace Connectivity.Document.Services
{
    public partial class FileService
    {
        #region Associations

        /// <summary>The version an association resolves to under an algorithm: the version itself, the tip,
        /// or the latest consumable version (of its revision, for the revision algorithms).</summary>
        static FileIteration Resolve(FileIteration v, FileAssocationAlgorithmEnum algorithm)
        {
            if (v == null || algorithm == FileAssocationAlgorithmEnum.Actual) return v;
            List<FileIteration> versions = Documents.Versions(v.MasterId);
            if (algorithm == FileAssocationAlgorithmEnum.RevisionTip || algorithm == FileAssocationAlgorithmEnum.RevisionConsumable || algorithm == FileAssocationAlgorithmEnum.RevisionDate)
                versions = versions.Where(x => x.FileRevisionInfo.RevisionId == v.FileRevisionInfo.RevisionId).ToList();
            if (algorithm == FileAssocationAlgorithmEnum.LatestConsumable || algorithm == FileAssocationAlgorithmEnum.RevisionConsumable)
                return versions.LastOrDefault(x => x.FileLifeCycleInfo.Consumable) ?? v;
            return versions.LastOrDefault() ?? v;
        }

        /// <summary>The associations of a version towards its parents and children, recursing where asked;
        /// related documents (attachments) are added when asked.</summary>
        static List<FileAssociation> Gather(long iterationId, FileAssociationTypeEnum parentType, bool parentRecurse, FileAssociationTypeEnum childType,
            bool childRecurse, bool includeRelatedDocuments, bool includeHidden, FileAssocationAlgorithmEnum algorithm)
        {
            List<FileAssociation> result = new List<FileAssociation>();
            HashSet<long> seen = new HashSet<long>();
            Walk(iterationId, childType, childRecurse, true, includeHidden, algorithm, result, seen);
            seen.Clear();
            Walk(iterationId, parentType, parentRecurse, false, includeHidden, algorithm, result, seen);
            if (includeRelatedDocuments && (childType & FileAssociationTypeEnum.Attachment) == 0)
                result.AddRange(Documents.AssociationsFrom(iterationId, FileAssociationTypeEnum.Attachment));
            return result;
        }

        static void Walk(long iterationId, FileAssociationTypeEnum types, bool recurse, bool down, bool includeHidden, FileAssocationAlgorithmEnum algorithm,
            List<FileAssociation> result, HashSet<long> seen)
        {
            if (types == FileAssociationTypeEnum.None || !seen.Add(iterationId)) return;
            List<FileAssociation> found = down ? Documents.AssociationsFrom(iterationId, types) : Documents.AssociationsTo(iterationId, types);
            foreach (FileAssociation a in found)
            {
                if (down) a.ChildFile = Resolve((FileIteration)a.ChildFile, algorithm);
                File other = down ? a.ChildFile : a.ParentFile;
                if (other == null || (other.Hidden && !includeHidden)) continue;
                result.Add(a);
                if (recurse) Walk(other.IterationId, types, true, down, includeHidden, algorithm, result, seen);
            }
        }

        public ArrayList GetFileAssociationsByIds(long[] fileIds, FileAssociationTypeEnum parentAssociationType, bool parentRecurse,
            FileAssociationTypeEnum childAssociationType, bool childRecurse, bool includeRelatedDocuments, bool includeHidden)
        {
            return new ArrayList((fileIds ?? new long[0]).Select(id => new ArrayList(Gather(Documents.GetFile(id).IterationId, parentAssociationType, parentRecurse,
                childAssociationType, childRecurse, includeRelatedDocuments, includeHidden, FileAssocationAlgorithmEnum.Actual))).ToList());
        }

        /// <summary>The associations of the versions under an algorithm, in one list (library files: those in
        /// library folders, left out unless asked).</summary>
        public List<FileAssociationBase> GetFileAssociationsByFileIterationIds(long[] fileIds, FileAssocationAlgorithmEnum associationAlgorithm,
            FileAssociationTypeEnum parentAssociationType, bool parentRecurse, FileAssociationTypeEnum childAssociationType, bool childRecurse,
            bool includeLibraryFiles, bool includeRelatedDocuments, bool includeHidden)
        {
            return (fileIds ?? new long[0]).SelectMany(id => Gather(Documents.GetFile(id).IterationId, parentAssociationType, parentRecurse,
                    childAssociationType, childRecurse, includeRelatedDocuments, includeHidden, associationAlgorithm))
                .Where(a => includeLibraryFiles || !InLibrary(a.ChildFile) && !InLibrary(a.ParentFile))
                .Select(a => { a.ToId = a.ChildFile == null ? a.ToId : a.ChildFile.IterationId; return (FileAssociationBase)a; }).ToList();
        }

        static bool InLibrary(File f)
        {
            Folder folder = f == null ? null : Documents.FindFolder(f.FolderId);
            return folder != null && folder.Library;
        }

        public ArrayList GetLatestFileAssociationsByMasterIds(long[] fileMasterIds, FileAssociationTypeEnum parentAssociationType, bool parentRecurse,
            FileAssociationTypeEnum childAssociationType, bool childRecurse, bool includeRelatedDocuments, bool includeHidden, bool releasedBiased)
        {
            return new ArrayList((fileMasterIds ?? new long[0]).Select(id => new ArrayList(Gather(Documents.Tip(id).IterationId, parentAssociationType, parentRecurse,
                childAssociationType, childRecurse, includeRelatedDocuments, includeHidden,
                releasedBiased ? FileAssocationAlgorithmEnum.LatestConsumable : FileAssocationAlgorithmEnum.LatestTip))).ToList());
        }

        public ArrayList GetRevisionFileAssociationsByIds(long[] fileIds, FileAssociationTypeEnum parentAssociationType, bool parentRecurse,
            FileAssociationTypeEnum childAssociationType, bool childRecurse, bool includeRelatedDocuments, bool includeHidden, bool dateBiased, bool releasedBiased)
        {
            FileAssocationAlgorithmEnum algorithm = dateBiased ? FileAssocationAlgorithmEnum.RevisionDate
                : releasedBiased ? FileAssocationAlgorithmEnum.RevisionConsumable : FileAssocationAlgorithmEnum.RevisionTip;
            return new ArrayList((fileIds ?? new long[0]).Select(id => new ArrayList(Gather(Documents.GetFile(id).IterationId, parentAssociationType, parentRecurse,
                childAssociationType, childRecurse, includeRelatedDocuments, includeHidden, algorithm))).ToList());
        }

        static ArrayList Paths(ArrayList associationLists)
        {
            ArrayList result = new ArrayList();
            foreach (ArrayList list in associationLists)
                result.Add(new ArrayList(list.Cast<FileAssociation>().Select(a => a.ChildFile ?? a.ParentFile).Distinct()
                    .Select(f => new FilePath(Documents.PathOf(f), f)).ToList()));
            return result;
        }

        public ArrayList GetAssociatedFilePathsByIds(long[] fileIds, FileAssociationTypeEnum parentAssociationType, bool parentRecurse,
            FileAssociationTypeEnum childAssociationType, bool childRecurse, bool includeRelatedDocuments, bool includeHidden)
        {
            return Paths(GetFileAssociationsByIds(fileIds, parentAssociationType, parentRecurse, childAssociationType, childRecurse, includeRelatedDocuments, includeHidden));
        }

        public ArrayList GetRevisionAssociatedFilePathsByIds(long[] fileIds, FileAssociationTypeEnum parentAssociationType, bool parentRecurse,
            FileAssociationTypeEnum childAssociationType, bool childRecurse, bool includeRelatedDocuments, bool includeHidden, bool releasedBiased)
        {
            return Paths(GetRevisionFileAssociationsByIds(fileIds, parentAssociationType, parentRecurse, childAssociationType, childRecurse, includeRelatedDocuments, includeHidden, false, releasedBiased));
        }

        public ArrayList GetLatestAssociatedFilePathsByMasterIds(long[] fileMasterIds, FileAssociationTypeEnum parentAssociationType, bool parentRecurse,
            FileAssociationTypeEnum childAssociationType, bool childRecurse, bool includeRelatedDocuments, bool includeHidden, bool releasedBiased)
        {
            return Paths(GetLatestFileAssociationsByMasterIds(fileMasterIds, parentAssociationType, parentRecurse, childAssociationType, childRecurse, includeRelatedDocuments, includeHidden, releasedBiased));
        }

        /// <summary>Why associations from a version to others cannot be made: a missing file, or one that would make a cycle.</summary>
        public ArrayList GetFileAssociationRestrictionsById(long fileId, long[] dependFileIds, long[] attachFileIds)
        {
            ArrayList result = new ArrayList();
            FileIteration file = Documents.GetFile(fileId);
            foreach (long id in (dependFileIds ?? new long[0]).Concat(attachFileIds ?? new long[0]))
            {
                FileIteration child = Documents.FindFile(id);
                if (child == null)
                    result.Add(new DependencyRestriction(DocServiceErrCodes.FileNotFound, id, "", id.ToString()));
                else if (child.MasterId == file.MasterId || Reaches(child.IterationId, file.MasterId, new HashSet<long>()))
                    result.Add(new DependencyRestriction(DocumentRestrictionCodes.FileDependantParents, id, child.FileName, file.FileName));
            }
            return result;
        }

        static bool Reaches(long fromIterationId, long masterId, HashSet<long> seen)
        {
            if (!seen.Add(fromIterationId)) return false;
            foreach (FileAssociation a in Documents.Associations.Where(x => x.FromId == fromIterationId))
            {
                FileIteration child = Documents.Files.Find(a.ToId);
                if (child != null && (child.MasterId == masterId || Reaches(child.IterationId, masterId, seen))) return true;
            }
            return false;
        }

        /// <summary>Replaces the associations of checked-in versions (the references a file makes, after a copy or rename).</summary>
        public void UpdateFileAssociationReferences(long[] fileIds, string[] fileVaultPaths, List<FileAssociationParam>[] associations)
        {
            for (int i = 0; i < (fileIds ?? new long[0]).Length; i++)
            {
                FileIteration file = Documents.GetFile(fileIds[i]);
                foreach (FileAssociation a in Documents.Associations.Where(x => x.FromId == file.IterationId))
                    Documents.Associations.Remove(a.FileAssociationId);
                if (associations != null && i < associations.Length && associations[i] != null)
                    Documents.AddAssociations(file.IterationId, associations[i].ToArray());
            }
        }

        public void AddDesignVisualizationFileAttachment(long fileId, FileAssociationParam attachment)
        {
            Documents.GetFile(fileId);
            attachment.AssociationType = AssociationTypeEnum.Attachment;
            Documents.AddAssociations(fileId, new[] { attachment });
            Documents.Files.Update(fileId, f => f.DesignVisualizationAttachmentStatus = DesignVisualizationAttachmentStatus.Syncronized);
        }

        public void SetDesignVisualizationAttachmentStatusById(long fileId, DesignVisualizationAttachmentStatus status)
        {
            Documents.GetFile(fileId);
            Documents.Files.Update(fileId, f => f.DesignVisualizationAttachmentStatus = status);
        }

        /// <summary>For each master, the attachments of its latest version that are design visualizations.</summary>
        public ArrayList GetDesignVisualizationAttachmentsByFileMasterIds(long[] fileMasterIds)
        {
            return new ArrayList((fileMasterIds ?? new long[0]).Select(id => new ArrayList(Documents.AssociationsFrom(Documents.Tip(id).IterationId, FileAssociationTypeEnum.Attachment)
                .Where(a => a.ChildFile != null && a.ChildFile.FileClassification == FileClassification.DesignVisualization).ToList())).ToList());
        }

        #endregion

        #region BOM

        public BOM GetBOMByFileId(long fileId)
        {
            Documents.GetFile(fileId);
            FileBOM b = Documents.BOMs.Find(fileId);
            return b == null ? null : b.BOM;
        }

        public ArrayList GetBOMByFileIds(long[] fileIds) { return new ArrayList((fileIds ?? new long[0]).Select(GetBOMByFileId).ToList()); }

        /// <summary>A BOM is valid when every instance joins components that it holds.</summary>
        public bool ValidateBOMByFileId(long fileId)
        {
            BOM bom = GetBOMByFileId(fileId);
            if (bom == null) return false;
            HashSet<long> comps = new HashSet<long>((bom.Components ?? new BOMComponent[0]).Select(c => c.CompId));
            return (bom.Instances ?? new BOMInstance[0]).All(i => comps.Contains(i.ParentId) && comps.Contains(i.ChildId));
        }

        #endregion

        #region Finds and paths

        static IEnumerable<FileIteration> AllVersions() { return Documents.Files.All().Select(Documents.Compose); }

        static IEnumerable<FileIteration> Latest() { return Documents.Masters.All().Select(m => Documents.FindFile(m.TipIterationId)).Where(f => f != null); }

        public ArrayList FindFilesByFilePathsAndChecksums(string[] filePaths, int[] checksums)
        {
            return new ArrayList((filePaths ?? new string[0]).Select((p, i) =>
            {
                FileIteration tip = Documents.FindLatestByPath(p);
                return tip == null ? null : Documents.Versions(tip.MasterId).LastOrDefault(v => v.Checksum == checksums[i]);
            }).ToList());
        }

        public ArrayList FindFilesByDatesFilePathsAndChecksums(string[] filePaths, int[] checksums, DateTime[] createDates)
        {
            return new ArrayList((filePaths ?? new string[0]).Select((p, i) =>
            {
                FileIteration tip = Documents.FindLatestByPath(p);
                return tip == null ? null : Documents.Versions(tip.MasterId).LastOrDefault(v => v.Checksum == checksums[i] && v.CreateDate == createDates[i]);
            }).ToList());
        }

        public ArrayList FindFilesByFoldersNamesAndChecksums(long[] folderIds, string[] filenames, int[] checksums)
        {
            return new ArrayList((folderIds ?? new long[0]).Select((id, i) => AllVersions().LastOrDefault(v => v.FolderId == id
                && string.Equals(v.FileName, filenames[i], StringComparison.OrdinalIgnoreCase) && v.Checksum == checksums[i])).ToList());
        }

        public ArrayList FindFilesByFoldersDatesNamesAndChecksums(long[] folderIds, string[] filenames, int[] checksums, DateTime[] createDates)
        {
            return new ArrayList((folderIds ?? new long[0]).Select((id, i) => AllVersions().LastOrDefault(v => v.FolderId == id
                && string.Equals(v.FileName, filenames[i], StringComparison.OrdinalIgnoreCase) && v.Checksum == checksums[i] && v.CreateDate == createDates[i])).ToList());
        }

        public ArrayList FindFilesByDatesAndChecksums(int[] checksums, DateTime[] createDates)
        {
            return new ArrayList((checksums ?? new int[0]).Select((c, i) => AllVersions().LastOrDefault(v => v.Checksum == c && v.CreateDate == createDates[i])).ToList());
        }

        static void ToPaths(IEnumerable<FileIteration> files, out ArrayList filePaths, out ArrayList filePathsVisible)
        {
            filePaths = new ArrayList();
            filePathsVisible = new ArrayList();
            foreach (FileIteration f in files)
            {
                filePaths.Add(new FilePath(Documents.PathOf(f), f));
                filePathsVisible.Add(!f.Cloaked);
            }
        }

        public void FindFilePathsByNameAndChecksum(string fileName, int checksum, out ArrayList filePaths, out ArrayList filePathsVisible)
        {
            ToPaths(AllVersions().Where(v => string.Equals(v.FileName, fileName, StringComparison.OrdinalIgnoreCase) && v.Checksum == checksum), out filePaths, out filePathsVisible);
        }

        public void FindFilePathsByDateNameAndChecksum(string fileName, int checksum, DateTime createDate, out ArrayList filePaths, out ArrayList filePathsVisible)
        {
            ToPaths(AllVersions().Where(v => string.Equals(v.FileName, fileName, StringComparison.OrdinalIgnoreCase) && v.Checksum == checksum && v.CreateDate == createDate), out filePaths, out filePathsVisible);
        }

        public void FindFilePathsByDateAndChecksum(int checksum, DateTime createDate, out ArrayList filePaths, out ArrayList filePathsVisible)
        {
            ToPaths(AllVersions().Where(v => v.Checksum == checksum && v.CreateDate == createDate), out filePaths, out filePathsVisible);
        }

        /// <summary>For each name, the paths of the latest versions of files of that name.</summary>
        public void GetLatestFilePathsByNames(string[] fileNames, out ArrayList filePaths, out ArrayList filePathsVisible)
        {
            filePaths = new ArrayList();
            filePathsVisible = new ArrayList();
            foreach (string name in fileNames ?? new string[0])
            {
                ArrayList paths, visible;
                ToPaths(Latest().Where(f => string.Equals(f.FileName, name, StringComparison.OrdinalIgnoreCase)), out paths, out visible);
                filePaths.Add(paths);
                filePathsVisible.Add(visible);
            }
        }

        /// <summary>The paths of latest versions whose file name another file also has.</summary>
        public void GetLatestDuplicateFilePaths(out ArrayList filePaths, out ArrayList filePathsVisible)
        {
            ToPaths(Latest().GroupBy(f => f.FileName.ToLowerInvariant()).Where(g => g.Count() > 1).SelectMany(g => g), out filePaths, out filePathsVisible);
        }

        public void GetFileFoldersByLabelId(long labelId, out ArrayList folders, out ArrayList files)
        {
            Label label = LabelService.GetLabel(labelId);
            folders = new ArrayList();
            files = new ArrayList();
            foreach (long id in label.FileIterationIds)
            {
                FileIteration f = Documents.FindFile(id);
                if (f == null) continue;
                files.Add(f);
                folders.Add(Documents.FindFolder(f.FolderId));
            }
        }

        #endregion
    }
}
