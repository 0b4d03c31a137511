/*
 * Converts server-side library partitions into XML-serializable objects carrying an id, a display
 * name and a list of update associations, all written as attributes. ToArray walks a non-generic
 * list and runs each element through the converting constructor. Null slots stay null in the
 * result, and a null or empty list yields null rather than an empty array.
 */
using System.Xml;
using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects.v17
{
    #region Library 

    [XmlType("LibraryPartition")]
    public class LibraryPartition
    {
        [XmlAttribute(AttributeName = "Id")]
        public string m_id = "";
        [XmlAttribute(AttributeName = "DispName")]
        public string m_dispName = "";
        /// <summary>
        /// Stays null, not a zero-length array, when the server partition has no update
        /// associations.
        /// </summary>
        [XmlAttribute(AttributeName = "UpdateAssocArray")]
        public string[] m_updateAssocs = null;

        /// <summary>
        /// Each non-null element must be a server LibraryPartition or the cast throws. Example:
        /// three items with the middle one null give a three-slot array with index 1 null.
        /// </summary>
        public static LibraryPartition[] ToArray(System.Collections.ArrayList partitions)
        {
            if (partitions == null || partitions.Count == 0)
            {
                return null;
            }

            LibraryPartition[] reArray = new LibraryPartition[partitions.Count];
            for (int i = 0; i < partitions.Count; i++)
            {
                if (partitions[i] != null)
                {
                    reArray[i] = new LibraryPartition((Core.Objects.LibraryPartition)partitions[i]);
                }
                else
                {
                    reArray[i] = null;
                }
            }
            return reArray;
        }

        public LibraryPartition()
        {
        }

        /// <summary>
        /// A null partition throws XmlSerializeException instead of producing an object with the
        /// empty-string defaults.
        /// </summary>
        public LibraryPartition(Connectivity.Core.Objects.LibraryPartition partition)
        {
            if (partition == null)
                throw new XmlSerializeException(typeof(Connectivity.Core.Objects.LibraryPartition));
            m_id = partition.Id;
            m_dispName = partition.DispName;

            // ArrayList.ToArray(typeof(string)) needs every association to be a string or it
            // throws InvalidCastException. A null or empty list maps to null.
            if (partition.UpdateAssociations != null && partition.UpdateAssociations.Count > 0)
            {
                m_updateAssocs = (string[])partition.UpdateAssociations.ToArray(typeof(string));
            }
            else
            {
                m_updateAssocs = null;
            }
        }
    }

    #endregion
}
