// Stands in for the SOAP client proxy classes of the server's PackageService (ERP import/export),
// as 005's Objects wrappers and 004's Admin/ERPs.cs read and write them. Wire names follow the
// server's [XmlType] names in 015/017.
using System;

namespace Autodesk.Connectivity.WebServices
{
    public enum FileFormat { DWF, GENERIC_CSV, GENERIC_CSV_PARENTS, GENERIC_TDL, GENERIC_TDL_PARENTS, GENERIC_XML, OTHER }
    public enum ResolutionMethod { None = 0, Ignore = 1, Overwrite = 2, Create = 3, CanNotImport = 4 }
    public enum RestrictionStatus
    {
        Unknown = 0, Ignore, CanNotImport, ItemNumber, UoM, ItemType, Revision, Title, Description, None,
        ExportPending, ExportWIP, ExportUnselected, ExportParentNotExported, ExportFatalError, LoopReference,
        ParentNotImport, AttachmentImportFailed
    }
    public enum SystemTargetType { IMPORT = 0, EXPORT = 1, BOTH_IMPORT_EXPORT = 2 }
    public enum SystemClassType { MBS_GP = 0, MBS_AXAPTA = 1, SAP = 2, OTHER = 3 }
    public enum MessagingSystemType { MSMQ = 0, FILE_BASED = 1, TCP_IP = 2, BIZ_TALK = 3 }
    public enum JobType { IMPORT, EXPORT }
    public enum DataType { String, Numeric, Bool, DateTime, Image }

    public class PkgItemsAndBOM
    {
        public PkgItem[] PkgItemArray;
        public PkgBOM PkgBOM;
    }

    public class PkgItem
    {
        public PkgAttmt[] AttmtArray;
        public PkgProp[] UDPArray;
        public ItemConflict ItemConflict;
        public Resolution Resolution;
        public long MasterID, RevId, ID, NumSchmId, UoMID, ItemTypId, LfCycStateId, LastModUserId, BOMStructId, Eff;
        public string RevNum, ItemNum, UoM, ItemTitle, ItemTyp, ItemDispTyp, LfCycStateName, Descr, LastModUserName, Comm;
        public DateTime LastModDate, EffStart, EffEnd;
        public int VerNum;
        public bool ControlledByChangeOrder, TipObs;
    }

    public class PkgBOM
    {
        public PkgBOM[] BOMArray;
        public int ItemIdx;
        public double Quant;
        public string DetailID, Level;
        public bool Succeed;
        public RestrictionStatus RestricStatus;
    }

    public class PkgProp
    {
        public string Name, Val;
        public long ID;
        public DataType Typ;
        public bool PkgPropConflict;
    }

    public class PkgAttmt
    {
        public long FileId, FileSize;
        public string FilePath, Name, OriginalFileName, FilePathInVault;
        public int FileCheckSum;
        public bool IsInPkg;
        public ResolutionMethod AttachmentResolution;
        public AttmtConflict AttmtConflict;
    }

    public class AttmtConflict
    {
        public bool IsValid, IsSame;
    }

    public class ItemConflict
    {
        public bool IsItemNumValid, IsItemNumDup, IsUoMValid, IsUoMSame, IsItemTypValid, IsItemTypDup, IsRevValid, IsRevGE,
            IsStateValid, IsStateReleased, IsStateObsolete, IsStateWIP, IsStatePending, IsStateOther, IsTitleValid, IsTitleDup,
            IsDescrValid, IsParPrevent;
    }

    public class Resolution
    {
        public bool IsUoMChanged, IsItemTypChanged;
        public ResolutionMethod ResolutionMethod;
        public RestrictionStatus Restric;
    }

    public class Map
    {
        public MapPair[] PairArray;
    }

    public class MapPair
    {
        public int FromID, ToID;
        public string FromName, ToName;
    }

    public class Preview
    {
        public string[][] ItemPropArray;
        public string[][] ItemUDPArray;
    }

    public class FileNameAndURL
    {
        public string Name, URL;
        public long FileSize = -1;
    }

    public class ERPJob
    {
        public string Id, MsgId, Title, Name, Descr, PkgURI;
        public JobType JobTyp;
        public long ItemCount;
        public DateTime CreateDate;
    }

    public class MSMQSettings
    {
        public string Url, PhysicalDir, OutQueue, InQueue, DeadQueue, User, Pass, MachName;

        internal MSMQSettings Copy() { return (MSMQSettings)MemberwiseClone(); }
    }

    public class OtherSettings
    {
        public string Name, Val;
    }

    public class MsgSys
    {
        public MessagingSystemType MsgSysTyp;
        public MSMQSettings MSMQSettings;
        public OtherSettings OtherSettings;
    }

    public abstract class DataSys
    {
        public int ID;
        public string Title, Descr;
        public bool IsAct, IsDfltSys, AutoExpEnabled;
        public SystemTargetType TargetTyp;
        public SystemClassType ClassTyp;
        public MessagingSystemType MsgingSysTyp;
        public MsgSys MsgSys;
    }

    public class MBSGPSys : DataSys { }
    public class OtherSys : DataSys { }
}
