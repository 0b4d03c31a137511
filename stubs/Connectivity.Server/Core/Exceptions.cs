// Stand-in for the server core's Connectivity.Core.Exceptions: the coded exceptions that the services
// throw and that reach SOAP clients as faults carrying the code (see Server/Common/Extensions/SoapFault.cs).
using System;

namespace Connectivity.Core.Exceptions
{
    /// <summary>An error with a numeric code and its parameters, sent to clients as a SOAP fault.</summary>
    public partial class EncodableException : Exception
    {
        public EncodableException(int code, params string[] parameters)
            : base("[" + code + "]")
        {
            Code = code;
            Params = parameters ?? new string[0];
        }

        public EncodableException(int code, Exception inner)
            : base("[" + code + "]", inner)
        {
            Code = code;
            Params = new string[0];
        }

        public int Code { get; private set; }

        public string[] Params { get; private set; }

        /// <summary>Set when the error is still sent to the caller but not logged.</summary>
        public bool LoggingDisabled { get; set; }

        public override string Message
        {
            get { return "[" + Code + "]" + (Params.Length > 0 ? " " + string.Join(", ", Params) : ""); }
        }
    }

    public partial class CoreException : EncodableException
    {
        public CoreException(int code, params string[] parameters) : base(code, parameters) { }
    }

    public static partial class CoreErrCodes
    {
        public const int NOT_AUTHORIZED = 303;
        public const int NOT_IMPLEMENTED = 100;
        public const int INVALID_INPUT_PARAMS = 101;
        public const int E_NOTSUPPORTED = 102;
        public const int CLIENT_INVALID_OPCODE = 103;
        public const int X_INVALID_DATABASE_TYPE = 104;
        public const int KnowledgeErr_NumberAspectsAndBlobsMismatch = 1500;
        public const int KnowledgeErr_FamilyNotFound = 1501;
        public const int KnowledgeErr_FamilyExists = 1502;
        public const int KnowledgeErr_RevisionMismatch = 1503;
        public const int KnowledgeErr_AspectNotFound = 1504;
        public const int KnowledgeErr_FamilyNotDerived = 1505;
        public const int KnowledgeErr_DomainNotFound = 1506;
        public const int KnowledgeErr_CategoryNotFound = 1507;
    }

    public static partial class CommonErrCodes
    {
        /// <summary>The Windows sign-in: the caller brought no authenticated Windows identity.</summary>
        public const int E_PROXYERRORUNABLETOAUTHAPPSERVER = 319;
        /// <summary>The sign-in method does not fit the user's authentication type.</summary>
        public const int UsrAuth_InvalidAuthMethod = 320;
    }

    public static partial class SecurityErrCodes
    {
        /// <summary>The ticket is missing, unknown or ended: sign in again.</summary>
        public const int InvalidToken = 300;
        public const int InvalidUserNameOrPassword = 301;
        public const int PermissionDenied = 303;
        /// <summary>No licence can be had: the licence check refuses.</summary>
        public const int LicenseNotAvailable = 308;
        public const int PrivilegeCheckInProgress = 316;
        public const int InvalidKnowledgeVault = 322;
    }

    /// <summary>Errors of the administration services (users, groups, roles, behaviors, properties, jobs).</summary>
    public static partial class AdminErrCodes
    {
        public const int NameExists = 500;
        public const int InvalidName = 501;
        public const int UserNotFound = 502;
        public const int GroupNotFound = 503;
        public const int RoleNotFound = 504;
        public const int GroupCycle = 505;
        public const int BehaviorNotFound = 510;
        public const int BehaviorInUse = 511;
        public const int PropertyDefinitionNotFound = 520;
        public const int JobNotFound = 530;
        public const int JobQueueDisabled = 531;
        public const int EntityNotFound = 540;
        public const int LibraryNotFound = 550;
        public const int KnowledgeMasterExists = 560;
        public const int PersistentIdInvalid = 561;
    }

    public static partial class SerializeErrCodes
    {
        public const int XmlSerializationException = 1200;
    }

    public static partial class SiteErrCodes
    {
        public const int SiteNotFound = 1400;
        public const int SiteExists = 1401;
        public const int ScheduledEventNotFound = 1402;
        public const int ResourceNotFound = 1403;
        public const int WorkgroupNotFound = 1404;
        /// <summary>Only what this workgroup owns can be handed on.</summary>
        public const int NotOwner = 1405;
    }
}
