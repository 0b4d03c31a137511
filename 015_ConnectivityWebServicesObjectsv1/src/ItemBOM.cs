/*
 * Carries a bill of materials in XML-serializable form. It holds item revisions, the parent–child
 * dependency links between item iterations, a reference-designator availability flag and,
 * optionally, BOM occurrences. The list-based constructors reject null lists before converting
 * each one with its element class's ToArray. The last constructor copies from an existing
 * BOMLinksAndRevisions object. Which fields end up set depends on the constructor used.
 */
using System.Collections;
using System.Xml.Serialization;

using Connectivity.Product.Objects;

namespace Connectivity.Web.Services.Objects.v16
{
	/// <summary>
	/// An XML serializable version of a BOMLinksAndRevisions object.
	/// </summary>
	[XmlType("ItemBOM")]
	public class ItemBOM
	{
	    #region Public Fields
        [XmlElement(ElementName = "ItemRevArray")]
		public ItemRevision[] m_itemRevisions;
		[XmlElement(ElementName = "ItemAssocArray")]
		public ItemIterationDependency[] m_itemIterationDependencys;
		[XmlElement(ElementName = "RefDesAvailable")]
		public bool m_referenceDesignatorsAvailable;
		/// <summary>
		/// Only the occurrence-list constructor and the BOMLinksAndRevisions constructor assign
		/// this array. The other two constructors leave it null, so no OccurArray elements are
		/// written.
		/// </summary>
		[XmlElement(ElementName = "OccurArray")]
		public ItemBomOccurrence[] m_itemBomOccurrenceArray;
	    #endregion Public Fields

		#region Constructors

        /// <summary>
		/// Default Constructor.
		/// </summary>
		public ItemBOM() {}

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="revs">Item Revisions</param>
        /// <param name="bomLinks">Item Iteration Dependencies</param>
		public ItemBOM(ArrayList revs, ArrayList bomLinks)
		{
			// The list-based constructors check bomLinks before revs, so when both are null the
			// exception names ItemIterationDependency.
			if (bomLinks == null)
			{
				throw new XmlSerializeException(typeof(Connectivity.Product.Objects.ItemIterationDependency));
			}

			if (revs == null)
			{
				throw new XmlSerializeException(typeof(Connectivity.Product.Objects.ItemRevision));
			}

			m_itemIterationDependencys = ItemIterationDependency.ToArray(bomLinks);
			m_itemRevisions = ItemRevision.ToArray(revs);

			// Setting false here matches the bool default. Callers that know designators exist
			// must use the three-argument overload instead.
			m_referenceDesignatorsAvailable = false;
			
		}

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="revs">Item Revisions</param>
        /// <param name="bomLinks">Item Iteration Dependencies</param>
        /// <param name="referenceDesignatorsAvailable">Reference Designators Available Status</param>
		public ItemBOM(ArrayList revs, ArrayList bomLinks, bool referenceDesignatorsAvailable)
		{
			if (bomLinks == null)
			{
				throw new XmlSerializeException(typeof(Connectivity.Product.Objects.ItemIterationDependency));
			}

			if (revs == null)
			{
				throw new XmlSerializeException(typeof(Connectivity.Product.Objects.ItemRevision));
			}

			m_itemIterationDependencys = ItemIterationDependency.ToArray(bomLinks);
			m_itemRevisions = ItemRevision.ToArray(revs);

			m_referenceDesignatorsAvailable = referenceDesignatorsAvailable;
		}

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="revs">Item Revisions</param>
        /// <param name="bomLinks">Item Iteration Dependencies</param>
        /// <param name="bomOccurrences">Bom Occurrences</param>
       public ItemBOM(ArrayList revs, ArrayList bomLinks, ArrayList bomOccurrences)
       {
            if (bomLinks == null)
            {
                throw new XmlSerializeException(typeof(Connectivity.Product.Objects.ItemIterationDependency));
            }

            if (revs == null)
            {
                throw new XmlSerializeException(typeof(Connectivity.Product.Objects.ItemRevision));
            }

            // Occurrences are required in this overload. It does not assign
            // m_referenceDesignatorsAvailable, so the flag stays false.
            if (bomOccurrences == null)
            {
                throw new XmlSerializeException(typeof(Connectivity.Product.Objects.ItemBomOccurrence));
            }

            m_itemIterationDependencys = ItemIterationDependency.ToArray(bomLinks);
            m_itemRevisions = ItemRevision.ToArray(revs);

            m_itemBomOccurrenceArray = ItemBomOccurrence.ToArray(bomOccurrences);
       }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="bomLinks">An existing object.</param>
		public ItemBOM(Connectivity.Product.Objects.BOMLinksAndRevisions bomLinks)
		{
			// Unlike the list-based constructors, nothing here checks for null. Both
			// ItemRevision.ToArray overloads return null for null input, so a null revision
			// collection leaves m_itemRevisions null rather than throwing.
			m_itemRevisions = ItemRevision.ToArray(bomLinks.ItemRevisions);
			m_itemIterationDependencys = ItemIterationDependency.ToArray(bomLinks.ItemIterationDependencies);
			m_referenceDesignatorsAvailable = bomLinks.ReferenceDesignatorsAvailable;
            m_itemBomOccurrenceArray = ItemBomOccurrence.ToArray(bomLinks.Occurrences);
		}

		#endregion Constructors
	}
}
