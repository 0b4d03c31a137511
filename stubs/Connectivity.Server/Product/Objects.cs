// Stand-in for the server core's Connectivity.Product.Objects: items (masters, revisions, iterations),
// their bills of materials, file links, attachments, life cycles, restrictions and watermarks, as the
// item web services (015-017) read and write them. Rows of the store are plain objects with public
// properties (see Storage/Store.cs).
using System;
using System.Collections;
using System.Collections.Generic;

namespace Connectivity.Product.Objects
{
    /// <summary>One item: its number, and whether it is deleted (restorable) or still being created.</summary>
    public partial class ItemMaster
    {
        public long Id { get; set; }
        public string Number { get; set; }
        public long NumberingSchemeId { get; set; }
        public bool Deleted { get; set; }
        /// <summary>Properties (ids) that this item carries besides the system ones.</summary>
        public List<long> PropertyDefIds { get; set; } = new List<long>();
    }

    /// <summary>
    /// One iteration of an item, as the core hands it out: Id is the revision's id (the iteration id of
    /// the revision's first iteration), ItemId the master, ItemIterationId this iteration.
    /// </summary>
    public partial class ItemRevision
    {
        public ItemRevision() { }

        public ItemRevision(long id, string revisionNumber, string lastModifiedUserName, long lastModifiedUserId, DateTime lastModifiedDate,
            long itemId, string itemNumber, long itemClass, string title, string detail, long itemIterationId, int iterationNumber,
            string comment, string units, long lifeCycleState, long unitId, long numberingSchemeID, long bomStructureID,
            bool controlledByChangeOrder, DateTime itemEffectivityStart, DateTime itemEffectivityEnd)
        {
            Id = id;
            RevisionNumber = revisionNumber;
            LastModifiedUserName = lastModifiedUserName;
            LastModifiedUserId = lastModifiedUserId;
            LastModifiedDate = lastModifiedDate;
            ItemId = itemId;
            ItemNumber = itemNumber;
            Class = itemClass;
            Title = title;
            Detail = detail;
            ItemIterationId = itemIterationId;
            IterationNumber = iterationNumber;
            Comment = comment;
            Units = units;
            LifeCycleState = lifeCycleState;
            UnitId = unitId;
            NumberingSchemeID = numberingSchemeID;
            BOMStructureID = bomStructureID;
            ControlledByChangeOrder = controlledByChangeOrder;
            ItemEffectivityStart = itemEffectivityStart;
            ItemEffectivityEnd = itemEffectivityEnd;
        }

        public long Id { get; set; }
        public string RevisionNumber { get; set; }
        public string LastModifiedUserName { get; set; }
        public long LastModifiedUserId { get; set; }
        public DateTime LastModifiedDate { get; set; }
        public long ItemId { get; set; }
        public string ItemNumber { get; set; }
        /// <summary>The item type (category) id.</summary>
        public long Class { get; set; }
        public string Title { get; set; }
        public string Detail { get; set; }
        public long ItemIterationId { get; set; }
        public int IterationNumber { get; set; }
        public string Comment { get; set; }
        public string Units { get; set; }
        public long LifeCycleState { get; set; }
        public long UnitId { get; set; }
        public long NumberingSchemeID { get; set; }
        public long BOMStructureID { get; set; }
        public bool ControlledByChangeOrder { get; set; }
        public DateTime ItemEffectivityStart { get; set; }
        public DateTime ItemEffectivityEnd { get; set; }
        /// <summary>False while an edit is open (not committed); such iterations are not the tip.</summary>
        public bool Committed { get; set; }

        public ItemRevision Copy() { return (ItemRevision)MemberwiseClone(); }
    }

    /// <summary>A bill-of-materials row: a child item used by one iteration of a parent item.</summary>
    public partial class ItemIterationDependency
    {
        public ItemIterationDependency() { }

        public ItemIterationDependency(long id, long parentItemVersion, long parentItemMaster, long childItemVersion, long childItemMaster,
            double usage, long unitID, string units, bool isStatic, int bomOrder, bool childHasChildren, long refDesIterationID, long position)
        {
            Id = id;
            ParentItemVersion = parentItemVersion;
            ParentItemMaster = parentItemMaster;
            ChildItemVersion = childItemVersion;
            ChildItemMaster = childItemMaster;
            Usage = usage;
            UnitID = unitID;
            Units = units;
            IsStatic = isStatic;
            BOMOrder = bomOrder;
            ChildHasChildren = childHasChildren;
            RefDesIterationID = refDesIterationID;
        }

        public long Id { get; set; }
        public long ParentItemVersion { get; set; }
        public long ParentItemMaster { get; set; }
        public long ChildItemVersion { get; set; }
        public long ChildItemMaster { get; set; }
        /// <summary>The quantity of the child per parent.</summary>
        public double Usage { get; set; }
        public long UnitID { get; set; }
        public string Units { get; set; }
        public bool IsStatic { get; set; }
        public int BOMOrder { get; set; }
        public bool ChildHasChildren { get; set; }
        public long RefDesIterationID { get; set; }

        public ItemIterationDependency Copy() { return (ItemIterationDependency)MemberwiseClone(); }
    }

    public partial class ItemBomOccurrence
    {
        public long RootItemIterationId { get; set; }
        public long OccurrenceId { get; set; }
        public long ParentOccurrenceId { get; set; }
        public long ChildItemMasterId { get; set; }
        public int Position { get; set; }
        public string Value { get; set; }
        public string Path { get; set; }
    }

    public partial class BOMLinksAndRevisions
    {
        public ArrayList ItemRevisions { get; set; } = new ArrayList();
        public ArrayList ItemIterationDependencies { get; set; } = new ArrayList();
        public bool ReferenceDesignatorsAvailable { get; set; }
        public ArrayList Occurrences { get; set; } = new ArrayList();
    }

    /// <summary>One changed value of a BOM row between two BOMs (PropertyDefID: the compared column).</summary>
    public partial class BOMCompareDifference
    {
        public long ItemIterationDependencyId { get; set; }
        public long PropertyDefID { get; set; }
        public object PrimaryValue { get; set; }
        public object SecondaryValue { get; set; }
    }

    public partial class BOMCompareOccDifference
    {
        public long RootItemIterationId { get; set; }
        public long OccurrenceId { get; set; }
        public int Difference { get; set; }
        public object PrimaryValue { get; set; }
        public object SecondaryValue { get; set; }
    }

    public partial class BOMCompareResults
    {
        public BOMLinksAndRevisions BomLinksAndRevisions { get; set; }
        public BOMCompareDifference[] Differences { get; set; }
        public BOMCompareOccDifference[] OccurenceDifferences { get; set; }
    }

    public partial class BOMStructure
    {
        public long Id { get; set; }
        public string Name { get; set; }
    }

    public partial class ItemDuplicate
    {
        public long Id { get; set; }
        public ArrayList DuplicateIDs { get; set; } = new ArrayList();
    }

    public partial class ItemDuplicateResults
    {
        public ArrayList Duplicates { get; set; } = new ArrayList();
        public ArrayList ItemRevisions { get; set; } = new ArrayList();
    }

    /// <summary>A file linked to an item iteration (primary, secondary, ..., see ItemFileLinkType).</summary>
    public partial class ItemFileLink
    {
        public long Id { get; set; }
        public long ParentItemIteration { get; set; }
        public long ChildFileIteration { get; set; }
        public string FileName { get; set; }
        public int IterationNumber { get; set; }
        public ItemFileLinkType Type { get; set; }
        public bool Cloaked { get; set; }
    }

    public enum ItemFileLinkType
    {
        Primary = 0,
        Secondary = 1,
        Tertiary = 2,
        StandardComponent = 3,
        PrimarySub = 4,
        SecondarySub = 5
    }

    [Flags]
    public enum ItemFileLinkTypeOptions
    {
        Primary = 1,
        Secondary = 2,
        Tertiary = 4,
        StandardComponent = 8,
        PrimarySub = 16,
        SecondarySub = 32
    }

    public partial class PinnedAttachment
    {
        public PinnedAttachment() { }

        public PinnedAttachment(long iterationID, bool pinned)
        {
            IterationID = iterationID;
            Pinned = pinned;
        }

        /// <summary>The attached file's iteration id.</summary>
        public long IterationID { get; set; }
        public bool Pinned { get; set; }
    }

    /// <summary>An attachment row of the store: the attachments of one item iteration.</summary>
    public partial class ItemIterationAttachment
    {
        public long Id { get; set; }
        public long ItemIterationId { get; set; }
        public PinnedAttachment[] Attachments { get; set; }
    }

    public partial class ItemHistoryPurgeInfo
    {
        public long ItemMasterId { get; set; }
        public long IterationCount { get; set; }
    }

    /// <summary>Which earlier versions of items may be purged: those in these life cycle states.</summary>
    public enum ItemHistoryPurgeType
    {
        WIP = 1,
        WIP_And_InReview = 2,
        WIP_InReview_And_Obsolete = 3
    }

    public partial class ItemNumberRecord
    {
        public long ItemMasterId { get; set; }
        public string ItemNumber { get; set; }
    }

    public partial class ItemNumberRequest
    {
        public ItemNumberRequest(long itemMasterId, long numberingSchemeId, string[] fieldInputs)
        {
            ItemMasterId = itemMasterId;
            NumberingSchemeId = numberingSchemeId;
            FieldInputs = fieldInputs;
        }

        public long ItemMasterId { get; private set; }
        public long NumberingSchemeId { get; private set; }
        public string[] FieldInputs { get; private set; }
    }

    public enum ItemBOMFileAssocicationType
    {
        RootPrimary = 0,
        Primary = 1,
        StandardComponent = 2,
        Secondary = 3,
        Tertiary = 4,
        Attachment = 5
    }

    public partial class ItemPackAndGoInfo
    {
        public ItemBOMFileAssocicationType AssociationType { get; set; }
        public long FileIterationId { get; set; }
    }

    public partial class ItemPropertyConstraintFailure
    {
        public long PropertyConstraintId { get; set; }
        public long EntityId { get; set; }
        public string ItemNumber { get; set; }
    }

    /// <summary>What promoting or updating items from files gave.</summary>
    public partial class ItemsAndFiles
    {
        public ArrayList AffectedItemRevisions { get; set; } = new ArrayList();
        /// <summary>Per affected item: 0 new, 1 updated, 2 unchanged.</summary>
        public ArrayList RevisionStatus { get; set; } = new ArrayList();
        public ArrayList ItemIterationDependencies { get; set; } = new ArrayList();
        public ArrayList BOMLinks { get; set; } = new ArrayList();
        public ArrayList RootNodes { get; set; } = new ArrayList();
        public ArrayList NonWIPUpdates { get; set; } = new ArrayList();
        public ArrayList ItemBomOccurrences { get; set; } = new ArrayList();
    }

    /// <summary>A life cycle state of items (Work in Progress, Released, ...) and the states it may go to.</summary>
    public partial class LifeCycleDef
    {
        public LifeCycleDef() { }

        public LifeCycleDef(long id, string name, string defaultName, string description, ArrayList successors, bool effectivityApplies)
        {
            Id = id;
            Name = name;
            DefaultName = defaultName;
            Description = description;
            Successors = successors;
            EffectivityApplies = effectivityApplies;
        }

        public long Id { get; set; }
        public string Name { get; set; }
        public string DefaultName { get; set; }
        public string Description { get; set; }
        /// <summary>The ids (long) of the states this state may go to.</summary>
        public ArrayList Successors { get; set; } = new ArrayList();
        public bool EffectivityApplies { get; set; }
    }

    public partial class SetItemLifeCycleStateResults
    {
        public ProductRestrictions PrimaryRestrictions { get; set; } = new ProductRestrictions();
        public ProductRestrictions Warnings { get; set; } = new ProductRestrictions();
        public ProductRestrictions OptionalRestrictions { get; set; } = new ProductRestrictions();
        public ArrayList PrimaryItems { get; set; } = new ArrayList();
        public ArrayList OptionalItems { get; set; } = new ArrayList();
    }

    /// <summary>What rolling back the life cycle state of items would do, before it is committed.</summary>
    public partial class RollbackItemLifeCycleStatesInfo
    {
        public ArrayList ItemRevisions { get; set; } = new ArrayList();
        public ProductRestrictions Restrictions { get; set; } = new ProductRestrictions();
    }

    public enum ProductRestrictionCodes
    {
        InvalidCode = 0,
        FileCheckedOut = 1001,
        FileOldVersion = 1002,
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
        DuplicateItemNumber = 3000,
        AutoFieldNumberUsedUp = 3001,
        BadNumberingSchemeId = 3002,
        NumberingSchemeNotActive = 3003,
        ItemManualLifeCycleStateChangeNotAllowed = 3004,
        PropertyConstraintFailure = 3100
    }

    /// <summary>Why an item operation cannot be done: a code and the item number, title and state it is about.</summary>
    public partial class ProductRestriction
    {
        public ProductRestriction(ProductRestrictionCodes code, params object[] parameters)
        {
            Code = code;
            Parameters = parameters;
        }

        public ProductRestrictionCodes Code { get; private set; }
        public object[] Parameters { get; private set; }

        public override string ToString()
        {
            return (int)Code + "(" + string.Join(", ", Parameters ?? new object[0]) + ")";
        }
    }

    public partial class ProductRestrictions : List<ProductRestriction>
    {
    }

    public enum ItemEffectivity
    {
        NotEffective = 1,
        Effective = 2,
        Pending = 3,
        Superseded = 4,
        Expired = 5
    }

    public partial class ItemAndEffectivity
    {
        public long Id { get; set; }
        public ItemEffectivity ItemEffectivity { get; set; }
    }

    public partial class ReleasedRevisionsInfoItem
    {
        public long ItemIterationId { get; set; }
        public DateTime Date { get; set; }
        public string RevisionName { get; set; }
    }

    public partial class ReleasedRevisionsInfo
    {
        public bool HasCurrentlyEffectiveRevision { get; set; }
        public ReleasedRevisionsInfoItem[] Items { get; set; }
    }

    public enum BOMType
    {
        Tip = 0,
        Effective = 1
    }

    [Flags]
    public enum BOMViewEditOptions
    {
        Defaults = 0x1,
        BOMRolledUp = 0x2,
        ReturnBOMFragmentsOnEdits = 0x4,
        ReturnLinksOnly = 0x8,
        ReturnOneLevelAtATime = 0x10,
        ReturnReferenceDesignators = 0x20,
        ReturnOccurrences = 0x40,
        OmitParents = 0x80,
        OmitChildren = 0x100
    }

    [Flags]
    public enum EnablementConfig
    {
        None = 1,
        ItemEnable = 2,
        ItemOverride = 4,
        ChangeOrderEnable = 8,
        ChangeOrderOverride = 16
    }

    /// <summary>The item state (and, for released items, effectivity) a watermark is drawn for.</summary>
    public enum WatermarkLifeCycleState
    {
        None = 0,
        Obsolete = 1,
        Released_Expired = 2,
        Released_Superceded = 3,
        WorkInProgress = 4,
        In_Review = 5,
        Released_Pending = 6,
        Released_Effective = 7
    }

    public enum WatermarkSize { Small = 1, Medium = 2, Large = 3 }

    public enum WatermarkLocation { Diagonal = 1, Horizontal = 2, Border = 3 }

    /// <summary>LifeCycle: the state's name; Property: property values; Custom: the free texts.</summary>
    public enum WatermarkType { LifeCycle = 0, Property = 1, Custom = 2 }

    /// <summary>A watermark drawn over DWF files of items in one life cycle state.</summary>
    public partial class DWFWatermark
    {
        public DWFWatermark() { }

        public DWFWatermark(string fontName, Enum state, int red, int green, int blue, int alpha, Enum size,
            Enum location, bool active, long[] propertyDefIds, string[] entityClassIds, string[] freeTexts,
            int[] freeTextRanks, long id, Enum type)
        {
            FontName = fontName;
            State = (WatermarkLifeCycleState)Convert.ToInt32(state);
            Red = red;
            Green = green;
            Blue = blue;
            Alpha = alpha;
            Size = (WatermarkSize)Convert.ToInt32(size);
            Location = (WatermarkLocation)Convert.ToInt32(location);
            Active = active;
            PropertyDefIds = new List<long>(propertyDefIds ?? new long[0]);
            EntityClassIds = new List<string>(entityClassIds ?? new string[0]);
            FreeTexts = new List<string>(freeTexts ?? new string[0]);
            FreeTextRanks = new List<int>(freeTextRanks ?? new int[0]);
            ID = id;
            Type = (WatermarkType)Convert.ToInt32(type);
        }

        public long ID { get; set; }
        /// <summary>The text drawn: free texts and property values, in rank order (made when read for an item).</summary>
        public string Text { get; set; }
        public string FontName { get; set; }
        public WatermarkLifeCycleState State { get; set; }
        public int Red { get; set; }
        public int Green { get; set; }
        public int Blue { get; set; }
        public int Alpha { get; set; }
        public WatermarkSize Size { get; set; }
        public WatermarkLocation Location { get; set; }
        public bool Active { get; set; }
        public List<long> PropertyDefIds { get; set; } = new List<long>();
        public List<string> EntityClassIds { get; set; } = new List<string>();
        public List<string> FreeTexts { get; set; } = new List<string>();
        public List<int> FreeTextRanks { get; set; } = new List<int>();
        public WatermarkType Type { get; set; }
    }

    /// <summary>A value of a user-defined property of an item iteration (store row).</summary>
    public partial class ItemPropertyValue
    {
        public long Id { get; set; }
        public long ItemIterationId { get; set; }
        public long PropertyDefId { get; set; }
        public object Value { get; set; }
    }

    /// <summary>A value of an association property on a BOM row (store row): parent iteration, child item, property.</summary>
    public partial class ItemBOMLinkPropertyValue
    {
        public long Id { get; set; }
        public long ParentItemIterationId { get; set; }
        public long ChildMasterId { get; set; }
        public long PropertyDefId { get; set; }
        public object Value { get; set; }
    }

    /// <summary>Jobs to queue when items go from one life cycle state to another (store row).</summary>
    public partial class LifeCycleTransition
    {
        public long Id { get; set; }
        public long FromStateId { get; set; }
        public long ToStateId { get; set; }
        public long Action { get; set; }
        public List<string> JobTypes { get; set; } = new List<string>();
    }

    /// <summary>Item settings of the knowledge vault (store row, one).</summary>
    public partial class ItemSettings
    {
        public long Id { get; set; }
        public bool UseACLForItemLifeCycleStates { get; set; }
        public long ItemLifeCycleStatesAclId { get; set; }
        public int EnablementConfig { get; set; } = (int)Objects.EnablementConfig.ItemEnable | (int)Objects.EnablementConfig.ChangeOrderEnable;
        public bool RestrictAssignDesignFiles { get; set; }
        public bool RestrictLifeCycleStateChangeToChangeOrder { get; set; }
        public bool EnableDWFWatermarking { get; set; }
    }
}
