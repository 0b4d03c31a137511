/*
 * Carries knowledge library records from the core KnowledgeLibrary to an XML-serializable form
 * with id, name, creator, library GUID, partition id and creation date. The converting constructor
 * rejects null. ToArray maps an ArrayList of core libraries to web objects and preserves null
 * entries as null slots.
 */
using System;
using System.Xml.Serialization;

using Connectivity.Core.Extensions;
using Connectivity.Core.Exceptions;

namespace Connectivity.Web.Services.Objects.v16
{
    [XmlType(TypeName = "KnowledgeLibrary")]
    public class KnowledgeLibrary
    {
        [XmlAttribute(AttributeName = "Id")]
        public long m_id;

        [XmlAttribute(AttributeName = "Name")]
        public string m_name;

        [XmlAttribute(AttributeName = "CreateUserId")]
        public long m_createUser;

        /// <summary>
        /// Guid.Empty and the empty partition id are only defaults; the converting constructor
        /// replaces both.
        /// </summary>
        [XmlAttribute(AttributeName = "LibraryGuid")]
        public System.Guid m_libguid = Guid.Empty;

        [XmlAttribute(AttributeName = "PartitionId")]
        public string m_partitionId = "";

        /// <summary>
        /// The initializer runs for every instance, so a deserialized or default-built object gets
        /// the current local time unless CreateDate is supplied. The converting constructor
        /// overwrites it.
        /// </summary>
        [XmlAttribute(AttributeName = "CreateDate")]
        public DateTime m_createDate = DateTime.Now;


        #region Construction etc
        public KnowledgeLibrary()
        {
        }

        public KnowledgeLibrary(Connectivity.Core.Objects.KnowledgeLibrary library)
        {
            if (library == null)
                throw new XmlSerializeException(typeof(Connectivity.Core.Objects.KnowledgeLibrary));

            this.m_id = library.Id;
            // The serialized "Name" attribute is taken from the core object's DatabaseName.
            this.m_name = library.DatabaseName;
            this.m_createDate = library.CreateDate;
            this.m_createUser = library.CreateUser;
            this.m_libguid = library.LibraryGuid;
            this.m_partitionId = library.PartitionId;
        }
        #endregion // Construction etc

        /// <summary>
        /// Utility to convert from a list of core objects to an array of web objects.
        /// </summary>
        /// <param name="knowledgeLibraries"></param>
        /// <returns></returns>
        public static KnowledgeLibrary[] ToArray(System.Collections.ArrayList knowledgeLibraries)
        {
            // Null or empty input yields null rather than an empty array.
            if (knowledgeLibraries == null || knowledgeLibraries.Count == 0)
                return null;

            KnowledgeLibrary[] libraries = new KnowledgeLibrary[knowledgeLibraries.Count];
            for (int i = 0; i < knowledgeLibraries.Count; i++)
            {
                // Null entries stay null at the same index instead of raising the constructor's
                // XmlSerializeException. Each non-null entry must be a core KnowledgeLibrary, or
                // the cast throws InvalidCastException.
                if (knowledgeLibraries[i] == null)
                    libraries[i] = null;
                else
                    libraries[i] = new KnowledgeLibrary((Connectivity.Core.Objects.KnowledgeLibrary)knowledgeLibraries[i]);
            }

            return libraries;
        }

    }
}
