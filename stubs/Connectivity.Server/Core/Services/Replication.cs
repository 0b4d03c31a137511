// Stand-in for the server core's replication data: workgroups (table Workgroup; the local one is this
// server's database server, made on first use), and who owns a database's administration or an entity, for
// how long (table Ownership, shared with SiteServices: entity 0 is the database's administration). A
// database nobody has taken is owned by the local workgroup without a lease.
using System;
using System.Collections.Generic;
using System.Linq;
using Connectivity.Core.Exceptions;
using Connectivity.Core.Objects;
using Connectivity.Server.Common.Currency;
using Connectivity.Server.Storage;

namespace Connectivity.Core.Services
{
    static partial class Replication
    {
        /// <summary>The name the knowledge master (the server's own database) has in the ownership table.</summary>
        internal const string KnowledgeMaster = "KnowledgeVaultMaster";

        internal static Table<Workgroup> Workgroups { get { return Store.Table<Workgroup>(); } }

        static Table<Ownership> Owners { get { return Store.Table<Ownership>(); } }

        internal static Workgroup Local
        {
            get
            {
                lock (typeof(Replication))
                {
                    Workgroup local = Workgroups.Where(w => string.Equals(w.SqlServer, Environment.MachineName, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
                    return local ?? Workgroups.Add(id => new Workgroup
                    {
                        WorkgroupId = id, SqlServer = Environment.MachineName, Description = "Local workgroup", Label = Environment.MachineName,
                        ReplicationState = ReplicationState.Unspecified
                    });
                }
            }
        }

        internal static Workgroup Find(long workgroupId)
        {
            Workgroup local = Local;
            Workgroup w = Workgroups.Find(workgroupId);
            if (w == null)
                throw new EncodableException(SiteErrCodes.WorkgroupNotFound, workgroupId.ToString());
            return w;
        }

        internal static AdminOwnershipState AdminOwnership(string database)
        {
            EntityOwnershipState state = EntityOwnership(database, 0);
            return new AdminOwnershipState
            {
                WorkgroupId = state.WorkgroupId, ExpirationDate = state.ExpirationDate, IsLeaseExpired = state.IsLeaseExpired,
                IsLocallyOwned = state.IsLocallyOwned
            };
        }

        internal static EntityOwnershipState EntityOwnership(string database, long entityId)
        {
            long local = Local.WorkgroupId;
            Ownership row = Owners.Where(o => o.DatabaseName == database && o.EntityId == entityId).FirstOrDefault();
            bool expired = row != null && row.LeaseExpiration != DateTime.MinValue && row.LeaseExpiration < DateTime.UtcNow;
            return new EntityOwnershipState
            {
                EntityId = entityId,
                WorkgroupId = row == null ? local : row.OwnerWorkgroupId,
                ExpirationDate = row == null ? DateTime.MaxValue : row.LeaseExpiration,
                IsLeaseExpired = expired,
                IsLocallyOwned = row == null || row.OwnerWorkgroupId == local || expired
            };
        }

        /// <summary>The lease of a transfer: the given minutes, or the default lease duration when not positive.</summary>
        internal static DateTime Lease(int leaseDurationInMinutes)
        {
            int minutes = leaseDurationInMinutes > 0 ? leaseDurationInMinutes : Options.DefaultLeaseDuration;
            return DateTime.UtcNow.AddMinutes(minutes);
        }

        /// <summary>Hands a database's administration or an entity to a workgroup; only what this workgroup
        /// owns can be handed on.</summary>
        internal static void Transfer(string database, long entityId, long toWorkgroupId, DateTime lease)
        {
            Find(toWorkgroupId);
            if (!EntityOwnership(database, entityId).IsLocallyOwned)
                throw new EncodableException(SiteErrCodes.NotOwner, database, entityId.ToString());
            Ownership row = Owners.Where(o => o.DatabaseName == database && o.EntityId == entityId).FirstOrDefault();
            if (row != null)
                Owners.Update(row.Id, o => { o.OwnerWorkgroupId = toWorkgroupId; o.LeaseExpiration = lease; });
            else
                Owners.Add(id => new Ownership { Id = id, DatabaseName = database, EntityId = entityId, OwnerWorkgroupId = toWorkgroupId, LeaseExpiration = lease });
        }

        /// <summary>The workgroups that replicate a database: those that own part of it, the local one aside.</summary>
        internal static List<Workgroup> ReplicatingWorkgroups(string database)
        {
            long local = Local.WorkgroupId;
            HashSet<long> ids = new HashSet<long>(Owners.Where(o => o.DatabaseName == database && o.OwnerWorkgroupId != local).Select(o => o.OwnerWorkgroupId));
            return Workgroups.Where(w => ids.Contains(w.WorkgroupId));
        }
    }

    /// <summary>Client options of the knowledge master (system options) and of each vault, by name (table Option).</summary>
    public partial class Option
    {
        public long Id { get; set; }
        public string Database { get; set; }
        public string Name { get; set; }
        public string Value { get; set; }
    }

    static partial class Options
    {
        const string LeaseDuration = "DefaultLeaseDuration";
        const string SearchPageSize = "SearchPageSize";

        static Table<Option> Rows { get { return Store.Table<Option>(); } }

        internal static string Get(string database, string name)
        {
            if (string.IsNullOrEmpty(name))
                throw new EncodableException(CoreErrCodes.INVALID_INPUT_PARAMS, "optionName");
            return Rows.Where(o => o.Database == database && string.Equals(o.Name, name, StringComparison.OrdinalIgnoreCase)).Select(o => o.Value).FirstOrDefault();
        }

        internal static void Set(string database, string name, string value)
        {
            if (string.IsNullOrEmpty(name))
                throw new EncodableException(CoreErrCodes.INVALID_INPUT_PARAMS, "optionName");
            Option row = Rows.Where(o => o.Database == database && string.Equals(o.Name, name, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
            if (row == null)
                Rows.Add(id => new Option { Id = id, Database = database, Name = name, Value = value });
            else
                Rows.Update(row.Id, o => o.Value = value);
        }

        /// <summary>Minutes; 60 until set.</summary>
        internal static int DefaultLeaseDuration
        {
            get { int v; return int.TryParse(Get(Replication.KnowledgeMaster, LeaseDuration), out v) ? v : 60; }
            set { Set(Replication.KnowledgeMaster, LeaseDuration, value.ToString()); }
        }

        /// <summary>How many search results a page holds; 200 until set.</summary>
        internal static int SearchPagesize
        {
            get { int v; return int.TryParse(Get(Replication.KnowledgeMaster, SearchPageSize), out v) ? v : 200; }
        }
    }
}
