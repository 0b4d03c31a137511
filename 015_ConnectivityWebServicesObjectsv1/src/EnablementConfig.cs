using System;
using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects.v16
{
    /// <summary>
    /// Configuration for Enablement.
    /// </summary>
    [XmlType("EnablementConfig")]
    [Flags]
    public enum EnablementConfig
    {
        /// <summary>
        /// None.
        /// </summary>
        None = 1,
        /// <summary>
        /// Item Enable.
        /// </summary>
        ItemEnable = 2,
        /// <summary>
        /// Item Override.
        /// </summary>
        ItemOverride = 4,
        /// <summary>
        /// Change Order Enable.
        /// </summary>
        ChangeOrderEnable = 8,
        /// <summary>
        /// Change Order Override.
        /// </summary>
        ChangeOrderOverride = 16,
    }
}
