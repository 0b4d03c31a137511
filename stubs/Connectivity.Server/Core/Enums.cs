// Stand-in for the server core's Connectivity.Core.Enums and the enums of Connectivity.Core.Objects that
// the web tier converts to and from its wire enums. The web tier casts them through int, so each keeps the
// numbers of its wire counterpart (Objects.v16/v17/v18).
using System;

namespace Connectivity.Core.Enums
{
    /// <summary>The type of a property value.</summary>
    public enum DataType
    {
        String = 0,
        Numeric = 1,
        Bool = 2,
        DateTime = 3,
        Image = 4
    }
}

namespace Connectivity.Core.Objects
{
    [Flags]
    public enum CtntSrcPropDefTypesEnum
    {
        None = 0,
        File = 1,
        Component = 2,
        RefDes = 4,
        All = 7
    }

    public enum SupportedMappingDirection
    {
        Read = 0,
        ReadAndWrite = 1,
        Write = 2,
        None = 3
    }

    public enum PropertyConstraintType
    {
        MinimumLength = 0x1,
        MaximumLength = 0x2,
        Case = 0x3,
        MinimumValue = 0x6,
        MaximumValue = 0x7,
        MinimumDate = 0x8,
        MaximumDate = 0x9,
        RequiresValue = 0xC,
        EnforceListOfValues = 0xD
    }

    public enum PropEquivFailureType
    {
        VauleNotEqual = 0x1
    }

    /// <summary>The kind of association an association property definition is for: change order items (the
    /// callers name it Unknown, Property or RelCompOccurrence) or item BOM links; UserCreatedInstance marks a
    /// definition sent back by a client, whose stored kind stays.</summary>
    public enum AssociationPropClassEnum
    {
        Unknown = 0,
        Property = 0,
        RelCompOccurrence = 0,
        RelItemBOMLink = 1,
        ItemBOMLinkAssocProp = 1,
        UserCreatedInstance = 2
    }

    /// <summary>A workgroup's part in replication. The wire knows None, Publisher, Subscriber (0-2); the
    /// services also name the same states Unspecified/BLANK, Master/PUBLISHER and CONFIGURED.</summary>
    public enum ReplicationState
    {
        None = 0,
        Unspecified = 0,
        BLANK = 0,
        Publisher = 1,
        Master = 1,
        PUBLISHER = 1,
        Subscriber = 2,
        CONFIGURED = 2,
        PendingPublisher = 3
    }

    /// <summary>How a condition's value is compared; conditions from clients use NONE.</summary>
    public enum QueryOption
    {
        NONE = 0
    }

    [Flags]
    public enum VaultFilter
    {
        None = 0,
        Active = 1,
        OnlineNoLock = 2
    }

    public enum RestrictPurgeOption
    {
        All = 0,
        FirstAndLast = 1,
        Last = 2,
        None = 3
    }
}
