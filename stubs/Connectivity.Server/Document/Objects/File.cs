// Stand-in for the server core's Connectivity.Document.Objects.File and FileIteration: one version of a
// file as the document services hand it out. Kept in the store (table "File", one row per version) by
// Connectivity.Document.Services.FileService/FolderService.
using System;
using Connectivity.Core.Objects;

namespace Connectivity.Document.Objects
{
    public partial class File : Iteration
    {
        public File()
        {
            ClassName = EntityClass.FileIteration;
            MasterClassName = EntityClass.FileMaster;
            FileRevisionInfo = new FileRevisionInfo();
            FileLifeCycleInfo = new FileLifeCycleInfo();
            FileCategoryInfo = new FileCategoryInfo();
        }

        public long FileIterationId { get { return IterationId; } set { IterationId = value; } }
        public long FileMasterId { get { return MasterId; } set { MasterId = value; } }
        public string FileName { get; set; }
        /// <summary>The name the file had when this version was checked in.</summary>
        public string VersionFileName { get; set; }
        public int IterationNumber { get; set; }
        public int MaxCkInIterationNumber { get; set; }
        public DateTime CheckinDate { get; set; }
        public string Comment { get; set; }
        public DateTime CreateDate { get; set; }
        public long CreateUserId { get; set; }
        public string CreateUserName { get; set; }
        public DateTime ModDate { get; set; }
        public int Checksum { get; set; }
        public long FileSize { get; set; }
        /// <summary>The resource (stored content) of this version.</summary>
        public long ResourceId { get; set; }
        public long FolderId { get; set; }
        public bool CheckedOut { get; set; }
        public string CheckoutLocalSpec { get; set; }
        public string CheckoutMachine { get; set; }
        public long CheckoutUserId { get; set; }
        public FileClassification FileClassification { get; set; }
        public bool ReadOnly { get; set; }
        public bool Hidden { get; set; }
        public bool Cloaked { get; set; }
        public FileStatus FileStatus { get; set; }
        public bool IsOnSite { get; set; } = true;
        public DesignVisualizationAttachmentStatus DesignVisualizationAttachmentStatus { get; set; }
        public FileRevisionInfo FileRevisionInfo { get; set; }
        public FileLifeCycleInfo FileLifeCycleInfo { get; set; }
        public FileCategoryInfo FileCategoryInfo { get; set; }
        public bool ControlledByChangeOrder { get; set; }
    }

    /// <summary>A file version as stored; every File handed out is one.</summary>
    public partial class FileIteration : File
    {
    }

    public partial class FileRevisionInfo
    {
        public long RevisionId { get; set; } = -1;
        public string RevisionLabel { get; set; } = "";
        /// <summary>The revision scheme; 0 (what 035 reads as none) while the file has none.</summary>
        public long RevisionDefinitionId { get; set; }
        public long RevisionOrder { get; set; }
        public long MaxRevisionId { get; set; } = -1;
        public long RevisionMaxFileIterationId { get; set; } = -1;
        public long RevisionMaxConsumableFileIterationId { get; set; } = -1;
    }

    public partial class FileLifeCycleInfo
    {
        public long LifeCycleDefId { get; set; } = -1;
        public long LifeCycleStateId { get; set; } = -1;
        public string LifeCycleStateName { get; set; } = "";
        /// <summary>True when the version may be used by others (released, or no lifecycle).</summary>
        public bool Consumable { get; set; } = true;
    }

    public partial class FileCategoryInfo
    {
        public long CategoryId { get; set; } = -1;
        public string CategoryName { get; set; } = "";
    }

    /// <summary>A file version and its vault path.</summary>
    public partial class FilePath
    {
        public FilePath(string path, File file) { Path = path; File = file; }
        public string Path { get; private set; }
        public File File { get; private set; }
    }
}
