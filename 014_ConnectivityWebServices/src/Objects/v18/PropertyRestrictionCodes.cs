using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects.v18
{
	/// <summary>
	/// PropertyRestrictionCode
	/// </summary>
    [XmlType("PropRestricCode")]
	public enum PropertyRestrictionCodes
	{
		/// <summary>
		/// The PropertyDefinition is invalid
		/// </summary>
		InvalidPropertyDefId				= 6000,		
		/// <summary>
		/// The PropertyDefinition is a system PropertyDefinition
		/// </summary>
		IsSystemPropertyDef					= 6001,	
		/// <summary>
		/// The PropertyDefinition is referenced by entities of the class
		/// </summary>
		ReferencedByEntity					= 6002,
		/// <summary>
		/// The PropertyDefinition is associated to an Entity Class
		/// </summary>
		AssociatedToEntityClass				= 6003,	
		/// <summary>
		/// The PropertyDefinition is associated to a Category
		/// </summary>
		AssociatedToCategory				= 6004,
		/// <summary>
		/// The PropertyDefinition is a User Defined Property for use by the server
		/// only.  This restriction code occurs when an attempt is made to create
		/// a property definition in the client domain.
		/// </summary>
		IsUDPForSystemUse					= 6005
	}
}
