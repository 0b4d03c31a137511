/*
 * Defines the XML forms of property definition info, association property definition info and
 * content source property definitions, and converts each to and from its server-side counterpart.
 * PropertyDefinitionInfo bundles a property definition with its per-entity-class content source
 * mappings, constraints and list values, and hands each part to that part's own converter; the
 * association variant holds only the definition and list values. ContentSourcePropertyDefinition
 * can be filled from the currency server object, from the filestore proxy object or from raw enum
 * values, and it maps back to server objects as an array or a list. The collection converters
 * shown here return null for null or empty input rather than an empty collection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Connectivity.ContentSourceProperties;
using Connectivity.ContentSourceProperties.Currency;
using Connectivity.Core.Objects;
using Connectivity.Server.Proxies.FilestoreService;
using AssociationPropertyDefinition = Connectivity.Web.Services.Objects.v16.AssociationPropertyDefinition;

namespace Connectivity.Web.Services.Objects.v17
{
    // WARNING: We do not namespace model types: The client-side type may be located in a different namespace from
    // the server-side type.

    [XmlTypeAttribute("PropDefInfo")]
    public class PropertyDefinitionInfo
    {
        /// <summary>
        /// Null when the server object had no property definition; ToSrvObject then returns null
        /// for the whole info.
        /// </summary>
        [XmlElementAttribute(ElementName = "PropDef")]
        public PropertyDefinition m_propDef;

        /// <summary>
        /// Per-entity-class content source mappings, converted in both directions by
        /// EntityClassContentSourcePropertyDefinitions.
        /// </summary>
        [XmlArrayAttribute(ElementName = "EntClassCtntSrcPropCfgArray")]
        [XmlArrayItemAttribute(ElementName = "EntClassCtntSrcPropDefs")]
        public EntityClassContentSourcePropertyDefinitions[] m_eClsCtntSrcPropDefs;

        /// <summary>
        /// Property constraints, converted to and from the server list by PropertyConstraint.
        /// </summary>
        [XmlArrayAttribute(ElementName = "PropConstrArray")]
        [XmlArrayItemAttribute(ElementName = "PropertyConstraint")]
        public PropertyConstraint[] m_constraints;

        /// <summary>
        /// Plain objects copied from the server list; null stands for no values.
        /// </summary>
        [XmlArrayAttribute(ElementName = "ListValArray")]
        [XmlArrayItemAttribute(ElementName = "ListVal")]
        public object[] m_listValues;

        public PropertyDefinitionInfo() { }

        /// <summary>
        /// Throws on a null server object. Otherwise each part is converted by its own type, and an
        /// empty list of values is sent as null rather than as an empty array.
        /// </summary>
        public PropertyDefinitionInfo(Connectivity.Core.Objects.PropertyDefinitionInfo srvObj)
        {
            if (srvObj == null)
            {
                throw new XmlSerializeException(typeof(Connectivity.Core.Objects.PropertyDefinitionInfo));
            }

            // A null definition is kept as null instead of throwing, unlike the null check on the
            // whole server object above.
            this.m_propDef = srvObj.PropertyDefinition == null ? null : new PropertyDefinition(srvObj.PropertyDefinition);
            this.m_eClsCtntSrcPropDefs = EntityClassContentSourcePropertyDefinitions.ToArray(srvObj.EntityClassContentSourcePropertyDefs);
            this.m_constraints = PropertyConstraint.ToArray(srvObj.Constraints);
            // For example, a server list with 0 items and a null list both become null here.
            this.m_listValues = srvObj.ListValues == null || srvObj.ListValues.Count < 1 ? null : srvObj.ListValues.ToArray();
        }

        /// <summary>
        /// Null or empty input gives null. Each element goes through the constructor, so a null
        /// element throws instead of leaving a null slot.
        /// </summary>
        public static PropertyDefinitionInfo[] ToArray(List<Connectivity.Core.Objects.PropertyDefinitionInfo> srvObjs)
        {
            if (srvObjs == null || srvObjs.Count == 0)
            {
                return null;
            }

            int i = 0;
            var retPropDefInfos = new PropertyDefinitionInfo[srvObjs.Count];
            foreach (var sPdi in srvObjs)
            {
                retPropDefInfos[i++] = new PropertyDefinitionInfo(sPdi);
            }

            return retPropDefInfos;
        }

        /// <summary>
        /// Rebuilds the server object and uses the definition's own m_ID as the info id. Missing
        /// list values come back as an empty list, so an empty server list that was sent as null
        /// returns as empty, not as null.
        /// </summary>
        public static Connectivity.Core.Objects.PropertyDefinitionInfo ToSrvObject(PropertyDefinitionInfo webPropDefInfo)
        {
            Connectivity.Core.Objects.PropertyDefinitionInfo srvObj = null;
            if (webPropDefInfo == null || webPropDefInfo.m_propDef == null)
            {
                return srvObj;
            }

            List<object> listVals = new List<object>();
            if (webPropDefInfo.m_listValues != null)
            {
                listVals.AddRange(webPropDefInfo.m_listValues);
            }

            srvObj = new Connectivity.Core.Objects.PropertyDefinitionInfo(
                webPropDefInfo.m_propDef.m_ID,
                PropertyDefinition.ToSrvObj(webPropDefInfo.m_propDef),
                EntityClassContentSourcePropertyDefinitions.ToSrvObjList(webPropDefInfo.m_eClsCtntSrcPropDefs),
                PropertyConstraint.ToSrvObjList(webPropDefInfo.m_constraints),
                listVals);
            return srvObj;
        }
    }

    /// <summary>
    /// Association counterpart of PropertyDefinitionInfo. It uses the v16 association definition
    /// type and carries list values, but no content source mappings or constraints.
    /// </summary>
    [XmlTypeAttribute("AssocPropDefInfo")]
    public class AssociationPropertyDefinitionInfo
    {
        [XmlElementAttribute(ElementName = "PropDef")]
        public AssociationPropertyDefinition m_propDef;
        [XmlArrayAttribute(ElementName = "ListValArray")]
        [XmlArrayItemAttribute(ElementName = "ListVal")]
        public object[] m_listValues;

        public AssociationPropertyDefinitionInfo() { }
        /// <summary>
        /// Follows the same rules as PropertyDefinitionInfo: null input throws, a missing
        /// definition stays null, and empty list values become null.
        /// </summary>
        public AssociationPropertyDefinitionInfo(Connectivity.Core.Objects.AssociationPropertyDefinitionInfo srvObj)
        {
            if (srvObj == null)
            {
                throw new XmlSerializeException(typeof(Connectivity.Core.Objects.AssociationPropertyDefinitionInfo));
            }

            this.m_propDef = srvObj.PropertyDefinition == null ? null : new AssociationPropertyDefinition(srvObj.PropertyDefinition);
            this.m_listValues = srvObj.ListValues == null || srvObj.ListValues.Count < 1 ? null : srvObj.ListValues.ToArray();
        }
        /// <summary>
        /// Null or empty input gives null, and a null element throws in the constructor.
        /// </summary>
        public static AssociationPropertyDefinitionInfo[] ToArray(List<Connectivity.Core.Objects.AssociationPropertyDefinitionInfo> srvObjs)
        {
            if (srvObjs == null || srvObjs.Count == 0)
            {
                return null;
            }

            int i = 0;
            AssociationPropertyDefinitionInfo[] retPropDefInfos = new AssociationPropertyDefinitionInfo[srvObjs.Count];
            foreach (var sPdi in srvObjs)
            {
                retPropDefInfos[i++] = new AssociationPropertyDefinitionInfo(sPdi);
            }

            return retPropDefInfos;
        }

        /// <summary>
        /// Returns null when there is no definition. Otherwise the info id comes from the
        /// definition's m_ID, and null list values become an empty list.
        /// </summary>
        public static Connectivity.Core.Objects.AssociationPropertyDefinitionInfo ToSrvObject(AssociationPropertyDefinitionInfo webPropDefInfo)
        {
            Connectivity.Core.Objects.AssociationPropertyDefinitionInfo srvObj = null;
            if (webPropDefInfo == null || webPropDefInfo.m_propDef == null)
            {
                return srvObj;
            }

            List<object> listVals = new List<object>();
            if (webPropDefInfo.m_listValues != null)
            {
                listVals.AddRange(webPropDefInfo.m_listValues);
            }

            srvObj = new Connectivity.Core.Objects.AssociationPropertyDefinitionInfo(
                webPropDefInfo.m_propDef.m_ID,
                AssociationPropertyDefinition.ToSrvObj(webPropDefInfo.m_propDef),
                listVals);
            return srvObj;
        }
    }

    /// <summary>
    /// Web form of one content source property definition: the content source it belongs to, its
    /// moniker and display name, mapping direction, whether new values can be created, its
    /// classification, data type and definition type.
    /// </summary>
    [XmlTypeAttribute("CtntSrcPropDef")]
    public class ContentSourcePropertyDefinition
    {
        [XmlAttributeAttribute(AttributeName = "CtntSrcId")]
        public long m_ctntSrcId;

        /// <summary>
        /// The empty-string defaults apply only to the parameterless constructor used for
        /// deserialization; the other constructors overwrite them, possibly with null.
        /// </summary>
        [XmlAttributeAttribute(AttributeName = "DispName")]
        public string m_displayName = string.Empty;

        [XmlAttributeAttribute(AttributeName = "Moniker")]
        public string m_moniker = string.Empty;

        /// <summary>
        /// The enum fields are set by casting server enums by their numeric values, so each pair of
        /// enum types must keep matching values; only the filestore constructor maps the definition
        /// type member by member.
        /// </summary>
        [XmlAttributeAttribute(AttributeName = "MapDirection")]
        public SupportedMappingDirection m_supportedMappingDir;

        [XmlAttributeAttribute(AttributeName = "CanCreateNew")]
        public bool m_canCreateNew;

        [XmlAttributeAttribute(AttributeName = "Classification")]
        public Classification m_classification;

        [XmlAttributeAttribute(AttributeName = "Typ")]
        public DataType m_datatype;

        [XmlAttributeAttribute(AttributeName = "CtntSrcDefTyp")]
        public CtntSrcPropDefTypesEnum m_cspdefType;

        public ContentSourcePropertyDefinition() { }

        /// <summary>
        /// Builds the object from separate server-side values, casting each enum to its web
        /// counterpart by numeric value.
        /// </summary>
        public ContentSourcePropertyDefinition(
            long contentSourceId,
            string definitionDisplayName,
            string moniker,
            PropertyDataTypeEnum dataType,
            PropertyDefTypeEnum cspdefType,
            ReadWriteEnum supportedMapDir,
            bool canCreateNew,
            ClassificationEnum classification)
        {
            this.m_ctntSrcId = contentSourceId;
            this.m_displayName = definitionDisplayName;
            this.m_moniker = moniker;
            this.m_supportedMappingDir = (SupportedMappingDirection)supportedMapDir;
            this.m_canCreateNew = canCreateNew;
            this.m_classification = (Classification)classification;
            this.m_datatype = (DataType)dataType;
            this.m_cspdefType = (CtntSrcPropDefTypesEnum)cspdefType;
        }

        /// <summary>
        /// Throws on null; otherwise copies each field from the currency server object, casting the
        /// enums by value.
        /// </summary>
        public ContentSourcePropertyDefinition(Connectivity.ContentSourceProperties.Currency.ContentSourcePropertyDefinition srvCtntSrcPropDef)
        {
            if (srvCtntSrcPropDef == null)
            {
                throw new XmlSerializeException(typeof(Connectivity.ContentSourceProperties.Currency.ContentSourcePropertyDefinition));
            }

            this.m_ctntSrcId = srvCtntSrcPropDef.ContentSourceId();
            this.m_displayName = srvCtntSrcPropDef.DisplayName;
            this.m_moniker = srvCtntSrcPropDef.Moniker;
            this.m_supportedMappingDir = (SupportedMappingDirection)srvCtntSrcPropDef.SupportedMapDir;
            this.m_canCreateNew = srvCtntSrcPropDef.CanCreateNew;
            this.m_classification = (Classification)srvCtntSrcPropDef.Classification;
            this.m_datatype = (DataType)srvCtntSrcPropDef.DataType;
            this.m_cspdefType = (CtntSrcPropDefTypesEnum)srvCtntSrcPropDef.Type;
        }

        /// <summary>
        /// Copies from the filestore proxy object. Unlike the other enums, the definition type goes
        /// through an explicit switch, so a proxy value outside the five known cases throws
        /// ApplicationException instead of being cast to an undefined value.
        /// </summary>
        public ContentSourcePropertyDefinition(Connectivity.Server.Proxies.FilestoreService.CtntSrcPropDef fsCtntSrcPropDef)
        {
            if (fsCtntSrcPropDef == null)
            {
                throw new XmlSerializeException(typeof(Connectivity.ContentSourceProperties.Currency.ContentSourcePropertyDefinition));
            }

            this.m_ctntSrcId = fsCtntSrcPropDef.CtntSrcId;
            this.m_displayName = fsCtntSrcPropDef.DispName;
            this.m_moniker = fsCtntSrcPropDef.Moniker;
            this.m_supportedMappingDir = (SupportedMappingDirection)fsCtntSrcPropDef.MapDirection;
            this.m_canCreateNew = fsCtntSrcPropDef.CanCreateNew;
            this.m_classification = (Classification)fsCtntSrcPropDef.Classification;
            this.m_datatype = (DataType)fsCtntSrcPropDef.Typ;

            switch (fsCtntSrcPropDef.CtntSrcDefTyp)
            {
                case CSPDefTypes.None:
                    this.m_cspdefType = CtntSrcPropDefTypesEnum.None;
                    break;
                case CSPDefTypes.File:
                    this.m_cspdefType = CtntSrcPropDefTypesEnum.File;
                    break;
                case CSPDefTypes.Component:
                    this.m_cspdefType = CtntSrcPropDefTypesEnum.Component;
                    break;
                case CSPDefTypes.RefDes:
                    this.m_cspdefType = CtntSrcPropDefTypesEnum.RefDes;
                    break;
                case CSPDefTypes.All:
                    this.m_cspdefType = CtntSrcPropDefTypesEnum.All;
                    break;
                default:
                    throw new ApplicationException("Unknown value");
            }
        }

        /// <summary>
        /// Sizes the array from Count and fills it in enumeration order. Null or empty input gives
        /// null, and a null element throws in the constructor.
        /// </summary>
        public static ContentSourcePropertyDefinition[] ToArray(ICollection<Connectivity.ContentSourceProperties.Currency.ContentSourcePropertyDefinition> srvCtntSrcPropDefs)
        {
            if (srvCtntSrcPropDefs == null || srvCtntSrcPropDefs.Count == 0)
            {
                return null;
            }

            int i = 0;
            ContentSourcePropertyDefinition[] ctntSrcPropDefs = new ContentSourcePropertyDefinition[srvCtntSrcPropDefs.Count];
            foreach (var srvCp in srvCtntSrcPropDefs)
            {
                ctntSrcPropDefs[i++] = new ContentSourcePropertyDefinition(srvCp);
            }

            return ctntSrcPropDefs;
        }

        /// <summary>
        /// Filestore overload with the same null-or-empty rule; it maps each proxy object through
        /// the switch-based constructor.
        /// </summary>
        public static ContentSourcePropertyDefinition[] ToArray(Connectivity.Server.Proxies.FilestoreService.CtntSrcPropDef[] fsCtntSrcPropDefs)
        {
            if (fsCtntSrcPropDefs == null || fsCtntSrcPropDefs.Length == 0)
            {
                return null;
            }

            return fsCtntSrcPropDefs
                .Select(prop => new ContentSourcePropertyDefinition(prop))
                .ToArray();
        }

        /// <summary>
        /// Converts back to currency server objects in the same order, casting each enum back by
        /// numeric value. The display name fills both of the first two arguments, and the eighth
        /// argument is always string.Empty.
        /// </summary>
        public static Connectivity.ContentSourceProperties.Currency.ContentSourcePropertyDefinition[] ToServerObjects(ContentSourcePropertyDefinition[] ctntSrcPropDefs)
        {
            if (ctntSrcPropDefs == null || ctntSrcPropDefs.Length == 0)
            {
                return null;
            }

            Connectivity.ContentSourceProperties.Currency.ContentSourcePropertyDefinition[] srvCspd = new Connectivity.ContentSourceProperties.Currency.ContentSourcePropertyDefinition[ctntSrcPropDefs.Length];

            for (int i = 0; i < ctntSrcPropDefs.Length; ++i)
            {
                var c = ctntSrcPropDefs[i];
                srvCspd[i] = new Connectivity.ContentSourceProperties.Currency.ContentSourcePropertyDefinition(
                    c.m_displayName,
                    c.m_displayName,
                    c.m_moniker,
                    (PropertyDataTypeEnum)c.m_datatype,
                    (ReadWriteEnum)c.m_supportedMappingDir,
                    c.m_canCreateNew,
                    (ClassificationEnum)c.m_classification,
                    string.Empty,
                    (PropertyDefTypeEnum)c.m_cspdefType,
                    c.m_ctntSrcId);
            }

            return srvCspd;
        }

        /// <summary>
        /// Does the same conversion as ToServerObjects but returns a List; both return null for
        /// null or empty input.
        /// </summary>
        public static List<Connectivity.ContentSourceProperties.Currency.ContentSourcePropertyDefinition> ToServerList(ContentSourcePropertyDefinition[] ctntSrcPropDefs)
        {
            if (ctntSrcPropDefs == null || ctntSrcPropDefs.Length == 0)
            {
                return null;
            }

            List<Connectivity.ContentSourceProperties.Currency.ContentSourcePropertyDefinition> srvCspd = new List<Connectivity.ContentSourceProperties.Currency.ContentSourcePropertyDefinition>();

            for (int i = 0; i < ctntSrcPropDefs.Length; ++i)
            {
                var c = ctntSrcPropDefs[i];
                srvCspd.Add(new Connectivity.ContentSourceProperties.Currency.ContentSourcePropertyDefinition(
                    c.m_displayName,
                    c.m_displayName,
                    c.m_moniker,
                    (PropertyDataTypeEnum)c.m_datatype,
                    (ReadWriteEnum)c.m_supportedMappingDir,
                    c.m_canCreateNew,
                    (ClassificationEnum)c.m_classification,
                    string.Empty,
                    (PropertyDefTypeEnum)c.m_cspdefType,
                    c.m_ctntSrcId));
            }

            return srvCspd;
        }
    }
}
