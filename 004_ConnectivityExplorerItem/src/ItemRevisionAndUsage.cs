/*
 * Holds one node of a bill-of-materials tree: an item revision together with its usage quantity,
 * BOM order, static flag and reference designator id, plus a list of child nodes. The revision and
 * the reference designator id are fixed at construction. Usage, order, the static flag and the
 * children can be changed afterwards through their setters.
 */
using System.Collections.Generic;
using Connectivity.Services.Item;

namespace Connectivity.Explorer.Item
{
    public class ItemRevisionAndUsage
    {

        protected ItemRevision m_itemRevision;
        protected double  m_usage;
        protected int m_bomOrder;
        protected bool m_isStatic;
        protected long m_refDesId;
        /// <summary>
        /// Starts as an empty list, so a leaf has no children rather than null; the Children setter
        /// can still replace it with any list, including null.
        /// </summary>
        protected List<ItemRevisionAndUsage> m_children = new List<ItemRevisionAndUsage>();

        public ItemRevisionAndUsage(ItemRevision itemRevision, double usage, int bomOrder, bool isStatic, long refDesId)
        {
            m_itemRevision = itemRevision;
            m_usage = usage;
            m_bomOrder = bomOrder;
            m_isStatic = isStatic;
            m_refDesId = refDesId;
        }

        public ItemRevision ItemRevision
        {
            get
            {
                return m_itemRevision;
            }
        }

        public double Usage
        {
            get
            {
                return m_usage;
            }
            set
            {
                m_usage = value;
            }
        }

        public List<ItemRevisionAndUsage> Children
        {
            get
            {
                return m_children;
            }
            set
            {
                m_children = value;
            }
        }

        public int BOMOrder
        {
            get
            {
                return m_bomOrder;
            }
            set
            {
                m_bomOrder = value;
            }
        }

        public bool IsStatic
        {
            get
            {
                return m_isStatic;
            }
            set
            {
                m_isStatic = value;
            }
        }

        public long RefDesId
        {
            get
            {
                return m_refDesId;
            }
        }
    }
}
