// Stand-in for the server core's Connectivity.Core.Services.SecurityService: sign-in against the users of
// the store, and the access-control lists of entities.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Connectivity.Core.Exceptions;
using Connectivity.Core.Objects;
using Connectivity.Core.Security;
using Connectivity.Server.Storage;

namespace Connectivity.Core.Services
{
    public partial class SecurityService
    {
        /// <summary>Signs a user in to a knowledge vault (or, with a null vault, to the server) and
        /// returns the new session; a wrong name or password is refused.</summary>
        public Token SignIn(string machineName, string userName, string password, string knowledgeVault)
        {
            return SignIn(userName, password, knowledgeVault, false);
        }

        public Token SignIn(string userName, string password, string knowledgeVault, bool readOnly)
        {
            User user = Accounts.Check(userName, password);
            if (user == null)
                throw new EncodableException(SecurityErrCodes.InvalidUserNameOrPassword, userName);
            return StartSession(user, knowledgeVault, readOnly);
        }

        internal static Token StartSession(User user, string knowledgeVault, bool readOnly)
        {
            if (knowledgeVault != null && Accounts.FindVault(knowledgeVault) == null)
                throw new EncodableException(SecurityErrCodes.InvalidKnowledgeVault, knowledgeVault);
            return SessionManager.Create(new Token
            {
                UserId = user.Id,
                UserName = user.Name,
                KnowledgeVaultName = knowledgeVault,
                ReadOnly = readOnly
            });
        }

        static Table<ACL> Acls { get { return Store.Table<ACL>(); } }
        static Table<EntityAclSet> EntityAcls { get { return Store.Table<EntityAclSet>(); } }

        /// <summary>The user ACL of each entity, in order; null where an entity has none.</summary>
        public ArrayList GetAccessControlListsByEntityIds(long[] entityIds)
        {
            ArrayList result = new ArrayList();
            foreach (long id in entityIds ?? new long[0])
            {
                EntityAclSet set = EntityAcls.Find(id);
                result.Add(set != null && set.UserAclId.HasValue ? Acls.Find(set.UserAclId.Value) : null);
            }
            return result;
        }

        /// <summary>Gives the entity a new ACL of these entries (its system ACL for AclType.System).</summary>
        public ACL UpdateAccessControlList(long entityId, ACE[] entries, PropagationType propagation, AclType aclType)
        {
            ACL acl = NewAcl(entries, aclType);
            EntityAclSet set = EntityAcls.Find(entityId) ?? new EntityAclSet { EntityId = entityId };
            if (aclType == AclType.System)
                set.SystemAclId = acl.Id;
            else
                set.UserAclId = acl.Id;
            EntityAcls.Put(entityId, set);
            return acl;
        }

        /// <summary>What would stop these entries from being set: an entry for a user or group the store does not hold.</summary>
        public SecurityRestrictions GetACLUpdateRestrictions(long entityId, ACE[] entries)
        {
            SecurityRestrictions restrictions = new SecurityRestrictions();
            foreach (ACE ace in entries ?? new ACE[0])
                if (Store.Table<User>().Find(ace.UserGroupId) == null && Store.Table<Group>().Find(ace.UserGroupId) == null)
                    restrictions.Add(new SecurityRestriction(SecurityRestrictionCodes.BadEntityId, ace.UserGroupId));
            return restrictions;
        }

        public ACL CreateSystemAccessControlList(ACE[] entries, bool isTransient)
        {
            return NewAcl(entries, AclType.System);
        }

        public void SetSystemAccessControlLists(long[] entityIds, long aclId)
        {
            if (Acls.Find(aclId) == null)
                throw new CoreException(CoreErrCodes.INVALID_INPUT_PARAMS, aclId.ToString());
            foreach (long id in entityIds ?? new long[0])
            {
                EntityAclSet set = EntityAcls.Find(id) ?? new EntityAclSet { EntityId = id };
                set.SystemAclId = aclId;
                EntityAcls.Put(id, set);
            }
        }

        public EntityAclSets GetEntityAclSetsByEntityIds(long[] entityIds)
        {
            List<EntityAclSet> sets = (entityIds ?? new long[0]).Select(id => EntityAcls.Find(id) ?? new EntityAclSet { EntityId = id }).ToList();
            List<long> aclIds = sets.SelectMany(s => new[] { s.UserAclId, s.SystemAclId }).Where(a => a.HasValue).Select(a => a.Value).Distinct().ToList();
            return new EntityAclSets { Acls = aclIds.Select(a => Acls.Find(a)).Where(a => a != null).ToList(), EntAclSets = sets };
        }

        static ACL NewAcl(ACE[] entries, AclType type)
        {
            return Acls.Add(id => new ACL { Id = id, Type = type, Entries = (entries ?? new ACE[0]).ToList() });
        }
    }
}
