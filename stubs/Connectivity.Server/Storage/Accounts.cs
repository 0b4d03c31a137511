// Stand-in for the server core's database: what an empty data folder starts with (one knowledge vault,
// named "Vault", the administrator "Administrator" with an empty password, the local site, and one plain
// life cycle definition) and the users' passwords (kept as salted SHA-256 hashes in the table "Password",
// by user id).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Connectivity.Core.Behaviors.Objects;
using Connectivity.Core.Objects;
using Connectivity.Core.Services;
using Connectivity.Server.Common.Currency;

namespace Connectivity.Server.Storage
{
    public static partial class Accounts
    {
        public const string AdministratorName = "Administrator";
        public const string DefaultVaultName = "Vault";

        /// <summary>Fills an empty data folder; a folder that holds users is left as it is.</summary>
        internal static void Seed()
        {
            if (Store.Table<User>().Exists)
                return;
            DateTime now = DateTime.UtcNow;
            User admin = Store.Table<User>().Add(id => new User
            {
                Id = id, Name = AdministratorName, FirstName = "", LastName = AdministratorName, Email = "",
                CreateUserId = id, CreateDate = now, IsActive = true, SystemName = "admin",
                AuthenticationType = AuthType.Vault
            });
            SetPassword(admin.Id, "");
            SeedRoles(admin);
            if (!Store.Table<KnowledgeVault>().Exists)
                Store.Table<KnowledgeVault>().Add(id => new KnowledgeVault
                {
                    Id = id, DatabaseName = DefaultVaultName, VaultGuid = Guid.NewGuid(), FilestoreServer = Environment.MachineName,
                    NTFSRoot = System.IO.Path.Combine(Store.DataFolder, "files", DefaultVaultName), CreateUser = admin.Id, CreateDate = now,
                    IndexingEnabled = true, FilestoreEnabled = true
                });
            if (!Store.Table<SiteConfig>().Exists)
                Store.Table<SiteConfig>().Add(id => new SiteConfig
                {
                    Id = id, Name = Environment.MachineName, Port = 80, SslRequired = false, IsLocal = true,
                    CryptoExchange = Convert.ToBase64String(Guid.NewGuid().ToByteArray())
                });
            if (!Store.Table<LifeCycleDefinition>().Exists)
                SeedLifeCycle();
        }

        /// <summary>The life cycle of a new vault: Work in Progress (default), In Review, Released; a transition from
        /// each state to each other, except that Released leads only back to Work in Progress, with a new primary revision.</summary>
        static void SeedLifeCycle()
        {
            LifeCycleService service = new LifeCycleService();
            long def = service.AddLifeCycleDefinition(null, "Simple Release", "Work, review and release").Id;
            long wip = service.AddLifeCycleState(def, null, "Work in Progress", "", true, false, null, null, false, RestrictPurgeOptionEnum.NoRestrictions).Id;
            long review = service.AddLifeCycleState(def, null, "In Review", "", false, false, null, null, false, RestrictPurgeOptionEnum.NoRestrictions).Id;
            long released = service.AddLifeCycleState(def, null, "Released", "", false, false, null, null, true, RestrictPurgeOptionEnum.NoRestrictions).Id;
            foreach (long[] t in new[] { new[] { wip, review }, new[] { wip, released }, new[] { review, wip }, new[] { review, released }, new[] { released, wip } })
                service.AddLifeCycleStateTransition(t[0], t[1], EnforceChildStateEnum.None, EnforceContentStateEnum.None,
                    t[0] == released ? BumpRevisionEnum.Primary : BumpRevisionEnum.None, JobSyncPropEnum.None, false, null, null, null);
        }

        /// <summary>The permissions and roles of an empty vault; the administrator gets the Administrator role
        /// and the first vault.</summary>
        static void SeedRoles(User admin)
        {
            if (Store.Table<Role>().Exists)
                return;
            string[] permissions = { "Read", "Write", "Delete", "Administer", "Change Security", "Change State" };
            foreach (string p in permissions)
                Store.Table<Permission>().Add(id => new Permission { Id = id, Description = p });
            // 46: administering a vault (035, the bulk copy tool, asks for it by this id).
            Store.Table<Permission>().Put(46, new Permission { Id = 46, Description = "Administer vault" });
            Role administrator = Store.Table<Role>().Add(id => new Role { Id = id, Name = "Administrator", SystemName = "Administrator",
                Description = "Administers the server and its vaults", PermissionIds = new List<long> { 1, 2, 3, 4, 5, 6, 46 } });
            Store.Table<Role>().Add(id => new Role { Id = id, Name = "Editor", SystemName = "Editor", Description = "Reads, adds and changes data",
                PermissionIds = new List<long> { 1, 2, 6 } });
            Store.Table<Role>().Add(id => new Role { Id = id, Name = "Consumer", SystemName = "Consumer", Description = "Reads data",
                PermissionIds = new List<long> { 1 } });
            Store.Table<User>().Update(admin.Id, u => { u.RoleIds = new List<long> { administrator.Id }; u.VaultIds = new List<long> { 1 }; });
        }

        public static void SetPassword(long userId, string password)
        {
            string salt = Guid.NewGuid().ToString("N");
            Store.Table<string>("Password").Put(userId, salt + ":" + Hash(salt, password));
        }

        /// <summary>The active user with this name and password, or null.</summary>
        public static User Check(string userName, string password)
        {
            User user = Store.Table<User>().Where(u => string.Equals(u.Name, userName, StringComparison.OrdinalIgnoreCase) && u.IsActive).FirstOrDefault();
            string stored = user == null ? null : Store.Table<string>("Password").Find(user.Id);
            if (stored == null)
                return null;
            string[] parts = stored.Split(':');
            return parts[1] == Hash(parts[0], password ?? "") ? user : null;
        }

        public static KnowledgeVault FindVault(string name)
        {
            return Store.Table<KnowledgeVault>().Where(v => string.Equals(v.DatabaseName, name, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
        }

        static string Hash(string salt, string password)
        {
            using (SHA256 sha = SHA256.Create())
                return Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(salt + password)));
        }
    }
}
