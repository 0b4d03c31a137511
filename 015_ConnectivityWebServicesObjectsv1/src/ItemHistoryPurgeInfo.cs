/*
 * Pairs an item master id with an iteration count, serialized under the ItemVerCount type with a
 * VerCount attribute, and maps an ArrayList of server records to an array of these.
 */
using System.Collections;
using System.Xml.Serialization;
using Connectivity.Core.Objects;

namespace Connectivity.Web.Services.Objects.v16
{
	[XmlType("ItemVerCount")]
	public class ItemHistoryPurgeInfo
	{
		[XmlAttribute(AttributeName = "ItemMasterId")]
		public long m_itemMasterId;

		[XmlAttribute(AttributeName = "VerCount")]
		public long m_iterationCount;

		public ItemHistoryPurgeInfo()
		{
		}

		public ItemHistoryPurgeInfo(Connectivity.Product.Objects.ItemHistoryPurgeInfo itemHistoryPurgeInfo)
		{
			this.m_itemMasterId = itemHistoryPurgeInfo.ItemMasterId;
			this.m_iterationCount = itemHistoryPurgeInfo.IterationCount;
		}

		public static ItemHistoryPurgeInfo[] ToArray(ArrayList itemHistoryPurgeList)
		{
			// The list must not be null, since its Count is read directly. An empty list yields an
			// empty array, and each element must be the server ItemHistoryPurgeInfo type.
			ItemHistoryPurgeInfo[] result = new ItemHistoryPurgeInfo[itemHistoryPurgeList.Count];
			for (int i = 0; i < itemHistoryPurgeList.Count; i++)
			{
				result[i] = new ItemHistoryPurgeInfo((Connectivity.Product.Objects.ItemHistoryPurgeInfo)(itemHistoryPurgeList[i]));
			}

			return result;
		}

	}
}
