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

    /// <summary>Who made an association property definition.</summary>
    public enum AssociationPropClassEnum
    {
        UserCreatedInstance = 0,
        System = 1
    }

    public enum ReplicationState
    {
        None = 0,
        Publisher = 1,
        Subscriber = 2
    }

    public enum RestrictPurgeOption
    {
        All = 0,
        FirstAndLast = 1,
        Last = 2,
        None = 3
    }
}
