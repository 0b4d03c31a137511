/*
 * Reports a failed property constraint against an item as XML attributes. The ArrayList overload
 * first builds a typed array of server failures and passes it to the array overload, which calls
 * the copying constructor once per element.
 */
using System.Collections;
using System.Xml.Serialization;
using Connectivity.Core.Objects;

namespace Connectivity.Web.Services.Objects.v16
{
	/// <summary>
	/// Represents the web representation of a PropertyConstraintFailure
	/// </summary>
	[XmlType("PropConstrFailure")]
	public class PropertyConstraintFailure
	{
		#region Attributes

		/// <summary>
		/// Id of the failed PropertyConstraint
		/// </summary>
		[XmlAttribute(AttributeName = "PropConstrId")]
		public long m_propertyConstraintId;

		/// <summary>
		/// Id of the item master of the failed Item
		/// </summary>
		[XmlAttribute(AttributeName = "ItemMasterId")]
		public long m_itemMasterId;

		/// <summary>
		/// Name of the failed Item
		/// </summary>
		[XmlAttribute(AttributeName = "ItemNum")]
		public string m_itemNumber;

		#endregion

		#region Constructors

		public PropertyConstraintFailure()
		{
		}

		public PropertyConstraintFailure(
			Connectivity.Product.Objects.ItemPropertyConstraintFailure svrFailure)
		{
			this.m_propertyConstraintId = svrFailure.PropertyConstraintId;
			// The server failure's EntityId fills the item master id field.
			this.m_itemMasterId = svrFailure.EntityId;
			this.m_itemNumber = svrFailure.ItemNumber;
		}
		#endregion

		#region Methods
		public static PropertyConstraintFailure[] ToArray(
			ArrayList svrFailures)
		{
			// ArrayList.ToArray with a type throws InvalidCastException if any element is not an
			// ItemPropertyConstraintFailure. A null list fails here, before any conversion.
			Connectivity.Product.Objects.ItemPropertyConstraintFailure[] failures =
				(Connectivity.Product.Objects.ItemPropertyConstraintFailure[])
				svrFailures.ToArray(typeof(Connectivity.Product.Objects.ItemPropertyConstraintFailure));

			return ToArray(failures);
		}

		public static PropertyConstraintFailure[] ToArray(
			Connectivity.Product.Objects.ItemPropertyConstraintFailure[] svrFailures)
		{
			PropertyConstraintFailure[] failures = null;
			// Returns null rather than an empty array for null or empty input. An empty ArrayList
			// passed to the other overload therefore also ends as null.
			if (svrFailures != null && svrFailures.Length > 0)
			{
				failures = new PropertyConstraintFailure[svrFailures.Length];
				for (int i = 0; i < svrFailures.Length; i++)
				{
					failures[i] = new PropertyConstraintFailure(svrFailures[i]);
				}
			}

			return failures;
		}
		#endregion
	}
}
