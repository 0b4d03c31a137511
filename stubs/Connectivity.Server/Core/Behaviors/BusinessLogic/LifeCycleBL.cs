// Stand-in for the server core's life cycle engine (Connectivity.Core.Behaviors.BusinessLogic.LifeCycleBL): life cycle
// definitions with their states and transitions (kept by Core.Services.LifeCycleService in table LifeCycleDefinition,
// the states' ACLs in LifeCycleStateACL), the transitions' ACLs (table LifeCycleTransitionACL) and job types, the
// states of entities, and the rules of a state change:
//   - the target state must be of the entity's definition, and a transition must lead there from the current state;
//   - with transition-based security, the user must be allowed and not denied on the transition;
//   - the transition's conditions must hold on the entity's property values;
//   - its actions run (registered lifeCycleAction: EnforceChildState, EnforceContentState, SyncProperty) and may
//     refuse the change; the jobs they ask for, and the transition's job types, are queued after the change.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Connectivity.Core.Behaviors.Objects;
using Connectivity.Core.Behaviors.Util;
using Connectivity.Core.BusinessLogic;
using Connectivity.Core.Exceptions;
using Connectivity.Core.Objects;
using Connectivity.Core.Services;
using Connectivity.Document.Services;
using Connectivity.Server.Common.Currency;
using Connectivity.Server.Common.Extensions;
using Connectivity.Server.Storage;

namespace Connectivity.Core.Behaviors.Objects
{
    public partial class LifeCycleDefinitionStateTransition
    {
        /// <summary>The job types queued when an entity takes the transition.</summary>
        public List<string> Events { get; set; } = new List<string>();
    }
}

namespace Connectivity.Core.Behaviors.BusinessLogic
{
    /// <summary>The users allowed and denied on a transition (by the transition's id).</summary>
    public partial class LifeCycleTransitionACL
    {
        public long Id { get; set; }
        public List<long> Allowed { get; set; } = new List<long>();
        public List<long> Denied { get; set; } = new List<long>();
    }

    public partial class LifeCycleBL
    {
        static Table<LifeCycleDefinition> Definitions { get { return Store.Table<LifeCycleDefinition>(); } }
        static Table<LifeCycleTransitionACL> TransitionAcls { get { return Store.Table<LifeCycleTransitionACL>(); } }

        static IEnumerable<LifeCycleDefinitionState> StatesOf(LifeCycleDefinition d) { return d.States ?? new List<LifeCycleDefinitionState>(); }
        static IEnumerable<LifeCycleDefinitionStateTransition> TransitionsOf(LifeCycleDefinition d) { return d.Transitions ?? new List<LifeCycleDefinitionStateTransition>(); }

        public static LifeCycleDefinition GetDefinition(long id)
        {
            LifeCycleDefinition d = Definitions.Find(id);
            if (d == null) throw new LifecycleServiceException(LifecycleServiceErrCodes.INVALID_LIFECYCLE_DEFINITION);
            return d;
        }

        public static LifeCycleDefinitionState FindState(long stateId)
        {
            return Definitions.All().SelectMany(StatesOf).FirstOrDefault(s => s.Id == stateId);
        }

        public static LifeCycleDefinitionState GetState(long stateId)
        {
            LifeCycleDefinitionState s = FindState(stateId);
            if (s == null) throw new LifecycleServiceException(LifecycleServiceErrCodes.UNABLE_TO_FIND_STATE);
            return s;
        }

        static LifeCycleDefinitionStateTransition GetTransition(long transitionId)
        {
            LifeCycleDefinitionStateTransition t = Definitions.All().SelectMany(TransitionsOf).FirstOrDefault(x => x.Id == transitionId);
            if (t == null) throw new LifecycleServiceException(LifecycleServiceErrCodes.UNABLE_TO_FIND_TRANSITION);
            return t;
        }

        /// <summary>The transition from one state to another, or null.</summary>
        public static LifeCycleDefinitionStateTransition FindTransition(long fromStateId, long toStateId)
        {
            return Definitions.All().SelectMany(TransitionsOf).FirstOrDefault(t => t.FromStateId == fromStateId && t.ToStateId == toStateId);
        }

        static void UpdateTransition(long transitionId, Action<LifeCycleDefinitionStateTransition> change)
        {
            LifeCycleDefinition d = Definitions.All().First(x => TransitionsOf(x).Any(t => t.Id == transitionId));
            Definitions.Update(d.Id, x => change(x.Transitions.First(t => t.Id == transitionId)));
        }

        // ---- definitions, states, transitions

        public List<LifeCycleDefinition> GetLifeCycleDefinitions() { return new LifeCycleService().GetAllLifeCycleDefinitions(); }

        public List<LifeCycleDefinition> GetLifeCycleDefinitionsByIds(long[] lcDefIds)
        {
            return (lcDefIds ?? new long[0]).Select(id => { GetDefinition(id); return GetLifeCycleDefinitions().First(d => d.Id == id); }).ToList();
        }

        public List<LifeCycleDefinitionState> GetLifeCycleStatesByIds(long[] lcStateIds)
        {
            return (lcStateIds ?? new long[0]).Select(FindState).Where(s => s != null).ToList();
        }

        public List<LifeCycleDefinitionStateTransition> GetLifeCycleStateTransitionsByIds(long[] transitionIds)
        {
            return (transitionIds ?? new long[0]).Select(GetTransition).ToList();
        }

        /// <summary>The states that the latest versions of the definition's entities may be in: all of its states.</summary>
        public List<LifeCycleDefinitionState> GetTipRevisionLifeCycleStatesByLCDefId(long lcDefId)
        {
            return StatesOf(GetDefinition(lcDefId)).ToList();
        }

        public LifeCycleDefinition UpdateLifeCycleDefinition(long lcdefId, string displayName, string description)
        {
            return new LifeCycleService().UpdateLifeCycleDefinition(lcdefId, displayName, description);
        }

        public LifeCycleDefinitionState UpdateLifeCycleState(long stateId, string displayName, string description, bool isDefault, bool useStateBasedSecurity,
            string[] comments, ACE[] entries, bool isReleasedState, RestrictPurgeOptionEnum restrictPurgeOption)
        {
            return new LifeCycleService().UpdateLifeCycleState(stateId, displayName, description, isDefault, useStateBasedSecurity, comments, entries,
                isReleasedState, restrictPurgeOption);
        }

        public LifeCycleDefinitionStateTransition AddLifeCycleStateTransition(long fromStateId, long toStateId, EnforceChildStateEnum enforceChildState,
            EnforceContentStateEnum enforceContentState, BumpRevisionEnum bumpRevision, JobSyncPropEnum syncPropOption, bool useTransitionBasedSecurity,
            long[] allowedUserIds, long[] deniedUserIds, Condition[] conditions)
        {
            if (FindTransition(fromStateId, toStateId) != null)
                throw new LifecycleServiceException(LifecycleServiceErrCodes.TRANSITION_EXISTS);
            LifeCycleDefinitionStateTransition t = new LifeCycleService().AddLifeCycleStateTransition(fromStateId, toStateId, enforceChildState, enforceContentState,
                bumpRevision, syncPropOption, useTransitionBasedSecurity, allowedUserIds, deniedUserIds, conditions);
            SetRules(t.Id, useTransitionBasedSecurity, allowedUserIds, deniedUserIds, conditions);
            return GetTransition(t.Id);
        }

        public LifeCycleDefinitionStateTransition UpdateLifeCycleStateTransition(long transitionId, BumpRevisionEnum bumpRevision, JobSyncPropEnum syncPropOption,
            EnforceChildStateEnum enforceChildState, EnforceContentStateEnum enforceContentState, bool haveRestrictions, long[] allowedUserIds,
            long[] deniedUserIds, Condition[] conditions)
        {
            GetTransition(transitionId);
            UpdateTransition(transitionId, t =>
            {
                t.BumpRevision = bumpRevision;
                t.SyncPropOption = syncPropOption;
                t.EnforceChildState = enforceChildState;
                t.EnforceContentState = enforceContentState;
                t.UseTransitionBasedSecurity = haveRestrictions;
            });
            SetRules(transitionId, haveRestrictions, allowedUserIds, deniedUserIds, conditions);
            return GetTransition(transitionId);
        }

        /// <summary>Keeps a transition's users (with security) and conditions.</summary>
        static void SetRules(long transitionId, bool useSecurity, long[] allowedUserIds, long[] deniedUserIds, Condition[] conditions)
        {
            if (useSecurity)
                TransitionAcls.Put(transitionId, new LifeCycleTransitionACL
                    { Id = transitionId, Allowed = (allowedUserIds ?? new long[0]).ToList(), Denied = (deniedUserIds ?? new long[0]).ToList() });
            else
                TransitionAcls.Remove(transitionId);
            UpdateTransition(transitionId, t => t.RuleSet = conditions == null || conditions.Length == 0 ? null
                : new RuleSet(transitionId, "Transition" + transitionId, "", "", new ArrayList(conditions)));
        }

        public void UpdateLifeCycleStateTransitionJobTypes(long transitionId, string[] jobTypes)
        {
            GetTransition(transitionId);
            UpdateTransition(transitionId, t => t.Events = (jobTypes ?? new string[0]).Where(j => !string.IsNullOrEmpty(j)).Distinct().ToList());
        }

        public StateACL GetLifeCycleStateACLByStateId(long lcStateId)
        {
            return new LifeCycleService().GetStateACLByLifeCycleStateId(lcStateId);
        }

        /// <summary>Who may take a transition: each allowed and denied user (none without transition-based security).</summary>
        public List<TransitionACE> GetLifeCycleStateTransitionACLByTransitionId(long transitionId)
        {
            GetTransition(transitionId);
            LifeCycleTransitionACL acl = TransitionAcls.Find(transitionId) ?? new LifeCycleTransitionACL();
            return acl.Allowed.Select(u => Ace(u, true)).Concat(acl.Denied.Select(u => Ace(u, false))).ToList();
        }

        static TransitionACE Ace(long userId, bool allowed)
        {
            User user = Store.Table<User>().Find(userId);
            return new TransitionACE { UserId = userId, UserName = user == null ? "" : user.Name, IsAllowed = allowed };
        }

        static bool MayTake(LifeCycleDefinitionStateTransition t, long userId)
        {
            if (!t.UseTransitionBasedSecurity) return true;
            LifeCycleTransitionACL acl = TransitionAcls.Find(t.Id) ?? new LifeCycleTransitionACL();
            return acl.Allowed.Contains(userId) && !acl.Denied.Contains(userId);
        }

        public long[] GetAllowedLifeCycleStateTransitionIdsForUser(long userId)
        {
            return Definitions.All().SelectMany(TransitionsOf).Where(t => MayTake(t, userId)).Select(t => t.Id).ToArray();
        }

        // ---- entities

        /// <summary>The state of each file master that is in a life cycle.</summary>
        public List<IdPair> GetLifeCycleStateIdsByEntityIds(long[] entityIds)
        {
            return (entityIds ?? new long[0]).Select(id => new IdPair(id, EntityBehaviorState.Read(EntityClass.FileMaster, id).LifeCycle.LifeCycleStateId))
                .Where(p => p.ValueId > 0).ToList();
        }

        /// <summary>Gives entities a definition and state, through the entity class's editor (files get a new version).</summary>
        public ArrayList UpdateEntityLifeCycleDefinitions(long[] entityIds, string entityClassName, long[] toLCDefIds, long[] toStateIds, string comment)
        {
            return IEntityClassUtil.GetIEntityClass(entityClassName).EditEntities(entityIds, null, comment, EditRequirement.Full,
                LifeCycleDefinitionEditEntities.Create(entityClassName, entityIds, toLCDefIds, toStateIds, true));
        }

        /// <summary>Why a definition cannot be deleted: the entities in it (BehaviorInUse per entity class).</summary>
        public List<BehaviorDeleteRestriction> GetEntityClassLifeCycleDefinitionDeleteRestrictions(long lcDefId)
        {
            GetDefinition(lcDefId);
            bool used = Documents.Files.All().Any(f => f.FileLifeCycleInfo != null && f.FileLifeCycleInfo.LifeCycleDefId == lcDefId)
                || Documents.Folders.All().Any(f => f.LifeCycleInfo != null && f.LifeCycleInfo.LifeCycleDefId == lcDefId);
            return used ? new List<BehaviorDeleteRestriction> { new BehaviorDeleteRestriction(AdminErrCodes.BehaviorInUse, lcDefId) } : new List<BehaviorDeleteRestriction>();
        }

        public void DeleteEntityClassLifeCycleDefinition(long lcDefId)
        {
            if (GetEntityClassLifeCycleDefinitionDeleteRestrictions(lcDefId).Count > 0)
                throw new EncodableException(AdminErrCodes.BehaviorInUse, lcDefId.ToString());
            foreach (LifeCycleDefinitionStateTransition t in TransitionsOf(GetDefinition(lcDefId)))
                TransitionAcls.Remove(t.Id);
            Definitions.Remove(lcDefId);
        }

        /// <summary>Deletes states no entity is in, with the transitions from and to them.</summary>
        public void DeleteLifeCycleStates(long[] lcStateIds)
        {
            foreach (long stateId in lcStateIds ?? new long[0])
            {
                LifeCycleDefinitionState state = GetState(stateId);
                if (Documents.Files.All().Any(f => f.FileLifeCycleInfo != null && f.FileLifeCycleInfo.LifeCycleStateId == stateId)
                    || Documents.Folders.All().Any(f => f.LifeCycleInfo != null && f.LifeCycleInfo.LifeCycleStateId == stateId))
                    throw new LifecycleServiceException(LifecycleServiceErrCodes.STATE_IN_USE);
                foreach (LifeCycleDefinitionStateTransition t in TransitionsOf(GetDefinition(state.DefId)).Where(t => t.FromStateId == stateId || t.ToStateId == stateId))
                    TransitionAcls.Remove(t.Id);
                Definitions.Update(state.DefId, d =>
                {
                    d.States.RemoveAll(s => s.Id == stateId);
                    if (d.Transitions != null) d.Transitions.RemoveAll(t => t.FromStateId == stateId || t.ToStateId == stateId);
                });
            }
        }

        // ---- the rules of a state change

        /// <summary>Checks the state changes of the entities (entity id to target state) by the rules above, runs the
        /// transitions' actions, and returns the jobs to queue once the change is made.</summary>
        public static List<LifecycleJob> CheckTransitions(EntityData[] entities, Dictionary<long, long> toStates)
        {
            long userId = Security.SystemIdentity.CurrentIdentity.User.Id;
            List<LifecycleJob> jobs = new List<LifecycleJob>();
            List<Tuple<EntityData, LifeCycleDefinitionStateTransition, long>> moves = new List<Tuple<EntityData, LifeCycleDefinitionStateTransition, long>>();
            foreach (EntityData e in entities)
            {
                long toStateId;
                if (!toStates.TryGetValue(e.EntityID, out toStateId)) continue;
                FileLifeCycleInfoView current = FileLifeCycleInfoView.Of(e);
                if (current.StateId == toStateId) continue;
                LifeCycleDefinitionState to = GetState(toStateId);
                LifeCycleDefinitionStateTransition t = current.DefId == to.DefId ? FindTransition(current.StateId, toStateId) : null;
                if (t == null)
                    throw new EncodableLifecycleRestrictionsException(new LifecycleRestriction(LifecycleRestrictionCodes.INVALID_TRANSITION, e.EntityID, current.StateId, toStateId));
                if (!MayTake(t, userId))
                    throw new EncodableLifecycleRestrictionsException(new LifecycleRestriction(LifecycleRestrictionCodes.TRANSITION_NOT_ALLOWED, e.EntityID, t.Id, userId));
                Dictionary<long, object> values = UserDefinedPropertyBL.ValuesOf(e);
                if (t.RuleSet != null && !t.RuleSet.Conditions.Cast<Condition>().All(c => CategoryService.Meets(c, values)))
                    throw new EncodableLifecycleRestrictionsException(new LifecycleRestriction(LifecycleRestrictionCodes.CONDITIONS_NOT_MET, e.EntityID, t.Id));
                moves.Add(Tuple.Create(e, t, current.StateId));
            }
            foreach (var group in moves.GroupBy(m => m.Item2.Id))
            {
                LifeCycleDefinitionStateTransition t = group.First().Item2;
                EntityData[] taking = group.Select(m => m.Item1).ToArray();
                long[] oldStates = group.Select(m => m.Item3).ToArray(), newStates = group.Select(m => t.ToStateId).ToArray();
                foreach (ILifeCycleAction action in Actions(t))
                {
                    ActionResults results = action.FireAction(taking, oldStates, newStates, toStates);
                    if (results != null && results.Jobs != null) jobs.AddRange(results.Jobs);
                }
                foreach (string jobType in t.Events ?? new List<string>())
                    foreach (EntityData e in taking)
                        jobs.Add(new LifecycleJob(jobType, jobType + ": " + e.EntityClassName + " " + e.EntityID, new List<NameValuePair>
                        {
                            new NameValuePair("EntityClassId", e.EntityClassName), new NameValuePair("EntityId", e.EntityID.ToString()),
                            new NameValuePair("LifeCycleTransitionId", t.Id.ToString())
                        }));
            }
            return jobs;
        }

        /// <summary>The registered actions a transition fires.</summary>
        static IEnumerable<ILifeCycleAction> Actions(LifeCycleDefinitionStateTransition t)
        {
            ServiceExtensionCache cache = ServiceExtensionCache.GetCacheObject();
            if ((t.EnforceChildState & EnforceChildStateEnum.Child_Specific) != 0)
                foreach (Type type in cache.Registered("lifeCycleAction", "name", "EnforceChildState"))
                    yield return (ILifeCycleAction)Activator.CreateInstance(type);
            if (t.EnforceContentState != EnforceContentStateEnum.None)
                foreach (Type type in cache.Registered("lifeCycleAction", "name", "EnforceContentState"))
                    yield return (ILifeCycleAction)Activator.CreateInstance(type);
            if (t.SyncPropOption != JobSyncPropEnum.None)
                foreach (Type type in cache.Registered("lifeCycleAction", "name", "SyncProperty"))
                    yield return (ILifeCycleAction)Activator.CreateInstance(type, t.SyncPropOption);
        }

        public static void QueueJobs(List<LifecycleJob> jobs)
        {
            JobService service = new JobService();
            foreach (LifecycleJob job in jobs ?? new List<LifecycleJob>())
                service.AddJob(job.Type, job.Description, job.Parameters.ToArray(), 10);
        }

        /// <summary>The life cycle definition and state of an entity as an edit reads them.</summary>
        partial struct FileLifeCycleInfoView
        {
            public long DefId;
            public long StateId;

            public static FileLifeCycleInfoView Of(EntityData e)
            {
                Document.Objects.FileLifeCycleInfo lc = EntityBehaviorState.Read(e.EntityClassName, e.EntityID).LifeCycle;
                return new FileLifeCycleInfoView { DefId = lc.LifeCycleDefId, StateId = lc.LifeCycleStateId };
            }
        }
    }
}
