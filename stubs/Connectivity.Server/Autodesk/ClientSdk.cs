// Stand-in for the parts of the client SDK (Autodesk.Connectivity.WebServices and
// Autodesk.DataManagement.Client.Framework.Vault) that the bulk copy program (035) links beside the server
// core: the access types of an ACE and the parser that turns a server error into its message. The other
// namespaces exist only because 035 names them in using lines.
using System;
using Connectivity.Core.Exceptions;

namespace Autodesk.Connectivity.WebServices
{
    /// <summary>The permissions of an access control entry (their ids in the server's permission table).</summary>
    public enum AccessType
    {
        Read = 1,
        Write = 2,
        Delete = 3
    }
}

namespace Autodesk.DataManagement.Client.Framework.Vault.Internal
{
    /// <summary>Reads the message of an error the server raised.</summary>
    public class SoapExceptionParser
    {
        /// <summary>For a coded server error "[code]" followed by a place ({0}, {1}, ...) for each of
        /// its parameters; for any other error its message.</summary>
        public string GetMessage(Exception ex)
        {
            EncodableException coded = ex as EncodableException;
            if (coded == null)
                return ex.Message;
            string message = "[" + coded.Code + "]";
            for (int i = 0; i < coded.Params.Length; i++)
                message += " {" + i + "}";
            return message;
        }
    }
}

namespace Autodesk.Connectivity.WebServices.Services { static class NamespaceMarker { } }
namespace Autodesk.Connectivity.WebServices.Content { static class NamespaceMarker { } }
namespace Autodesk.Connectivity.WebServices.Acet { static class NamespaceMarker { } }
namespace Autodesk.Connectivity.WebServices.Tools { static class NamespaceMarker { } }
namespace Autodesk.Connectivity.WebServicesTools { static class NamespaceMarker { } }
namespace Autodesk.DataManagement.Client.Framework.Vault.Jobs { static class NamespaceMarker { } }
namespace Autodesk.DataManagement.Client.Framework.Vault.File { static class NamespaceMarker { } }
namespace Autodesk.DataManagement.Client.Framework.Vault.Settings { static class NamespaceMarker { } }
namespace Autodesk.DataManagement.Client.Framework.Vault.Events { static class NamespaceMarker { } }
