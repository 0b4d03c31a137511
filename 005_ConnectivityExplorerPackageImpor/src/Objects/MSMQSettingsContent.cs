/*
 * Two wrappers over web service settings objects. OTHERSettingsContent exposes the name and value
 * of an OtherSettings. MSMQSettingsContent exposes the queue, directory, URL, machine and
 * credential fields of an MSMQSettings. Both read and write the wrapped object directly, and their
 * parameterless constructors start from a new empty server object. Only MSMQSettingsContent can
 * build a separate copy, through ToProxyClass.
 */
using Autodesk.Connectivity.WebServices;

namespace Connectivity.Explorer.Package.ImportExport.Objects
{
    public class OTHERSettingsContent
    {
        private OtherSettings m_serverState;

        public OTHERSettingsContent()
        {
            m_serverState = new OtherSettings();
        }

        public OTHERSettingsContent(OtherSettings serverState)
        {
            m_serverState = serverState;
        }

        public string Name
        {
            get { return m_serverState.Name; }
            set { m_serverState.Name = value; }
        }

        /// <summary>
        /// Maps to the server's Val field.
        /// </summary>
        public string Value
        {
            get { return m_serverState.Val; }
            set { m_serverState.Val = value; }
        }
    }

    public class MSMQSettingsContent
    {
        private MSMQSettings m_serverState;

        public MSMQSettingsContent()
        {
            m_serverState = new MSMQSettings();
        }

        public MSMQSettingsContent(MSMQSettings serverState)
        {
            m_serverState = serverState;
        }

        public string Url
        {
            get { return m_serverState.Url; }
            set { m_serverState.Url = value; }
        }

        public string PhysicalDir
        {
            get { return m_serverState.PhysicalDir; }
            set { m_serverState.PhysicalDir = value; }
        }

        public string OutgoingQueue
        {
            get { return m_serverState.OutQueue; }
            set { m_serverState.OutQueue = value; }
        }

        public string IncomingQueue
        {
            get { return m_serverState.InQueue; }
            set { m_serverState.InQueue = value; }
        }

        public string DeadQueue
        {
            get { return m_serverState.DeadQueue; }
            set { m_serverState.DeadQueue = value; }
        }

        public string User
        {
            get { return m_serverState.User; }
            set { m_serverState.User = value; }
        }

        /// <summary>
        /// Maps to the server's Pass field, kept as a string in the wrapped object.
        /// </summary>
        public string Password
        {
            get { return m_serverState.Pass; }
            set { m_serverState.Pass = value; }
        }

        public string MachineName
        {
            get { return m_serverState.MachName; }
            set { m_serverState.MachName = value; }
        }

        /// <summary>
        /// Copies all eight fields into a new MSMQSettings, so the returned object is separate from
        /// the wrapped one.
        /// </summary>
        public MSMQSettings ToProxyClass()
        {
            return new MSMQSettings()
            {
                Url = Url,
                User = User,
                PhysicalDir = PhysicalDir,
                Pass = Password,
                OutQueue = OutgoingQueue,
                InQueue = IncomingQueue,
                MachName = MachineName,
                DeadQueue = DeadQueue
            };
        }
    }
}
