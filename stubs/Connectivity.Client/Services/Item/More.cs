// Stands in for more of the client service layer item classes (Connectivity.Services.Item).
using System;
using System.Collections.Generic;

namespace Connectivity.Services.Item
{
    using Connectivity.Services.Document;

    public enum WaterMarkSize { wmSmall, wmMedium, wmLarge, Small = wmSmall, Medium = wmMedium, Large = wmLarge }
    public enum WaterMarkPosition { wmDiagonal, wmHorizontal, wmVertical, Diagonal = wmDiagonal, Horizontal = wmHorizontal, Border = wmVertical }
    public enum WaterMarkState { wmWIP, wmUR, wmRelEffective, wmRelSuperceded, wmRelExpired, wmRelPending, wmObsolete }

    /// <summary>A DWF watermark definition of the item service.</summary>
    public class WatermarkingParameter
    {
        public long ID { get; set; }
        public int Type { get; set; }
        public long[] PropertyDefId { get; set; }
        public string[] EntClassIdArray { get; set; }
        public string[] FreeTextArray { get; set; }
        public int[] FreeTextRankArray { get; set; }
        public string FontName { get; set; }
        public string Text { get; set; }
        public int Alpha { get; set; }
        public int Red { get; set; }
        public int Green { get; set; }
        public int Blue { get; set; }
        public WaterMarkSize Size { get; set; }
        public WaterMarkPosition Position { get; set; }
        public WaterMarkState State { get; set; }
        public bool Active { get; set; }

        public WatermarkingParameter Clone() { return (WatermarkingParameter)MemberwiseClone(); }
    }

    /// <summary>A released revision of an item and the date it became effective (a point on the revision slider).</summary>
    public class BOMEffectiveRevision
    {
        public long ItemIterationId { get; set; }
        public string RevisionDisplay { get; set; }
        public DateTime EffectiveDate { get; set; }
    }

    public class EffectiveRevisionCollection
    {
        public List<BOMEffectiveRevision> EffectiveRevisions { get; set; }
        /// <summary>True when the item's current revision is itself released (effective).</summary>
        public bool CurrentRevisionEffective { get; set; }
    }

    /// <summary>Why the server refused an operation on an item (a restriction with its parameters).</summary>
    public class ProductRestriction
    {
        /// <summary>The restriction codes; those the server also reports by number carry its number (the client casts them).</summary>
        public enum ProductRestrictionCode
        {
            FileLocked = 1001, FileNotLatestIteration = 1002,
            ItemLocked = 2000, InvalidTransition = 2004, NonObsoleteParent = 2005, ChildInPreventingLifecycleState = 2006,
            UnitInvalid = 2009, ItemLinkPreventsDeletion = 2011, RevFormatInUseOnPromote = 2012, RevFormatBulkPromoteSame = 2013,
            RevFormatNonExistent = 2014, BulkPrevReleased = 2015, ItemIterationInObsolete = 2029,
            ItemMarkedForDeletion = 5001, ItemIterationInPreventingLifecycleState, InvalidTransitionBeforeEffectivityStartDate,
            LinkPreventsLifecycleChange, MustReleaseToPromote, MustToObsolete, BulkValidCompliance
        }

        public ProductRestrictionCode Code { get; set; }
        public object Params { get; set; }
    }

    public enum ItemFileLinkType
    {
        UNDEFINED = 0,
        PRIMARY = 1, Primary = PRIMARY, ITEM_FILE_LINK_TYPE_MASTER = PRIMARY, CadPrimaryVaultFile = PRIMARY,
        SECONDARY = 2, Secondary = SECONDARY,
        STANDARD_COMPONENT = 3, Standard = STANDARD_COMPONENT,
        PRIMARY_SUBCOMP = 4, PrimarySubcomponent = PRIMARY_SUBCOMP,
        SECONDARY_SUBCOMP = 5, SecondarySubcomponent = SECONDARY_SUBCOMP,
        TERTIARY = 6, Tertiary = TERTIARY,
        PrimaryByServer = 7, TertiaryByServer = 8, Deleted = 9, Reference = 10, Vault = 11, VaultFile = Vault,
        DESIGN_REPRESENTATION = 12, DESIGN_VISUALIZATION = 13, ITEM_FILE_LINK_TYPE_DRAWING_PRIMARY = 14, PSM = 15
    }

    /// <summary>A link from an item iteration to a file version.</summary>
    public class ItemFileLink
    {
        public long ItemIterationID { get; set; }
        public long FileIterationID { get; set; }
        public ItemFileLinkType Type { get; set; }
        public bool FileCloaked { get; set; }
        /// <summary>For an attachment: kept at this version (not moved to the latest).</summary>
        public bool Pinned { get; set; }
    }

    /// <summary>A file an item is associated with, as the item views show it.</summary>
    public class FileAssociation
    {
        [Flags]
        public enum AssociationType
        {
            // An attached file is a pinned association (its IsPinned tells whether it stays at its version).
            None = 0, Primary = 1, PRIMARY = Primary, Composition = 2, Dependent = 4, Pinned = 8,
            Attachment = Pinned, ATTACH = Attachment, ATTACHMENT = Attachment, AttachedItem = 32, ThumbNail = 64,
            PRIMARYDESIGNVISUALIZATION = 128, File = Attachment, Item = 512, Normal = 1024,
            Actual = Primary | Composition | Dependent | Pinned, ACTIVE = Actual
        }

        public FileAssociation() { }

        public FileAssociation(Autodesk.DataManagement.Client.Framework.Vault.Currency.Connections.Connection connection,
            long fileIterationId, string fileName, int fileVersion, AssociationType type, bool isPinned,
            ItemFileLinkType fileLinkType, bool fileCloaked)
        {
            FileIterationID = fileIterationId;
            FileName = fileName;
            FileVersion = fileVersion;
            Type = type;
            IsPinned = isPinned;
            FileLinkType = fileLinkType;
            FileCloaked = fileCloaked;
        }

        public long FileIterationID { get; set; }
        public string FileName { get; set; }
        /// <summary>The version number of the file version.</summary>
        public int FileVersion { get; set; }
        public AssociationType Type { get; set; }
        public bool IsPinned { get; set; }
        public ItemFileLinkType FileLinkType { get; set; }
        public bool FileCloaked { get; set; }
    }

    /// <summary>A property value that differs between two BOM rows.</summary>
    public class DataDifference
    {
        public DataDifference(long propertyDefinitionId, object value1, object value2)
        {
            PropertyDefinitionId = propertyDefinitionId;
            Value1 = value1;
            Value2 = value2;
        }

        public long PropertyDefinitionId { get; private set; }
        public object Value1 { get; private set; }
        public object Value2 { get; private set; }
    }

    public class ItemsAndEffectivity
    {
        public long ItemIterationID { get; set; }
        public Connectivity.Services.LifeCyclesAndRevisions.LifeCycleControlledEffectivity Effectivity { get; set; }
    }

    /// <summary>Whether items and change orders are turned on, and whether a user may override that.</summary>
    public class ItemAndCOEnable
    {
        public bool ItemEnable { get; set; }
        public bool ItemOverride { get; set; }
        public bool ChangeOrderEnable { get; set; }
        public bool ChangeOrderOverride { get; set; }
    }

    /// <summary>An item iteration and the existing items that look like duplicates of it.</summary>
    public class DuplicateSet
    {
        public ItemRevision MainItemIteration { get; set; }
        public List<ItemRevision> DuplicateItems { get; set; }
    }

    public class BOMDifference
    {
    }

    /// <summary>The items and links an assign/update from files made or changed.</summary>
    public class ItemsAndFiles
    {
        public List<ItemRevision> ItemRevisions = new List<ItemRevision>();
        public List<ItemIterationDependency> BOMLinks = new List<ItemIterationDependency>();
        public List<ItemFileLink> FileLinks = new List<ItemFileLink>();
        public List<long> RootNodes = new List<long>();
        public List<long> NonWIPUpdates = new List<long>();

        public List<ItemRevision> GetItemRevisions() { return ItemRevisions; }
        public List<ItemIterationDependency> GetBOMLinks() { return BOMLinks; }
        public List<ItemFileLink> GetFileLinks() { return FileLinks; }
        public List<long> GetRootNodes() { return RootNodes; }
        public List<long> GetNonWIPUpdates() { return NonWIPUpdates; }
    }

    public enum ItemPackAndGoInfoAssociationType { Primary, Secondary, ProjectFile }

    /// <summary>A file that goes into an item's pack-and-go package.</summary>
    public class ItemPackAndGoInfo
    {
        public long FileIterationId { get; set; }
        public ItemPackAndGoInfoAssociationType Type { get; set; }
    }
}

namespace Connectivity.Services.Item
{
    public enum PurgeType { AllButLatestRevision, AllButReleased }

    /// <summary>How many versions of an item a purge deleted.</summary>
    public class ItemDelStatus
    {
        public long ItemMasterId { get; set; }
        public int DelCount { get; set; }
    }

    /// <summary>A row of a BOM at a place in the structure (its path of master ids from the root).</summary>
    public class BOMOccurrence
    {
        public long Id { get; set; }
        public long MasterId { get; set; }
        public string Path { get; set; }
        public string DetailId { get; set; }
    }

    /// <summary>A row of a BOM that is in one BOM and not the other.</summary>
    public class BOMStructureDifference : BOMDifference
    {
        public enum StructureDifferenceType { ADDED, DELETED }

        public StructureDifferenceType Type { get; set; }
        public ItemRevision Item { get; set; }
        public double Quantity { get; set; }
        /// <summary>The reference designator the row stands for (0 for none).</summary>
        public long RefDesID { get; set; }
    }

    /// <summary>A row in both BOMs whose property values differ (by property definition id).</summary>
    public class BOMDataDifference : BOMDifference
    {
        readonly Dictionary<long, DataDifference> m_differences = new Dictionary<long, DataDifference>();

        public ItemRevision Item { get; set; }
        public Dictionary<long, DataDifference> GetDifferences() { return m_differences; }
    }

    /// <summary>An occurrence (a row at a path) whose detail id, quantity... differ; DiffType 1 = detail id, 8 = none.</summary>
    public class BOMOccuranceDifference : BOMDifference
    {
        public long OccId { get; set; }
        public object Val1 { get; set; }
        public object Val2 { get; set; }
        public int DiffType { get; set; }
    }

    /// <summary>The differences between two BOMs, keyed by parent (tree) or by row (flat).</summary>
    public class BOMCompareResults
    {
        public const string BOMCompareDetailId = "BOMCompareDetailId";

        public BOMLinkAndRevisions BOMLinkAndRevisions { get; set; }
        public Dictionary<string, List<BOMDifference>> ResultTree { get; set; }
        public Dictionary<string, List<BOMDifference>> ResultFlat { get; set; }

        public Dictionary<string, List<BOMDifference>> GetResultTree() { return ResultTree; }
        public Dictionary<string, List<BOMDifference>> GetResultFlat() { return ResultFlat; }
    }
}

namespace Connectivity.Services.Item
{
    using Autodesk.Connectivity.WebServices;
    using Connectivity.Common;

    /// <summary>Turns the service's watermark definitions into what the DWF viewer takes.</summary>
    public static class DocumentProxyConverter
    {
        /// <summary>The text to stamp: the definition's text, or its state's name for a state watermark.</summary>
        public static string CheckWaterMarkText(Wmark watermark)
        {
            if (watermark.Typ == WmarkType.ITEM_WMARK_TYPE_STATE)
                return watermark.State.ToString();
            return watermark.Text ?? string.Empty;
        }

        public static WMParameters ConvertDWFWatermark(Wmark watermark)
        {
            WMParameters p = new WMParameters();
            p.m_waterMarkText = watermark.Typ == WmarkType.ITEM_WMARK_TYPE_NONE && watermark.State == 0 ? string.Empty : CheckWaterMarkText(watermark);
            p.m_colorRed = watermark.Red;
            p.m_colorGreen = watermark.Green;
            p.m_colorBlue = watermark.Blue;
            p.m_colorAlpha = watermark.Alpha;
            p.m_fontName = watermark.FontName;
            p.m_size = watermark.Size == WmarkSize.kWmarkSizeSmall ? WMParameters.WatermarkSize.Small
                : watermark.Size == WmarkSize.kWmarkSizeLarge ? WMParameters.WatermarkSize.Large : WMParameters.WatermarkSize.Medium;
            p.m_position = watermark.Loc == WmarkLoc.kWmarkLocBorder ? WMParameters.WatermarkLocation.Border
                : watermark.Loc == WmarkLoc.kWmarkLocHorizontal ? WMParameters.WatermarkLocation.Horizontal : WMParameters.WatermarkLocation.Diagonal;
            return p;
        }
    }
}
