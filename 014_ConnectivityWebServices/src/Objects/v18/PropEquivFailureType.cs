using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects.v18
{
	/// <summary>
	/// When designating properties as equivalent, may be valid
	/// or may fail for a variety of reasons.
	/// </summary>
    [XmlType("PropEquivFailTyp")]
	public enum PropEquivFailureType
	{
		/// <summary>
		/// Numbering starts at 1, so a zero value of this type has no named member.
		/// </summary>
		VauleNotEqual = 1,
	}
}
