namespace Connectivity.WebClient.Framework
{
    /// <summary>
    /// Specify the grid style
    /// </summary>
    public enum GridDataStyle
    {
        /// <summary>
        /// Treelist style
        /// </summary>
        Tree,

        /// <summary>
        /// Grid style
        /// </summary>
        Flat
    }
}
