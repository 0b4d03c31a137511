using System;
using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects.v18
{
	/// <summary>
	/// Data types enumeration
	/// </summary>
    [XmlType("DataType")]
	public enum DataType
	{
		/// <summary>
		/// string
		/// </summary>
		String = 0,
		/// <summary>
		/// numeric
		/// </summary>
		Numeric,
		/// <summary>
		/// boolean
		/// </summary>
		Bool,
		/// <summary>
		/// date and time
		/// </summary>
		DateTime,
		/// <summary>
		/// image
		/// </summary>
		Image
	}
}
