using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects.v18
{
	/// <summary>
	/// The iterations to restrict from purge operations
	/// </summary>
    [XmlType("RestrictPurgeOption")]
	public enum RestrictPurgeOption
	{
		/// <summary>
		/// All
		/// </summary>
		All = 0,
		/// <summary>
		/// First and Last
		/// </summary>
		FirstAndLast = 1,
		/// <summary>
		/// Last
		/// </summary>
		Last = 2,
		/// <summary>
		/// None
		/// </summary>
		None = 3,
	}
}
