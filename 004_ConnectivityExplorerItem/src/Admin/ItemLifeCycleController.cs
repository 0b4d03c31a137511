/*
 * Exposes item lifecycle transitions and their actions to an admin lifecycle dialog through
 * ILifeCycleController. The constructor loads the state definitions over the current connection
 * and builds four fixed actions. GetLifeCycleExtDefs turns each state's successor IDs into
 * transition rows. Transition actions are read and written through ItemServices, with the 8, 16
 * and 32 bits handled as one action field inside a larger flag value.
 */
using System;
using System.Collections.Generic;
using Connectivity.Services.LifeCyclesAndRevisions;
using Connectivity.Services.Item;
using Connectivity.Application.VaultBase;
using Connectivity.Explorer.Item;

namespace Connectivity.Explorer.Item.Admin
{
	public class ItemLifeCycleController : ILifeCycleController
	{
		/// <summary>
		/// State definitions fetched once in the constructor; each entry is read as an
		/// ILifeCycleState with a Name, an Id and SuccessorStateIDs.
		/// </summary>
		private List<LifeCycleDefinition> m_definitions = null;
		/// <summary>
		/// Built by the first GetLifeCycleExtDefs call; every later call returns this same list.
		/// </summary>
		private List<LifeCycleDefEx> m_defExtensions = null;
		private List<string> m_defNames = null;
		private List<ILifeCycleAction> m_actions = null;

		public ItemLifeCycleController()
		{
			m_definitions = ItemServices.Instance.GetLifeCycleDefinitions(ConnectionManager.Instance.Connection);

			// Action IDs are the single bits 8, 16 and 32, plus 0 for the last entry, matching the
			// mask used in GetActionDescription and SetLifeCycleTransitionAction.
			m_actions = new List<ILifeCycleAction>(4);
			LifeCycleAction act0 = new LifeCycleAction(8L, Resource.IDS_LIFECYCLEEDITDIALOG_ACTION_GRIDCOLUMN_VALUE1);
			m_actions.Add(act0);
			LifeCycleAction act1 = new LifeCycleAction(16L, Resource.IDS_LIFECYCLEEDITDIALOG_ACTION_GRIDCOLUMN_VALUE2);
			m_actions.Add(act1);
			LifeCycleAction act2 = new LifeCycleAction(32L, Resource.IDS_LIFECYCLEEDITDIALOG_ACTION_GRIDCOLUMN_VALUE3);
			m_actions.Add(act2);
			LifeCycleAction act3 = new LifeCycleAction((long)0, Resource.IDS_LIFECYCLEEDITDIALOG_ACTION_GRIDCOLUMN_VALUE4);
			m_actions.Add(act3);

		}

		#region ILifeCycleController Members

		public List<string> GetLifeCycleDefNames()
		{
			return m_defNames;
		}

		public List<LifeCycleDefEx> GetLifeCycleExtDefs(string defName)
		{
			if (null != m_defExtensions)
				return m_defExtensions;

			m_defExtensions = new List<LifeCycleDefEx>();
			if (m_definitions.Count == 0)
			{
				return m_defExtensions;
			}
			for (int i = 0; i < m_definitions.Count; i++)
			{
				// One row per (state, successor) pair, so a state with two successors yields two
				// rows.
				for (int j = 0; j < m_definitions[i].SuccessorStateIDs.Length; j++)
				{
					ILifeCycleState state = m_definitions[i];
					LifeCycleDefEx item = new LifeCycleDefEx();
					item.FromState = state.Name;
					item.FromStateId = state.Id;
					// Linear search for the successor's name; if no definition has that ID,
					// ToState stays null.
					foreach (ILifeCycleState def in m_definitions)
					{
						if (def.Id == state.SuccessorStateIDs[j])
						{
							item.ToState = def.Name;
						}
					}

					item.ToStateId = state.SuccessorStateIDs[j];
					{
						string fromState = null;
						string toState = null;
						// Only this exact state name is swapped for resource text; any other name
						// is shown as it is.
						if (item.FromState == "Work In Progress")
						{
							fromState = Resource.IDS_LIFECYCLEDIALOG_DESCRIPTION_GRIDCOLUMN_VALUE4;
						}
						else
						{
							fromState = item.FromState;
						}

						if (item.ToState == "Work In Progress")
						{
							toState = Resource.IDS_LIFECYCLEDIALOG_DESCRIPTION_GRIDCOLUMN_VALUE4;
						}
						else
						{
							toState = item.ToState;
						}
						item.Description = string.Format(Resource.IDS_LIFECYCLEDIALOG_DESCRIPTION_GRIDCOLUMN_VALUE1,
						  "\r\n", fromState, toState);
						item.SetHintLabel(string.Format(Resource.IDS_LIFECYCLEDIALOG_DESCRIPTION_GRIDCOLUMN_VALUE2, fromState,
						  toState));
						item.LifecycleType = Resource.IDS_LIFECYCLEDIALOG_LIFECYCLETYPE_GRIDCOLUMN_VALUE;

						m_defExtensions.Add(item);
					}
				}
			}
			return m_defExtensions;
		}

		public List<Connectivity.Services.LifeCyclesAndRevisions.ILifeCycleAction> GetLifeCycleActions()
		{
			return m_actions;
		}

		public string GetActionDescription(long actionID)
		{
			// Only bits 8|16|32 (56) take part: 17 masks to 16 and yields act1's name, while 40
			// matches no action and keeps the default text.
			long itemFlagCheck = 8L | 16L | 32L;
			long action = actionID & itemFlagCheck;
			string value = Resource.IDS_LIFECYCLEEDITDIALOG_ACTION_GRIDCOLUMN_VALUE4;
			foreach (ILifeCycleAction act in m_actions)
			{
				if ((long)act.Id == action)
				{
					value = act.Name;
					break;
				}
			}
			return value;
		}

		public void SetLifeCycleTransitionAction(LifeCycleDefEx transitionDef, long oldAction, long action)
		{
			// 0xFFC7 clears the 8, 16 and 32 bits of the old value before the new action is ORed
			// in; for example, old 41 (32+8+1) with action 16 gives 1|16 = 17.
			long newResult = (0xFFC7 & oldAction) | action;
			ItemServices.Instance.SetLifeCycleTransitionAction(ConnectionManager.Instance.Connection, transitionDef.FromStateId, transitionDef.ToStateId, newResult);
		}

		/// <summary>
		/// Returns the lifecycle transition action for the given definition
		/// </summary>
		public long GetLifeCycleTransitionAction(LifeCycleDefEx transitionDef)
		{
			return ItemServices.Instance.GetLifeCycleTransitionAction(
			  ConnectionManager.Instance.Connection,
			  transitionDef.FromStateId, transitionDef.ToStateId);
		}
		#endregion
	}
}
