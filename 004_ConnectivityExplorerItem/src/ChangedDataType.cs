namespace Connectivity.Explorer.Item
{
    /// <summary>
    /// This enum define the type to indicator which item property changed.
    /// </summary>
    public enum ChangedDataType
    {
        /// <summary>
        /// Passed to ItemPropetiesChangedHandler to say which property the dictionary describes.
        /// </summary>
        ItemNumber,
        ItemTitle
    }
}
