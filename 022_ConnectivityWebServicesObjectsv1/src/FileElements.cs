using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Collections;
using Connectivity.Core;
using Connectivity.Core.Admin;
using Connectivity.Core.FileStore;
using Connectivity.Core.Objects;
using Connectivity.Core.Operations;
using Connectivity.Core.EntSys;
using Connectivity.Core.Admin.Connectors;
using Connectivity.Core.Ace;
using Connectivity.Core.Admin.Connectors.FormattableData;
using FileRevisionInfo = Connectivity.Web.Services.Objects.v17.FileRevisionInfo;
using FileLifeCycleInfo = Connectivity.Web.Services.Objects.v17.FileLifeCycleInfo;
using FileCategoryInfo = Connectivity.Web.Services.Objects.v17.FileCategoryInfo;

namespace Connectivity.Web.Services.Objects.v18
{
    /// <summary>
    /// A search clause made up of a rule and the conditions it applies to.
    /// </summary>
    /// 
    [XmlType("FileElementSrchClause")]
    public class FileElementSearchClause
    {
        /// <summary>
        /// Only one rule value exists, so every clause received from a client carries Must, whether
        /// the XML gives it or not.
        /// </summary>
        [XmlType("SearchRule")]
        public enum SearchRule
        {
            Must
        };

        /// <summary>
        /// Search rule type.
        /// </summary>
        [XmlAttribute(AttributeName = "Rule")]
        public SearchRule Rule { get; set; }

        /// <summary>
        /// Search conditions.
        /// </summary>
        [XmlArray(ElementName = "CondArray")]
        [XmlArrayItem(ElementName = "Cond")]
        public FileElementSearchCondition[] Conditions { get; set; }

        /// <summary>
        /// Convert to a <see cref="IndexableSearchClause"/> service object.
        /// </summary>
        public static IndexableSearchClause ToServiceObject(FileElementSearchClause searchClause)
        {
            if (searchClause == null)
            {
                return null;
            }

            IndexableSearchClause searchClauseSrv = new IndexableSearchClause();
            // The rule is assigned across without any mapping, so this enum and the server's rule
            // type have to stay compatible in member names or values.
            searchClauseSrv.Rule = (IndexableSearchClause.SearchRule)searchClause.Rule;
            // A null condition array passes through as null rather than as an empty array, so the
            // server object can tell "no conditions sent" apart from "zero conditions".
            searchClauseSrv.Conditions = FileElementSearchCondition.ToServiceArray(searchClause.Conditions);

            return searchClauseSrv;
        }
    }

    /// <summary>
    /// Condition/comparison operator pair.
    /// </summary>
    [XmlType("FileElementSrchCondition")]
    public class FileElementSearchCondition
    {
        /// <summary>
        /// Operator names travel as XML attribute text, so renaming Contains or Equals changes the
        /// wire format seen by existing clients.
        /// </summary>
        [XmlType("SearchOperator")]
        public enum SearchOperator
        {
            Contains,
            Equals
        };

        /// <summary>
        /// Property def whose indexed values we want to constrain with the expression's value.
        /// </summary>
        [XmlAttribute(AttributeName = "FileElementPropDefId")] 
        public string PropertyDefId { get; set; }

        /// <summary>
        /// Comparison operator type.
        /// </summary>
        [XmlAttribute(AttributeName = "Oper")] 
        public SearchOperator Operator { get; set; }

        /// <summary>
        /// Value expression.
        /// </summary>
        [XmlElement(ElementName = "Val")] 
        public object Value { get; set; }

        /// <summary>
        /// Convert to a <see cref="IndexableSearchCondition"/> service object.
        /// </summary>
        public static IndexableSearchCondition ToServiceObject(FileElementSearchCondition searchCondition)
        {
            if (searchCondition == null)
            {
                return null;
            }

            IndexableSearchCondition searchConditionSrv = new IndexableSearchCondition();
            searchConditionSrv.PropertyDefId = searchCondition.PropertyDefId;
            // The operator is copied straight across with no switch, unlike the BOM enums in this
            // file, so the two operator types have to stay aligned.
            searchConditionSrv.Operator = (IndexableSearchCondition.SearchOperator)searchCondition.Operator;
            // The value stays an untyped object as the serializer produced it, and it reaches the
            // server query without any conversion or check against the property's data type.
            searchConditionSrv.Value = searchCondition.Value;

            return searchConditionSrv;
        }

        /// <summary>
        /// Convert to a <see cref="IndexableSearchCondition"/> service object array.
        /// </summary>
        public static IndexableSearchCondition[] ToServiceArray(FileElementSearchCondition[] searchConditionArray)
        {
            // Null in gives null out, while an empty array gives an empty array, which keeps the
            // two cases distinct.
            if (searchConditionArray == null)
            {
                return null;
            }

            IndexableSearchCondition[] searchConditionArraySrv = new IndexableSearchCondition[searchConditionArray.Length];
            for (int i = 0; i < searchConditionArray.Length; i++)
            {
                // A null entry in the input stays null at the same index, so the result has the
                // same length and order as the input.
                searchConditionArraySrv[i] = ToServiceObject(searchConditionArray[i]);
            }

            return searchConditionArraySrv;
        }
    }

#if DUPLICATE_OF_020 // 022's copy of a class 020 also defines: out of the build, 020's is built (see v18.props)
    // BOMComp
    [XmlType("BOMComp")]
    public class BOMComponent
    {
        /// <summary>
        /// Each BOM enum here mirrors a server-side enum of the same name, but the values are
        /// mapped by explicit switches in both directions rather than cast, so their order and
        /// numbers may differ from the server's without harm.
        /// </summary>
        public enum XRefTypeEnum
        {
            Internal,           // Internal
            External            // External
        };

        /// <summary>
        /// These values start at 1, so a component whose type is never set holds 0, which matches
        /// no member; the reverse mapping then falls through to its Part default.
        /// </summary>
        public enum ComponentTypeEnum
        {
            Part = 1,           // Part
            Assembly = 2,       // Assembly
            Virtual = 3,        // VirtualComponent
            Standard = 4,       // Standard
            Purchased = 5       // PurchasedComponent
        };

        public enum BOMStructureEnum
        {
            Normal,             // Normal
            Purchased,          // Purchased
            Inseperable,        // Inseperable
            Phantom,            // Phantom
            Reference,          // Reference
            DynamicPhantom      // DynamicPhantom
        };

        /// <summary>
        /// The fields are public and marked with XmlAttribute because the serializer writes public
        /// fields, while the getters further down are read-only and so are not serialized.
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
        /// -1 marks a quantity that was never set; it is not a valid quantity.
        /// </summary>
        [XmlAttribute(AttributeName = "BaseQty")]
        public double m_baseQty = -1;
        [XmlAttribute(AttributeName = "BOMStruct")]
        public BOMStructureEnum m_bomStructure;

        public BOMComponent()
        {
        }

        public BOMComponent(long compId, string uniqueId, XRefTypeEnum xrefType, long xrefId, string name, ComponentTypeEnum componentType,
            string baseUOM, float baseQty, BOMStructureEnum bomStructure)
        {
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

        public BOMComponent(Connectivity.ContentSourceProperties.Currency.BOMComponent srvobj)
        {
            Set(srvobj);
        }

        // Sets
        public void Set(Connectivity.ContentSourceProperties.Currency.BOMComponent srvobj)
        {
            // A null server object throws instead of leaving the defaults, so a component built
            // from the server never keeps the -1 markers.
            if (srvobj == null)
                throw new XmlSerializeException(typeof(Connectivity.ContentSourceProperties.Currency.BOMComponent));
            m_id = srvobj.CompId;
            m_uniqueId = srvobj.UniqueId;
            m_xrefId = srvobj.XRefId;
            m_name = srvobj.Name;
            m_baseUOM = srvobj.BaseUOM;
            m_baseQty = srvobj.BaseQty;

            switch (srvobj.XRefType)
            {
                case Connectivity.ContentSourceProperties.Currency.BOMComponent.XRefTypeEnum.Internal:
                    m_xrefType = XRefTypeEnum.Internal;
                    break;
                case Connectivity.ContentSourceProperties.Currency.BOMComponent.XRefTypeEnum.External:
                    m_xrefType = XRefTypeEnum.External;
                    break;
                // A server value with no match falls back to Internal rather than throwing, so new
                // server members serialize as Internal until they are added here.
                default:
                    m_xrefType = XRefTypeEnum.Internal;
                    break;
            }

            switch (srvobj.ComponentType)
            {
                case Connectivity.ContentSourceProperties.Currency.BOMComponent.ComponentTypeEnum.Assembly:
                    m_componentType = ComponentTypeEnum.Assembly;
                    break;
                case Connectivity.ContentSourceProperties.Currency.BOMComponent.ComponentTypeEnum.Part:
                    m_componentType = ComponentTypeEnum.Part;
                    break;
                case Connectivity.ContentSourceProperties.Currency.BOMComponent.ComponentTypeEnum.Virtual:
                    m_componentType = ComponentTypeEnum.Virtual;
                    break;
                case Connectivity.ContentSourceProperties.Currency.BOMComponent.ComponentTypeEnum.Standard:
                    m_componentType = ComponentTypeEnum.Standard;
                    break;
                case Connectivity.ContentSourceProperties.Currency.BOMComponent.ComponentTypeEnum.Purchased:
                    m_componentType = ComponentTypeEnum.Purchased;
                    break;
                // Unknown server component types are reported as Part.
                default:
                    m_componentType = ComponentTypeEnum.Part;
                    break;
            }
            switch (srvobj.BOMStructure)
            {
                case Connectivity.ContentSourceProperties.Currency.BOMComponent.BOMStructureEnum.Normal:
                    m_bomStructure = BOMStructureEnum.Normal;
                    break;
                case Connectivity.ContentSourceProperties.Currency.BOMComponent.BOMStructureEnum.Purchased:
                    m_bomStructure = BOMStructureEnum.Purchased;
                    break;
                case Connectivity.ContentSourceProperties.Currency.BOMComponent.BOMStructureEnum.Inseperable:
                    m_bomStructure = BOMStructureEnum.Inseperable;
                    break;
                case Connectivity.ContentSourceProperties.Currency.BOMComponent.BOMStructureEnum.Phantom:
                    m_bomStructure = BOMStructureEnum.Phantom;
                    break;
                case Connectivity.ContentSourceProperties.Currency.BOMComponent.BOMStructureEnum.Reference:
                    m_bomStructure = BOMStructureEnum.Reference;
                    break;
                case Connectivity.ContentSourceProperties.Currency.BOMComponent.BOMStructureEnum.DynamicPhantom:
                    m_bomStructure = BOMStructureEnum.DynamicPhantom;
                    break;
                // Unknown server BOM structures are reported as Normal.
                default:
                    m_bomStructure = BOMStructureEnum.Normal;
                    break;
            }
        }

        // Sets
        static public BOMComponent[] ToArray(Connectivity.ContentSourceProperties.Currency.BOMComponent[] srvobjs)
        {
            BOMComponent[] webobjs = null;
            // Both null and empty input give null, never an empty array, so callers must check for
            // null before using Length.
            if (srvobjs != null && srvobjs.Length > 0)
            {
                int count = srvobjs.Length;
                webobjs = new BOMComponent[count];
                for (int i = 0; i < count; i++)
                {
                    // A null element in the server array makes Set throw, so one bad entry fails
                    // the whole conversion.
                    webobjs[i] = new BOMComponent(srvobjs[i]);
                }
            }
            return webobjs;
        }

        // Gets
        static public Connectivity.ContentSourceProperties.Currency.BOMComponent[] ToArray(BOMComponent[] webobjs)
        {
            Connectivity.ContentSourceProperties.Currency.BOMComponent[] srvobjs = null;
            // Both null and empty input give null output.
            if (webobjs != null && webobjs.Length > 0)
            {
                int count = webobjs.Length;
                srvobjs = new Connectivity.ContentSourceProperties.Currency.BOMComponent[count];
                for (int i = 0; i < count; i++)
                {
                    BOMComponent webobj = webobjs[i];
                    // A null web component leaves a null slot at the same index instead of
                    // throwing, which is more lenient than the server-to-web direction.
                    if (webobj != null)
                    {
                        // Part is set before the switch so that a value outside the enum,
                        // including 0 from an unset field, still produces a valid server type.
                        Connectivity.ContentSourceProperties.Currency.BOMComponent.ComponentTypeEnum srvComponentType = Connectivity.ContentSourceProperties.Currency.BOMComponent.ComponentTypeEnum.Part;
                        switch (webobj.ComponentType)
                        {
                            case BOMComponent.ComponentTypeEnum.Part:
                                srvComponentType = Connectivity.ContentSourceProperties.Currency.BOMComponent.ComponentTypeEnum.Part;
                                break;
                            case BOMComponent.ComponentTypeEnum.Assembly:
                                srvComponentType = Connectivity.ContentSourceProperties.Currency.BOMComponent.ComponentTypeEnum.Assembly;
                                break;
                            case BOMComponent.ComponentTypeEnum.Virtual:
                                srvComponentType = Connectivity.ContentSourceProperties.Currency.BOMComponent.ComponentTypeEnum.Virtual;
                                break;
                            case BOMComponent.ComponentTypeEnum.Standard:
                                srvComponentType = Connectivity.ContentSourceProperties.Currency.BOMComponent.ComponentTypeEnum.Standard;
                                break;
                            case BOMComponent.ComponentTypeEnum.Purchased:
                                srvComponentType = Connectivity.ContentSourceProperties.Currency.BOMComponent.ComponentTypeEnum.Purchased;
                                break;
                            default:
                                break;
                        }

                        // Internal is set first as the fallback for values that match no member.
                        Connectivity.ContentSourceProperties.Currency.BOMComponent.XRefTypeEnum srvXRefType = Connectivity.ContentSourceProperties.Currency.BOMComponent.XRefTypeEnum.Internal;
                        switch (webobj.XRefType)
                        {
                            case BOMComponent.XRefTypeEnum.Internal:
                                srvXRefType = Connectivity.ContentSourceProperties.Currency.BOMComponent.XRefTypeEnum.Internal;
                                break;
                            case BOMComponent.XRefTypeEnum.External:
                                srvXRefType = Connectivity.ContentSourceProperties.Currency.BOMComponent.XRefTypeEnum.External;
                                break;
                            default:
                                break;
                        }

                        // Normal is set first as the fallback for values that match no member.
                        Connectivity.ContentSourceProperties.Currency.BOMComponent.BOMStructureEnum srvBOMStructure = Connectivity.ContentSourceProperties.Currency.BOMComponent.BOMStructureEnum.Normal;
                        switch (webobj.BOMStructure)
                        {
                            case BOMComponent.BOMStructureEnum.Normal:
                                srvBOMStructure = Connectivity.ContentSourceProperties.Currency.BOMComponent.BOMStructureEnum.Normal;
                                break;
                            case BOMComponent.BOMStructureEnum.Inseperable:
                                srvBOMStructure = Connectivity.ContentSourceProperties.Currency.BOMComponent.BOMStructureEnum.Inseperable;
                                break;
                            case BOMComponent.BOMStructureEnum.Purchased:
                                srvBOMStructure = Connectivity.ContentSourceProperties.Currency.BOMComponent.BOMStructureEnum.Purchased;
                                break;
                            case BOMComponent.BOMStructureEnum.Phantom:
                                srvBOMStructure = Connectivity.ContentSourceProperties.Currency.BOMComponent.BOMStructureEnum.Phantom;
                                break;
                            case BOMComponent.BOMStructureEnum.Reference:
                                srvBOMStructure = Connectivity.ContentSourceProperties.Currency.BOMComponent.BOMStructureEnum.Reference;
                                break;
                            case BOMComponent.BOMStructureEnum.DynamicPhantom:
                                srvBOMStructure = Connectivity.ContentSourceProperties.Currency.BOMComponent.BOMStructureEnum.DynamicPhantom;
                                break;
                            default:
                                break;
                        }

                        // The constructor arguments are positional, so their order has to follow
                        // the server constructor's signature exactly.
                        srvobjs[i] = new Connectivity.ContentSourceProperties.Currency.BOMComponent(
                            webobj.CompId,
                            webobj.UniqueId,
                            srvXRefType,
                            webobj.XRefId,
                            webobj.Name,
                            srvComponentType,
                            webobj.BaseUOM,
                            webobj.BaseQty,
                            srvBOMStructure);
                    }
                }
            }
            return srvobjs;
        }

        #region Getters

        /// <summary>
        /// These getters are the public view used by the conversion code; having no setters keeps
        /// the serializer from emitting each value a second time.
        /// </summary>
        public long CompId
        {
            get { return m_id; }
        }

        public string UniqueId
        {
            get { return m_uniqueId; }
        }

        public XRefTypeEnum XRefType
        {
            get { return m_xrefType; }
        }

        public long XRefId
        {
            get { return m_xrefId; }
        }

        public string Name
        {
            get { return m_name; }
        }

        public ComponentTypeEnum ComponentType
        {
            get { return m_componentType; }
        }

        public string BaseUOM
        {
            get { return m_baseUOM; }
        }

        public double BaseQty
        {
            get { return m_baseQty; }
        }

        public BOMStructureEnum BOMStructure
        {
            get { return m_bomStructure; }
        }

        #endregion
    }

    // BOMSchm
    [XmlType("BOMSchm")]
    public class BOMScheme
    {
        /// <summary>
        /// Like the component enums, this is mapped to the server's scheme type by explicit
        /// switches, not by casting.
        /// </summary>
        public enum SchemeTypeEnum
        {
            Structured,
            PartsOnly
        };

        /// <summary>
        /// -1 marks a scheme that has not been loaded from the server.
        /// </summary>
        [XmlAttribute(AttributeName = "Id")]
        public long m_id = -1;

        [XmlAttribute(AttributeName = "SchmTyp")]
        public SchemeTypeEnum m_schemeType;
        /// <summary>
        /// -1 marks that no root component has been assigned.
        /// </summary>
        [XmlAttribute(AttributeName = "RootCompId")]
        public long m_rootCompId = -1;
        [XmlAttribute(AttributeName = "InsepAsPrt")]
        public bool m_inseperableAsPart;
        [XmlAttribute(AttributeName = "InsepPrmtsPrch")]
        public bool m_inseperablePromotesPurchased;
        [XmlAttribute(AttributeName = "PrchAsPrt")]
        public bool m_purchasedAsPart;

        public BOMScheme()
        {
        }

        public BOMScheme(int schemeId, SchemeTypeEnum schemeType, long rootCompId, bool inseperableAsPart, bool inseperablePromotesPurchased, bool purchasedAsPart)
        {
            m_id = schemeId;

            m_schemeType = schemeType;
            m_rootCompId = rootCompId;
            m_inseperableAsPart = inseperableAsPart;
            m_inseperablePromotesPurchased = inseperablePromotesPurchased;
            m_purchasedAsPart = purchasedAsPart;
        }
        
        public BOMScheme(Connectivity.ContentSourceProperties.Currency.BOMScheme srvobj)
        {
            Set(srvobj);
        }

        // Sets
        public void Set(Connectivity.ContentSourceProperties.Currency.BOMScheme srvobj)
        {
            // A null server scheme throws rather than producing a scheme with -1 ids.
            if (srvobj == null)
                throw new XmlSerializeException(typeof(Connectivity.ContentSourceProperties.Currency.BOMScheme));
            m_id = srvobj.SchemeId;
            m_rootCompId = srvobj.RootCompId;
            m_inseperableAsPart = srvobj.InseperableAsPart;
            m_inseperablePromotesPurchased = srvobj.InseperablePromotesPurchased;
            m_purchasedAsPart = srvobj.PurchasedAsPart;

            switch (srvobj.SchemeType)
            {
                case Connectivity.ContentSourceProperties.Currency.BOMScheme.SchemeTypeEnum.PartsOnly:
                    m_schemeType = SchemeTypeEnum.PartsOnly;
                    break;
                case Connectivity.ContentSourceProperties.Currency.BOMScheme.SchemeTypeEnum.Structured:
                    m_schemeType = SchemeTypeEnum.Structured;
                    break;
                // Unknown server scheme types are reported as Structured.
                default:
                    m_schemeType = SchemeTypeEnum.Structured;
                    break;
            }
        }
            
        // Sets
        static public BOMScheme[] ToArray(Connectivity.ContentSourceProperties.Currency.BOMScheme[] srvobjs)
        {
            BOMScheme[] webobjs = null;
            // Both null and empty input give null, not an empty array.
            if (srvobjs != null && srvobjs.Length > 0)
            {
                int count = srvobjs.Length;
                webobjs = new BOMScheme[count];
                for (int i = 0; i < count; i++)
                {
                    // A null entry in the server array makes the constructor throw, which aborts
                    // the whole conversion.
                    webobjs[i] = new BOMScheme(srvobjs[i]);
                }
            }
            return webobjs;
        }

        // Gets
        static public Connectivity.ContentSourceProperties.Currency.BOMScheme[] ToArray(BOMScheme[] webobjs)
        {
            Connectivity.ContentSourceProperties.Currency.BOMScheme[] srvobjs = null;
            // Both null and empty input give null output.
            if (webobjs != null && webobjs.Length > 0)
            {
                int count = webobjs.Length;
                srvobjs = new Connectivity.ContentSourceProperties.Currency.BOMScheme[count];
                for (int i = 0; i < count; i++)
                {
                    BOMScheme webobj = webobjs[i];

                    // A null web scheme leaves a null slot at the same index.
                    if (webobj != null)
                    {
                        // Structured is set first as the fallback for values outside the enum.
                        Connectivity.ContentSourceProperties.Currency.BOMScheme.SchemeTypeEnum srvSchemeType = Connectivity.ContentSourceProperties.Currency.BOMScheme.SchemeTypeEnum.Structured;
                        switch (webobj.SchemeType)
                        {
                            case BOMScheme.SchemeTypeEnum.Structured:
                                srvSchemeType = Connectivity.ContentSourceProperties.Currency.BOMScheme.SchemeTypeEnum.Structured;
                                break;
                            case BOMScheme.SchemeTypeEnum.PartsOnly:
                                srvSchemeType = Connectivity.ContentSourceProperties.Currency.BOMScheme.SchemeTypeEnum.PartsOnly;
                                break;
                            default:
                                break;
                        }

                        // The server constructor takes its arguments positionally, so their order
                        // has to follow its signature.
                        srvobjs[i] = new Connectivity.ContentSourceProperties.Currency.BOMScheme(
                            webobj.Id,
                            srvSchemeType,
                            webobj.RootCompId,
                            webobj.InseperableAsPart,
                            webobj.InseperablePromotesPurchased,
                            webobj.PurchasedAsPart);
                    }
                }
            }
            return srvobjs;
        }

        #region Getters

        public long Id
        {
            get { return m_id; }
        }

        public SchemeTypeEnum SchemeType
        {
            get { return m_schemeType; }
        }

        public long RootCompId
        {
            get { return m_rootCompId; }
        }

        public bool InseperableAsPart
        {
            get { return m_inseperableAsPart; }
        }

        public bool InseperablePromotesPurchased
        {
            get { return m_inseperablePromotesPurchased; }
        }

        public bool PurchasedAsPart
        {
            get { return m_purchasedAsPart; }
        }
        #endregion
    }
#endif

    /// <summary>
    /// A file element type for searching, with indexable properties.
    /// </summary>
    /// 
    [XmlType("FileElement")]
    public class FileElement
    {
        /// <summary>
        /// Identifier of the element.
        /// </summary>
        [XmlAttribute(AttributeName = "Id")]
        public string Id { get; set; }

        /// <summary>
        /// File type of the element.
        /// </summary>
        [XmlAttribute(AttributeName = "FileExt")]
        public string FileType { get; set; }

        /// <summary>
        /// Id of the underlying resource on the content source.
        /// </summary>
        [XmlAttribute(AttributeName = "ResId")]
        public long ResourceId { get; set; }

        /// <summary>
        /// Id of the underlying resource master on the content source.
        /// </summary>
        [XmlAttribute(AttributeName = "FileMasterId")]
        public long FileMasterId { get; set; }

        /// <summary>
        /// Properties of the element.
        /// </summary>
        [XmlArray(ElementName = "PropArray")]
        [XmlArrayItem(ElementName = "Prop")]
        public FileElementProperty[] Properties { get; set; }

        /// <summary>
        /// Convert a <see cref="Connectivity.Core.Objects.FileElement"/> service object to a FileElement object.
        /// </summary>
        public static FileElement Set(Connectivity.Core.Objects.FileElement fileElement)
        {
            // Null in gives null out rather than throwing, unlike the BOM and File conversions, so
            // arrays of elements may contain null slots.
            if (fileElement == null)
            {
                return null;
            }

            FileElement fileElementWeb = new FileElement();
            // The server id is turned into text with ToString, so the web Id is a string even
            // though the server type may differ.
            fileElementWeb.Id = fileElement.Id.ToString();
            fileElementWeb.FileType = fileElement.FileType;
            fileElementWeb.ResourceId = fileElement.ResourceId;
            // The server's MasterId is exposed under the FileMasterId name and attribute.
            fileElementWeb.FileMasterId = fileElement.MasterId;
            // A null property array on the server stays null here.
            fileElementWeb.Properties = FileElementProperty.SetArray(fileElement.Properties);

            return fileElementWeb;
        }

        /// <summary>
        /// Convert a <see cref="Connectivity.Core.Objects.FileElement"/> service object array to a FileElement array.
        /// </summary>
        public static FileElement[] SetArray(Connectivity.Core.Objects.FileElement[] fileElementArray)
        {
            // A null array gives null and an empty array gives an empty array; null entries stay
            // null at the same index.
            if (fileElementArray == null)
            {
                return null;
            }

            FileElement[] fileElementArrayWeb = new FileElement[fileElementArray.Length];
            for (int i = 0; i < fileElementArray.Length; i++)
            {
                fileElementArrayWeb[i] = Set(fileElementArray[i]);
            }

            return fileElementArrayWeb;
        }
    }

    /// <summary>
    /// Definition of a file element property.
    /// </summary>
    /// 
    [XmlType("FileElementPropDef")]
    public class FileElementPropertyDef
    {
        /// <summary>
        /// These names are written as XML text, so renaming a member changes the wire format.
        /// </summary>
        [XmlType("DataType")]
        public enum DataType
        {
            String,
            Long,
            Int,
            Float,
            DateTime
        }

        /// <summary>
        /// Server side id of the property definition.
        /// </summary>
        [XmlAttribute(AttributeName = "Id")] 
        public string Id { get; set; }

        /// <summary>
        /// Unlocalized property definition display name.
        /// </summary>
        [XmlAttribute(AttributeName = "DispName")] 
        public string DisplayName { get; set; }

        /// <summary>
        /// Property data type.
        /// </summary>
        [XmlAttribute(AttributeName = "Typ")] 
        public DataType Type { get; set; }

        /// <summary>
        /// Whether the property is a facet with a discrete set of possible values.
        /// </summary>
        [XmlAttribute(AttributeName = "IsFacet")] 
        public bool IsFacet { get; set; }

        /// <summary>
        /// Whether this is a system property known by both the client and the server.
        /// </summary>
        [XmlAttribute(AttributeName = "IsSys")] 
        public bool IsSystem { get; set; }

        /// <summary>
        /// Convert a <see cref="IndexablePropertyDef"/> service object to a FileElementPropertyDef object.
        /// </summary>
        public static FileElementPropertyDef Set(Connectivity.Core.Objects.IndexablePropertyDef propDef)
        {
            if (propDef == null)
            {
                return null;
            }

            FileElementPropertyDef propDefWeb = new FileElementPropertyDef();
            propDefWeb.Id = propDef.Id;
            propDefWeb.DisplayName = propDef.DisplayName;
            // The type is assigned directly, so the server's property definition type has to
            // expose this same enum or a compatible one.
            propDefWeb.Type = (FileElementPropertyDef.DataType)propDef.Type;
            propDefWeb.IsFacet = propDef.IsFacet;
            propDefWeb.IsSystem = propDef.IsSystem;

            return propDefWeb;
        }
    }

    /// <summary>
    /// An indexable property, made up of a property definition and an indexed value.
    /// </summary>
    /// 
    [XmlType("FileElementProp")]
    public class FileElementProperty
    {
        /// <summary>
        /// Some metadata about the property, including an Id, display name, type, etc.
        /// </summary>
        [XmlElement(ElementName = "PropDef")] 
        public FileElementPropertyDef PropertyDef { get; set; }

        /// <summary>
        /// The value of the property.
        /// </summary>
        [XmlElement(ElementName = "Val")] 
        public object Value { get; set; }

        /// <summary>
        /// Convert a <see cref="Connectivity.Core.Objects.IndexableProperty"/> service object to a FileElementProperty object.
        /// </summary>
        public static FileElementProperty Set(Connectivity.Core.Objects.IndexableProperty prop)
        {
            // Null in gives null out; a property with a null definition gets a null PropertyDef as
            // well.
            if (prop == null)
            {
                return null;
            }

            FileElementProperty propWeb = new FileElementProperty();
            propWeb.PropertyDef = FileElementPropertyDef.Set(prop.PropertyDef);
            // The value is passed through as an object, and XmlSerializer can only write it if its
            // runtime type is one the serializer knows how to handle.
            propWeb.Value = prop.Value;

            return propWeb;
        }

        /// <summary>
        /// Convert a <see cref="Connectivity.Core.Objects.IndexableProperty"/> service object array to a FileElementProperty array.
        /// </summary>
        public static FileElementProperty[] SetArray(Connectivity.Core.Objects.IndexableProperty[] propArray)
        {
            // A null array gives null and an empty array gives an empty array; each index keeps
            // its position.
            if (propArray == null)
            {
                return null;
            }

            FileElementProperty[] propArrayWeb = new FileElementProperty[propArray.Length];
            for (int i = 0; i < propArray.Length; i++)
            {
                propArrayWeb[i] = Set(propArray[i]);
            }

            return propArrayWeb;
        }
    }

    // Files
    [XmlType("File")]
    public class File
    {
        [XmlAttribute(AttributeName = "Name")]
        public string m_name;
        [XmlAttribute(AttributeName = "VerName")]
        public string m_versionName;
        [XmlAttribute(AttributeName = "VerNum")]
        public int m_versionNum;
        [XmlAttribute(AttributeName = "MaxCkInVerNum")]
        public int m_maxCkInVersionNum;
        [XmlAttribute(AttributeName = "CreateUserId")]
        public long m_createUserId;
        /// <summary>
        /// The checksum is copied across as it is and is never checked here.
        /// </summary>
        [XmlAttribute(AttributeName = "Cksum")]
        public int m_checkSum;
        [XmlAttribute(AttributeName = "FileSize")]
        public long m_fileSize;
        [XmlAttribute(AttributeName = "CreateUserName")]
        public string m_createUserName;
        [XmlAttribute(AttributeName = "CheckedOut")]
        public bool m_checkedOut;
        /// <summary>
        /// These enum-typed attributes are serialized by member name, so the server enums they come
        /// from fix the wire values.
        /// </summary>
        [XmlAttribute(AttributeName = "FileClass")]
        public FileClassification m_fileClassification;
        [XmlAttribute(AttributeName = "Locked")]
        public bool m_locked;
        [XmlAttribute(AttributeName = "Hidden")]
        public bool m_hidden;
        [XmlAttribute(AttributeName = "Cloaked")]
        public bool m_cloaked;
        [XmlAttribute(AttributeName = "FileStatus")]
        public FileStatus m_fileStatus;
        [XmlAttribute(AttributeName = "IsOnSite")]
        public bool m_isOnSite;
        [XmlAttribute(AttributeName = "DesignVisAttmtStatus")]
        public DesignVisualizationAttachmentStatus m_designVisualizationAttachmentStatus;
        [XmlElement(ElementName = "FileRev")]
        public FileRevisionInfo m_fileRevInfo;
        [XmlElement(ElementName = "FileLfCyc")]
        public FileLifeCycleInfo m_fileLifeCycleInfo;
        [XmlElement(ElementName = "Cat")]
        public FileCategoryInfo m_fileCatInfo;

        [XmlAttribute(AttributeName="ControlledByChangeOrder")]
        public bool m_controlledByChangeOrder;

        /// <summary>
        /// -1 and DateTime.MinValue are the defaults for a File that was not built from a server
        /// file, such as the placeholders made for null entries.
        /// </summary>
        [XmlAttribute(AttributeName = "Id")]
        public long m_id = -1;
        [XmlAttribute(AttributeName = "MasterId")]
        public long m_masterId = -1;
        [XmlAttribute(AttributeName = "CkInDate")]
        public DateTime m_checkInDate = DateTime.MinValue;
        /// <summary>
        /// Empty strings rather than null keep these attributes present in the XML of a placeholder
        /// File, because XmlSerializer leaves out null attributes.
        /// </summary>
        [XmlAttribute(AttributeName = "Comm")]
        public string m_comment = "";
        [XmlAttribute(AttributeName = "CreateDate")]
        public DateTime m_createDate = DateTime.MinValue;
        [XmlAttribute(AttributeName = "ModDate")]
        public DateTime m_modDate = DateTime.MinValue;
        [XmlAttribute(AttributeName = "FolderId")]
        public long m_folderId = -1;
        [XmlAttribute(AttributeName = "CkOutSpec")]
        public string m_checkedOutSpec = "";
        [XmlAttribute(AttributeName = "CkOutMach")]
        public string m_checkedOutMachine = "";
        [XmlAttribute(AttributeName = "CkOutUserId")]
        public long m_checkedOutUserId = -1;

        public File()
        {
            // The nested info objects are created so that a default File still serializes its
            // FileRev, FileLfCyc and Cat elements instead of leaving them out.
            m_fileRevInfo = new FileRevisionInfo();
            m_fileLifeCycleInfo = new FileLifeCycleInfo();
            m_fileCatInfo = new FileCategoryInfo();
        }

        public File(Connectivity.Document.Objects.File srvSideFile)
        {
            Set(srvSideFile);
        }

        // Gets
        public void Set(Connectivity.Document.Objects.File srvSideFile)
        {
			// A null server file throws; SetArray avoids this by checking for null first.
			if (srvSideFile == null)
				throw new XmlSerializeException(typeof(Connectivity.Document.Objects.File));
	
			// The web Id holds the iteration id, while the master id is kept separately below, so
			// Id names one version of the file and not the file as a whole.
			m_id				= srvSideFile.FileIterationId;
			m_name				= srvSideFile.FileName;
            m_versionName       = srvSideFile.VersionFileName;

			m_masterId			= srvSideFile.FileMasterId;
			// The iteration number is exposed as the version number.
			m_versionNum		= srvSideFile.IterationNumber;
            m_checkInDate = srvSideFile.CheckinDate;
			m_comment			= srvSideFile.Comment;
			m_createDate		= srvSideFile.CreateDate;
			m_createUserId		= srvSideFile.CreateUserId;
			m_checkSum			= srvSideFile.Checksum;
			m_fileSize			= srvSideFile.FileSize;
			m_modDate			= srvSideFile.ModDate;
			m_createUserName	= srvSideFile.CreateUserName;
			m_checkedOut		= srvSideFile.CheckedOut;
			m_folderId			= srvSideFile.FolderId;
			m_checkedOutSpec	= srvSideFile.CheckoutLocalSpec;
			m_checkedOutMachine = srvSideFile.CheckoutMachine;
			m_checkedOutUserId	= srvSideFile.CheckoutUserId;
            m_maxCkInVersionNum = srvSideFile.MaxCkInIterationNumber;

            m_fileClassification = (FileClassification)srvSideFile.FileClassification;
            // The server's ReadOnly flag is exposed as Locked.
            m_locked = srvSideFile.ReadOnly;
            m_hidden = srvSideFile.Hidden;
            m_cloaked = srvSideFile.Cloaked;
            m_fileStatus = (FileStatus)srvSideFile.FileStatus;
            m_isOnSite = srvSideFile.IsOnSite;
            m_designVisualizationAttachmentStatus = (DesignVisualizationAttachmentStatus)srvSideFile.DesignVisualizationAttachmentStatus;
            // New info wrappers are built from the server parts, so their constructors decide how
            // a null server part is handled.
            m_fileRevInfo = new FileRevisionInfo(srvSideFile.FileRevisionInfo);
            m_fileLifeCycleInfo = new FileLifeCycleInfo(srvSideFile.FileLifeCycleInfo);
            m_fileCatInfo = new FileCategoryInfo(srvSideFile.FileCategoryInfo);
            m_controlledByChangeOrder = srvSideFile.ControlledByChangeOrder;
        }

        // Sets
        public static void SetArray(out File[] fileArr, ArrayList fileArrList)
        {
            // The out array is null for both null and empty input, so callers cannot rely on
            // receiving an empty array.
            fileArr = null;
            if ((fileArrList != null) && (fileArrList.Count > 0))
            {
                fileArr = new File[fileArrList.Count];
                for (int i = 0; i < fileArrList.Count; i++)
                {
                    if (fileArrList[i] != null)
                    {
                        // The cast throws InvalidCastException if the list holds anything other
                        // than server File objects.
                        fileArr[i] = new File((Connectivity.Document.Objects.File)fileArrList[i]);
                    }
                    else
                    {
                        // A null entry turns into a default File instead of a null slot, which
                        // keeps every index serializable and in its original position.
                        fileArr[i] = new File();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Defines a single file array. Useful for passing 2-D arrays (arrays of File array objects).
    /// </summary>
    [XmlType("FileArray")]
    public class FileArray
    {
        /// <summary>
        /// Array of File objects.
        /// </summary>
        public File[] Files;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public FileArray()
        {
        }

        /// <summary>
        /// Creates own files array object with supplied files array object.
        /// </summary>
        /// <param name="files">Array of files.</param>
        public FileArray(File[] files)
        {
            Files = files;
        }

        /// <summary>
        /// This function converts Server Side Array List object into two dimensional array of file serializable objects.
        /// </summary>
        /// <param name="fileArrays">
        /// [out] Array of File Array serializable objects.
        /// </param>
        /// <param name="fileArrayList">
        /// Server Side Array List object.
        /// </param>
        public static void SetArray(out FileArray[] fileArrays, ArrayList fileArrayList)
        {
            // The result is null when the outer list is null or empty.
            fileArrays = null;
            if ((fileArrayList != null) && (fileArrayList.Count > 0))
            {
                fileArrays = new FileArray[fileArrayList.Count];
                for (int i = 0; i < fileArrayList.Count; i++)
                {
                    File[] arrFiles;
                    // Each inner entry must be an ArrayList or null; a null or empty inner list
                    // gives a FileArray whose Files is null.
                    File.SetArray(out arrFiles, (ArrayList)fileArrayList[i]);
                    fileArrays[i] = new FileArray(arrFiles);
                }
            }
        }
    }
}
