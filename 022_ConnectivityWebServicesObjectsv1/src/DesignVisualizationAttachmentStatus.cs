/*
 * Sync states for a design visualization attachment, with None as the default.
 */
namespace Connectivity.Web.Services.Objects.v18
{
	public enum DesignVisualizationAttachmentStatus
	{
		None,
		Syncronized,
		NotSyncronized,
		UserVerified,
		Legacy
	}
}
