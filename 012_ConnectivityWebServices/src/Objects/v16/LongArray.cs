/*
 * Wraps a long array so it can travel as a named XML type, with access through Items or an
 * indexer.
 */
using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects.v16
{
    [XmlType("LongArray")]
    public class LongArray
    {
        public LongArray()
        {
        }

        public LongArray(long[] items)
        {
            m_items = items;
        }
 
        private long[] m_items;
        /// <summary>
        /// The index is a long and goes straight to the array. It throws if the array is null,
        /// which is the state after the parameterless constructor, or if the index is out of range.
        /// </summary>
        public long this[long index]
        {
            get { return m_items[index]; }
            set { m_items[index] = value; }
        }
        public long[] Items
        {
            get { return m_items; }
            set { m_items = value; }
        }
    }
}
