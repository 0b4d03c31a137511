// Stand-in for what the server core offers the handlers of its operation events (009's migration handler): the events
// and handler interface (Connectivity.Core.Operations; handlers are registered as operationEventHandler in
// *.serviceextensions.xml), progress reports (Connectivity.Core.Util), knowledge
// options (Connectivity.Core.DataAccess.KnowledgeMasters, table KnowledgeOption), the system sign-in to a vault
// (SecurityService.SignIntoVault, run under SystemPrincipal.Assign), the database access of the core
// (Connectivity.Core.Database.SqlAccess: the stand-in has no SQL database, so a stored procedure cannot run) and the
// mapping of content source values to property values (Connectivity.Core.Behaviors.DataAccess; the stand-in's content
// sources read no property values from contents, so there is nothing to map). Nothing in the tree raises a migration.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Connectivity.Core.Objects;
using Connectivity.Server.Storage;

namespace Connectivity.Core.Operations
{
    public enum OperationEventIdentifier
    {
        PostMigration = 1
    }

    public interface IOperationEventHandlder
    {
        OperationEventIdentifier TargetOperationEvent { get; }
        bool CanExecute { get; }
        void Execute(params object[] args);
    }
}

namespace Connectivity.Core.Util
{
    public delegate void OnProgressDelegate(int done, int total, string message);

    /// <summary>Counts the steps of a long operation and reports each to a delegate.</summary>
    public partial class ProgressStateWithMsg
    {
        readonly OnProgressDelegate notify;
        readonly string message;

        public ProgressStateWithMsg(OnProgressDelegate notify, string message)
        {
            this.notify = notify;
            this.message = message;
        }

        public int Total { get; set; }
        public int Done { get; private set; }

        public void IncrementAndNotify()
        {
            Done++;
            if (notify != null) notify(Done, Total, message);
        }
    }

    /// <summary>The core's messages by name ("MigrationOfObjects": a format with the vault's name).</summary>
    public partial class CoreUtilResources
    {
        static readonly CoreUtilResources instance = new CoreUtilResources();
        static readonly Dictionary<string, string> strings = new Dictionary<string, string> { { "MigrationOfObjects", "Migrating the objects of {0}" } };

        public static CoreUtilResources Instance() { return instance; }

        public string GetString(string name)
        {
            string value;
            return strings.TryGetValue(name, out value) ? value : name;
        }
    }
}

namespace Connectivity.Core.DataAccess
{
    /// <summary>A knowledge option (a server setting by name).</summary>
    public partial class KnowledgeOption
    {
        public long Id { get; set; }
        public string Name { get; set; }
        public string Value { get; set; }
    }

    public static partial class KnowledgeMasters
    {
        static Table<KnowledgeOption> Options { get { return Store.Table<KnowledgeOption>(); } }

        public static string GetKnowledgeOption(string name)
        {
            KnowledgeOption o = Options.Where(x => x.Name == name).FirstOrDefault();
            return o == null ? null : o.Value;
        }

        /// <summary>Sets an option; null removes it.</summary>
        public static void SetKnowledgeOption(string name, string value)
        {
            foreach (KnowledgeOption o in Options.Where(x => x.Name == name))
                Options.Remove(o.Id);
            if (value != null)
                Options.Add(id => new KnowledgeOption { Id = id, Name = name, Value = value });
        }
    }

    /// <summary>A scope in which the service extensions of the operations run: the stand-in runs them at once.</summary>
    public static partial class DirectorExtentions
    {
        sealed class Scope : IDisposable { public void Dispose() { } }

        public static IDisposable DeferredExtension() { return new Scope(); }
    }
}

namespace Connectivity.Core.Database
{
    public static partial class SqlAccess
    {
        public static int ExecuteNonQuery(CommandType commandType, string commandText, int timeout, params SqlParameter[] parameters)
        {
            throw new NotSupportedException("The stand-in store has no SQL database to run " + commandText + " on.");
        }
    }
}

namespace Connectivity.Core.Behaviors.DataAccess
{
    public static partial class UserDefinedProperties
    {
        public static void ApplyValueMappings_UserDefinedPropertyFromContentSourceProperty(long[] entityIds, long[] propDefIds) { }
    }
}

namespace Connectivity.Core.Services
{
    /// <summary>A system session in a vault, as SignIntoVault makes it.</summary>
    public partial class VaultSignIn
    {
        public Connectivity.Core.Security.Token Token { get; set; }
    }

    public partial class SecurityService
    {
        /// <summary>Signs the administrator into a vault (the server acting on the vault itself).</summary>
        public VaultSignIn SignIntoVault(string knowledgeVaultName)
        {
            User admin = Store.Table<User>().Where(u => u.Name == "Administrator").First();
            return new VaultSignIn { Token = new Connectivity.Core.Security.Token { UserId = admin.Id, UserName = admin.Name, KnowledgeVaultName = knowledgeVaultName } };
        }
    }
}

namespace Connectivity.Core.Security
{
    using Connectivity.Core.Services;

    public partial class SystemPrincipal
    {
        sealed class Restore : IDisposable
        {
            readonly SystemPrincipal previous;
            public Restore(SystemPrincipal previous) { this.previous = previous; }
            public void Dispose() { current = previous; }
        }

        /// <summary>Runs the current thread as a system session until the result is disposed.</summary>
        public static IDisposable Assign(VaultSignIn signIn)
        {
            Restore restore = new Restore(current);
            Assign(signIn.Token);
            return restore;
        }
    }
}
