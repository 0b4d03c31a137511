/*
 * Reports a failed property constraint to web clients as its constraint type and the constraint's
 * value string, both copied from the core failure detail. Set does the copying and throws on null.
 * The constructor and ToArray both go through it.
 */
using System.Xml.Serialization;
using System.Collections.Generic;
using Connectivity.Core.Objects;

namespace Connectivity.Web.Services.Objects.v16
{
[XmlTypeAttribute("PropConstrFail")]
public class PropConstraintFailure
{ 
    [XmlAttribute(AttributeName="PropConstrFailTyp")]
    public PropertyConstraintType m_constraintFailureType;
    /// <summary>
    /// Starts empty, so a default-constructed instance has a non-null expression until Set
    /// overwrites it with the core value, which may be null.
    /// </summary>
    [XmlAttribute(AttributeName="Val")]
    public string m_constraintExpression = string.Empty;

    public PropConstraintFailure() {}

    public PropConstraintFailure( Connectivity.Core.Objects.PropertyConstraintFailureDetail srvSideConstraintFailure )
    {
        Set( srvSideConstraintFailure );
    }

    public void Set( Connectivity.Core.Objects.PropertyConstraintFailureDetail srvSideConstraintFailure )
    {
        if ( srvSideConstraintFailure == null ) { throw new XmlSerializeException(typeof(Connectivity.Core.Objects.PropertyConstraintFailureDetail)); }
        // The core constraint type is cast to the web enum by numeric value, so the two enums must
        // keep matching values.
        this.m_constraintFailureType = (PropertyConstraintType)srvSideConstraintFailure.ConstraintType;
        this.m_constraintExpression = srvSideConstraintFailure.ConstraintValue;
    }

    public static PropConstraintFailure [] ToArray(List<Connectivity.Core.Objects.PropertyConstraintFailureDetail> propConstraintFailureList) 
    {
        // Check for null or empty
        if ( propConstraintFailureList == null || propConstraintFailureList.Count == 0)
        {
            return null;
        }
        PropConstraintFailure [] propConstraintFailureArray = new PropConstraintFailure[propConstraintFailureList.Count];
        // Slots are filled in order; a null element makes Set throw and aborts the whole
        // conversion.
        for (int i = 0; i < propConstraintFailureList.Count; ++i)
        {
            propConstraintFailureArray[i] = new PropConstraintFailure( propConstraintFailureList[i] );
        }
        return propConstraintFailureArray;
    }
}
}
