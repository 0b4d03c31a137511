using System;
using System.Xml.Serialization;
using System.Collections.Generic;


using COR = Connectivity.Core.Objects;


namespace Connectivity.Web.Services.Objects.v17
{

	/*+
	<base_class_overview>
		<developers_overview target="developers">
		
Represents the property compliance failure information on the server.

<para>
				
<list type="bullet">
					
<item>
						A <see cref="PropertyComplianceFailure"/> 's equivalence failures are contained in 
						<see cref="m_equivFailures"/>.
					</item>
					
<item>
						A <see cref="PropertyComplianceFailure"/> 's constraints failures are contained in 
						<see cref="m_constraintFailures"/>.
					</item> 
				
</list>
			
</para> 
		
</developers_overview>
		
<end_user_overview target="enterprise_users">
		
Represents a single compliance failure.
		
</end_user_overview>
	
</base_class_overview>
	
+*/


	/*+
	<type>
		<developers_shortdesc target="developers">
Represents the property compliance failure information on the server.
		</developers_shortdesc>
	</type>
	+*/
	[XmlType("PropCompFail")]
	public class PropertyComplianceFailure
	{
		/// <summary>
		/// The ID of the entity that has this compliance failure.
		/// </summary>
		[XmlAttribute(AttributeName = "MasterId")]
		public long m_entityId;

		/*+
		<field>
			<overview target="developers">
		
An ID representing a property with compliance failure.
		
			</overview>
		</field>
		+*/
		/// <summary>
		/// An ID representing a property with compliance failures.
		/// </summary>
		[XmlAttribute(AttributeName = "PropDefId")]
		public long m_propertyDefinitionId;

		/*+
		<field>
			<overview target="developers">
    					
Represents the constraint failures of the property.
    					
			</overview>
		</field>
		+*/
		/// <summary>
		/// An array that contains the constraint failures of the property.
		/// </summary>
		[XmlArrayItem(ElementName = "PropConstrFailure")]
		[XmlArray(ElementName = "PropConstrFailArray")]
		public PropConstraintFailure[] m_constraintFailures;

		/*+
		<field>
			<overview target="developers">
    					
Represents the equivalence failures of the property.
				
			</overview>
		</field>
		+*/
		/// <summary>
		/// An array that contains the equivalence failures of the property.
		/// </summary>
		[XmlArray(ElementName = "PropEquivFailArray")]
		[XmlArrayItem(ElementName = "PropEquivFail")]
		public PropEquivFailure[] m_equivFailures;

		/*+
		<constructor>
			<overview target="developers">
				Default constructor for <see cref="PropertyComplianceFailure"/>.
			</overview>
		</constructor>
		+*/
		public PropertyComplianceFailure() { }

		/*+
		<constructor>
			<overview target="developers">
				Constructor that intializes the property compliance failure setting the fields from the values in the srvSideCompFailure passed in.
			</overview>
		</constructor> 
		+*/
		public PropertyComplianceFailure(COR.PropertyComplianceFailure srvSideCompFailure)
		{
			// Delegating to Set keeps the null check and field copying in one place for both
			// construction and refilling.
			Set(srvSideCompFailure);
		}


		/*+
		<method>
			<overview target="developers">
				Set all the fields of the property compliance failure from the passed in server-side object.
			</overview>
			<param name="srvSideCompFailure">
				<description target="developers">The server-side object with all of the constraint/equivalence failure information.</description>
			</param>
		</method> 
		+*/
		public void Set(COR.PropertyComplianceFailure srvSideCompFailure)
		{
			// A null source is rejected outright instead of leaving the ids at zero and the arrays
			// unset.
			if (null == srvSideCompFailure)
			{
				throw new XmlSerializeException(typeof(COR.PropertyComplianceFailure));
			}

			// All four fields are overwritten on every call, so Set can refill an existing
			// instance without values left over from an earlier source.
			m_entityId = srvSideCompFailure.EntityId;
			m_propertyDefinitionId = srvSideCompFailure.PropertyDefinitionId;
			// Both failure arrays are built by their own types' ToArray converters.
			m_constraintFailures = PropConstraintFailure.ToArray(srvSideCompFailure.ConstraintFailures);
			m_equivFailures = PropEquivFailure.ToArray(srvSideCompFailure.EquivalenceFailures);
		}


		public static PropertyComplianceFailure[] ToArray(List<COR.PropertyComplianceFailure> propCompFailureList)
		{
			// A null or empty list yields null rather than an empty array, so callers must handle
			// null.
			if (null == propCompFailureList || 0 == propCompFailureList.Count)
			{
				return null;
			}

			PropertyComplianceFailure[] narray = new PropertyComplianceFailure[propCompFailureList.Count];

			// Output order matches the list order, index for index.
			for (int inx = 0; inx < propCompFailureList.Count; ++inx)
			{
				// Each element goes through the constructor and Set, so a null entry in the list
				// throws XmlSerializeException and no array is returned.
				narray[inx] = new PropertyComplianceFailure(propCompFailureList[inx]);
			}

			return narray;
		}
	}
}
