using System.Xml.Serialization;
using Connectivity.Process.ObjectsInterface;

namespace Connectivity.Web.Services.Objects.v16
{
    /// <summary>
    /// Enumeration of all the types of BOMs.
    /// </summary>
    [XmlType("BOMTyp")]
    public enum BOMType
    {
        /// <summary>
        /// Tip.
        /// </summary>
        Tip = 0,
        /// <summary>
        /// Effective.
        /// </summary>
        Effective = 1,
    }
}
