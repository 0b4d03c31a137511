using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects.v16
{
    /// <summary>
    /// Enumeration for import job types.
    /// </summary>
    [XmlType("JobTyp")]
    public enum JobType
    {
        /// <summary>
        /// Import.
        /// </summary>
        IMPORT = 0,
        /// <summary>
        /// Export.
        /// </summary>
        EXPORT = 1,
    }
}
