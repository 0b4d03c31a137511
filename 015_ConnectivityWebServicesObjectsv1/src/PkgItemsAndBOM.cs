using System.Xml.Serialization;
using Connectivity.Web.Framework.Services;

namespace Connectivity.Web.Services.Objects.v16
{
	/// <summary>
	/// This class is used by ProductService#GetItemsFileAndBOM(long[] itemIterationIds) to package up the 
	/// result of that operation
	/// </summary>
	[XmlType("PkgItemsAndBOM")]
	public class PkgItemsAndBOM
	{

		#region Attributes

		[XmlArray(ElementName = "PkgItemArray")]
		[XmlArrayItem(ElementName = "PkgItem")]
		public ItemInfo[] ItemInfos;

		/// <summary>
		/// Initialized so that BOMItemInfo is non-null even when the server object has none.
		/// </summary>
		[XmlElement(ElementName = "PkgBOM")]
		public BOMItemInfo BOMItemInfo = new BOMItemInfo();
		
		#endregion


		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="PkgItemsAndBOM"/> class.
		/// Required by the XMLSerializer
		/// </summary>
		public PkgItemsAndBOM()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PkgItemsAndBOM"/> class.
		/// </summary>
		/// <param name="itemsAndBOM">The server side object.</param>
		public PkgItemsAndBOM(
			Connectivity.Package.Objects.PkgItemsAndBOM itemsAndBOM)
		{
			// A null server object throws XmlSerializeException.
			if (itemsAndBOM == null)
			{
				throw new XmlSerializeException(typeof (Connectivity.Package.Objects.PkgItemsAndBOM));
			}

			// Replaced only when the server carries a BOM; otherwise the empty default stays.
			if (itemsAndBOM.BOMItemInfo != null)
			{
				this.BOMItemInfo = new BOMItemInfo(itemsAndBOM.BOMItemInfo);
			}

			// ItemInfo.ToArray decides what a null or empty ItemInfos becomes.
			this.ItemInfos = ItemInfo.ToArray(itemsAndBOM.ItemInfos);
		}

		#endregion
	}
}
