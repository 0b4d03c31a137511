// Part of the client stand-in for the client SDK's connection manager (Autodesk.DataManagement.Client.Framework.Vault.Library):
// what the web client (023) adds: the sessions signed in, found again by user, and signing out.
namespace Autodesk.DataManagement.Client.Framework.Vault.Library
{
    using System.Collections.Generic;
    using Autodesk.DataManagement.Client.Framework.Vault.Currency.Connections;

    public static partial class ConnectionManager
    {
        static readonly List<Connection> s_connections = new List<Connection>();

        /// <summary>A session signed in: the server holds its ticket until LogOut.</summary>
        static partial void OnLogIn(Connection connection)
        {
            connection.Store.SignIn(connection.Ticket);
            lock (s_connections)
                s_connections.Add(connection);
        }

        /// <summary>A session of that user (with that password) still signed in to the vault, or null.</summary>
        public static Connection GetExistingConnection(string server, string vault, string userName, string password, AuthenticationFlags flags)
        {
            lock (s_connections)
                foreach (Connection c in s_connections)
                {
                    if (!string.Equals(c.Server, server, System.StringComparison.OrdinalIgnoreCase)
                        || !string.Equals(c.Vault, vault, System.StringComparison.OrdinalIgnoreCase)
                        || !string.Equals(c.UserName, userName, System.StringComparison.OrdinalIgnoreCase))
                        continue;
                    global::Connectivity.Client.StoredUser user = c.Store.FindUser(c.UserID);
                    if (user != null && user.Password == (password ?? string.Empty) && c.Store.HoldsTicket(c.Ticket))
                        return c;
                }
            return null;
        }

        /// <summary>Ends the session: its ticket is no longer valid.</summary>
        public static void LogOut(Connection connection)
        {
            if (connection.Store != null)
                connection.Store.SignOut(connection.Ticket);
            lock (s_connections)
                s_connections.RemoveAll(c => c.Ticket == connection.Ticket);
        }
    }
}
