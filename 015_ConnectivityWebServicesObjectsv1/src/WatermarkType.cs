using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects.v16
{
    /// <summary>
    /// Enumeration for Watermark Types.
    /// </summary>
    [XmlType("WmarkType")]
    public enum WatermarkType
    {
        /// <summary>
        /// LifeCycle.
        /// </summary>
        LifeCycle = 0,
        /// <summary>
        /// Property.
        /// </summary>
        Property = 1,
        /// <summary>
        /// Custom.
        /// </summary>
        Custom = 2
    }
}
