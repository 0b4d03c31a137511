// Stand-in for the server core's Connectivity.Core.Objects: the entities kept in the store.
// Each is a plain object with public properties, so the store (JSON) and WCF (DataContractSerializer)
// can both carry it.
using System;
using System.Collections.Generic;

namespace Connectivity.Core.Objects
{
    /// <summary>A knowledge vault (a repository): its database name, id, guid and file store root.</summary>
    public class KnowledgeVault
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

    public class User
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
        public AuthenticationType AuthenticationType { get; set; }
    }

    public enum AuthenticationType
    {
        Vault = 0,
        ActiveDir = 1
    }

    public class NameValuePair
    {
        public NameValuePair() { }

        public NameValuePair(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; set; }
        public string Value { get; set; }
    }

    /// <summary>Asks that one entity's ownership move to another workgroup.</summary>
    public class EntityOwnershipRequest
    {
        public long EntityId { get; set; }
        public string EntityClassId { get; set; }
    }

    public class EntityOwnershipTransferStatus
    {
        public long EntityId { get; set; }
        public long OwnerWorkgroupId { get; set; }
        public DateTime LeaseExpiration { get; set; }
        public bool Transferred { get; set; }
    }

    /// <summary>Who owns an entity (or, with EntityId 0, a vault's administration) and until when.</summary>
    public class Ownership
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
    public class Group
    {
        public long Id { get; set; }
        public string Name { get; set; }
        public string EmailDL { get; set; }
        public long CreateUserId { get; set; }
        public DateTime CreateDate { get; set; }
        public bool IsActive { get; set; }
        public bool IsSystem { get; set; }
        public AuthenticationType AuthenticationType { get; set; }
    }
}
