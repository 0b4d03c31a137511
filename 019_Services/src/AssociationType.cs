/*
 * Two association kinds; Dependency is 0, so it is the default value.
 */
namespace Connectivity . Web . Services . Objects . v17
{
	public enum AssociationType
	{
		Dependency = 0,
		Attachment = 1,
	}
}
