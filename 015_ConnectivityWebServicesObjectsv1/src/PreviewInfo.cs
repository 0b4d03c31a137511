using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects.v16
{
	[XmlType("Preview")]
	public class PreviewInfo
	{
		#region Attributes

		/// <summary>
		/// Jagged array: each inner array becomes one itemProps element holding its strings.
		/// </summary>
		[XmlArray(ElementName = "ItemPropArray")]
		[XmlArrayItem(ElementName = "itemProps")]
		public string[][] ItemProperties;

		[XmlArray(ElementName = "ItemUDPArray")]
		[XmlArrayItem(ElementName = "itemUDPs")]
		public string[][] ItemUDPs;

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="PreviewInfo"/> class.
		/// </summary>
		/// <note>Required by the XMLSerializer</note>
		public PreviewInfo()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PreviewInfo"/> class.
		/// </summary>
		/// <param name="previewInfo">The server side object</param>
		public PreviewInfo(
			Connectivity.Package.Objects.PreviewInfo previewInfo)
		{
			if (previewInfo == null)
			{
				throw new XmlSerializeException(typeof (Connectivity.Package.Objects.PreviewInfo));
			}

			// Both arrays are shared with the server object by reference, so a change made through
			// either side shows in both.
			this.ItemProperties = previewInfo.ItemProperties;
			this.ItemUDPs = previewInfo.ItemUDPs;
		}
		#endregion
	}
}
