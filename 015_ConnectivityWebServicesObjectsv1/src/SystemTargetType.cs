using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects.v16
{
	/// <summary>
	/// Enumeration for system target type.
	/// </summary>
	[XmlType("SysTargetTyp")]
	public enum SystemTargetType
	{
		/// <summary>
		/// Import.
		/// </summary>
		IMPORT = 0,
		/// <summary>
		/// Export.
		/// </summary>
		EXPORT = 1,
		/// <summary>
		/// Both Import and Export.
		/// </summary>
		BOTH_IMPORT_EXPORT = 2,
	}
}
