/*
 * Moves an association property definition and its list values between the core
 * AssociationPropertyDefinitionInfo and its XML form. The constructor and ToArray go from server
 * objects to web objects. ToSrvObject goes back, rebuilding the core object from the nested
 * definition's id, its converted definition and the list values. Null handling differs by
 * direction: a null server object throws, while a null web object, or one with no definition,
 * yields null.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using Connectivity.Core.Behaviors.Objects;
using Connectivity.Core.Objects;

namespace Connectivity.Web.Services.Objects.v16
{
[XmlType("AssocPropDefInfo")]
public class AssociationPropertyDefinitionInfo
{    
    [XmlElement( ElementName = "PropDef" )]
    public AssociationPropertyDefinition m_propDef;
    [XmlArray( ElementName= "ListValArray" )]
    [XmlArrayItem( ElementName = "ListVal" )]
    public object [] m_listValues;

    public AssociationPropertyDefinitionInfo() {}

    public AssociationPropertyDefinitionInfo( Connectivity.Core.Objects.AssociationPropertyDefinitionInfo srvObj )
    {
        if (srvObj == null) { throw new XmlSerializeException( typeof(Connectivity.Core.Objects.AssociationPropertyDefinitionInfo) ); }
        m_propDef = ( srvObj.PropertyDefinition == null ) ? null : new AssociationPropertyDefinition( srvObj.PropertyDefinition );
        // Fewer than one list value gives null rather than an empty array; otherwise the values
        // are copied out as they are, untyped.
        m_listValues = ( (srvObj.ListValues == null) || (srvObj.ListValues.Count < 1) ) ? null : srvObj.ListValues.ToArray();
    }

    public static AssociationPropertyDefinitionInfo [] ToArray(List<Connectivity.Core.Objects.AssociationPropertyDefinitionInfo> srvObjs)
    {
        // Null or empty input returns null; otherwise the result has one entry per input, in
        // order, and a null element throws from the constructor.
        if ( srvObjs == null || srvObjs.Count == 0)
        {
            return null;
        }
        int count = 0;
        AssociationPropertyDefinitionInfo [] returnArray = new AssociationPropertyDefinitionInfo[srvObjs.Count];
        foreach ( Connectivity.Core.Objects.AssociationPropertyDefinitionInfo propDefInfo in srvObjs )
        {
            returnArray[count++] = new AssociationPropertyDefinitionInfo( propDefInfo );
        }
        return returnArray;
    }

    public static Connectivity.Core.Objects.AssociationPropertyDefinitionInfo ToSrvObject(AssociationPropertyDefinitionInfo webPropDefInfo)
    {
        Connectivity.Core.Objects.AssociationPropertyDefinitionInfo propDefInfo = null;
        if ((webPropDefInfo == null) || (webPropDefInfo.m_propDef == null))
        {
            return propDefInfo;
        }

        // Null list values become an empty list, so the core object always receives a non-null
        // value list.
        List<object> value = new List<object>();
        if (webPropDefInfo.m_listValues != null) { value.AddRange(webPropDefInfo.m_listValues); }

        propDefInfo = new Connectivity.Core.Objects.AssociationPropertyDefinitionInfo(
            webPropDefInfo.m_propDef.m_ID, 
            AssociationPropertyDefinition.ToSrvObj(webPropDefInfo.m_propDef),
            value);

        return propDefInfo;
    }
}
}
