// Stands in for the client framework's admin service calls (Connectivity.Proxies.Admin): the permissions of a user.
using System.Collections.Generic;
using Autodesk.Connectivity.WebServices;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Connections;
using Connectivity.Client;

namespace Connectivity.Proxies.Admin
{
    public static class AdminServiceMethods
    {
        /// <summary>The permissions (by name in the store) and their ids.</summary>
        public static readonly Dictionary<string, long> PermissionIds = new Dictionary<string, long>
        {
            { "Items", 23 },
            { "Administrator", 46 }
        };

        /// <summary>
        /// The permissions of a user: all of them for an administrator, else those the user holds.
        /// The error 300 when the connection's session was signed out, 1003 for an unknown user.
        /// </summary>
        public static Permis[] GetPermissionsByUserId(Connection connection, long userId)
        {
            VaultStore store = VaultStore.Of(connection);
            StoredUser user = store.FindUser(userId);
            if (user == null)
                throw new ServerException(1003, "No user with id " + userId);
            List<Permis> result = new List<Permis>();
            foreach (KeyValuePair<string, long> p in PermissionIds)
                if (user.IsAdministrator || user.Permissions.Contains(p.Key))
                    result.Add(new Permis { Id = p.Value, Descr = p.Key });
            return result.ToArray();
        }
    }
}
