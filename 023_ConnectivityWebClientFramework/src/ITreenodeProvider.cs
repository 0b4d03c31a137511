namespace Connectivity.WebClient.Framework
{
    /// <summary>
    /// Interface for  explorer treenode
    /// </summary>
    public interface ITreenodeProvider
    {
        /// <summary>
        /// Get the contained type
        /// </summary>
        /// <returns>The contained type</returns>
        IWebExplorerObjectType GetContainedType();
    }
}
