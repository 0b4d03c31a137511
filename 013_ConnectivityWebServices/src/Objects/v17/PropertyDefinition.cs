/*
 * Mirrors a server-side property definition as an XML-serialized web object and converts it in
 * both directions. Set copies the Core fields, and through
 * EntityClassAssocToPropertyDefinition.ToArray it also copies the nested entity-class
 * associations. ToSrvObj rebuilds a Core object through its constructor. The static SetArray,
 * ToArray and ToArrayAllowNull helpers differ in how they treat empty input and null entries, so
 * callers must pick the one whose result shape they expect.
 */
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects.v17
{
    [XmlType("PropDef")]
    public class PropertyDefinition
    {
        [XmlAttribute(AttributeName = "Id")]
        public long m_ID;

        [XmlAttribute(AttributeName = "DispName")]
        public string m_displayName = string.Empty;

        [XmlAttribute(AttributeName = "SysName")]
        public string m_systemName = string.Empty;

        [XmlAttribute(AttributeName = "Typ")]
        public DataType m_dataType;

        /// <summary>
        /// Defaults to true, so a default-constructed object reports active. SetArray relies on
        /// this for null entries.
        /// </summary>
        [XmlAttribute(AttributeName = "IsAct")]
        public bool m_active = true;

        [XmlAttribute(AttributeName = "IsBasicSrch")]
        public bool m_basicSearch;

        /// <summary>
        /// Declared as object, so XmlSerializer writes the runtime type of the value with xsi:type.
        /// </summary>
        [XmlElement(ElementName = "DfltVal")]
        public object m_defaultValue;

        /// <summary>
        /// Also defaults to true, so the placeholder objects SetArray creates for null entries
        /// report IsSystem true.
        /// </summary>
        [XmlAttribute(AttributeName = "IsSys")]
        public bool m_IsSystem = true;

        /// <summary>
        /// Neither Set nor ToSrvObj touches this field, so conversions from Core leave it at 0.
        /// </summary>
        [XmlAttribute(AttributeName = "UsageCount")]
        public int m_usageCount;

        [XmlArray(ElementName = "EntClassAssocArray")]
        [XmlArrayItem(ElementName = "EntClassAssoc")]
        public EntityClassAssocToPropertyDefinition[] m_entClsAssocs = null;

        public PropertyDefinition() { }

        public PropertyDefinition(Core.Objects.PropertyDefinition srvSidePropDef)
        {
            this.Set(srvSidePropDef);
        }

        /// <summary>
        /// Overwrites every mapped field on the current instance. A null argument throws
        /// XmlSerializeException.
        /// </summary>
        public void Set(Core.Objects.PropertyDefinition srvSidePropDef)
        {
            if (srvSidePropDef == null)
                throw new XmlSerializeException(typeof(Core.Objects.PropertyDefinition));

            this.m_ID = srvSidePropDef.Id;
            this.m_displayName = srvSidePropDef.DisplayName;
            this.m_systemName = srvSidePropDef.SystemName;

            // Enum cast by numeric value. The web DataType must mirror Core's values.
            this.m_dataType = (DataType)srvSidePropDef.DataType;
            this.m_active = srvSidePropDef.Active;
            this.m_basicSearch = srvSidePropDef.BasicSearch;
            this.m_defaultValue = srvSidePropDef.DefaultValue;
            this.m_IsSystem = srvSidePropDef.IsSystem;

            this.m_entClsAssocs = EntityClassAssocToPropertyDefinition.ToArray(srvSidePropDef.EntityClassAssocs);
        }

        /// <summary>
        /// propDefArrList must not be null. ArrayList.ToArray(Type) throws InvalidCastException if
        /// any element is not a Core PropertyDefinition, but it lets null elements through.
        /// </summary>
        public static void SetArray(out PropertyDefinition[] propDefArr, ArrayList propDefArrList)
        {
            propDefArr = null;

            Core.Objects.PropertyDefinition[] srvSidePropDefArr = (Core.Objects.PropertyDefinition[])propDefArrList.ToArray(typeof(Core.Objects.PropertyDefinition));
            // An empty list leaves propDefArr null, not an empty array.
            if (srvSidePropDefArr.Length > 0)
            {
                propDefArr = new PropertyDefinition[srvSidePropDefArr.Length];

                for (int i = 0; i < srvSidePropDefArr.Length; i++)
                {
                    if (srvSidePropDefArr[i] != null)
                    {
                        propDefArr[i] = new PropertyDefinition(srvSidePropDefArr[i]);
                    }
                    else
                    {
                        // A null entry becomes a default object rather than null, so positions
                        // still line up with the input. For example, [a, null, b] gives [A,
                        // default, B].
                        propDefArr[i] = new PropertyDefinition();
                    }
                }
            }
        }

        public static void SetArray(out PropertyDefinition[] propDefArr, List<Core.Objects.PropertyDefinition> propDefList)
        {
            propDefArr = null;

            // Same rules as the ArrayList overload: empty input gives null, and null entries
            // become default objects. A null list throws here.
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
                        propDefArr[i] = new PropertyDefinition();
                    }
                }
            }
        }


        /// Return the array of the web objects convert from ArrayList of the ServerSide objects.
        public static PropertyDefinition[] ToArray(ArrayList propertyDefs)
        {
            // Null or empty input gives null. A null element casts fine but then throws
            // XmlSerializeException in the constructor.
            if (propertyDefs == null || propertyDefs.Count == 0)
                return null;

            PropertyDefinition[] returnArray = new PropertyDefinition[propertyDefs.Count];
            for (int i = 0; i < propertyDefs.Count; i++)
            {
                Core.Objects.PropertyDefinition propDef = (Core.Objects.PropertyDefinition)propertyDefs[i];
                returnArray[i] = new PropertyDefinition(propDef);
            }
            return returnArray;
        }

        /// Return the array of the web objects convert from the array of the ServerSide objects.
        public static PropertyDefinition[] ToArray(Core.Objects.PropertyDefinition[] propDefs)
        {
            // propDefs must not be null. An empty array gives an empty array, unlike the ArrayList
            // overload, and a null element throws XmlSerializeException.
            PropertyDefinition[] returnArray = new PropertyDefinition[propDefs.Length];
            for (int i = 0; i < propDefs.Length; i++)
            {
                returnArray[i] = new PropertyDefinition(propDefs[i]);
            }

            return returnArray;
        }

        /// Return the array of the web objects convert from List of the ServerSide objects.
        public static PropertyDefinition[] ToArray(List<Core.Objects.PropertyDefinition> propDefs)
        {
            // Same behavior as the array overload, but for a List: empty input gives an empty
            // array, and null elements throw.
            PropertyDefinition[] returnArray = new PropertyDefinition[propDefs.Count];
            for (int i = 0; i < propDefs.Count; i++)
            {
                returnArray[i] = new PropertyDefinition(propDefs[i]);
            }

            return returnArray;
        }

        /// <summary>
        /// Return the array of the web objects convert from List of the ServerSide objects and allow null values in the array.
        /// </summary>
        public static PropertyDefinition[] ToArrayAllowNull(List<Core.Objects.PropertyDefinition> propDefs)
        {
            PropertyDefinition[] returnArray = new PropertyDefinition[propDefs.Count];
            for (int i = 0; i < propDefs.Count; i++)
            {
                // Null entries stay null, so the output keeps both the length and the positions of
                // the input. For example, [a, null] gives [A, null].
                if (propDefs[i] == null)
                    returnArray[i] = null;
                else
                   returnArray[i] = new PropertyDefinition(propDefs[i]);
            }

            return returnArray;
        }

        /// Recast the object from the web object to the server-side object.
        public static Core.Objects.PropertyDefinition ToSrvObj(PropertyDefinition webPDef)
        {
            Core.Objects.PropertyDefinition retPDef = null;
            // Null in gives null out.
            if (webPDef == null)
                return retPDef;

            // UsageCount is not passed to the Core constructor.
            retPDef = new Core.Objects.PropertyDefinition(webPDef.m_ID, webPDef.m_IsSystem, webPDef.m_displayName,
                webPDef.m_systemName, (Core.Enums.DataType)webPDef.m_dataType, webPDef.m_active, webPDef.m_basicSearch, webPDef.m_defaultValue,
                EntityClassAssocToPropertyDefinition.ToSrvObjList(webPDef.m_entClsAssocs));

            return retPDef;
        }
    }
}
