// Stand-in for the server core's Connectivity.Core.Objects access-control objects: ACLs of entities,
// kept in the store by Connectivity.Core.Services.SecurityService. The v16/v17 wire format sends an ACE as
// a user or group with a list of permissions; the v18 one as a principal with an entry type, a status
// and the permissions as a number. Both read the same ACE.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace Connectivity.Core.Objects
{
    public partial class AccessPermission
    {
        public AccessPermission() { }

        public AccessPermission(long id, bool value)
        {
            Id = id;
            Value = value;
        }

        public long Id { get; set; }
        public bool Value { get; set; }
    }

    /// <summary>A list of permissions; as a number (v18), bit n-1 stands for permission n, set when allowed.</summary>
    public partial class AccessPermissions : List<AccessPermission>
    {
        public AccessPermissions() { }

        public AccessPermissions(IEnumerable<AccessPermission> permissions) : base(permissions ?? new AccessPermission[0]) { }

        public static implicit operator long(AccessPermissions permissions)
        {
            long mask = 0;
            foreach (AccessPermission p in permissions ?? new AccessPermissions())
                if (p.Value && p.Id > 0 && p.Id <= 64)
                    mask |= 1L << (int)(p.Id - 1);
            return mask;
        }

        public static AccessPermissions FromMask(long mask)
        {
            AccessPermissions permissions = new AccessPermissions();
            for (int bit = 0; bit < 64; bit++)
                if ((mask & (1L << bit)) != 0)
                    permissions.Add(new AccessPermission(bit + 1, true));
            return permissions;
        }
    }

    /// <summary>Who an ACL entry is for.</summary>
    public enum PType
    {
        User = 0,
        Group = 1
    }

    public enum AclEntryType
    {
        Allow = 0,
        Deny = 1
    }

    public enum AclEntryStatus
    {
        Explicit = 0,
        Inherited = 1
    }

    /// <summary>One user's or group's permissions in an ACL.</summary>
    public partial class ACE
    {
        AccessPermissions permissions = new AccessPermissions();

        public ACE() { }

        public ACE(long userGroupId, List<AccessPermission> permissions)
        {
            UserGroupId = userGroupId;
            Permissions = new AccessPermissions(permissions);
        }

        public ACE(long principalId, PType principalType, AclEntryType entryType, AclEntryStatus status, long permissions)
        {
            UserGroupId = principalId;
            PrincipalType = principalType;
            EntryType = entryType;
            Status = status;
            Permissions = AccessPermissions.FromMask(permissions);
        }

        public long UserGroupId { get; set; }
        [JsonIgnore]
        public long PrincipalId { get { return UserGroupId; } }
        public PType PrincipalType { get; set; }
        public AclEntryType EntryType { get; set; }
        public AclEntryStatus Status { get; set; }
        public AccessPermissions Permissions { get { return permissions; } set { permissions = value ?? new AccessPermissions(); } }
    }

    public partial class ACL
    {
        public long Id { get; set; }
        public AclType Type { get; set; }
        public List<ACE> Entries { get; set; }

        [JsonIgnore]
        public long ACLID { get { return Id; } }

        [JsonIgnore]
        public ACE[] Aces { get { return (Entries ?? new List<ACE>()).ToArray(); } }

        /// <summary>The full permissions the ACL grants: every permission some entry allows.</summary>
        [JsonIgnore]
        public ACE FPAE
        {
            get
            {
                long mask = 0;
                foreach (ACE ace in Entries ?? new List<ACE>())
                    if (ace.EntryType == AclEntryType.Allow)
                        mask |= ace.Permissions;
                return new ACE(0, PType.User, AclEntryType.Allow, AclEntryStatus.Explicit, mask);
            }
        }

        /// <summary>What restricts the ACL; nothing in the stand-in.</summary>
        [JsonIgnore]
        public SecurityRestriction SecurityRestriction { get { return null; } }
    }

    public enum PropagationType
    {
        None = 0,
        AppendPermissions = 1,
        ReplacePermissions = 2
    }

    public enum AclType
    {
        User = 0,
        Regular = 0,
        STD = 0,
        System = 1,
        SYS = 1,
        WorkingFolder = 2
    }

    /// <summary>The user and system ACL of one entity.</summary>
    public partial class EntityAclSet
    {
        public long EntityId { get; set; }
        public long? UserAclId { get; set; }
        public long? SystemAclId { get; set; }
    }

    public partial class EntityAclSets
    {
        public List<ACL> Acls { get; set; }
        public List<EntityAclSet> EntAclSets { get; set; }

        /// <summary>The ACL of the entities (v18): the first one, or an empty ACL when none has one.</summary>
        public ACL Acl { get { return Acls != null && Acls.Count > 0 ? Acls[0] : new ACL { Entries = new List<ACE>() }; } }

        /// <summary>Each entity that has a user ACL, with it.</summary>
        public List<SecAttr> SecAttrs
        {
            get
            {
                return (EntAclSets ?? new List<EntityAclSet>()).Where(s => s.UserAclId.HasValue)
                    .Select(s => new SecAttr { EntityId = s.EntityId, AclId = s.UserAclId.Value }).ToList();
            }
        }

        /// <summary>The security URL schema; the stand-in has none.</summary>
        public SecURLSchema SecURLSchema { get { return null; } }

        /// <summary>The secured entities by class; the stand-in keeps no class per entity.</summary>
        public SecClEnt[] SecClEnts { get { return null; } }
    }

    /// <summary>The ACL one entity uses.</summary>
    public partial class SecAttr
    {
        public long EntityId { get; set; }
        public long AclId { get; set; }
    }

    public partial class SecURLWord
    {
        public string WordDef { get; set; }
        public long WordId { get; set; }
    }

    public partial class SecURLSchema
    {
        public SecURLWord[] Words { get; set; }
    }

    /// <summary>The entities of one secured class.</summary>
    public partial class SecClEnt
    {
        public string ClassName { get; set; }
        public long[] EntityIds { get; set; }
    }

    public enum SecurityRestrictionCodes
    {
        LessRestrctiveParent = 4000,
        BadEntityId = 4001,
        UnsupportedEntityClass = 4002
    }

    public partial class SecurityRestriction
    {
        public SecurityRestriction(SecurityRestrictionCodes code, params object[] parameters)
        {
            Code = code;
            Parameters = parameters;
        }

        public SecurityRestrictionCodes Code { get; private set; }
        public object[] Parameters { get; private set; }
    }

    public partial class SecurityRestrictions : List<SecurityRestriction>
    {
    }
}
