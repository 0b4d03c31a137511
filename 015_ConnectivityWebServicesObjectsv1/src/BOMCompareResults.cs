/*
 * Converts the product layer's BOM comparison result into a form XmlSerializer can write. It holds
 * an ItemBOM with the revisions and dependency links, plus arrays of property differences and
 * occurrence differences. One constructor builds it from four separate ArrayLists, passing each
 * one through the ToArray helper of its element class. Another copies an existing product-layer
 * results object element by element. The parameterless constructor lets XmlSerializer create an
 * instance and then fill the public fields.
 */
using System.Collections;
using System.Xml.Serialization;

using Connectivity.Product.Objects;

namespace Connectivity.Web.Services.Objects.v16
{
	/// <summary>
	/// An XML serializable version of a BOMCompareResults object.
	/// </summary>
	[XmlType("ItemBOMAndDiff")]
	public class BOMCompareResults
	{
	    #region Public Fields
        [XmlElement(ElementName = "ItemBOM")]
		public ItemBOM m_bomLinksAndRevisions;
		[XmlElement(ElementName = "DiffArray")]
		public BOMCompareDifference[] m_differences;
		[XmlElement(ElementName = "BOMOccDiffArray")]
		public BOMCompareOccDifference[] m_occDifferences;
        #endregion Public Fields

		#region Constructors

        /// <summary>
		/// Default Constructor.
		/// </summary>
		public BOMCompareResults() {}

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="revs">Item Revisions</param>
        /// <param name="bomLinks">Item Iteration Dependencies</param>
        /// <param name="bomDiffs">BOM Compare Differences</param>
        /// <param name="bomOccDiffs">BOM Compare Occurrence Differences</param>
		public BOMCompareResults(ArrayList revs, ArrayList bomLinks, ArrayList bomDiffs, ArrayList bomOccDiffs)
		{
			// All four null checks run before any field is assigned, so a missing list throws
			// XmlSerializeException naming that list's element type and no field is set. bomLinks
			// is checked first.
			if (bomLinks == null)
			{
				throw new XmlSerializeException(typeof(Connectivity.Product.Objects.ItemIterationDependency));
			}

			if (revs == null)
			{
				throw new XmlSerializeException(typeof(Connectivity.Product.Objects.ItemRevision));
			}

			if (bomDiffs == null)
			{
				throw new XmlSerializeException(typeof(Connectivity.Product.Objects.BOMCompareDifference));
			}

			if (bomOccDiffs == null)
			{
				throw new XmlSerializeException(typeof(Connectivity.Product.Objects.BOMCompareOccDifference));
			}

			// ItemBOM's two-list constructor does its own null checks again and sets reference
			// designators available to false.
			m_bomLinksAndRevisions = new ItemBOM(revs, bomLinks);
			// Each element is cast to the product-layer difference type, so a list holding any
			// other type raises InvalidCastException.
			m_differences = BOMCompareDifference.ToArray(bomDiffs);
			m_occDifferences = BOMCompareOccDifference.ToArray(bomOccDiffs);
		}

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="results">An existing object.</param>
		public BOMCompareResults(Connectivity.Product.Objects.BOMCompareResults results)
		{
			m_bomLinksAndRevisions = new ItemBOM(results.BomLinksAndRevisions);
			m_differences = new BOMCompareDifference[results.Differences.Length];
			for (int i = 0; i < m_differences.Length; i++)
				m_differences[i] = new BOMCompareDifference(results.Differences[i]);
            // Here a null or empty occurrence list leaves m_occDifferences null, while the
            // list-based constructor always builds an array. With the XmlElement mapping, neither
            // case writes any BOMOccDiffArray elements.
            if (results.OccurenceDifferences != null && results.OccurenceDifferences.Length > 0)
            {
                m_occDifferences = new BOMCompareOccDifference[results.OccurenceDifferences.Length];
                for (int i = 0; i < m_occDifferences.Length; i++)
                    m_occDifferences[i] = new BOMCompareOccDifference(results.OccurenceDifferences[i]);
            }
		}
		#endregion Constructors
	}
}
