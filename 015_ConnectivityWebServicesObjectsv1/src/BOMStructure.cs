using System.Xml.Serialization;

using Connectivity.Product.Objects;

namespace Connectivity.Web.Services.Objects.v16
{
	/// <summary>
	/// An XML serializable version of the BOMStructure object.
	/// </summary>
	[XmlType("BOMStruct")]
	public class BOMStructure
	{
	    #region Public Fields
		[XmlAttribute(AttributeName="Id")]
		public long m_id;

		[XmlAttribute(AttributeName="Name")]
		public string m_name;
		#endregion Public Fields

		#region Constructors

        /// <summary>
        ///  Default Constructor
        /// </summary>
        public BOMStructure() {}

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="bomStructure">An existing object.</param>
		public BOMStructure(Connectivity.Product.Objects.BOMStructure bomStructure)
		{
			// A null source throws XmlSerializeException naming the DAL type.
			if (bomStructure == null)
			{
				throw new XmlSerializeException(typeof(Connectivity.Product.Objects.BOMStructure));
			}

			m_id = bomStructure.Id;
			m_name = bomStructure.Name;
		}

		#endregion Constructors
		#region Conversion functions

        /// <summary>
        /// Used by the mapping tools to generate a wrapper class able to serialize itself.
        /// </summary>
        /// <returns>The wrapper class.</returns>
        public static BOMStructure[] ToArray(Connectivity.Product.Objects.BOMStructure[] bomStructures)
        {
            // Requires a non-null array. A null element throws XmlSerializeException. Order and
            // length are kept.
            BOMStructure[] wrapArray = new BOMStructure[bomStructures.Length];
            for (int i = 0; i < bomStructures.Length; i++)
                wrapArray[i] = new BOMStructure(bomStructures[i]);
            return wrapArray;
        }
		#endregion Conversion functions
	}
}
