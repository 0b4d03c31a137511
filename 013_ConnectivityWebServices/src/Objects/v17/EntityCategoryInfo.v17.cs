/*
 * Holds one category id for XML serialization as the CatId attribute of an EntCat element; it
 * stays zero unless given.
 */
using Connectivity.Core;
using Connectivity.Core.Objects;

namespace Connectivity.Web.Services.Objects.v17
{
	[System.Xml.Serialization.XmlType( "EntCat" )]
	public class EntityCategoryInfo
	{
		public EntityCategoryInfo()
		{
		}
		
		public EntityCategoryInfo(long id)
		{
			this.m_categoryId = id;
		}
		
		[System.Xml.Serialization.XmlAttribute( AttributeName="CatId" )]
		public long m_categoryId;
	}
}
