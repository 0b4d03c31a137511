using System;
using System.Collections;
using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects.v16
{
	/// <summary>
	/// Web object which represents a user-to-roles mapping that should be used for a routing
	/// step.
	/// </summary>
	[XmlType("RoutingUserRoles")]
	public class RoutingRoleMap
	{
		#region Attributes
		/// <summary>
		/// The id of the user
		/// </summary>
		[XmlAttribute(AttributeName = "UserId")]
		public long m_userId = -1;

		/// <summary>
		/// Array of role ids
		/// </summary>
		[XmlArray(ElementName = "RoleIdArray")]
		[XmlArrayItem(ElementName = "RoleId")]
		public long[] m_roleIds;

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="RoutingRoleMap"/> class.
		/// <note>Required by the XMLSerializer</note>
		/// </summary>
		public RoutingRoleMap()
		{
		}

		#endregion

		#region Methods

		/// <summary>
		/// Converts the web object to two arrays of server RoutingRoleMap attributes. 
		/// </summary>
		/// <param name="webObjs">The web objs.</param>
		/// <param name="userIds">array of user ids of type long</param>
		/// <param name="roleIds">array of roleids of type long</param>
		public static void FromArray(RoutingRoleMap[] webObjs, ref ArrayList userIds, ref ArrayList roleIds)
		{
			// On null or empty input the caller's lists are left untouched and may still be null.
			if (webObjs == null || webObjs.Length == 0)
				return;

			// Otherwise both lists are replaced with new ones, and whatever the caller passed in
			// is dropped.
			userIds = new ArrayList();
			roleIds = new ArrayList();

			for (int i = 0; i < webObjs.Length; i++)
			{
				RoutingRoleMap webObj = webObjs[i];
				// A user with no role ids adds no entry.
				if (webObj.m_roleIds == null || webObj.m_roleIds.Length == 0)
				{
					continue;
				}
				// Flattens into parallel lists with one pair per role. User 7 with roles {3,4}
				// adds 7,7 to userIds and 3,4 to roleIds, so index i in both lists belongs
				// together.
				for (int j = 0; j < webObj.m_roleIds.Length; j++)
				{
					userIds.Add(webObj.m_userId);
					roleIds.Add(webObj.m_roleIds[j]);
				}
			}
		}

		#endregion
	}
}
