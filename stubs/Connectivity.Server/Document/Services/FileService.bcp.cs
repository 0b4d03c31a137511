// Stand-in for the server core's Connectivity.Document.Services.FileService (see FileService.cs), the
// calls of the bulk copy program (035): versions added with their history (who, when, category,
// revision, life cycle state, properties) after a reservation, associations as imported, the count of
// files, and the import's bookkeeping: which package iteration became which version (table
// ImportFileData), the BOMs' component references moved to the new versions, and the end of an import.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Connectivity.ContentSourceProperties.Currency;
using Connectivity.Core.Exceptions;
using Connectivity.Document.Objects;
using Connectivity.Server.Common.Currency;
using Connectivity.Server.Common.Extensions;
using Connectivity.Server.Storage;

namespace Connectivity.Document.Services
{
    /// <summary>One file iteration of an import: the package's id for it and the version it became.</summary>
    public partial class ImportFileData
    {
        public long Id { get; set; }
        public string VaultGuid { get; set; }
        public string PackageId { get; set; }
        public long IterationId { get; set; }
        public bool New { get; set; }
        /// <summary>True once the version's BOM references were moved to the imported versions.</summary>
        public bool BomFixed { get; set; }
    }

    public partial class FileService
    {
        static Table<ImportFileData> ImportData { get { return Store.Table<ImportFileData>(); } }

        /// <summary>The number of files (masters) in the folder at this path and below it; null: the whole vault.</summary>
        public long GetTotalNumberOfFileMasters(bool includeHidden, string folderPath)
        {
            Folder top = string.IsNullOrEmpty(folderPath) ? Documents.Root() : Documents.FindFolderByPath(folderPath);
            if (top == null)
                return 0;
            return Documents.Masters.Where(m => (includeHidden || !m.Hidden) && Documents.IsDescendantOrSelf(m.FolderId, top.FolderId)).Count;
        }

        /// <summary>The BOM kept with a version; null where it has none (or, unless allowed, an error).</summary>
        public BOM GetBOMByFileId(long fileId, bool allowMissing)
        {
            BOM bom = GetBOMByFileId(fileId);
            if (bom == null && !allowMissing)
                throw new EncodableException(DocServiceErrCodes.ER_INVALID_PARAM, fileId.ToString());
            return bom;
        }

        /// <summary>Checks the file of this version out to the user, so that a historical version can follow.</summary>
        public File ReserveHistoricalFile(long fileIterId, long createUserId)
        {
            File file = Documents.GetFile(fileIterId);
            FileMaster m = Documents.GetMaster(file.MasterId);
            if (m.CheckedOut)
                throw new EncodableException(DocServiceErrCodes.FileCheckedOut, file.FileName);
            Documents.Masters.Update(m.Id, x =>
            {
                x.CheckedOut = true;
                x.CheckoutUserId = createUserId;
                x.CheckoutMachine = Environment.MachineName;
                x.CheckoutLocalSpec = "";
                x.CheckoutDate = DateTime.UtcNow;
            });
            File result = Documents.Tip(m.Id);
            ServiceExtensionCache.GetCacheObject().Post(this, "ReserveHistoricalFile", ref result, fileIterId, createUserId);
            return result;
        }

        /// <summary>Checks in the next version of a reserved file with its history.</summary>
        public File CommitHistoricalFile(long fileMasterId, string comment, long checkinUserId, DateTime checkinDate, DateTime lastWrite,
            FileClassification classification, long categoryId, bool hidden, IDictionary<long, object> udps, long revisionDefId,
            string revisionLabel, long lcDefId, long lcStateId, BOM bom, UploadTicket uploadTicket)
        {
            FileMaster m = Documents.GetMaster(fileMasterId);
            FileIteration tip = Documents.FindFile(m.TipIterationId);
            if (!m.CheckedOut)
                throw new EncodableException(DocServiceErrCodes.FileNotCheckedOut, tip.FileName);
            Documents.Masters.Update(fileMasterId, x => x.Hidden = hidden);
            FileIteration row = AddVersion(m, tip.FileName, comment, lastWrite, null, bom, classification, uploadTicket, tip);
            File result = SetHistory(row.IterationId, checkinUserId, checkinDate, categoryId, udps, revisionDefId, revisionLabel, lcDefId, lcStateId);
            ServiceExtensionCache.GetCacheObject().Post(this, "CommitHistoricalFile", ref result, fileMasterId, comment, checkinUserId, checkinDate, lastWrite,
                classification, categoryId, hidden, udps, revisionDefId, revisionLabel, lcDefId, lcStateId, bom, uploadTicket);
            return result;
        }

        /// <summary>Adds a version's associations as a package holds them (each to an existing version).</summary>
        public void AddHistoricalAssociations(long fileIterId, FileAssociationParam[] associations)
        {
            Documents.GetFile(fileIterId);
            Documents.AddAssociations(fileIterId, associations);
        }

        /// <summary>
        /// Gives a stored version its history: who made it and when, its category, revision (label and
        /// scheme; a label that differs from the previous version's starts a new revision), life cycle
        /// state and property values.
        /// </summary>
        internal static File SetHistory(long iterationId, long userId, DateTime createDate, long categoryId, IDictionary<long, object> udps,
            long revisionDefId, string revisionLabel, long lcDefId, long lcStateId)
        {
            FileIteration row = Documents.Files.Find(iterationId);
            FileIteration previous = Documents.Files.Where(f => f.MasterId == row.MasterId && f.IterationNumber == row.IterationNumber - 1).FirstOrDefault();
            string label = revisionLabel ?? "";
            long revisionId = previous != null && previous.FileRevisionInfo.RevisionDefinitionId == revisionDefId && previous.FileRevisionInfo.RevisionLabel == label
                ? previous.FileRevisionInfo.RevisionId : iterationId;
            Documents.Files.Update(iterationId, f =>
            {
                f.CreateUserId = userId;
                f.CreateDate = createDate;
                f.CheckinDate = createDate;
                f.FileCategoryInfo = new FileCategoryInfo { CategoryId = categoryId, CategoryName = History.CategoryName(categoryId) };
                f.FileRevisionInfo = new FileRevisionInfo
                {
                    RevisionId = revisionId, RevisionDefinitionId = revisionDefId, RevisionLabel = label,
                    RevisionOrder = previous == null ? 1 : previous.FileRevisionInfo.RevisionOrder + (revisionId == iterationId ? 1 : 0)
                };
                f.FileLifeCycleInfo = new FileLifeCycleInfo { LifeCycleDefId = lcDefId, LifeCycleStateId = lcStateId, LifeCycleStateName = History.StateName(lcDefId, lcStateId) };
            });
            History.SetProperties(Connectivity.Core.Objects.EntityClass.FileIteration, iterationId, udps);
            return Documents.FindFile(iterationId);
        }

        /// <summary>Keeps which package iteration became which version, from the import's list:
        /// &lt;FileIterations&gt;&lt;FI PackageId=".." Id=".." New="true|false"/&gt;...</summary>
        public void PopulateImportFileData(string fileIterationsXml, string vaultGuid)
        {
            foreach (XElement fi in XElement.Parse(fileIterationsXml).Elements("FI"))
            {
                string packageId = (string)fi.Attribute("PackageId");
                long id = (long)fi.Attribute("Id");
                bool isNew = (bool)fi.Attribute("New");
                ImportData.Add(rid => new ImportFileData { Id = rid, VaultGuid = vaultGuid, PackageId = packageId, IterationId = id, New = isNew });
            }
        }

        /// <summary>
        /// Moves the component references of up to chunkSize imported BOMs from the package's iterations
        /// to the versions they became. "-1" once none is left, else "1", or the references that
        /// name an iteration the package did not bring, separated by commas.
        /// </summary>
        public string import_fixBOMBlobIds(string vaultGuid, int chunkSize)
        {
            List<ImportFileData> rows = ImportData.Where(r => r.VaultGuid == vaultGuid);
            List<ImportFileData> todo = rows.Where(r => r.New && !r.BomFixed).Take(Math.Max(1, chunkSize)).ToList();
            if (todo.Count == 0)
                return "-1";
            Dictionary<string, long> moved = rows.GroupBy(r => r.PackageId).ToDictionary(g => g.Key, g => g.First().IterationId);
            List<string> log = new List<string>();
            foreach (ImportFileData row in todo)
            {
                FileBOM fileBom = Documents.BOMs.Find(row.IterationId);
                if (fileBom != null && fileBom.BOM != null)
                {
                    foreach (BOMComponent c in (fileBom.BOM.Components ?? new BOMComponent[0]).Where(c => c.XRefType == BOMComponent.XRefTypeEnum.External))
                    {
                        long target;
                        if (moved.TryGetValue("_" + c.XRefId, out target))
                            c.XRefId = target;
                        else
                            log.Add(string.Format("BOM of version {0}: component '{1}' refers to iteration {2}, which the package does not hold", row.IterationId, c.Name, c.XRefId));
                    }
                    Documents.BOMs.Put(row.IterationId, fileBom);
                }
                ImportData.Update(row.Id, r => r.BomFixed = true);
            }
            return log.Count == 0 ? "1" : string.Join(",", log);
        }

        /// <summary>Ends an import: its bookkeeping is dropped.</summary>
        public void PostImportDataFromXML(string vaultGuid)
        {
            foreach (ImportFileData row in ImportData.Where(r => r.VaultGuid == vaultGuid))
                ImportData.Remove(row.Id);
        }
    }
}
