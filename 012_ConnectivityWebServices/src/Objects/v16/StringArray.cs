/*
 * Wraps a string array as a named XML type and converts nested string lists into an array of these
 * wrappers. Each inner list becomes one wrapper.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects.v16
{
    [XmlType("StringArray")]
    public class StringArray
    {
        public StringArray()
        {
        }

        public StringArray(string[] items)
        {
            m_items = items;
        }
 
        private string[] m_items;
        public string this[long index]
        {
            get { return m_items[index]; }
            set { m_items[index] = value; }
        }
        public string[] Items
        {
            get { return m_items; }
            set { m_items = value; }
        }

        #region Conversion methods

        /// <summary>
        /// A null outer list returns null, but an empty one returns an empty array, unlike the
        /// converters that return null for empty input. A null inner list stays null at its index;
        /// for example, [["a"], null] becomes [StringArray{"a"}, null].
        /// </summary>
        public static StringArray[] ToArray(List<List<string>> stringArrays)
        {
            if (stringArrays == null)
                return null;

            var wArrays = new StringArray[stringArrays.Count];
            for (var i = 0; i < stringArrays.Count; ++i)
            {
                if (stringArrays[i] == null)
                    wArrays[i] = null;
                else
                    wArrays[i] = new StringArray(stringArrays[i].ToArray());
            }

            return wArrays;
        }

        #endregion Conversion methods
    }
}
