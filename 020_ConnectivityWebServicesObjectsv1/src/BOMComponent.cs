/*
 * Carries one bill-of-materials component across the XML web-service boundary and converts it to
 * and from the currency-side BOMComponent type. Data arrives through the converting constructor or
 * Set, which copy the scalar fields and map each of the three enums member by member. Unknown
 * values fall back to Internal, Part or Normal. The two static ToArray overloads convert whole
 * arrays in each direction and return null for null or empty input. XmlSerializer writes the
 * public m_ fields as attributes of a BOMComp element, and the read-only properties give code the
 * same values.
 */
using System.Xml.Serialization;

using CSObj = Connectivity.ContentSourceProperties.Currency.BOMComponent;
using Ex = Connectivity.Web.Services.Objects.XmlSerializeException;

namespace Connectivity.Web.Services.Objects.v18
{
    /// <summary>
    /// Class object representing a file's bill of materials component.
    /// </summary>
    [XmlType("BOMComp")]
    public class BOMComponent
    {
        #region Enums
        /// <summary>
        /// Internal is 0, so a component built with the parameterless constructor starts as
        /// Internal.
        /// </summary>
        public enum XRefTypeEnum
        {
            Internal = 0,
            External
        }
        /// <summary>
        /// Numbering starts at Part = 1, so the field's default of 0 on a parameterless instance is
        /// not a named member; when such an instance is converted to the service type, that 0
        /// matches no case and is sent as Part.
        /// </summary>
        public enum ComponentTypeEnum
        {
            Part = 1,
            Assembly,
            Virtual,
            Standard,
            Purchased
        }
        /// <summary>
        /// Structures are matched to the service enum by member name in both Set and ToArray. A
        /// member added here also needs a case in both switches, or it converts as Normal.
        /// </summary>
        public enum BOMStructureEnum
        {
            Normal = 0,
            Purchased,
            Inseperable,
            Phantom,
            Reference,
            DynamicPhantom
        }
        #endregion
        /// <summary>
        /// Parameterless constructor.
        /// </summary>
        public BOMComponent() { }

        /// <summary>
        /// Constructor used internally to set proper values.
        /// </summary>
        /// <param name="compId">Database unique id of component</param>
        /// <param name="uniqueId">User-viewable unique string of component</param>
        /// <param name="xrefType">Cross-reference type</param>
        /// <param name="xrefId">File ID of cross-reference row or '0' if xrefType = External </param>
        /// <param name="name">Name of component</param>
        /// <param name="componentType">Component type</param>
        /// <param name="baseUOM">Base unit of measure</param>
        /// <param name="baseQty">Base quantity component appears in</param>
        /// <param name="bomStructure">BOM structure type</param>
        public BOMComponent(long compId,
                            string uniqueId,
                            XRefTypeEnum xrefType,
                            long xrefId,
                            string name,
                            ComponentTypeEnum componentType,
                            string baseUOM,
                            float baseQty,
                            BOMStructureEnum bomStructure)
        {
            // Stores the arguments as given, with no checks; the float baseQty widens into the
            // double field.
            m_id = compId;
            m_uniqueId = uniqueId;
            m_xrefType = xrefType;
            m_xrefId = xrefId;
            m_name = name;
            m_componentType = componentType;
            m_baseUOM = baseUOM;
            m_baseQty = baseQty;
            m_bomStructure = bomStructure;
        }

        public BOMComponent(CSObj srvobj)
        {
            // Goes through Set, so a null service object throws the XmlSerializeException built
            // for the service type and no instance is returned.
            Set(srvobj);
        }

        public void Set(CSObj srvobj)
        {
            // The null check runs before any assignment, so a throw from Set on an existing
            // instance leaves its current values untouched.
            if (srvobj == null)
            {
                throw new Ex(typeof(CSObj));
            }
            // Every field is overwritten, so Set can also refresh an instance that already holds
            // data.
            m_id = srvobj.CompId;
            m_uniqueId = srvobj.UniqueId;
            m_xrefId = srvobj.XRefId;
            m_name = srvobj.Name;
            m_baseUOM = srvobj.BaseUOM;
            m_baseQty = srvobj.BaseQty;

            // Mapping by member name means the numeric values of the two enums need not agree; any
            // unrecognised value becomes Internal.
            switch (srvobj.XRefType)
            {
                case CSObj.XRefTypeEnum.Internal:
                    m_xrefType = XRefTypeEnum.Internal;
                    break;
                case CSObj.XRefTypeEnum.External:
                    m_xrefType = XRefTypeEnum.External;
                    break;
                default:
                    m_xrefType = XRefTypeEnum.Internal;
                    break;
            }
            // Unknown component types fall back to Part.
            switch (srvobj.ComponentType)
            {
                case CSObj.ComponentTypeEnum.Assembly:
                    m_componentType = ComponentTypeEnum.Assembly;
                    break;
                case CSObj.ComponentTypeEnum.Part:
                    m_componentType = ComponentTypeEnum.Part;
                    break;
                case CSObj.ComponentTypeEnum.Virtual:
                    m_componentType = ComponentTypeEnum.Virtual;
                    break;
                case CSObj.ComponentTypeEnum.Standard:
                    m_componentType = ComponentTypeEnum.Standard;
                    break;
                case CSObj.ComponentTypeEnum.Purchased:
                    m_componentType = ComponentTypeEnum.Purchased;
                    break;
                default:
                    m_componentType = ComponentTypeEnum.Part;
                    break;
            }
            // Unknown structure values fall back to Normal.
            switch (srvobj.BOMStructure)
            {
                case CSObj.BOMStructureEnum.Normal:
                    m_bomStructure = BOMStructureEnum.Normal;
                    break;
                case CSObj.BOMStructureEnum.Inseperable:
                    m_bomStructure = BOMStructureEnum.Inseperable;
                    break;
                case CSObj.BOMStructureEnum.Purchased:
                    m_bomStructure = BOMStructureEnum.Purchased;
                    break;
                case CSObj.BOMStructureEnum.Phantom:
                    m_bomStructure = BOMStructureEnum.Phantom;
                    break;
                case CSObj.BOMStructureEnum.Reference:
                    m_bomStructure = BOMStructureEnum.Reference;
                    break;
                case CSObj.BOMStructureEnum.DynamicPhantom:
                    m_bomStructure = BOMStructureEnum.DynamicPhantom;
                    break;
                default:
                    m_bomStructure = BOMStructureEnum.Normal;
                    break;
            }
        }

        /// <summary>
        /// Converts each service component through the converting constructor and keeps the input
        /// order, so three inputs give a three-element array. Null or empty input yields null
        /// rather than an empty array. A null element makes Set throw, and then no array is
        /// returned.
        /// </summary>
        public static BOMComponent[] ToArray(CSObj[] srvobjs)
        {
            BOMComponent[] objs = null;
            if (srvobjs != null && srvobjs.Length > 0)
            {
                int len = srvobjs.Length;
                objs = new BOMComponent[len];
                for (int i = 0; i < len; i++)
                {
                    objs[i] = new BOMComponent(srvobjs[i]);
                }
            }
            return objs;
        }

        /// <summary>
        /// Converts web components back to service objects and returns null for null or empty
        /// input. A null element does not throw; it leaves null at the same index, so [a, null]
        /// becomes [a', null].
        /// </summary>
        public static CSObj[] ToArray(BOMComponent[] webobjs)
        {
            CSObj[] objs = null;
            if (webobjs != null && webobjs.Length > 0)
            {
                int len = webobjs.Length;
                objs = new CSObj[len];
                for (int i = 0; i < len; i++)
                {

                    if (webobjs[i] != null)
                    {
                        // Starts at Part, so a value with no matching case, such as the 0 of a
                        // parameterless instance, is sent as Part.
                        CSObj.ComponentTypeEnum tmpComponentType = CSObj.ComponentTypeEnum.Part;
                        switch (webobjs[i].ComponentType)
                        {
                            case ComponentTypeEnum.Part:
                                tmpComponentType = CSObj.ComponentTypeEnum.Part;
                                break;
                            case ComponentTypeEnum.Assembly:
                                tmpComponentType = CSObj.ComponentTypeEnum.Assembly;
                                break;
                            case ComponentTypeEnum.Virtual:
                                tmpComponentType = CSObj.ComponentTypeEnum.Virtual;
                                break;
                            case ComponentTypeEnum.Standard:
                                tmpComponentType = CSObj.ComponentTypeEnum.Standard;
                                break;
                            case ComponentTypeEnum.Purchased:
                                tmpComponentType = CSObj.ComponentTypeEnum.Purchased;
                                break;
                        }

                        // Starts at Internal, so any value outside the two named members is sent
                        // as Internal.
                        CSObj.XRefTypeEnum tmpXRefType = CSObj.XRefTypeEnum.Internal;
                        switch(webobjs[i].XRefType)
                        {
                            case XRefTypeEnum.Internal:
                                tmpXRefType = CSObj.XRefTypeEnum.Internal;
                                break;
                            case XRefTypeEnum.External:
                                tmpXRefType = CSObj.XRefTypeEnum.External;
                                break;
                        }

                        // Starts at Normal, so any value outside the six named members is sent as
                        // Normal.
                        CSObj.BOMStructureEnum tmpBOMStructure = CSObj.BOMStructureEnum.Normal;
                        switch (webobjs[i].BOMStructure)
                        {
                            case BOMStructureEnum.Normal:
                                tmpBOMStructure = CSObj.BOMStructureEnum.Normal;
                                break;
                            case BOMStructureEnum.Inseperable:
                                tmpBOMStructure = CSObj.BOMStructureEnum.Inseperable;
                                break;
                            case BOMStructureEnum.Purchased:
                                tmpBOMStructure = CSObj.BOMStructureEnum.Purchased;
                                break;
                            case BOMStructureEnum.Phantom:
                                tmpBOMStructure = CSObj.BOMStructureEnum.Phantom;
                                break;
                            case BOMStructureEnum.Reference:
                                tmpBOMStructure = CSObj.BOMStructureEnum.Reference;
                                break;
                            case BOMStructureEnum.DynamicPhantom:
                                tmpBOMStructure = CSObj.BOMStructureEnum.DynamicPhantom;
                                break;
                        }

                        // Builds the service object from the copied scalars and the three mapped
                        // enums, read through the properties below.
                        objs[i] = new CSObj(webobjs[i].CompId,
                                            webobjs[i].UniqueId,
                                            tmpXRefType,
                                            webobjs[i].XRefId,
                                            webobjs[i].Name,
                                            tmpComponentType,
                                            webobjs[i].BaseUOM,
                                            webobjs[i].BaseQty,
                                            tmpBOMStructure);
                    }
                }
            }
            return objs;
        }

        /// <summary>
        /// XmlSerializer writes each of these public fields as an attribute under the short name
        /// shown. The ids start at -1 and keep it on a parameterless instance until Set or a
        /// constructor runs.
        /// </summary>
        [XmlAttribute(AttributeName = "Id")]
        public long m_id = -1;
        [XmlAttribute(AttributeName = "UniqueId")]
        public string m_uniqueId;
        [XmlAttribute(AttributeName = "XRefTyp")]
        public XRefTypeEnum m_xrefType;
        [XmlAttribute(AttributeName = "XRefId")]
        public long m_xrefId = -1;
        [XmlAttribute(AttributeName = "Name")]
        public string m_name;
        [XmlAttribute(AttributeName = "CompTyp")]
        public ComponentTypeEnum m_componentType;
        [XmlAttribute(AttributeName = "BaseUOM")]
        public string m_baseUOM;
        /// <summary>
        /// Stored as a double that starts at -1; the float constructor argument and the service
        /// BaseQty both land here.
        /// </summary>
        [XmlAttribute(AttributeName = "BaseQty")]
        public double m_baseQty = -1.0f;
        [XmlAttribute(AttributeName = "BOMStruct")]
        public BOMStructureEnum m_bomStructure;

        /// <summary>
        /// These properties are get-only, so XmlSerializer skips them; they give read access to the
        /// fields for the reverse ToArray and other callers.
        /// </summary>
        public long CompId { get { return m_id; } }
        public string UniqueId { get { return m_uniqueId; } }
        public XRefTypeEnum XRefType { get { return m_xrefType; } }
        public long XRefId { get { return m_xrefId; } }
        public string Name { get { return m_name; } }
        public ComponentTypeEnum ComponentType { get { return m_componentType; } }
        public string BaseUOM { get { return m_baseUOM; } }
        public double BaseQty { get { return m_baseQty; } }
        public BOMStructureEnum BOMStructure { get { return m_bomStructure; } }


    }
}
