/*
 * Carries the action, item revision and property for the PropertyChange event of ItemProperties;
 * only the property is exposed.
 */
using System;

namespace Connectivity.Explorer.Item
{
    internal class PropertyChangeEventArgs : EventArgs
    {
        protected Action m_action;
        protected Connectivity.Services.Item.ItemRevision m_itemRevision;
        protected ItemProperty m_itemProperty;

        /// <summary>
        /// ItemProperties.Add raises Add; its Remove raises no event.
        /// </summary>
        public enum Action
        {
            Add,
            Remove,
            Update
        };

        public PropertyChangeEventArgs(Action action, Connectivity.Services.Item.ItemRevision itemRevision, ItemProperty itemProperty)
        {
            m_action = action;
            m_itemRevision = itemRevision;
            m_itemProperty = itemProperty;
        }

        public ItemProperty ItemProperty
        {
            get { return m_itemProperty; }
        }
    }
}
