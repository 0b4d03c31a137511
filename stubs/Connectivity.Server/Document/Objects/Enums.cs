// Stand-in for the server core's Connectivity.Document.Objects enums. Where the web parts spell a
// value differently (019/020 vs 022 vs 009), every spelling is a name of the same value.
namespace Connectivity.Document.Objects
{
    public enum FileClassification
    {
        None = 0,
        DesignVisualization = 1,
        Visualization = DesignVisualization,
        DesignDocument = 2,
        ConfigurationMember = 3,
        ConfigurationFactory = 4,
        ElectricalProject = 5,
        DesignSubstitute = 6
    }

    public enum FileStatus { Unknown = 0, NeedsUpdating = 1, UpToDate = 2 }

    public enum DesignVisualizationAttachmentStatus { None = 0, Syncronized = 1, NotSyncronized = 2, UserVerified = 3, Legacy = 4 }

    /// <summary>What an association is: a dependency (a reference the file's content makes) or an attachment.</summary>
    public enum AssociationTypeEnum
    {
        Dependency = 0,
        ASSOC_TYPE_DEPENDENT = Dependency,
        Reference = Dependency,
        Attachment = 1,
        ASSOC_TYPE_ATTACHMENT = Attachment
    }

    /// <summary>Which association kinds to follow (flags: dependencies, attachments).</summary>
    public enum FileAssociationTypeEnum
    {
        None = 0,
        eNone = None,
        File = None,
        Dependency = 1,
        eDependency = Dependency,
        References = Dependency,
        Reference = Dependency,
        Attachment = 2,
        eAttachment = Attachment,
        All = 3,
        eAll = All,
        ALL = All,
        LATEST_OF_TO = All
    }

    /// <summary>Which version of an associated file an association resolves to.</summary>
    public enum FileAssocationAlgorithmEnum
    {
        Actual = 0,
        eActual = Actual,
        LatestTip = 1,
        eLatestTip = LatestTip,
        LatestConsumable = 2,
        eLatestReleased = LatestConsumable,
        RevisionTip = 3,
        eRevTip = RevisionTip,
        RevisionConsumable = 4,
        eRevReleased = RevisionConsumable,
        RevisionDate = 5,
        eRevDate = RevisionDate
    }
}

namespace Connectivity.Document.Services
{
    public enum FileCheckoutOption { LocalPath = 0, WorkingFolder = 1 }
}

namespace Connectivity.Document.Objects
{
    /// <summary>Which version a check-out reserves: the latest, or the one asked for.</summary>
    public enum CheckoutFileOptions { None = 0, CheckedoutSpecificVersion = 1 }
}
