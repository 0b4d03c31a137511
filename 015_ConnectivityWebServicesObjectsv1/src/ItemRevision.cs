/*
 * Serializable form of an item revision together with its current iteration. It holds revision and
 * master ids, item number, type, title, detail, iteration id and number, lifecycle state, units,
 * effectivity range, numbering scheme and BOM structure. The product-layer constructor copies the
 * values, and the two ToArray overloads convert lists or arrays of product objects with it.
 * FromArray rebuilds product objects from deserialized ones. Every conversion in both directions
 * returns null for null input.
 */
using System;
using System.Collections;
using System.Xml.Serialization;

using Connectivity.Product.Objects;

namespace Connectivity.Web.Services.Objects.v16
{
	/// <summary>
	/// An XML serializable version of an ItemRevision object.
	/// </summary>
	[XmlType("Item")]
	public class ItemRevision
	{
	    #region Public Fields
        [XmlAttribute(AttributeName = "RevId")]
		public long m_id;
		[XmlAttribute(AttributeName = "RevNum")]
		public string m_revisionNumber;
		[XmlAttribute(AttributeName = "LastModUserName")]
		public string m_lastModifiedUserName;
		[XmlAttribute(AttributeName = "LastModUserId")]
		public long m_lastModifiedUserId;
		/// <summary>
		/// The DateTime fields start at DateTime.MinValue, the same as default(DateTime). As value
		/// types, their attributes are always written, even when unset.
		/// </summary>
		[XmlAttribute(AttributeName = "LastModDate")]
		public DateTime m_lastModifiedDate = DateTime.MinValue;

		[XmlAttribute(AttributeName = "MasterId")]
		public long m_masterId;
		[XmlAttribute(AttributeName = "ItemNum")]
		public string m_itemNumber;
		/// <summary>
		/// The product Class is narrowed to int on the way in and widened back to long in
		/// FromArray, so a value such as 5 round-trips as 5L. Only values that fit in an int are
		/// kept intact.
		/// </summary>
		[XmlAttribute(AttributeName = "ItemTypId")]
		public int m_class;

		[XmlAttribute(AttributeName = "Title")]
		public string m_title;
		[XmlAttribute(AttributeName = "Detail")]
		public string m_detail;

		/// <summary>
		/// The XML attribute "Id" holds the iteration id, while the revision's own id goes out as
		/// "RevId". Readers of the XML must not confuse the two.
		/// </summary>
		[XmlAttribute(AttributeName = "Id")]
		public long m_iterationId;
		/// <summary>
		/// This is stored as a long but cast to int in FromArray, so iteration numbers must stay
		/// within int range to round-trip.
		/// </summary>
		[XmlAttribute(AttributeName = "VerNum")]
		public long m_iterationNumber;

		[XmlAttribute(AttributeName = "Comm")]
		public string m_comment;
		[XmlAttribute(AttributeName = "Units")]
		public string m_units;
		[XmlAttribute(AttributeName = "LfCycStateId")]
		public long m_lifeCycleState;
		[XmlAttribute(AttributeName = "UnitId")]
		public long m_unitId;
		[XmlAttribute(AttributeName = "EffStart")]
		public DateTime m_itemEffectivityStart = DateTime.MinValue;
		[XmlAttribute(AttributeName = "EffEnd")]
		public DateTime m_itemEffectivityEnd = DateTime.MinValue;
		[XmlAttribute(AttributeName = "NumSchmId")]
		public long m_numberingSchemeID;
		[XmlAttribute(AttributeName = "CadBOMStructId")]
		public long m_bomStructureID;
		[XmlAttribute(AttributeName = "ControlledByChangeOrder")]
		public bool m_controlledByChangeOrder;
		[XmlAttribute(AttributeName = "IsCloaked")]
		public bool m_IsCloaked;

        // These are the bit flags for the partial update fields
        public enum UpdateEnum
        {
            Secondary = 1,
            Attachments = 2,
            UDPs = 4
        }

        #endregion Public Fields

		#region Constructors

        /// <summary>
        /// Default Constructor.
        /// </summary>
        public ItemRevision()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="itemRev">Item Revision</param>
		public ItemRevision(Connectivity.Product.Objects.ItemRevision itemRev)
		{
			// A null revision throws XmlSerializeException naming the product type. Both ToArray
			// overloads let that exception propagate when an element is null.
			if (itemRev == null)
			{
				throw new XmlSerializeException(typeof(Connectivity.Product.Objects.ItemRevision));
			}

			m_id = itemRev.Id;
			m_revisionNumber = itemRev.RevisionNumber;
			m_lastModifiedUserName = itemRev.LastModifiedUserName;
			m_lastModifiedUserId = itemRev.LastModifiedUserId;
			m_lastModifiedDate = itemRev.LastModifiedDate;
			// The product ItemId becomes the "MasterId" attribute. m_id takes the revision Id
			// instead.
			m_masterId = itemRev.ItemId;
			m_itemNumber = itemRev.ItemNumber;
			m_class = (int) itemRev.Class;
			m_title = itemRev.Title;
			m_detail = itemRev.Detail;
			m_iterationId = itemRev.ItemIterationId;
			m_iterationNumber = itemRev.IterationNumber;
			m_comment = itemRev.Comment;
			m_units = itemRev.Units;
			m_lifeCycleState = itemRev.LifeCycleState;
			m_unitId = itemRev.UnitId;
			m_numberingSchemeID = itemRev.NumberingSchemeID;
			m_bomStructureID = itemRev.BOMStructureID;
			m_controlledByChangeOrder = itemRev.ControlledByChangeOrder;
			m_itemEffectivityStart = itemRev.ItemEffectivityStart;
			m_itemEffectivityEnd = itemRev.ItemEffectivityEnd;

		}
		#endregion Constructors

		#region Conversion functions

        /// <summary>
        ///  Convert a list of DAL objects to an XML Compatible array.
        /// </summary>
        /// <param name="itemRevs">The DAL objects.</param>
		public static ItemRevision[] ToArray(ArrayList itemRevs)
		{
			// A null list maps to null, matching the array overload and FromArray.
			if (itemRevs == null)
				return null;

			ItemRevision[] itemRevisionArray = new ItemRevision[itemRevs.Count];
			for(int i = 0; i < itemRevs.Count; i++) 
			{
				// Each element is cast to the product ItemRevision, so the list must hold only
				// that type; any other raises InvalidCastException.
				itemRevisionArray[i] = new ItemRevision((Connectivity.Product.Objects.ItemRevision)itemRevs[i]);
			}
			return itemRevisionArray;
		}

        /// <summary>
        /// Convert a DAL friendly array to an XML Compatible array.
        /// </summary>
        /// <param name="itemRevs">The DAL objects.</param>
		public static ItemRevision[] ToArray(Connectivity.Product.Objects.ItemRevision[] itemRevs)
		{
			if (itemRevs == null)
				return null;
	
			ItemRevision[] wsRev = new ItemRevision[itemRevs.Length];
			for(int i = 0; i < itemRevs.Length; i++) 
			{
				wsRev[i] = new ItemRevision(itemRevs[i]);
			}
			return wsRev;
		}

        /// <summary>
        /// Convert an XML Compatible array to a DAL friendly array.
        /// </summary>
        /// <param name="itemArray">The xml friendly objects.</param>
		public static Connectivity.Product.Objects.ItemRevision[] FromArray(ItemRevision[] itemArray)
		{
			if(itemArray == null)
				return null;

			Connectivity.Product.Objects.ItemRevision[] itemRevisions = new Connectivity.Product.Objects.ItemRevision[itemArray.Length];
			for(int i = 0; i < itemArray.Length; i++) 
			{
				// Arguments are positional and must match the product constructor's parameter
				// order. Any reordering there silently swaps values of the same type, such as the
				// several long ids.
				itemRevisions[i] = new Connectivity.Product.Objects.ItemRevision(
                    itemArray[i].m_id,
                    itemArray[i].m_revisionNumber,
                    itemArray[i].m_lastModifiedUserName,
                    itemArray[i].m_lastModifiedUserId,
                    itemArray[i].m_lastModifiedDate,
                    itemArray[i].m_masterId,
                    itemArray[i].m_itemNumber,
                    (long) itemArray[i].m_class,
                    itemArray[i].m_title,
                    itemArray[i].m_detail,
                    itemArray[i].m_iterationId,
                    (int) itemArray[i].m_iterationNumber,
                    itemArray[i].m_comment,
                    itemArray[i].m_units,
                    itemArray[i].m_lifeCycleState,
                    itemArray[i].m_unitId,
                    itemArray[i].m_numberingSchemeID,
                    itemArray[i].m_bomStructureID,
                    itemArray[i].m_controlledByChangeOrder,
                    itemArray[i].m_itemEffectivityStart,
                    itemArray[i].m_itemEffectivityEnd);
			}
			return itemRevisions;
		}

		#endregion
	}
} 
