using System;
using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects.v16
{
    /// <summary>
    /// Enumeration for Item File Link Type Options.
    /// </summary>
    [XmlType("ItemFileLnkTypOpt")]
    [Flags]
    public enum ItemFileLinkTypeOptions
    {
        /// <summary>
        /// Primary.
        /// </summary>
        Primary = 1,
        /// <summary>
        /// Secondary.
        /// </summary>
        Secondary = 2,
        /// <summary>
        /// Tertiary.
        /// </summary>
        Tertiary = 4,
        /// <summary>
        /// Standard Component.
        /// </summary>
        StandardComponent = 8,
        /// <summary>
        /// Primary Sub.
        /// </summary>
        PrimarySub = 16,
        /// <summary>
        /// Secondary Sub.
        /// </summary>
        SecondarySub = 32,
    }
}
