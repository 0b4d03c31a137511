using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects.v16
{
	/// <summary>
	/// What rolling back item life cycle states would give: the versions the items would go back to, and
	/// why the others can't.
	/// </summary>
	[XmlType("RollbackItemLfCycStatesInfo")]
	public class RollbackItemLifeCycleStatesInfo
	{
		[XmlArray("ItemArray")] public ItemRevision[] m_itemRevisions;
		[XmlElement("Restrictions")] public ProductRestrictions m_restrictions;

		public RollbackItemLifeCycleStatesInfo()
		{
		}

		public RollbackItemLifeCycleStatesInfo(Connectivity.Product.Objects.RollbackItemLifeCycleStatesInfo info)
		{
			if (info == null)
				throw new XmlSerializeException(typeof(Connectivity.Product.Objects.RollbackItemLifeCycleStatesInfo));
			m_itemRevisions = ItemRevision.ToArray(info.ItemRevisions);
			m_restrictions = new ProductRestrictions(info.Restrictions);
		}
	}
}
