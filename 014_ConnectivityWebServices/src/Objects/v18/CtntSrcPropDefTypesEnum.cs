using System;
using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects.v18
{
	/// <summary>
	/// The possible targeted properties for a content source mapped property. 
	/// </summary>
	/// <remarks>
	/// The values can be bitORed together to create user defined sets which express the
	/// mapped types a content source mapped property definition applies to.
	/// </remarks>
	[XmlType("CSPDefTypes")]
	[Flags]
	public enum CtntSrcPropDefTypesEnum
	{
		/// <summary>
		/// Not set or invalid
		/// </summary>
		None = 0,
		///<summary>
		/// The properties of a file entity.
		/// </summary>
		File = 1,
		///<summary>
		/// The properties of a component entity.
		/// </summary>
		Component = 2,
		/// <summary>
		/// The properties of a reference designator entity
		/// </summary>
		RefDes = 4,
		/// <summary>
		/// Used for a mapped property definition that is used to map properties
		/// on a multiple entity types.
		/// </summary>
		All = 7	
	}
}
