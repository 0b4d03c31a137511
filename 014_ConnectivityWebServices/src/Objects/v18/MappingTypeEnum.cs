/*
 * Enumerates two mapping types, serialized under the XML type name MappingType.
 */
using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects.v18
{
	/// <summary>
	/// Mapping types
	/// </summary>
    [XmlType("MappingType")]
	public enum MappingTypeEnum
	{
		Default = 0,
		Constant
	}
}
