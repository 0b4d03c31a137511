/*
 * Builds an XML-serializable GroupInfo from a core one by wrapping its group and turning each of
 * its four collections into an array through that type's ToArray. GroupInfo.ToArray repeats this
 * for a whole list.
 */
using System.Collections;
using System.Xml;
using System.Xml.Serialization;

using Connectivity.Core;


namespace Connectivity.Web.Services.Objects.v17
{
	[System.Xml.Serialization.XmlType( "GroupInfo" )]
	public class GroupInfo
	{
		public GroupInfo()
		{
		}

		/// <summary>Serialization constructor</summary>
		public GroupInfo( Connectivity.Core.Objects.GroupInfo groupInfo )
		{
			if ( groupInfo == null )
				throw new XmlSerializeException( typeof( Connectivity.Core.Objects.GroupInfo ) );
			// A null Group inside the info makes the Group constructor throw
			// XmlSerializeException, so the whole conversion fails.
			m_group = new Group( groupInfo.Group );
			// Empty or null collections come back as null, and XmlSerializer then omits that
			// element entirely.
			m_roles = Role.ToArray( groupInfo.Roles );
			m_vaults = KnowledgeVault.ToArray( groupInfo.Vaults );
			m_users = User.ToArray( groupInfo.Users );
			m_groups = Connectivity.Web.Services.Objects.v17.Group.ToArray( groupInfo.Groups );
		}

		#region Serialization

		/// <summary>
		/// Converts the groupInfo into parallel serialization classes.
		/// </summary>
		public static GroupInfo[] ToArray( ArrayList groupInfos )
		{
			if ( groupInfos == null || groupInfos.Count == 0 )
				return null;
			GroupInfo[] ret = new GroupInfo[ groupInfos.Count ];
			for ( int i = 0; i < groupInfos.Count; i++ )
				ret[ i ] = new GroupInfo( (Connectivity.Core.Objects.GroupInfo)groupInfos[ i ] );
			return ret;
		}
		
		#endregion Serialization


		[XmlElement( ElementName="Group" )]
		public Group m_group;

		/// <summary>
		/// XmlElement on an array writes each item as its own Roles element, with no wrapping
		/// element.
		/// </summary>
		[XmlElement( ElementName="Roles" )]
		public Role[] m_roles;
		
		[XmlElement( ElementName="Vaults" )]
		public KnowledgeVault[] m_vaults;
		
		[XmlElement( ElementName="Users" )]
		public User[] m_users;
		
		[XmlElement( ElementName="Groups" )]
		public Group[] m_groups;
	}
}
