// Stand-in for the server core's Connectivity.Document.Objects file associations: a version's
// dependencies and attachments on other files' versions (table "FileAssociation").
namespace Connectivity.Document.Objects
{
    /// <summary>An association as sent in by an add or a check-in: to which file version, of which kind.</summary>
    public partial class FileAssociationParam
    {
        public FileAssociationParam() { }

        /// <summary>The association type is the server's or a web tier's enum, taken by number.</summary>
        public FileAssociationParam(long toId, System.Enum associationType, string source, string refId, string expectedVaultPath, string parentVaultPath)
        {
            ToId = toId;
            AssociationType = (AssociationTypeEnum)System.Convert.ToInt32(associationType);
            Source = source;
            RefId = refId;
            ExpectedVaultPath = expectedVaultPath;
            ParentVaultPath = parentVaultPath;
        }

        public long ToId { get; set; }
        public AssociationTypeEnum AssociationType { get; set; }
        public string Source { get; set; }
        public string RefId { get; set; }
        public string ExpectedVaultPath { get; set; }
        public string ParentVaultPath { get; set; }
    }

    /// <summary>An association from one file version (the parent) to another (the child), without the files.</summary>
    public partial class FileAssociationBase
    {
        public long FileAssociationId { get; set; }
        public long FromId { get; set; }
        public long ToId { get; set; }
        public AssociationTypeEnum AssociationType { get; set; }
        public string Source { get; set; } = "";
        public string RefId { get; set; } = "";
        public string ExpectedVaultPath { get; set; } = "";
        public bool VaultPathChanged { get; set; }
        public bool CorrectRevision { get; set; } = true;
        public long ToFileMasterId { get; set; }
        public string ParentVaultPath { get; set; } = "";
    }

    /// <summary>A stored association, handed out with its parent and child files.</summary>
    public partial class FileAssociation : FileAssociationBase
    {
        [Newtonsoft.Json.JsonIgnore] public long FromFileMasterId { get { return ParentFile == null ? 0 : ParentFile.MasterId; } }
        /// <summary>Filled when handed out.</summary>
        [Newtonsoft.Json.JsonIgnore] public File ParentFile { get; set; }
        [Newtonsoft.Json.JsonIgnore] public File ChildFile { get; set; }
    }
}
