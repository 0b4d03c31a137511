using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects.v16
{
    /// <summary>
    /// Enumeration of Item Effectivity states.
    /// </summary>
    [XmlType("ItemEffectivity")]
    public enum ItemEffectivity
    {
        /// <summary>
        /// Not Effective.
        /// </summary>
        NotEffective = 1,
        /// <summary>
        /// Effective.
        /// </summary>
        Effective = 2,
        /// <summary>
        /// Pending.
        /// </summary>
        Pending = 3,
        /// <summary>
        /// Superseded.
        /// </summary>
        Superseded = 4,
        /// <summary>
        /// Expired.
        /// </summary>
        Expired = 5,
    }
}
