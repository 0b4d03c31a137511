/*
 * Event data carrying which item tab was selected; the value is fixed at construction and can only
 * be read.
 */
using System;

namespace Connectivity.Explorer.Item
{
    public class TabSelectionEventArgs : EventArgs
    {
        public enum TabSelectType
        {
            /// <summary>
            /// Numbering starts at 1, so the following members are 2 to 6 and no member has the
            /// value 0.
            /// </summary>
            GENERAL = 1,
            REVHISTORY,
            BOMCTRL,
            WHEREUSED,
            CHANGEORDER,
            VIEW
        }

        private TabSelectType m_activeTabType;

        public TabSelectionEventArgs(TabSelectType tabType)
        {
            this.m_activeTabType = tabType;
        }

        public TabSelectType TabSelectionType
        {
            get
            {
                return this.m_activeTabType;
            }
        }
    }
}
