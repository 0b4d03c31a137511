// Stand-in for the server core's Connectivity.Document.Util restrictions: why a delete, purge, rename,
// lock, move or association cannot be done. The document services (FileService, FolderService) compute
// them from the store; the codes are those of the web tier's DocumentRestrictionCodes.
using System.Collections;
using Connectivity.Document.Objects;

namespace Connectivity.Document.Util
{
    public static partial class DocumentRestrictionCodes
    {
        public const int FileDependantParents = 1000;
        public const int FileCheckedOut = 1001;
        public const int FileOldVersion = 1002;
        public const int FileParentSameName = 1006;
        public const int FolderIsRoot = 1007;
        public const int BadFolderId = 1009;
        public const int MoveFolderExists = 1010;
        public const int MoveFolderDescendentCheckedOut = 1011;
        public const int MoveFolderDestinationIsDescendant = 1018;
        public const int MoveFolderDestinationIsSelf = 1019;
        public const int MoveFolderFolderFileNameCollision = 1020;
    }

    /// <summary>One reason that blocks an operation on a file or folder: a code and its parameters.</summary>
    public partial class DocumentRestriction
    {
        public DocumentRestriction(int code, params string[] parameters)
        {
            Code = code;
            Parameters = parameters;
        }

        public int Code { get; private set; }
        public string[] Parameters { get; private set; }
    }

    public partial class DocumentRestrictions : System.Collections.Generic.List<DocumentRestriction>
    {
    }

    public partial class DeleteRestriction
    {
        public DeleteRestriction(int code, string param) { Code = code; Param = param; }
        public int Code { get; private set; }
        public string Param { get; private set; }
    }

    public partial class DeleteFolderRestriction
    {
        public DeleteFolderRestriction(int code, string param, string param2) { Code = code; Param = param; Param2 = param2; }
        public int Code { get; private set; }
        public string Param { get; private set; }
        public string Param2 { get; private set; }
    }

    public partial class PurgeRestriction
    {
        public PurgeRestriction(int code, long masterId, long iterationId, int iterationNumber, bool canOverride, string param, string param2)
        {
            Code = code; MasterId = masterId; IterationId = iterationId; IterationNumber = iterationNumber;
            Param = param; Param2 = param2; CanOverride = canOverride;
        }

        public int Code { get; private set; }
        public long MasterId { get; private set; }
        public long IterationId { get; private set; }
        public int IterationNumber { get; private set; }
        public string Param { get; private set; }
        public string Param2 { get; private set; }
        public bool CanOverride { get; private set; }
    }

    public partial class RenameRestriction
    {
        public RenameRestriction(int code, long fileId, string param) { Code = code; FileID = fileId; Param = param; }
        public int Code { get; private set; }
        public long FileID { get; private set; }
        public string Param { get; private set; }
    }

    public partial class LockRestriction
    {
        public LockRestriction(int code, string param) { Code = code; Param = param; }
        public int Code { get; private set; }
        public string Param { get; private set; }
    }

    public partial class DependencyRestriction
    {
        public DependencyRestriction(int code, long id, string fileName, string info) { Code = code; Id = id; FileName = fileName; Info = info; }
        public int Code { get; private set; }
        public long Id { get; private set; }
        public string FileName { get; private set; }
        public string Info { get; private set; }
    }

    /// <summary>What happened to one file version of a purge.</summary>
    public partial class PurgeStatus
    {
        public PurgeStatus(int code, File file) { Code = code; File = file; }
        public int Code { get; private set; }
        public File File { get; private set; }
    }
}
