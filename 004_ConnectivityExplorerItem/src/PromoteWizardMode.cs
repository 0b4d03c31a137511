/*
 * Declares the two stages of a promote wizard and its promote or update mode.
 */
namespace Connectivity.Explorer.Item
{
    /// <summary>
    /// Values are implicit, so PreviewItems is 0 and also the default.
    /// </summary>
    public enum PromoteStage
    {
        PreviewItems,
        ReviewItems
    }

    public enum PromoteWizarMode
    {
        PROMOTE_MODE = 1,

        UPDATE_MODE = 2
    }
}
