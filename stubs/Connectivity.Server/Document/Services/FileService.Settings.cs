// Stand-in for the server core's Connectivity.Document.Services.FileService: the vault's document
// settings (kept by name, see Documents.Option), file status, renames and file naming schemes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Connectivity.Core.Exceptions;
using Connectivity.Core.Objects;
using Connectivity.Document.Objects;
using Connectivity.Document.Util;
using Connectivity.Server.Storage;
using Newtonsoft.Json;

namespace Connectivity.Document.Services
{
    public partial class FileService
    {
        #region Settings

        static bool Flag(string name, bool defaultValue) { return bool.Parse(Documents.Option(name, defaultValue.ToString())); }

        static void SetFlag(string name, bool value) { Documents.SetOption(name, value.ToString()); }

        internal static bool UniqueFileNameRequired { get { return Flag("UniqueFileNameRequired", false); } }

        public bool GetUniqueFileNameRequired() { return UniqueFileNameRequired; }
        public void SetUniqueFileNameRequired(bool required) { SetFlag("UniqueFileNameRequired", required); }
        public bool GetEnableDWFAttachment() { return Flag("EnableDWFAttachment", true); }
        public void SetEnableDWFAttachment(bool enabled) { SetFlag("EnableDWFAttachment", enabled); }
        public string GetDWFPublishFolderLocation() { return Documents.Option("DWFPublishFolderLocation", ""); }
        public void SetDWFPublishFolderLocation(string location) { Documents.SetOption("DWFPublishFolderLocation", location); }
        public bool GetDWFPublishPreserveFolderHierarchy() { return Flag("DWFPublishPreserveFolderHierarchy", false); }
        public void SetDWFPublishPreserveFolderHierarchy(bool preserve) { SetFlag("DWFPublishPreserveFolderHierarchy", preserve); }
        public bool GetEnforceWorkingFolder() { return Flag("EnforceWorkingFolder", false); }
        public void SetEnforceWorkingFolder(bool enforce) { SetFlag("EnforceWorkingFolder", enforce); }
        public string GetRequiredWorkingFolderLocation() { return Documents.Option("RequiredWorkingFolderLocation", ""); }
        public void SetRequiredWorkingFolderLocation(string location) { Documents.SetOption("RequiredWorkingFolderLocation", location); }
        public bool GetEnforceInventorProjectFile() { return Flag("EnforceInventorProjectFile", false); }
        public void SetEnforceInventorProjectFile(bool enforce) { SetFlag("EnforceInventorProjectFile", enforce); }
        public string GetInventorProjectFileLocation() { return Documents.Option("InventorProjectFileLocation", ""); }
        public void SetInventorProjectFileLocation(string location) { Documents.SetOption("InventorProjectFileLocation", location); }
        public uint GetWorkspaceSyncFileLimit() { return uint.Parse(Documents.Option("WorkspaceSyncFileLimit", "0")); }
        public void SetWorkspaceSyncFileLimit(uint limit) { Documents.SetOption("WorkspaceSyncFileLimit", limit.ToString()); }
        public bool GetBlockExplorerDesignFileCheckin() { return Flag("BlockExplorerDesignFileCheckin", false); }
        public void SetBlockExplorerDesignFileCheckin(bool blockCheckin) { SetFlag("BlockExplorerDesignFileCheckin", blockCheckin); }
        public bool GetTurnOffWarningForUserGeneratedDesignVisualization() { return Flag("TurnOffWarningForUserGeneratedDesignVisualization", false); }
        public void SetTurnOffWarningForUserGeneratedDesignVisualization(bool enabled) { SetFlag("TurnOffWarningForUserGeneratedDesignVisualization", enabled); }
        public bool GetTrackFileStatus() { return Flag("TrackFileStatus", true); }
        public void SetTrackFileStatus(bool trackStatus) { SetFlag("TrackFileStatus", trackStatus); }

        public BulkFileThreshold GetBulkFileThreshold()
        {
            return new BulkFileThreshold(uint.Parse(Documents.Option("BulkFileWarningThreshold", "0")), uint.Parse(Documents.Option("BulkFileMaximumThreshold", "0")));
        }

        public void SetBulkFileThreshold(uint warningThreshold, uint maximumThreshold)
        {
            if (maximumThreshold != 0 && warningThreshold > maximumThreshold)
                throw new EncodableException(CoreErrCodes.ER_INVALID_PARAM, warningThreshold.ToString(), maximumThreshold.ToString());
            Documents.SetOption("BulkFileWarningThreshold", warningThreshold.ToString());
            Documents.SetOption("BulkFileMaximumThreshold", maximumThreshold.ToString());
        }

        public BreakDesignVisualizationLinkCommandList GetBreakDesignVisualizationLinkCommandList()
        {
            string json = Documents.Option("BreakDesignVisualizationLinkCommandList", null);
            return json == null ? new BreakDesignVisualizationLinkCommandList() : JsonConvert.DeserializeObject<BreakDesignVisualizationLinkCommandList>(json);
        }

        public void SetBreakDesignVisualizationLinkCommandList(BreakDesignVisualizationLinkCommandList commandList)
        {
            Documents.SetOption("BreakDesignVisualizationLinkCommandList", JsonConvert.SerializeObject(commandList));
        }

        #endregion

        #region File status

        public ArrayList GetSetFileStatusByMasterIdsRestrictions(long[] fileMasterIds, Enum status)
        {
            FileStatus fileStatus = Documents.ByNumber<FileStatus>(status);
            ArrayList result = new ArrayList();
            foreach (long id in fileMasterIds ?? new long[0])
            {
                DocumentRestrictions r = new DocumentRestrictions();
                FileIteration tip = Documents.Tip(id);
                if (!GetTrackFileStatus()) r.Add(new DocumentRestriction(1016, tip.FileName));
                else if (fileStatus == FileStatus.UpToDate && Documents.AssociationsFrom(tip.IterationId, FileAssociationTypeEnum.Dependency)
                    .Any(a => a.ChildFile != null && Documents.Masters.Find(a.ChildFile.MasterId) != null && !Documents.Masters.Find(a.ChildFile.MasterId).TrackStatus))
                    r.Add(new DocumentRestriction(1017, tip.FileName));
                result.Add(r);
            }
            return result;
        }

        public File SetFileStatusByMasterId(long fileMasterId, Enum fileStatus)
        {
            return (File)SetFileStatusByMasterIds(new[] { fileMasterId }, fileStatus)[0];
        }

        public ArrayList SetFileStatusByMasterIds(long[] fileMasterIds, Enum status)
        {
            FileStatus fileStatus = Documents.ByNumber<FileStatus>(status);
            ArrayList restrictions = GetSetFileStatusByMasterIdsRestrictions(fileMasterIds, fileStatus);
            foreach (DocumentRestrictions r in restrictions)
                if (r.Count > 0) throw new EncodableException(((DocumentRestriction)r[0]).Code, ((DocumentRestriction)r[0]).Parameters);
            foreach (long id in fileMasterIds)
                Documents.Masters.Update(id, m => m.TrackStatus = fileStatus == FileStatus.UpToDate);
            return new ArrayList(fileMasterIds.Select(Documents.Tip).ToList());
        }

        #endregion

        #region Renames

        public ArrayList GetFileRenameRestrictionsByMasterId(long fileMasterId, string newFileName)
        {
            ArrayList result = new ArrayList();
            FileMaster m = Documents.GetMaster(fileMasterId);
            FileIteration tip = Documents.FindFile(m.TipIterationId);
            if (Documents.LatestInFolder(m.FolderId).Any(f => f.MasterId != fileMasterId && string.Equals(f.FileName, newFileName, StringComparison.OrdinalIgnoreCase)))
                result.Add(new RenameRestriction(DocServiceErrCodes.FileExists, tip.IterationId, newFileName));
            if (m.CheckedOut && m.CheckoutUserId != Documents.CurrentUserId)
                result.Add(new RenameRestriction(DocServiceErrCodes.CheckedOutByOtherUser, tip.IterationId, tip.FileName));
            foreach (FileAssociation a in ParentsOf(fileMasterId))
                result.Add(new RenameRestriction(DocumentRestrictionCodes.FileDependantParents, tip.IterationId, a.ParentFile.FileName));
            return result;
        }

        public ArrayList GetFileRenameRestrictionsByMasterIds(long[] fileMasterIds, string[] newFileNames)
        {
            return new ArrayList((fileMasterIds ?? new long[0]).Select((id, i) => GetFileRenameRestrictionsByMasterId(id, newFileNames[i])).ToList());
        }

        #endregion

        #region File naming schemes

        static Table<FileNamingScheme> NamingSchemes { get { return Store.Table<FileNamingScheme>(); } }

        static FileNamingScheme GetScheme(long schemeId)
        {
            FileNamingScheme s = NamingSchemes.Find(schemeId);
            if (s == null) throw new EncodableException(DocServiceErrCodes.InvalidScheme, schemeId.ToString());
            return s;
        }

        public FileNamingScheme AddFileNamingScheme(FileNamingScheme scheme)
        {
            if (string.IsNullOrEmpty(scheme.Name) || scheme.FieldLength <= 0)
                throw new EncodableException(DocServiceErrCodes.InvalidScheme, scheme.Name ?? "");
            if (NamingSchemes.Where(s => string.Equals(s.Name, scheme.Name, StringComparison.OrdinalIgnoreCase)).Any())
                throw new EncodableException(DocServiceErrCodes.InvalidScheme, scheme.Name);
            bool first = !NamingSchemes.All().Any();
            FileNamingScheme added = NamingSchemes.Add(id => new FileNamingScheme(id, scheme.Name, scheme.Description, scheme.Prefix ?? "", scheme.Suffix ?? "",
                scheme.StartNumber, scheme.FieldLength, false) { NextNumber = scheme.StartNumber });
            if (scheme.IsDefault || first) SetDefaultFileNamingScheme(added.Id);
            return GetScheme(added.Id);
        }

        public void UpdateFileNamingScheme(FileNamingScheme scheme)
        {
            GetScheme(scheme.Id);
            NamingSchemes.Update(scheme.Id, s =>
            {
                s.Name = scheme.Name; s.Description = scheme.Description; s.Prefix = scheme.Prefix ?? ""; s.Suffix = scheme.Suffix ?? "";
                s.FieldLength = scheme.FieldLength;
                if (scheme.StartNumber > s.NextNumber) s.NextNumber = scheme.StartNumber;
                s.StartNumber = scheme.StartNumber;
            });
            if (scheme.IsDefault) SetDefaultFileNamingScheme(scheme.Id);
        }

        public void DeleteFileNamingScheme(long schemeId)
        {
            GetScheme(schemeId);
            NamingSchemes.Remove(schemeId);
        }

        public void SetDefaultFileNamingScheme(long schemeId)
        {
            GetScheme(schemeId);
            foreach (FileNamingScheme s in NamingSchemes.All())
                NamingSchemes.Update(s.Id, x => x.IsDefault = x.Id == schemeId);
        }

        public ArrayList GetFileNamingSchemes() { return new ArrayList(NamingSchemes.All()); }

        /// <summary>Reserves the next names of a scheme: numbers given back first, then new ones.</summary>
        public ArrayList ReserveFileNamingDescriptions(long fileNamingSchemeId, int size)
        {
            FileNamingScheme scheme = GetScheme(fileNamingSchemeId);
            ArrayList result = new ArrayList();
            NamingSchemes.Update(fileNamingSchemeId, s =>
            {
                for (int i = 0; i < size; i++)
                {
                    long number;
                    if (s.Returned.Count > 0) { number = s.Returned.Min(); s.Returned.Remove(number); }
                    else number = s.NextNumber++;
                    string digits = number.ToString().PadLeft(s.FieldLength, '0');
                    if (digits.Length > s.FieldLength)
                        throw new EncodableException(DocServiceErrCodes.InvalidScheme, s.Name);
                    result.Add(new FileNamingDescription(s.Id, s.Prefix + digits + s.Suffix, number));
                }
            });
            return result;
        }

        /// <summary>Gives reserved names back to their schemes, to be handed out again.</summary>
        public void RollbackFileNamingDescriptions(FileNamingDescription[] descriptions)
        {
            foreach (FileNamingDescription d in descriptions ?? new FileNamingDescription[0])
            {
                GetScheme(d.SchemeId);
                NamingSchemes.Update(d.SchemeId, s => { if (d.Number < s.NextNumber && !s.Returned.Contains(d.Number)) s.Returned.Add(d.Number); });
            }
        }

        #endregion
    }
}
