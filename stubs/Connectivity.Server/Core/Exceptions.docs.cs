// Stand-in for the server core's Connectivity.Core.Exceptions: the error codes of the document services
// and the codes of general errors they raise (see Core/Exceptions.cs).
namespace Connectivity.Core.Exceptions
{
    public static partial class CoreErrCodes
    {
        public const int ER_INVALID_PARAM = 130;
        public const int PASSED_IN_INCONSISTENT_BUSINESS_ENTITIES = 131;
        public const int FAILED_TO_PROCESS_PARAMS = 132;
        public const int ER_NULL_VAR = 133;
        public const int InvalidInput = 134;
        public const int ArrayContainsNull = 135;
        public const int ERR_CORE_INVALID_ARGS = 136;
        public const int NULL_INVALID_PARAM = 137;
        /// <summary>An entity that should be in a folder (or under another entity) is in none.</summary>
        public const int ERR_CORE_ENTITY_NO_PARENT = 138;
        public const int ERR_FATAL = 139;
        /// <summary>Entities refer to each other in a cycle, so they cannot be taken in order.</summary>
        public const int EC_ASSOCIATION_EXIST = 140;
    }

    public static partial class CommonErrCodes
    {
        /// <summary>A file is larger than one call may move (Core.Util.ResourceParts.MaxPartsize).</summary>
        public const int PART_SIZE_TOO_LARGE = 150;
        public const int ER_OBJECT_SIZE_EXCEED_LIMIT = PART_SIZE_TOO_LARGE;
    }

    public static partial class DocServiceErrCodes
    {
        public const int FolderPathNotFound = 1024;
        public const int ER_INVALID_PARAM = 1100;
        public const int PASSED_IN_NULL = 1101;
        public const int InvalidScheme = 1102;
        public const int FolderNotFound = 1103;
        public const int FileNotFound = 1104;
        public const int FolderExists = 1105;
        public const int FileExists = 1106;
        public const int FolderIsRoot = 1107;
        public const int FolderNotEmpty = 1108;
        public const int FileCheckedOut = 1109;
        public const int FileNotCheckedOut = 1110;
        public const int CheckedOutByOtherUser = 1111;
        public const int FileHasParents = 1112;
        public const int InvalidName = 1113;
        public const int MoveFolderDestinationIsDescendant = 1114;
        public const int LabelNotFound = 1115;
        public const int LabelExists = 1116;
        public const int LinkNotFound = 1117;
        public const int NotTipVersion = 1118;
        public const int SchemeNotFound = 1119;
        public const int PropertyDefinitionInUse = 1120;
        public const int SchemeInUse = 1121;
        public const int BulkFileThresholdExceeded = 1122;
    }
}
