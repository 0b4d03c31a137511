using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects.v16
{
	/// <summary>
	/// Enumeration for Item BOM File Association Types.
	/// </summary>
	[XmlType("ItemBOMFileAssocTyp")]
	public enum ItemBOMFileAssocicationType
	{
		/// <summary>
		/// Root Primary.
		/// </summary>
		RootPrimary = 0,
		/// <summary>
		/// Primary.
		/// </summary>
		Primary = 1,
		/// <summary>
		/// Standard Component.
		/// </summary>
		StandardComponent = 2,
		/// <summary>
		/// Secondary.
		/// </summary>
		Secondary = 3,
		/// <summary>
		/// Tertiary.
		/// </summary>
		Tertiary = 4,
		/// <summary>
		/// Attachment.
		/// </summary>
		Attachment = 5
	}
}
