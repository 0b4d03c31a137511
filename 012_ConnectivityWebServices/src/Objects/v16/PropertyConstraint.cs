/*
 * Mirrors a core property constraint as XML attributes on a PropConstr element: its id, property
 * definition id, category id, constraint type and expression. Three ToArray overloads accept an
 * ArrayList, an array or a generic list of core constraints, and each returns null for empty
 * input. The ArrayList overload first copies into a typed array. ToSrvObjList goes the other way
 * and returns an empty list, not null, when given null.
 */
using System.Xml.Serialization;
using System.Collections;
using System.Collections.Generic;
using Connectivity.Core.Objects;

namespace Connectivity.Web.Services.Objects.v16
{
[XmlTypeAttribute("PropConstr")]
public class PropertyConstraint
{
    [XmlAttribute(AttributeName="Id")]
    public long m_id;
    [XmlAttribute(AttributeName="PropDefId")]
    public long m_propertyDefId;
    [XmlAttribute(AttributeName="CatId")]
    public long m_categoryId;
    [XmlAttribute(AttributeName="PropConstrTyp")]
    public PropertyConstraintType m_constraintType;
    [XmlAttribute(AttributeName="Val")]
    public string m_constraintExpression;

    public PropertyConstraint() {}  
    public PropertyConstraint(Connectivity.Core.Objects.PropertyConstraint svrConstraint)
    {
        m_id = svrConstraint.Id;
        m_propertyDefId = svrConstraint.PropertyDefId;
        m_categoryId = svrConstraint.CategoryId;
        m_constraintType = (PropertyConstraintType)svrConstraint.ConstraintType;
        m_constraintExpression = svrConstraint.ConstraintExpression;
    }

    public static PropertyConstraint [] ToArray(System.Collections.ArrayList svrConstraints)
    {
        // ArrayList.ToArray(Type) throws InvalidCastException if any element is not a core
        // PropertyConstraint; an empty ArrayList gives an empty array, which the next overload
        // turns into null.
        Connectivity.Core.Objects.PropertyConstraint [] svrc = (Connectivity.Core.Objects.PropertyConstraint []) svrConstraints.ToArray(typeof(Connectivity.Core.Objects.PropertyConstraint));
        return ToArray(svrc);
    }

    public static PropertyConstraint [] ToArray(Connectivity.Core.Objects.PropertyConstraint [] svrConstraints)
    {
        PropertyConstraint [] webObjs = null;
        // Null or empty input leaves webObjs null; for example, a two-element array gives a
        // two-element result in the same order.
        if ( svrConstraints != null && svrConstraints.Length > 0 )
        {
            webObjs = new PropertyConstraint[svrConstraints.Length];
            for (int i = 0; i < svrConstraints.Length; ++i)
            {
                webObjs[i] = new PropertyConstraint(svrConstraints[i]);
            }
        }
        return webObjs;
    }

    public static PropertyConstraint[] ToArray(List<Connectivity.Core.Objects.PropertyConstraint> svrConstraints)
    {
        PropertyConstraint[] webObjs = null;
        if (svrConstraints != null && svrConstraints.Count > 0)
        {
            webObjs = new PropertyConstraint[svrConstraints.Count];
            for (int i = 0; i < svrConstraints.Count; ++i)
            {
                webObjs[i] = new PropertyConstraint(svrConstraints[i]);
            }
        }
        return webObjs;
    }

    public static List<Connectivity.Core.Objects.PropertyConstraint> ToSrvObjList(PropertyConstraint[] webConstraints)
    {
        // Created before the null check, so a null or empty web array yields an empty list and
        // callers always receive a list.
        List<Connectivity.Core.Objects.PropertyConstraint> returnList = new List<Connectivity.Core.Objects.PropertyConstraint>();
        if (webConstraints != null)
        {
            for (int i = 0; i < webConstraints.Length; ++i)
            {
                // The web enum is cast back to the core enum by numeric value, reversing the
                // constructor's cast.
                returnList.Add(new Connectivity.Core.Objects.PropertyConstraint(
                    webConstraints[i].m_id, 
                    webConstraints[i].m_propertyDefId,
                    webConstraints[i].m_categoryId,
                    (Core.Objects.PropertyConstraintType)webConstraints[i].m_constraintType,
                    webConstraints[i].m_constraintExpression));
            }
        }
        return returnList;
    }
}
}
