using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects.v16
{
	/// <summary>
	/// Enumeration for Watermark Location.
	/// </summary>
    [XmlType("WmarkLoc")]
    public enum WatermarkLocation
    {
		/// <summary>
		/// Diagonal.
		/// </summary>
        Diagonal = 1,
		/// <summary>
		/// Horizontal.
		/// </summary>
        Horizontal = 2,
		/// <summary>
		/// Border.
		/// </summary>
        Border = 3
	}
}
