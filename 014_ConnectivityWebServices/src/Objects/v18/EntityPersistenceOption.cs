using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects.v18
{
	/// <summary>
	/// Entity Persistence options
	/// </summary>
    [XmlType("EntPersistOpt")]
	public enum EntityPersistenceOption
	{
		/// <summary>
		/// Latest iteration
		/// </summary>
		Latest = 0,
		/// <summary>
		/// History
		/// </summary>
		History
	}
}
