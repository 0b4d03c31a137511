// Stand-in for the server core's Connectivity.Core.Objects access-control objects: ACLs of entities,
// kept in the store by Connectivity.Core.Services.SecurityService.
using System;
using System.Collections;
using System.Collections.Generic;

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

    /// <summary>One user's or group's permissions in an ACL.</summary>
    public partial class ACE
    {
        public ACE() { }

        public ACE(long userGroupId, List<AccessPermission> permissions)
        {
            UserGroupId = userGroupId;
            Permissions = permissions ?? new List<AccessPermission>();
        }

        public long UserGroupId { get; set; }
        public List<AccessPermission> Permissions { get; set; }
    }

    public partial class ACL
    {
        public long Id { get; set; }
        public AclType Type { get; set; }
        public List<ACE> Entries { get; set; }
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
        System = 1,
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

    public partial class SecurityRestrictions : ArrayList
    {
    }
}
