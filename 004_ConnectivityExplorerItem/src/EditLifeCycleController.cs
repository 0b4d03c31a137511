using System;
using System.Collections;
using System.Collections.Generic;
using Connectivity.Common;
using Connectivity.Services.LifeCyclesAndRevisions;
using Connectivity.Application.VaultBase;
using Connectivity.Services.Item;
    
namespace Connectivity.Explorer.Item
{
	/// <summary>
	/// A class to implement the IEditLifeCycleController to resolve the scenario 
	///  that requires to edit the life cycle state for the selected items.
	/// </summary>
	public class EditLifeCycleController : IEditLifeCycleController
	{
        public const string STATUS_RELEASED = "Released";
        public const string STATUS_WORK_IN_PROGRESS = "Work In Progress";
        public const string STATUS_IN_REVIEW = "In Review";
        public const string STATUS_OBSOLETE = "Obsolete";

        // General controlling propertie
        private IList<ILifeCycleControlled> m_selections;

        // LC dictionary, from the life cycle definition name to its states
        private Dictionary<string, List<ILifeCycleState>> m_lifeCycleDefToStateData;

        // Cache exchanged value
        private bool m_bApplyToChildren;
        private ILifeCycleState m_selectedLifecycleState;

        // A map that from status display name to default status ( present on server) name
        private Hashtable m_displayNameToDefaultNameMap;

        // A list of <LifecycleId, targetStatusId> which has bump action
        private List<KeyValuePair<long, long>> m_lifecyclePairWithBumpAction;

        // A mark to indicate whether the revision bump is skipped
        private bool m_skipRevisionBump;

        private ArrayList m_effectivityAppliesIDList = new ArrayList();
        private string m_strLifeCycleName = string.Empty;

        /// <summary>
        /// The id list of all known states
        /// </summary>
        private ArrayList m_validIDList = new ArrayList();
        private Hashtable m_revToStartDateMap = new Hashtable();
        private Hashtable m_revToEndDateMap = new Hashtable();


		// constructor
		#region ----- constructor the controller -----
		/// <summary>
		/// Constructor to construct the Edit LifeCycle controller
		/// </summary>
		/// <param name="selections"></param>
		/// <param name="lifeCycleDefToStateData"></param>
		public EditLifeCycleController(IList<ILifeCycleControlled> selections, Dictionary<string, List<ILifeCycleState>> lifeCycleDefToStateData)
		{
			m_selections = selections;

			m_lifeCycleDefToStateData = lifeCycleDefToStateData;	
    
            foreach (KeyValuePair<string, List<ILifeCycleState>> each in m_lifeCycleDefToStateData)
            {
                List<ILifeCycleState> states = each.Value;

                foreach (ILifeCycleState state in states)
                {
                    // Every state of every definition is collected here, so a state id is valid if
                    // any definition holds it, not only the definition of a given selection.
                    m_validIDList.Add(state.Id);

                    // build for effectivity status list
                    if (state.EffectivityApplies)
                    {
                        m_effectivityAppliesIDList.Add(state.Id);
                    }
                }    
            }

            // The definition name is looked up only for a single selection; with zero or several
            // items LifeCycleName stays the empty string it was given.
            if (GetSelectionsCount() == 1)
            {
                ILifeCycleControlled item = m_selections[0];

                long id = item.LifecycleID;

                // One server call per constructor, only when exactly one item is selected; an item
                // with no state (-1), or an id the service cannot resolve, keeps the empty name.
                ILifeCycleDef ltd = id == -1 ? null : ItemServices.Instance.GetLifeCycleDefById(ConnectionManager.Instance.Connection, id);

                if (ltd != null)
                    m_strLifeCycleName = ltd.DefaultName;
            }

            // Build a map from display name to default name 
            BuildLCDNameMap();

            // Store information that has bump action
            BuildLCBumpStatus();

		}


        /// <summary>
        /// Call the ItemService to retrives the info
        /// </summary>
        private void BuildLCBumpStatus()
        {
            // This makes one transition query for each selection and each known state, e.g. 5
            // items and 12 states give 60 server calls.
            m_lifecyclePairWithBumpAction = new List<KeyValuePair<long,long>>();

            foreach (ILifeCycleControlled item in m_selections)
            {
                foreach(long targetStateId in m_validIDList)
                {
                    long action = ItemServices.Instance.GetLifeCycleTransitionAction(ConnectionManager.Instance.Connection, item.LifecycleID, targetStateId);

                    // Mask of the revision bump actions
                    long mask = 56;

                    // And operation
                    long ret = action & mask;

                    // Any bit set means the transition bumps the revision
                    if (ret !=  0)
                    {
                        // Items sharing a lifecycle add the same pair again, so the list can hold
                        // duplicates; Contains in HasBumpAction is unaffected.
                        m_lifecyclePairWithBumpAction.Add(new KeyValuePair<long,long>(item.LifecycleID, targetStateId));
                    }

                }
                
            }            
        }





        /// <summary>
        /// Bulding the map that from the display name to default name
        /// </summary>
        private void BuildLCDNameMap()
        {
            m_displayNameToDefaultNameMap = new Hashtable();
            
            foreach (KeyValuePair<string, List<ILifeCycleState>> each in m_lifeCycleDefToStateData)
            {
                List<ILifeCycleState> states = each.Value;

                foreach (ILifeCycleState state in states)
                {
                    // When two states share a display name, the first one met keeps its default
                    // name and later ones are ignored.
                    if (!m_displayNameToDefaultNameMap.Contains(state.Name))
                    {
                        m_displayNameToDefaultNameMap.Add(state.Name, state.DefaultName);
                    }
                }
            }
        }


        /// <summary>
        /// To find out the default name of a state from its display name
        /// </summary>
        /// <param name="dispName"></param>
        /// <returns></returns>
        public string DefaultLifeCycleNameOfDispName(string dispName)
        {
            // May return Null
            return m_displayNameToDefaultNameMap[dispName] as string;
        }
        #endregion




		#region ----- functions -----
        /// <summary>
        /// Gets the number of items selected by the user.
        /// </summary>
        /// <returns>The item count.</returns>
        public int GetSelectionsCount()
        {
            if (m_selections == null)
            {
                return 0;
            }

            return m_selections.Count;
        }



		/// <summary>
		/// The title gets the item name only when exactly one item is selected and that name is not
		/// empty.
		/// </summary>
		public string GetTitle()
		{
			string title = Resource.IDS_SELECT_LIFECYCLE;

			if (GetSelectionsCount() == 1)
			{
				string name = m_selections[0].Name;

				if (!StringUtils.IsNullOrEmpty(name))
				{
					title += " - " + name;
				}
			}

			return title;
		}


        /// <summary>
        /// Returns the life cycle name. May return the Life Cycle Name when 1 item is selected, or an empty string when more than 1
        /// </summary>
        public string LifeCycleName
        {
            get
            {
                return m_strLifeCycleName;
            }
        }


		/// <summary>
		/// Returns the pairs of life cycle definition name and its states
		/// </summary>
		/// <returns></returns>
		public Dictionary<string, List<ILifeCycleState>> GetLifeCycleSchemeNameStatesPairs()
		{
			return  m_lifeCycleDefToStateData;
		}


		/// <summary>
		/// Check a given id with ids from the selections, see whether it's valid or not
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		public bool IsValidLifeCycleId(long id)
		{
			return m_validIDList.Contains(id); 
		}



        /// <summary>
		/// Check a given id of lifecyle with ids from the selections, see whether effectivity applied or not
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
        public bool DoesEffectivityApplyToLifeCycleId(long id)
		{
			if (m_effectivityAppliesIDList.Contains(id))
            {
                return true;
            }

            return false; 
		}




        /// <summary>
        /// Check whether any of the selections is controlled by a change order
        /// </summary>
        /// <returns></returns>
        public bool IsAnySelectionControlledByChangeOrder()
        {
        	if (GetSelectionsCount() > 0)
            {
                foreach (ILifeCycleControlled item in m_selections)
                {
                    if (item.ControlledByChangeOrder)
                    {
                        return true;
                    }
                }        
            }

            return false;
        }


        
		/// <summary>
		/// The selected life cycle state; only a state with a valid id is accepted
		/// </summary>
		public ILifeCycleState SelectedLifeCycleState
		{
			get { 
                return m_selectedLifecycleState; 
            }
			set 
            { 
                // Check ID
                if (value != null && m_validIDList.Contains(value.Id))
                {
                    m_selectedLifecycleState = value;
                }  
            }
		}


		/// <summary>
		/// Whether the change applies to the children too
		/// </summary>
		public bool ApplyToChildren
		{
            get
            {
                return m_bApplyToChildren;
            }

            set
            {
                m_bApplyToChildren = value;
            }
		}

        /// <summary>
        /// Returns <see langword="true"/> which at least one selection has a bump action, which means setting life cycle state will cause revision bump.
        /// </summary>			
        public bool HasBumpAction(long targetStateId)
        {
            // If no paired with his taget, Nothing will be bumpped
            foreach (ILifeCycleControlled item  in m_selections)
            {
                long lcId = item.LifecycleID;

                // KeyValuePair compares by both members, so this matches only the exact lifecycle
                // and target state pair.
                if (m_lifecyclePairWithBumpAction.Contains(new KeyValuePair<long, long>(lcId, targetStateId)))
                {
                    return true;
                }
            }

            return false;
        }




        /// <summary>
        /// Exposes a mark whether the revision bump is skipped
        /// </summary>
        public bool SkipRevisionBump
        {
            get
            {
                return m_skipRevisionBump;
            }

            set
            {
                m_skipRevisionBump = value;
            }
        }

        #endregion

    }
}
