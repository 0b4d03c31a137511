using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects.v18
{
	/// <summary>
	/// Description of SecurityRestrictionCode.
	/// </summary>
    [XmlType("SecRestricCode")]
	public enum SecurityRestrictionCodes
	{
		/// <summary>
		/// Description of LessRestrctiveParent.
		/// </summary>
		LessRestrctiveParent =	4000,		// Security is NOT changed because this object has a less restrictive
											// permission on one of its parents	
		/// <summary>
		/// Description of BadEntityId.
		/// </summary>
		BadEntityId = 4001,					// Security is NOT changed because the Id is bad
		/// <summary>
		/// Description of UnsupportedEntityClass.
		/// </summary>
		UnsupportedEntityClass = 4002		// Security is NOT changed because the class is unsupported
	}
}
