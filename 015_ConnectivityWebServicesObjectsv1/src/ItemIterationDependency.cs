/*
 * Serializable form of one BOM link between a parent and a child item. It carries version and
 * master ids for both ends, usage quantity with its unit, BOM order and flags, all as XML
 * attributes. The product-layer constructor copies every field. Two ToArray overloads convert an
 * ArrayList or a typed array to this form, and FromArray rebuilds product-layer objects from
 * deserialized ones. A round trip keeps the twelve mapped fields.
 */
using System.Collections;
using System.Xml.Serialization;

using Connectivity.Product.Objects;

namespace Connectivity.Web.Services.Objects.v16
{
	/// <summary>
	/// An XML serializable version of an ItemIterationDependency object.
	/// </summary>
	[XmlType("ItemAssoc")]
	public class ItemIterationDependency
	{
	    #region Public Fields

		[XmlAttribute(AttributeName = "Id")]
		public long m_id;

		[XmlAttribute(AttributeName = "ParItemID")]
		public long m_parentItemVersion;

		[XmlAttribute(AttributeName = "ParItemMasterID")]
		public long m_parentItemMaster;

		[XmlAttribute(AttributeName = "CldItemID")]
		public long m_childItemVersion;
		
		[XmlAttribute(AttributeName = "CldItemMasterID")]
		public long m_childItemMaster;
		
		[XmlAttribute(AttributeName = "CldItemUsage")]
		public double m_childItemUsage;

		[XmlAttribute(AttributeName = "Units")]
		public string m_units;
		
		[XmlAttribute(AttributeName = "UnitID")]
		public long m_unitID;
		
		[XmlAttribute(AttributeName = "BOMOrder")]
		public int m_bomOrder;
		
		[XmlAttribute(AttributeName = "CldHasCldren")]
		public bool m_childHasChildren;
		
		/// <summary>
		/// Starts as true, so an instance that XmlSerializer builds without an IsStatic attribute
		/// reads as static.
		/// </summary>
		[XmlAttribute(AttributeName = "IsStatic")]
		public bool m_isStatic = true;
		
		[XmlAttribute(AttributeName = "RefDesId")]
        public long m_refDesIterationID;

        #endregion Public Fields

		#region Constructors

        /// <summary>
        /// Default Constructor.
        /// </summary>
        public ItemIterationDependency()
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="itemIterationDependency">An existing object.</param>
		public ItemIterationDependency(Connectivity.Product.Objects.ItemIterationDependency itemIterationDependency)
		{
			// A null element throws XmlSerializeException naming the product type. That exception
			// propagates out of both ToArray overloads when a collection contains null.
			if (itemIterationDependency == null)
			{
				throw new XmlSerializeException(typeof(Connectivity.Product.Objects.ItemIterationDependency));
			}

			m_id = itemIterationDependency.Id;
			m_parentItemVersion = itemIterationDependency.ParentItemVersion;
			m_parentItemMaster = itemIterationDependency.ParentItemMaster;
			m_childItemVersion = itemIterationDependency.ChildItemVersion;
			m_childItemMaster = itemIterationDependency.ChildItemMaster;
			m_childItemUsage = itemIterationDependency.Usage;
			m_unitID = itemIterationDependency.UnitID;
			m_units = itemIterationDependency.Units;
			m_isStatic = itemIterationDependency.IsStatic;
			m_bomOrder = itemIterationDependency.BOMOrder;
			m_childHasChildren = itemIterationDependency.ChildHasChildren;
			m_refDesIterationID = itemIterationDependency.RefDesIterationID;
		}
		#endregion Constructors

		#region Conversion functions

        /// <summary>
        /// Used by the mapping tools to generate a wrapper class able to serialize itself.
        /// </summary>
        /// <returns>The wrapper class.</returns>
        public static ItemIterationDependency[] ToArray(ArrayList dependencies)
		{
			// Each element is cast to the product-layer type, so the list must hold only
			// ItemIterationDependency instances; any other type raises InvalidCastException.
			ItemIterationDependency[] iterArray = new ItemIterationDependency[dependencies.Count];
			for(int i = 0; i < dependencies.Count; i++) 
			{
				iterArray[i] = new ItemIterationDependency((Connectivity.Product.Objects.ItemIterationDependency)dependencies[i]);
			}
			return iterArray;
		}

        /// <summary>
        /// Used by the mapping tools to generate a wrapper class able to serialize itself.
        /// </summary>
        /// <returns>The wrapper class.</returns>
        public static ItemIterationDependency[] ToArray(Connectivity.Product.Objects.ItemIterationDependency[] dependencies)
        {
            // A null array maps to null rather than to an empty array, so callers such as ItemBOM
            // may hold a null m_itemIterationDependencys.
            if (dependencies == null)
                return null;

            ItemIterationDependency[] iterArray = new ItemIterationDependency[dependencies.Length];
            for (int i = 0; i < dependencies.Length; i++)
            {
                iterArray[i] = new ItemIterationDependency(dependencies[i]);
            }
            return iterArray;
        }

        /// <summary>
        /// Used by the mapping tools to unwrap the class.
        /// </summary>
        /// <param name="itemArray">The wrapped class.</param>
        /// <returns>Mapped object.</returns>
        public static Connectivity.Product.Objects.ItemIterationDependency[] FromArray(ItemIterationDependency[] itemArray)
		{
			// A null array, for example when no ItemAssoc elements were present on
			// deserialization, comes back as null.
			if(itemArray == null)
				return null;

			Connectivity.Product.Objects.ItemIterationDependency[] iterationDependencies = new Connectivity.Product.Objects.ItemIterationDependency[itemArray.Length];
			for(int i = 0; i < itemArray.Length; i++) 
			{
				// Arguments are positional and must follow the product constructor's parameter
				// order. Here unitID comes before units, the reverse of the field declarations.
				// The trailing 0L fills a parameter that has no field in this class, so whatever
				// it carries is not kept across serialization.
				iterationDependencies[i] = new Connectivity.Product.Objects.ItemIterationDependency(
					itemArray[i].m_id, 
					itemArray[i].m_parentItemVersion,
					itemArray[i].m_parentItemMaster,
					itemArray[i].m_childItemVersion,
					itemArray[i].m_childItemMaster,
					itemArray[i].m_childItemUsage,
					itemArray[i].m_unitID,
					itemArray[i].m_units,
					itemArray[i].m_isStatic,
					itemArray[i].m_bomOrder,
					itemArray[i].m_childHasChildren,
					itemArray[i].m_refDesIterationID,
                    0L);
			}
			return iterationDependencies;
		}
		#endregion
	}
}
