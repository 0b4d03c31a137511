using System.Collections;
using System.Xml.Serialization;

using Connectivity.Product.Objects;

namespace Connectivity.Web.Services.Objects.v16
{
	/// <summary>
	/// An XML serializable version of a BOMCompareDifference object.
	/// </summary>
	[XmlType("ItemBOMCompareDiff")]
	public class BOMCompareDifference
	{
	    #region Public Fields
        /// <summary>
        /// Elements rather than attributes because Val1 and Val2 are typed object. XmlSerializer
        /// tags such values with xsi:type, and a runtime type it was not told about fails at
        /// serialization.
        /// </summary>
        [XmlElement(ElementName = "ItemIterDepID")]
		public long m_itemIterationDependencyId;
		[XmlElement(ElementName = "PropDefId")]
		public long m_propertyDefID;
		[XmlElement(ElementName = "Val1")]
		public object m_primaryValue;
		[XmlElement(ElementName = "Val2")]
		public object m_secondaryValue;
	    #endregion Public Fields

		#region Constructors

        /// <summary>
		/// Default Constructor.
		/// </summary>
		public BOMCompareDifference()
		{

		}

        /// <summary>
        /// Constructor 
        /// </summary>
        /// <param name="diff">An existing object.</param>
		public BOMCompareDifference(Connectivity.Product.Objects.BOMCompareDifference diff)
		{
			// A null source throws XmlSerializeException naming the DAL type.
			if (diff == null)
			{
				throw new XmlSerializeException(typeof(Connectivity.Product.Objects.BOMCompareDifference));
			}

			m_itemIterationDependencyId = diff.ItemIterationDependencyId;
			m_propertyDefID = diff.PropertyDefID;
			m_primaryValue = diff.PrimaryValue;
			m_secondaryValue = diff.SecondaryValue;

		}
		#endregion Constructors

		#region Conversion functions

        /// <summary>
        /// Used by the mapping tools to generate a wrapper class able to serialize itself.
        /// </summary>
        /// <returns>The wrapper class.</returns>
        public static BOMCompareDifference[] ToArray(ArrayList diffs)
        {
            // One wrapper per list element, in order. Each element must be a DAL
            // BOMCompareDifference, or the cast throws.
            BOMCompareDifference[] wrapArray = new BOMCompareDifference[diffs.Count];
            for (int i = 0; i < wrapArray.Length; i++)
                wrapArray[i] = new BOMCompareDifference((Connectivity.Product.Objects.BOMCompareDifference)diffs[i]);
            return wrapArray;
        }

		#endregion

	}
}
