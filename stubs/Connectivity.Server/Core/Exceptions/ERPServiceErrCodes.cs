// Stand-in for the server core's Connectivity.Core.Exceptions.ERPServiceErrCodes: the coded errors of the
// ERP package service.
namespace Connectivity.Core.Exceptions
{
    public static partial class ERPServiceErrCodes
    {
        public const int AttachmentError = 2300;
        public const int E_ATTACHMENTSDOESNTMATCH = 2301;
        public const int EmailBadAttachmentCount = 2302;
        public const int PackageNotFound = 2303;
        public const int DataSystemNotFound = 2304;
        public const int BadFileFormat = 2305;
        public const int BadPackageContent = 2306;
        public const int MSMQNotConfigured = 2307;
    }
}
