/*
 * File status values 0 to 2, with Unknown as the zero default.
 */
namespace Connectivity . Web . Services . Objects . v17
{
	public enum FileStatus
	{
		Unknown = 0,
		NeedsUpdating = 1,
		UpToDate = 2,
	}
}
