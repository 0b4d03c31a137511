/*
 * Copies one server-side BOM comparison difference for an occurrence into a web object whose
 * public fields XmlSerializer writes as attributes and Val1/Val2 elements. ToArray turns an
 * ArrayList of server differences into an array of these, calling the copying constructor once per
 * element in list order.
 */
using System;
using System.Collections;
using System.Xml.Serialization;
using Connectivity.Product.Objects;

namespace Connectivity.Web.Services.Objects.v16
{
	[XmlType("BOMCompareOccDiff")]
	public class BOMCompareOccDifference
	{
		[XmlAttribute(AttributeName = "RootItemIterId")]
		public long m_rootItemId;
		
		[XmlAttribute(AttributeName = "OccId")]
		public long m_occurrenceId;

		[XmlAttribute(AttributeName = "DiffType")]
		public long m_difference;

		[XmlElement(ElementName = "Val1")]
		public Object m_primaryValue;

		[XmlElement(ElementName = "Val2")]
		public Object m_secondaryValue;

		public BOMCompareOccDifference()
		{
		}

		public BOMCompareOccDifference(Connectivity.Product.Objects.BOMCompareOccDifference svrBOMCompareOccDifference)
		{
			if (svrBOMCompareOccDifference == null)
			{
				throw new XmlSerializeException(typeof(Connectivity.Product.Objects.BOMCompareOccDifference));
			}

			m_rootItemId = svrBOMCompareOccDifference.RootItemIterationId;
			m_occurrenceId = svrBOMCompareOccDifference.OccurrenceId;
			// The server difference is converted to int and then widened into the long field, so
			// only its numeric value is sent.
			m_difference = (int) svrBOMCompareOccDifference.Difference;
			m_primaryValue = svrBOMCompareOccDifference.PrimaryValue;
			m_secondaryValue = svrBOMCompareOccDifference.SecondaryValue;
		}

		public static BOMCompareOccDifference[] ToArray(
			ArrayList svrBOMCompareOccDifferences)
		{
			BOMCompareOccDifference[] webBOMCompareOccDifferences = null;

			// Returns null rather than an empty array when the list is null or empty. An element
			// that is not the server difference type fails the cast, and a null element makes the
			// constructor throw.
			if (svrBOMCompareOccDifferences != null && svrBOMCompareOccDifferences.Count > 0)
			{
				webBOMCompareOccDifferences = new BOMCompareOccDifference[svrBOMCompareOccDifferences.Count];
				for (int i = 0; i < svrBOMCompareOccDifferences.Count; i++)
				{
					webBOMCompareOccDifferences[i] = new BOMCompareOccDifference(
						(Connectivity.Product.Objects.BOMCompareOccDifference) svrBOMCompareOccDifferences[i]);
				}
			}

			return webBOMCompareOccDifferences;
		}
	}
}
