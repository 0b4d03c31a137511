/*
 * Mirrors the item lifecycle states as pairs of real name and display name for the display-names
 * dialog. The constructor reads the definitions once. SyncToServer compares each edited display
 * name with the name that was read, sends only the changed ones and then refreshes the lifecycle
 * cache.
 */
using System.Collections.Generic;

using Connectivity.Application.VaultBase;
using Connectivity.Services.Item;
using Connectivity.Services.LifeCyclesAndRevisions;

namespace Connectivity.Explorer.Item.Admin
{
    /// <summary>
    /// The display names of the item lifecycle states, as the display-names dialog edits them;
    /// SyncToServer saves the names changed.
    /// </summary>
    public class ItemLifeCycleNamesController
    {
        private List<LifeCycleDefinition> m_definitions;
        private LifeCyclesSchemeNames m_scheme;

        public ItemLifeCycleNamesController()
        {
            // This reads from the server immediately, so an open connection is needed. Each pair
            // uses DefaultName as the real name and Name as the editable display name, in the
            // order of m_definitions.
            m_definitions = ItemServices.Instance.GetLifeCycleDefinitions(ConnectionManager.Instance.Connection);
            List<RealNameDisplayNamePair> states = new List<RealNameDisplayNamePair>();
            foreach (LifeCycleDefinition definition in m_definitions)
            {
                states.Add(new RealNameDisplayNamePair(definition.DefaultName, definition.Name));
            }
            m_scheme = new LifeCyclesSchemeNames(states);
        }

        /// <summary>The item lifecycle's names (the item lifecycle is the only scheme, index 0).</summary>
        public ILifeCyclesSchemeNamesControlled GetScheme(int index)
        {
            return m_scheme;
        }

        public void SyncToServer()
        {
            List<LifeCycleDefinition> changed = new List<LifeCycleDefinition>();
            // States[i] is matched to m_definitions[i] by index, so the states list must keep its
            // length and order. Example: for Work and Released renamed to Work and Approved, one
            // update is sent with Released's Id and DefaultName and the name Approved.
            for (int i = 0; i < m_definitions.Count; i++)
            {
                string displayName = m_scheme.States[i].DisplayName;
                if (displayName != m_definitions[i].Name)
                {
                    changed.Add(new LifeCycleDefinition { Id = m_definitions[i].Id, DefaultName = m_definitions[i].DefaultName, Name = displayName });
                }
            }
            // When nothing changed, there is no server call and no cache refresh.
            if (changed.Count > 0)
            {
                ItemServices.Instance.UpdateLifeCycleDefinitionNames(ConnectionManager.Instance.Connection, changed);
                ItemUI.RefreshLifeCycleCache();
            }
        }

        private class LifeCyclesSchemeNames : ILifeCyclesSchemeNamesControlled
        {
            public LifeCyclesSchemeNames(List<RealNameDisplayNamePair> states)
            {
                States = states;
            }

            public List<RealNameDisplayNamePair> States { get; private set; }
        }
    }
}
