/*
 * Defines XML-serializable counterparts of server-side category rule sets, server category
 * settings, entity-class associations, property definitions and association property definitions.
 * Outbound data enters through constructors that call Set, which copies each server field and
 * throws XmlSerializeException when the source is null. Static ToArray, SetArray and
 * ToArrayAllowNull helpers apply that copy element by element to lists, arrays or ArrayLists.
 * Inbound data is turned back into server objects by ToSrvObject, ToSrvObj and ToSrvObjList. Enums
 * are cast between the web and core types, so their underlying numbers must line up, and the short
 * XML names fix the wire format.
 */
using System.Collections;
using System.Collections.Generic;
using System.ServiceModel;
using System;
using System.Xml;
using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects.v16
{
    /// <summary>
    /// Wire shape of a category's rule set, serialized under the short type name CatRuleSet.
    /// </summary>
    [XmlType("CatRuleSet")]
    public class CategoryRuleSet
    {
        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to create instances while reading
        /// XML, so this one must stay.
        /// </summary>
        public CategoryRuleSet() { }



        [XmlAttribute("CatId", AttributeName = "CatId")]
        public System.Int64 m_categoryId;

        /// <summary>
        /// The field initializer runs before deserialization fills fields, so an element without an
        /// IsAct attribute comes back enabled.
        /// </summary>
        [XmlAttribute("IsAct", AttributeName = "IsAct")]
        public Boolean m_ruleSetEnabled = true;

        /// <summary>
        /// Can be null after deserialization if the RuleSet element is missing; ToSrvObject checks
        /// for that before converting.
        /// </summary>
        [XmlElement(ElementName = "RuleSet")]
        public RuleSet m_ruleSet;


        /// <summary>
        /// Delegates to Set so that both creation paths share the same null check and field
        /// copying.
        /// </summary>
        public CategoryRuleSet(Connectivity.Core.Behaviors.Objects.CategoryRuleSet srvSideObj)
        {
            Set(srvSideObj);
        }

        public void Set(Connectivity.Core.Behaviors.Objects.CategoryRuleSet srvSideObj)
        {
            // A null source is rejected with an exception that names the server type, rather than
            // leaving a half-filled object.
            if (srvSideObj == null)
            {
                throw new XmlSerializeException(typeof(Connectivity.Core.Behaviors.Objects.CategoryRuleSet));
            }

            m_categoryId = srvSideObj.CategoryId;
            m_ruleSetEnabled = srvSideObj.RuleSetEnabled;
            // The nested rule set is wrapped in its own web object, which does its own copying of
            // the server rule set.
            m_ruleSet = new RuleSet(srvSideObj.RuleSet);
        }


        /// <summary>
        /// Returns null, not an empty array, when the list is null or empty, so callers must treat
        /// null as "no rule sets". Each element goes through the copying constructor, so a null
        /// entry throws XmlSerializeException; a list of three entries yields a three-element array
        /// in the same order.
        /// </summary>
        public static Connectivity.Web.Services.Objects.v16.CategoryRuleSet[] ToArray(List<Connectivity.Core.Behaviors.Objects.CategoryRuleSet> inCatRuleSets)
        {
            if (inCatRuleSets == null || inCatRuleSets.Count < 1)
                return null;

            var outCatRuleSets = new Connectivity.Web.Services.Objects.v16.CategoryRuleSet[inCatRuleSets.Count];
            for (var i = 0; i < inCatRuleSets.Count; ++i)
                outCatRuleSets[i] = new Connectivity.Web.Services.Objects.v16.CategoryRuleSet(inCatRuleSets[i]);
            
            return outCatRuleSets;
        }


        /// <summary>
        /// Rebuilds the server object from the serialized fields; a missing rule set is passed on
        /// as null instead of failing.
        /// </summary>
        public Connectivity.Core.Behaviors.Objects.CategoryRuleSet ToSrvObject()
        {
            Connectivity.Core.Behaviors.Objects.RuleSet rt = null;
            if (m_ruleSet != null)
                rt = m_ruleSet.ToSrvObject();

            // The server constructor takes the category id, the rule set and the enabled flag, in
            // that order.
            return new Connectivity.Core.Behaviors.Objects.CategoryRuleSet(m_categoryId, rt, m_ruleSetEnabled);
        }
    }

    /// <summary>
    /// Wire shape of the server-wide category settings, serialized as SysCatCfg.
    /// </summary>
    [XmlType("SysCatCfg")]
    public class ServerCategoryCfg
    {
        public ServerCategoryCfg() { }


        /// <summary>
        /// Defaults to enabled, so XML that leaves out IsAct deserializes as active.
        /// </summary>
        [XmlAttribute("IsAct", AttributeName = "IsAct")]
        public Boolean m_srv_categoryBehEnabled = true;

        /// <summary>
        /// Serialized as an EntityClassCatCfgArray element holding one EntClassCatCfg child per
        /// entry.
        /// </summary>
        [XmlArray(ElementName = "EntityClassCatCfgArray")]
        [XmlArrayItem(ElementName = "EntClassCatCfg")]
        public Connectivity.Web.Services.Objects.v16.EntityClassCategorySupportCfg[] m_entClsPropCfgs;

        public ServerCategoryCfg(Connectivity.Core.Behaviors.Objects.ServerCategoryCfg srvSideObj)
        {
            Set(srvSideObj);
        }

        /// <summary>
        /// Copies the enabled flag and converts the per-entity-class settings; a null source
        /// throws, as in the other Set methods.
        /// </summary>
        public void Set(Connectivity.Core.Behaviors.Objects.ServerCategoryCfg srvSideObj)
        {
            if (srvSideObj == null)
            {
                throw new XmlSerializeException(typeof(Connectivity.Core.Behaviors.Objects.ServerCategoryCfg));
            }

            m_srv_categoryBehEnabled = srvSideObj.Server_CategoryBehaviorEnabled;
            // The list conversion is delegated to EntityClassCategorySupportCfg.ToArray, so what
            // this field holds for an empty list is decided there.
            m_entClsPropCfgs = EntityClassCategorySupportCfg.ToArray(srvSideObj.EntityClassCategorySupportCfgs);
        }
    }

    /// <summary>
    /// Links a property definition to a base entity class id and the direction in which mapping is
    /// allowed.
    /// </summary>
    [XmlType("EntClassAssoc")]
    public class EntityClassAssocToPropertyDefinition
    {
        #region Wrapped Members

        /// <summary>
        /// Base Entity Class of Property Definition.
        /// </summary>
        [XmlAttribute("EntClassId", AttributeName = "EntClassId")]
        public string m_entClassBaseId = string.Empty;

        /// <summary>
        /// Supported Mapping Direction.
        /// </summary>
        [XmlAttribute("MapDirection", AttributeName = "MapDirection")]
        public SupportedMappingDirection m_supportedMappingDir = SupportedMappingDirection.None;

        #endregion Wrapped Members

        #region Constructors

        /// <summary>
        /// Parameterless constructor required by XmlSerializer when reading EntClassAssoc elements.
        /// </summary>
        public EntityClassAssocToPropertyDefinition() { }

        /// <summary>
        /// Unlike the other types, this one copies inline rather than through a Set method; a null
        /// source still throws XmlSerializeException.
        /// </summary>
        public EntityClassAssocToPropertyDefinition(Connectivity.Core.Objects.EntityClassAssocToPropertyDefinition srvObj)
        {
            // null values
            m_entClassBaseId = string.Empty;
            m_supportedMappingDir = SupportedMappingDirection.None;

            if (srvObj == null)
            {
                throw new XmlSerializeException(typeof(Connectivity.Core.Objects.EntityClassAssocToPropertyDefinition));
            }
            m_entClassBaseId = srvObj.EntityClassBaseId;
            // The enum cast keeps the numeric value and does not check that the value is defined
            // in the web enum.
            m_supportedMappingDir = (SupportedMappingDirection)srvObj.SupportedMapDir;

        }


        #endregion Constructors

        #region Static Methods
        /// <summary>
        /// Returns null for a null or empty list. The foreach with a separate counter fills the
        /// array positionally, and a null entry throws through the constructor.
        /// </summary>
        public static Connectivity.Web.Services.Objects.v16.EntityClassAssocToPropertyDefinition[] ToArray(List<Connectivity.Core.Objects.EntityClassAssocToPropertyDefinition> srvEClassPropDefs)
        {
            if (srvEClassPropDefs == null || srvEClassPropDefs.Count == 0)
                return null;

            int i = 0;
            var webEClassPropDefs = new Connectivity.Web.Services.Objects.v16.EntityClassAssocToPropertyDefinition[srvEClassPropDefs.Count];
            foreach (Connectivity.Core.Objects.EntityClassAssocToPropertyDefinition srvObj in srvEClassPropDefs)
            {
                webEClassPropDefs[i++] = new Connectivity.Web.Services.Objects.v16.EntityClassAssocToPropertyDefinition(srvObj);
            }
            return webEClassPropDefs;
        }


        /// <summary>
        /// A null input yields null. Otherwise a new EntityClassBL is created for the call, and it
        /// builds the server object from the id and the mapping direction cast back to the core
        /// enum.
        /// </summary>
        public static Connectivity.Core.Objects.EntityClassAssocToPropertyDefinition ToSrvObj(Connectivity.Web.Services.Objects.v16.EntityClassAssocToPropertyDefinition webObj)
        {
            if (webObj == null)
                return null;

            return new Connectivity.Core.BusinessLogic.EntityClassBL().CreateEntityClassAssocToPropertyDefinition(webObj.m_entClassBaseId, (Connectivity.Core.Objects.SupportedMappingDirection)webObj.m_supportedMappingDir);
        }

        /// <summary>
        /// Returns an empty list, not null, when the array is null; PropertyDefinition.ToSrvObj
        /// depends on this to give the server object a non-null association list. One EntityClassBL
        /// instance is reused for every element. Elements must be non-null, since their fields are
        /// read directly.
        /// </summary>
        public static List<Connectivity.Core.Objects.EntityClassAssocToPropertyDefinition> ToSrvObjList(Connectivity.Web.Services.Objects.v16.EntityClassAssocToPropertyDefinition[] webObjs)
        {
            if (webObjs == null)
                return new List<Core.Objects.EntityClassAssocToPropertyDefinition>();

            var svrObjEClassAssoc = new List<Connectivity.Core.Objects.EntityClassAssocToPropertyDefinition>();

            var bl = new Connectivity.Core.BusinessLogic.EntityClassBL();
            for (int i = 0; i < webObjs.Length; ++i)
            {
                Connectivity.Core.Objects.EntityClassAssocToPropertyDefinition srvEClassAssoc = null;

                srvEClassAssoc = bl.CreateEntityClassAssocToPropertyDefinition(webObjs[i].m_entClassBaseId, (Connectivity.Core.Objects.SupportedMappingDirection)webObjs[i].m_supportedMappingDir);
                svrObjEClassAssoc.Add(srvEClassAssoc);
            }

            return svrObjEClassAssoc;
        }
        #endregion Static Methods
    }


    /// <summary>
    /// Wire shape of a property definition, serialized as PropDef with its entity-class
    /// associations nested inside it.
    /// </summary>
    [XmlType("PropDef")]
    public class PropertyDefinition
    {
        #region Wrapped Members

        [XmlAttribute("Id", AttributeName = "Id")]
        public System.Int64 m_ID;

        [XmlAttribute("Typ", AttributeName = "Typ")]
        public DataType m_dataType;

        [XmlAttribute("IsBasicSrch", AttributeName = "IsBasicSrch")]
        public Boolean m_basicSearch;

        /// <summary>
        /// Typed as object so that the DfltVal element can carry a default of whatever data type
        /// the property has.
        /// </summary>
        [XmlElement(ElementName = "DfltVal")]
        public object m_defaultValue;

        [XmlAttribute("UsageCount", AttributeName = "UsageCount")]
        public int m_usageCount;

        /// <summary>
        /// Null when the server object has no associations, because the ToArray helper returns null
        /// for an empty list.
        /// </summary>
        [XmlArray(ElementName = "EntClassAssocArray")]
        [XmlArrayItem(ElementName = "EntClassAssoc")]
        public Connectivity.Web.Services.Objects.v16.EntityClassAssocToPropertyDefinition[] m_entClsAssocs;

        [XmlAttribute("DispName", AttributeName = "DispName")]
        public string m_displayName = string.Empty;

        [XmlAttribute("SysName", AttributeName = "SysName")]
        public string m_systemName = string.Empty;

        [XmlAttribute("IsAct", AttributeName = "IsAct")]
        public Boolean m_active = true;

        /// <summary>
        /// Both flags default to true, so a default-constructed or attribute-less definition counts
        /// as active and as a system property.
        /// </summary>
        [XmlAttribute("IsSys", AttributeName = "IsSys")]
        public Boolean m_IsSystem = true;

        #endregion Wrapped Members

        #region Constructors

        public PropertyDefinition() { }

        public PropertyDefinition(Connectivity.Core.Objects.PropertyDefinition srvSidePropDef)
        {
            Set(srvSidePropDef);
        }

        /// <summary>
        /// Copies identity, names, data type, flags, default value and associations from the server
        /// object; a null source throws.
        /// </summary>
        public void Set(Connectivity.Core.Objects.PropertyDefinition srvSidePropDef)
        {

            if (srvSidePropDef == null)
            {
                throw new XmlSerializeException(typeof(Connectivity.Core.Objects.PropertyDefinition));
            }

            m_ID = srvSidePropDef.Id;
            m_displayName = srvSidePropDef.DisplayName;
            m_systemName = srvSidePropDef.SystemName;
            // The DataType cast relies on the web and core enums sharing underlying values.
            m_dataType = (DataType)srvSidePropDef.DataType;
            m_active = srvSidePropDef.Active;
            m_basicSearch = srvSidePropDef.BasicSearch;
            m_defaultValue = srvSidePropDef.DefaultValue;
            m_IsSystem = srvSidePropDef.IsSystem;
            m_entClsAssocs = EntityClassAssocToPropertyDefinition.ToArray(srvSidePropDef.EntityClassAssocs);
        }

        /// <summary>
        /// The out array starts as null and stays null for an empty ArrayList. ArrayList.ToArray
        /// with a type throws InvalidCastException if any element is not a core PropertyDefinition.
        /// Null entries become default-constructed web objects (Id 0, empty names, active, system),
        /// so [a, null, b] turns into three elements with a placeholder in the middle.
        /// </summary>
        public static void SetArray(out Connectivity.Web.Services.Objects.v16.PropertyDefinition[] propDefArr, ArrayList propDefArrList)
        {
            propDefArr = null;
            var srvPropDefArr = (Connectivity.Core.Objects.PropertyDefinition[])propDefArrList.ToArray(typeof(Connectivity.Core.Objects.PropertyDefinition));
            if (srvPropDefArr.Length > 0)
            {
                propDefArr = new Connectivity.Web.Services.Objects.v16.PropertyDefinition[srvPropDefArr.Length];
                for (int i = 0; i < srvPropDefArr.Length; i++)
                {
                    if (srvPropDefArr[i] != null)
                    {
                        propDefArr[i] = new Connectivity.Web.Services.Objects.v16.PropertyDefinition(srvPropDefArr[i]);
                    }
                    else
                    {
                        propDefArr[i] = new Connectivity.Web.Services.Objects.v16.PropertyDefinition();
                    }
                }
            }
        }

        /// <summary>
        /// Same as the ArrayList overload but for a typed list, which must be non-null because its
        /// Count is read at once.
        /// </summary>
        public static void SetArray(out Connectivity.Web.Services.Objects.v16.PropertyDefinition[] propDefArr, List<Connectivity.Core.Objects.PropertyDefinition> propDefList)
        {
            propDefArr = null;

            if (propDefList.Count > 0)
            {
                propDefArr = new Connectivity.Web.Services.Objects.v16.PropertyDefinition[propDefList.Count];
                for (int i = 0; i < propDefList.Count; ++i)
                {
                    if (propDefList[i] != null)
                    {
                        propDefArr[i] = new Connectivity.Web.Services.Objects.v16.PropertyDefinition(propDefList[i]);
                    }
                    else
                    {
                        propDefArr[i] = new Connectivity.Web.Services.Objects.v16.PropertyDefinition();
                    }
                }
            }
        }
        #endregion


        #region Static Methods

        /// <summary>
        /// Null or empty input gives null. Each element is cast to the core type, so a foreign
        /// element throws InvalidCastException, and a null element is passed to Set, which throws.
        /// </summary>
        public static Connectivity.Web.Services.Objects.v16.PropertyDefinition[] ToArray(ArrayList propertyDefs)
        {
            if (propertyDefs == null || propertyDefs.Count == 0)
                return null;

            var webPropDefs = new Connectivity.Web.Services.Objects.v16.PropertyDefinition[propertyDefs.Count];
            for (int i = 0; i < propertyDefs.Count; ++i)
            {
                webPropDefs[i] = new Connectivity.Web.Services.Objects.v16.PropertyDefinition((Connectivity.Core.Objects.PropertyDefinition)propertyDefs[i]);
            }
            return webPropDefs;
        }


        /// <summary>
        /// Has no null or empty check: an empty array gives an empty array rather than null, and a
        /// null array or null element throws.
        /// </summary>
        public static Connectivity.Web.Services.Objects.v16.PropertyDefinition[] ToArray(Connectivity.Core.Objects.PropertyDefinition[] propDefs)
        {
            var webPropDefs = new Connectivity.Web.Services.Objects.v16.PropertyDefinition[propDefs.Length];
            for (int i = 0; i < propDefs.Length; ++i)
            {
                webPropDefs[i] = new Connectivity.Web.Services.Objects.v16.PropertyDefinition(propDefs[i]);
            }
            return webPropDefs;
        }

        /// <summary>
        /// List version of the overload above, with the same behavior for empty, null and
        /// null-element input.
        /// </summary>
        public static Connectivity.Web.Services.Objects.v16.PropertyDefinition[] ToArray(List<Connectivity.Core.Objects.PropertyDefinition> propDefs)
        {
            var webPropDefs = new Connectivity.Web.Services.Objects.v16.PropertyDefinition[propDefs.Count];
            for (int i = 0; i < propDefs.Count; ++i)
            {
                webPropDefs[i] = new Connectivity.Web.Services.Objects.v16.PropertyDefinition(propDefs[i]);
            }
            return webPropDefs;
        }

        /// <summary>
        /// Keeps null entries as null in the output, where ToArray would throw and SetArray would
        /// put a default object. For example [a, null] maps to [web(a), null]. The list itself must
        /// be non-null.
        /// </summary>
        public static Connectivity.Web.Services.Objects.v16.PropertyDefinition[] ToArrayAllowNull(List<Connectivity.Core.Objects.PropertyDefinition> propDefs)
        {
            var webPropDefs = new Connectivity.Web.Services.Objects.v16.PropertyDefinition[propDefs.Count];
            for (int i = 0; i < propDefs.Count; ++i)
            {
                if (propDefs[i] == null)
                    webPropDefs[i] = null;
                else
                    webPropDefs[i] = new Connectivity.Web.Services.Objects.v16.PropertyDefinition(propDefs[i]);
            }
            return webPropDefs;
        }

        /// <summary>
        /// Returns null for null input. Otherwise it passes the fields to the server constructor in
        /// its order: id, system flag, display name, system name, data type, active, basic search,
        /// default value, associations.
        /// </summary>
        public static Connectivity.Core.Objects.PropertyDefinition ToSrvObj(Connectivity.Web.Services.Objects.v16.PropertyDefinition webPDef)
        {
            Connectivity.Core.Objects.PropertyDefinition srvObj = null;
            if (webPDef == null)
                return srvObj;

            // The associations always reach the server as a list, because ToSrvObjList turns a
            // null array into an empty list.
            srvObj = new Core.Objects.PropertyDefinition(webPDef.m_ID, webPDef.m_IsSystem, webPDef.m_displayName, webPDef.m_systemName,
                                                                                        (Core.Enums.DataType)webPDef.m_dataType, webPDef.m_active, webPDef.m_basicSearch, webPDef.m_defaultValue,
                                                                                            EntityClassAssocToPropertyDefinition.ToSrvObjList(webPDef.m_entClsAssocs));
            return srvObj;
        }

        #endregion
    }


    /// <summary>
    /// Wire shape of an association property, serialized as AssocPropDef; it has fewer fields than
    /// PropDef, with no basic-search flag, system flag or entity-class associations.
    /// </summary>
    [XmlType("AssocPropDef")]
    public class AssociationPropertyDefinition
    {
        #region Wrapped Members

        [XmlAttribute("Id", AttributeName = "Id")]
        public System.Int64 m_ID;

        [XmlAttribute("Typ", AttributeName = "Typ")]
        public DataType m_dataType;

        [XmlElement(ElementName = "DfltVal")]
        public object m_defaultValue;

        [XmlAttribute("UsageCount", AttributeName = "UsageCount")]
        public int m_usageCount;

        [XmlAttribute("DispName", AttributeName = "DispName")]
        public string m_displayName = string.Empty;

        [XmlAttribute("SysName", AttributeName = "SysName")]
        public string m_systemName = string.Empty;

        [XmlAttribute("IsAct", AttributeName = "IsAct")]
        public Boolean m_active = true;

        #endregion Wrapped Members

        #region Constructors

        /// <summary>
        /// Parameterless constructor required by XmlSerializer.
        /// </summary>
        public AssociationPropertyDefinition() { }

        public AssociationPropertyDefinition(Connectivity.Core.Objects.AssociationPropertyDefinition srvSidePropDef)
        {
            Set(srvSidePropDef);
        }

        /// <summary>
        /// Copies id, names, data type, active flag and default value; a null source throws
        /// XmlSerializeException.
        /// </summary>
        public void Set(Connectivity.Core.Objects.AssociationPropertyDefinition srvSidePropDef)
        {

            if (srvSidePropDef == null)
            {
                throw new XmlSerializeException(typeof(Connectivity.Core.Objects.AssociationPropertyDefinition));
            }

            m_ID = srvSidePropDef.Id;
            m_displayName = srvSidePropDef.DisplayName;
            m_systemName = srvSidePropDef.SystemName;
            m_dataType = (DataType)srvSidePropDef.DataType;
            m_active = srvSidePropDef.Active;
            m_defaultValue = srvSidePropDef.DefaultValue;
        }

        /// <summary>
        /// The out array stays null for an empty ArrayList. Elements of another type make the typed
        /// ToArray call throw, and null entries become default-constructed, active objects with
        /// empty names.
        /// </summary>
        public static void SetArray(out Connectivity.Web.Services.Objects.v16.AssociationPropertyDefinition[] propDefArr, ArrayList propDefArrList)
        {
            propDefArr = null;
            var srvPropDefArr = (Connectivity.Core.Objects.AssociationPropertyDefinition[])propDefArrList.ToArray(typeof(Connectivity.Core.Objects.AssociationPropertyDefinition));
            if (srvPropDefArr.Length > 0)
            {
                propDefArr = new Connectivity.Web.Services.Objects.v16.AssociationPropertyDefinition[srvPropDefArr.Length];
                for (int i = 0; i < srvPropDefArr.Length; i++)
                {
                    if (srvPropDefArr[i] != null)
                    {
                        propDefArr[i] = new Connectivity.Web.Services.Objects.v16.AssociationPropertyDefinition(srvPropDefArr[i]);
                    }
                    else
                    {
                        propDefArr[i] = new Connectivity.Web.Services.Objects.v16.AssociationPropertyDefinition();
                    }
                }
            }
        }

        /// <summary>
        /// Typed-list form of the method above; the list must be non-null.
        /// </summary>
        public static void SetArray(out Connectivity.Web.Services.Objects.v16.AssociationPropertyDefinition[] propDefArr, List<Connectivity.Core.Objects.AssociationPropertyDefinition> propDefList)
        {
            propDefArr = null;

            if (propDefList.Count > 0)
            {
                propDefArr = new Connectivity.Web.Services.Objects.v16.AssociationPropertyDefinition[propDefList.Count];
                for (int i = 0; i < propDefList.Count; ++i)
                {
                    if (propDefList[i] != null)
                    {
                        propDefArr[i] = new Connectivity.Web.Services.Objects.v16.AssociationPropertyDefinition(propDefList[i]);
                    }
                    else
                    {
                        propDefArr[i] = new Connectivity.Web.Services.Objects.v16.AssociationPropertyDefinition();
                    }
                }
            }
        }
        #endregion

        #region Static Methods

        /// <summary>
        /// Null or empty input gives null, and each element is cast to the core association type
        /// before conversion.
        /// </summary>
        public static Connectivity.Web.Services.Objects.v16.AssociationPropertyDefinition[] ToArray(ArrayList propertyDefs)
        {
            if (propertyDefs == null || propertyDefs.Count == 0)
                return null;

            var webPropDefs = new Connectivity.Web.Services.Objects.v16.AssociationPropertyDefinition[propertyDefs.Count];
            for (int i = 0; i < propertyDefs.Count; ++i)
            {
                webPropDefs[i] = new Connectivity.Web.Services.Objects.v16.AssociationPropertyDefinition((Connectivity.Core.Objects.AssociationPropertyDefinition)propertyDefs[i]);
            }
            return webPropDefs;
        }


        /// <summary>
        /// An empty array gives an empty array; a null array or element throws.
        /// </summary>
        public static Connectivity.Web.Services.Objects.v16.AssociationPropertyDefinition[] ToArray(Connectivity.Core.Objects.AssociationPropertyDefinition[] propDefs)
        {
            var webPropDefs = new Connectivity.Web.Services.Objects.v16.AssociationPropertyDefinition[propDefs.Length];
            for (int i = 0; i < propDefs.Length; ++i)
            {
                webPropDefs[i] = new Connectivity.Web.Services.Objects.v16.AssociationPropertyDefinition(propDefs[i]);
            }
            return webPropDefs;
        }

        /// <summary>
        /// List form with the same empty and null behavior as the array overload.
        /// </summary>
        public static Connectivity.Web.Services.Objects.v16.AssociationPropertyDefinition[] ToArray(List<Connectivity.Core.Objects.AssociationPropertyDefinition> propDefs)
        {
            var webPropDefs = new Connectivity.Web.Services.Objects.v16.AssociationPropertyDefinition[propDefs.Count];
            for (int i = 0; i < propDefs.Count; ++i)
            {
                webPropDefs[i] = new Connectivity.Web.Services.Objects.v16.AssociationPropertyDefinition(propDefs[i]);
            }
            return webPropDefs;
        }

        /// <summary>
        /// Leaves null positions null instead of throwing or filling in default objects.
        /// </summary>
        public static Connectivity.Web.Services.Objects.v16.AssociationPropertyDefinition[] ToArrayAllowNull(List<Connectivity.Core.Objects.AssociationPropertyDefinition> propDefs)
        {
            var webPropDefs = new Connectivity.Web.Services.Objects.v16.AssociationPropertyDefinition[propDefs.Count];
            for (int i = 0; i < propDefs.Count; ++i)
            {
                if (propDefs[i] == null)
                    webPropDefs[i] = null;
                else
                    webPropDefs[i] = new Connectivity.Web.Services.Objects.v16.AssociationPropertyDefinition(propDefs[i]);
            }
            return webPropDefs;
        }

        /// <summary>
        /// Returns null for null input. Otherwise the rebuilt server object is always marked
        /// UserCreatedInstance, whatever it was when it was sent out.
        /// </summary>
        public static Connectivity.Core.Objects.AssociationPropertyDefinition ToSrvObj(Connectivity.Web.Services.Objects.v16.AssociationPropertyDefinition webPDef)
        {
            Connectivity.Core.Objects.AssociationPropertyDefinition srvObj = null;
            if (webPDef == null)
                return srvObj;

            srvObj = new Core.Objects.AssociationPropertyDefinition(webPDef.m_ID, webPDef.m_displayName, webPDef.m_systemName, (Core.Enums.DataType)webPDef.m_dataType
                                                                               , webPDef.m_active, webPDef.m_defaultValue, Core.Objects.AssociationPropClassEnum.UserCreatedInstance);
            return srvObj;
        }

        #endregion
    }
}
