/*
 * A single checkout option, Master, which is also the enum's zero default.
 */
using System . Xml . Serialization ;

namespace Connectivity . Web . Services . Objects . v17
{
	[ XmlType ( "CheckoutFileOptions" ) ]
	public enum CheckoutFileOptions
	{
		Master = 0x0 ,
	}
}
