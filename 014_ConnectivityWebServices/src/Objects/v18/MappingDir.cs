using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects.v18
{
	/// <summary>
	/// Mapping Direction enumeration
	/// </summary>
    [XmlType("MappingDirection")]
	public enum MappingDir
	{
		/// <summary>
		/// Read only
		/// </summary>
		Read = 0,
		/// <summary>
		/// Write
		/// </summary>
		Write
	}
}
