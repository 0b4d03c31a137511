using System.Xml.Serialization;

using Connectivity.Product.Objects;

namespace Connectivity.Web.Services.Objects.v16
{
	/// <summary>
	/// An XML serializable version of the PinnedAttachment object.
	/// </summary>
	[XmlType("Attmt")]
	public class PinnedAttachment
	{
	    #region Public Fields
		/// <summary>
		/// The DAL IterationID is sent as FileId.
		/// </summary>
		[XmlAttribute(AttributeName = "FileId")]
		public long m_fileId;

		/// <summary>
		/// Defaults to true, so an Attmt element without Pin deserializes as pinned, and FromArray
		/// passes that value on.
		/// </summary>
		[XmlAttribute(AttributeName = "Pin")]
		public bool m_pinned = true;
		#endregion Public Fields
		#region Constructors

        /// <summary>
		/// Default Constructor.
		/// </summary>
		public PinnedAttachment() {}

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="pinnedAttachment">An existing object.</param>
		public PinnedAttachment(Connectivity.Product.Objects.PinnedAttachment pinnedAttachment)
		{
			// A null source throws XmlSerializeException naming the DAL type.
			if (pinnedAttachment == null)
			{
				throw new XmlSerializeException(typeof(Connectivity.Product.Objects.PinnedAttachment));
			}

			m_fileId = pinnedAttachment.IterationID;
			m_pinned = pinnedAttachment.Pinned;
		}

		#endregion Constructors

		#region Conversion functions

        /// <summary>
        /// Used by the mapping tools to generate a wrapper class able to serialize itself.
        /// </summary>
        /// <param name="paIn">List of objects</param>
        /// <returns>The wrapper class array.</returns>
        public static PinnedAttachment[] ToArray(Connectivity.Product.Objects.PinnedAttachment[] paIn)
        {
            // Null in gives null out. A null element throws in the constructor.
            if (paIn == null)
                return null;

            PinnedAttachment[] wrapArray = new PinnedAttachment[paIn.Length];
            for (int i = 0; i < paIn.Length; i++)
                wrapArray[i] = new PinnedAttachment(paIn[i]);
            return wrapArray;
        }

        /// <summary>
        /// Used by the mapping tools to unwrap classes.
        /// </summary>
        /// <param name="itemArray">The wrapped class objects.</param>
        /// <returns>The unwrapped array objects.</returns>
		public static Connectivity.Product.Objects.PinnedAttachment[] FromArray(PinnedAttachment[] itemArray)
		{
			// Requires a non-null array. Each element is rebuilt from the file id and the pin flag
			// only.
			Connectivity.Product.Objects.PinnedAttachment[] pinnedAttachments = 
				new Connectivity.Product.Objects.PinnedAttachment[itemArray.Length];
			for(int i = 0; i < itemArray.Length; i++) 
			{
                pinnedAttachments[i] = new Connectivity.Product.Objects.PinnedAttachment(
                    itemArray[i].m_fileId,
                    itemArray[i].m_pinned);
			}
			return pinnedAttachments;
		}
		#endregion Conversion functions
	}
}
