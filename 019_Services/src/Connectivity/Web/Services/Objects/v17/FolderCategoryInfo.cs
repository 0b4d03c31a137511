/*
 * Carries a folder's category id and name as XML attributes, filled directly by the two-argument
 * constructor.
 */
using System.Xml.Serialization;


namespace Connectivity.Web.Services.Objects.v17
{
	/// <summary>
	/// Summary description for FolderCategoryInfo.
	/// </summary>
	[XmlType("FolderCat")]
	public class FolderCategoryInfo
	{
		[XmlAttribute(AttributeName="CatId")]
		public long m_categoryId;
		
		[XmlAttribute(AttributeName="CatName")]
		public string m_categoryName = string.Empty;

		public FolderCategoryInfo()
		{
		}

		/// <summary>
		/// Folder.Set calls this only when the category definition id is 0 or more.
		/// </summary>
		public FolderCategoryInfo(long id,string name)
		{
			m_categoryId = id;
			m_categoryName = name;
		}
	}
}
