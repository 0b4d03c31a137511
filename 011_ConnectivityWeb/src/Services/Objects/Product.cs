/*
 * Wraps core Product objects as XML-attribute data for web service replies, copying the name,
 * version and display name; ToArray maps an ArrayList of core products to an array through that
 * constructor.
 */
using System.Collections;
using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects
{
	public class Product
	{
		public Product() { }

		public Product(Connectivity.Core.Util.Product product)
		{
			if (product == null)
			{
				throw new XmlSerializeException(typeof(Connectivity.Core.Util.Product));
			}
			ProductName = product.ProductName;
			// The core Version property is exposed under the name ProductVersion.
			ProductVersion = product.Version;
			DisplayName = product.DisplayName;
		}

		public static Product[] ToArray(ArrayList products)
		{
			if (products.Count == 0)
			{
				return null;
			}

			Product[] objectProducts = new Product[products.Count];
			for (int i = 0; i < products.Count; i++)
			{
				objectProducts[i] = new Product((Connectivity.Core.Util.Product)products[i]);
			}
			return objectProducts;
		}

		[XmlAttribute]
		public string ProductName { get; set; }

		[XmlAttribute]
		public string ProductVersion { get; set; }

		[XmlAttribute]
		public string DisplayName { get; set; }
	}
}
