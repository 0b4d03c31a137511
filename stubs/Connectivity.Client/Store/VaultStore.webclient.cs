// Part of the client stand-in: the sessions signed in to the in-memory server (their tickets), which
// the web client's (023) service calls check.
using System.Collections.Generic;
using System.Linq;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Connections;

namespace Connectivity.Client
{
    public partial class VaultStore
    {
        readonly HashSet<string> m_tickets = new HashSet<string>();

        public void SignIn(string ticket) { lock (m_tickets) m_tickets.Add(ticket); }

        public void SignOut(string ticket) { lock (m_tickets) m_tickets.Remove(ticket); }

        public bool HoldsTicket(string ticket) { lock (m_tickets) return m_tickets.Contains(ticket); }

        /// <summary>Whether a vault of that server holds the session's ticket.</summary>
        public static bool IsSignedIn(string server, string ticket)
        {
            return OnServer(server).Any(v => v.HoldsTicket(ticket));
        }

        /// <summary>The vault of a signed-in connection; the error 300 when it was signed out (or never in).</summary>
        public static VaultStore Of(Connection connection)
        {
            if (connection == null || connection.Store == null || !connection.Store.HoldsTicket(connection.Ticket))
                throw new ServerException(300, "The security ticket is not valid.");
            return connection.Store;
        }
    }
}
