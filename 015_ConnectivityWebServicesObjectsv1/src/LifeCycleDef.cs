/*
 * Serializable form of a fixed lifecycle state definition. It holds the id, display and system
 * names, description, the ids of the successor states, and whether effectivity applies. The
 * product-layer constructor copies these, unboxing the Successors list into a long array. ToArray
 * converts an ArrayList of definitions one at a time with that constructor.
 */
using System.Collections;
using System.Xml.Serialization;

using Connectivity.Product.Objects;

namespace Connectivity.Web.Services.Objects.v16
{
	/// <summary>
	/// An XML serializable version of a LifeCycleDef object.
	/// </summary>
	[XmlType("FixedLfCycDef")]
	public class LifeCycleDef
	{
	    #region Public Fields
		[XmlAttribute(AttributeName = "Id")]
		public long m_id;

		[XmlAttribute(AttributeName = "DispName")]
		public string m_name;
		[XmlAttribute(AttributeName="SysName")]
		public string m_defaultName;

		[XmlAttribute(AttributeName = "Descr")]
		public string m_description;

		/// <summary>
		/// Each successor id is written as its own successorStateIdArray element, not as one
		/// attribute.
		/// </summary>
		[XmlElement(ElementName = "successorStateIdArray")]
		public long[] m_successorStateIDs;

		[XmlAttribute(AttributeName = "EffApplies")]
		public bool m_effectivityApplies;
	    #endregion Public Fields

		#region Constructors

        /// <summary>
		/// Default Constructor.
		/// </summary>
		public LifeCycleDef() {}

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="lifeCycleDef">An existing object.</param>
		public LifeCycleDef(Connectivity.Product.Objects.LifeCycleDef lifeCycleDef)
		{
			if (lifeCycleDef == null)
			{
				throw new XmlSerializeException(typeof(Connectivity.Product.Objects.LifeCycleDef));
			}

			m_id = lifeCycleDef.Id;
			m_description = lifeCycleDef.Description;
			m_name = lifeCycleDef.Name;
			// The array is sized from Successors.Count before the copy loop fills it. For example,
			// Successors holding boxed longs 3 and 7 gives {3, 7}. Elements boxed as any type
			// other than long raise InvalidCastException.
			m_successorStateIDs = new long[lifeCycleDef.Successors.Count];
			m_defaultName = lifeCycleDef.DefaultName;
			for (int i = 0; i < m_successorStateIDs.Length; i++)
			{
				m_successorStateIDs[i] = (long)lifeCycleDef.Successors[i];
			}
			m_effectivityApplies = lifeCycleDef.EffectivityApplies;
		}
		#endregion Constructors

		#region Conversion functions

        /// <summary>
        /// Used by the mapping tools to generate a wrapper class able to serialize itself.
        /// </summary>
        /// <returns>The wrapper class.</returns>
        public static LifeCycleDef[] ToArray(ArrayList defs)
        {
            // Elements are cast to the product LifeCycleDef. A null element throws
            // XmlSerializeException from the constructor, which stops the whole conversion.
            LifeCycleDef[] wrapArray = new LifeCycleDef[defs.Count];
            for (int i = 0; i < wrapArray.Length; i++)
                wrapArray[i] = new LifeCycleDef((Connectivity.Product.Objects.LifeCycleDef)defs[i]);
            return wrapArray;
        }

		#endregion Conversion
	}
}
