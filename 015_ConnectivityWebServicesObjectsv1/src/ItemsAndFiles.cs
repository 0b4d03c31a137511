/*
 * Packs the result of an operation on items and files into serializable arrays. These are the
 * affected revisions, revision statuses, item-to-item and item-to-file links, root node ids,
 * non-WIP update ids and BOM occurrences. The constructor converts each product-layer collection,
 * either through the matching ToArray helper or by unboxing each ArrayList element into a
 * primitive array.
 */
using System.Xml.Serialization;

using Connectivity.Product.Objects;

namespace Connectivity.Web.Services.Objects.v16
{
	/// <summary>
	/// An XML serializable version of the ItemsAndFiles object.
	/// </summary>
	[XmlType("ItemsAndFiles")]
	public class ItemsAndFiles
	{
	    #region Public Fields
		[XmlElement(ElementName = "ItemRevArray")]
		public ItemRevision[] m_affectedItemRevisions;
		[XmlElement(ElementName = "StatusArray")]
		public int[] m_revisionStatus;
		[XmlElement(ElementName = "ItemAssocArray")]
		public ItemIterationDependency[] m_itemIterationDependencies;
		[XmlElement(ElementName = "FileAssocArray")]
		public ItemFileLink[] m_itemFileLinks;
		[XmlElement(ElementName = "RootArray")]
		public long[] m_rootNodes;
		[XmlElement(ElementName = "NonWIPUpdateArray")]
		public long[] m_nonWIPUpdates;
		[XmlElement(ElementName = "ItemBomOccArray")]
		public ItemBomOccurrence[] m_itemBomOccurrences;
        #endregion Public Fields

		#region Constructors

        /// <summary>
		/// Default Constructor.
		/// </summary>
		public ItemsAndFiles() {}

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="iafs">An existing object.</param>
		public ItemsAndFiles(Connectivity.Product.Objects.ItemsAndFiles iafs)
		{
			m_affectedItemRevisions = ItemRevision.ToArray(iafs.AffectedItemRevisions);
			// Unboxing with (int) requires each boxed status to be an int. A boxed long, for
			// example, would raise InvalidCastException.
			m_revisionStatus = new int[iafs.RevisionStatus.Count];
			for (int i = 0; i < m_revisionStatus.Length; i++)
				m_revisionStatus[i] = (int)iafs.RevisionStatus[i];

			m_itemIterationDependencies = ItemIterationDependency.ToArray(iafs.ItemIterationDependencies);
			// The BOMLinks collection feeds the file-link array, and ItemFileLink.ToArray casts
			// each element to the product ItemFileLink.
			m_itemFileLinks = ItemFileLink.ToArray(iafs.BOMLinks);
			// Root node and non-WIP update entries must be boxed longs, because unboxing a boxed
			// int to long throws.
			m_rootNodes = new long[iafs.RootNodes.Count];
			for (int i = 0; i < m_rootNodes.Length; i++)
				m_rootNodes[i] = (long)iafs.RootNodes[i];
			m_nonWIPUpdates = new long[iafs.NonWIPUpdates.Count];
			for (int i = 0; i < m_nonWIPUpdates.Length; i++)
				m_nonWIPUpdates[i] = (long)iafs.NonWIPUpdates[i];
			m_itemBomOccurrences = ItemBomOccurrence.ToArray(iafs.ItemBomOccurrences);
		}

		#endregion Constructors
	}
}
