// Stand-in for the server core's Connectivity.Core.Objects administration objects: roles, permissions,
// users' and groups' memberships, knowledge libraries and their partitions, workgroups, custom entity
// definitions, SharePoint folders. Plain objects kept in the store by the core services (Core/Services).
using System;
using System.Collections;
using System.Collections.Generic;

namespace Connectivity.Core.Objects
{
    /// <summary>A permission (an action a role allows).</summary>
    public partial class Permission
    {
        public long Id { get; set; }
        public string Description { get; set; }
    }

    /// <summary>A role: a named set of permissions given to users and groups.</summary>
    public partial class Role
    {
        public long Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        /// <summary>Set for the built-in roles.</summary>
        public string SystemName { get; set; }
        public List<long> PermissionIds { get; set; }
    }

    /// <summary>A named group of access permissions (e.g. of a life cycle state's ACL).</summary>
    public partial class AccessPermissionGroup
    {
        public long Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public List<AccessPermission> Permissions { get; set; }
    }

    /// <summary>A user with the roles and vaults it has.</summary>
    public partial class UserInfo
    {
        public User User { get; set; }
        public ArrayList Roles { get; set; }
        public ArrayList Vaults { get; set; }
    }

    /// <summary>A group with its members (users and groups), roles and vaults.</summary>
    public partial class GroupInfo
    {
        public Group Group { get; set; }
        public ArrayList Users { get; set; }
        public ArrayList Groups { get; set; }
        public ArrayList Roles { get; set; }
        public ArrayList Vaults { get; set; }
    }

    /// <summary>A knowledge library (a library vault) in a partition.</summary>
    public partial class KnowledgeLibrary
    {
        public long Id { get; set; }
        public string DatabaseName { get; set; }
        public Guid LibraryGuid { get; set; }
        public string PartitionId { get; set; }
        public long CreateUser { get; set; }
        public DateTime CreateDate { get; set; }
    }

    /// <summary>A library partition and the vaults whose associations it updates.</summary>
    public partial class LibraryPartition
    {
        public string Id { get; set; }
        public string DispName { get; set; }
        public ArrayList UpdateAssociations { get; set; }
    }

    /// <summary>A workgroup of replicated sites sharing one database server.</summary>
    public partial class Workgroup
    {
        public long WorkgroupId { get; set; }
        public string SqlServer { get; set; }
        public string Description { get; set; }
        public string Label { get; set; }
        public ReplicationState ReplicationState { get; set; }
    }

    /// <summary>Which workgroup owns a vault's administration, until when, and whether it is this one.</summary>
    public partial class AdminOwnershipState
    {
        public long WorkgroupId { get; set; }
        public DateTime ExpirationDate { get; set; }
        public bool IsLeaseExpired { get; set; }
        public bool IsLocallyOwned { get; set; }
    }

    public partial class SharePointFolder
    {
        public SharePointFolder() { }

        public SharePointFolder(string name, string path)
        {
            Name = name;
            Path = path;
        }

        public string Name { get; set; }
        public string Path { get; set; }
    }

    /// <summary>The definition (kind) of custom entities.</summary>
    public partial class CustomEntityDef
    {
        public long CustomEntityDefId { get; set; }
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public string DisplayNamePlural { get; set; }
        public byte[] Icon { get; set; }
        /// <summary>Who may do what with the custom entities of this definition.</summary>
        public List<ACE> Aces { get; set; }
    }

    /// <summary>A custom entity: an instance of a custom entity definition, with its category and life cycle.</summary>
    public partial class CustomEntity
    {
        public long EntityId { get; set; }
        public long CustomEntityDefId { get; set; }
        public string Name { get; set; }
        public string Number { get; set; }
        public long CreateUserId { get; set; }
        public string CreateUserName { get; set; }
        public DateTime CreateDate { get; set; }
        public long CategoryId { get; set; }
        public string CategoryDefName { get; set; }
        public Connectivity.Core.Behaviors.Objects.EntityLifeCycleInfo LifeCycleInfo { get; set; }
        /// <summary>The property definitions the entity has (its values are PropertyService's).</summary>
        public List<long> PropertyDefIds { get; set; }
    }

    /// <summary>An entity: its id and the base id of its class.</summary>
    public partial class Entity
    {
        public long EntityId { get; set; }
        public string ClassId { get; set; }
    }

    /// <summary>An entity class (FILE, FLDR, CUSTENT...) with its display name.</summary>
    public partial class EntityClass
    {
        public string BaseId { get; set; }
        public string DisplayName { get; set; }
    }

    /// <summary>Sorts search results by a property.</summary>
    public partial class SortCondition
    {
        public SortCondition(long propertyDefinitionId, bool ascending)
        {
            PropertyDefinitionId = propertyDefinitionId;
            Ascending = ascending;
        }

        public long PropertyDefinitionId { get; private set; }
        public bool Ascending { get; private set; }
    }
}

namespace Connectivity.Core.Util
{
    using System.Linq;

    /// <summary>How a site's products and facilities compare with this server's.</summary>
    public partial class CompatibilityData
    {
        public int Status { get; set; }
        public ArrayList IncompatibleProductsArrayList { get; set; }
        public ArrayList IncompatibleFacilitiesArrayList { get; set; }

        /// <summary>A site's products and facilities against the system's: the products of another version,
        /// the facilities the system lacks; status -1 (site older), 0 (equal) or 1 (site newer).</summary>
        public static CompatibilityData Compare(FacilityConfiguration site, FacilityConfiguration system)
        {
            List<Product> systemProducts = system.Products.Cast<Product>().ToList();
            ArrayList products = new ArrayList(site.Products.Cast<Product>().Where(p => !systemProducts.Any(s => s.ProductName == p.ProductName && s.Version == p.Version)).ToList());
            ArrayList facilities = new ArrayList(site.Facilities.Cast<Facility>().Where(f => !system.Facilities.Cast<Facility>().Any(s => s.Name == f.Name)).ToList());
            int status = products.Cast<Product>().Select(p => string.CompareOrdinal(p.Version, systemProducts.Where(s => s.ProductName == p.ProductName)
                .Select(s => s.Version).FirstOrDefault() ?? "")).Where(c => c != 0).Select(c => c < 0 ? -1 : 1).FirstOrDefault();
            return new CompatibilityData { Status = status, IncompatibleProductsArrayList = products, IncompatibleFacilitiesArrayList = facilities };
        }
    }
}
