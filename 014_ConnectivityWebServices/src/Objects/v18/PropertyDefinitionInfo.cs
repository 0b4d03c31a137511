/*
 * Converts property definition info between the core server object and an XML-serializable web
 * shape, in both directions. The server-object constructor copies the definition, the entity-class
 * content-source mappings, the constraints and the list values, handing the nested arrays to those
 * types' own conversion helpers. ToArray maps a server list element by element through that
 * constructor. ToSrvObject goes the other way and builds the server object from the definition's
 * m_ID plus the converted members. Empty list values become null going out to the client, and
 * missing list values become an empty list coming back in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using PropertyConstraint = Connectivity.Web.Services.Objects.v17.PropertyConstraint;

namespace Connectivity.Web.Services.Objects.v18
{
    [XmlType("PropDefInfo")]
    public class PropertyDefinitionInfo
    {
        /// <summary>
        /// Required for the reverse conversion: ToSrvObject returns null when this is null, and its
        /// m_ID becomes the ID of the server object.
        /// </summary>
        [XmlElement(ElementName = "PropDef")]
        public PropertyDefinition m_propDef;
        [XmlArray(ElementName = "EntClassCtntSrcPropCfgArray")]
        [XmlArrayItem(ElementName = "EntClassCtntSrcPropDefs")]
        public EntityClassContentSourcePropertyDefinitions[] m_eClsCtntSrcPropDefs;
        [XmlArray(ElementName = "PropConstrArray")]
        [XmlArrayItem(ElementName = "PropertyConstraint")]
        public PropertyConstraint[] m_constraints;
        /// <summary>
        /// Null when the server had no list values, so the ListValArray element is left out rather
        /// than sent empty.
        /// </summary>
        [XmlArray(ElementName = "ListValArray")]
        [XmlArrayItem(ElementName = "ListVal")]
        public object[] m_listValues;

        public PropertyDefinitionInfo()
        {
        }

        /// <summary>
        /// Used when returning server results to clients; a null source throws
        /// XmlSerializeException instead of producing an empty object.
        /// </summary>
        public PropertyDefinitionInfo(Connectivity.Core.Objects.PropertyDefinitionInfo srvObj)
        {
            if (srvObj == null)
                throw new XmlSerializeException(typeof(Connectivity.Core.Objects.PropertyDefinitionInfo));

            m_propDef = (srvObj.PropertyDefinition == null ? null : new PropertyDefinition(srvObj.PropertyDefinition));
            m_eClsCtntSrcPropDefs = EntityClassContentSourcePropertyDefinitions.ToArray(srvObj.EntityClassContentSourcePropertyDefs);
            m_constraints = PropertyConstraint.ToArray(srvObj.Constraints);
            // Count < 1 turns an empty list into null. For example, a list of 0 values gives null,
            // while a list of 2 gives a two-element array in the same order.
            m_listValues = (srvObj.ListValues == null || ((List<object>)srvObj.ListValues).Count < 1 ? null : ((List<object>)srvObj.ListValues).ToArray());
        }//PropertyDefinitionInfo(Connectivity.Core.Objects.PropertyDefinitionInfo srvObj)

        /// <summary>
        /// Returns null for a null or empty list. Otherwise the result has the same length and
        /// order as the input, and a null element makes the constructor throw.
        /// </summary>
        public static PropertyDefinitionInfo[] ToArray(List<Connectivity.Core.Objects.PropertyDefinitionInfo> srvObjs)
        {
            if (srvObjs == null || srvObjs.Count == 0)
                return null;
            int index = 0;
            PropertyDefinitionInfo[] webPropDefInfos = new PropertyDefinitionInfo[srvObjs.Count];
            foreach (Connectivity.Core.Objects.PropertyDefinitionInfo srvObj in srvObjs)
                webPropDefInfos[index++] = new PropertyDefinitionInfo(srvObj);
            return webPropDefInfos;
        }//static PropertyDefinitionInfo[] ToArray(List<Connectivity.Core.Objects.PropertyDefinitionInfo> srvObjs)

        /// <summary>
        /// Returns null when the input or its m_propDef is null; the other members may be null and
        /// are handed to their converters as they are.
        /// </summary>
        public static Connectivity.Core.Objects.PropertyDefinitionInfo ToSrvObject(PropertyDefinitionInfo webPropDefInfo)
        {
            Connectivity.Core.Objects.PropertyDefinitionInfo propDefInfo = null;
            if (webPropDefInfo == null || webPropDefInfo.m_propDef == null)
                return propDefInfo;

            // The server object always receives a list, never null; it is empty when the client
            // sent no values.
            List<Object> lv = new List<Object>();
            if (webPropDefInfo.m_listValues != null)
                lv.AddRange(webPropDefInfo.m_listValues); //Null is not allowed for List.AddRange()

            propDefInfo = new Connectivity.Core.Objects.PropertyDefinitionInfo(webPropDefInfo.m_propDef.m_ID,
                                                                  PropertyDefinition.ToSrvObj(webPropDefInfo.m_propDef),
                                                                  EntityClassContentSourcePropertyDefinitions.ToSrvObjList(webPropDefInfo.m_eClsCtntSrcPropDefs),
                                                                  PropertyConstraint.ToSrvObjList(webPropDefInfo.m_constraints),
                                                                  lv);
            return propDefInfo;
        }//static Connectivity.Core.Objects.PropertyDefinitionInfo ToSrvObject(PropertyDefinitionInfo webPropDefInfo)
    }
}
