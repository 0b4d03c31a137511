/*
 * Restriction codes grouped by range: 1001 and 1002 for files, 2000 to 2040 for items, BOMs and
 * their links, and 3000 upward for numbering and property checks.
 */
using System.Xml.Serialization;
using SvrProd = Connectivity.Process.ObjectsInterface;
using Connectivity.Web.Services.Objects.v16.Exceptions;

namespace Connectivity.Web.Services.Objects.v16
{
    [XmlType("ProductRestricCode")]
    public enum ProductRestrictionCodes
    {
        /// <summary>
        /// InvalidCode is 0, the value any unassigned field of this type holds, so it also marks a
        /// code that was never set.
        /// </summary>
        InvalidCode = 0,
        FileCheckedOut = 1001,
        FileOldVersion = 1002,

        /// <summary>
        /// Item codes skip several numbers, such as 2007, 2008 and 2017, so code that maps or
        /// iterates these values must not assume a contiguous range.
        /// </summary>
        ItemLocked = 2000,
        ItemStateMustBeWIP = 2001,
        ItemStateCantBeObsolete = 2002,
        ItemStateMustBeObsolete = 2003,
        ItemInvalidStateTransition = 2004,
        ItemParentPreventsState = 2005,
        ItemChildPreventsState = 2006,
        ItemInvalidUnitOfMeasure = 2009,
        ItemPartOfOngoingPromoteOrUpdate = 2010,
        ItemLinkPreventsDeletion = 2011,
        ItemRevisionFormatAlreadyInUse = 2012,
        ItemRevisionFormatCurrentAndNewTheSame = 2013,
        ItemRevisionFormatDoesNotExist = 2014,
        ItemPreviouslyReleased = 2015,
        ItemControlledByChangeOrder = 2016,
        ItemBOMLinkCircularReference = 2018,
        ItemNotRestorable = 2019,
        ItemEquivalencyConflict = 2020,
        ItemChangeOrderLinkPreventsDeletion = 2021,
        ItemPromoteOfPhantomOrReference = 2022,
        ItemHasNoStateToRollbackTo = 2024,
        ItemCantRollbackItemHistoryOnAClosedChangeOrder = 2025,
        ItemMustBeOnAnActiveChangeOrder = 2026,
        ItemCantRollbackItemBeforeCreationOfChangeOrder = 2028,
        ItemCantPromoteConfigurationFactory = 2033,
        BOMCompareCircularDependency = 2034,
        ItemStandardComponentsMustHaveEquivalenceValue = 2035,

        ProductLinkPreventsDeletion = 2039,
        ProjectLinkPreventsDeletion = 2040,
        /// <summary>
        /// Codes 3000 to 3004 are consecutive, while PropertyConstraintFailure stands apart at
        /// 3100.
        /// </summary>
        DuplicateItemNumber = 3000,
        AutoFieldNumberUsedUp = 3001,
        BadNumberingSchemeId = 3002,
        NumberingSchemeNotActive = 3003,
		ItemManualLifeCycleStateChangeNotAllowed = 3004,
        PropertyConstraintFailure = 3100
    }
}
