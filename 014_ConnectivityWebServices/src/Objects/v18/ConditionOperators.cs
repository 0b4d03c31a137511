using System;
using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects.v18
{
	/// <summary>
	/// Conditional Operators
	/// </summary>
	[XmlType("CondOpers")]
	[System.Flags]
	public enum ConditionOperators 
	{
		///<summary>EqualTo</summary>
		EqualTo = 1,
		///<summary>NotEqualTo</summary>
		NotEqualTo = 2,
		///<summary>GreaterThan</summary>
		GreaterThan = 3,
		///<summary>GreaterThanOrEqualTo</summary>
		GreaterThanOrEqualTo = 4,
		///<summary>LessThan</summary>
		LessThan = 5,
		///<summary>LessThanOrEqualTo</summary>
		LessThanOrEqualTo = 6,
		///<summary>Contains</summary>
		Contains = 7,
		///<summary>DoesNotContain</summary>
		DoesNotContain = 8,
		///<summary>StartsWith</summary>
		StartsWith = 9,
		///<summary>EndsWith</summary>
		EndsWith = 10,
		///<summary>IsEmpty</summary>
		IsEmpty = 11,
		///<summary>IsNotEmpty</summary>
		IsNotEmpty = 12,
		///<summary>DoesNotStartWith</summary>
		DoesNotStartWith = 13,
		///<summary>DoesNotEndWith</summary>
		DoesNotEndWith = 14
	}
}
