using System;
using System.Collections;
using System.Xml.Serialization;

using Connectivity.Product.Objects;

namespace Connectivity.Web.Services.Objects.v16
{
	/// <summary>
	/// An XML serializable version of a ItemFileLink object.
	/// </summary>
	[XmlType("ItemFileAssoc")]
	public class ItemFileLink
	{
	    #region Public Fields
		[XmlAttribute(AttributeName = "ParItemId")]
		public long m_parentItemIteration;

		[XmlAttribute(AttributeName = "CldFileId")]
		public long m_childFileIteration;

		[XmlAttribute(AttributeName = "FileName")]
		public string m_fileName;

		[XmlAttribute(AttributeName = "CldFileVerNum")]
		public int m_fileIterationNumber;

		/// <summary>
		/// XmlSerializer writes the enum member name, so renaming an ItemFileLinkType member
		/// changes the wire value.
		/// </summary>
		[XmlAttribute(AttributeName = "Typ")]
		public ItemFileLinkType m_type;
		[XmlAttribute(AttributeName = "Cloaked")]
		public bool m_cloaked;

		#endregion Public Fields
		#region Constructors

        /// <summary>
		/// Default Constructor.
		/// </summary>
		public ItemFileLink() {}

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="ifl">An existing object.</param>
		public ItemFileLink(Connectivity.Product.Objects.ItemFileLink ifl)
		{
			m_parentItemIteration = ifl.ParentItemIteration;
			m_childFileIteration = ifl.ChildFileIteration;
			m_fileName = ifl.FileName;
			// The DAL IterationNumber is sent as CldFileVerNum.
			m_fileIterationNumber = ifl.IterationNumber;
			m_type = (ItemFileLinkType)ifl.Type;
		    m_cloaked = ifl.Cloaked;
        }
		#endregion Constructors

		#region Conversion functions

        /// <summary>
        /// Used by the mapping tools to generate a wrapper class able to serialize itself.
        /// </summary>
        /// <returns>The wrapper class.</returns>
        public static ItemFileLink[] ToArray(ArrayList links)
        {
            // Each list element must be a DAL ItemFileLink, or the cast throws. Order and length
            // are kept.
            ItemFileLink[] wrapArray = new ItemFileLink[links.Count];
            for (int i = 0; i < wrapArray.Length; i++)
                wrapArray[i] = new ItemFileLink((Connectivity.Product.Objects.ItemFileLink)links[i]);
            return wrapArray;
        }

		#endregion Conversion
	}
}
