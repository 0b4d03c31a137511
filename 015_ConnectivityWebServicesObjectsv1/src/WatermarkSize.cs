using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects.v16
{
	/// <summary>
	/// Enumeration for Watermark Size.
	/// </summary>
	[XmlType("WmarkSize")]
	public enum WatermarkSize
	{
		/// <summary>
		/// Small.
		/// </summary>
		Small = 1,
		/// <summary>
		/// Medium.
		/// </summary>
		Medium = 2,
		/// <summary>
		/// Large.
		/// </summary>
		Large = 3
	}
}
