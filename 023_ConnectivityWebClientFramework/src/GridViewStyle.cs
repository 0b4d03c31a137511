namespace Connectivity.WebClient.Framework
{
    /// <summary>
    /// The supported view style type
    /// </summary>
    public enum GridViewStyle
    {
        /// <summary>
        /// Flat Type, like explorer columns
        /// </summary>
        Flat,
        /// <summary>
        /// SelfReference Type
        /// </summary>
        SelfReference
    }
}
