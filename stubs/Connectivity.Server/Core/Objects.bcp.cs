// Stand-in for the server core's Connectivity.Core.Objects (see Objects.cs, Acl.cs, Objects/Admin.cs), what the
// bulk copy program (035) makes and reads besides: constructors of users, groups, ACLs and custom entity
// definitions, an ACE's read/write/delete flags, an entity's ACLs by id, and the bookmark of a page of
// custom entities.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Connectivity.Core.Objects
{
    public partial class User
    {
        public User() { }

        public User(long id, string name, string systemName, AuthType authenticationType, bool isSystem, string firstName, string lastName,
            string email, DateTime createDate, long createUserId, bool isActive)
        {
            Id = id;
            Name = name;
            SystemName = isSystem ? systemName : null;
            AuthenticationType = authenticationType;
            FirstName = firstName;
            LastName = lastName;
            Email = email;
            CreateDate = createDate;
            CreateUserId = createUserId;
            IsActive = isActive;
        }
    }

    public partial class Group
    {
        public Group() { }

        public Group(long id, string name, string systemName, AuthType authenticationType, string emailDL, DateTime createDate, long createUserId, bool isActive)
        {
            Id = id;
            Name = name;
            SystemName = systemName;
            AuthenticationType = authenticationType;
            EmailDL = emailDL;
            CreateDate = createDate;
            CreateUserId = createUserId;
            IsActive = isActive;
        }
    }

    public partial class ACE
    {
        /// <summary>The entry's read, write and delete permissions (permissions 1, 2, 3): allowed, denied or not given.</summary>
        public void Flags(out bool? read, out bool? write, out bool? delete)
        {
            read = Flag(1);
            write = Flag(2);
            delete = Flag(3);
        }

        bool? Flag(long permissionId)
        {
            AccessPermission p = Permissions.FirstOrDefault(x => x.Id == permissionId);
            return p == null ? (bool?)null : p.Value;
        }
    }

    public partial class ACL
    {
        public ACL() { }

        public ACL(long id, List<ACE> entries)
        {
            Id = id;
            Entries = entries ?? new List<ACE>();
        }
    }

    public partial class EntityAclSets
    {
        /// <summary>The ACL set of this entity, or null.</summary>
        public EntityAclSet GetEntityACLSet(long entityId)
        {
            return (EntAclSets ?? new List<EntityAclSet>()).FirstOrDefault(s => s.EntityId == entityId);
        }

        /// <summary>The ACL with this id among the sets' ACLs, or null.</summary>
        public ACL GetACL(long? aclId)
        {
            return aclId == null ? null : (Acls ?? new List<ACL>()).FirstOrDefault(a => a.Id == aclId.Value);
        }
    }

    public partial class CustomEntityDef
    {
        public CustomEntityDef() { }

        public CustomEntityDef(long customEntityDefId, string name, string displayName, string displayNamePlural, long iconId)
        {
            CustomEntityDefId = customEntityDefId;
            Name = name;
            DisplayName = displayName;
            DisplayNamePlural = displayNamePlural;
        }
    }

    /// <summary>Where a paged read of custom entities goes on: after the entity with this id.</summary>
    public partial class CustomEntityBookmark
    {
        public long LastEntityId { get; set; }
    }
}
