namespace VaultBCP.Util
{
    /// <summary>Custom entity (custom object) property names of the bulk copy.</summary>
    internal static class CER
    {
        /// <summary>The system name of a custom object's name property.</summary>
        public const string SYSTEM_NAME = "Name";
    }
}
