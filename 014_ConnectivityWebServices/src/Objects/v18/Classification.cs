using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects.v18
{
	/// <summary>
	/// Classification enumeration
	/// </summary>
    [XmlType("Classification")]
	public enum Classification
	{
		/// <summary>
		/// No value
		/// </summary>
		None = 0,
		/// <summary>
		/// Standard
		/// </summary>
		Standard,
		/// <summary>
		/// Custom
		/// </summary>
		Custom
	}
}
