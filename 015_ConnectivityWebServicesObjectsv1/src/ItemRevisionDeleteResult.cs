/*
 * Reports one deleted item revision as XML attributes and is built from the server ItemRevision,
 * singly or from an ArrayList of them.
 */
using System.Collections;
using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects.v16
{
	/// <summary>
	/// One item version deleted by a purge: its item, iteration, version and revision numbers.
	/// </summary>
	[XmlType("ItemRevDelResult")]
	public class ItemRevisionDeleteResult
	{
		[XmlAttribute("MasterId")] public long m_itemMasterId;
		/// <summary>
		/// Id carries the iteration id and VerNum the iteration number, while MasterId is the
		/// item's own id.
		/// </summary>
		[XmlAttribute("Id")] public long m_itemIterationId;
		[XmlAttribute("VerNum")] public long m_iterationNumber;
		[XmlAttribute("RevNum")] public string m_revisionNumber;

		public ItemRevisionDeleteResult()
		{
		}

		public ItemRevisionDeleteResult(Connectivity.Product.Objects.ItemRevision deleted)
		{
			if (deleted == null)
				throw new XmlSerializeException(typeof(Connectivity.Product.Objects.ItemRevision));
			m_itemMasterId = deleted.ItemId;
			m_itemIterationId = deleted.ItemIterationId;
			m_iterationNumber = deleted.IterationNumber;
			m_revisionNumber = deleted.RevisionNumber;
		}

		public static ItemRevisionDeleteResult[] ToArray(ArrayList deleted)
		{
			// Null gives null but an empty list gives an empty array. Each element is cast to
			// ItemRevision, so an element of any other type throws InvalidCastException.
			if (deleted == null)
				return null;
			ItemRevisionDeleteResult[] arr = new ItemRevisionDeleteResult[deleted.Count];
			for (int i = 0; i < deleted.Count; i++)
				arr[i] = new ItemRevisionDeleteResult((Connectivity.Product.Objects.ItemRevision)deleted[i]);
			return arr;
		}
	}
}
