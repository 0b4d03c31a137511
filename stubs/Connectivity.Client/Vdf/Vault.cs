// Stands in for the client SDK's vault layer (Autodesk.DataManagement.Client.Framework.Vault.*):
// the signed-in connection and the entity classes the add-ins pass around. The connection carries
// the in-memory vault (Connectivity.Client.VaultStore) that the stand-in services read and write.
using System;
using System.Collections.Generic;

namespace Autodesk.DataManagement.Client.Framework.Vault.Currency.Connections
{
    [Flags]
    public enum AuthenticationFlags { Standard = 0, ReadOnly = 1, VdfAndFsAuthentication = 2, VaultUsersDomain = 4, WindowsAuthentication = 8 }

    /// <summary>A signed-in session: server, vault, user and the vault's data.</summary>
    public partial class Connection
    {
        internal Connection(global::Connectivity.Client.VaultStore store, string server, string vault, long userId, string userName, AuthenticationFlags flags)
        {
            Store = store;
            Server = server;
            Vault = vault;
            UserID = userId;
            UserName = userName;
            AuthenticationFlags = flags;
            Ticket = Guid.NewGuid().ToString();
        }

        public string Server { get; private set; }
        public string Vault { get; private set; }
        public long UserID { get; private set; }
        public string UserName { get; private set; }
        public string Ticket { get; private set; }
        public AuthenticationFlags AuthenticationFlags { get; private set; }
        public bool IsReadOnly { get { return (AuthenticationFlags & AuthenticationFlags.ReadOnly) != 0; } }
        /// <summary>Whether the connection is signed in (the vault it names is open).</summary>
        public bool IsConnected { get { return Store != null; } }

        internal global::Connectivity.Client.VaultStore Store { get; private set; }
    }
}

namespace Autodesk.DataManagement.Client.Framework.Vault.Results
{
    public class LogInResult
    {
        public bool Success { get; internal set; }
        public Autodesk.DataManagement.Client.Framework.Vault.Currency.Connections.Connection Connection { get; internal set; }
        public List<string> ErrorMessages { get; } = new List<string>();
        /// <summary>Why the sign-in failed (a ServerException with the server's code), null on success.</summary>
        public Exception Exception { get; internal set; }
    }
}

namespace Autodesk.DataManagement.Client.Framework.Vault.Library
{
    using Autodesk.DataManagement.Client.Framework.Vault.Currency.Connections;
    using Autodesk.DataManagement.Client.Framework.Vault.Results;

    public static partial class ConnectionManager
    {
        /// <summary>
        /// Signs in to a vault of the in-memory server: succeeds for a user the vault holds, with that
        /// user's password; otherwise the result says why.
        /// </summary>
        public static LogInResult LogIn(string server, string vault, string userName, string password, AuthenticationFlags flags)
        {
            LogInResult result = new LogInResult();
            global::Connectivity.Client.VaultStore store = global::Connectivity.Client.VaultStore.Open(server, vault);
            if (store == null)
            {
                result.ErrorMessages.Add("Unknown vault " + vault + " on " + server);
                result.Exception = new global::Connectivity.Client.ServerException(1009, result.ErrorMessages[0]);
                return result;
            }
            global::Connectivity.Client.StoredUser user = store.FindUser(userName);
            if (user == null || user.Password != (password ?? string.Empty) || !user.IsActive)
            {
                result.ErrorMessages.Add("Wrong user name or password.");
                result.Exception = new global::Connectivity.Client.ServerException(301, result.ErrorMessages[0]);
                return result;
            }
            result.Connection = new Connection(store, server, vault, user.Id, user.Name, flags);
            result.Success = true;
            OnLogIn(result.Connection);
            return result;
        }

        /// <summary>Told of every sign-in (other front ends keep their sessions by it).</summary>
        static partial void OnLogIn(Connection connection);

        public static LogInResult LogIn(string server, string vault, string userName, string password, AuthenticationFlags flags, Guid supergroupId, string clientId)
        {
            return LogIn(server, vault, userName, password, flags);
        }
    }
}

namespace Autodesk.DataManagement.Client.Framework.Vault.Currency.Entities
{
    public interface IEntity
    {
        long EntityIterationId { get; }
        long EntityMasterId { get; }
        string EntityClassName { get; }
    }

    /// <summary>A class of entities the server knows ("ITEM", "FILE", "ITEMRDES"...).</summary>
    public class EntityClass
    {
        public EntityClass(string id, string displayName) { Id = id; DisplayName = displayName; }
        public string Id { get; private set; }
        public string DisplayName { get; private set; }
        public override string ToString() { return DisplayName; }
    }

    /// <summary>Ties a property definition to an entity class it applies to.</summary>
    public class PropertyDefinitionToEntityClassAssociation
    {
        public PropertyDefinitionToEntityClassAssociation(EntityClass entityClass) { EntityClass = entityClass; }
        public EntityClass EntityClass { get; private set; }
    }

    /// <summary>A category (item type) entities are sorted into: Part, Assembly, Document...</summary>
    public partial class EntityCategory
    {
        public EntityCategory(long id, string name, string systemName)
        {
            ID = id;
            Name = name;
            SystemName = systemName;
        }

        /// <summary>The category of no category (for settings that apply to every category).</summary>
        public static readonly EntityCategory EmptyCategory = new EntityCategory(-1, string.Empty, string.Empty);

        public long ID { get; private set; }
        public string Name { get; private set; }
        public string SystemName { get; private set; }
        public string DisplayName { get { return Name; } }
        /// <summary>The entity class the category belongs to.</summary>
        public EntityClass AssociatedEntityClass { get; set; }
        public bool IsEnabled { get; set; } = true;
        public override string ToString() { return Name; }
    }

    /// <summary>The client SDK's view of an item revision (id, master id, number, revision).</summary>
    public class ItemRevision : IEntity
    {
        public ItemRevision(long id, long masterId, string number, string revision)
        {
            Id = id;
            MasterId = masterId;
            Number = number;
            Revision = revision;
        }

        public long Id { get; private set; }
        public long MasterId { get; private set; }
        public string Number { get; private set; }
        public string Revision { get; private set; }
        public long EntityIterationId { get { return Id; } }
        public long EntityMasterId { get { return MasterId; } }
        public string EntityClassName { get { return "ITEM"; } }
    }
}
