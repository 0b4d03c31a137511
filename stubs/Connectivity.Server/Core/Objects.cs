// Stand-in for the server core's Connectivity.Core.Objects: the entities kept in the store.
// Each is a plain object with public properties, so the store (JSON) and WCF (DataContractSerializer)
// can both carry it.
using System;
using System.Collections.Generic;

namespace Connectivity.Core.Objects
{
    /// <summary>A knowledge vault (a repository): its database name, id, guid and file store root.</summary>
    public partial class KnowledgeVault
    {
        public long Id { get; set; }
        public string DatabaseName { get; set; }
        public Guid VaultGuid { get; set; }
        public string FilestoreServer { get; set; }
        public string NTFSRoot { get; set; }
        public long CreateUser { get; set; }
        public DateTime CreateDate { get; set; }
        public bool IndexingEnabled { get; set; }
        public bool FilestoreEnabled { get; set; }
    }

    public partial class User
    {
        public long Id { get; set; }
        public string Name { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        public long CreateUserId { get; set; }
        public DateTime CreateDate { get; set; }
        public bool IsActive { get; set; }
        /// <summary>Set for the built-in accounts (the administrator).</summary>
        public string SystemName { get; set; }
        public AuthType AuthenticationType { get; set; }
        public List<long> RoleIds { get; set; }
        /// <summary>The knowledge vaults the user may sign in to.</summary>
        public List<long> VaultIds { get; set; }
    }

    /// <summary>How a user or group signs in: the vault's own accounts, or Windows (Active Directory).</summary>
    public enum AuthType
    {
        Vault = 0,
        Windows = 1,
        ActiveDir = 1
    }

    /// <summary>Asks that one entity's ownership move to another workgroup.</summary>
    public partial class EntityOwnershipRequest
    {
        public long EntityId { get; set; }
        public string EntityClassId { get; set; }
    }


    /// <summary>Who owns an entity (or, with EntityId 0, a vault's administration) and until when.</summary>
    public partial class Ownership
    {
        public long Id { get; set; }
        public string DatabaseName { get; set; }
        public long EntityId { get; set; }
        public long OwnerWorkgroupId { get; set; }
        public DateTime LeaseExpiration { get; set; }
    }
}

namespace Connectivity.Core.Objects
{
    public partial class Group
    {
        public long Id { get; set; }
        public string Name { get; set; }
        public string EmailDL { get; set; }
        public long CreateUserId { get; set; }
        public DateTime CreateDate { get; set; }
        public bool IsActive { get; set; }
        public bool IsSystem { get; set; }
        /// <summary>Set for the built-in groups.</summary>
        public string SystemName { get; set; }
        public AuthType AuthenticationType { get; set; }
        public List<long> RoleIds { get; set; }
        public List<long> VaultIds { get; set; }
        public List<long> MemberUserIds { get; set; }
        public List<long> MemberGroupIds { get; set; }
    }
}

namespace Connectivity.Core.Objects
{
    public enum JobStatus
    {
        Ready = 0,
        Running = 1,
        Success = 2,
        Failure = 3
    }

    /// <summary>A job of the job queue, as clients see it.</summary>
    public partial class ClientJob
    {
        public long Id { get; set; }
        public string Type { get; set; }
        public string Description { get; set; }
        public long VaultId { get; set; }
        public long UserId { get; set; }
        public string UserName { get; set; }
        public DateTime CreateDate { get; set; }
        public Connectivity.Server.Common.Currency.NameValuePair[] Params { get; set; }
        public string ClientName { get; set; }
        public JobStatus Status { get; set; }
        public string StatusMsg { get; set; }
        public DateTime ReserveDate { get; set; }
        public int Priority { get; set; }
        public bool IsOnSite { get; set; }
    }

    /// <summary>Which workgroup owns an entity, until when, and whether it is this site's.</summary>
    public partial class EntityOwnershipState
    {
        public long EntityId { get; set; }
        public long WorkgroupId { get; set; }
        public DateTime ExpirationDate { get; set; }
        public bool IsLeaseExpired { get; set; }
        public bool IsLocallyOwned { get; set; }
    }

    public enum PropertyRestrictionCodes
    {
        InvalidPropertyDefId = 6000,
        IsSystemPropertyDef = 6001,
        ReferencedByEntity = 6002,
        AssociatedToEntityClass = 6003,
        AssociatedToCategory = 6004,
        IsUDPForSystemUse = 6005
    }

    public partial class PropertyRestriction
    {
        public PropertyRestriction(PropertyRestrictionCodes code, long offendingMasterId, params object[] parameters)
        {
            Code = code;
            OffendingMasterId = offendingMasterId;
            Parameters = parameters;
        }

        public PropertyRestrictionCodes Code { get; private set; }
        public long OffendingMasterId { get; private set; }
        public object[] Parameters { get; private set; }
    }

    public partial class PropertyRestrictions : List<PropertyRestriction>
    {
    }
}

namespace Connectivity.Server.Common.Currency
{
    /// <summary>Whether one entity's ownership moved to the asked workgroup.</summary>
    public partial class EntityOwnershipTransferStatus
    {
        public long EntityID { get; set; }
        public bool IsSuccessful { get; set; }
        public bool IsComplete { get; set; }
        public int ErrorCode { get; set; }
        public string ErrorParam { get; set; }
    }
}
