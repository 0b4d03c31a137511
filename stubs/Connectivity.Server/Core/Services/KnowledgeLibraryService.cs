// Stand-in for the server core's Connectivity.Core.Services.KnowledgeLibraryService: knowledge libraries
// (table KnowledgeLibrary), library partitions and which partitions update which (LibraryPartition), and
// a library's administration ownership (replication). The library a call works on is named by its
// KnowledgeLibraryHeader (child element LibraryName).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Connectivity.Core.Exceptions;
using Connectivity.Core.Objects;
using Connectivity.Core.Security;
using Connectivity.Core.Util;
using Connectivity.Server.Common.Extensions;
using Connectivity.Server.Storage;

namespace Connectivity.Core.Services
{
    /// <summary>A library partition as stored (partitions are named by a string id).</summary>
    public partial class StoredPartition
    {
        public long Id { get; set; }
        public LibraryPartition Partition { get; set; }
    }

    public partial class KnowledgeLibraryService
    {
        static Table<KnowledgeLibrary> Libraries { get { return Store.Table<KnowledgeLibrary>(); } }
        static Table<StoredPartition> Partitions { get { return Store.Table<StoredPartition>("LibraryPartition"); } }

        static KnowledgeLibrary ByName(string name)
        {
            return Libraries.Where(l => string.Equals(l.DatabaseName, name, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
        }

        static StoredPartition Partition(string partitionId)
        {
            return Partitions.Where(p => p.Partition.Id == partitionId).FirstOrDefault();
        }

        /// <summary>The library named by the call's KnowledgeLibraryHeader.</summary>
        internal static KnowledgeLibrary Current
        {
            get
            {
                Extension.RawHeader header = Extension.GetHeaderRaw("KnowledgeLibraryHeader");
                string name = header == null ? null : header.Lookup("LibraryName");
                KnowledgeLibrary library = ByName(name);
                if (library == null)
                    throw new EncodableException(AdminErrCodes.LibraryNotFound, name ?? "");
                return library;
            }
        }

        public KnowledgeLibrary AddKnowledgeLibrary(string libraryName, Guid libraryGuid, string partitionId)
        {
            if (string.IsNullOrWhiteSpace(libraryName))
                throw new EncodableException(AdminErrCodes.InvalidName, libraryName ?? "");
            if (ByName(libraryName) != null || Accounts.FindVault(libraryName) != null)
                throw new EncodableException(AdminErrCodes.NameExists, libraryName);
            if (!string.IsNullOrEmpty(partitionId) && Partition(partitionId) == null)
                throw new EncodableException(AdminErrCodes.LibraryNotFound, partitionId);
            return Libraries.Add(id => new KnowledgeLibrary
            {
                Id = id, DatabaseName = libraryName, LibraryGuid = libraryGuid == Guid.Empty ? Guid.NewGuid() : libraryGuid, PartitionId = partitionId,
                CreateUser = SystemPrincipal.CurrentPrincipal?.Token?.UserId ?? 0, CreateDate = DateTime.UtcNow
            });
        }

        public void DeleteKnowledgeLibrary(long libraryId)
        {
            if (!Libraries.Remove(libraryId))
                throw new EncodableException(AdminErrCodes.LibraryNotFound, libraryId.ToString());
        }

        public void DeleteKnowledgeLibrary(string libraryName)
        {
            KnowledgeLibrary library = ByName(libraryName);
            if (library == null)
                throw new EncodableException(AdminErrCodes.LibraryNotFound, libraryName ?? "");
            Libraries.Remove(library.Id);
        }

        public ArrayList GetAllKnowledgeLibraries()
        {
            return new ArrayList(Libraries.All());
        }

        /// <summary>The libraries of these ids that exist.</summary>
        public ArrayList FindKnowledgeLibrariesByIds(long[] ids)
        {
            return new ArrayList((ids ?? new long[0]).Select(Libraries.Find).Where(l => l != null).ToList());
        }

        public ArrayList FindKnowledgeLibraries(Guid[] libraryGuids, string partitionId)
        {
            HashSet<Guid> guids = new HashSet<Guid>(libraryGuids ?? new Guid[0]);
            return new ArrayList(Libraries.Where(l => guids.Contains(l.LibraryGuid) && (partitionId == null || l.PartitionId == partitionId)));
        }

        public ArrayList FindKnowledgeLibrariesByPartitionId(string partitionId)
        {
            return new ArrayList(Libraries.Where(l => l.PartitionId == partitionId));
        }

        public ArrayList FindKnowledgeLibrariesByNames(string[] libraryNames)
        {
            return new ArrayList((libraryNames ?? new string[0]).Select(ByName).Where(l => l != null).ToList());
        }

        public CompatibilityData GetSiteCompatibilityWithKnowledgeLibrary(string libraryName)
        {
            if (ByName(libraryName) == null)
                throw new EncodableException(AdminErrCodes.LibraryNotFound, libraryName ?? "");
            return CompatibilityData.Compare(FacilityConfiguration.Instance(), FacilityConfiguration.Instance());
        }

        public void AddLibraryPartition(string partitionId, string partitionDisplayName)
        {
            if (string.IsNullOrWhiteSpace(partitionId) || string.IsNullOrWhiteSpace(partitionDisplayName))
                throw new EncodableException(AdminErrCodes.InvalidName, partitionId ?? "");
            if (Partition(partitionId) != null)
                throw new EncodableException(AdminErrCodes.NameExists, partitionId);
            Partitions.Add(id => new StoredPartition { Id = id, Partition = new LibraryPartition { Id = partitionId, DispName = partitionDisplayName, UpdateAssociations = new ArrayList() } });
        }

        /// <summary>Libraries of the first partition update those of the second.</summary>
        public void AddLibraryPartitionUpdateAssociation(string fromPartitionId, string toPartitionId)
        {
            StoredPartition from = Partition(fromPartitionId);
            if (from == null || Partition(toPartitionId) == null)
                throw new EncodableException(AdminErrCodes.LibraryNotFound, from == null ? fromPartitionId ?? "" : toPartitionId ?? "");
            Partitions.Update(from.Id, p =>
            {
                if (p.Partition.UpdateAssociations == null) p.Partition.UpdateAssociations = new ArrayList();
                if (!p.Partition.UpdateAssociations.Contains(toPartitionId)) p.Partition.UpdateAssociations.Add(toPartitionId);
            });
        }

        public ArrayList GetAllLibraryPartitions()
        {
            return new ArrayList(Partitions.All().Select(p => p.Partition).ToList());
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
    }
}
