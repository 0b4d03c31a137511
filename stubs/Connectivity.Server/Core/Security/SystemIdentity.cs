// Stand-in for the server core's Connectivity.Core.Security.SystemIdentity: the user the current call runs
// as (the current principal's session) and the permissions that user's roles give.
using System.Linq;
using Connectivity.Core.Objects;
using Connectivity.Core.Services;
using Connectivity.Server.Storage;

namespace Connectivity.Core.Security
{
    public partial class SystemIdentity
    {
        readonly Token token;

        SystemIdentity(Token token)
        {
            this.token = token;
        }

        /// <summary>The identity of the current principal; null when the thread runs as no session.</summary>
        public static SystemIdentity CurrentIdentity
        {
            get
            {
                SystemPrincipal principal = SystemPrincipal.CurrentPrincipal;
                return principal == null || principal.Token == null ? null : new SystemIdentity(principal.Token);
            }
        }

        public User User { get { return Store.Table<User>().Find(token.UserId); } }

        /// <summary>True when one of the user's roles (its own or its groups') gives this permission.</summary>
        public bool HasPermission(long permissionId)
        {
            return new AdminService().GetPermissionsByUserId(token.UserId).Cast<Permission>().Any(p => p.Id == permissionId);
        }
    }
}
