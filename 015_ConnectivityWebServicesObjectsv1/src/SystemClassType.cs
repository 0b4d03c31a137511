using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects.v16
{
    /// <summary>
    /// Enumeration for system class types.
    /// </summary>
    [XmlType("SysClassTyp")]
    public enum SystemClassType
    {
        /// <summary>
        /// MBS GP.
        /// </summary>
        MBS_GP = 0,
        /// <summary>
        /// MBS Axapta.
        /// </summary>
        MBS_AXAPTA = 1,
        /// <summary>
        /// SAP.
        /// </summary>
        SAP = 2,
        /// <summary>
        /// Other.
        /// </summary>
        OTHER = 3,
    }
}
