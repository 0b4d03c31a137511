namespace Connectivity.Explorer.Item
{
    /// <summary>
    /// Represents the flat list type
    /// </summary>
    public enum FlatListType
    {
        /// <summary>
        /// Represents all items
        /// </summary>
        AllItems = 0,
        /// <summary>
        /// Represents the new items
        /// </summary>
        NewItems = 1,
        /// <summary>
        /// Represents the updated items
        /// </summary>
        UpdatedItems = 2
    }
}
