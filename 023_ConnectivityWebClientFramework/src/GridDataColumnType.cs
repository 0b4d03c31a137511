namespace Connectivity.WebClient.Framework
{
    /// <summary>
    /// The supported grid column type
    /// </summary>
    public enum GridDataColumnType
    {
        /// <summary>
        /// Show text in the column.
        /// </summary>
        Text,

        /// <summary>
        /// Show Image in the column.
        /// </summary>
        Image,

        /// <summary>
        /// Show Text and image in the column.
        /// </summary>
        TextAndImage,

        /// <summary>
        /// Show Link in the column.
        /// </summary>
        Link,

        /// <summary>
        /// Show column use template.
        /// </summary>
        Template
    }
}
