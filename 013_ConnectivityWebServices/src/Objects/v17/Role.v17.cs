/*
 * Maps a core role's id, name, description and system flag onto public fields serialized as
 * attributes of a Role element. ToArray converts an ArrayList of core roles in order.
 */
using System.Collections;
using System.Xml.Serialization;

using Connectivity.Core;
using Connectivity.Core.Objects;


namespace Connectivity.Web.Services.Objects.v17
{
	[XmlType( "Role" )]
	public class Role
	{
		public Role()
		{ }

		/// <summary>Serialization constructor</summary>
		public Role( Connectivity.Core.Objects.Role role )
		{
			// Null input throws XmlSerializeException, so one null entry aborts the whole ToArray
			// call.
			if ( role == null )
				throw new XmlSerializeException( typeof( Connectivity.Core.Objects.Role ) );
			m_id = role.Id;
			m_name = role.Name;
			// IsSys is true exactly when the core role has a non-null SystemName.
			m_isSystemRole = ( role.SystemName != null );
			m_description = role.Description;
		}


		#region Serialization

		/// <summary>
		/// Converts the role into parallel serialization classes.
		/// </summary>
		public static Role[] ToArray( ArrayList roles )
		{
			// Returns null rather than an empty array when there is nothing to convert.
			if ( roles == null || roles.Count == 0 )
				return null;
			Role[] ret = new Role[ roles.Count ];
			for ( int i = 0; i < roles.Count; i++ )
				ret[ i ] = new Role( (Connectivity.Core.Objects.Role)roles[ i ] );
			return ret;
		}
		
		#endregion Serialization


		[XmlAttribute( AttributeName="Id" )]
		public long m_id;

		[XmlAttribute( AttributeName="Name" )]
		public string m_name;

		/// <summary>
		/// Public fields, so XmlSerializer writes and reads IsSys and Descr.
		/// </summary>
		[XmlAttribute( AttributeName="IsSys" )]
		public bool m_isSystemRole;

		[XmlAttribute( AttributeName="Descr" )]
		public string m_description;
	}
}
