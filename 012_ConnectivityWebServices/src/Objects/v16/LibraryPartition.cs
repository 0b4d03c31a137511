using System;
using System.Xml.Serialization;
using System.Collections;
using System.Xml;

namespace Connectivity.Web.Services.Objects.v16
{
    /// <summary>
    /// Wire form of a library partition; the id and display name default to empty strings, not
    /// null.
    /// </summary>
    [XmlType("LibraryPartition")]
    public class LibraryPartition
    {
        #region Fields

        [XmlAttribute(AttributeName = "Id")]
        public string m_id = "";

        [XmlAttribute(AttributeName = "DispName")]
        public string m_dispName = "";

        /// <summary>
        /// Written as an XML attribute, so the associations travel as a single attribute value.
        /// </summary>
        [XmlAttribute(AttributeName = "UpdateAssocArray")]
        public string[] m_updateAssocs;

        #endregion // Fields

        #region Constructors

        //
        // Default Constructor
        //
        public LibraryPartition()
        {
        } // constructor


        //
        // Create from a Core Library Partition object
        //
        public LibraryPartition( Connectivity.Core.Objects.LibraryPartition partition )
        {
            if( null == partition )
            {
                // A null core partition raises a serialization error rather than an
                // ArgumentNullException.
                throw new XmlSerializeException( typeof( Connectivity.Core.Objects.LibraryPartition ) );
            }

            m_id = partition.Id;
            m_dispName = partition.DispName;

            // An empty association list is sent as null so that the attribute is left out.
            if (partition.UpdateAssociations != null && partition.UpdateAssociations.Count > 0)
            {
                m_updateAssocs = (string[])partition.UpdateAssociations.ToArray(typeof(string));
            }
            else
            {
                m_updateAssocs = null;
            }
        } // Constructor


        //
        // Converts a list of core partitions into service partitions
        //
        public static LibraryPartition[] ToArray( ArrayList partitions )
        {
            // Check the passed arguments - return null if no partitions ?
            if( null == partitions || 0 == partitions.Count )
            {
                return null;
            }

            // Allocate the array we return
            LibraryPartition[] retVal = new LibraryPartition[partitions.Count];

            // Convert each of the core objects into the Services object
            for( int i = 0; i < partitions.Count; ++i )
            {
                // Null entries stay null at the same index, so positions keep matching the input
                // list.
                if( null == partitions[i] )
                {
                    retVal[i] = null;
                    continue;
                }

                retVal[i] = new LibraryPartition( ( Connectivity.Core.Objects.LibraryPartition )partitions[i] );
            }

            // We're done, hand back what we collected!
            return retVal;
        } // ToArray()

        #endregion // Constructors

    } // class LibraryPartition
}
