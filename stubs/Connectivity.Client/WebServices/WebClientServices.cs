// Stands in for the SOAP client proxies (Autodesk.Connectivity.WebServices) the web client (023) calls:
// the services it discovers at sign-in (document, information, item) and the data classes of the
// property, category, behavior and admin services. A server is known when the in-memory store holds
// a vault on it; discovering a service of an unknown server fails as an unreachable host does.
using System;
using System.Net;
using System.Web.Services.Protocols;
using Connectivity.Client;

namespace Autodesk.Connectivity.WebServices
{
    /// <summary>A service proxy at an address ("http://server/AutodeskDM/Services/Name.asmx").</summary>
    public abstract class WebClientServiceProxy : WebClientProtocol
    {
        protected WebClientServiceProxy(string serviceName)
        {
            Url = "http://localhost/AutodeskDM/Services/" + serviceName + ".asmx";
        }

        /// <summary>The server part of the address (host, and port when given).</summary>
        public string Server { get { return new Uri(Url).Authority; } }

        /// <summary>Reaches the service; a server without vaults in the store is not there.</summary>
        public void Discover()
        {
            if (VaultStore.OnServer(Server).Length == 0)
                throw new WebException("The remote name could not be resolved: '" + Server + "'", WebExceptionStatus.NameResolutionFailure);
        }
    }

    public class DocumentService : WebClientServiceProxy
    {
        /// <summary>The size (bytes) above which the server hands files out in parts.</summary>
        public const long DefaultBulkFileThreshold = 10 * 1024 * 1024;

        public DocumentService() : base("DocumentService") { }

        internal string Ticket { get; set; }

        /// <summary>The server's bulk file threshold; the error 300 when the caller's ticket is not signed in.</summary>
        public long GetBulkFileThreshold()
        {
            Discover();
            if (Ticket != null && !VaultStore.IsSignedIn(Server, Ticket))
                throw new ServerException(300, "The security ticket is not valid.");
            return DefaultBulkFileThreshold;
        }
    }

    public class InformationService : WebClientServiceProxy
    {
        public InformationService() : base("InformationService") { }

        /// <summary>The products the server supports (the stand-in server registers none).</summary>
        public Product[] GetSupportedProducts()
        {
            Discover();
            return new Product[0];
        }
    }

    public class ItemService : WebClientServiceProxy
    {
        public ItemService() : base("ItemService") { }
    }

    public class Product
    {
        public string DisplayName;
        public string ProductVersion;
    }

    /// <summary>A permission a user holds (Id 23: items, 46: administrator).</summary>
    public class Permis
    {
        public long Id;
        public string Descr;
    }

    /// <summary>A property definition as the property service sends it.</summary>
    public class PropDef
    {
        public long Id;
        public string SysName;
        public string DispName;
        /// <summary>The data type, in the client's own terms.</summary>
        public global::Connectivity.Request.Foundation.Currency.PropertyDefinition.EDataType Typ;
        public bool IsSys;
        public bool IsAct;
        public bool IsBasicSrch;
        public object DfltVal;
    }

    /// <summary>A property definition and the values its list allows.</summary>
    public class PropDefInfo
    {
        public PropDef PropDef;
        public object[] ListValArray;
    }

    /// <summary>The value of one property of one entity.</summary>
    public class PropInst
    {
        public long EntityId;
        public long PropDefId;
        public object Val;
    }

    public class Cat
    {
        public long Id;
        public string SysName;
        public string Name;
        public string Descr;
        /// <summary>ARGB.</summary>
        public int Color;
        public string[] EntClassIdArray;
    }

    public class CatCfg
    {
        public Cat Cat;
    }

    public enum BehaviorAssignmentType { Default, Automatic, Inactive }

    /// <summary>How a behavior (here: a category) is assigned.</summary>
    public class Bhv
    {
        public long Id;
        public string Name;
        public BehaviorAssignmentType AssignTyp;
    }

    public class BhvCfg
    {
        public string Name;
        public Bhv[] BhvArray;
    }
}
