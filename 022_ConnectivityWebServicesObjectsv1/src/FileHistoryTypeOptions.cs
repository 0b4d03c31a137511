/*
 * History selection options with fixed values 0 to 5, serialized under the XML type name
 * FileHistoryTypeOptions.
 */
namespace Connectivity.Web.Services.Objects.v18
{
	using System.Xml.Serialization;

	[XmlType("FileHistoryTypeOptions")] 
	public enum FileHistoryTypeOptions
	{
		All = 0,
		Revision = 1,
		RevisionConsumable = 2,
		AllRevisionConsumable = 3,
		RevisionConsumableAndTip = 4,
		AllRevisionConsumableAndTip = 5,
	}
}
