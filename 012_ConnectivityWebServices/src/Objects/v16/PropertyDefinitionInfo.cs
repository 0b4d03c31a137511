/*
 * Bundles a property definition for the XML service layer together with its entity-class
 * content-source property definitions, constraints and list values. The constructor hands each
 * part to that part's own converter. ToSrvObject reverses the process, rebuilding the core
 * PropertyDefinitionInfo from the definition id and each part's ToSrvObj or ToSrvObjList. A null
 * server object throws, while a null web object or one without a definition yields null. ToArray
 * maps a list of core objects to an array.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using Connectivity.Core.Behaviors.Objects;
using Connectivity.Core.Objects;

namespace Connectivity.Web.Services.Objects.v16
{
[XmlType("PropDefInfo")]
public class PropertyDefinitionInfo
{    
    [XmlElement( ElementName = "PropDef" )]
    public PropertyDefinition m_propDef;
    [XmlArrayItem(ElementName="EntClassCtntSrcPropDefs")]
    [XmlArray(ElementName="EntClassCtntSrcPropCfgArray")]
    public EntityClassContentSourcePropertyDefinitions [] m_eClsCtntSrcPropDefs;
    [XmlArrayItem( ElementName = "PropertyConstraint" )]
    [XmlArray( ElementName = "PropConstrArray" )]
    public PropertyConstraint[] m_constraints;  
    [XmlArray( ElementName= "ListValArray" )]
    [XmlArrayItem( ElementName = "ListVal" )]
    public object [] m_listValues;

    public PropertyDefinitionInfo() {}

    public PropertyDefinitionInfo( Connectivity.Core.Objects.PropertyDefinitionInfo srvObj )
    {
        if (srvObj == null) { throw new XmlSerializeException( typeof(Connectivity.Core.Objects.PropertyDefinitionInfo) ); }
        m_propDef = ( srvObj.PropertyDefinition == null ) ? null : new PropertyDefinition( srvObj.PropertyDefinition );    
        // PropertyConstraint.ToArray returns null when there are no constraints, so m_constraints
        // is null then; ToSrvObject later turns that null back into an empty list.
        m_eClsCtntSrcPropDefs = EntityClassContentSourcePropertyDefinitions.ToArray(srvObj.EntityClassContentSourcePropertyDefs);
        m_constraints = PropertyConstraint.ToArray(srvObj.Constraints); 
        m_listValues = ( (srvObj.ListValues == null) || (srvObj.ListValues.Count < 1) ) ? null : srvObj.ListValues.ToArray();
    }

    public static PropertyDefinitionInfo [] ToArray(List<Connectivity.Core.Objects.PropertyDefinitionInfo> srvObjs)
    {
        if ( srvObjs == null || srvObjs.Count == 0)
        {
            return null;
        }
        int count = 0;
        PropertyDefinitionInfo [] returnArray = new PropertyDefinitionInfo[srvObjs.Count];
        foreach ( Connectivity.Core.Objects.PropertyDefinitionInfo propDefInfo in srvObjs )
        {
            returnArray[count++] = new PropertyDefinitionInfo( propDefInfo );
        }
        return returnArray;
    }

    public static Connectivity.Core.Objects.PropertyDefinitionInfo ToSrvObject(PropertyDefinitionInfo webPropDefInfo)
    {
        Connectivity.Core.Objects.PropertyDefinitionInfo propDefInfo = null;
        // The definition supplies the id for the core object, so without it the whole result is
        // null.
        if ((webPropDefInfo == null) || (webPropDefInfo.m_propDef == null))
        {
            return propDefInfo;
        }

        List<object> value = new List<object>();
        // Null list values become an empty list, so the core object never receives a null value
        // list.
        if (webPropDefInfo.m_listValues != null) { value.AddRange(webPropDefInfo.m_listValues); }

        propDefInfo = new Connectivity.Core.Objects.PropertyDefinitionInfo(
            webPropDefInfo.m_propDef.m_ID, 
            PropertyDefinition.ToSrvObj(webPropDefInfo.m_propDef),
            EntityClassContentSourcePropertyDefinitions.ToSrvObjList(webPropDefInfo.m_eClsCtntSrcPropDefs),
            PropertyConstraint.ToSrvObjList(webPropDefInfo.m_constraints),
            value);

        return propDefInfo;
    }
}
}
