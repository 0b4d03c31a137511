/*
 * Defines the XML shapes that web service operations send for knowledge vaults, behaviors and life
 * cycle definitions, each built by copying fields from a matching core object. Each class pairs a
 * parameterless constructor, which XmlSerializer needs in order to rebuild it from XML, with a
 * converting constructor, and most also have a static ToArray that converts a whole core list.
 * LifeCycleDefinition nests the others: its constructor fills its states and transitions through
 * their ToArray methods, and each transition wraps its own RuleSet. The converters differ on a
 * null source: KnowledgeVault and Behavior throw XmlSerializeException, while the life cycle and
 * state access classes keep their default field values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;

//Namespace for all object/For All Types
using Connectivity.Core.KnowledgeVaults.Objects;
using Connectivity.Core.Objects;
using Connectivity.Core.Behaviors.Objects;

namespace Connectivity.Web.Services.Objects.v17
{
    #region Behaviors
    #region KnowledgeVault
    /// <summary>
    /// Every value of a vault is written as an XML attribute rather than a child element, so each
    /// vault is a single element on the wire.
    /// </summary>
    [XmlType("KnowledgeVault")]
    public class KnowledgeVault
    {
        [XmlAttribute("Id")]
        public long m_id = 0;

        [XmlAttribute("Name")]
        public string m_name;

        [XmlAttribute("NtfsRoot")]
        public string m_ntfsRoot;

        [XmlAttribute("CreateUserId")]
        public long m_createUser = 0;

        /// <summary>
        /// Defaults to the local time at construction. The converting constructor replaces it with
        /// the vault's stored creation date, so only an object built by the parameterless
        /// constructor keeps this default, and only when the XML carries no CreateDate.
        /// </summary>
        [XmlAttribute("CreateDate")]
        public DateTime m_createDate = DateTime.Now;


        public KnowledgeVault() { }

        /// <summary>
        /// A null vault is rejected with an exception instead of producing an empty entry. The Name
        /// sent to clients is taken from the vault's database name.
        /// </summary>
        public KnowledgeVault(Connectivity.Core.Objects.KnowledgeVault vault)
        {
            if (vault == null)
                throw new XmlSerializeException(typeof(Connectivity.Core.Objects.KnowledgeVault));

            this.m_id = vault.Id;
            m_name = vault.DatabaseName;
            m_ntfsRoot = vault.NTFSRoot;
            this.m_createDate = vault.CreateDate;
            this.m_createUser = vault.CreateUser;
        }

        /// <summary>
        /// Takes an untyped ArrayList, so every non-null element must be a core KnowledgeVault or
        /// the cast throws InvalidCastException. A null or empty list yields null rather than an
        /// empty array. Null elements stay null at the same index and never reach the throwing
        /// constructor, so the output length equals the input count; for example [vaultA, null]
        /// gives a two-slot array whose second slot is null.
        /// </summary>
        public static KnowledgeVault[] ToArray(ArrayList knowledgeVaults)
        {
            if (knowledgeVaults == null || knowledgeVaults.Count == 0)
                return null;
            KnowledgeVault[] retVal = new KnowledgeVault[knowledgeVaults.Count];

            for (int n = 0; n < knowledgeVaults.Count; n++)
            {
                if (knowledgeVaults[n] == null)
                    retVal[n] = null;
                else
                    retVal[n] = new KnowledgeVault((Connectivity.Core.Objects.KnowledgeVault)knowledgeVaults[n]);
            }
            return retVal;
        }
    }
    #endregion
    #region Behavior
    [XmlType("Bhv")]
    public class Behavior
    {
        [XmlElement("Id")]
        public long m_behaviorId = -1;

        /// <summary>
        /// After Set this holds exactly one id, because the core behavior carries a single entity
        /// class base id; the array only shapes how the id travels in XML.
        /// </summary>
        [XmlArrayItem("EntClassId")]
        [XmlArray("EntClassIdArray")]
        public string[] m_entClassBaseIds;

        [XmlElement("DisplayName")]
        public string m_dispName = null;

        [XmlElement("Name")]
        public string m_name = null;

        [XmlElement("Descr")]
        public string m_description;

        [XmlElement("AssignTyp")]
        public BehaviorAssignmentType m_assignType;

        public Behavior() { }

        public Behavior(Connectivity.Core.Behaviors.Objects.Behavior srvSideObj)
        {
            Set(srvSideObj);
        }

        /// <summary>
        /// Used by the converting constructor and by callers that refill an existing instance. A
        /// null source throws before any field changes, so a failed call leaves the object as it
        /// was. The assignment type is cast by numeric value, so the web and core enums must keep
        /// matching member values.
        /// </summary>
        public void Set(Connectivity.Core.Behaviors.Objects.Behavior srvSideObj)
        {
            if (srvSideObj == null)
                throw new XmlSerializeException(typeof(Connectivity.Core.Behaviors.Objects.Behavior));

            m_behaviorId = srvSideObj.Id;
            m_entClassBaseIds = (new string[] {srvSideObj.EntityClassBaseId});
            m_dispName = srvSideObj.DisplayName;
            m_name = srvSideObj.Name;
            m_description = srvSideObj.Description;
            m_assignType = (BehaviorAssignmentType)srvSideObj.AssignType;
        }
        
        /// <summary>
        /// Returns null for a null or empty list. Null entries are not skipped as in
        /// KnowledgeVault.ToArray: each element goes through the converting constructor, so one
        /// null element makes Set throw XmlSerializeException and no array is returned.
        /// </summary>
        public static Behavior[] ToArray(List<Connectivity.Core.Behaviors.Objects.Behavior> inBehs)
        {
            if (inBehs == null || inBehs.Count < 1)
                return null;

            Behavior[] outBehs = new Behavior[inBehs.Count];

            for (int n = 0; n < inBehs.Count; n++)
                outBehs[n] = new Behavior(inBehs[n]);

            return outBehs;
        }
    }
    #endregion
    #region LifeCycleState
    [XmlType("LfCycState")]
    public class LifeCycleState
    {
        [XmlAttribute("Id")]
        public long m_id;

        [XmlAttribute("Name")]
        public string m_name;

        [XmlAttribute("DispName")]
        public string m_displayName;

        [XmlAttribute("Descr")]
        public string m_description;

        [XmlAttribute("IsDflt")]
        public bool m_isDefault;

        [XmlAttribute("LfCycDefId")]
        public long m_lcdef;

        [XmlAttribute("StateBasedSec")]
        public bool m_useStateBasedSecurity;

        [XmlAttribute("ReleasedState")]
        public bool m_isReleasedState;

        [XmlAttribute("RestrictPurgeOption")]
        public RestrictPurgeOption m_restrictPurgeOption;

        [XmlArray("CommArray"), XmlArrayItem("Comm")]
        public string[] m_comments;

        public LifeCycleState() { }

        /// <summary>
        /// A null state does not throw; it yields an object with default values, such as Id 0 and
        /// no comments. The purge option is cast between enums by numeric value, so both enums must
        /// keep the same member values.
        /// </summary>
        public LifeCycleState(Connectivity.Core.Behaviors.Objects.LifeCycleDefinitionState state)
        {
            if (state != null)
            {
                m_id = state.Id;
                m_description = state.Description;
                m_name = state.Name;
                m_displayName = state.DisplayName;
                m_lcdef = state.DefId;
                m_isDefault = state.IsDefault;
                m_useStateBasedSecurity = state.UseStateBasedSecurity;
                m_comments = state.Comments.ToArray();
                m_isReleasedState = state.IsReleasedState;
                m_restrictPurgeOption = (RestrictPurgeOption)state.RestrictPurgeOption;
            }
        }

        /// <summary>
        /// Only a null list gives null; an empty list gives an empty array, unlike
        /// Behavior.ToArray. A null element becomes a default-valued state instead of a null slot.
        /// </summary>
        public static LifeCycleState[] ToArray(List<Connectivity.Core.Behaviors.Objects.LifeCycleDefinitionState> states)
        {
            if (states == null)
                return null;
            LifeCycleState[] retVal = new LifeCycleState[states.Count];

            for (int n = 0; n < states.Count; n++)
                retVal[n] = new LifeCycleState(states[n]);

            return retVal;
        }
    }
    #endregion
    #region StateACE
    [XmlType("StateACE")]
    public class StateACE
    {
        [XmlElement("Permis")]
        public AccessPermissionGroup m_permission;

        [XmlAttribute("UserGrpName")]
        public string m_userName;

        [XmlAttribute("UserGrpId")]
        public long m_userId = -1;

        public StateACE() { }

        /// <summary>
        /// A null source leaves the permission null and the user id at its default of -1.
        /// </summary>
        public StateACE(Connectivity.Core.Behaviors.Objects.StateACE stateACE)
        {
            if (stateACE != null)
            {
                m_permission = new AccessPermissionGroup(stateACE.Permission);
                m_userId = stateACE.UserId;
                m_userName = stateACE.UserName;
            }
        }

        public static StateACE[] ToArray(List<Connectivity.Core.Behaviors.Objects.StateACE> stateACEs)
        {
            if (stateACEs == null)
                return null;
            StateACE[] retVal = new StateACE[stateACEs.Count];

            for (int n = 0; n < stateACEs.Count; n++)
                retVal[n] = new StateACE(stateACEs[n]);

            return retVal;
        }
    }
    #endregion
    #region StateACL
    [XmlType("StateACL")]
    public class StateACL
    {
        [XmlArray("ACEArray"), XmlArrayItem("ACE")]
        public StateACE[] Entries
        {
            get { return this.m_Entries; }
            set { this.m_Entries = value; }
        } StateACE[] m_Entries;

        [XmlAttribute("Id")]
        public long ACLID
        {
            get { return this.m_ACLId; }
            set { this.m_ACLId = value; }
        } long m_ACLId;

        /// <summary>
        /// Builds one StateACE per core entry, in the core's order. A null acl leaves Entries null
        /// and ACLID at 0.
        /// </summary>
        public StateACL(Connectivity.Core.Behaviors.Objects.StateACL acl)
        {
            if (acl != null)
            {
                m_ACLId = acl.ACLID;
                m_Entries = new StateACE[acl.ACLEntries.Count];
                for (int n = 0; n < acl.ACLEntries.Count; n++)
                    m_Entries[n] = new StateACE(acl.ACLEntries[n]);
            }
        }

        /// <summary>
        /// XmlSerializer creates the object through this constructor and then sets Entries and
        /// ACLID from the XML.
        /// </summary>
        public StateACL() 
        { 
        }
    }
    #endregion
    #region LifeCycleDefinition
    [XmlType("LfCycDef")]
    public class LifeCycleDefinition
    {
        [XmlAttribute("Id")]
        public long m_id;

        [XmlAttribute("Name")]
        public String m_name;

        [XmlAttribute("SysName")]
        public String m_systemName;

        [XmlAttribute("DispName")]
        public String m_displayName;

        [XmlAttribute("Descr")]
        public String m_description;

        [XmlArray("StateArray"), XmlArrayItem("State")]
        public LifeCycleState[] m_states;

        [XmlArray("TransArray"), XmlArrayItem("Trans")]
        public LifeCycleStateTransition[] m_transitions;

        public LifeCycleDefinition() { }

        /// <summary>
        /// States and transitions go through their own ToArray methods, so a null core list leaves
        /// the matching array null, while an empty list gives an empty array. A null lcdef leaves
        /// every field at its default.
        /// </summary>
        public LifeCycleDefinition(Connectivity.Core.Behaviors.Objects.LifeCycleDefinition lcdef)
        {
            if (lcdef != null)
            {
                m_id = lcdef.Id;
                m_name = lcdef.Name;
                m_systemName = lcdef.SystemName;
                m_displayName = lcdef.DisplayName;
                m_description = lcdef.Description;                
                m_states = LifeCycleState.ToArray(lcdef.States);
                m_transitions = LifeCycleStateTransition.ToArray(lcdef.Transitions);
            }
        }

        public static LifeCycleDefinition[] ToArray(List<Connectivity.Core.Behaviors.Objects.LifeCycleDefinition> lcdefs)
        {
            if (lcdefs == null)
                return null;
            LifeCycleDefinition[] retVal = new LifeCycleDefinition[lcdefs.Count];

            for (int n = 0; n < lcdefs.Count; n++)
                retVal[n] = new LifeCycleDefinition(lcdefs[n]);

            return retVal;
        }
    }
    #endregion
    #region LifeCycleStateTransition
    [XmlType("LfCycTrans")]
    public class LifeCycleStateTransition
    {
        [XmlAttribute("Id")]
        public long m_id;

        [XmlAttribute("FromId")]
        public long m_fromStateId;

        [XmlAttribute("ToId")]
        public long m_toStateId;

        [XmlAttribute("Bump")]
        public BumpRevisionEnum m_bumpRevision;

        [XmlAttribute("SyncPropOption")]
        public JobSyncPropEnum m_syncPropOption;

        [XmlAttribute("CldState")]
        public EnforceChildStateEnum m_enforceChildState;

        [XmlAttribute("CtntState")]
        public EnforceContentStateEnum m_enforceContentState;

        [XmlAttribute("TransBasedSec")]
        public bool m_useTransitionBasedSecurity;

        [XmlElement("RuleSet")]
        public RuleSet m_ruleSet;

        public LifeCycleStateTransition() { }

        /// <summary>
        /// The enum values are assigned directly, without the numeric casts used in LifeCycleState
        /// and Behavior.
        /// </summary>
        public LifeCycleStateTransition(Connectivity.Core.Behaviors.Objects.LifeCycleDefinitionStateTransition transition)
        {
            if (transition != null)
            {
                m_id = transition.Id;
                m_fromStateId = transition.FromStateId;
                m_toStateId = transition.ToStateId;
                m_enforceChildState = transition.EnforceChildState;
                m_enforceContentState = transition.EnforceContentState;
                m_useTransitionBasedSecurity = transition.UseTransitionBasedSecurity;
                m_bumpRevision = transition.BumpRevision;
                m_syncPropOption = transition.SyncPropOption;             
                // A missing rule set stays null instead of being wrapped, so the RuleSet element
                // is left out of the serialized transition.
                if (transition.RuleSet != null)
                    m_ruleSet = new RuleSet(transition.RuleSet);
                else
                    m_ruleSet = null;

            }
        }

        /// <summary>
        /// Uses the same null and empty rules as LifeCycleState.ToArray: only a null list gives
        /// null, and a null element becomes a default-valued transition.
        /// </summary>
        public static LifeCycleStateTransition[] ToArray(List<Connectivity.Core.Behaviors.Objects.LifeCycleDefinitionStateTransition> transitions)
        {
            if (transitions == null)
                return null;
            LifeCycleStateTransition[] retVal = new LifeCycleStateTransition[transitions.Count];

            for (int n = 0; n < transitions.Count; n++)
                retVal[n] = new LifeCycleStateTransition(transitions[n]);

            return retVal;
        }
    }
    #endregion
    #endregion
}
