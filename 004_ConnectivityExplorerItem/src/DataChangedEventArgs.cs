/*
 * Event data carrying a DataChangedType and, through the second constructor, a list exposed as
 * AddedItems; both are fixed at construction.
 */
using System;
using System.Collections.Generic;

namespace Connectivity.Explorer.Item
{
    public class DataChangedEventArgs : System.EventArgs
    {
        private DataChangedType m_dataChangedType;
        /// <summary>
        /// Stays null when the one-argument constructor is used, so handlers must check it before
        /// iterating.
        /// </summary>
        List<ItemUIObject> m_addedItems;

        public DataChangedEventArgs(DataChangedType type)
        {
            m_dataChangedType = type;
        }

        public DataChangedEventArgs(DataChangedType type, List<ItemUIObject> addedItems)
        {
            m_dataChangedType = type;
            m_addedItems = addedItems;
        }

        public DataChangedType ChangeType
        {
            get
            {
                return m_dataChangedType;
            }
        }

        public List<ItemUIObject> AddedItems
        {
            get
            {
                return m_addedItems;
            }
        }

        /// <summary>
        /// Values start at 1, so a default-initialized value of 0 matches no named member.
        /// </summary>
        public enum DataChangedType
        {
            SETITEMREV = 1,
            SETCOMPARETO = 2,
            CHANGEQTY = 3,
            ADDITEM = 4,
            DELETEITEM = 5,
            CHANGEITEMNUM = 6,
            CHANGEBOMORDER = 7,
            ADDTOCO = 8
        }
    }
}
