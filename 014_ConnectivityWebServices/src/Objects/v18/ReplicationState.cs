using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects.v18
{
    /// <summary>
    /// Server Replication Role, 0-None,1-Publisher,2-Subscriber
    /// </summary>
    public enum ReplicationState
    {
        /// <summary>
        /// Not Enabled.
        /// </summary>
        [XmlEnum("None")]
        None,
        /// <summary>
        /// Publisher role.
        /// </summary>
        [XmlEnum("Publisher")]
        Publisher,
        /// <summary>
        /// Subscriber role.
        /// </summary>
        [XmlEnum("Subscriber")]
        Subscriber
    }
}
