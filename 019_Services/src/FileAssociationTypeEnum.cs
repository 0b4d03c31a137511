/*
 * Association filters; All's value 3 equals Dependency and Attachment ORed together numerically.
 */
namespace Connectivity . Web . Services . Objects . v17
{
	public enum FileAssociationTypeEnum
	{
		None = 0,
		Dependency = 1,
		Attachment = 2,
		All = 3,
	}
}
