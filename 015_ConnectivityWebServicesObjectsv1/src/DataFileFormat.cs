using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects.v16
{
    /// <summary>
    /// Enumeration for Data File Formats.
    /// </summary>
    [XmlType("FileFormat")]
    public enum DataFileFormat
    {
        /// <summary>
        /// DWF.
        /// </summary>
        DWF = 0,
        /// <summary>
        /// CSV Level.
        /// </summary>
        CSV_LEVEL = 1,
        /// <summary>
        /// CSV Parent.
        /// </summary>
        CSV_PARENT = 2,
        /// <summary>
        /// TDL Level.
        /// </summary>
        TDL_LEVEL = 3,
        /// <summary>
        /// TDL Parent.
        /// </summary>
        TDL_PARENT = 4,
        /// <summary>
        /// XML.
        /// </summary>
        XML = 5,
        /// <summary>
        /// Other.
        /// </summary>
        OTHER = 6,
    }
}
