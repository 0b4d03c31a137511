/*
 * Converts server released-revision info into a web result. The result holds a flag for whether a
 * currently effective revision exists, plus one ReleasedItem per server item carrying its
 * iteration id, release date and revision name.
 */
using System;
using System.Xml.Serialization;
using Connectivity.Product.Objects;

namespace Connectivity.Web.Services.Objects.v16
{
	[XmlType("ReleasedItems")]
	public class ReleasedItems
	{
		[XmlAttribute(AttributeName = "HasCurEffRev")]
		public bool m_hasCurrentlyEffectiveRevision;
		
		/// <summary>
		/// XmlElement on an array writes each item as its own repeated ReleasedItemArray element,
		/// with no wrapping element.
		/// </summary>
		[XmlElement(ElementName = "ReleasedItemArray")]
		public ReleasedItem[] m_items;

		public ReleasedItems()
		{
		}

		public ReleasedItems(ReleasedRevisionsInfo info)
		{
			m_hasCurrentlyEffectiveRevision = info.HasCurrentlyEffectiveRevision;
			// info.Items must not be null. The array is sized to match it and filled in the same
			// order.
			m_items = new ReleasedItem[info.Items.Length];

			for (int i=0; i<info.Items.Length; i++)
			{
				m_items[i] = new ReleasedItem(info.Items[i]);
			}
		}
	}

	[XmlType("ReleasedItem")]
	public class ReleasedItem
	{
		[XmlAttribute(AttributeName = "ItemId")]
		public long m_itemIterationId;

		[XmlAttribute(AttributeName = "Date")]
		public DateTime m_date;

		[XmlAttribute(AttributeName = "RevNum")]
		public string m_revisionName;


		public ReleasedItem()
		{
		}

		public ReleasedItem(ReleasedRevisionsInfoItem item)
		{
			m_itemIterationId = item.ItemIterationId;
			m_date = item.Date;
			m_revisionName = item.RevisionName;
		}
	}
}
