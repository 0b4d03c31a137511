using System;
using System.Xml.Serialization;

using Connectivity.Product.Objects;

namespace Connectivity.Web.Services.Objects.v16
{
	/// <summary>
	/// An XML serializable version of an ItemIterationAttachment object.
	/// </summary>
	[XmlType("ItemAttmt")]
	public class ItemIterationAttachment
	{
	    #region Public Fields
		/// <summary>
		/// The DAL ItemIterationId is sent as ItemId.
		/// </summary>
		[XmlAttribute(AttributeName = "ItemId")]
		public Int64 m_itemId;

		[XmlElement(ElementName = "AttmtArray")]
		public PinnedAttachment[] m_attachments;
		#endregion Public Fields
		#region Constructors

        /// <summary>
        /// Default Constructor.
        /// </summary>
        public ItemIterationAttachment() {}

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="itemAttmt">An existing object.</param>
        public ItemIterationAttachment(Connectivity.Product.Objects.ItemIterationAttachment itemAttmt)
		{
			if (itemAttmt == null)
			{
				throw new XmlSerializeException(typeof(Connectivity.Product.Objects.ItemIterationAttachment));
			}

			m_itemId = itemAttmt.ItemIterationId;
			// A null Attachments array leaves m_attachments null, so no AttmtArray elements are
			// written.
			m_attachments = PinnedAttachment.ToArray(itemAttmt.Attachments);
		}
		#endregion Constructors
		#region Conversion functions

        /// <summary>
        /// Used by the mapping tools to generate a wrapper class able to serialize itself.
        /// </summary>
        /// <param name="itemAttmtIn">A list of objects.</param>
        /// <returns>The wrapper class.</returns>
        public static ItemIterationAttachment[] ToArray(Connectivity.Product.Objects.ItemIterationAttachment[] itemAttmtIn)
        {
            // Null in gives null out. A null element throws XmlSerializeException.
            if (itemAttmtIn == null)
                return null;

            ItemIterationAttachment[] wrapArray = new ItemIterationAttachment[itemAttmtIn.Length];
            for (int i = 0; i < itemAttmtIn.Length; i++)
                wrapArray[i] = new ItemIterationAttachment(itemAttmtIn[i]);
            return wrapArray;
        }
		#endregion Conversion functions
	}
}
