/*
 * Exposes a SOAP web-service contract for reading forum messages, forwarding each call to one
 * shared process-layer ForumService. Results are returned as v16 message and message-group
 * objects. The group call collects messages and their replies through ref parameters and then
 * pairs them when building the response.
 */
using System.Linq;
using System.Collections;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.Web;

using Connectivity.Process.DataAccess;
using Connectivity.Web.Framework.Services;
using Connectivity.Web.Services.Objects;
using Connectivity.Web.Services.Objects.v18;
using Connectivity.Process.Objects;
using Connectivity.Process.Services;
using Connectivity.Core.Objects;
using Connectivity.Server.Common.Extensions;

namespace Connectivity.Web.Services.v18
{
    /// <summary>
    /// XmlSerializerFormat makes the XmlAttribute and XmlArray mappings on the returned objects
    /// control the wire format.
    /// </summary>
    [ServiceContract(
        Name="ForumService",
        Namespace=UriUID)]
    [XmlSerializerFormat]
    [ServiceBehavior(Namespace=UriUID)]
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    public class ForumService
    {
        protected const string m_ServiceName = "Forum";
        protected const string m_ServiceSignatureChange = "1/28/2013";
        public const string UriUID = @"http://AutodeskDM/Services/Forum/1/28/2013/";

        /// <summary>
        /// One static process-layer instance serves every request to this class.
        /// </summary>
        protected static Connectivity.Process.Services.ForumService forumService = new Process.Services.ForumService();


        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public Connectivity.Web.Services.Objects.v16.ForumMessage[] GetMessagesByForumId(long forumId)
        {
            return Connectivity.Web.Services.Objects.v16.ForumMessage.ToArray(forumService.GetMessagesByForumId(forumId));
        }

        [OperationContract]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In)]
        public Connectivity.Web.Services.Objects.v16.ForumMessageGroup[] GetMessageGroupsByForumId(long forumId)
        {
            // Both lists start as null and are filled by the process layer. An unfilled value is
            // passed to ToArray as it stands.
            ArrayList messages = null;
            ArrayList[] messageReplies = null;
            // messageReplies is expected to hold one reply list per message at the matching index,
            // which is how ForumMessageGroup.ToArray pairs them.
            forumService.GetMessageGroupsByForumId(forumId, ref messages, ref messageReplies);
            return Connectivity.Web.Services.Objects.v16.ForumMessageGroup.ToArray(messages, messageReplies);
        }
    }
}
