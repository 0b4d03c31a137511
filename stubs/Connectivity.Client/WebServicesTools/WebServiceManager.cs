// Stands in for the SOAP proxy tools (Autodesk.Connectivity.WebServicesTools): the servers of a vault,
// the credentials of a signed-in user (user id and ticket) and the service proxies made for them.
namespace Autodesk.Connectivity.WebServicesTools
{
    using Autodesk.Connectivity.WebServices;
    using global::Connectivity.Proxies.Utils;

    /// <summary>The data and file server of a vault.</summary>
    public class ServerIdentities
    {
        public string DataServer { get; set; }
        public string FileServer { get; set; }
    }

    /// <summary>Credentials of a session already signed in: its user id and ticket.</summary>
    public class UserIdTicketCredentials
    {
        public UserIdTicketCredentials(ServerIdentities serverIdentities, string vaultName, long userId, string ticket)
        {
            ServerIdentities = serverIdentities;
            VaultName = vaultName;
            UserId = userId;
            Ticket = ticket;
        }

        public ServerIdentities ServerIdentities { get; private set; }
        public string VaultName { get; private set; }
        public long UserId { get; private set; }
        public string Ticket { get; private set; }
    }

    /// <summary>The service proxies of one session, pointed at its data server.</summary>
    public class WebServiceManager
    {
        public WebServiceManager(UserIdTicketCredentials credentials)
        {
            Credentials = credentials;
            DocumentService = new DocumentService { Ticket = credentials.Ticket };
            ServiceExtension.InitializeService(DocumentService, credentials.ServerIdentities.DataServer);
        }

        /// <summary>A server serves both data and files.</summary>
        public static ServerIdentities GetServerIdentities(string server)
        {
            return new ServerIdentities { DataServer = server, FileServer = server };
        }

        public UserIdTicketCredentials Credentials { get; private set; }
        public DocumentService DocumentService { get; private set; }
    }
}
