/*
 * Exposes SharePoint folder settings as a SOAP service that reads the full folder list or replaces
 * it in one call. Each operation forwards to a single static core SharePoint service and converts
 * its ArrayList result into web SharePointFolder objects through SharePointFolder.ToArray.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.Xml.Serialization;
using System.Collections;

using Connectivity.Server.Common;
using Connectivity.Server.Common.Extensions;
using Connectivity.Core.Exceptions;
using Connectivity.Core.Services;
using Connectivity.Web.Services.Objects.v17;

namespace Connectivity.Web.Services.v17
{
    /// <summary>
    /// Summary description SharePointService.
    /// </summary>
    [ServiceContract(Name = m_ServiceName + "Service", Namespace = UriUID)]
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    [XmlSerializerFormat]
    [ServiceBehavior(Namespace = UriUID)]
    public class SharePointService
    {
        protected const string m_ServiceName = "SharePoint";
        protected const string m_ServiceSignatureChange = "11/15/2011";
        /// <summary>
        /// Built from the service name and signature stamp; it serves as both the contract
        /// namespace and the SOAP action prefix.
        /// </summary>
        public const string UriUID = "http://AutodeskDM/Services/" + m_ServiceName + "/" + m_ServiceSignatureChange + "/";

        /// <summary>
        /// Get all SharePoint folders.
        /// </summary>
        [OperationContract(Action = UriUID + "GetAllSharePointFolders")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        public SharePointFolder[] GetAllSharePointFolders()
        {
            return SharePointFolder.ToArray(m_SharePointService.GetAllSharePointFolders());
        }

        /// <summary>
        /// Overwrite all shared folders.
        /// </summary>
        [OperationContract(Action = UriUID + "SetAllSharePointFolders")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        public SharePointFolder[] SetAllSharePointFolders(SharePointFolder[] folders)
        {
            // Rebuilds each web folder as a core folder from its name and path only, keeping the
            // input order.
            ArrayList coreSharedFolders = new ArrayList();
            for(int i = 0; i < folders.Length; i++)
            {
                Web.Services.Objects.v17.SharePointFolder sharedFolder = folders[i];
                coreSharedFolders.Add(new Core.Objects.SharePointFolder(sharedFolder.m_Name, sharedFolder.m_Path));
            }

            // The core service receives the complete list to store, and what it returns is
            // converted back into the web form.
            return SharePointFolder.ToArray(m_SharePointService.SetAllSharePointFolders(coreSharedFolders));
        }

        //
        // Fields
        //
        protected static Core.Services.SharePointService m_SharePointService = new Core.Services.SharePointService();
    }
}
