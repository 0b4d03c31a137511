// Stand-in for the server core's life cycle service (Connectivity.Core.Services.LifeCycleService) as the
// bulk copy program (035) calls it: life cycle definitions (table LifeCycleDefinition, with their states
// and transitions), each state's ACL when it uses state-based security (table LifeCycleStateACL, by state
// id). A new definition is assigned to every entity class that takes life cycles, as revision schemes
// are (RevisionService). Callers get copies: what they change stays theirs, as with a database.
using System;
using System.Collections.Generic;
using System.Linq;
using Connectivity.Core.Behaviors.Objects;
using Connectivity.Core.Exceptions;
using Connectivity.Core.Objects;
using Connectivity.Server.Storage;

namespace Connectivity.Core.Services
{
    /// <summary>The ACL of a life cycle state (by the state's id).</summary>
    public partial class LifeCycleStateACL
    {
        public long Id { get; set; }
        public List<ACE> Entries { get; set; }
    }

    public partial class LifeCycleService
    {
        static Table<LifeCycleDefinition> Definitions { get { return Store.Table<LifeCycleDefinition>(); } }
        static Table<LifeCycleStateACL> StateAcls { get { return Store.Table<LifeCycleStateACL>(); } }

        static LifeCycleDefinition FindDefinition(long id)
        {
            LifeCycleDefinition d = Definitions.Find(id);
            if (d == null)
                throw new EncodableException(AdminErrCodes.BehaviorNotFound, id.ToString());
            return d;
        }

        static LifeCycleDefinition DefinitionOfState(long stateId)
        {
            LifeCycleDefinition d = Definitions.Where(x => (x.States ?? new List<LifeCycleDefinitionState>()).Any(s => s.Id == stateId)).FirstOrDefault();
            if (d == null)
                throw new EncodableException(AdminErrCodes.BehaviorNotFound, stateId.ToString());
            return d;
        }

        static void CheckName(string displayName, long exceptId)
        {
            if (string.IsNullOrWhiteSpace(displayName))
                throw new EncodableException(AdminErrCodes.InvalidName, displayName ?? "");
            if (Definitions.Where(d => d.Id != exceptId && string.Equals(d.DisplayName, displayName, StringComparison.OrdinalIgnoreCase)).Any())
                throw new EncodableException(AdminErrCodes.NameExists, displayName);
        }

        /// <summary>The next id of a state or transition: one above every one held so far.</summary>
        static long NextId(Func<LifeCycleDefinition, IEnumerable<long>> ids)
        {
            return Definitions.All().SelectMany(ids).DefaultIfEmpty(0).Max() + 1;
        }

        static T Copy<T>(T stored)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<T>(Newtonsoft.Json.JsonConvert.SerializeObject(stored));
        }

        public List<LifeCycleDefinition> GetAllLifeCycleDefinitions()
        {
            return Definitions.All().Select(Copy).ToList();
        }

        public LifeCycleDefinition AddLifeCycleDefinition(string systemName, string displayName, string description)
        {
            CheckName(displayName, 0);
            return Copy(Definitions.Add(id => new LifeCycleDefinition
            {
                Id = id, SystemName = string.IsNullOrEmpty(systemName) ? displayName : systemName, Name = displayName, DisplayName = displayName,
                Description = description ?? "", States = new List<LifeCycleDefinitionState>(), Transitions = new List<LifeCycleDefinitionStateTransition>(),
                EntityClassAssocs = EntityClasses.Supporting(EntityClasses.LifeCycle).Select(c => new EntityClassAssocToBehaviorInstance(c, BehaviorAssignmentType.Assignable)).ToList()
            }));
        }

        public LifeCycleDefinition UpdateLifeCycleDefinition(long lcDefId, string displayName, string description)
        {
            FindDefinition(lcDefId);
            CheckName(displayName, lcDefId);
            Definitions.Update(lcDefId, d => { d.Name = displayName; d.DisplayName = displayName; d.Description = description ?? ""; });
            return Copy(Definitions.Find(lcDefId));
        }

        /// <summary>Adds a state to a definition; a new default state makes the former one not default.</summary>
        public LifeCycleDefinitionState AddLifeCycleState(long lcDefId, string systemName, string displayName, string description, bool isDefault,
            bool useStateBasedSecurity, ACE[] acl, string[] comments, bool isReleasedState, RestrictPurgeOptionEnum restrictPurgeOption)
        {
            LifeCycleDefinition def = FindDefinition(lcDefId);
            if (string.IsNullOrWhiteSpace(displayName) || (def.States ?? new List<LifeCycleDefinitionState>()).Any(s => string.Equals(s.DisplayName, displayName, StringComparison.OrdinalIgnoreCase)))
                throw new EncodableException(AdminErrCodes.NameExists, displayName ?? "");
            LifeCycleDefinitionState state = new LifeCycleDefinitionState(NextId(d => (d.States ?? new List<LifeCycleDefinitionState>()).Select(s => s.Id)),
                string.IsNullOrEmpty(systemName) ? displayName : systemName, displayName, description ?? "", lcDefId, isDefault, useStateBasedSecurity,
                isReleasedState, restrictPurgeOption) { Comments = (comments ?? new string[0]).ToList() };
            Definitions.Update(lcDefId, d =>
            {
                if (isDefault)
                    foreach (LifeCycleDefinitionState s in d.States ?? new List<LifeCycleDefinitionState>()) s.IsDefault = false;
                d.AddState(state);
            });
            SetStateAcl(state.Id, useStateBasedSecurity, acl);
            return Copy(state);
        }

        public LifeCycleDefinitionState UpdateLifeCycleState(long stateId, string displayName, string description, bool isDefault, bool useStateBasedSecurity,
            string[] comments, ACE[] acl, bool isReleasedState, RestrictPurgeOptionEnum restrictPurgeOption)
        {
            LifeCycleDefinition def = DefinitionOfState(stateId);
            Definitions.Update(def.Id, d =>
            {
                foreach (LifeCycleDefinitionState s in d.States)
                {
                    if (s.Id == stateId)
                    {
                        s.DisplayName = displayName;
                        s.Description = description ?? "";
                        s.IsDefault = isDefault;
                        s.UseStateBasedSecurity = useStateBasedSecurity;
                        s.Comments = (comments ?? new string[0]).ToList();
                        s.IsReleasedState = isReleasedState;
                        s.RestrictPurgeOption = (RestrictPurgeOption)restrictPurgeOption;
                    }
                    else if (isDefault)
                        s.IsDefault = false;
                }
            });
            SetStateAcl(stateId, useStateBasedSecurity, acl);
            return Copy(Definitions.Find(def.Id).States.First(s => s.Id == stateId));
        }

        static void SetStateAcl(long stateId, bool useStateBasedSecurity, ACE[] acl)
        {
            if (useStateBasedSecurity)
                StateAcls.Put(stateId, new LifeCycleStateACL { Id = stateId, Entries = (acl ?? new ACE[0]).ToList() });
            else
                StateAcls.Remove(stateId);
        }

        public LifeCycleDefinitionStateTransition AddLifeCycleStateTransition(long fromStateId, long toStateId, EnforceChildStateEnum enforceChildState,
            EnforceContentStateEnum enforceContentState, BumpRevisionEnum bumpRevision, JobSyncPropEnum syncPropOption, bool useTransitionBasedSecurity,
            long[] allowedUserIds, long[] deniedUserIds, Condition[] conditions)
        {
            LifeCycleDefinition def = DefinitionOfState(fromStateId);
            if (DefinitionOfState(toStateId).Id != def.Id)
                throw new EncodableException(CoreErrCodes.INVALID_INPUT_PARAMS, toStateId.ToString());
            LifeCycleDefinitionStateTransition transition = new LifeCycleDefinitionStateTransition
            {
                Id = NextId(d => (d.Transitions ?? new List<LifeCycleDefinitionStateTransition>()).Select(t => t.Id)),
                FromStateId = fromStateId, ToStateId = toStateId, EnforceChildState = enforceChildState, EnforceContentState = enforceContentState,
                BumpRevision = bumpRevision, SyncPropOption = syncPropOption, UseTransitionBasedSecurity = useTransitionBasedSecurity
            };
            Definitions.Update(def.Id, d => (d.Transitions ?? (d.Transitions = new List<LifeCycleDefinitionStateTransition>())).Add(transition));
            return Copy(transition);
        }

        /// <summary>The state's ACL (its users' and groups' permissions); null when the state does not use state-based security.</summary>
        public StateACL GetStateACLByLifeCycleStateId(long lcStateId)
        {
            DefinitionOfState(lcStateId);
            LifeCycleStateACL acl = StateAcls.Find(lcStateId);
            if (acl == null)
                return null;
            return new StateACL
            {
                ACLID = lcStateId,
                ACLEntries = acl.Entries.Select(e => new StateACE
                {
                    UserId = e.UserGroupId,
                    UserName = Store.Table<User>().Find(e.UserGroupId)?.Name ?? Store.Table<Group>().Find(e.UserGroupId)?.Name,
                    Permission = new AccessPermissionGroup { Permissions = e.Permissions.ToList() }
                }).ToList()
            };
        }
    }
}
