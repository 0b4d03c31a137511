/*
 * Copies a core group's properties into public fields that XmlSerializer writes as attributes of a
 * Group element. ToArray maps an ArrayList of core groups to an array of these, keeping their
 * order.
 */
using System;
using System.Collections;
using System.Xml.Serialization;

using Connectivity.Core;

namespace Connectivity.Web.Services.Objects.v17
{
	[System.Xml.Serialization.XmlType( "Group" )]
	public class Group
	{
		public Group()
		{ }
		/// <summary>Serialization constructor</summary>
		public Group( Connectivity.Core.Objects.Group group )
		{
			// A null group raises XmlSerializeException rather than producing an empty record.
			if ( group == null )
				throw new XmlSerializeException( typeof( Connectivity.Core.Objects.Group ) );
			m_id = group.Id;
			m_name = group.Name;
			m_emailDL = group.EmailDL;
			m_createUser = group.CreateUserId;
			m_createDate = group.CreateDate;
			m_isActive = group.IsActive;
			// IsSys is derived, not copied: it is true exactly when SystemName is non-null.
			m_isSystem = ( group.SystemName != null );
			// The authentication type is converted to AuthTyp by explicit cast, that is by its
			// numeric value.
			m_authtype = (AuthTyp)group.AuthenticationType;
		}


		#region Serialization
		
		/// <summary>
		/// Converts the group into parallel serialization classes.
		/// </summary>
		public static Group[] ToArray( ArrayList groups )
		{
			// Null or empty input yields null, not an empty array, so callers must check for null.
			if ( groups == null || groups.Count == 0 )
				return null;
			Group[] ret = new Group[ groups.Count ];
			for ( int i = 0; i < groups.Count; i++ )
				ret[ i ] = new Group( (Connectivity.Core.Objects.Group)groups[ i ] );
			return ret;
		}
		
		#endregion Serialization
		

		[XmlAttribute( AttributeName="Id" )]
		public long m_id;

		[XmlAttribute( AttributeName="Name" )]
		public string m_name = "";

		[XmlAttribute( AttributeName="EmailDL" )]
		public string m_emailDL = "";

		[XmlAttribute( AttributeName="CreateUserId" )]
		public long m_createUser;

		[XmlAttribute( AttributeName="CreateDate" )]
		public System.DateTime m_createDate;

		[XmlAttribute( AttributeName="IsActive" )]
		public bool m_isActive;

		[XmlAttribute( AttributeName="IsSys" )]
		public bool m_isSystem;

		[XmlAttribute( AttributeName="Auth" )]
		public AuthTyp m_authtype;
	}
}
