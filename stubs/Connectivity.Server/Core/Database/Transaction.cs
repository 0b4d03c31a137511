// Stand-in for the server core's Connectivity.Core.Database: database transactions and settings. The
// stand-in's store writes each change at once and has no rollback, so a transaction is a scope that is
// either completed (SetComplete) or not; scopes nest, and the outermost one ends the transaction.
using System;

namespace Connectivity.Core.Database
{
    public enum TransactionReqs
    {
        Required = 0,
        RequiresNew = 1,
        New = RequiresNew,
        Supported = 2,
        NestEquivelant = 3
    }

    public enum DatabaseReqs
    {
        KnowledgeVault = 0,
        KnowledgeMaster = 1,
        KM = KnowledgeMaster
    }

    public enum DatabaseUser
    {
        Admin = 0,
        KMAdmin = 1,
        User = 2
    }

    public partial class Transaction : IDisposable
    {
        [ThreadStatic] static Transaction current;

        readonly Transaction outer;
        bool disposed;

        public Transaction(TransactionReqs requirements, DatabaseReqs database, DatabaseUser user)
        {
            Requirements = requirements;
            Database = database;
            User = user;
            outer = current;
            current = this;
        }

        /// <summary>The innermost open transaction of this thread, or null.</summary>
        public static Transaction Current { get { return current; } }

        public TransactionReqs Requirements { get; private set; }
        public DatabaseReqs Database { get; private set; }
        public DatabaseUser User { get; private set; }

        /// <summary>True once the work of the scope is done and may be kept.</summary>
        public bool Completed { get; private set; }

        public void SetComplete()
        {
            Completed = true;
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
        public int Command { get; set; } = 30;
        public int LongCommand { get; set; } = 3600;
    }
}
