namespace Connectivity.WebClient.Framework
{
    /// <summary>
    /// Enum for icon type
    /// </summary>
    public enum IconType
    {
        /// <summary>
        /// IconType is alert
        /// </summary>
        ICONTYPE_ALERT = 0,
        /// <summary>
        /// IconType is error
        /// </summary>
        ICONTYPE_ERROR = 1,
        /// <summary>
        /// IconType is warning
        /// </summary>
        ICONTYPE_WARNING = 2,
        /// <summary>
        /// IconType is info
        /// </summary>
        ICONTYPE_INFO = 3
    }
}
