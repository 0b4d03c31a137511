/*
 * Defines small immutable event-argument carriers for the item views: which view to activate, a
 * single BOM selection, a changed BOM selection list, difference-navigation counts and a
 * difference state. Each one stores its constructor argument and exposes it through a read-only
 * property, with no validation.
 */
using System;
using System.Collections.Generic;


namespace Connectivity.Explorer.Item
{
    public class ViewSelectionEventArgs : EventArgs
    {
        // types of views to activate.
        public enum ViewSelectType
        {
            /// <summary>
            /// The values are set explicitly, with TreeView 1 and ListView 2, so any code that
            /// stores or compares the numbers stays stable if the members are reordered.
            /// </summary>
            ListView = 2,
            TreeView = 1
        }

        private ViewSelectType m_activeViewType;
        public ViewSelectionEventArgs(ViewSelectType viewType)
        {
            m_activeViewType = viewType;
        }

        public ViewSelectType ViewSelectionType
        {
            get { return m_activeViewType; }
        }
    }

    public class BomSelectionEventArgs : EventArgs
    {
      BomSelectionContext m_context;
        public BomSelectionEventArgs(BomSelectionContext context)
        {
          m_context = context;
        }

        public BomSelectionContext Context
        {
            get { return m_context; }
        }
    }

    public class BomSelectionChangedEventArgs : EventArgs
    {
      List<BomSelectionContext> m_selection;
        /// <summary>
        /// Keeps the caller's list itself rather than a copy, so later changes to that list show
        /// through Selection.
        /// </summary>
        public BomSelectionChangedEventArgs(List<BomSelectionContext> selection)
        {
            m_selection = selection;
        }

        public List<BomSelectionContext> Selection
        {
            get { return m_selection; }
        }
    }

    public class BomNavigationSetupArgs : EventArgs
    {
        private int m_numDiffs;
        private int m_currDiff;

        /// <summary>
        /// Both counts are stored as given, with no range check between the current difference and
        /// the total.
        /// </summary>
        public BomNavigationSetupArgs(int numDiffs, int currDiff)
        {
            m_numDiffs = numDiffs;
            m_currDiff = currDiff;
        }

        public int NumDiffs
        {
            get { return m_numDiffs; }
        }
        public int CurrDiff
        {
            get { return m_currDiff; }
        }

    }

    public class BomNavigationMessageArgs : EventArgs
    {
        /// <summary>
        /// Diff state of the item UI object that the navigation message reports.
        /// </summary>
        private ItemUIObject.ItemUIDiffStates m_state;

        public BomNavigationMessageArgs(ItemUIObject.ItemUIDiffStates state)
        {
            m_state = state;
        }

        public ItemUIObject.ItemUIDiffStates State
        {
            get { return m_state; }
        }

    }

}
