using System;
using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects.v18
{
	///<summary>
	/// Enumeration of the standard Association Properties between a 
	/// ChangeOrderItem and an Object, and between a File and its BOM.
	/// </summary>
    [XmlType("AssocPropTyp")]
	public enum RelClass
	{
		///<summary>
		/// Standard Association Properties PermittedChangeOrderItemObject and OverriddenChangeOrderItemObject
		/// that link a ChangeOrderItem to an entity whose state it will change.
		/// </summary>
		ChangeOrderItem = 0,
		///<summary>
		/// Standard Association Properties defining the BOMStructure, quantity, sequence number, and link type between
		/// an assembly file and each component.
		/// </summary>
		ItemBOMAssoc,
		

	}
	
}
