// Stand-in for the server core's Connectivity.Core.Database: database transactions and settings. The
// stand-in's store writes each change at once and has no rollback, so a transaction is only a scope
// (Transaction.Current); scopes nest, and the outermost one ends the transaction.
using System;

namespace Connectivity.Core.Database
{
    public enum TransactionReqs
    {
        Required = 0,
        New = 1,
        NestEquivelant = 3
    }

    public enum DatabaseReqs
    {
        KnowledgeVault = 0,
        KM = 1
    }

    public enum DatabaseUser
    {
        Admin = 0,
        KMAdmin = 1
    }

    public partial class Transaction : IDisposable
    {
        [ThreadStatic] static Transaction current;

        readonly Transaction outer;
        bool disposed;

        public Transaction(TransactionReqs requirements, DatabaseReqs database, DatabaseUser user)
        {
            outer = current;
            current = this;
        }

        /// <summary>The innermost open transaction of this thread, or null.</summary>
        public static Transaction Current { get { return current; } }

        /// <summary>The work of the scope is done: the store has kept it already.</summary>
        public void SetComplete()
        {
        }

        public void Dispose()
        {
            if (disposed) return;
            disposed = true;
            current = outer;
        }
    }

    /// <summary>The database settings of the server.</summary>
    public partial class DatabaseConfiguration
    {
        static readonly DatabaseConfiguration instance = new DatabaseConfiguration();

        public static DatabaseConfiguration Instance() { return instance; }

        public DatabaseTimeouts Timeouts { get; } = new DatabaseTimeouts();
    }

    /// <summary>Command timeouts, in seconds.</summary>
    public partial class DatabaseTimeouts
    {
        public int LongCommand { get; set; } = 3600;
    }
}
