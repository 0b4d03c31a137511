/*
 * Exposes a WCF SOAP contract with two operations, one that reads and one that replaces the
 * SharePoint folder records. Each operation expects an inbound SecurityHeader SOAP header. Both
 * operations delegate to one static core SharePointService shared across all requests, and both
 * convert results back through SharePointFolder.ToArray. ASP.NET compatibility mode is allowed but
 * not required, so the service can run with or without HttpContext.
 */
using System;
using System.Web;
using System.Security;
using System.Web.Hosting;

using System.Collections;

using System.Security.Principal;

using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Activation;

using System.Web.Security;

using System.Xml.Serialization;

using Connectivity.Core;
using Connectivity.Core.Services;
using Connectivity.Core.Extensions;
using Connectivity.Core.Exceptions;
using Connectivity.Core.DataAccess.Sites;

using Connectivity.Server.Common;
using Connectivity.Server.Proxies;
using Connectivity.Server.Common.Extensions;

using Connectivity.Web.Security;
using Connectivity.Web.Framework;
using Connectivity.Web.Framework.Services;
using Connectivity.Server.Common.Currency;
using Connectivity.Server.Common.WorkspaceManagement;


namespace Connectivity.Web.Services.v16
{
    // Service object
    [ServiceContract(Namespace = UriUID)]
    [ServiceBehavior(Namespace = UriUID)]
    [XmlSerializerFormat]
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    public class SharePointService
    {
        /// <summary>
        /// The service name and the signature-change date are joined into UriUID. UriUID serves as
        /// both the contract namespace and the prefix of every operation Action, so changing either
        /// constant changes the identity clients must call.
        /// </summary>
        protected const string m_ServiceName = "SharePoint";

        // Every time the service signatures are changed (new/deleted operations, operation signature changes),
        // this date should be changed to the latest date in m/d/yyyy format
        protected const string m_ServiceSignatureChange = "1/20/2011";

        // Unique Namespace
        public const string UriUID = @"http://AutodeskDM/Services/" + m_ServiceName + @"/" + m_ServiceSignatureChange + "/";


        /// <summary>
        /// Gets all SharePoint Folders created on the VaultDB.
        /// </summary>
        /// <returns>SharePoint Folders</returns>
        [OperationContract(Action = UriUID + "GetAllSharePointFolders")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public Connectivity.Web.Services.Objects.v16.SharePointFolder[] GetAllSharePointFolders()
        {
            // The folder list comes straight from the core service and is converted to web
            // objects; no filtering happens here.
            return Connectivity.Web.Services.Objects.v16.SharePointFolder.ToArray(m_SharePointService.GetAllSharePointFolders());
        }

        /// <summary>
        /// Sets SharePoint Folders on VaultDB
        /// </summary>
        /// <returns>The SharePoint Folders as saved.</returns>
        [OperationContract(Action = UriUID + "SetAllSharePointFolders")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public Connectivity.Web.Services.Objects.v16.SharePointFolder[] SetAllSharePointFolders(
            Connectivity.Web.Services.Objects.v16.SharePointFolder[] folders)
        {
            // Builds the ArrayList that the core service expects, keeping the client's order.
            System.Collections.ArrayList _folders = new System.Collections.ArrayList();
            for (int i = 0; i < folders.Length; i++)
            {
                Connectivity.Web.Services.Objects.v16.SharePointFolder folder = folders[i];
                // Only the name and path of each incoming folder are passed to the core
                // constructor.
                _folders.Add(new Connectivity.Core.Objects.SharePointFolder(folder.m_Name, folder.m_Path));
            }
            // Returns what the core service reports after the save, converted back to web objects,
            // rather than echoing the request.
            return Connectivity.Web.Services.Objects.v16.SharePointFolder.ToArray(m_SharePointService.SetAllSharePointFolders(_folders));
        }

        #region Private/Protected helpers and wrappers

        /// <summary>
        /// Static, so a single instance is created when the type is initialized and then shared by
        /// every service instance and concurrent request.
        /// </summary>
        protected static Connectivity.Core.Services.SharePointService m_SharePointService
                               = new Connectivity.Core.Services.SharePointService();

        #endregion Private/Protected helpers and wrappers
    }
}
