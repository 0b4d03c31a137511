using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects.v18
{
    /// <summary>
    /// Search System Status, used for Search Server Reset and Reindex operations.
    /// Describes the active operational behavior of an indexing server.
    /// </summary>
    public enum IndexingStatus
    {
        /// <summary>
        /// Search index is current, idle(waiting for changes in the database)
        /// </summary>
        IndexingComplete,

        /// <summary>
        /// Currently indexing properties for updated objects.
        /// </summary>
        IndexingProperties,

        /// <summary>
        /// Currently indexing file content.
        /// </summary>
        IndexingContent,
    }
}
