// Stands in for the client request layer's user requests (Connectivity.Request.Vault.*).
using System;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Connections;
using Connectivity.Request.Runtime;

namespace Connectivity.Request.Vault.Currency
{
    public class User
    {
        public User(long id, string name) { Id = id; Name = name; }
        public long Id { get; private set; }
        public string Name { get; private set; }
        public string Email { get; set; }
        public override string ToString() { return Name; }
    }
}

namespace Connectivity.Request.Vault.Request.User
{
    /// <summary>The signed-in user.</summary>
    public class GetCurrentLoggedUser : RequestBase<Connectivity.Request.Vault.Currency.User>
    {
        readonly Connection m_connection;

        public GetCurrentLoggedUser(Connection connection) { m_connection = connection; }

        protected internal override void Run()
        {
            global::Connectivity.Client.StoredUser u = m_connection.Store.FindUser(m_connection.UserID);
            if (u == null)
                throw new global::Connectivity.Client.ServerException(1003, "The signed-in user no longer exists.");
            Result = new Connectivity.Request.Vault.Currency.User(u.Id, u.Name) { Email = u.Email };
        }
    }
}
