using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects.v16
{
    /// <summary>
    /// Enumeration for Property Class Types.
    /// </summary>
    [XmlType("PropDefType")]
    public enum PropertyDefEntityClass
    {
        /// <summary>
        /// File Intrinsic.
        /// </summary>
        FileIntrinsic = 27,
        /// <summary>
        /// File Indexed.
        /// </summary>
        FileIndexed = 28,
        /// <summary>
        /// Item Intrinsic.
        /// </summary>
        ItemIntrinsic = 29,
        /// <summary>
        /// Item User Defined.
        /// </summary>
        ItemUserDefined = 30,
        /// <summary>
        /// Component.
        /// </summary>
        Component = 38,
        /// <summary>
        /// Component Custom.
        /// </summary>
        ComponentCustom = 39,
    }
}
