using System;
using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects.v18
{
	/// <summary>
	/// Describes the mapping directions supported by a particular content source mapping definition.
	/// </summary>
	/// <remarks>
	/// This enumeration may have multiple values bitORed together.
	/// </remarks>
	[XmlType("SupportedMap")]
	[Flags]
	public enum SupportedMapping
	{
		///<summary>
		/// Item to CAD mapping support.
		/// </summary>
		ItemToCAD	= 1,
		///<summary>
		/// CAD to item mapping supprot.
		/// </summary>
		CADToItem	= 2
	}

	/// <summary>
	/// Describes the mapping direction allowed in.
	/// </summary>
	[XmlType("AllowedMappingDirection")]
	public enum SupportedMappingDirection
	{
		/// <summary>
		/// Read only
		/// </summary>
		Read = 0,
		/// <summary>
		/// Read and write.
		/// </summary>
		ReadAndWrite = 1,
		/// <summary>
		/// Write only.
		/// </summary>
		Write = 2,
		///<summary>
		/// None is not valid
		///</summary>
		None
	}


}
