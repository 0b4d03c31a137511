/*
 * Describes a property equivalence failure for web clients: its failure type, display name,
 * moniker, mapping direction, and the offending value with its data type. Set copies these from
 * the core PropertyEquivalenceFailure, and the constructor relies on it. ToArray turns a list of
 * core failures into an array through that constructor.
 */
using System.Xml.Serialization;
using System.Collections.Generic;
using Connectivity.Core.Objects;

namespace Connectivity.Web.Services.Objects.v16
{
[XmlTypeAttribute("PropEquivFail")]
public class PropEquivFailure
{ 
    /// <summary>
    /// These initial values last only when XmlSerializer builds an instance and the message leaves
    /// the attribute out; Set always overwrites them.
    /// </summary>
    [XmlAttribute(AttributeName="PropEquivFailTyp")]
    public PropEquivFailureType m_equivFailureType = PropEquivFailureType.VauleNotEqual;
    [XmlAttribute(AttributeName="DispName")]
    public string m_displayName = string.Empty;
    [XmlAttribute(AttributeName="Moniker")]
    public string m_moniker = string.Empty;
    [XmlAttribute(AttributeName="MapDirection")]
    public MappingDir m_mappingDir;
    /// <summary>
    /// Written as an element because it is typed object; m_valueType carries its data type
    /// alongside.
    /// </summary>
    [XmlElement(ElementName="Val")]
    public object m_value;
    [XmlAttribute(AttributeName="ValTyp")]
    public DataType m_valueType;

    public PropEquivFailure() {}

    public PropEquivFailure( Connectivity.Core.Objects.PropertyEquivalenceFailure srvSideEquivFailure )
    {
        Set( srvSideEquivFailure );
    }

    public void Set( Connectivity.Core.Objects.PropertyEquivalenceFailure srvSideEquivFailure )
    {
        if ( srvSideEquivFailure == null ) { throw new XmlSerializeException(typeof(Connectivity.Core.Objects.PropertyEquivalenceFailure)); }
        // The three enum fields are cast from core values by number, so each pair of enums must
        // keep matching values.
        m_equivFailureType = (PropEquivFailureType)srvSideEquivFailure.PropEquivFailureType;
        m_displayName = srvSideEquivFailure.DisplayName;
        m_moniker = srvSideEquivFailure.Moniker;
        m_mappingDir = (MappingDir)srvSideEquivFailure.MappingDir;
        m_value = srvSideEquivFailure.Value;
        m_valueType = (DataType)srvSideEquivFailure.DataType;
    }

    public static PropEquivFailure [] ToArray(List<Connectivity.Core.Objects.PropertyEquivalenceFailure> propEquivFailureList) 
    {
        // Check for null or empty
        if ( propEquivFailureList == null || propEquivFailureList.Count == 0)
        {
            return null;
        }
        PropEquivFailure [] propEquivFailureArray = new PropEquivFailure[propEquivFailureList.Count];
        for (int i = 0; i < propEquivFailureList.Count; ++i)
        {
            propEquivFailureArray[i] = new PropEquivFailure( propEquivFailureList[i] );
        }
        return propEquivFailureArray;
    }
}
}
