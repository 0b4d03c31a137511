using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects.v16
{
    /// <summary>
    /// Enumeration for resolution method.
    /// </summary>
    [XmlType("ResolutionMethod")]
    public enum ResolutionMethod
    {
        /// <summary>
        /// None.
        /// </summary>
        None = 0,
        /// <summary>
        /// Ignore.
        /// </summary>
        Ignore = 1,
        /// <summary>
        /// Overwrite.
        /// </summary>
        Overwrite = 2,
        /// <summary>
        /// Create.
        /// </summary>
        Create = 3,
        /// <summary>
        /// Can Not Import.
        /// </summary>
        CanNotImport = 4,
    }
}
