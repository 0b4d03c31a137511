namespace Connectivity.WebClient.Framework
{
    /// <summary>
    /// Encapsulates object tokenisation and resolution with an explorer.
    /// </summary>
    public interface IObjectResolver
    {
        /// <summary>
        /// Get the token for the explorer object
        /// </summary>
        /// <param name="current">Current explorer object</param>
        /// <returns>The token</returns>
        string GetObjectToken(IWebExplorerObject current);
        /// <summary>
        /// Resolve the explorer object from a token
        /// </summary>
        /// <param name="token">The token</param>
        /// <returns>The explorer object</returns>
        IWebExplorerObject ResolveObject(string token);
    }
}
