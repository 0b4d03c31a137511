using System.Collections;
using System.Xml.Serialization;

using Connectivity.Product.Objects;

namespace Connectivity.Web.Services.Objects.v16
{
	/// <summary>
	/// An XML serializable version of an ItemDuplicate object.
	/// </summary>
	[XmlType("ItemDup")]
	public class ItemDuplicate
	{
	    #region Public Fields
        /// <summary>
        /// ItemID and the duplicate ids are written as elements. Each duplicate id becomes its own
        /// DupItemIdArray element.
        /// </summary>
        [XmlElement(ElementName = "ItemID")]
		public long m_id;
		[XmlElement(ElementName = "DupItemIdArray")]
		public long[] m_duplicatesIDs;
	    #endregion Public Fields

		#region Constructors

        /// <summary>
        /// Default Constructor.
        /// </summary>
		public ItemDuplicate() {}

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="id">An existing object.</param>
		public ItemDuplicate(Connectivity.Product.Objects.ItemDuplicate id)
		{
			m_id = id.Id;
			// Each DuplicateIDs entry must be a boxed long. A boxed int throws
			// InvalidCastException on unboxing.
			m_duplicatesIDs = new long[id.DuplicateIDs.Count];
			for (int i = 0; i < m_duplicatesIDs.Length; i++)
				m_duplicatesIDs[i] = (long)id.DuplicateIDs[i];
		}
		#endregion Constructors

		#region Conversion functions

        /// <summary>
        /// Used by the mapping tools to generate a wrapper class able to serialize itself.
        /// </summary>
        /// <returns>The wrapper class.</returns>
        public static ItemDuplicate[] ToArray(ArrayList itemDups)
        {
            // One wrapper per list element, in order. Each element must be a DAL ItemDuplicate.
            ItemDuplicate[] wrapArray = new ItemDuplicate[itemDups.Count];
            for (int i = 0; i < wrapArray.Length; i++)
                wrapArray[i] = new ItemDuplicate((Connectivity.Product.Objects.ItemDuplicate)itemDups[i]);
            return wrapArray;
        }
        #endregion Conversion functions
	}
}
