/*
 * Carries one bill-of-materials link, made of a parent id, a child id, quantities and a structure
 * override, as an XML-serializable object, and converts it to and from the Currency-namespace
 * BOMInstance. Server objects come in through the copying constructor or Set, which copy the ids
 * and quantities and translate the nested override enum member by member. The two static ToArray
 * methods convert whole arrays in either direction. Public fields hold the data under short XML
 * attribute names, and the read-only properties expose the same values for the conversion back to
 * the server type.
 */
using System . Xml . Serialization ;
using Connectivity . ContentSourceProperties . Currency ;
using Connectivity . Web . Services . Objects ;

namespace Connectivity . Web . Services . Objects . v17
{
	[ XmlType ("BOMInst") ]
	public class BOMInstance
	{
		/// <summary>
		/// Set and ToArray match each member to the Currency enum by name, never by numeric value;
		/// Default is -1, so it is not the zero value of this type.
		/// </summary>
		public enum BOMStructureOverrideEnum
		{
			Default = -1,
			Normal = 0,
			Purchased = 1,
			Inseperable = 2,
			Phantom = 3,
			Reference = 4,
			DynamicPhantom = 5,
		}

		/// <summary>
		/// XmlSerializer needs a parameterless constructor to create the object before it fills the
		/// fields from attributes; until then the fields keep their initializers (-1, or Normal for
		/// the override).
		/// </summary>
		public BOMInstance ( )
		{ }

		/// <summary>
		/// Stores each value as given, without checks, so negative ids or quantities pass through
		/// unchanged.
		/// </summary>
		public BOMInstance ( long id , long parentId , long childId , BOMStructureOverrideEnum bomStructureOverride , int quantity , double quantityOverride )
		{
			m_id = id ;
			m_parentId = parentId ;
			m_childId = childId ;
			m_bomStructureOverride = bomStructureOverride ;
			m_quantity = quantity ;
			m_quantityOverride = quantityOverride ;
		}

		/// <summary>
		/// Delegates to Set, so a null argument throws XmlSerializeException from this constructor.
		/// </summary>
		public BOMInstance ( Connectivity . ContentSourceProperties . Currency . BOMInstance srvobj )
		{
			Set ( srvobj ) ;
		}

		/// <summary>
		/// Overwrites all six fields from the server object. The override is mapped by member name,
		/// and a value outside the seven known names falls back to Default (-1). A null argument
		/// throws instead of leaving the fields untouched.
		/// </summary>
		public void Set ( Connectivity . ContentSourceProperties . Currency . BOMInstance srvobj )
		{
			if ( !object . ReferenceEquals ( srvobj , null ) )
			{
				m_id = srvobj . InstanceId ;
				m_parentId = srvobj . ParentId ;
				m_childId = srvobj . ChildId ;
				m_quantity = srvobj . Quantity ;
				m_quantityOverride = srvobj . QuantityOverride ;
				Connectivity . ContentSourceProperties . Currency . BOMInstance . BOMStructureOverrideEnum srvEnum = srvobj . BOMStructureOverride ;
				switch ( srvEnum )
				{
				case Connectivity . ContentSourceProperties . Currency . BOMInstance . BOMStructureOverrideEnum . Default :
					m_bomStructureOverride = BOMInstance . BOMStructureOverrideEnum . Default ;
					break ;
				case Connectivity . ContentSourceProperties . Currency . BOMInstance . BOMStructureOverrideEnum . Normal :
					m_bomStructureOverride = BOMInstance . BOMStructureOverrideEnum . Normal ;
					break ;
				case Connectivity . ContentSourceProperties . Currency . BOMInstance . BOMStructureOverrideEnum . Purchased :
					m_bomStructureOverride = BOMInstance . BOMStructureOverrideEnum . Purchased ;
					break ;
				case Connectivity . ContentSourceProperties . Currency . BOMInstance . BOMStructureOverrideEnum . Inseperable :
					m_bomStructureOverride = BOMInstance . BOMStructureOverrideEnum . Inseperable ;
					break ;
				case Connectivity . ContentSourceProperties . Currency . BOMInstance . BOMStructureOverrideEnum . Phantom :
					m_bomStructureOverride = BOMInstance . BOMStructureOverrideEnum . Phantom ;
					break ;
				case Connectivity . ContentSourceProperties . Currency . BOMInstance . BOMStructureOverrideEnum . Reference :
					m_bomStructureOverride = BOMInstance . BOMStructureOverrideEnum . Reference ;
					break ;
				case Connectivity . ContentSourceProperties . Currency . BOMInstance . BOMStructureOverrideEnum . DynamicPhantom :
					m_bomStructureOverride = BOMInstance . BOMStructureOverrideEnum . DynamicPhantom ;
					break ;
				default :
					m_bomStructureOverride = BOMInstance . BOMStructureOverrideEnum . Default ;
					break ;
				}
			}
			else
			{
				throw ( new Connectivity . Web . Services . Objects . XmlSerializeException ( typeof ( Connectivity . ContentSourceProperties . Currency . BOMInstance ) ) ) ;
			}
		}

		/// <summary>
		/// Returns null, not an empty array, for null or zero-length input; a 3-element input gives
		/// 3 new objects in the same order. A null element throws through the constructor's call to
		/// Set.
		/// </summary>
		public static BOMInstance [ ] ToArray ( Connectivity . ContentSourceProperties . Currency . BOMInstance [ ] srvobjs )
		{
			BOMInstance [ ] webObjs = null ;
			if ( ( srvobjs != null ) && ( srvobjs . Length > 0 ) )
			{
				int length = srvobjs . Length ;
				webObjs = new BOMInstance [ length ] ;
				for ( int i = 0 ; i < length ; i ++ )
				{
					webObjs [ i ] = new BOMInstance ( srvobjs [ i ] ) ;
				}
			}
			return ( webObjs ) ;
		}

		/// <summary>
		/// Builds each result through the server type's six-argument constructor, passing values in
		/// the same order as this class's constructor. Null or empty input gives null. Unlike the
		/// other ToArray, a null element leaves a null slot at the same index instead of throwing.
		/// </summary>
		public static Connectivity . ContentSourceProperties . Currency . BOMInstance [ ] ToArray ( BOMInstance [ ] webobjs )
		{
			Connectivity . ContentSourceProperties . Currency . BOMInstance [ ] results = null ;
			if ( ( webobjs != null ) && ( webobjs . Length > 0 ) )
			{
				int length = webobjs . Length ;
				results = new Connectivity . ContentSourceProperties . Currency . BOMInstance [ length ] ;
				for ( int i = 0 ; i < length ; i ++ )
				{
					if ( webobjs [ i ] != null )
					{
						// Starts at Default, so a value with no matching case, such as an integer
						// cast into the enum, still converts to Default.
						Connectivity . ContentSourceProperties . Currency . BOMInstance . BOMStructureOverrideEnum mEnum = Connectivity . ContentSourceProperties . Currency . BOMInstance . BOMStructureOverrideEnum . Default ;
						switch ( webobjs [ i ] . BOMStructureOverride )
						{
						case BOMInstance . BOMStructureOverrideEnum . Default :
							mEnum = Connectivity . ContentSourceProperties . Currency . BOMInstance . BOMStructureOverrideEnum . Default ;
							break ;
						case BOMInstance . BOMStructureOverrideEnum . Normal :
							mEnum = Connectivity . ContentSourceProperties . Currency . BOMInstance . BOMStructureOverrideEnum . Normal ;
							break ;
						case BOMInstance . BOMStructureOverrideEnum . Inseperable :
							mEnum = Connectivity . ContentSourceProperties . Currency . BOMInstance . BOMStructureOverrideEnum . Inseperable ;
							break ;
						case BOMInstance . BOMStructureOverrideEnum . Purchased :
							mEnum = Connectivity . ContentSourceProperties . Currency . BOMInstance . BOMStructureOverrideEnum . Purchased ;
							break ;
						case BOMInstance . BOMStructureOverrideEnum . Phantom :
							mEnum = Connectivity . ContentSourceProperties . Currency . BOMInstance . BOMStructureOverrideEnum . Phantom ;
							break ;
						case BOMInstance . BOMStructureOverrideEnum . Reference :
							mEnum = Connectivity . ContentSourceProperties . Currency . BOMInstance . BOMStructureOverrideEnum . Reference ;
							break ;
						case BOMInstance . BOMStructureOverrideEnum . DynamicPhantom :
							mEnum = Connectivity . ContentSourceProperties . Currency . BOMInstance . BOMStructureOverrideEnum . DynamicPhantom ;
							break ;
						}
						results [ i ] = new Connectivity . ContentSourceProperties . Currency . BOMInstance ( webobjs [ i ] . Id , webobjs [ i ] . ParentId , webobjs [ i ] . ChildId , mEnum , webobjs [ i ] . Quantity , webobjs [ i ] . QuantityOverride ) ;
					}
				}
			}
			return ( results ) ;
		}

		/// <summary>
		/// XmlSerializer writes these public fields, not the get-only properties, under shortened
		/// attribute names; renaming a field leaves the XML unchanged, but editing an AttributeName
		/// changes it.
		/// </summary>
		[ XmlAttribute ( AttributeName = "Id" ) ]
		public long m_id = - 1 ;

		[ XmlAttribute ( AttributeName = "ParId" ) ]
		public long m_parentId = - 1 ;

		[ XmlAttribute ( AttributeName = "CldId" ) ]
		public long m_childId = - 1 ;

		/// <summary>
		/// Has no initializer, so a new object holds 0, which is Normal rather than Default.
		/// </summary>
		[ XmlAttribute ( AttributeName = "BOMStructOverde" ) ]
		public BOMStructureOverrideEnum m_bomStructureOverride ;

		/// <summary>
		/// Both quantity fields start at -1 until a constructor or Set assigns them; the override
		/// is a double while the quantity is an int.
		/// </summary>
		[ XmlAttribute ( AttributeName = "Quant" ) ]
		public int m_quantity = - 1 ;

		[ XmlAttribute ( AttributeName = "QuantOverde" ) ]
		public double m_quantityOverride = - 1 ;

		/// <summary>
		/// These read-only wrappers are what the array conversion reads; they have no setters, so
		/// XmlSerializer skips them.
		/// </summary>
		public long Id
		{
			get
			{
				return ( m_id ) ;
			}
		}

		public long ParentId
		{
			get
			{
				return ( m_parentId ) ;
			}
		}

		public long ChildId
		{
			get
			{
				return ( m_childId ) ;
			}
		}

		public BOMStructureOverrideEnum BOMStructureOverride
		{
			get
			{
				return ( m_bomStructureOverride ) ;
			}
		}

		public int Quantity
		{
			get
			{
				return ( m_quantity ) ;
			}
		}

		public double QuantityOverride
		{
			get
			{
				return ( m_quantityOverride ) ;
			}
		}
	}
}
