/*
 * A checkout option with a single member, serialized under its own XML type name.
 */
namespace Connectivity.Web.Services.Objects.v18
{
	using System.Xml.Serialization;

	[XmlType("CheckoutFileOptions")] 
	public enum CheckoutFileOptions
	{
		Master,
	}
}
