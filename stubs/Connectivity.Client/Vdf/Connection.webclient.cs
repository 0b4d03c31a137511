// Part of the client stand-in for the client SDK's connection (Autodesk.DataManagement.Client.Framework.Vault.Currency.Connections):
// what the web client (023) adds: a connection rebuilt from a session's credentials, and its service proxies.
using System.Linq;
using Autodesk.Connectivity.WebServicesTools;

namespace Autodesk.DataManagement.Client.Framework.Vault.Currency.Connections
{
    public partial class Connection
    {
        WebServiceManager m_webServiceManager;

        /// <summary>
        /// The connection of a session signed in before (its user id and ticket kept by the caller); the
        /// server checks the ticket at each call.
        /// </summary>
        public Connection(WebServiceManager webServiceManager, string vault, long userId, string server, AuthenticationFlags flags)
        {
            m_webServiceManager = webServiceManager;
            Store = global::Connectivity.Client.VaultStore.OnServer(server).FirstOrDefault(v => string.Equals(v.Name, vault, System.StringComparison.OrdinalIgnoreCase));
            Server = server;
            Vault = vault;
            UserID = userId;
            global::Connectivity.Client.StoredUser user = Store == null ? null : Store.FindUser(userId);
            UserName = user == null ? null : user.Name;
            AuthenticationFlags = flags;
            Ticket = webServiceManager.Credentials.Ticket;
        }

        /// <summary>The service proxies of this session.</summary>
        public WebServiceManager WebServiceManager
        {
            get
            {
                if (m_webServiceManager == null)
                    m_webServiceManager = new WebServiceManager(new UserIdTicketCredentials(WebServiceManager.GetServerIdentities(Server), Vault, UserID, Ticket));
                return m_webServiceManager;
            }
        }
    }
}
