/*
 * Converts BOM instance records between the server Currency type and an XML-serializable web type
 * holding an id, parent and child ids, an integer quantity, a double quantity override and a
 * structure-override enum. Set copies a server object's fields and maps its enum case by case. The
 * two ToArray overloads convert whole arrays in each direction, and the constructors either call
 * Set or assign fields directly. XmlSerializer reads and writes the public m_ fields under short
 * attribute names, because the properties are get-only.
 */
using System;
using System.Xml.Serialization;
using Connectivity.ContentSourceProperties;
using Connectivity.Platform;
using Connectivity.VaultContent;
using Connectivity.ContentSourceProperties.Currency;
using Connectivity.Core.Objects;
using Connectivity.Services;

namespace Connectivity.Web.Services.Objects.v18
{
	/// <summary>
	/// Object representing BOM Instance as defined by VaultPro Currency Classes.
	/// </summary>
	[XmlType("BOMInst")]
	public class BOMInstance
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public BOMInstance()
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public BOMInstance(long id, long parentId, long childId, BOMStructureOverrideEnum bomStructureOverride, int quantity, double quantityOverride)
		{
			// Values are stored exactly as given, with no range checks, so negative ids or
			// quantities pass through unchanged.
			m_id = id;
			m_parentId = parentId;
			m_childId = childId;
			m_bomStructureOverride = bomStructureOverride;
			m_quantity = quantity;
			m_quantityOverride = quantityOverride;
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public BOMInstance(Connectivity.ContentSourceProperties.Currency.BOMInstance srvobj)
		{
			Set(srvobj);
		}

		/// <summary>
		/// Sets the object to the given server object
		/// </summary>
		public void Set(Connectivity.ContentSourceProperties.Currency.BOMInstance srvobj)
		{
			// A null server object throws instead of leaving a web object that still holds its -1
			// defaults.
			if (srvobj == null)
			{
				throw (new XmlSerializeException(typeof(Connectivity.ContentSourceProperties.Currency.BOMInstance)));
			}

			m_id = srvobj.InstanceId;
			m_parentId = srvobj.ParentId;
			m_childId = srvobj.ChildId;
			m_quantity = srvobj.Quantity;
			m_quantityOverride = srvobj.QuantityOverride;

			// The server and web enums are distinct types, so each member is matched by name.
			// Because of this, the two types do not need to share numeric values. For example,
			// server Phantom becomes web Phantom.
			Connectivity.ContentSourceProperties.Currency.BOMInstance.BOMStructureOverrideEnum bomInstanceBomStructureOverrideEnum = srvobj.BOMStructureOverride;
			switch (bomInstanceBomStructureOverrideEnum)
			{
				case Connectivity.ContentSourceProperties.Currency.BOMInstance.BOMStructureOverrideEnum.Default:
						m_bomStructureOverride = BOMStructureOverrideEnum.Default;
						break;
				case Connectivity.ContentSourceProperties.Currency.BOMInstance.BOMStructureOverrideEnum.Normal:
						m_bomStructureOverride = BOMStructureOverrideEnum.Normal;
						break;
				case Connectivity.ContentSourceProperties.Currency.BOMInstance.BOMStructureOverrideEnum.Purchased:
						m_bomStructureOverride = BOMStructureOverrideEnum.Purchased;
						break;
				case Connectivity.ContentSourceProperties.Currency.BOMInstance.BOMStructureOverrideEnum.Inseperable:
						m_bomStructureOverride = BOMStructureOverrideEnum.Inseperable;
						break;
				case Connectivity.ContentSourceProperties.Currency.BOMInstance.BOMStructureOverrideEnum.Phantom:
						m_bomStructureOverride = BOMStructureOverrideEnum.Phantom;
						break;
				case Connectivity.ContentSourceProperties.Currency.BOMInstance.BOMStructureOverrideEnum.Reference:
						m_bomStructureOverride = BOMStructureOverrideEnum.Reference;
						break;
				case Connectivity.ContentSourceProperties.Currency.BOMInstance.BOMStructureOverrideEnum.DynamicPhantom:
						m_bomStructureOverride = BOMStructureOverrideEnum.DynamicPhantom;
						break;
				// Any server value outside the seven named members falls back to Default.
				default:
						m_bomStructureOverride = BOMStructureOverrideEnum.Default;
						break;
			}								  
		}

		/// <summary>
		/// Populates an array of web service objects
		/// from an array of server-side objects
		/// </summary>
		public static BOMInstance[] ToArray(Connectivity.ContentSourceProperties.Currency.BOMInstance[] srvobjs)
		{
			BOMInstance[] webobjs = null;

			// Both null and empty input give null, never an empty array, so callers must check for
			// null.
			if ((srvobjs != null) && (srvobjs.Length > 0))
			{
				int arraySize = srvobjs.Length;
				webobjs = new BOMInstance[arraySize];

				for (int i = 0; i < arraySize; i++)
				{
					// There is no null check here: a null server element reaches Set, which
					// throws, so one null entry aborts the whole conversion.
					webobjs[i] = new BOMInstance(srvobjs[i]);
				}
			}
			return webobjs;
		}

		/// <summary>
		/// Populates an array of BOMInstance objects
		/// from an array of BP service objects
		/// </summary>
		public static Connectivity.ContentSourceProperties.Currency.BOMInstance[] ToArray(BOMInstance[] webobjs)
		{
			Connectivity.ContentSourceProperties.Currency.BOMInstance[] srvobjs = null;

			if ((webobjs != null) && (webobjs.Length > 0))
			{
				int arraySize = webobjs.Length;
				srvobjs = new Connectivity.ContentSourceProperties.Currency.BOMInstance[arraySize];

				for (int i = 0; i < arraySize; i++)
				{
					// A null web element leaves null at the same index, so the output keeps the
					// input's length and positions.
					if (webobjs[i] != null)
					{
						// The value starts at Default and the switch below has no default branch.
						// A web value outside the seven named members, such as
						// (BOMStructureOverrideEnum)9, therefore leaves Default.
						Connectivity.ContentSourceProperties.Currency.BOMInstance.BOMStructureOverrideEnum bomInstanceBomStructureOverrideEnum = Connectivity.ContentSourceProperties.Currency.BOMInstance.BOMStructureOverrideEnum.Default;
						switch (webobjs[i].BOMStructureOverride)
						{
							case BOMStructureOverrideEnum.Default :
								bomInstanceBomStructureOverrideEnum = Connectivity.ContentSourceProperties.Currency.BOMInstance.BOMStructureOverrideEnum.Default;
								break;
							case BOMStructureOverrideEnum.Normal :
								bomInstanceBomStructureOverrideEnum = Connectivity.ContentSourceProperties.Currency.BOMInstance.BOMStructureOverrideEnum.Normal;
								break;
							case BOMStructureOverrideEnum.Inseperable :
								bomInstanceBomStructureOverrideEnum = Connectivity.ContentSourceProperties.Currency.BOMInstance.BOMStructureOverrideEnum.Inseperable;
								break;
							case BOMStructureOverrideEnum.Purchased :
								bomInstanceBomStructureOverrideEnum = Connectivity.ContentSourceProperties.Currency.BOMInstance.BOMStructureOverrideEnum.Purchased;
								break;
							case BOMStructureOverrideEnum.Phantom :
								bomInstanceBomStructureOverrideEnum = Connectivity.ContentSourceProperties.Currency.BOMInstance.BOMStructureOverrideEnum.Phantom;
								break;
							case BOMStructureOverrideEnum.Reference :
								bomInstanceBomStructureOverrideEnum = Connectivity.ContentSourceProperties.Currency.BOMInstance.BOMStructureOverrideEnum.Reference;
								break;
							case BOMStructureOverrideEnum.DynamicPhantom :
								bomInstanceBomStructureOverrideEnum = Connectivity.ContentSourceProperties.Currency.BOMInstance.BOMStructureOverrideEnum.DynamicPhantom;
								break;
						}

						// The arguments must follow the server constructor's order. ParentId and
						// ChildId are both long, so swapping them would compile silently.
						srvobjs[i] = new Connectivity.ContentSourceProperties.Currency.BOMInstance(webobjs[i].Id, webobjs[i].ParentId, webobjs[i].ChildId,
							bomInstanceBomStructureOverrideEnum, webobjs[i].Quantity, webobjs[i].QuantityOverride);
					}
				}
			}

			return srvobjs;
		}

		/// <summary>
		/// Property - Id
		/// </summary>
		public long Id
		{
			get { return m_id; }
		}

		/// <summary>
		/// Property - ParentId
		/// </summary>
		public long ParentId
		{
			get { return m_parentId; }
		}

		/// <summary>
		/// Property - ChildId
		/// </summary>
		public long ChildId
		{
			get { return m_childId; }
		}

		/// <summary>
		/// Property - BOMStructureOverride
		/// </summary>
		public BOMStructureOverrideEnum BOMStructureOverride
		{
			get { return m_bomStructureOverride; }
		}

		/// <summary>
		/// Property - Quantity
		/// </summary>
		public int Quantity
		{
			get { return m_quantity; }
		}

		/// <summary>
		/// Property - QuantityOverride
		/// </summary>
		public double QuantityOverride
		{
			get { return m_quantityOverride; }
		}

		/// <summary>
		/// Defines the strucure type to be used for this BOM Instance.  See: BOM structure
		/// </summary>
		public enum BOMStructureOverrideEnum
		{
			/// <summary>
			/// XmlSerializer writes enum attributes by member name, not by number, so renaming a
			/// member changes the wire text that clients read. The numbers matter only where code
			/// casts the enum.
			/// </summary>
			Default = -1,
			Normal = 0,
			Purchased = 1,
			Inseperable = 2,
			Phantom = 3,
			Reference = 4,
			DynamicPhantom = 5
		}

		/// <summary>
		/// This field has no initializer, so a default-constructed object, or a deserialized one
		/// without this attribute, holds 0, which is Normal rather than Default.
		/// </summary>
		[XmlAttribute(AttributeName = "BOMStructOverde")]
		public BOMStructureOverrideEnum m_bomStructureOverride;

		/// <summary>
		/// A value of -1 marks an id that was never set, whether from the parameterless constructor
		/// or from an absent attribute on deserialization.
		/// </summary>
		[XmlAttribute(AttributeName = "Id")]
		public long m_id = -1;

		[XmlAttribute(AttributeName = "ParId")]
		public long m_parentId = -1;

		[XmlAttribute(AttributeName = "CldId")]
		public long m_childId = -1;

		/// <summary>
		/// Quantity is an int while the override is a double, so fractional quantities can travel
		/// only in the override. Both default to -1.
		/// </summary>
		[XmlAttribute(AttributeName = "Quant")]
		public int m_quantity = -1;

		[XmlAttribute(AttributeName = "QuantOverde")]
		public double m_quantityOverride = -1;
	}
}
