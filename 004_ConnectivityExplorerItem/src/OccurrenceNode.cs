/*
 * Holds one node of a tree of occurrences: a master ID, a detail ID and a position, plus child
 * nodes keyed by a long.
 */
using System.Collections.Generic;

namespace Connectivity.Explorer.Item
{
    public class OccurrenceNode
    {
        public OccurrenceNode()
        {
        }

        #region properties
        public long ItemMasterID
        {
            get{return m_masterId;}
            set { m_masterId = value; }
        }

        public string DetailId
        {
            get { return m_detailId; }
            set { m_detailId = value; }
        }

        public long Position
        {
            get { return m_position; }
            set { m_position = value; }
        }

        /// <summary>
        /// Null until assigned, so code adding children must create the dictionary first.
        /// </summary>
        public Dictionary<long, OccurrenceNode> ChildrenOccurrence
        {
            get { return m_children; }
            set { m_children = value; }
        }

        #endregion properties
        #region Variable
        private Dictionary<long, OccurrenceNode> m_children;
        private string m_detailId = null;
        /// <summary>
        /// Numeric fields start at -1 and the detail ID at null until set.
        /// </summary>
        private long m_masterId = -1;
        private long m_position = -1;
        #endregion Variable
    }
}
