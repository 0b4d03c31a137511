/*
 * Download choices in which No and NoDownload are two names for 0.
 */
namespace Connectivity . Web . Services . Objects . v17
{
	public enum DownloadOptions
	{
		No = 0,
		NoDownload = No,
		Download = 1,
		DownloadPart = 2,
	}
}
