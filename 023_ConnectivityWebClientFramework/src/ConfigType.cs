namespace Connectivity.WebClient.Framework
{
    /// <summary>
    /// Enum of configuration type.
    /// </summary>
    public enum ConfigType
    {
        /// <summary>
        /// Default configuration.
        /// </summary>
        Default,
        /// <summary>
        /// Current configuration.
        /// </summary>
        Current
    }
}
