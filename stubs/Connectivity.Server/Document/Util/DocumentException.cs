// Stand-in for the server core's Connectivity.Document.Util.DocumentException: an error of the document services,
// with a code of DocServiceErrCodes; the client gets it as a coded SOAP fault like every EncodableException.
using Connectivity.Core.Exceptions;

namespace Connectivity.Document.Util
{
    public partial class DocumentException : EncodableException
    {
        public DocumentException(int code, params string[] parameters) : base(code, parameters) { }
    }
}
