// Stand-in for the server core's Connectivity.Core.Security: sessions (tickets) and the principal of the
// current call. Tickets are random and live in memory until signed out, reset or the server stops.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Connectivity.Core.Objects;
using Connectivity.Server.Storage;

namespace Connectivity.Core.Security
{
    /// <summary>A session: the ticket a client sends back in its SecurityHeader.</summary>
    public partial class Token
    {
        public string Ticket { get; set; }
        public long UserId { get; set; }
        public string UserName { get; set; }
        /// <summary>The knowledge vault signed in to; null for a server-level session.</summary>
        public string KnowledgeVaultName { get; set; }
        /// <summary>The site that signed in (site-to-site sessions); null for users.</summary>
        public string SiteName { get; set; }
        public bool ReadOnly { get; set; }
        public bool IsLicensed { get; set; }
        public DateTime Created { get; set; }
    }

    public static partial class SessionManager
    {
        static readonly Dictionary<string, Token> sessions = new Dictionary<string, Token>();

        public static Token Create(Token token)
        {
            token.Ticket = Guid.NewGuid().ToString("N");
            token.Created = DateTime.UtcNow;
            lock (sessions) sessions[token.Ticket] = token;
            return token;
        }

        /// <summary>The session of this ticket, or null.</summary>
        public static Token Find(string ticket)
        {
            Token token;
            lock (sessions)
                return ticket != null && sessions.TryGetValue(ticket, out token) ? token : null;
        }

        public static bool Destroy(string ticket)
        {
            lock (sessions) return ticket != null && sessions.Remove(ticket);
        }

        /// <summary>Ends every session: every ticket handed out so far is refused afterwards.</summary>
        public static void ResetAllSessions()
        {
            lock (sessions) sessions.Clear();
        }
    }

    /// <summary>Who the current call runs as: set per call from its ticket, or the system itself.</summary>
    public partial class SystemPrincipal
    {
        [ThreadStatic] static SystemPrincipal current;

        public static SystemPrincipal CurrentPrincipal { get { return current; } }

        /// <summary>Runs the current thread as the server itself (no user, no vault).</summary>
        public static void Assign()
        {
            current = new SystemPrincipal();
        }

        /// <summary>Runs the current thread as the session of this token.</summary>
        public static void Assign(Token token)
        {
            current = new SystemPrincipal { Token = token };
            if (token.KnowledgeVaultName != null)
                current.KnowledgeVault = Store.Table<KnowledgeVault>().Where(v => string.Equals(v.DatabaseName, token.KnowledgeVaultName, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
        }

        public Token Token { get; private set; }

        public KnowledgeVault KnowledgeVault { get; private set; }

        /// <summary>The database credentials granted to this call, if any.</summary>
        public DatabaseAuth DatabaseAdmin { get; private set; }

        /// <summary>Grants database administration to the current call with these credentials. The stand-in
        /// has no database server to check them against: a user name is required.</summary>
        public void AllowDatabaseAdmin(DatabaseAuth auth)
        {
            if (auth == null || string.IsNullOrEmpty(auth.User))
                throw new Connectivity.Core.Exceptions.EncodableException(Connectivity.Core.Exceptions.SecurityErrCodes.InvalidUserNameOrPassword, auth?.User ?? "");
            DatabaseAdmin = auth;
        }

        public void RevokeDatabaseAdmin()
        {
            DatabaseAdmin = null;
        }
    }

    /// <summary>Credentials of the database server's administrator.</summary>
    public partial class DatabaseAuth
    {
        public DatabaseAuth(string user, string password)
        {
            User = user;
            Password = password;
        }

        public string User { get; private set; }
        public string Password { get; private set; }
    }

    public static partial class SecurityUtil
    {
        /// <summary>Makes sure the server's temporary folder exists and can be written.</summary>
        public static void EnsureProcessesTemporaryDirectoryPermission()
        {
            Directory.CreateDirectory(Path.GetTempPath());
        }
    }
}
