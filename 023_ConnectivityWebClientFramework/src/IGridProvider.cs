namespace Connectivity.WebClient.Framework
{
    /// <summary>
    /// A page's grid, as an <see cref="IGridProviderFactory"/> hands it out. The framework asks
    /// nothing of it beyond its type.
    /// </summary>
    public interface IGridProvider
    {
    }
}
