/*
 * Attachment statuses numbered 0 to 4; None is the zero default.
 */
namespace Connectivity . Web . Services . Objects . v17
{
	public enum DesignVisualizationAttachmentStatus
	{
		None = 0,
		Syncronized = 1,
		NotSyncronized = 2,
		UserVerified = 3,
		Legacy = 4,
	}
}
