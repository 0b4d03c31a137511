using System;
using System.Collections;
using System.ServiceModel;
using System.ServiceModel.Activation;
using Connectivity.Core.Objects;
using Connectivity.Process.Services;
using Connectivity.Web.Framework.Services;
using Connectivity.Web.Services.Objects.v16;
using PropertyDefinition = Connectivity.Web.Services.Objects.v16.PropertyDefinition;
using PropertyInstance = Connectivity.Web.Services.Objects.v16.PropertyInstance;
using Connectivity.Server.Common.Extensions;

namespace Connectivity.Web.Services.v16
{
	/// <summary>
	/// This service uses the Process Layer ForumService and PropertyService to perform web based
	///	ForumService operations
	/// </summary>

	[ServiceBehavior(Namespace = UriUID)]
	[XmlSerializerFormat]
	[AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
	[ServiceContract(Name = "ForumService", Namespace = UriUID)]
	public class ForumService
	{
		#region Constructor

		public ForumService()
		{
		}

		#endregion

		#region Variables

		/// <summary>
		/// UriUID is the XML namespace for both the service and the contract, and each SOAP Action
		/// is this URI plus the method name, so changing it changes what every client must send.
		/// </summary>
		protected const string m_ServiceName = "ForumService";
		protected const string m_ServiceSignatureChange = "1/20/2011";
		public const string UriUID = "http://AutodeskDM/Services/ForumService/1/20/2011/";

		/// <summary>
		/// These are static, so one process-layer forum service and one property service are shared
		/// by every instance of this web service.
		/// </summary>
		protected static Connectivity.Process.Services.ForumService forumService = new Connectivity.Process.Services.ForumService();
		protected static Connectivity.Core.Services.PropertyService propertyService = new Connectivity.Core.Services.PropertyService();

		#endregion

		#region Methods

		/// <summary>
		/// Gets all the messages in a forum
		/// </summary>
		/// <param name="forumId">The id of the containing Forum</param>
		/// <returns>Array of messages in the Forum</returns>
		[OperationContract(Action = UriUID + "GetMessagesByForumId")]
		[SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
		public ForumMessage[] GetMessagesByForumId(long forumId)
		{
			return ForumMessage.ToArray(forumService.GetMessagesByForumId(forumId));
		}

		/// <summary>
		/// Gets all the message groups in a Forum
		/// </summary>
		/// <param name="forumId">The id of the containing Forum</param>
		/// <returns>Array of message groups in the Forum</returns>
		[OperationContract(Action = UriUID + "GetMessageGroupsByForumId")]
		[SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]		
		public ForumMessageGroup[] GetMessageGroupsByForumId(long forumId)
		{
			// Both are filled by the process layer through ref and passed unchanged to
			// ForumMessageGroup.ToArray, which builds the groups from the pair.
			ArrayList svrMessages = null;
			ArrayList[] groupedSvrMessageRevisions = null;

			forumService.GetMessageGroupsByForumId(forumId, ref svrMessages, ref groupedSvrMessageRevisions);
			return ForumMessageGroup.ToArray(svrMessages, groupedSvrMessageRevisions);
		}

		/// <summary>
		/// Gets a list of properties supported by the ForumMessage class
		/// </summary>
		/// <returns>List of properties</returns>
		[OperationContract(Action = UriUID + "GetAllForumPropertyDefinitions")]
		[SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]		
		public PropertyDefinition[] GetAllForumPropertyDefinitions()
		{
			// Only definitions for the ForumMessage entity class are returned.
			return PropertyDefinition.ToArray(propertyService.GetAllPropertyDefinitions(EntityClass.Base.ForumMessage));
		}

		/// <summary>
		/// Gets a list of Message Property Instances
		/// </summary>
		/// <param name="messageIds">list of message ids</param>
		/// <param name="propertyListIds">list of properties listIds whose cells have to be retrieved
		/// </param>
		/// <returns>list of Message Property Instances</returns>
		[SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]		
		[OperationContract(Action = UriUID + "GetMessageProperties")]
		public PropertyInstance[] GetMessageProperties(
			long[] messageIds,
			long[] propertyListIds)
		{
			// The ids are passed through as given, with ForumMessage as the entity class.
			return PropertyInstance.ToArray(propertyService.GetProperties(EntityClass.Base.ForumMessage, messageIds, propertyListIds));
		}

		#endregion
	}
}
