using System;
using System.Collections;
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
	/// Object representing BOM Reference Designator Attribute as defined by VaultPro Currency Classes.
	/// </summary>
	[XmlType("BOMRefDesigAttr")]
	public class BOMReferenceDesignatorAttribute
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public BOMReferenceDesignatorAttribute()
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public BOMReferenceDesignatorAttribute(long referenceDesignatorAttributeId, long referenceDesignatorId, long propId, string val)
		{
			m_id = referenceDesignatorAttributeId;
			m_refDesignatorId = referenceDesignatorId;
			m_propertyId = propId;
			m_value = val;
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public BOMReferenceDesignatorAttribute(Connectivity.ContentSourceProperties.Currency.BOMReferenceDesignatorAttribute srvobj)
		{
			Set(srvobj);
		}

		/// <summary>
		/// Sets the object to the given server object
		/// </summary>
		/// <param name="srvobj"></param>
		public void Set(Connectivity.ContentSourceProperties.Currency.BOMReferenceDesignatorAttribute srvobj)
		{
			// A null server object is rejected with an exception rather than leaving the fields at
			// their -1 defaults, so a web object built from a server object always carries its
			// values.
			if (srvobj == null)
			{
				throw (new XmlSerializeException(typeof(Connectivity.ContentSourceProperties.Currency.BOMReferenceDesignatorAttribute)));
			}

			m_id = srvobj.ReferenceDesignatorAttributeId;
			m_refDesignatorId = srvobj.ReferenceDesignatorId;
			m_propertyId = srvobj.PropertyId;
			m_value = srvobj.Value;
		}

		/// <summary>
		/// Populates an array of web service objects
		/// from an array of server-side objects
		/// </summary>
		/// <param name="srvobjs"></param>
		/// <returns></returns>
		public static BOMReferenceDesignatorAttribute[] ToArray(Connectivity.ContentSourceProperties.Currency.BOMReferenceDesignatorAttribute[] srvobjs)
		{
			// Null is returned, not an empty array, when the input is null or has no elements, so
			// callers must check for null even after passing a non-empty-looking reference.
			BOMReferenceDesignatorAttribute[] webobjs = null;

			if ((srvobjs != null) && (srvobjs.Length > 0))
			{
				int arraySize = srvobjs.Length;
				webobjs = new BOMReferenceDesignatorAttribute[arraySize];

				for (int i = 0; i < arraySize; i++)
				{
					// No null check here: a null element reaches Set, which throws, so one null
					// entry fails the whole conversion.
					webobjs[i] = new BOMReferenceDesignatorAttribute(srvobjs[i]);
				}
			}
			return webobjs;
		}

		/// <summary>
		/// Populates an array of BOMReferenceDesignatorAttribute objects
		/// from an array of BP service objects
		/// </summary>
		/// <param name="webobjs"></param>
		/// <returns></returns>
		public static Connectivity.ContentSourceProperties.Currency.BOMReferenceDesignatorAttribute[] ToArray(BOMReferenceDesignatorAttribute[] webobjs)
		{
			Connectivity.ContentSourceProperties.Currency.BOMReferenceDesignatorAttribute[] srvobjs = null;

			if ((webobjs != null) && (webobjs.Length > 0))
			{
				int arraySize = webobjs.Length;
				srvobjs = new Connectivity.ContentSourceProperties.Currency.BOMReferenceDesignatorAttribute[arraySize];

				for (int i = 0; i < arraySize; i++)
				{
					// A null web element leaves a null at the same index instead of throwing, so
					// the output keeps the input's length and positions.
					if (webobjs[i] != null)
					{
						srvobjs[i] = new Connectivity.ContentSourceProperties.Currency.BOMReferenceDesignatorAttribute(webobjs[i].Id, webobjs[i].ReferenceDesignatorId, webobjs[i].PropertyId, webobjs[i].Value);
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
		/// Property - ReferenceDesignatorId
		/// </summary>
		public long ReferenceDesignatorId
		{
			get { return m_refDesignatorId; }
		}

		/// <summary>
		/// Property - PropertyId
		/// </summary>
		public long PropertyId
		{
			get { return m_propertyId; }
		}

		/// <summary>
		/// Property - Value
		/// </summary>
		public string Value
		{
			get { return m_value; }
		}

		/// <summary>
		/// XmlSerializer can only write public fields and read-write properties; the public
		/// properties above are get-only, so these public fields carry the wire form under short
		/// attribute names.
		/// </summary>
		[XmlAttribute(AttributeName = "Val")]
		public string m_value;

		/// <summary>
		/// -1 marks an id that was never set, which is what a deserialized object holds when the
		/// attribute is absent.
		/// </summary>
		[XmlAttribute(AttributeName = "Id")]
		public long m_id = -1;

		[XmlAttribute(AttributeName = "RefId")]
		public long m_refDesignatorId = -1;

		[XmlAttribute(AttributeName = "PropId")]
		public long m_propertyId = -1;
	}


	/// <summary>
	/// Object representing BOM Component Attribute as defined by VaultPro Currency Classes.
	/// </summary>
	[XmlType("BOMCompAttr")]
	public class BOMComponentAttribute
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public BOMComponentAttribute()
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public BOMComponentAttribute(long id, long compId, long propertyId, string value)
		{
			m_id = id;
			m_compId = compId;
			m_propertyId = propertyId;
			m_value = value;
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public BOMComponentAttribute(Connectivity.ContentSourceProperties.Currency.BOMComponentAttribute srvobj)
		{
			Set(srvobj);
		}

		/// <summary>
		/// Sets the object to the given server object
		/// </summary>
		/// <param name="srvobj"></param>
		public void Set(Connectivity.ContentSourceProperties.Currency.BOMComponentAttribute srvobj)
		{
			// A null server object is rejected with an exception so the web object never stays
			// half-filled with its -1 defaults.
			if (srvobj == null)
			{
				throw (new XmlSerializeException(typeof(Connectivity.ContentSourceProperties.Currency.BOMComponentAttribute)));
			}

			m_id = srvobj.ComponentAttributeId;
			m_compId = srvobj.CompId;
			m_propertyId = srvobj.PropertyId;
			m_value = srvobj.Value;
		}

		/// <summary>
		/// Populates an array of web service objects
		/// from an array of server-side objects
		/// </summary>
		/// <param name="srvobjs"></param>
		/// <returns></returns>
		public static BOMComponentAttribute[] ToArray(Connectivity.ContentSourceProperties.Currency.BOMComponentAttribute[] srvobjs)
		{
			BOMComponentAttribute[] webobjs = null;

			// Null or empty input both give null, never an empty array.
			if ((srvobjs != null) && (srvobjs.Length > 0))
			{
				int arraySize = srvobjs.Length;
				webobjs = new BOMComponentAttribute[arraySize];

				for (int i = 0; i < arraySize; i++)
				{
					// A null server element throws from Set and aborts the whole array.
					webobjs[i] = new BOMComponentAttribute(srvobjs[i]);
				}
			}
			return webobjs;
		}

		/// <summary>
		/// Populates an array of BOMComponentAttribute objects
		/// from an array of BP service objects
		/// </summary>
		/// <param name="webobjs"></param>
		/// <returns></returns>
		public static Connectivity.ContentSourceProperties.Currency.BOMComponentAttribute[] ToArray(BOMComponentAttribute[] webobjs)
		{
			Connectivity.ContentSourceProperties.Currency.BOMComponentAttribute[] srvobjs = null;

			if ((webobjs != null) && (webobjs.Length > 0))
			{
				int arraySize = webobjs.Length;
				srvobjs = new Connectivity.ContentSourceProperties.Currency.BOMComponentAttribute[arraySize];

				for (int i = 0; i < arraySize; i++)
				{
					// Null web elements stay null at the same index; the array is not compacted.
					if (webobjs[i] != null)
					{
						srvobjs[i] = new Connectivity.ContentSourceProperties.Currency.BOMComponentAttribute(webobjs[i].Id, webobjs[i].CompId, webobjs[i].PropertyId, webobjs[i].Value);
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
		/// Property - CompId
		/// </summary>
		public long CompId
		{
			get { return m_compId; }
		}

		/// <summary>
		/// Property - PropertyId
		/// </summary>
		public long PropertyId
		{
			get { return m_propertyId; }
		}

		/// <summary>
		/// Property - Value
		/// </summary>
		public string Value
		{
			get { return m_value; }
		}

		/// <summary>
		/// Public fields are what XmlSerializer writes, since the matching properties have no
		/// setters; the short attribute names keep the payload compact.
		/// </summary>
		[XmlAttribute(AttributeName = "Val")]
		public string m_value;

		[XmlAttribute(AttributeName = "Id")]
		public long m_id = -1;

		[XmlAttribute(AttributeName = "CompId")]
		public long m_compId = -1;

		[XmlAttribute(AttributeName = "PropId")]
		public long m_propertyId = -1;
	}


#if DUPLICATE_OF_020 // 022's copy of a class 020 also defines: out of the build, 020's is built (see v18.props)
	/// <summary>
	/// Object representing BOM as defined by VaultPro Currency Classes.
	/// </summary>
	[XmlType("BOM")]
	public class BOM
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public BOM()
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public BOM(BOMComponent[] components, BOMInstance[] instances, BOMProperty[] properties, BOMComponentAttribute[] componentAttributes, BOMScheme[] schemes, BOMSchemeOccurrence[] schemeOccurrences, BOMReferenceDesignator[] referenceDesignators, BOMReferenceDesignatorAttribute[] referenceDesignatorAttributes, BOMComponentReferenceDesignator[] componentReferenceDesignators)
		{
			m_components = components;
			m_instances = instances;
			m_properties = properties;
			m_componentAttributes = componentAttributes;
			m_schemes = schemes;
			m_schemeOccurrences = schemeOccurrences;
			m_referenceDesignators = referenceDesignators;
			m_referenceDesignatorAttributes = referenceDesignatorAttributes;
			m_componentReferenceDesignators = componentReferenceDesignators;
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public BOM(Connectivity.ContentSourceProperties.Currency.BOM srvobj)
		{
			// Each server collection is converted by its element type's ToArray, so an empty or
			// null server collection becomes null here, not an empty array.
			Set(srvobj);
		}

		/// <summary>
		/// Sets the object to the given server object
		/// </summary>
		/// <param name="srvobj"></param>
		public void Set(Connectivity.ContentSourceProperties.Currency.BOM srvobj)
		{
			// A null server BOM throws instead of producing a BOM whose arrays are all null.
			if (srvobj == null)
			{
				throw (new XmlSerializeException(typeof(Connectivity.ContentSourceProperties.Currency.BOM)));
			}

			m_components = BOMComponent.ToArray(srvobj.Components);
			m_instances = BOMInstance.ToArray(srvobj.Instances);
			m_properties = BOMProperty.ToArray(srvobj.Properties);
			m_componentAttributes = BOMComponentAttribute.ToArray(srvobj.ComponentAttributes);
			m_schemes = BOMScheme.ToArray(srvobj.Schemes);
			m_schemeOccurrences = BOMSchemeOccurrence.ToArray(srvobj.SchemeOccurrences);
			m_referenceDesignators = BOMReferenceDesignator.ToArray(srvobj.ReferenceDesignators);
			m_referenceDesignatorAttributes = BOMReferenceDesignatorAttribute.ToArray(srvobj.ReferenceDesignatorAttributes);
			m_componentReferenceDesignators = BOMComponentReferenceDesignator.ToArray(srvobj.ComponentReferenceDesignators);
		}

		/// <summary>
		/// Converts the BOM object to a Server Side BOM object
		/// </summary>
		/// <returns></returns>
		public ContentSourceProperties.Currency.BOM ToServerBOM()
		{
			// The argument order must match the server BOM constructor's parameter order; several
			// arrays share no type, but a swap between any two of the same type would compile
			// silently.
			return new ContentSourceProperties.Currency.BOM(BOMComponent.ToArray(m_components),
                                             BOMInstance.ToArray(m_instances),
                                             BOMProperty.ToArray(m_properties),
											 BOMComponentAttribute.ToArray(m_componentAttributes),
                                             BOMScheme.ToArray(m_schemes),
                                             BOMSchemeOccurrence.ToArray(m_schemeOccurrences),
											 BOMReferenceDesignator.ToArray(m_referenceDesignators),
											 BOMReferenceDesignatorAttribute.ToArray(m_referenceDesignatorAttributes),													 
											 BOMComponentReferenceDesignator.ToArray(m_componentReferenceDesignators));

		}

		/// <summary>
		/// Property - Components
		/// </summary>
		public BOMComponent[] Components
		{
			get { return m_components; }
		}

		/// <summary>
		/// Property - Instances
		/// </summary>
		public BOMInstance[] Instances
		{
			get { return m_instances; }
		}

		/// <summary>
		/// Property - Properties
		/// </summary>
		public BOMProperty[] Properties
		{
			get { return m_properties; }
		}

		/// <summary>
		/// Property - Component Attributes
		/// </summary>
		public BOMComponentAttribute[] ComponentAttributes
		{
			get { return m_componentAttributes; }
		}

		/// <summary>
		/// Property - Schemes
		/// </summary>
		public BOMScheme[] Schemes
		{
			get { return m_schemes; }
		}

		/// <summary>
		/// Property - SchemeOccurrences
		/// </summary>
		public BOMSchemeOccurrence[] SchemeOccurrences
		{
			get { return m_schemeOccurrences; }
		}

		/// <summary>
		/// Property - ComponentReferenceDesignators
		/// </summary>
		public BOMComponentReferenceDesignator[] ComponentReferenceDesignators
		{
			get { return m_componentReferenceDesignators; }
		}

		/// <summary>
		/// Property - ReferenceDesignators
		/// </summary>
		public BOMReferenceDesignator[] ReferenceDesignators
		{
			get { return m_referenceDesignators; }
		}

		/// <summary>
		/// Property - ReferenceDesignatorAttributes
		/// </summary>
		public BOMReferenceDesignatorAttribute[] ReferenceDesignatorAttributes
		{
			get { return m_referenceDesignatorAttributes; }
		}

		/// <summary>
		/// Populates an array of BOM Web Servce objects
		/// </summary>
		public static void SetArray(out BOM[] bomArr, ArrayList bomArrList)
		{
			bomArr = null;
			// ArrayList.ToArray(Type) throws an InvalidCastException if any element is not a
			// server BOM, and a null list throws before the empty check is reached.
			Connectivity.ContentSourceProperties.Currency.BOM[] bomServers = (Connectivity.ContentSourceProperties.Currency.BOM[]) bomArrList.ToArray(typeof(Connectivity.ContentSourceProperties.Currency.BOM));
            
			// An empty list leaves bomArr null rather than an empty array.
			if (bomServers.Length > 0)
			{
				bomArr = new BOM[bomServers.Length];
				for (int i = 0; i < bomServers.Length; i++)
				{
					// Null entries are kept as nulls so the output indexes line up with the input
					// list.
					if (bomServers[i] == null)
						bomArr[i] = null;
					else
						bomArr[i] = new BOM(bomServers[i]);
				}
			}
		}


		/// <summary>
		/// Each array is written as a wrapper element with short child names, for example CompArray
		/// containing Comp items; renaming them changes the wire format clients read.
		/// </summary>
		[XmlArray(ElementName = "CompArray")]
		[XmlArrayItem(ElementName = "Comp")]
		public BOMComponent[] m_components;

		[XmlArray(ElementName = "InstArray")]
		[XmlArrayItem(ElementName = "Inst")]
		public BOMInstance[] m_instances;

		[XmlArray(ElementName = "PropArray")]
		[XmlArrayItem(ElementName = "Prop")]
		public BOMProperty[] m_properties;

		[XmlArray(ElementName = "CompAttrArray")]
		[XmlArrayItem(ElementName = "CompAttr")]
		public BOMComponentAttribute[] m_componentAttributes;

		[XmlArray(ElementName = "SchmArray")]
		[XmlArrayItem(ElementName = "Schm")]
		public BOMScheme[] m_schemes;

		[XmlArray(ElementName = "SchmOccArray")]
		[XmlArrayItem(ElementName = "SchmOcc")]
		public BOMSchemeOccurrence[] m_schemeOccurrences;

		[XmlArray(ElementName = "RefDsgArray")]
		[XmlArrayItem(ElementName = "RefDsg")]
		public BOMReferenceDesignator[] m_referenceDesignators;

		[XmlArray(ElementName = "RefDsgAttrArray")]
		[XmlArrayItem(ElementName = "RefDsgAttr")]
		public BOMReferenceDesignatorAttribute[] m_referenceDesignatorAttributes;

		[XmlArray(ElementName = "CompRefDsgArray")]
		[XmlArrayItem(ElementName = "CompRefDsg")]
		public BOMComponentReferenceDesignator[] m_componentReferenceDesignators;
	}
#endif

}
