// Part of the client stand-in: the in-memory vault behind the stand-in services. Everything the
// services hand out is computed from what was added here (ids assigned in order); nothing is canned.
// A new vault starts as a fresh server does: an Administrator with an empty password, the default
// units, item categories, item lifecycle, number scheme and item property definitions.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Connectivity.Client
{
    public class StoredUser
    {
        public long Id;
        public string Name;
        public string Password;
        public bool IsActive = true;
        public bool IsAdministrator;
        public string Email;
        public readonly HashSet<string> Permissions = new HashSet<string>();
    }

    public partial class VaultStore
    {
        static readonly Dictionary<string, VaultStore> s_vaults = new Dictionary<string, VaultStore>(StringComparer.OrdinalIgnoreCase);

        long m_nextId = 1;
        readonly object m_lock = new object();

        public readonly List<StoredUser> Users = new List<StoredUser>();

        /// <summary>The vault of that name on that server; created (fresh) on first use.</summary>
        public static VaultStore Open(string server, string vault)
        {
            if (string.IsNullOrEmpty(vault))
                return null;
            lock (s_vaults)
            {
                VaultStore store;
                string key = (server ?? "") + "/" + vault;
                if (!s_vaults.TryGetValue(key, out store))
                    s_vaults[key] = store = new VaultStore(vault);
                return store;
            }
        }

        /// <summary>Forgets every vault (a test starts from fresh ones).</summary>
        public static void Reset()
        {
            lock (s_vaults)
                s_vaults.Clear();
        }

        VaultStore(string name)
        {
            Name = name;
            Users.Add(new StoredUser { Id = NewId(), Name = "Administrator", Password = "", IsAdministrator = true });
            SeedItemDefaults();
        }

        public string Name { get; private set; }

        public long NewId()
        {
            lock (m_lock)
                return m_nextId++;
        }

        public StoredUser FindUser(string name)
        {
            return Users.FirstOrDefault(u => string.Equals(u.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        public StoredUser FindUser(long id)
        {
            return Users.FirstOrDefault(u => u.Id == id);
        }

        public StoredUser AddUser(string name, string password, bool isAdministrator)
        {
            if (FindUser(name) != null)
                throw new ServerException(1004, "A user named " + name + " exists already.");
            StoredUser user = new StoredUser { Id = NewId(), Name = name, Password = password ?? "", IsAdministrator = isAdministrator };
            Users.Add(user);
            return user;
        }

        partial void SeedItemDefaults();
    }
}
