using System.Collections;
using System.Xml.Serialization;

using Connectivity.Document.Objects;

namespace Connectivity.Web.Services.Objects.v16
{
	/// <summary>
	/// An XML serializable version of the UnitOfMeasure object.
	/// </summary>
	[XmlType("UnitOfMeasure")]
	public class UnitOfMeasure
	{
	    #region Public Fields
		[XmlAttribute(AttributeName = "Id")]
		public long m_uofMID;

		[XmlAttribute(AttributeName = "UnitName")]
		public string m_unitName;

		[XmlAttribute(AttributeName = "Abbr")]
		public string m_abbreviation;

		/// <summary>
		/// A float keeps only about seven significant digits of the conversion factor.
		/// </summary>
		[XmlAttribute(AttributeName = "Conversion")]
		public float m_conversion;

		[XmlAttribute(AttributeName = "BaseUofMID")]
		public long m_baseUofMID;

		/// <summary>
		/// Defaults to true, so XML without SysUofM deserializes as a system unit. The constructor
		/// overwrites it.
		/// </summary>
		[XmlAttribute(AttributeName = "SysUofM")]
		public bool m_systemUofM = true;
		#endregion Public Fields
		#region Constructors

        /// <summary>
        /// Default Constructor
        /// </summary>
        public UnitOfMeasure() {}

        /// <summary>
        ///  Constructor
        /// </summary>
        /// <param name="uom">An existing object.</param>
        public UnitOfMeasure(Connectivity.Document.Objects.UnitOfMeasure uom)
		{
			if (uom == null)
			{
				throw new XmlSerializeException(typeof(Connectivity.Document.Objects.UnitOfMeasure));
			}

			m_uofMID = uom.UofMID;
			m_unitName = uom.UnitName;
			m_abbreviation = uom.Abbreviation;
			m_conversion = uom.Conversion;
			m_baseUofMID = uom.BaseUofMID;
			m_systemUofM = uom.SystemUofM;
		}

		#endregion Constructors
		#region Conversion functions

        /// <summary>
        /// Used by the mapping tools to generate a wrapper class able to serialize itself.
        /// </summary>
        /// <returns>The wrapper class.</returns>
        public static UnitOfMeasure[] ToArray(ArrayList uoms)
        {
            // Each list element must be a DAL UnitOfMeasure, or the cast throws. Order and length
            // are kept.
            UnitOfMeasure[] wrapArray = new UnitOfMeasure[uoms.Count];
            for (int i = 0; i < wrapArray.Length; i++)
                wrapArray[i] = new UnitOfMeasure((Connectivity.Document.Objects.UnitOfMeasure)uoms[i]);
            return wrapArray;
        }

		#endregion Conversion functions
	}
}
