// Represents a single data access restriction.

using System;
using System.Xml.Serialization;

using Connectivity.Core;
using Connectivity.Core.Objects;

namespace Connectivity.Web.Services.Objects.v17
{
	/// <summary>
	/// Serialized as SecRestric: a restriction code attribute plus an array of parameter elements.
	/// </summary>
	[System.Xml.Serialization.XmlType( "SecRestric" )]
	public class SecurityRestriction
	{
		public SecurityRestriction()
		{
		}
		
		/// <summary>Serialization constructor</summary>
		public SecurityRestriction( Connectivity.Core.Objects.SecurityRestriction restriction )
		{
			// An explicit cast maps the core code onto SecurityRestrictionCodes by its numeric
			// value.
			m_code = (SecurityRestrictionCodes)restriction.Code;
			// The field keeps the array that Parameters returns; nothing is copied here.
			m_parameters = restriction.Parameters;
		}

		/// <summary>
		/// Converts the Collection into an array of serializing objects.
		/// </summary>
		public static SecurityRestriction[] ToClientSideArray( Connectivity.Core.Objects.SecurityRestrictions list )
		{
			// Null or empty lists give null instead of an empty array.
			if ( list == null || list.Count == 0 )
				return null;

			SecurityRestriction[] ret = new SecurityRestriction[ list.Count ];
			// Each item is cast to the core SecurityRestriction; an item of another type throws
			// InvalidCastException.
			for ( int i = 0 ; i < list.Count; i++ )
				ret[ i ] = new SecurityRestriction( (Connectivity.Core.Objects.SecurityRestriction)list[ i ] );
			
			return ret;
		}


		[XmlAttribute( AttributeName="Code" )]
		public SecurityRestrictionCodes m_code;

		/// <summary>
		/// XmlSerializer writes each parameter as a ParamArray element tagged with its runtime
		/// type, so every parameter must be of a type the serializer knows.
		/// </summary>
		[XmlElement( ElementName="ParamArray" )]
		public object[] m_parameters;
	}

	/// <summary>Represents a single property data access restriction</summary>
	[System.Xml.Serialization.XmlType( "PropRestric" )]
	public class PropertyRestriction
	{
		public PropertyRestriction()
		{
		}

		/// <summary>Serialization constructor</summary>
		public PropertyRestriction( Connectivity.Core.Objects.PropertyRestriction restriction )
		{
			// Same numeric cast as in SecurityRestriction, here onto PropertyRestrictionCodes.
			m_code = (PropertyRestrictionCodes)restriction.Code;
			// The id of the offending master object is sent under the name PropDefId.
			m_propertyDefId = restriction.OffendingMasterId;
			m_parameters = restriction.Parameters;
		}

		/// <summary>
		/// Converts the Collection into an array of serializing objects.
		/// </summary>
		public static PropertyRestriction[] ToClientSideArray( Connectivity.Core.Objects.PropertyRestrictions list )
		{
			// Same null-for-empty rule as SecurityRestriction.ToClientSideArray.
			if ( list == null || list.Count == 0 )
				return null;

			PropertyRestriction[] ret = new PropertyRestriction[ list.Count ];
			// The list indexer is used without a cast, unlike the SecurityRestriction version.
			for ( int i = 0 ; i < list.Count; i++ )
				ret[ i ] = new PropertyRestriction( list[ i ] );
			
			return ret;
		}

	
		[XmlAttribute( AttributeName="Code" )]
		public PropertyRestrictionCodes m_code;

		[XmlAttribute( AttributeName="PropDefId" )]
		public long m_propertyDefId;

		[XmlElement( ElementName="ParamArray" )]
		public object[] m_parameters;
	}
}
