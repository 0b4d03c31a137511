/*
 * Wraps the server result of setting item life cycle states. Each of the three restriction sets
 * (primary, warnings and optional) is wrapped in ProductRestrictions, and both item lists are
 * converted with ItemRevision.ToArray.
 */
using System.Xml.Serialization;
using Connectivity.Process.Services;

namespace Connectivity.Web.Services.Objects.v16
{
	[XmlType("ItemsAndRestrics")]
	public class SetItemLifeCycleStateResults
	{
		[XmlElement(ElementName = "PrimaryRestrics")]
		public ProductRestrictions m_primaryRestrictions;

		[XmlElement(ElementName = "Warnings")]
		public ProductRestrictions m_warnings;

		[XmlElement(ElementName = "OptionalRestrics")]
		public ProductRestrictions m_optionalRestrictions;
		/// <summary>
		/// Because XmlElement is on an array, each ItemRevision is written as a repeated
		/// PrimaryItems element directly inside the parent rather than inside a wrapper.
		/// </summary>
		[XmlElement(ElementName = "PrimaryItems")]
		public ItemRevision[] m_primaryItems;

		[XmlElement(ElementName = "OptionalItems")]
		public ItemRevision[] m_optionalItems;

		public SetItemLifeCycleStateResults()
		{
		}

		public SetItemLifeCycleStateResults(
			Connectivity.Product.Objects.SetItemLifeCycleStateResults results)
		{
			m_primaryRestrictions = new ProductRestrictions(results.PrimaryRestrictions);
			m_warnings = new ProductRestrictions(results.Warnings);
			m_optionalRestrictions = new ProductRestrictions(results.OptionalRestrictions);
			m_primaryItems = ItemRevision.ToArray(results.PrimaryItems);
			m_optionalItems = ItemRevision.ToArray(results.OptionalItems);
		}
	}
}
