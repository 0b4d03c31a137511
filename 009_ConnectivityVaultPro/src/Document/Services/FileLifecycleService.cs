/*
 * Service entry points for file lifecycles. Most methods hand their arguments straight to one
 * LifeCycleBL instance, passing EntityClass.FileMaster where the BL needs an entity class. A few
 * methods add their own logic: they turn a bool into child-state enforcement flags, reshape
 * transitions into lists of job types, or move files between states through the FileMaster entity
 * class's edit path.
 */
using System;
using System.Collections.Generic;

using Connectivity.Core.Behaviors.BusinessLogic;
using Connectivity.Core.Behaviors.Objects;
using Connectivity.Core.Behaviors.Util;
using Connectivity.Core.DataAccess;
using Connectivity.Core.Objects;
using Connectivity.VaultPro.Document.BusinessLogic;

namespace Connectivity.VaultPro.Document.Services
{
    [global::Connectivity.Core.DataAccess.Service]
    public class FileLifecycleService : System.ContextBoundObject
    {
        /// <summary>
        /// this private field is needed in order to avoid affecting the results of existing unit tests (in other independent components).
        /// </summary>
        private LifeCycleBL m_lifecycleBL = new LifeCycleBL();
        private FileMasterBL m_fileMasterBL = new FileMasterBL();


        public LifeCycleDefinitionStateTransition AddLifeCycleStateTransition(long fromStateId, long toStateId,
            bool enforceChildStateSync, BumpRevisionEnum bumpRevision, JobSyncPropEnum syncPropOption,
            bool useTransitionBasedSecurity, long[] allowedUserIds, long[] deniedUserIds, Condition[] conditions)
        {
            // For a new transition, true maps to Child_Specific and false to Unknown. Content
            // state enforcement is always passed as Unknown.
            EnforceChildStateEnum enforceChildState = enforceChildStateSync ? EnforceChildStateEnum.Child_Specific : EnforceChildStateEnum.Unknown;
            return m_lifecycleBL.AddLifeCycleStateTransition(fromStateId, toStateId, enforceChildState,
                EnforceContentStateEnum.Unknown, bumpRevision, syncPropOption, useTransitionBasedSecurity, allowedUserIds, 
                deniedUserIds, conditions);
        }

        public List<LifeCycleDefinition> GetAllLifeCycleDefinitions()
        {
            return m_lifecycleBL.GetLifeCycleDefinitions();
        }

        public List<LifeCycleDefinition> GetLifeCycleDefinitionsByIds(long[] lcDefIds)
        {
            return m_lifecycleBL.GetLifeCycleDefinitionsByIds(lcDefIds);
        }

        public List<IdPair> GetLifeCycleStateIdsByFileMasterIds(long[] fileMasterIds)
        {
            return m_lifecycleBL.GetLifeCycleStateIdsByEntityIds(fileMasterIds);
        }

        public List<LifeCycleDefinitionState> GetLifeCycleStatesByIds(long[] lcStateIds)
        {
            return m_lifecycleBL.GetLifeCycleStatesByIds(lcStateIds);
        }

        public List<LifeCycleDefinitionStateTransition> GetLifeCycleStateTransitionsByIds(long[] transitionIds)
        {
            return m_lifecycleBL.GetLifeCycleStateTransitionsByIds(transitionIds);
        }

        /// <summary>
        /// Get job types that defined to be executed upon the given state transitions
        /// </summary>
        /// <param name="transitionIds">array of transition ids</param>
        /// <returns></returns>
        public List<List<string>> GetJobTypesByLifeCycleStateTransitionIds(long[] transitionIds)
        {
            var transitions = m_lifecycleBL.GetLifeCycleStateTransitionsByIds(transitionIds);
            // Null is returned when no transitions are found. Otherwise the result has one entry
            // per returned transition, in the BL's order.
            if (transitions == null || transitions.Count==0) return null;
            var jobTypesLists = new List<List<string>>();
            foreach (var transition in transitions)
            {
                // A transition with no events adds a null entry, which keeps the result aligned
                // with the transitions.
                if (transition.Events.Count > 0) jobTypesLists.Add(transition.Events);
                else jobTypesLists.Add(null);
            }
            return jobTypesLists;
        }

        public StateACL GetStateACLByLifeCycleStateId(long lcStateId)
        {
            return m_lifecycleBL.GetLifeCycleStateACLByStateId(lcStateId);
        }

        public List<TransitionACE> GetTransitionACEsByTransitionId(long transitionId)
        {
            return m_lifecycleBL.GetLifeCycleStateTransitionACLByTransitionId(transitionId);
        }

        public long[] GetAllowedFileLifeCycleStateTransitionIdsForCurrentUser()
        {
            // The result is limited to transitions allowed for the user of the current system
            // identity.
            return m_lifecycleBL.GetAllowedLifeCycleStateTransitionIdsForUser(
                Core.Security.SystemIdentity.CurrentIdentity.User.Id);
        }

        public List<LifeCycleDefinitionState> GetTipRevisionLifeCycleStatesByLCDefId(long lcDefId)
        {
            return m_lifecycleBL.GetTipRevisionLifeCycleStatesByLCDefId(lcDefId);
        }

        public LifeCycleDefinitionState UpdateLifeCycleState(long stateId, string displayName, string description,
            bool isDefault, bool useStateBasedSecurity, string[] comments, ACE[] entries,
            bool isReleasedState, RestrictPurgeOptionEnum restrictPurgeOption)
        {
            return m_lifecycleBL.UpdateLifeCycleState(stateId, displayName, description, 
                isDefault, useStateBasedSecurity, comments, entries, isReleasedState, restrictPurgeOption);
        }

        public LifeCycleDefinition UpdateLifeCycleDefinition(long lcdefId, string displayName, string description)
        {
            return m_lifecycleBL.UpdateLifeCycleDefinition(lcdefId, displayName, description);
        }

        public LifeCycleDefinitionStateTransition UpdateLifeCycleStateTransition(long transitionId,
            BumpRevisionEnum bumpRevision, JobSyncPropEnum syncPropOption, bool enforceChildStateSync,
            bool haveRestrictions, long[] allowedUserIds, long[] deniedUserIds, Condition[] conditions)
        {
            // The existing transition is read first so that its current enforcement flags can be
            // carried over. transitionId must match an existing transition, because element 0 is
            // read.
            var lcStateTransitions = m_lifecycleBL.GetLifeCycleStateTransitionsByIds(new[] { transitionId });
            
            var enforceChildState = lcStateTransitions[0].EnforceChildState;
            var enforceContentState = lcStateTransitions[0].EnforceContentState;
            // Only the Child_Specific bit changes. Any other bits in the stored value are kept in
            // both branches, and the content state is passed back unchanged.
            if (enforceChildStateSync) enforceChildState |= EnforceChildStateEnum.Child_Specific;
            else enforceChildState &= ~EnforceChildStateEnum.Child_Specific; //remove the specific bit flag only.

            return m_lifecycleBL.UpdateLifeCycleStateTransition(transitionId, bumpRevision, syncPropOption, 
                enforceChildState, enforceContentState, haveRestrictions, allowedUserIds, deniedUserIds, conditions);
        }

        /// <summary>
        /// Update job types which will be launched as a result of a state transition
        /// </summary>
        /// <param name="transitionId">transition id</param>
        /// <param name="jobTypes">new job types</param>
        public void UpdateLifeCycleStateTransitionJobTypes(long transitionId, string[] jobTypes)
        {
            m_lifecycleBL.UpdateLifeCycleStateTransitionJobTypes(transitionId, jobTypes);
        }

        /// <summary>
        /// Moves file masters to other states of their lifecycle (toStateIds[i] for fileMasterIds[i]), by the
        /// transitions' rules; each file gets a new version in its new state.
        /// </summary>
        public System.Collections.ArrayList UpdateFileLifeCycleStates(long[] fileMasterIds, long[] toStateIds, string comment)
        {
            // fileMasterIds and toStateIds are paired by index, so toStateIds must be at least as
            // long as fileMasterIds. If an id appears twice, the later target state overwrites the
            // earlier one in the map.
            var toStates = new Dictionary<long, long>();
            for (int i = 0; i < fileMasterIds.Length; i++)
                toStates[fileMasterIds[i]] = toStateIds[i];
            // The edit goes through the FileMaster entity class with full edit requirements. The
            // state map travels with the edit object, so each file is looked up there for its
            // target state.
            return IEntityClassUtil.GetIEntityClass(EntityClass.FileMaster).EditEntities(fileMasterIds, null, comment, EditRequirement.Full,
                new FileLifeCycleStateEditEntities(toStates));
        }

        public System.Collections.ArrayList UpdateFileLifeCycleDefinitions(long[] fileMasterIds, long[] toLCDefIds, long[] toStateIds, string comment)
        {
            // Each file takes the definition and the state at the same index in the two parallel
            // arrays.
            return m_lifecycleBL.UpdateEntityLifeCycleDefinitions(fileMasterIds, EntityClass.FileMaster, toLCDefIds, toStateIds, comment);
        }

        /// <summary>
        /// Get delete restrictions imposed on an entity class state transition definition
        /// </summary>
        /// <param name="lcDefId">LC definition id</param>
        /// <returns></returns>
        public List<BehaviorDeleteRestriction> GetLifeCycleDefinitionDeleteRestrictionsById(long lcDefId)
        {
            // Returns the restrictions the BL reports for deleting this definition. This can be
            // checked before calling DeleteLifeCycleDefinition.
            return m_lifecycleBL.GetEntityClassLifeCycleDefinitionDeleteRestrictions(lcDefId);
        }

        public void DeleteLifeCycleDefinition(long lcDefId)
        {
            m_lifecycleBL.DeleteEntityClassLifeCycleDefinition(lcDefId);
        }

        public void DeleteLifeCycleStates(long[] lcStateIds)
        {
            m_lifecycleBL.DeleteLifeCycleStates(lcStateIds);
        }
    }
}
