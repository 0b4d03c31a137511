/*
 * Builds an XML-serialized routing member from either a WorkflowRoutingMember or a
 * WorkflowCaseRoutingMember, keeping the user id, user name and the ids of the member's roles.
 * Both constructors share the same logic. ToArray pairs each member with the role list at the same
 * index in a parallel array.
 */
using System;
using System.Xml.Serialization;
using System.Collections;

using Connectivity.Core.Objects;

namespace Connectivity.Web.Services.Objects.v18
{
	[XmlType("RoutingMemb")]
	public class RoutingMember
	{
		////////////////////////////////////////////////////////////////////////
		#region public
		public RoutingMember() { }
		public RoutingMember(WorkflowRoutingMember svrObj, ArrayList roles)
		{
			m_userId   = svrObj.UserId;
			m_userName = svrObj.UserName;

			// A null or empty role list leaves m_roleIds null rather than an empty array, so the
			// RoleIdArray element is not written.
			int rCount = ((roles != null)? roles.Count : 0);
			m_roleIds  = ((rCount > 0)? new long[rCount] : null);
			for(int idx = 0; (idx < rCount); idx++)
			{
				// Each entry must be a WorkflowRole or the cast throws.
				WorkflowRole role = (WorkflowRole)(roles[idx]);
				m_roleIds[idx] = role.Id;
			}
		}
		public RoutingMember(WorkflowCaseRoutingMember svrObj, ArrayList roles)
		{
			m_userId   = svrObj.UserId;
			m_userName = svrObj.UserName;

			int rCount = ((roles != null)? roles.Count : 0);
			m_roleIds  = ((rCount > 0)? new long[rCount] : null);
			for(int idx = 0; (idx < rCount); idx++)
			{
				WorkflowRole role = (WorkflowRole)(roles[idx]);
				m_roleIds[idx] = role.Id;
			}
		}
		/// <summary>
		/// svrRoles is indexed by the member's position, so it must be non-null and have at least
		/// as many entries as svrObjs.
		/// </summary>
		public static RoutingMember[] ToArray(ArrayList svrObjs, ArrayList[] svrRoles)
		{
			if((svrObjs == null) || (svrObjs.Count == 0))
				return null;

			RoutingMember[] result = new RoutingMember[svrObjs.Count];
			for(int idx = 0; (idx < svrObjs.Count); idx++)
			{
				// An element of any other type leaves its slot null in the result, so the array
				// length always equals the input count.
				if(svrObjs[idx] is WorkflowRoutingMember)
					result[idx] = new RoutingMember((WorkflowRoutingMember)(svrObjs[idx]), svrRoles[idx]);
				else if(svrObjs[idx] is WorkflowCaseRoutingMember)
					result[idx] = new RoutingMember((WorkflowCaseRoutingMember)(svrObjs[idx]), svrRoles[idx]);
			}
			return result;
		}
		#endregion public

		////////////////////////////////////////////////////////////////////////
		#region public variables
		[XmlAttribute(AttributeName="UserId")]
		public long m_userId = ((long)(-1));
		[XmlAttribute(AttributeName="UserName")]
		public string m_userName;
		[XmlArray(ElementName="RoleIdArray")]
		[XmlArrayItem(ElementName="RoleId")]
		public long[] m_roleIds;
		#endregion public variables
	}
}
