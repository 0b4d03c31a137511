/*
 * Exposes knowledge library operations as a WCF service that uses XmlSerializer formatting. Each
 * call is forwarded to a core library service, and the result is wrapped in the v17 transfer
 * objects. The core services live in static fields, created once when the class is first used and
 * shared by every request. Operations that add or delete libraries or partitions declare a
 * SecurityHeader SOAP header as input, while the read operations do not. Every SOAP action is
 * UriUID followed by the operation name, so this namespace constant fixes the contract clients are
 * bound to.
 */
using System;
using System.ServiceModel;
using System.Xml.Serialization;
using Connectivity.Core.Mfg.Proxies;
using Connectivity.Core.Services;
using Connectivity.Core.Services.Mfg;
using Connectivity.Core.Util;
using Connectivity.Core.Objects;
using Connectivity.Server.Common.Extensions;
using Connectivity.Server.Common.Util;
using Connectivity.Web.Services.Objects;
using Connectivity.Core.Objects.Appearance;
using Connectivity.Core.Behaviors.Objects;
using Connectivity.Web.Services.Objects.v17;
using System.ServiceModel.Activation;
using Connectivity.Server.Common;

namespace Connectivity.Web.Services.v17
{
    [ServiceContract(Name = "KnowledgeLibraryService"
        , Namespace = UriUID)]
    [XmlSerializerFormat]
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    [ServiceBehavior(Namespace = UriUID)]
    public class KnowledgeLibraryService
    {
        protected const string m_ServiceName = "KnowledgeLibrary";
        /* New web service changes since 11/15/2011 begin here in a new web service signature. */
        protected const string m_ServiceSignatureChange = "11/15/2011";
        /// <summary>
        /// Built from the service name and the signature constant. Changing either one changes the
        /// namespace and every action string, which breaks clients built against the current
        /// contract.
        /// </summary>
        public const string UriUID = "http://AutodeskDM/Services/" + m_ServiceName + "/" + m_ServiceSignatureChange + "/";

        /// <summary>
        /// Static, so one instance of each core service serves all requests, and any state those
        /// services hold is shared across concurrent calls.
        /// </summary>
        protected static Connectivity.Core.Services.KnowledgeLibraryService m_knowledgeLibraryService = new Connectivity.Core.Services.KnowledgeLibraryService();
        protected static Connectivity.Core.Services.KnowledgeMasterService m_knowledgeMasterService = new Connectivity.Core.Services.KnowledgeMasterService();

        [OperationContract(Action = UriUID + "AddKnowledgeLibrary")]
        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        public Connectivity.Web.Services.Objects.v17.KnowledgeLibrary AddKnowledgeLibrary(string libraryName, Guid libraryGuid, string partitionId)
        {
            // Wraps the library returned by the core service in a new v17 KnowledgeLibrary, so the
            // reply carries the web object rather than the core one.
            return new Connectivity.Web.Services.Objects.v17.KnowledgeLibrary(m_knowledgeLibraryService.AddKnowledgeLibrary(libraryName, libraryGuid, partitionId));
        }

        [OperationContract(Action = UriUID + "DeleteLibraryById")]
        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        public void DeleteLibraryById(long libraryId)
        {
            // The by-id and by-name delete operations reach two overloads of the core
            // DeleteKnowledgeLibrary, chosen by the long or string argument type.
            m_knowledgeLibraryService.DeleteKnowledgeLibrary(libraryId);
        }

        [OperationContract(Action = UriUID + "DeleteLibraryByName")]
        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        public void DeleteLibraryByName(string libraryName)
        {
            m_knowledgeLibraryService.DeleteKnowledgeLibrary(libraryName);
        }

        [OperationContract(Action = UriUID + "GetAllKnowledgeLibraries")]
        public Connectivity.Web.Services.Objects.v17.KnowledgeLibrary[] GetAllKnowledgeLibraries()
        {
            // This and the find operations below share one pattern: the core query result goes
            // through KnowledgeLibrary.ToArray before it is returned.
            return Objects.v17.KnowledgeLibrary.ToArray(m_knowledgeLibraryService.GetAllKnowledgeLibraries());
        }

        [OperationContract(Action = UriUID + "FindKnowledgeLibrariesByIds")]
        public Connectivity.Web.Services.Objects.v17.KnowledgeLibrary[] FindKnowledgeLibrariesByIds(long[] ids)
        {
            return Objects.v17.KnowledgeLibrary.ToArray(m_knowledgeLibraryService.FindKnowledgeLibrariesByIds(ids));
        }

        [OperationContract(Action = UriUID + "FindKnowledgeLibraries")]
        public Connectivity.Web.Services.Objects.v17.KnowledgeLibrary[] FindKnowledgeLibraries(Guid[] libguids, string partitionId)
        {
            return Objects.v17.KnowledgeLibrary.ToArray(m_knowledgeLibraryService.FindKnowledgeLibraries(libguids, partitionId));
        }

        [OperationContract(Action = UriUID + "FindKnowledgeLibrariesByPartitionId")]
        public Connectivity.Web.Services.Objects.v17.KnowledgeLibrary[] FindKnowledgeLibrariesByPartitionId(string partitionId)
        {
            return Objects.v17.KnowledgeLibrary.ToArray(m_knowledgeLibraryService.FindKnowledgeLibrariesByPartitionId(partitionId));
        }

        [OperationContract(Action = UriUID + "FindKnowledgeLibrariesByNames")]
        public Connectivity.Web.Services.Objects.v17.KnowledgeLibrary[] FindKnowledgeLibrariesByNames(string[] libnames)
        {
            return Objects.v17.KnowledgeLibrary.ToArray(m_knowledgeLibraryService.FindKnowledgeLibrariesByNames(libnames));
        }

        [OperationContract(Action = UriUID + "GetSiteCompatibilityWithKnowledgeLibrary")]
        public Connectivity.Web.Services.Objects.v17.SiteCompat GetSiteCompatibilityWithKnowledgeLibrary(string libName)
        {
            // The core CompatibilityData is converted into a SiteCompat for the reply.
            CompatibilityData retData = m_knowledgeLibraryService.GetSiteCompatibilityWithKnowledgeLibrary(libName);
            return new Connectivity.Web.Services.Objects.v17.SiteCompat(retData);
        }

        [OperationContract(Action = UriUID + "AddLibraryPartition")]
        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        public void AddLibraryPartition(string partitionId, string partitionDisplayName)
        {
            m_knowledgeLibraryService.AddLibraryPartition(partitionId, partitionDisplayName);
        }
        
        [OperationContract(Action = UriUID + "AddLibraryPartitionUpdateAssociation")]
        [SoapHeaderAttribute("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        public void AddLibraryPartitionUpdateAssociation(string fromPartitionId, string toPartitionId)
        {
            // Passes both partition ids straight to the core service; this layer does no checking
            // of them.
            m_knowledgeLibraryService.AddLibraryPartitionUpdateAssociation(fromPartitionId, toPartitionId);
        }

        [OperationContract(Action = UriUID + "GetAllLibraryPartitions")]
        public Connectivity.Web.Services.Objects.v17.LibraryPartition[] GetAllLibraryPartitions()
        {
            // Partitions are converted with LibraryPartition.ToArray, in the same way libraries
            // are converted above.
            return Objects.v17.LibraryPartition.ToArray(m_knowledgeLibraryService.GetAllLibraryPartitions());
        }
    }
}
