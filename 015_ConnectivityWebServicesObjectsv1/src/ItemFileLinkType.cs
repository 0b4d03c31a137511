using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects.v16
{
    /// <summary>
    /// Enumeration for Item File Link Types.
    /// </summary>
    [XmlType("ItemFileLnkTyp")]
    public enum ItemFileLinkType
    {
        /// <summary>
        /// Primary.
        /// </summary>
        Primary = 0,
        /// <summary>
        /// Secondary.
        /// </summary>
        Secondary = 1,
        /// <summary>
        /// Tertiary.
        /// </summary>
        Tertiary = 2,
        /// <summary>
        /// Standard Component.
        /// </summary>
        StandardComponent = 3,
        /// <summary>
        /// Primary Sub.
        /// </summary>
        PrimarySub = 4,
        /// <summary>
        /// Secondary Sub.
        /// </summary>
        SecondarySub = 5,
    }
}
