/*
 * Declares the enumerations used by the web-service objects, with XmlType and XmlEnum attributes
 * setting their names in serialized XML. XmlSerializer writes enum values by member name or
 * XmlEnum name, not by number. Renaming a member therefore changes the XML, while changing a
 * number affects only code that casts.
 */
using System;
using System.Xml.Serialization;


namespace Connectivity.Web.Services.Objects.v17
{
    /// <summary>
    /// No values are given, so members number from 0: No is 0, Yes is 1 and UseCurrentSetting is 2.
    /// </summary>
    public enum AllowNoBehavior
    {
        No,
        Yes,
        UseCurrentSetting
    }

    public enum AssociationPropClass
    {
        ChangeOrderItem,
        ItemBOMLink
    }

    /// <summary>
    /// XmlType renames the schema type, but the members still serialize as Vault and ActiveDir.
    /// </summary>
    [XmlType("AuthTyp")]
    public enum AuthTyp
    {
        Vault,
        ActiveDir,
    }

    public enum BehaviorAssignmentType
    {
        Assignable,
        Default,
        Disabled
    }

    [XmlType("Classification")]
    public enum Classification
    {
        None,
        Standard,
        Custom
    }

    /// <summary>
    /// Uninitialized is -1, so an enum field's default value 0 means None rather than unset, and
    /// LZ4 is 1.
    /// </summary>
    public enum Compression
    {
        None,
        LZ4,
        Uninitialized = -1,
    }

    [Flags]
    [XmlType("CondOpers")]
    public enum ConditionOperators
    {
        /// <summary>
        /// Numbering starts at 1 and each following member adds one, ending with DoesNotEndWith at
        /// 14, so 0 names no operator.
        /// </summary>
        EqualTo = 1,
        NotEqualTo,
        GreaterThan,
        GreaterThanOrEqualTo,
        LessThan,
        LessThanOrEqualTo,
        Contains,
        DoesNotContain,
        StartsWith,
        EndsWith,
        IsEmpty,
        IsNotEmpty,
        DoesNotStartWith,
        DoesNotEndWith
    }

    [Flags]
    [XmlType("CSPDefTypes")]
    public enum CtntSrcPropDefTypesEnum
    {
        None = 0,
        File = 1,
        Component = 2,
        RefDes = 4,
        /// <summary>
        /// All is File | Component | RefDes, which is 1 + 2 + 4 = 7.
        /// </summary>
        All = 7
    }

    [XmlType("DataType")]
    public enum DataType
    {
        String,
        Numeric,
        Bool,
        DateTime,
        Image,
    }

    [XmlType("EntPersistOpt")]
    public enum EntityPersistenceOption
    {
        Latest,
        History,
    }

    public enum IndexingStatus
    {
        IndexingComplete,
        IndexingProperties,
        IndexingContent,
    }

    public enum JobStatus
    {
        /// <summary>
        /// Each XmlEnum text equals its member name, so the XML text stays fixed even if the member
        /// is renamed.
        /// </summary>
        [XmlEnum("Ready")]
        Ready,

        [XmlEnum("Running")]
        Running,

        [XmlEnum("Success")]
        Success,

        [XmlEnum("Failure")]
        Failure,
    }

    public enum LicenseBehavior
    {
        [XmlEnum("Unknown")]
        Unknown,

        [XmlEnum("Permanent")]
        Permanent,

        [XmlEnum("TermExtendable")]
        TermExtendable,

        [XmlEnum("TermNonExtendable")]
        TermNonExtendable,

        [XmlEnum("Trial")]
        Trial,
    }

    public enum LicenseType
    {
        [XmlEnum("Unknown")]
        Unknown,

        [XmlEnum("Network")]
        Network,
    }

    public enum LicenseUsage
    {
        [XmlEnum("Unknown")]
        Unknown,

        [XmlEnum("Commercial")]
        Commercial,

        [XmlEnum("Edu")]
        Edu,

        [XmlEnum("Emr")]
        Emr,

        [XmlEnum("Nfr")]
        Nfr,

        [XmlEnum("Trial")]
        Trial,
    }

    [XmlType("MappingDirection")]
    public enum MappingDir
    {
        Read,
        Write,
    }

    [XmlType("MappingType")]
    public enum MappingTypeEnum
    {
        Default,
        Constant,
    }

    [Flags]
    [XmlType("PropDefInfoData")]
    public enum PropDefInfoDataEnum
    {
        PropDef = 0x1,
        CtntSrcMaps = 0x2,
        PropConstrs = 0x4,
        ListVals = 0x8,
        /// <summary>
        /// All is 0xF, the OR of the four flags 1, 2, 4 and 8.
        /// </summary>
        All = 0xF
    };

    [XmlType("PropEquivFailTyp")]
    public enum PropEquivFailureType
    {
        VauleNotEqual = 0x1,
    }

    [XmlType("PrpgType")]
    public enum PropagationType
    {
        None,
        AppendPermissions,
        ReplacePermissions
    }

    [XmlType("PropConstrTyp")]
    public enum PropertyConstraintType
    {
        /// <summary>
        /// Values are explicit and not contiguous, so a new member needs its own value not already
        /// in use.
        /// </summary>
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

    [XmlType("PropRestricCode")]
    public enum PropertyRestrictionCodes
    {
        /// <summary>
        /// Codes run from 6000 to 6005 in declaration order.
        /// </summary>
        InvalidPropertyDefId = 6000,
        IsSystemPropertyDef = 6001,
        ReferencedByEntity = 6002,
        AssociatedToEntityClass = 6003,
        AssociatedToCategory = 6004,
        IsUDPForSystemUse = 6005,
    };

    [XmlType("AssocPropTyp")]
    public enum RelClass
    {
        ChangeOrderItem,
        ItemBOMAssoc
    }

    public enum ReplicationState
    {
        [XmlEnum("None")]
        None,

        [XmlEnum("Publisher")]
        Publisher,

        [XmlEnum("Subscriber")]
        Subscriber
    }

    [XmlType("RestrictPurgeOption")]
    public enum RestrictPurgeOption
    {
        /// <summary>
        /// None is declared last, so the default value 0 is All.
        /// </summary>
        All,
        FirstAndLast,
        Last,
        None
    }

    [XmlType("SecRestricCode")]
    public enum SecurityRestrictionCodes
    {
        /// <summary>
        /// Codes run from 4000 to 4002 in declaration order.
        /// </summary>
        LessRestrctiveParent = 4000,
        BadEntityId = 4001,
        UnsupportedEntityClass = 4002
    };

    [Flags]
    [XmlType("SupportedMap")]
    public enum SupportedMapping
    {
        /// <summary>
        /// Combined, both directions give 3, which XmlSerializer writes as the space-separated
        /// names ItemToCAD CADToItem.
        /// </summary>
        ItemToCAD = 0x1,
        CADToItem = 0x2,
    }

    [XmlType("AllowedMappingDirection")]
    public enum SupportedMappingDirection
    {
        /// <summary>
        /// Members number from 0 in order and None comes last, so the default value 0 is Read.
        /// </summary>
        Read,
        ReadAndWrite,
        Write,
        None,
    }
}
