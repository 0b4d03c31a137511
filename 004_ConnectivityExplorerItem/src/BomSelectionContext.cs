/*
 * Plain holder for a selection in a BOM: the root, the selection's parent and the selected item
 * revision, plus an index and a quantity. Each property reads or writes its field directly, with
 * no validation or change notification.
 */
using Connectivity.Services.Item;

namespace Connectivity.Explorer.Item
{
    public class BomSelectionContext
    {
        private ItemRevision m_rootItemRev;
        private ItemRevision m_parentItemRev;
        private ItemRevision m_selectedItemRev;
        /// <summary>
        /// Like m_selectedItemQty, this is zero until set, so an unset index looks the same as
        /// index 0.
        /// </summary>
        private int m_selectedItemRevchildIndex;
        private double m_selectedItemQty;

        public BomSelectionContext()
        {
        }

        public ItemRevision Root
        {
            get
            {
                return m_rootItemRev;
            }
            set
            {
                m_rootItemRev = value;
            }
        }

        public ItemRevision SelectionParent
        {
            get
            {
                return m_parentItemRev;
            }
            set
            {
                m_parentItemRev = value;
            }
        }

        public ItemRevision Selection
        {
            get
            {
                return m_selectedItemRev;
            }
            set
            {
                m_selectedItemRev = value;
            }
        }

        public int SelectionIndex
        {
            get
            {
                return m_selectedItemRevchildIndex;
            }
            set
            {
                m_selectedItemRevchildIndex = value;
            }
        }

        public double SelectedItemQty
        {
            get { return m_selectedItemQty; }
            set { m_selectedItemQty = value; }
        }
    }
}
