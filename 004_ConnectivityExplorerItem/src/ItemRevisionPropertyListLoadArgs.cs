using System;
using System.Collections.Generic;
using Connectivity.Request.Foundation.Currency;

namespace Connectivity.Explorer.Item
{
    /// <summary>
    /// Passed to the listeners of ItemObjectType.ItemRevisionPropertyListLoadListener while the item
    /// property list is loaded; definitions the listeners add join the list.
    /// </summary>
    public class ItemRevisionPropertyListLoadArgs : EventArgs
    {
        private List<PropertyDefinition> m_customProperties = new List<PropertyDefinition>();

        public List<PropertyDefinition> CustomProperties
        {
            get { return m_customProperties; }
            set { m_customProperties = value; }
        }
    }
}
