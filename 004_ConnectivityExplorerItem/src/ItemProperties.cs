/*
 * Holds the property values of one item iteration in memory and tracks whether they changed.
 * _ItemProperties maps each property definition to an ItemProperty and carries the iteration ID, a
 * dirty flag and a list of removed keys. ItemProperties wraps it with a list of selected
 * definitions that sets which properties are listed and in what order. Removing a property only
 * flags it as deleted, so lookups and lists skip it, and a later Add of the same definition
 * replaces the flagged entry with a fresh one. Setting a value, adding or removing sets the shared
 * dirty flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.Runtime.Remoting.Metadata.W3cXsd2001;
using Connectivity.Request.Foundation.Currency;
using Autodesk.Connectivity.WebServices;
using Connectivity.Application.VaultBase;
using Connectivity.Services.Item;
using System.ComponentModel;

namespace Connectivity.Explorer.Item
{
    public class ItemProperty
    {
        /// <summary>
        /// Shared by all instances: each constructor takes the current value and then increments
        /// it, so IDs start at 0 and are unique within the process.
        /// </summary>
        protected static long sm_nextId;
        protected long m_id;
        protected _ItemProperties m_ip;
        protected PropertyDefinition m_pd;
        protected PropertyItem m_pi;
        protected bool m_deleted = false;

        public ItemProperty(_ItemProperties owner, PropertyDefinition pd, PropertyItem pi)
        {
            m_id = sm_nextId++;
            m_ip = owner;
            m_pd = pd;
            m_pi = pi;
        }

        public long ID
        {
            get { return m_id; }
        }

        public String Name
        {
            get 
            {
                String systemName = m_pd.SystemName;

                if (systemName != null)
                {
                    // Splits into at most three parts and keeps the first, so a SystemName of
                    // "A!B!C!D" gives "A"; without a SystemName the DisplayName is used.
                    String[] systemNameParts = systemName.Split(new char[] { '!' }, 3);
                    if (systemNameParts.Length > 0)
                        return systemNameParts[0];
                    else
                        return null;
                }
                else
                    return m_pd.DisplayName;
            }
        }

        public PropertyDefinition.EDataType Type
        {
            get { return m_pd.DataType; }
        }

        public object Value
        {
            get { return m_pi.Value; }
            set 
            {
                // Writes through to the PropertyItem that list methods hand out, and marks the
                // owning collection dirty; no PropertyChange event is raised.
                m_pi.Value = value; 
                m_ip.Dirty = true;
            }
        }

        internal PropertyDefinition PropertyDefinition
        {
            get { return m_pd; }
        }

        internal PropertyItem PropertyItem
        {
            get { return m_pi; }
        }

        /// <summary>
        /// Soft-delete flag: a deleted entry stays in the dictionary but Get and the list methods
        /// skip it.
        /// </summary>
        internal bool Deleted
        {
            get { return m_deleted; }
            set { m_deleted = value; }
        }
    }

    public class ItemProperties
    {
        private _ItemProperties m_itemProperties; 
        private List<PropertyDefinition> m_selectedPropertyDefs;
        private IEnumerator<PropertyDefinition> m_selectedPropertyDefEnumerator;

        /// <summary>
        /// Raised only by Add.
        /// </summary>
        internal event OnPropertyChangeEventHandler PropertyChange;

        public List<PropertyDefinition> SelectedDefs
        {
            get { return m_selectedPropertyDefs; }
        }

        internal void OnPropertyChanged(PropertyChangeEventArgs args)
        {
            if (PropertyChange != null)
                PropertyChange(this, args);
        }

        public ItemProperties(_ItemProperties itemProperties, List<PropertyDefinition> selectedPropertyDefs)
        {
            m_itemProperties = itemProperties;
            // The list is kept by reference, so Add appends to the caller's list.
            m_selectedPropertyDefs = selectedPropertyDefs;
            m_selectedPropertyDefEnumerator = selectedPropertyDefs.GetEnumerator();
        }

        public void ClearItemProperties()
        {
            // Empties the dictionary directly, without touching the dirty flag or the removed-key
            // list.
            m_itemProperties.Clear();
        }

        public bool Dirty
        {
            set { m_itemProperties.Dirty = value; }
            get { return m_itemProperties.Dirty; }
        }

        public void Add(PropertyDefinition propDef, System.Object value)
        {
            // An entry flagged as deleted is taken out so a fresh one is built below; a live entry
            // is left as is, its value is not updated and no event is raised.
            if (m_itemProperties.ContainsKey(propDef))
            {
                ItemProperty ip = m_itemProperties[propDef];
                if (ip.Deleted)
                    m_itemProperties.Remove(propDef);
            }

            if (!m_itemProperties.ContainsKey(propDef))
            {
                bool found = false;
                // Matches by Id, so a definition is appended to the selected list only when no
                // selected definition has the same Id; this makes the new property show up in the
                // lists.
                foreach (PropertyDefinition pd in m_selectedPropertyDefs)
                {
                    if (pd.Id == propDef.Id)
                    {
                        found = true;
                        break;
                    }
                }
                if (!found)
                    m_selectedPropertyDefs.Add(propDef);

                PropertyItem item = new PropertyItem(m_itemProperties.ItemIterationID, propDef, value);
                ItemProperty ip = new ItemProperty(m_itemProperties, propDef, item);
                // Goes through the _ItemProperties Add, which also takes the key off the
                // removed-key list.
                m_itemProperties.Add(propDef, ip);
                m_itemProperties.Dirty = true;

                OnPropertyChanged(new PropertyChangeEventArgs(PropertyChangeEventArgs.Action.Add,null,ip));
            }
        }

        public void Remove(ItemProperty itemProperty)
        {
            Remove(itemProperty.PropertyDefinition);
        }

        /// <summary>
        /// Only flags the entry: it stays in the dictionary and the selected list, is not recorded
        /// as removed, and no event is raised; an unknown definition does nothing.
        /// </summary>
        public void Remove(PropertyDefinition propDef)
        {
            if (m_itemProperties.ContainsKey(propDef))
            {
                ItemProperty ip = m_itemProperties[propDef];
                ip.Deleted = true;
                m_itemProperties.Dirty = true;
            }
        }

        public ItemProperty Get(PropertyDefinition propDef)
        {
            // Exact key lookup, unlike the list methods, which match by name.
            if (m_itemProperties.ContainsKey(propDef))
            {
                ItemProperty ip = m_itemProperties[propDef];
                if (!ip.Deleted)
                    return m_itemProperties[propDef];
            }

            return null;
        }

        public List<ItemProperty> GetPropertyList()
        {
            List<ItemProperty> ips = new List<ItemProperty>(m_selectedPropertyDefs.Count);
            // Follows the order of the selected definitions and finds stored entries by SystemName
            // or DisplayName through Includes and ValueAt, not by key identity; selected
            // definitions without a live entry are skipped.
            foreach (PropertyDefinition pd in m_selectedPropertyDefs)
                if (m_itemProperties.Includes(pd))
                    if (m_itemProperties.ValueAt(pd) != null)
                    {
                        ItemProperty ip = m_itemProperties.ValueAt(pd);
                        if (!ip.Deleted)
                            ips.Add(m_itemProperties.ValueAt(pd));
                    }

            return ips;
        }

        public List<PropertyItem> GetPropertyItemList()
        {
            List<PropertyItem> ps = new List<PropertyItem>(m_selectedPropertyDefs.Count);
            // Same walk and matching as GetPropertyList, but returns the underlying PropertyItems.
            foreach (var pd in m_selectedPropertyDefs)
                if (m_itemProperties.Includes(pd))
                    if (m_itemProperties.ValueAt(pd) != null)
                    {
                        ItemProperty ip = m_itemProperties.ValueAt(pd);
                        if (!ip.Deleted)
                            ps.Add(m_itemProperties.ValueAt(pd).PropertyItem);
                    }

            return ps;
        }

        /// <summary>
        /// Keyed by SystemName, or DisplayName when there is no SystemName; two selected definitions
        /// with the same key leave only the last one.
        /// </summary>
        public Dictionary<String, PropertyItem> GetPropertyItemDictionary()
        {
            Dictionary<String, PropertyItem> ps = new Dictionary<String, PropertyItem>(m_selectedPropertyDefs.Count);
            foreach (var pd in m_selectedPropertyDefs)
                if (m_itemProperties.Includes(pd))
                    if (m_itemProperties.ValueAt(pd) != null)
                    {
                        ItemProperty ip = m_itemProperties.ValueAt(pd);
                        if (!ip.Deleted)
                            ps[pd.SystemName ?? pd.DisplayName] = m_itemProperties.ValueAt(pd).PropertyItem;
                    }

            return ps;
        }

    }

    /// <summary>
    /// Remove and Add hide the base methods with new, so they run only through a _ItemProperties
    /// reference; calls through Dictionary or IDictionary reach the base methods and skip the
    /// removed-key list.
    /// </summary>
    public class _ItemProperties : Dictionary<PropertyDefinition, ItemProperty>
    {
        private bool m_dirty;
        private long m_itemIterationId;
        /// <summary>
        /// Keys taken out with Remove and not added back since; read by IsRemoved.
        /// </summary>
        private List<PropertyDefinition> m_removedDefs = new List<PropertyDefinition>();

        public _ItemProperties(long iterationID)
        {
            m_itemIterationId = iterationID;
        }

        public long ItemIterationID
        {
            get { return m_itemIterationId; }
        }

        public new bool Remove(PropertyDefinition key)
        {
            bool removed = false;
            if (ContainsKey(key))
            {
                // Recorded only when the key was present.
                removed = base.Remove(key);
                m_removedDefs.Add(key);
            }
            return removed;
        }

        public new void Add(PropertyDefinition key, ItemProperty value)
        {
            // Dictionary.Add throws ArgumentException for a key already present, before the
            // removed list is updated.
            base.Add(key, value);
            m_removedDefs.Remove(key);
        }

        public bool IsRemoved(PropertyDefinition key)
        {
            return m_removedDefs.Contains(key);
        }

        public bool Dirty
        {
            set { m_dirty = value; }
            get { return m_dirty; }
        }

        public bool Includes(PropertyDefinition pd)
        {
            if (pd == null)
                return false;

            // Linear scan. When both definitions have a SystemName, only SystemName is compared,
            // with no fall back to DisplayName: keys with SystemName "A" and "B" do not match even
            // with equal DisplayNames.
            foreach (PropertyDefinition key in Keys)
                if (pd.SystemName != null && key.SystemName != null)
                {
                    if (key.SystemName.Equals(pd.SystemName))
                        return true;
                }
                else if (key.DisplayName != null && pd.DisplayName != null && key.DisplayName.Equals(pd.DisplayName))
                    return true;

            return false;
        }

        public ItemProperty ValueAt(PropertyDefinition pd)
        {
            if (pd == null)
                return null;

            // Same matching as Includes, returning the first matching entry in dictionary order,
            // including entries flagged as deleted, so callers check Deleted.
            foreach (PropertyDefinition key in Keys)
                if (pd.SystemName != null && key.SystemName != null)
                {
                    if (key.SystemName.Equals(pd.SystemName))
                        return this[key];
                }
                else if (key.DisplayName != null && pd.DisplayName != null && key.DisplayName.Equals(pd.DisplayName))
                    return this[key];

            return null;
        }
    }
}
