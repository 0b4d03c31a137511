/*
 * Carries a file's category id and name as XML attributes. Set copies both values from the
 * server-side category object.
 */
using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects.v17
{
	/// <summary>
	/// Summary description for FileCategoryInfo.
	/// </summary>
	[XmlType("FileCat")]
	public class FileCategoryInfo
	{
		[XmlAttribute(AttributeName="CatId")]
		public long m_categoryId;
		
		[XmlAttribute(AttributeName="CatName")]
		public string m_categoryName = string.Empty;

		public FileCategoryInfo()
		{
		}

		public FileCategoryInfo(Connectivity.Document.Objects.FileCategoryInfo srvSideFileCatInfo)
		{
			Set(srvSideFileCatInfo);
		}

		/// <summary>
		/// A null argument throws XmlSerializeException before anything is assigned. File.Set
		/// always reaches here, so a server file with no category aborts that conversion.
		/// </summary>
		public void Set(Connectivity.Document.Objects.FileCategoryInfo srvSideFileCatInfo)
		{
			if (srvSideFileCatInfo == null)
			{
				throw new Connectivity.Web.Services.Objects.XmlSerializeException(
					typeof(Connectivity.Document.Objects.FileCategoryInfo));
			}
			this.m_categoryId = srvSideFileCatInfo.CategoryId;
			this.m_categoryName = srvSideFileCatInfo.CategoryName;
		}
	}
}
