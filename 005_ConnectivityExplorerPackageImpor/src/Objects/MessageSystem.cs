using System;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Connections;

namespace Connectivity.Explorer.Package.ImportExport.Objects
{
    /// <summary>
    /// Wraps one server messaging-system record. Each settings property builds a new content object
    /// on every read, so repeated reads return separate instances.
    /// </summary>
    public class MessageSystem
    {
        private Autodesk.Connectivity.WebServices.MsgSys m_serverState;

        /// <summary>
        /// Initialize an instance of the message system
        /// </summary>
        /// <param name="serverState">Server state</param>
        public MessageSystem(Autodesk.Connectivity.WebServices.MsgSys serverState)
        {
            m_serverState = serverState;
        }
        /// <summary>
        /// Messaging system type of the server state
        /// </summary>
        public MessagingSystemType MessagingSystemType
        {
            get { return (MessagingSystemType)m_serverState.MsgSysTyp; }
        }
        /// <summary>
        /// Transforms the data in a string of XML into a MSMQSettingsContent Object
        /// </summary>
        public MSMQSettingsContent MSMQSettingsContent
        {
            get { return new MSMQSettingsContent(m_serverState.MSMQSettings); }
        }
        /// <summary>
        /// Transforms the data in a string of XML into a OTHERSettingsContent Object
        /// </summary>
        public OTHERSettingsContent OtherSettingsContent
        {
            get { return new OTHERSettingsContent(m_serverState.OtherSettings); }
        }

        /// <summary>
        /// Returns the same record object that was passed to the constructor.
        /// </summary>
        public Autodesk.Connectivity.WebServices.MsgSys GetServerState()
        {
            return m_serverState;
        }
    }
}
