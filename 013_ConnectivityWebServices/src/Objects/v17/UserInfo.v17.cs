/*
 * Wraps a core user info, meaning its user and its role and vault collections, into
 * XML-serializable form. ToArray converts an ArrayList of core user infos one by one, in order.
 */
using System.Collections;
using System.Xml.Serialization;

using Connectivity.Core;


namespace Connectivity.Web.Services.Objects.v17
{
	[System.Xml.Serialization.XmlType( "UserInfo" )]
	public class UserInfo
	{
		public UserInfo()
		{
		}

		/// <summary>Serialization constructor</summary>
		public UserInfo( Connectivity.Core.Objects.UserInfo userInfo )
		{
			// Null input throws XmlSerializeException, aborting any ToArray call that reaches it.
			if ( userInfo == null )
				throw new XmlSerializeException( typeof( Connectivity.Core.Objects.UserInfo ) );
			m_user = new User( userInfo.User );
			// Empty or null role and vault lists become null, so their elements are left out of
			// the XML.
			m_roles = Role.ToArray( userInfo.Roles );
			m_vaults = KnowledgeVault.ToArray( userInfo.Vaults );
		}

		#region Serialization

		/// <summary>
		/// Converts the userInfo into parallel serialization classes.
		/// </summary>
		public static UserInfo[] ToArray( ArrayList userInfos )
		{
			if ( userInfos == null || userInfos.Count == 0 )
				return null;
			UserInfo[] ret = new UserInfo[ userInfos.Count ];
			for ( int i = 0; i < userInfos.Count; i++ )
				ret[ i ] = new UserInfo( (Connectivity.Core.Objects.UserInfo)userInfos[ i ] );
			return ret;
		}
		
		#endregion Serialization


		[XmlElement( ElementName="User" )]
		public User m_user;

		[XmlElement( ElementName="Roles" )]
		public Role[] m_roles;
		
		[XmlElement( ElementName="Vaults" )]
		public KnowledgeVault[] m_vaults;
	}
}
