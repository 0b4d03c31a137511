/*
 * Web-service wrappers for bill-of-materials data that XmlSerializer writes with short element and
 * attribute names. Each wrapper is filled from a server-side object of the same name through its
 * constructor or Set. It converts back through the static ToArray overloads or ToServerBOM. BOM
 * holds nine parallel arrays, and Set and ToServerBOM run every array through its element type's
 * ToArray pair. BOM.SetArray builds a web BOM array from an ArrayList of server BOMs.
 */
using System.Collections;
using System.Xml;
using System.Xml.Serialization;
using Connectivity.ContentSourceProperties.Currency;
using Connectivity.Web.Services.Objects;
using BOMComponentReferenceDesignator = Connectivity.Web.Services.Objects.v17.BOMComponentReferenceDesignator;

namespace Connectivity.Web.Services.Objects.v18
{
    /// <summary>
    /// Links a scheme to a parent and child pair with an item number. The public fields carry the
    /// XML attributes, and the read-only properties below serve code only.
    /// </summary>
    [ XmlType("BOMSchmItemNum") ]
    public class BOMSchemeItemNumber {
        /// <summary>
        /// Every id and the item number start at -1, so an object made with the parameterless
        /// constructor, as XmlSerializer makes it, reads as unset until a value is assigned or
        /// deserialized.
        /// </summary>
        [ XmlAttribute(AttributeName="Id") ]
        public long m_id = -1;
        [ XmlAttribute(AttributeName="ParId") ]
        public long m_parentId = -1;
        [ XmlAttribute(AttributeName="CldId") ]
        public long m_childId = -1;
        [ XmlAttribute(AttributeName="SchmId") ]
        public long m_schemeId = -1;
        [ XmlAttribute(AttributeName="ItemNum") ]
        public int m_itemNumber = -1;
        public BOMSchemeItemNumber() { }
        public BOMSchemeItemNumber(long id, long parentId, long childId, long schemeId, int itemNumber) {
            this.m_id = id;
            this.m_parentId = parentId;
            this.m_childId = childId;
            this.m_schemeId = schemeId;
            this.m_itemNumber = itemNumber;
        }
        public BOMSchemeItemNumber(Connectivity.ContentSourceProperties.Currency.BOMSchemeItemNumber srvobj) {
            this.Set(srvobj);
        }
        /// <summary>
        /// Throws XmlSerializeException on null instead of leaving a half-filled object. The
        /// server's SchemeItemNumberId becomes this object's Id.
        /// </summary>
        public void Set(Connectivity.ContentSourceProperties.Currency.BOMSchemeItemNumber srvobj) {
            if (srvobj == null) {
                throw new XmlSerializeException(typeof(Connectivity.ContentSourceProperties.Currency.BOMSchemeItemNumber));
            }
            this.m_id = srvobj.SchemeItemNumberId;
            this.m_parentId = srvobj.ParentId;
            this.m_childId = srvobj.ChildId;
            this.m_schemeId = srvobj.SchemeId;
            this.m_itemNumber = srvobj.ItemNumber;
        }
        /// <summary>
        /// A null or zero-length input gives null, not an empty array. For example, three server
        /// items give three wrappers in the same order, while an empty array gives null.
        /// </summary>
        public static BOMSchemeItemNumber[] ToArray(Connectivity.ContentSourceProperties.Currency.BOMSchemeItemNumber[] srvobjs) {
            BOMSchemeItemNumber[] webobjs = null;
            if (srvobjs != null && srvobjs.Length > 0)
            {
                int num = srvobjs.Length;
                webobjs = new BOMSchemeItemNumber[num];
                for (int i = 0; i < num; i++)
                { webobjs[i] = new BOMSchemeItemNumber(srvobjs[i]); }
            }
            return webobjs;
        }
        /// <summary>
        /// Rebuilds server objects through their five-argument constructor from this type's
        /// getters, with the same null-for-null-or-empty rule as the other overload.
        /// </summary>
        public static Connectivity.ContentSourceProperties.Currency.BOMSchemeItemNumber[] ToArray(BOMSchemeItemNumber[] webobjs) {
            Connectivity.ContentSourceProperties.Currency.BOMSchemeItemNumber[] srvobjs = null;
            if (webobjs != null && webobjs.Length > 0) {
                int num = webobjs.Length;
                srvobjs = new Connectivity.ContentSourceProperties.Currency.BOMSchemeItemNumber[num];
                for (int i = 0; i < num; i++) {
                    srvobjs[i] = new Connectivity.ContentSourceProperties.Currency.BOMSchemeItemNumber(webobjs[i].Id, webobjs[i].ParentId,
                        webobjs[i].ChildId, webobjs[i].SchemeId, webobjs[i].ItemNumber);
                }
            }
            return srvobjs;
        }
        /// <summary>
        /// These get-only properties are skipped by XmlSerializer, so the XML carries only the
        /// attribute fields above.
        /// </summary>
        public long Id {
            get { return this.m_id; }
        }
        public long ParentId {
            get { return this.m_parentId; }
        }
        public long ChildId {
            get { return this.m_childId; }
        }
        public long SchemeId {
            get { return this.m_schemeId; }
        }
        public int ItemNumber {
            get { return this.m_itemNumber; }
        }
    }

    /// <summary>
    /// The nine arrays are independent, and each is converted on its own by its element type's
    /// ToArray, so a null array on one side stays null on the other.
    /// </summary>
    [ XmlType("BOM") ]
    public class BOM {        
        /// <summary>
        /// XmlSerializer writes each array as a wrapper element named by XmlArray, with one child
        /// per item named by XmlArrayItem. A null array is left out of the XML.
        /// </summary>
        [ XmlArray(ElementName="CompArray"), XmlArrayItem(ElementName="Comp") ]
        public BOMComponent[] m_components;
        [ XmlArray(ElementName="InstArray"), XmlArrayItem(ElementName="Inst") ]
        public BOMInstance[] m_instances;
        [ XmlArray(ElementName="PropArray"), XmlArrayItem(ElementName="Prop") ]
        public BOMProperty[] m_properties;
        [ XmlArray(ElementName="CompAttrArray"), XmlArrayItem(ElementName="CompAttr") ]
        public BOMComponentAttribute[] m_componentAttributes;
        [ XmlArray(ElementName="SchmArray"), XmlArrayItem(ElementName="Schm") ]
        public BOMScheme[] m_schemes;
        [ XmlArray(ElementName="SchmOccArray"), XmlArrayItem(ElementName="SchmOcc") ]
        public BOMSchemeOccurrence[] m_schemeOccurrences;
        [ XmlArray(ElementName="RefDsgArray"), XmlArrayItem(ElementName="RefDsg") ]
        public BOMReferenceDesignator[] m_referenceDesignators;
        [ XmlArray(ElementName="RefDsgAttrArray"), XmlArrayItem(ElementName="RefDsgAttr") ]
        public BOMReferenceDesignatorAttribute[] m_referenceDesignatorAttributes;
        /// <summary>
        /// The element type is the v17 class brought in by the using alias, so this array keeps the
        /// older contract's shape.
        /// </summary>
        [ XmlArray(ElementName="CompRefDsgArray"), XmlArrayItem(ElementName="CompRefDsg") ]
        public BOMComponentReferenceDesignator[] m_componentReferenceDesignators;
        
        public BOM() { }
        /// <summary>
        /// Stores the caller's arrays by reference, so later changes to those arrays show through
        /// this BOM.
        /// </summary>
        public BOM(BOMComponent[] components, BOMInstance[] instances, BOMProperty[] properties,
            BOMComponentAttribute[] componentAttributes, BOMScheme[] schemes, BOMSchemeOccurrence[] schemeOccurrences,
            BOMReferenceDesignator[] referenceDesignators, BOMReferenceDesignatorAttribute[] referenceDesignatorAttributes,
            BOMComponentReferenceDesignator[] componentReferenceDesignators) {
            this.m_components = components;
            this.m_instances = instances;
            this.m_properties = properties;
            this.m_componentAttributes = componentAttributes;
            this.m_schemes = schemes;
            this.m_schemeOccurrences = schemeOccurrences;
            this.m_referenceDesignators = referenceDesignators;
            this.m_referenceDesignatorAttributes = referenceDesignatorAttributes;
            this.m_componentReferenceDesignators = componentReferenceDesignators;
        }
        
        public BOM(Connectivity.ContentSourceProperties.Currency.BOM srvobj) {
            this.Set(srvobj);
        }
        /// <summary>
        /// Rejects null with XmlSerializeException. Any server array that is null or empty becomes
        /// a null field here.
        /// </summary>
        public void Set(Connectivity.ContentSourceProperties.Currency.BOM srvobj) {
            if (srvobj == null) {
                throw new XmlSerializeException(typeof(Connectivity.ContentSourceProperties.Currency.BOM));
            }
            this.m_components = BOMComponent.ToArray(srvobj.Components);
            this.m_instances = BOMInstance.ToArray(srvobj.Instances);
            this.m_properties = BOMProperty.ToArray(srvobj.Properties);
            this.m_componentAttributes = BOMComponentAttribute.ToArray(srvobj.ComponentAttributes);
            this.m_schemes = BOMScheme.ToArray(srvobj.Schemes);
            this.m_schemeOccurrences = BOMSchemeOccurrence.ToArray(srvobj.SchemeOccurrences);
            this.m_referenceDesignators = BOMReferenceDesignator.ToArray(srvobj.ReferenceDesignators);
            this.m_referenceDesignatorAttributes = BOMReferenceDesignatorAttribute.ToArray(srvobj.ReferenceDesignatorAttributes);
            this.m_componentReferenceDesignators = BOMComponentReferenceDesignator.ToArray(srvobj.ComponentReferenceDesignators);
        }
        
        /// <summary>
        /// Builds a new server BOM from converted copies of all nine arrays, passed in the order
        /// the server constructor takes them.
        /// </summary>
        public Connectivity.ContentSourceProperties.Currency.BOM ToServerBOM()
        {
            return new Connectivity.ContentSourceProperties.Currency.BOM(BOMComponent.ToArray(this.m_components),
                BOMInstance.ToArray(this.m_instances), BOMProperty.ToArray(this.m_properties), BOMComponentAttribute.ToArray(this.m_componentAttributes), BOMScheme.ToArray(this.m_schemes), BOMSchemeOccurrence.ToArray(this.m_schemeOccurrences),
                BOMReferenceDesignator.ToArray(this.m_referenceDesignators), BOMReferenceDesignatorAttribute.ToArray(this.m_referenceDesignatorAttributes), BOMComponentReferenceDesignator.ToArray(this.m_componentReferenceDesignators));
        }
        
        /// <summary>
        /// Expects a non-null list whose entries are server BOMs or null. ArrayList.ToArray throws
        /// InvalidCastException for any other element type.
        /// </summary>
        public static void SetArray(out BOM[] bomArr, System.Collections.ArrayList bomArrList) {
            bomArr = null;
            Connectivity.ContentSourceProperties.Currency.BOM[] srvSideBom = (Connectivity.ContentSourceProperties.Currency.BOM[])bomArrList.ToArray(typeof(Connectivity.ContentSourceProperties.Currency.BOM));
            // An empty list leaves the out array null rather than zero-length.
            if (srvSideBom.Length > 0) {
                bomArr = new BOM[srvSideBom.Length];
                for (int i = 0; i < srvSideBom.Length; i++) {
                    // Null entries stay null at the same index, so positions line up with the
                    // input list.
                    if (srvSideBom[i] == null) {
                        bomArr[i] = null;
                    }
                    else {
                        bomArr[i] = new BOM(srvSideBom[i]);
                    }
                }
            }
        }
        
        public BOMComponent[] Components {
            get { return this.m_components; }
        }
        public BOMInstance[] Instances {
            get { return this.m_instances; }
        }
        public BOMProperty[] Properties {
            get { return this.m_properties; }
        }
        public BOMComponentAttribute[] ComponentAttributes {
            get { return this.m_componentAttributes; }
        }
        public BOMScheme[] Schemes {
            get { return this.m_schemes; }
        }
        public BOMSchemeOccurrence[] SchemeOccurrences {
            get { return this.m_schemeOccurrences; }
        }
        public BOMComponentReferenceDesignator[] ComponentReferenceDesignators {
            get { return this.m_componentReferenceDesignators; }
        }
        public BOMReferenceDesignator[] ReferenceDesignators {
            get { return this.m_referenceDesignators; }
        }
        public BOMReferenceDesignatorAttribute[] ReferenceDesignatorAttributes {
            get { return this.m_referenceDesignatorAttributes; }
        }
    }
}
