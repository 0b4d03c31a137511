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
    }
}
