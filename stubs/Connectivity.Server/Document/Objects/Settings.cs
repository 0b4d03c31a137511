// Stand-in for the server core's document settings objects: which commands break the link between a
// design and its visualization file, the bulk-operation thresholds, naming schemes and properties that a
// content source writes back into a component.
using Newtonsoft.Json;

namespace Connectivity.Document.Objects
{
    public partial class BreakDesignVisualizationLinkCommandList
    {
        public BreakDesignVisualizationLinkCommandList() { }

        public BreakDesignVisualizationLinkCommandList(bool categoryChange, bool copyDesign, bool checkin, bool editProperties, bool lifeCycleDefinitionChange,
            bool lifeCycleStateChange, bool modifyAttachments, bool moveFile, bool moveFolder, bool renameFile, bool renameFolder, bool replace,
            bool revisionSchemeChange, bool revisionChange, bool syncronizeProperties)
        {
            CategoryChange = categoryChange; CopyDesign = copyDesign; Checkin = checkin; EditProperties = editProperties;
            LifeCycleDefinitionChange = lifeCycleDefinitionChange; LifeCycleStateChange = lifeCycleStateChange; ModifyAttachments = modifyAttachments;
            MoveFile = moveFile; MoveFolder = moveFolder; RenameFile = renameFile; RenameFolder = renameFolder; Replace = replace;
            RevisionSchemeChange = revisionSchemeChange; RevisionChange = revisionChange; SyncronizeProperties = syncronizeProperties;
        }

        public bool CategoryChange { get; set; }
        public bool CopyDesign { get; set; }
        public bool Checkin { get; set; }
        public bool EditProperties { get; set; }
        public bool LifeCycleDefinitionChange { get; set; }
        public bool LifeCycleStateChange { get; set; }
        public bool ModifyAttachments { get; set; }
        public bool MoveFile { get; set; }
        public bool MoveFolder { get; set; }
        public bool RenameFile { get; set; }
        public bool RenameFolder { get; set; }
        public bool Replace { get; set; }
        public bool RevisionSchemeChange { get; set; }
        public bool RevisionChange { get; set; }
        public bool SyncronizeProperties { get; set; }
    }

    /// <summary>A scheme that names new files: prefix, a counter of fixed width from a start number, suffix.</summary>
    public partial class FileNamingScheme
    {
        public FileNamingScheme() { }

        public FileNamingScheme(long id, string name, string description, string prefix, string suffix, long startNumber, int fieldLength, bool isDefault)
        {
            Id = id; Name = name; Description = description; Prefix = prefix; Suffix = suffix;
            StartNumber = startNumber; FieldLength = fieldLength; IsDefault = isDefault;
        }

        public long Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Prefix { get; set; }
        public string Suffix { get; set; }
        public long StartNumber { get; set; }
        public int FieldLength { get; set; }
        public bool IsDefault { get; set; }
        /// <summary>The next number to hand out, and numbers given back that are handed out again first.</summary>
        public long NextNumber { get; set; }
        public System.Collections.Generic.List<long> Returned { get; set; } = new System.Collections.Generic.List<long>();
    }

    /// <summary>A file name reserved from a naming scheme.</summary>
    public partial class FileNamingDescription
    {
        public FileNamingDescription() { }

        public FileNamingDescription(long schemeId, string value, long number)
        {
            SchemeId = schemeId; Value = value; Number = number;
        }

        public long SchemeId { get; set; }
        public string Value { get; set; }
        public long Number { get; set; }
    }

    public partial class ComponentWritebackProperty
    {
        public string Entity { get; set; }
        public string Moniker { get; set; }
        public string DisplayName { get; set; }
        public string Value { get; set; }
        public bool CreateNew { get; set; }
    }
}

namespace Connectivity.Core.Objects
{
    /// <summary>How many files one operation may touch before the client warns, and at most.</summary>
    public partial class BulkFileThreshold
    {
        public BulkFileThreshold() { }

        public BulkFileThreshold(uint warningThreshold, uint maximumThreshold)
        {
            WarningThreshold = warningThreshold;
            MaximumThreshold = maximumThreshold;
        }

        public uint WarningThreshold { get; set; }
        public uint MaximumThreshold { get; set; }
    }
}
