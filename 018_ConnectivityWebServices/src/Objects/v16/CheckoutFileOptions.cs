// v16 CheckoutFileOptions: 018's CheckoutFile compares it with UseWorkingFolder, which 019's v17 enum (Master only)
// lacks; written from that caller.
using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects.v16
{
	[XmlType("CheckoutFileOptions")]
	public enum CheckoutFileOptions
	{
		Master = 0,
		UseWorkingFolder = 1,
	}
}
