namespace Connectivity.WebClient.Framework
{
    /// <summary>
    /// Interface for grid provider factory.
    /// </summary>
    public interface IGridProviderFactory
    {
        /// <summary>
        /// Get grid provider instance.
        /// </summary>
        /// <returns>The instance that implements IGridProvider interface.</returns>
        IGridProvider GetGridProvider();
    }
}
