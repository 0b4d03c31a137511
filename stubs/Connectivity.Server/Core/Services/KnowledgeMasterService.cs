// Stand-in for the server core's Connectivity.Core.Services.KnowledgeMasterService (the knowledge master
// database of all vaults and sites): the local site, workgroups and the master's administration ownership,
// system options, the default lease of ownership transfers. The stand-in's store is the knowledge master:
// it exists from the start, so creating it again is refused. Database administration (SQL logins) needs
// the database credentials granted to the call (SystemPrincipal.AllowDatabaseAdmin); the store has no SQL
// logins to update.
using System.Collections.Generic;
using System.Linq;
using Connectivity.Core.Exceptions;
using Connectivity.Core.Objects;
using Connectivity.Core.Security;
using Connectivity.Core.Util;
using Connectivity.Server.Common.Currency;
using Connectivity.Server.Storage;

namespace Connectivity.Core.Services
{
    public partial class KnowledgeMasterService
    {
        public SiteConfig GetLocalSite()
        {
            return Store.Table<SiteConfig>().Where(s => s.IsLocal).First();
        }

        static void RequireDatabaseAdmin()
        {
            if (SystemPrincipal.CurrentPrincipal == null || SystemPrincipal.CurrentPrincipal.DatabaseAdmin == null)
                throw new EncodableException(SecurityErrCodes.PermissionDenied, "database administrator");
        }

        public bool DoesKnowledgeVaultMasterExist()
        {
            RequireDatabaseAdmin();
            return Store.Table<User>().Exists;
        }

        public void CreateKnowledgeVaultMaster()
        {
            RequireDatabaseAdmin();
            if (Store.Table<User>().Exists)
                throw new EncodableException(AdminErrCodes.KnowledgeMasterExists, Replication.KnowledgeMaster);
        }

        public void UpdateSQLLogins()
        {
            RequireDatabaseAdmin();
        }

        public string GetClientOption(string optionName)
        {
            return Options.Get(Replication.KnowledgeMaster, optionName);
        }

        public void SetClientOption(string optionName, string optionValue)
        {
            Options.Set(Replication.KnowledgeMaster, optionName, optionValue);
        }

        public int GetSearchPagesize()
        {
            return Options.SearchPagesize;
        }

        public int GetDefaultLeaseDuration()
        {
            return Options.DefaultLeaseDuration;
        }

        public void SetDefaultLeaseDuration(int leaseDurationInMinutes)
        {
            if (leaseDurationInMinutes <= 0)
                throw new EncodableException(CoreErrCodes.INVALID_INPUT_PARAMS, leaseDurationInMinutes.ToString());
            Options.DefaultLeaseDuration = leaseDurationInMinutes;
        }

        /// <summary>This site's products and facilities against the knowledge master's (the same server here).</summary>
        public CompatibilityData GetSiteCompatibilityWithKnowledgeMaster()
        {
            return CompatibilityData.Compare(FacilityConfiguration.Instance(), FacilityConfiguration.Instance());
        }

        public Workgroup GetLocalWorkgroup()
        {
            return Replication.Local;
        }

        /// <summary>The workgroup of a database server.</summary>
        public Workgroup GetWorkgroup(string dbServer)
        {
            Workgroup local = Replication.Local;
            Workgroup w = Replication.Workgroups.Where(x => string.Equals(x.SqlServer, dbServer, System.StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
            if (w == null)
                throw new EncodableException(SiteErrCodes.WorkgroupNotFound, dbServer ?? "");
            return w;
        }

        public ICollection<Workgroup> GetAllWorkgroups()
        {
            Workgroup local = Replication.Local;
            return Replication.Workgroups.All();
        }

        public ICollection<Workgroup> GetAllWorkgroups(ReplicationState state)
        {
            return GetAllWorkgroups().Where(w => w.ReplicationState == state).ToList();
        }

        public AdminOwnershipState GetAdminOwnership()
        {
            return Replication.AdminOwnership(Replication.KnowledgeMaster);
        }

        public void TransferAdminOwnership(long transferToWorkgroupID, int leaseDurationInMinutes)
        {
            Replication.Transfer(Replication.KnowledgeMaster, 0, transferToWorkgroupID, Replication.Lease(leaseDurationInMinutes));
        }
    }
}
