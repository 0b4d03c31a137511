using Connectivity.Services.Item;

namespace Connectivity.Explorer.Item
{
    /// <summary>
    /// The texts the watermark dialogs show for a watermark's size and position (the same texts
    /// WatermarkingParameterExplorerObject shows).
    /// </summary>
    public static class WaterMarkExtensions
    {
        public static string ToLocalizedString(this WaterMarkSize size)
        {
            switch (size)
            {
                case WaterMarkSize.wmSmall:
                    return Resource.IDS_CUSTOMIZEWATERMARKDIALOG_SIZE_SMALL;
                case WaterMarkSize.wmLarge:
                    return Resource.IDS_CUSTOMIZEWATERMARKDIALOG_SIZE_LARGE;
                default:
                    return Resource.IDS_CUSTOMIZEWATERMARKDIALOG_SIZE_MEDIUM;
            }
        }

        public static string ToLocalizedString(this WaterMarkPosition position)
        {
            switch (position)
            {
                case WaterMarkPosition.wmHorizontal:
                    return Resource.IDS_CUSTOMIZEWATERMARKDIALOG_POSITION_HORIZONTAL;
                case WaterMarkPosition.wmVertical:
                    return Resource.IDS_CUSTOMIZEWATERMARKDIALOG_POSITION_BORDER;
                default:
                    return Resource.IDS_CUSTOMIZEWATERMARKDIALOG_POSITION_DIAGONAL;
            }
        }
    }
}
