using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects.v18
{
	/// <summary>
	/// Authentication type enumeration
	/// </summary>
    [XmlType("AuthTyp")]
	public enum AuthTyp
	{
		/// <summary>
		/// Vault basic authentication
		/// </summary>
		Vault = 0,
		/// <summary>
		/// Windows active directory authentication
		/// </summary>
		ActiveDir
	}
}
