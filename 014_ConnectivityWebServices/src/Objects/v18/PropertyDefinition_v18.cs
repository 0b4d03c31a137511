/*
 * Converts property definitions and their entity class associations between core objects and
 * XML-serializable web objects, in both directions. PropertyDefinition.Set copies the scalar
 * fields and builds the association array through EntityClassAssocToPropertyDefinition.ToArray.
 * ToSrvObj goes the other way and builds core associations with ToSrvObjList, which creates each
 * one through an EntityClassBL instance. The array helpers differ on empty and null input.
 * SetArray and ToArray(ArrayList) yield null for an empty list, while the array and List ToArray
 * overloads yield an empty array. SetArray puts a default object in place of a null item, and
 * ToArrayAllowNull keeps null items as null.
 */
using System.Collections.Generic;
using System.Collections;
using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects.v18
{
    #region Classes

    [XmlType("EntClassAssoc")]
    public class EntityClassAssocToPropertyDefinition
    {
        /// <summary>
        /// The initializers give empty and None, so an incoming element without these attributes
        /// deserializes to those values.
        /// </summary>
        [XmlAttribute(AttributeName = "EntClassId")]
        public string                               m_entClassBaseId = string.Empty;
        [XmlAttribute(AttributeName = "MapDirection")]
        public SupportedMappingDirection            m_supportedMappingDir = SupportedMappingDirection.None;

        /// <summary>
        /// .NET standard parameterless constructor
        /// </summary>
        public EntityClassAssocToPropertyDefinition()
        {
        }

        /// <summary>
        /// The fields are reset to their defaults before the null check, which then throws
        /// XmlSerializeException. Otherwise both fields are copied, with the direction cast by
        /// numeric value.
        /// </summary>
        public EntityClassAssocToPropertyDefinition(Core.Objects.EntityClassAssocToPropertyDefinition srvObj)
        {
            m_entClassBaseId = string.Empty;
            m_supportedMappingDir = SupportedMappingDirection.None;

            if(srvObj == null)
                throw new XmlSerializeException(typeof(Core.Objects.EntityClassAssocToPropertyDefinition));

            m_entClassBaseId = srvObj.EntityClassBaseId;
            m_supportedMappingDir = (SupportedMappingDirection)srvObj.SupportedMapDir;
        }

        /// <summary>
        /// A null or empty list gives null. The index advances with the foreach, so the array keeps
        /// the list's order.
        /// </summary>
        public static EntityClassAssocToPropertyDefinition[] ToArray(List<Core.Objects.EntityClassAssocToPropertyDefinition> srvEClassPropDefs)
        {
            if (srvEClassPropDefs == null || srvEClassPropDefs.Count == 0)
                return null;

            int i = 0;
            EntityClassAssocToPropertyDefinition[] arr = new EntityClassAssocToPropertyDefinition[srvEClassPropDefs.Count];
            foreach (Core.Objects.EntityClassAssocToPropertyDefinition item in srvEClassPropDefs)
            {
                arr[i++] = new EntityClassAssocToPropertyDefinition(item);
            }
            return arr;
        }

        /// <summary>
        /// The core object is not built directly; EntityClassBL creates it from the base id and the
        /// direction, cast by numeric value. A null input returns null.
        /// </summary>
        public static Core.Objects.EntityClassAssocToPropertyDefinition ToSrvObj(EntityClassAssocToPropertyDefinition webObj)
        {
            if (webObj == null) return null;

            Core.Objects.EntityClassAssocToPropertyDefinition srv = null;

            srv = new Core.BusinessLogic.EntityClassBL().CreateEntityClassAssocToPropertyDefinition(webObj.m_entClassBaseId,
                (Core.Objects.SupportedMappingDirection)webObj.m_supportedMappingDir);

            return srv;
        }

        /// <summary>
        /// A null array returns an empty list rather than null, so PropertyDefinition.ToSrvObj
        /// always passes the core constructor a list. One EntityClassBL instance serves the whole
        /// loop. Elements must not be null.
        /// </summary>
        public static List<Core.Objects.EntityClassAssocToPropertyDefinition> ToSrvObjList(EntityClassAssocToPropertyDefinition[] webObjs)
        {
            if (webObjs == null) return new List<Core.Objects.EntityClassAssocToPropertyDefinition>();

            List<Core.Objects.EntityClassAssocToPropertyDefinition> srvObjs = new List<Core.Objects.EntityClassAssocToPropertyDefinition>();

            Core.BusinessLogic.EntityClassBL etclBL = new Core.BusinessLogic.EntityClassBL();
            for (int i = 0; i < webObjs.Length; i++)
            {
                Core.Objects.EntityClassAssocToPropertyDefinition srv = null;

                srv = etclBL.CreateEntityClassAssocToPropertyDefinition(webObjs[i].m_entClassBaseId,
                                                                    (Core.Objects.SupportedMappingDirection)webObjs[i].m_supportedMappingDir);
                srvObjs.Add(srv);
            }

            return srvObjs;
        }


    }

    /// <summary>
    /// A serializable proxy object for Property Definition.
    /// </summary>
    [XmlType("PropDef")]
    public class PropertyDefinition
    {
        /// <summary>
        /// The Id of the property definition.
        /// </summary>
        [XmlAttribute(AttributeName = "Id")]
        public long                                 m_ID;
        /// <summary>
        /// The name of the property definition that will be displayed to the user.
        /// </summary>
        [XmlAttribute(AttributeName = "DispName")]
        public string                               m_displayName = string.Empty;
        /// <summary>
        /// The name of the property that is used by the system.
        /// </summary>
        [XmlAttribute(AttributeName = "SysName")]
        public string                               m_systemName = string.Empty;
        /// <summary>
        /// The data type of the property - bool, string, int, etc.
        /// </summary>
        [XmlAttribute(AttributeName = "Typ")]
        public DataType                             m_dataType;
        /// <summary>
        /// Yes if the property is active; No if the property is inactive. 
        /// Inactive properties are not displayed when choosing properties to add to
        /// an entity class.
        /// </summary>
        [XmlAttribute(AttributeName = "IsAct")]
        public bool                                 m_active = true;
        /// <summary>
        /// Whether or not the property is part of a basic search.
        /// </summary>
        [XmlAttribute(AttributeName = "IsBasicSrch")]
        public bool                                 m_basicSearch;
        /// <summary>
        /// The default value of the property definition.
        /// </summary>
        [XmlElement(ElementName = "DfltVal")]
        public object                               m_defaultValue;
        /// <summary>
        /// true or false to determine if the property is part of the system or
        /// part of the base data dictionary.
        /// </summary>
        [XmlAttribute(AttributeName = "IsSys")]
        public bool                                 m_IsSystem = true;
        [XmlAttribute(AttributeName = "UsageCount")]
        public int                                  m_usageCount;
        /// <summary>
        /// Property defintion entity class association
        /// </summary>
        [XmlArray(ElementName = "EntClassAssocArray")]
        [XmlArrayItem(ElementName = "EntClassAssoc")]
        public EntityClassAssocToPropertyDefinition[] m_entClsAssocs;

        /// <summary>
        /// .NET standard parameterless constructor
        /// </summary>
        public PropertyDefinition()
        {
        }

        /// <summary>
        /// All conversion work is in Set, so the constructor and later refreshes share one mapping.
        /// </summary>
        public PropertyDefinition(Core.Objects.PropertyDefinition srvSidePropDef)
        {
            Set(srvSidePropDef);
        }

        /// <summary>
        /// Throws XmlSerializeException on null before any field is touched, so a failed call
        /// leaves the instance unchanged. m_entClsAssocs becomes null when the core object has no
        /// associations. The data type is cast by numeric value.
        /// </summary>
        public void Set(Core.Objects.PropertyDefinition srvSidePropDef)
        {
            if (srvSidePropDef == null)
                throw new XmlSerializeException(typeof(Core.Objects.PropertyDefinition));

            m_ID = srvSidePropDef.Id;
            m_displayName = srvSidePropDef.DisplayName;
            m_systemName = srvSidePropDef.SystemName;
            m_dataType = (DataType)srvSidePropDef.DataType;
            m_active = srvSidePropDef.Active;
            m_basicSearch = srvSidePropDef.BasicSearch;
            m_defaultValue = srvSidePropDef.DefaultValue;
            m_IsSystem = srvSidePropDef.IsSystem;

            m_entClsAssocs = EntityClassAssocToPropertyDefinition.ToArray(
                    srvSidePropDef.EntityClassAssocs);
        }

        /// <summary>
        /// The out parameter is set to null first, so an empty list leaves the caller with null.
        /// ToArray(Type) copies the list into a typed array and throws InvalidCastException if an
        /// item is not a core PropertyDefinition; null items pass. Example: [a, null, b] gives
        /// three objects. The middle one has Id 0, empty names, and active and system set to true.
        /// </summary>
        public static void SetArray(out PropertyDefinition[] propDefArr,
            ArrayList propDefArrList)
        {
            propDefArr = null;
            Core.Objects.PropertyDefinition[] boPropDefArr =
                (Core.Objects.PropertyDefinition[])propDefArrList.ToArray(
                    typeof(Core.Objects.PropertyDefinition));
            if (boPropDefArr.Length > 0)
            {
                propDefArr = new PropertyDefinition[boPropDefArr.Length];
                for (int i = 0; i < boPropDefArr.Length; i++)
                {
                    if (boPropDefArr[i] != null)
                    {
                        propDefArr[i] = new PropertyDefinition(boPropDefArr[i]);
                    }
                    else
                    {
                        propDefArr[i] = new PropertyDefinition(); // need default for NULL
                    }
                }
            }
        }

        /// <summary>
        /// Works like the ArrayList overload but without the typed copy. It expects a non-null
        /// list.
        /// </summary>
        public static void SetArray(out PropertyDefinition[] propDefArr,
            List<Core.Objects.PropertyDefinition> propDefList)
        {
            propDefArr = null;

            if (propDefList.Count > 0)
            {
                propDefArr = new PropertyDefinition[propDefList.Count];
                for (int i = 0; i < propDefList.Count; i++)
                {
                    if (propDefList[i] != null)
                    {
                        propDefArr[i] = new PropertyDefinition(propDefList[i]);
                    }
                    else
                    {
                        propDefArr[i] = new PropertyDefinition(); // need default for NULL
                    }
                }
            }
        }

        /// <summary>
        /// Items are cast to core PropertyDefinition. Unlike SetArray, a null item reaches Set and
        /// throws XmlSerializeException.
        /// </summary>
        public static PropertyDefinition[] ToArray(ArrayList propertyDefs)
        {
            if (propertyDefs == null || propertyDefs.Count == 0)
                return null;

            PropertyDefinition[] clientSideArray = new PropertyDefinition[propertyDefs.Count];
            for (int i = 0; i < propertyDefs.Count; i++)
            {
                clientSideArray[i] = new PropertyDefinition(
                    (Core.Objects.PropertyDefinition)propertyDefs[i]);
            }

            return clientSideArray;
        }

        /// <summary>
        /// An empty input gives an empty array, not null. Each element goes through Set and must be
        /// non-null.
        /// </summary>
        public static PropertyDefinition[] ToArray(Core.Objects.PropertyDefinition[] propDefs)
        {
            PropertyDefinition[] clientSideArray = new PropertyDefinition[propDefs.Length];
            for (int i = 0; i < propDefs.Length; i++)
            {
                clientSideArray[i] = new PropertyDefinition(propDefs[i]);
            }

            return clientSideArray;
        }

        public static PropertyDefinition[] ToArray(List<Core.Objects.PropertyDefinition> propDefs)
        {
            PropertyDefinition[] clientSideArray = new PropertyDefinition[propDefs.Count];
            for (int i = 0; i < propDefs.Count; i++)
            {
                clientSideArray[i] = new PropertyDefinition(propDefs[i]);
            }

            return clientSideArray;
        }

        /// <summary>
        /// Positions are kept: a null core item stays null in the same slot. For example, [a, null]
        /// gives [converted a, null].
        /// </summary>
        public static PropertyDefinition[] ToArrayAllowNull(List<Core.Objects.PropertyDefinition> propDefs)
        {
            PropertyDefinition[] clientSideArray = new PropertyDefinition[propDefs.Count];
            for (int i = 0; i < propDefs.Count; i++)
            {
                if (propDefs[i] == null)
                    clientSideArray[i] = null;
                else
                    clientSideArray[i] = new PropertyDefinition(propDefs[i]);
            }

            return clientSideArray;
        }

        /// <summary>
        /// Null input returns null. Otherwise the core object is built from the serialized fields,
        /// with the data type cast by numeric value. Associations always arrive as a list, which is
        /// empty when m_entClsAssocs is null.
        /// </summary>
        public static Core.Objects.PropertyDefinition ToSrvObj(PropertyDefinition webPDef)
        {
            Core.Objects.PropertyDefinition srvPDef = null;
            if (webPDef == null) return srvPDef;

            srvPDef = new Connectivity.Core.Objects.PropertyDefinition(webPDef.m_ID, webPDef.m_IsSystem,
                webPDef.m_displayName, webPDef.m_systemName, (Core.Enums.DataType)webPDef.m_dataType, webPDef.m_active,
                webPDef.m_basicSearch, webPDef.m_defaultValue,
                EntityClassAssocToPropertyDefinition.ToSrvObjList(webPDef.m_entClsAssocs));

            return srvPDef;
        }
    }
    #endregion
}
