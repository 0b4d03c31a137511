/*
 * Priorities start at 1, so the type's default value 0 names no member.
 */
namespace Connectivity . Web . Services . Objects . v17
{
	public enum PropertyReindexPriorityEnum
	{
		Default = 1,
		Normal = 2,
	}
}
