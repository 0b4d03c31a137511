/*
 * Converts core item lifecycle objects into XML-serializable web objects, nested in the shape they
 * are sent. ItemAllowedNextStateAndDefs builds a LifeCycleConfiguration, which turns each
 * definition into a LifeCycleDefinition. Each LifeCycleDefinition converts its own states and
 * action rules, while action definitions, allowed next states and current states are converted
 * alongside it. Every ToArray takes an untyped ArrayList, casts each element to the expected core
 * type or to long, and keeps the input order, so a wrong element type fails with
 * InvalidCastException. Each class has a public parameterless constructor and public fields so
 * XmlSerializer can create and fill it when deserializing.
 */
using System;
using System.Collections;

using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects.v17.Item
{
    [XmlType("LfCycState")]
    public class LifeCycleState
    {
        public LifeCycleState()
        {
        }

        /// <summary>
        /// Copies the core state's scalar fields and rebuilds its successor list as a long array of
        /// the same length and order. A null state is rejected with XmlSerializeException before
        /// any field is set.
        /// </summary>
        public LifeCycleState(Connectivity.Core.Objects.ItemLifeCycle.LifeCycleDefinitionState lifeCycleState)
        {
            if (lifeCycleState == null)
            {
                throw new XmlSerializeException(typeof(Connectivity.Core.Behaviors.Objects.LifeCycleDefinitionState));
            }

            m_id = lifeCycleState.Id;
            m_description = lifeCycleState.Description;
            m_name = lifeCycleState.Name;
            m_dname = lifeCycleState.DefaultName;

            m_successorStateIDs = new long[lifeCycleState.Successors.Count];
            // Each successor must be a boxed long, because unboxing with (long) throws
            // InvalidCastException for a boxed int or any other type. For example, successors [5,
            // 7] give m_successorStateIDs {5, 7}, and no successors give an empty array.
            for(int i=0;i<m_successorStateIDs.Length;i++)
                m_successorStateIDs[i] = (long)lifeCycleState.Successors[i];

        }

        /// <summary>
        /// An empty list gives an empty array. A null element reaches the constructor and throws,
        /// which stops the whole conversion with no partial result.
        /// </summary>
        public static LifeCycleState[] ToArray(ArrayList states)
        {
            LifeCycleState[] webStates = new LifeCycleState[states.Count];

            for (int i = 0; i < states.Count; i++)
            {
                webStates[i] = new LifeCycleState((Connectivity.Core.Objects.ItemLifeCycle.LifeCycleDefinitionState)(states[i]));
            }

            return webStates;
        }

        #region Data Members

        [XmlAttribute("Id")]
        public long m_id;

        [XmlAttribute("Name")]
        public string m_name;

        [XmlAttribute("DefaultName")]
        public string m_dname;

        [XmlAttribute("Descr")]
        public string m_description;

        /// <summary>
        /// XmlElement on an array writes one successorStateIdArray element per ID with no wrapping
        /// element, so an empty array produces no elements at all.
        /// </summary>
        [XmlElement("successorStateIdArray")]
        public long[] m_successorStateIDs;

        #endregion
    }

    [XmlType("LifCycDef")]
    public class LifeCycleDefinition
    {

        public LifeCycleDefinition()
        {
        }

        /// <summary>
        /// States and action rules are converted here.
        /// </summary>
        public LifeCycleDefinition(Connectivity.Core.Objects.ItemLifeCycle.LifeCycleDefinition coreDef)
        {
            if (coreDef == null)
            {
                throw new XmlSerializeException(typeof(Connectivity.Core.Objects.ItemLifeCycle.LifeCycleDefinition));
            }

            m_id = coreDef.Id;
            m_name = coreDef.Name;
            m_dname = coreDef.DefaultName;
            m_description = coreDef.Description;
            // States and rules come from untyped lists. A failure while converting any state or
            // rule propagates out of this constructor, so no definition is produced.
            m_states = LifeCycleState.ToArray(coreDef.States);
            m_rules = LifeCycleActionRule.ToArray(coreDef.Rules);

        }

        /// <summary>
        /// Each definition also converts its nested states and rules, so the work grows with the
        /// total number of states and rules across all definitions.
        /// </summary>
        public static LifeCycleDefinition[] ToArray(ArrayList defs)
        {
            LifeCycleDefinition[] webDefs = new LifeCycleDefinition[defs.Count];

            for (int i = 0; i < defs.Count; i++)
            {
                webDefs[i] = new LifeCycleDefinition((Connectivity.Core.Objects.ItemLifeCycle.LifeCycleDefinition)defs[i]);
            }

            return webDefs;
        }

        #region Data Members

        [XmlAttribute("Id")]
        public long m_id;

        [XmlAttribute("Name")]
        public string m_name;

        [XmlAttribute("DefaultName")]
        public string m_dname;

        [XmlAttribute("Descr")]
        public string m_description;


        /// <summary>
        /// Like the other array fields, each state is written as a repeated lifeCycleStates element
        /// directly under the definition, without a container element.
        /// </summary>
        [XmlElement("lifeCycleStates")]
        public LifeCycleState[] m_states;

        [XmlElement("actionRules")]
        public LifeCycleActionRule[] m_rules;
        #endregion
    }

    [XmlType("LifCycRule")]
    public class LifeCycleActionRule
    {
        public LifeCycleActionRule()
        {
        }

        /// <summary>
        /// Reads rule.Action.Id directly, so both rule and its Action must be non-null or a
        /// NullReferenceException results. Only the action's ID is kept.
        /// </summary>
        public LifeCycleActionRule(Connectivity.Core.Objects.ItemLifeCycle.LifeCycleActionRule rule)
        {
            m_actionId = rule.Action.Id;
            // The exit and entry state IDs are copied as given, with no lookup against the states
            // of any definition.
            m_exitFromId = rule.ExitFromId;
            m_enterToId = rule.EnterToId;
            m_onlySystem = rule.OnlySystem;
        }

        public static LifeCycleActionRule[] ToArray(ArrayList rules)
        {
            LifeCycleActionRule[] webRules = new LifeCycleActionRule[rules.Count];

            for (int i = 0; i < rules.Count; i++)
            {
                webRules[i] = new LifeCycleActionRule((Connectivity.Core.Objects.ItemLifeCycle.LifeCycleActionRule)rules[i]);
            }

            return webRules;
        }

        #region Data Members

        [XmlAttribute("ActionId")]
        public long m_actionId;

        [XmlAttribute("ExitFromId")]
        public long m_exitFromId;

        [XmlAttribute("EnterToId")]
        public long m_enterToId;

        [XmlAttribute("OnlySystem")]
        public bool m_onlySystem;

        #endregion
    }
    
    [XmlType("LifCycAction")]
    public class LifeCycleActionDescription
    {
        public LifeCycleActionDescription()
        {
        }

        /// <summary>
        /// The action must be non-null. Only its ID, name and system flag are carried over.
        /// </summary>
        public LifeCycleActionDescription(Connectivity.Core.Objects.ItemLifeCycle.LifeCycleActionDef action)
        {
            m_id = action.Id;
            m_name = action.Name;
            m_systemAction = action.IsSystemAction;

        }

        public static LifeCycleActionDescription[] ToArray(ArrayList actions)
        {
            LifeCycleActionDescription[] webActionDescs = new LifeCycleActionDescription[actions.Count];

            for (int i = 0; i < actions.Count; i++)
            {
                webActionDescs[i] = new LifeCycleActionDescription((Connectivity.Core.Objects.ItemLifeCycle.LifeCycleActionDef)actions[i]);
            }

            return webActionDescs;
        }

        #region
        [XmlAttribute("Id")]
        public long m_id;

        [XmlAttribute("Name")]
        public string m_name;

        [XmlAttribute("IsSystemAction")]
        public bool m_systemAction;
        #endregion
    }

    [XmlType("LifCycConf")]
    public class LifeCycleConfiguration
    {
        public LifeCycleConfiguration()
        {

        }

        /// <summary>
        /// Definitions are converted first, then actions, each independently. Both lists must be
        /// non-null, because ToArray reads Count.
        /// </summary>
        public LifeCycleConfiguration(ArrayList defs, ArrayList actions)
        {
            m_defs = LifeCycleDefinition.ToArray(defs);
            m_actions = LifeCycleActionDescription.ToArray(actions);
        }

        #region Data Members

        [XmlElement("Definitions")]
        public LifeCycleDefinition[] m_defs;

        [XmlElement("Actions")]
        public LifeCycleActionDescription[] m_actions;

        #endregion
    }

    [XmlType("AllowedNextState")]
    public class AllowedNextState
    {
        public AllowedNextState()
        {
        }

        /// <summary>
        /// Wraps a bare state ID so that each allowed state serializes as its own element carrying
        /// a State attribute.
        /// </summary>
        public AllowedNextState(long state)
        {
            m_state = state;
        }

        /// <summary>
        /// Every element must be a boxed long, since (long) unboxing rejects a boxed int or other
        /// types with InvalidCastException.
        /// </summary>
        public static AllowedNextState[] ToArray(ArrayList states)
        {
            AllowedNextState[] webArray = new AllowedNextState[states.Count];

            for (int i = 0; i < states.Count; i++)
            {
                webArray[i] = new AllowedNextState((long)states[i]);
            }

            return webArray;
        }

        #region Data Members

        [XmlAttribute("State")]
        public long m_state;

        #endregion
    }

    [XmlType("CurrentState")]
    public class CurrentState
    {
        public CurrentState()
        {
        }

        public CurrentState(long id, long state)
        {
            m_eid = id;
            m_state = state;
        }

        /// <summary>
        /// Pairs IDs with states by index, sized by states.Count: ents [10, 11] with states [3, 4]
        /// give (10, 3) and (11, 4). ents needs at least as many elements as states, or the
        /// ArrayList indexer throws ArgumentOutOfRangeException; any extra ents are ignored.
        /// </summary>
        public static CurrentState[] ToArray(ArrayList ents, ArrayList states)
        {
            CurrentState[] currentStates = new CurrentState[states.Count];
            for (int i = 0; i < currentStates.Length; ++i)
            {
                currentStates[i] = new CurrentState((long)ents[i], (long)states[i]);
            }

            return currentStates;
        }

        #region Data Members

        /// <summary>
        /// Unlike most fields in this namespace, the ID and state here are written as child
        /// elements rather than attributes.
        /// </summary>
        [XmlElement("Id")]
        public long m_eid;

        [XmlElement("State")]
        public long m_state;

        #endregion
    }

    [XmlType("NextStatesAndDefs")]
    public class ItemAllowedNextStateAndDefs
    {
        public ItemAllowedNextStateAndDefs()
        {
        }

        /// <summary>
        /// defs and actions become the configuration, states becomes the allowed-next-state list,
        /// and ents and curstates are paired index by index into current states.
        /// </summary>
        public ItemAllowedNextStateAndDefs(ArrayList defs, ArrayList actions, ArrayList states, ArrayList ents, ArrayList curstates)
        {
            m_config = new LifeCycleConfiguration(defs, actions);
            m_allowed = AllowedNextState.ToArray(states);
            m_currentStates = CurrentState.ToArray(ents, curstates);
        }

        #region Data Members

        [XmlElement("DefConfig")]
        public LifeCycleConfiguration m_config;

        [XmlElement("AllowedStates")]
        public AllowedNextState[] m_allowed;

        [XmlElement("CurrentStates")]
        public CurrentState[] m_currentStates;

        #endregion
    }
}
