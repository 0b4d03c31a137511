// Stand-in for the server core's Connectivity.Package.Objects: the items and bill of materials of an ERP
// import or export package, with their conflicts against the vault and how each is resolved; the ERP
// data systems (import/export targets) and their jobs; mapping of package columns to item properties.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Connectivity.Package.Objects
{
    public enum DataFileFormat
    {
        DWF = 0,
        CSV_LEVEL = 1,
        CSV_PARENT = 2,
        TDL_LEVEL = 3,
        TDL_PARENT = 4,
        XML = 5,
        OTHER = 6
    }

    public enum JobType
    {
        IMPORT = 0,
        EXPORT = 1
    }

    public enum SystemTargetType { IMPORT = 0, EXPORT = 1, BOTH_IMPORT_EXPORT = 2 }

    public enum SystemClassType { MBS_GP = 0, MBS_AXAPTA = 1, SAP = 2, OTHER = 3 }

    public enum MessagingSystemType { MSMQ = 0, FILE_BASED = 1, TCP_IP = 2, BIZ_TALK = 3 }

    public enum ResolutionMethod
    {
        None = 0,
        Ignore = 1,
        Overwrite = 2,
        Create = 3,
        CanNotImport = 4
    }

    /// <summary>Why a package row cannot be imported or exported as it is.</summary>
    public enum RestrictionStatus
    {
        Unknown = 0,
        Ignore = 1,
        CanNotImport = 2,
        ItemNumber = 3,
        UoM = 4,
        ItemType = 5,
        Revision = 6,
        Title = 7,
        Description = 8,
        None = 9,
        ExportPending = 10,
        ExportWIP = 11,
        ExportUnselected = 12,
        ExportParentNotExported = 13,
        ExportFatalError = 14,
        LoopReference = 15,
        ParentNotImport = 16,
        AttachmentImportFailed = 17,
        Suspended = 18
    }

    /// <summary>How a package item differs from (or clashes with) what the vault holds.</summary>
    public partial class ItemConflict
    {
        public bool IsItemNumberValid { get; set; } = true;
        public bool IsItemNumberDuplicate { get; set; }
        public bool IsUoMValid { get; set; } = true;
        public bool IsUoMSame { get; set; } = true;
        public bool IsItemTypeValid { get; set; } = true;
        public bool IsItemTypeSame { get; set; } = true;
        public bool IsRevisionValid { get; set; } = true;
        public bool IsRevisionGE { get; set; } = true;
        public bool IsStateValid { get; set; } = true;
        public bool IsStateReleased { get; set; }
        public bool IsStateObsolete { get; set; }
        public bool IsStateWIP { get; set; }
        public bool IsStatePending { get; set; }
        public bool IsStateOther { get; set; }
        public bool IsTitleValid { get; set; } = true;
        public bool IsTitleDuplicate { get; set; }
        public bool IsDescriptionValid { get; set; } = true;
        public bool IsParentPrevent { get; set; }
    }

    public partial class ResolutionInfo
    {
        public ResolutionMethod ResolutionMethod { get; set; }
        public RestrictionStatus Restriction { get; set; } = RestrictionStatus.None;
        public bool IsUoMChanged { get; set; }
        public bool IsItemTypeChanged { get; set; }
    }

    public partial class AttachmentConflict
    {
        public bool IsAttachmentValid { get; set; } = true;
        public bool IsAttachmentSame { get; set; }
    }

    /// <summary>A file that a package item carries.</summary>
    public partial class Attachment
    {
        public Attachment() { }

        public Attachment(long fileIterrationID, string fileLocation, string name, AttachmentConflict conflict, long fileSize, int fileCheckSum,
            bool isInPackage, string originalFileName, string filePathInVault, ResolutionMethod attachmentResolution)
        {
            FileIterrationID = fileIterrationID;
            FileLocation = fileLocation;
            Name = name;
            Conflict = conflict;
            FileSize = fileSize;
            FileCheckSum = fileCheckSum;
            IsInPackage = isInPackage;
            OriginalFileName = originalFileName;
            FilePathInVault = filePathInVault;
            AttachmentResolution = attachmentResolution;
        }

        public long FileIterrationID { get; set; }
        public string FileLocation { get; set; }
        public string Name { get; set; }
        public long FileSize { get; set; }
        public int FileCheckSum { get; set; }
        public bool IsInPackage { get; set; }
        public string OriginalFileName { get; set; }
        public string FilePathInVault { get; set; }
        public AttachmentConflict Conflict { get; set; }
        public ResolutionMethod AttachmentResolution { get; set; }
    }

    /// <summary>A user-defined property of a package item: name, value and (for a known one) its id.</summary>
    public partial class UDP
    {
        public UDP() { }

        public UDP(long id, string name, string value, Enum dataType, bool udpConflict)
        {
            ID = id;
            Name = name;
            Value = value;
            DataType = Convert.ToInt32(dataType);
            UDPConflict = udpConflict;
        }

        public long ID { get; set; } = -1;
        public string Name { get; set; }
        public string Value { get; set; }
        /// <summary>The property's data type (the numbers of Core.Objects' data types: 0 string, 1 numeric, 2 bool, 3 date).</summary>
        public int DataType { get; set; }
        public bool UDPConflict { get; set; }
    }

    /// <summary>One item of a package, with what it clashes with in the vault.</summary>
    public partial class ItemInfo
    {
        public long MasterID { get; set; }
        public long RevisionID { get; set; }
        public string RevisionNumber { get; set; }
        public long IterationID { get; set; }
        public string Number { get; set; }
        public long NumberSchemeID { get; set; }
        public long UoMID { get; set; }
        public string UoM { get; set; }
        public string Title { get; set; }
        public long TypeID { get; set; }
        public string Type { get; set; }
        public string DisplayType { get; set; }
        public long StateID { get; set; }
        public string State { get; set; }
        public string Description { get; set; }
        public DateTime LastModDate { get; set; }
        public long LastModUserID { get; set; }
        public string LastModUserName { get; set; }
        public string Comment { get; set; }
        public int IterationNumber { get; set; }
        public long BOMStructureId { get; set; }
        public bool ControlledByChangeOrder { get; set; }
        public long ItemEffectivity { get; set; }
        public DateTime ItemEffectivityStart { get; set; }
        public DateTime ItemEffectivityEnd { get; set; }
        public bool TipObsolete { get; set; }
        public Attachment[] Attachments { get; set; }
        public UDP[] UDPs { get; set; }
        public ItemConflict Conflict { get; set; }
        public ResolutionInfo Resolution { get; set; }
    }

    /// <summary>A row of the package's bill of materials: the item (ItemIndex into the package's items),
    /// its quantity and level, and the rows below it.</summary>
    public partial class BOMItemInfo
    {
        public BOMItemInfo() { }

        public BOMItemInfo(BOMItemInfo[] bom, int itemIndex, double quantity, string level, bool succeed, RestrictionStatus restrictionStatus, string detailID)
        {
            BOM = bom == null ? null : new ArrayList(bom);
            ItemIndex = itemIndex;
            Quantity = quantity;
            Level = level;
            Succeed = succeed;
            RestrictionStatus = restrictionStatus;
            DetailID = detailID;
        }

        public ArrayList BOM { get; set; }
        public int ItemIndex { get; set; }
        public double Quantity { get; set; }
        public string Level { get; set; }
        public bool Succeed { get; set; }
        public RestrictionStatus RestrictionStatus { get; set; } = RestrictionStatus.None;
        public string DetailID { get; set; } = string.Empty;
    }

    public partial class PkgItemsAndBOM
    {
        public ItemInfo[] ItemInfos { get; set; }
        public BOMItemInfo BOMItemInfo { get; set; }
    }

    /// <summary>The first rows of an import file as read: the item columns and the user-defined ones.</summary>
    public partial class PreviewInfo
    {
        public string[][] ItemProperties { get; set; }
        public string[][] ItemUDPs { get; set; }
    }

    /// <summary>A column of the package mapped to an item property (from: package, to: vault).</summary>
    public partial class MappingPair
    {
        public MappingPair() { }

        public MappingPair(int fromId, string fromName, int toId, string toName)
        {
            this.fromId = fromId;
            this.fromName = fromName;
            this.toId = toId;
            this.toName = toName;
        }

        public int fromId { get; set; }
        public string fromName { get; set; }
        public int toId { get; set; }
        public string toName { get; set; }
    }

    public partial class MappingInfo
    {
        public MappingInfo(MappingPair[] mappingPairs)
        {
            MappingPairs = mappingPairs;
        }

        public MappingPair[] MappingPairs { get; private set; }
    }

    /// <summary>An import or export job of an ERP system: a package that came in or went out.</summary>
    public partial class Job
    {
        public Job() { }

        public Job(string id, string messageID, string title, string name, Enum jobType, string description, string packageUri, long items, DateTime createDateTime)
        {
            ID = id;
            MessageID = messageID;
            Title = title;
            Name = name;
            JobType = (JobType)Convert.ToInt32(jobType);
            Description = description;
            PackageUri = packageUri;
            Items = items;
            CreateDateTime = createDateTime;
        }

        public string ID { get; set; }
        public string MessageID { get; set; }
        public string Title { get; set; }
        public string Name { get; set; }
        public JobType JobType { get; set; }
        public string Description { get; set; }
        public string PackageUri { get; set; }
        public long Items { get; set; }
        public DateTime CreateDateTime { get; set; }
        /// <summary>The data system whose job this is.</summary>
        public int SystemID { get; set; }
    }

    /// <summary>An ERP system that packages are imported from or exported to, and how messages reach it.</summary>
    public partial class DataSystem
    {
        public int ID { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public bool IsActived { get; set; }
        public bool IsDefaultSystem { get; set; }
        public bool AutoExportEnabled { get; set; }
        public SystemTargetType SystemTargetType { get; set; }
        public SystemClassType SystemClassType { get; set; }
        public MessagingSystemType MessagingSystemType { get; set; }
    }
}
