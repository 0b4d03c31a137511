using System;
using System.Collections;
using System.Xml.Serialization;


namespace Connectivity.Web.Services.Objects.v18
{
	/// <summary>
	/// Serializable storage object representing a knowledge library
	/// </summary>
    [XmlType("KnowledgeLibrary")]
    public class KnowledgeLibrary
	{
		/// <summary>
		/// Get/Set Id.
		/// </summary>
		[XmlAttribute(AttributeName="Id")]
		public Int64 m_id;

		/// <summary>
		/// Get/Set Name.
		/// </summary>
		[XmlAttribute(AttributeName="Name")]
		public String m_name;

		/// <summary>
		/// Get/Set CreateUserId.
		/// </summary>
		[XmlAttribute(AttributeName="CreateUserId")]
		public Int64 m_createUser;

        /// <summary>
        /// get/set GUID
        /// </summary>
        [XmlAttribute(AttributeName = "LibraryGuid")]
        public Guid m_libguid = Guid.Empty;

        /// <summary>
        /// Get/set PartitionId
        /// </summary>
        [XmlAttribute(AttributeName = "PartitionId")]
        public string m_partitionId = String.Empty;

		/// <summary>
		/// Get/Set CreateDate.
		/// </summary>
		[XmlAttribute(AttributeName="CreateDate")]
		public DateTime m_createDate = DateTime.Now;

        /// <summary>
        /// Constructor
        /// </summary>
        public KnowledgeLibrary()
        {			
		}

        /// <summary>
        /// Constructor
        /// </summary>
        public KnowledgeLibrary(Connectivity.Core.Objects.KnowledgeLibrary library)
        {
			// A null source is rejected with an exception rather than producing an empty library,
			// so callers that may hold nulls must filter them first, as ToArray does.
			if (library == null)
			{
                throw new XmlSerializeException(typeof(Connectivity.Core.Objects.KnowledgeLibrary));
			}

			m_id = library.Id;
			// The client-facing Name is taken from the server's DatabaseName, not from a display
			// name.
			m_name = library.DatabaseName;
			// Copying the server date replaces the DateTime.Now default, which only applies to
			// objects built by the parameterless constructor during deserialization.
			m_createDate = library.CreateDate;
			m_createUser = library.CreateUser;
            m_libguid = library.LibraryGuid;
            m_partitionId = library.PartitionId;
		}

        /// <summary>
        /// Convert an array of server-side knowledge libraries to client-side 
        /// knowledge libraries.
        /// </summary>
        static public KnowledgeLibrary [] ToArray(ArrayList knowledgeLibraries)
        {
            // Both a null and an empty list yield null rather than a zero-length array, so callers
            // must check for null before iterating.
            if (knowledgeLibraries == null || knowledgeLibraries.Count == 0)
            {
                return null ;
            }

            KnowledgeLibrary [] serializableKnowledgeLibraries;

            serializableKnowledgeLibraries = new KnowledgeLibrary[knowledgeLibraries.Count];

            for (int i=0; i<knowledgeLibraries.Count; i++)
            {
                // Null entries are kept as null at the same index, so the result stays
                // position-aligned with the input and never throws for them.
                if (knowledgeLibraries[i] == null)
                {
					serializableKnowledgeLibraries[i] = null;
                }
                else
                {
                    serializableKnowledgeLibraries[i] = new KnowledgeLibrary((Connectivity.Core.Objects.KnowledgeLibrary) knowledgeLibraries[i]);
                }
            }

            return serializableKnowledgeLibraries;
        }
    }
}
