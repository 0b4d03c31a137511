using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects.v16
{
    /// <summary>
    /// Enumeration for messaging system types.
    /// </summary>
    [XmlType("MsgingSysTyp")]
    public enum MessagingSystemType
    {
        /// <summary>
        /// MSMQ.
        /// </summary>
        MSMQ = 0,
        /// <summary>
        /// File based.
        /// </summary>
        FILE_BASED = 1,
        /// <summary>
        /// TCP IP.
        /// </summary>
        TCP_IP = 2,
        /// <summary>
        /// BizTalk.
        /// </summary>
        BIZ_TALK = 3,
    }
}
