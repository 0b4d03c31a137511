using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects.v18
{
	/// <summary>
	///  Permission propagation type.
	/// </summary>
    [XmlType("PrpgType")]
	public enum PropagationType
	{
		/// <summary>
		/// None
		/// </summary>
		None = 0,
		/// <summary>
		/// Append to existing permissions
		/// </summary>
		AppendPermissions = 1,
		/// <summary>
		/// Replace existing permissions
		/// </summary>
		ReplacePermissions = 2
	}
}
