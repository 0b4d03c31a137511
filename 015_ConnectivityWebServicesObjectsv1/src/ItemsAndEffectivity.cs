/*
 * Pairs an item iteration id with an effectivity value for XML transport. It also converts an
 * ArrayList of server ItemAndEffectivity records into an array of these, one per element, in
 * order.
 */
using System.Collections;
using System.Xml.Serialization;
using Connectivity.Product.Objects;

namespace Connectivity.Web.Services.Objects.v16
{
	/// <summary>
	/// Web object which represents an ItemAndEffectivity
	/// </summary>
	[XmlType("ItemIdAndEff")]
	public class ItemsAndEffectivity
	{
		/// <summary>
		/// The id of the item this relates to
		/// </summary>
		[XmlAttribute(AttributeName = "ItemId")]
		public long m_iterationId;

		/// <summary>
		/// Starts as NotEffective, and that value stays in place after the parameterless
		/// constructor or when XML has no Eff attribute.
		/// </summary>
		[XmlAttribute(AttributeName = "Eff")]
		public ItemEffectivity m_itemEffectivity = ItemEffectivity.NotEffective;

		public ItemsAndEffectivity()
		{
		}

		public static ItemsAndEffectivity[] ToArray(ArrayList itemEffectivities)
		{
			var results = new ItemsAndEffectivity[itemEffectivities.Count];
			for (int i = 0; i < itemEffectivities.Count; i++)
			{
				results[i] = new ItemsAndEffectivity((ItemAndEffectivity)itemEffectivities[i]);
			}

			return results;
		}


		public ItemsAndEffectivity(ItemAndEffectivity itemEffectivity)
		{
			this.m_itemEffectivity = ItemEffectivity.NotEffective;
			this.m_iterationId = itemEffectivity.Id;
			// The cast carries the server effectivity across by its numeric value, replacing the
			// NotEffective value set just above.
			this.m_itemEffectivity = (ItemEffectivity)itemEffectivity.ItemEffectivity;
		}
	}
}
