// Stand-in for the server core's Connectivity.Core.Services.KnowledgeVaultService: the knowledge vaults
// (table KnowledgeVault), their client options, the vault's administration and entity ownership
// (replication), and persistent ids of entities ("<entity class>:<id>[:H]", H for a version in history).
using System;
using System.Collections;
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
    public partial class KnowledgeVaultService
    {
        static Table<KnowledgeVault> Vaults { get { return Store.Table<KnowledgeVault>(); } }

        /// <summary>The vault the current call is signed in to.</summary>
        static KnowledgeVault Current
        {
            get
            {
                KnowledgeVault vault = SystemPrincipal.CurrentPrincipal?.KnowledgeVault;
                if (vault == null)
                    throw new EncodableException(SecurityErrCodes.InvalidKnowledgeVault, "");
                return vault;
            }
        }

        /// <summary>A vault is online on a site unless the site's file store has it disabled.</summary>
        static bool Passes(KnowledgeVault vault, VaultFilter filter)
        {
            if ((filter & VaultFilter.OnlineNoLock) != 0 && !vault.FilestoreEnabled)
                return false;
            return true;
        }

        public KnowledgeVault AddKnowledgeVault(string vaultName)
        {
            if (string.IsNullOrWhiteSpace(vaultName))
                throw new EncodableException(AdminErrCodes.InvalidName, vaultName ?? "");
            if (Accounts.FindVault(vaultName) != null)
                throw new EncodableException(AdminErrCodes.NameExists, vaultName);
            return Vaults.Add(id => new KnowledgeVault
            {
                Id = id, DatabaseName = vaultName, VaultGuid = Guid.NewGuid(), FilestoreServer = Environment.MachineName,
                NTFSRoot = System.IO.Path.Combine(Store.DataFolder, "files", vaultName), CreateUser = SystemPrincipal.CurrentPrincipal?.Token?.UserId ?? 0,
                CreateDate = DateTime.UtcNow, IndexingEnabled = true, FilestoreEnabled = true
            });
        }

        public ArrayList GetAllKnowledgeVaults(string site, VaultFilter filter)
        {
            return new ArrayList(Vaults.Where(v => Passes(v, filter)));
        }

        public KnowledgeVault GetKnowledgeVaultById(string site, long id, VaultFilter filter)
        {
            KnowledgeVault vault = Vaults.Find(id);
            if (vault == null || !Passes(vault, filter))
                throw new EncodableException(SecurityErrCodes.InvalidKnowledgeVault, id.ToString());
            return vault;
        }

        public KnowledgeVault GetKnowledgeVaultByName(string site, string name, VaultFilter filter)
        {
            KnowledgeVault vault = Accounts.FindVault(name);
            if (vault == null || !Passes(vault, filter))
                throw new EncodableException(SecurityErrCodes.InvalidKnowledgeVault, name ?? "");
            return vault;
        }

        public ArrayList GetKnowledgeVaultsByIds(string site, long[] ids, VaultFilter filter)
        {
            return new ArrayList((ids ?? new long[0]).Select(id => GetKnowledgeVaultById(site, id, filter)).ToList());
        }

        public ArrayList GetKnowledgeVaultsByNames(string site, string[] names, VaultFilter filter)
        {
            return new ArrayList((names ?? new string[0]).Select(n => GetKnowledgeVaultByName(site, n, filter)).ToList());
        }

        public string GetClientOption(string optionName)
        {
            return Options.Get(Current.DatabaseName, optionName);
        }

        public void SetClientOption(string optionName, string optionValue)
        {
            Options.Set(Current.DatabaseName, optionName, optionValue);
        }

        /// <summary>This site's products and facilities against the vault's (made on this server).</summary>
        public CompatibilityData GetSiteCompatibilityWithKnowledgeVault(string vaultName)
        {
            if (Accounts.FindVault(vaultName) == null)
                throw new EncodableException(SecurityErrCodes.InvalidKnowledgeVault, vaultName ?? "");
            return CompatibilityData.Compare(FacilityConfiguration.Instance(), FacilityConfiguration.Instance());
        }

        /// <summary>Ids that stay valid across sites: the entity class and id, marked H for a version kept
        /// in history (EntityPersistenceOption History) rather than the latest.</summary>
        public string[] GetPersistentIds(string entityClass, long[] entityIds, Enum persistOption)
        {
            entityClass = EntityClasses.Check(entityClass);
            bool history = persistOption != null && Convert.ToInt32(persistOption) == 1;
            return (entityIds ?? new long[0]).Select(id => entityClass + ":" + id + (history ? ":H" : "")).ToArray();
        }

        public Entity[] ResolvePersistentIds(string[] persistentIds)
        {
            return (persistentIds ?? new string[0]).Select(p =>
            {
                string[] parts = (p ?? "").Split(':');
                long id;
                if (parts.Length < 2 || parts.Length > 3 || !long.TryParse(parts[1], out id) || !EntityClasses.BaseIds.Contains(parts[0])
                    || parts.Length == 3 && parts[2] != "H")
                    throw new EncodableException(AdminErrCodes.PersistentIdInvalid, p ?? "");
                return new Entity { ClassId = parts[0], EntityId = id };
            }).ToArray();
        }

        public AdminOwnershipState GetAdminOwnership()
        {
            return Replication.AdminOwnership(Current.DatabaseName);
        }

        public void TransferAdminOwnership(long transferToWorkgroupID, int leaseDurationInMinutes)
        {
            Replication.Transfer(Current.DatabaseName, 0, transferToWorkgroupID, Replication.Lease(leaseDurationInMinutes));
        }

        public ICollection<Workgroup> GetReplicatingWorkgroups()
        {
            return Replication.ReplicatingWorkgroups(Current.DatabaseName);
        }

        /// <summary>Hands groups of entities to a workgroup; a group is handed on whole or not at all.</summary>
        public List<EntityOwnershipTransferStatus> TransferEntityGroupOwnership(long transferToWorkgroupID, long[][] entityIdGroups, int leaseDurationInMinutes)
        {
            string db = Current.DatabaseName;
            Replication.Find(transferToWorkgroupID);
            DateTime lease = Replication.Lease(leaseDurationInMinutes);
            List<EntityOwnershipTransferStatus> result = new List<EntityOwnershipTransferStatus>();
            foreach (long[] group in entityIdGroups ?? new long[0][])
            {
                long notOwned = (group ?? new long[0]).FirstOrDefault(id => !Replication.EntityOwnership(db, id).IsLocallyOwned);
                foreach (long id in group ?? new long[0])
                {
                    if (notOwned == 0)
                        Replication.Transfer(db, id, transferToWorkgroupID, lease);
                    result.Add(new EntityOwnershipTransferStatus
                    {
                        EntityID = id, IsSuccessful = notOwned == 0, IsComplete = true,
                        ErrorCode = notOwned == 0 ? 0 : SiteErrCodes.NotOwner, ErrorParam = notOwned == 0 ? "" : notOwned.ToString()
                    });
                }
            }
            return result;
        }

        public List<EntityOwnershipState> GetEntityOwnership(long[] entityIds)
        {
            string db = Current.DatabaseName;
            return (entityIds ?? new long[0]).Select(id => Replication.EntityOwnership(db, id)).ToList();
        }
    }
}
