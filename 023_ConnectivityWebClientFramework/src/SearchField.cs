namespace Connectivity.WebClient.Framework
{
    /// <summary>
    /// A type for the search field
    /// </summary>
    public enum SearchField
    {
        /// <summary>
        /// Search in the item metedata.
        /// </summary>
        Items,

        /// <summary>
        /// Search in the files.
        /// </summary>
        Files
    }
}
