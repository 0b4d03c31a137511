/*
 * Converts a server-side property compliance failure into an XML-serializable object holding the
 * entity id, the property definition id and arrays of constraint and equivalence failures built by
 * the v17 types. ToArray maps a list item by item through the converting constructor, which fills
 * the fields via Set.
 */
using Connectivity.Core.Objects;
using Connectivity.Web.Framework.Services;
using System.Xml.Serialization;
using PropConstraintFailure = Connectivity.Web.Services.Objects.v17.PropConstraintFailure;
using PropEquivFailure = Connectivity.Web.Services.Objects.v17.PropEquivFailure;

namespace Connectivity.Web.Services.Objects.v18
{
    /// <summary>
    /// The XML attribute and element names on the fields, not the field names, define the
    /// serialized form.
    /// </summary>
    [XmlType(TypeName = "PropCompFail")]
    public class PropertyComplianceFailure
    {
        [XmlAttribute(AttributeName = "MasterId")]
        public long m_entityId;

        [XmlAttribute(AttributeName = "PropDefId")]
        public long m_propertyDefinitionId;

        [XmlArray(ElementName = "PropConstrFailArray")]
        [XmlArrayItem(ElementName = "PropConstrFailure")]
        public PropConstraintFailure[] m_constraintFailures;

        [XmlArray(ElementName = "PropEquivFailArray")]
        [XmlArrayItem(ElementName = "PropEquivFail")]
        public PropEquivFailure[] m_equivFailures;

        /// <summary>
        /// XmlSerializer needs this parameterless constructor to create instances when
        /// deserializing.
        /// </summary>
        public PropertyComplianceFailure()
        {
        }

        public PropertyComplianceFailure(Core.Objects.PropertyComplianceFailure srvSideCompFailure)
        {
            Set(srvSideCompFailure);
        }

        public void Set(Core.Objects.PropertyComplianceFailure srvSideCompFailure)
        {
            // A null source throws instead of leaving default fields, so one null entry in ToArray
            // aborts the whole conversion.
            if (srvSideCompFailure == null)
            {
                throw new XmlSerializeException(typeof(Core.Objects.PropertyComplianceFailure));
            }

            m_entityId = srvSideCompFailure.EntityId;
            m_propertyDefinitionId = srvSideCompFailure.PropertyDefinitionId;
            m_constraintFailures = PropConstraintFailure.ToArray(srvSideCompFailure.ConstraintFailures);
            m_equivFailures = PropEquivFailure.ToArray(srvSideCompFailure.EquivalenceFailures);
        }

        public static PropertyComplianceFailure[] ToArray(System.Collections.Generic.List<Core.Objects.PropertyComplianceFailure> propCompFailureList)
        {
            // Both a null list and an empty list return null, not an empty array, so callers must
            // check for null.
            if (propCompFailureList == null || propCompFailureList.Count == 0)
            {
                return null;
            }

            var array = new PropertyComplianceFailure[propCompFailureList.Count];
            // Each output slot i comes from list item i, keeping the source order.
            for (var i = 0; i < propCompFailureList.Count; i++)
            {
                array[i] = new PropertyComplianceFailure(propCompFailureList[i]);
            }

            return array;
        }
    }
}
