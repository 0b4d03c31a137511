/*
 * Converts a server-side property compliance failure into an XML-serializable transport object. It
 * copies the entity and property definition ids and converts the constraint and equivalence
 * failure lists through their own ToArray helpers. The converting constructor delegates to Set,
 * and ToArray builds one transport object per list element through that constructor.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Connectivity.Core.Objects;


namespace Connectivity.Web.Services.Objects.v16
{
  /// <summary>
  /// Describes failure information about some Property value as compared to its corresponding definition.
  /// </summary>
  [XmlType("PropCompFail")] // Shorten name to avoid breaking the transport size limit.
  public class PropertyComplianceFailure
  {
    // ***********************************************************
    // Data.
    //
    [XmlAttribute("MasterId")]
    public long                 m_entityId;

    [XmlAttribute("PropDefId")]
    public long                 m_propertyDefinitionId;

    [XmlArray(ElementName = "PropConstrFailArray")]
    [XmlArrayItem(ElementName = "PropConstrFailure")]
    public PropConstraintFailure[]    m_constraintFailures;

    [XmlArray(ElementName = "PropEquivFailArray")]
    [XmlArrayItem(ElementName = "PropEquivFail")]
    public PropEquivFailure[]    m_equivFailures;

    /// <summary>
    /// XmlSerializer needs a public parameterless constructor to create instances when
    /// deserializing.
    /// </summary>
    public PropertyComplianceFailure()
    {
    }

    #region Construction / transformation
   
    public PropertyComplianceFailure(Connectivity.Core.Objects.PropertyComplianceFailure srvSideCompFailure)
    {
      Set(srvSideCompFailure);
    }

    public void Set(Connectivity.Core.Objects.PropertyComplianceFailure srvSideCompFailure)
    {
      // A null source throws instead of leaving the fields at their defaults.
      if (srvSideCompFailure == null)
        throw new XmlSerializeException(typeof(Connectivity.Core.Objects.PropertyComplianceFailure));

      m_entityId = srvSideCompFailure.EntityId;
      m_propertyDefinitionId = srvSideCompFailure.PropertyDefinitionId;

      m_constraintFailures = PropConstraintFailure.ToArray(srvSideCompFailure.ConstraintFailures);
      m_equivFailures = PropEquivFailure.ToArray(srvSideCompFailure.EquivalenceFailures);
    }

    public static PropertyComplianceFailure[] ToArray(List<Connectivity.Core.Objects.PropertyComplianceFailure> propCompFailureList)
    {
      // A null list and an empty list both yield null rather than a zero-length array, so callers
      // must treat null as meaning no failures.
      if (propCompFailureList == null || propCompFailureList.Count == 0)
        return null;

      // The output array matches the input count, and order is kept index for index.
      PropertyComplianceFailure[] soapCompFailureList = new PropertyComplianceFailure[propCompFailureList.Count];
      for (int i = 0; i < propCompFailureList.Count; i++)
        soapCompFailureList[i] = new PropertyComplianceFailure(propCompFailureList[i]);

      return soapCompFailureList;
    }

    #endregion
   
  }
}
