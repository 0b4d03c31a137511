/*
 * History filter options numbered 0 to 5, serialized under the XML type name
 * FileHistoryTypeOptions; All is the zero default.
 */
using System . Xml . Serialization ;

namespace Connectivity . Web . Services . Objects . v17
{
	[ XmlType ( "FileHistoryTypeOptions" ) ]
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
