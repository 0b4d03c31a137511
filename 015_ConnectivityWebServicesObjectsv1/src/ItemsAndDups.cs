using System.Xml.Serialization;

using Connectivity.Product.Objects;

namespace Connectivity.Web.Services.Objects.v16
{
	/// <summary>
	/// An XML serializable version of a ItemsAndDups object.
	/// </summary>
	[XmlType("ItemsAndDups")]
	public class ItemsAndDups
	{
	    #region Public Fields
		[XmlElement(ElementName = "DupArray")]
		public ItemDuplicate[] m_duplicates;
		[XmlElement(ElementName = "ItemArray")]
		public ItemRevision[] m_itemRevisions;
	    #endregion Public Fields

		#region Constructors

        /// <summary>
        /// Default Constructor.
        /// </summary>
		public ItemsAndDups() {}

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="idr">An existing object.</param>
		public ItemsAndDups(Connectivity.Product.Objects.ItemDuplicateResults idr)
		{
			// Both lists are converted independently. A null Duplicates list throws in
			// ItemDuplicate.ToArray.
			m_duplicates = ItemDuplicate.ToArray(idr.Duplicates);
			m_itemRevisions = ItemRevision.ToArray(idr.ItemRevisions);
		}

		#endregion Constructors
	}
}
