/*
 * Defines the XML shapes this web service layer sends and receives, most of them built by copying
 * fields from a matching Core.Objects type. The typical flow is that a service fetches core
 * objects, then either passes each one to a copying constructor or passes a whole list to a static
 * ToArray helper, which returns null instead of an empty array when there is nothing to convert.
 * Copying constructors that check their argument throw XmlSerializeException on null. The
 * parameterless constructors let XmlSerializer create instances when it reads incoming XML. Acr,
 * AcrOperations and AcrOperation nest into one request, and Acr can flatten its first operation
 * into a URL query string.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Collections;

using Connectivity.Core.Objects;
using Connectivity.Core.Exceptions;

namespace Connectivity.Web.Services.Objects.v17
{
    //////////////////////////////////////////////////
    // Define a Permission object that the web service shall use:
    [XmlType("Permission")]
    public class Permission
    {
        [XmlElement(ElementName = "Id")]
        public long m_id;
        [XmlElement(ElementName = "Description")]
        public string m_description;
        /////////////////////////////////////////////
        public Permission()
        {

        }
        /// <summary>
        /// Copies only the id and description; a null argument throws before any field is set.
        /// </summary>
        public Permission(Core.Objects.Permission permission)
        {
            if (permission == null) throw new XmlSerializeException(typeof(Core.Objects.Permission));
            m_id = permission.Id;
            m_description = permission.Description;
        }

        //
        // Methods
        //
        public static Permission[] ToArray(ArrayList permissions)
        {
            // An empty list yields null, not a zero-length array, so callers and clients must
            // treat null as "no permissions".
            if (permissions.Count == 0) return null;

            Permission[] webPermissions = new Permission[permissions.Count];
            for (int i = 0; i < permissions.Count; i++)
            {
                // Each element is cast to the core Permission type, so an element of any other
                // type throws InvalidCastException, and a null element throws
                // XmlSerializeException from the constructor.
                webPermissions[i] = new Permission((Core.Objects.Permission)permissions[i]);
            }

            return webPermissions;
        }
    }
    [XmlType("ADM")]
    public class Acr
    {
        [XmlElement(ElementName = "Server")]
        public string m_server;
        [XmlElement(ElementName = "Vault")]
        public string m_vault;
        [XmlElement(ElementName = "Operations")]
        public AcrOperations m_operations;

        public Acr()
        {
        }

        /// <summary>
        /// Wraps a single operation built from the object type, id and command inside a new
        /// AcrOperations.
        /// </summary>
        public Acr(string server, string vault, string objectType, string objectId, string command)
        {
            m_server = server;
            m_vault = vault;
            m_operations = new AcrOperations(objectType, objectId, command);
        }

        /// <summary>
        /// Same as the five-argument form but leaves the command null, so GetQueryString then adds
        /// no Command parameter.
        /// </summary>
        public Acr(string server, string vault, string objectType, string objectId)
        {
            m_server = server;
            m_vault = vault;
            m_operations = new AcrOperations(objectType, objectId);
        }

        /// <summary>
        /// Builds the query from the vault and the first operation only; any later operations are
        /// ignored, and m_operations must hold at least one entry or the indexer throws.
        /// </summary>
        public string GetQueryString()
        {
            string queryString;
            AcrOperation operation = m_operations.m_operations[0];

            // Each value is percent-escaped, so a vault "My Vault" with object id "12" and type
            // "File" gives "Vault=My%20Vault&ObjectID=12&ObjectType=File".
            queryString = "Vault=" + Uri.EscapeDataString(m_vault);
            queryString += "&ObjectID=" + Uri.EscapeDataString(operation.m_objectId);
            queryString += "&ObjectType=" + Uri.EscapeDataString(operation.m_objectType);

            // Command is optional; it is appended as "&Command=..." only when set.
            if (operation.m_command != null)
            {
                queryString += "&Command=" + Uri.EscapeDataString(operation.m_command);
            }

            return queryString;
        }

    }

    [XmlType("Operations")]
    public class AcrOperations
    {
        [XmlElement(ElementName = "Operation")]
        public AcrOperation[] m_operations;

        public AcrOperations()
        {
        }

        /// <summary>
        /// Both constructors always produce exactly one operation, which is what GetQueryString
        /// reads.
        /// </summary>
        public AcrOperations(string objectType, string objectId, string command)
        {
            m_operations = new AcrOperation[1];
            m_operations[0] = new AcrOperation(objectType, objectId, command);
        }

        public AcrOperations(string objectType, string objectId)
        {
            m_operations = new AcrOperation[1];
            m_operations[0] = new AcrOperation(objectType, objectId);
        }

    }

    [XmlType("Operation")]
    public class AcrOperation
    {
        /// <summary>
        /// ObjectType is written as an XML attribute while ObjectID and Command are child elements.
        /// </summary>
        [XmlAttribute(AttributeName = "ObjectType")]
        public string m_objectType;
        [XmlElement(ElementName = "ObjectID")]
        public string m_objectId;
        [XmlElement(ElementName = "Command")]
        public string m_command;

        public AcrOperation()
        {
        }

        public AcrOperation(string objectType, string objectId, string command)
        {
            m_objectType = objectType;
            m_objectId = objectId;
            m_command = command;
        }

        public AcrOperation(string objectType, string objectId)
        {
            m_objectType = objectType;
            m_objectId = objectId;
        }
    }

    [XmlType("CtntSrc")]
    public class ContentSource
    {
        [XmlAttribute(AttributeName = "Id")]
        public long m_id;
        [XmlAttribute(AttributeName = "SysName")]
        public string m_systemName = string.Empty;
        [XmlAttribute(AttributeName = "DispName")]
        public string m_displayName = string.Empty;
        [XmlAttribute(AttributeName = "ReadProvClsNm")]
        public string m_readProvClassName = string.Empty;
        [XmlAttribute(AttributeName = "WriteProvClsNm")]
        public string m_writeProvClassName = string.Empty;
        [XmlAttribute(AttributeName = "MapDirection")]
        public SupportedMappingDirection m_suppAbilities;
        [XmlArray(ElementName = "ReadSrcArray")]
        [XmlArrayItem(ElementName = "ReadSrc")]
        public string[] m_readSources;
        [XmlArray(ElementName = "WriteSrcArray")]
        [XmlArrayItem(ElementName = "WriteSrc")]
        public string[] m_writeSources;
        [XmlAttribute(AttributeName = "CtntSrcDefTyps")]
        public Connectivity.Core.Objects.CtntSrcPropDefTypesEnum m_supportedCsPropDefTypes;
        [XmlAttribute(AttributeName = "IsReg")]
        public bool m_isRegistered;

        /// <summary>
        /// Strings start empty rather than null, so the four name attributes are present when a
        /// default instance is serialized.
        /// </summary>
        public ContentSource()
        {
            m_systemName = string.Empty;
            m_displayName = string.Empty;
            m_readProvClassName = string.Empty;
            m_writeProvClassName = string.Empty;
        }

        public ContentSource(Core.Objects.ContentSource ctntSrc)
        {
            m_systemName = string.Empty;
            m_displayName = string.Empty;
            m_readProvClassName = string.Empty;
            m_writeProvClassName = string.Empty;

            // The null check comes after the empty-string defaults, so a null source throws rather
            // than producing a blank object.
            if (ctntSrc == null) throw new XmlSerializeException(typeof(Core.Objects.ContentSource));
            m_id = ctntSrc.Id;
            m_systemName = ctntSrc.SystemName;
            m_displayName = ctntSrc.DisplayName;
            m_readProvClassName = ctntSrc.ReadProviderClass;
            m_writeProvClassName = ctntSrc.WriteProviderClass;

            // Derives the supported direction from which provider class names are non-empty: both
            // give ReadAndWrite, only the read class gives Read, only the write class gives Write,
            // and neither gives None. For example, a read class "X" with an empty write class
            // yields Read.
            if (m_readProvClassName != null && m_readProvClassName != string.Empty &&
                m_writeProvClassName != null && m_writeProvClassName != string.Empty)
            {
                // The core enum value is cast to this namespace's SupportedMappingDirection type
                // so it serializes with the web-facing type.
                m_suppAbilities = (SupportedMappingDirection)Connectivity.Core.Objects.SupportedMappingDirection.ReadAndWrite;
            }
            else if (m_readProvClassName != null && m_readProvClassName != string.Empty)
            {
                m_suppAbilities = (SupportedMappingDirection)Connectivity.Core.Objects.SupportedMappingDirection.Read;
            }
            else if (m_writeProvClassName != null && m_writeProvClassName != string.Empty)
            {
                m_suppAbilities = (SupportedMappingDirection)Connectivity.Core.Objects.SupportedMappingDirection.Write;
            }
            else
            {
                m_suppAbilities = (SupportedMappingDirection)Connectivity.Core.Objects.SupportedMappingDirection.None;
            }

            // The read and write source collections are converted to arrays because XmlArray
            // serializes arrays into ReadSrcArray and WriteSrcArray.
            m_readSources = ctntSrc.ReadSupportedSources.ToArray();
            m_writeSources = ctntSrc.WriteSupportedSources.ToArray();
            m_supportedCsPropDefTypes = ctntSrc.SupportedCtntSrcPropDefTypes;
            m_isRegistered = ctntSrc.IsRegistered;
        }

        public static ContentSource[] ToArray(List<Core.Objects.ContentSource> ctntSrcs)
        {
            // A null or empty list both yield null.
            if (ctntSrcs == null || ctntSrcs.Count == 0) return null;

            ContentSource[] webContentSrcs = new ContentSource[ctntSrcs.Count];
            for (int i = 0; i < ctntSrcs.Count; i++)
            {
                webContentSrcs[i] = new ContentSource(ctntSrcs[i]);
            }

            return webContentSrcs;
        }
    }

    [XmlType("KnowledgeLibrary")]
    public class KnowledgeLibrary
    {
        [XmlAttribute(AttributeName = "Id")]
        public long m_id;
        [XmlAttribute(AttributeName = "Name")]
        public string m_name;
        [XmlAttribute(AttributeName = "CreateUserId")]
        public long m_createUser;
        /// <summary>
        /// The defaults apply when an instance comes from the parameterless constructor; CreateDate
        /// starts as the current local time unless the copying constructor or deserialization sets
        /// it.
        /// </summary>
        [XmlAttribute(AttributeName = "LibraryGuid")]
        public Guid m_libguid = Guid.Empty;
        [XmlAttribute(AttributeName = "PartitionId")]
        public string m_partitionId = "";
        [XmlAttribute(AttributeName = "CreateDate")]
        public DateTime m_createDate = System.DateTime.Now;

        public KnowledgeLibrary()
        {
        }

        public KnowledgeLibrary(Core.Objects.KnowledgeLibrary library)
        {
            if (library == null) throw new XmlSerializeException(typeof(Core.Objects.KnowledgeLibrary));
            m_id = library.Id;
            // The exposed Name attribute carries the library's DatabaseName.
            m_name = library.DatabaseName;

            m_createDate = library.CreateDate;
            m_createUser = library.CreateUser;

            m_libguid = library.LibraryGuid;
            m_partitionId = library.PartitionId;
        }

        public static KnowledgeLibrary[] ToArray(ArrayList knowledgeLibraries)
        {
            // Returns null when given null or an empty list.
            if (knowledgeLibraries == null || knowledgeLibraries.Count == 0) return null;

            KnowledgeLibrary[] webKnowledgeLibraries = new KnowledgeLibrary[knowledgeLibraries.Count];
            for (int i = 0; i < knowledgeLibraries.Count; i++)
            {
                // Null entries stay null at the same index, so the result lines up position by
                // position with the input; non-null entries must be core KnowledgeLibrary objects
                // or the cast throws.
                if (knowledgeLibraries[i] == null)
                {
                    webKnowledgeLibraries[i] = null;
                }
                else
                {
                    webKnowledgeLibraries[i] = new KnowledgeLibrary((Core.Objects.KnowledgeLibrary)knowledgeLibraries[i]);
                }
            }
            return webKnowledgeLibraries;
        }

    }

    [XmlType("SrchStatus")]
    public class SearchStatus
    {
        [XmlAttribute(AttributeName = "TotalHits")]
        public int m_totalHits;
        [XmlAttribute(AttributeName = "IndxStatus")]
        public Connectivity.Core.Objects.IndexingStatus m_indexstatus;

        public SearchStatus()
        {
        }

        /// <summary>
        /// Copies the total hit count and the indexing status unchanged from the core search
        /// status.
        /// </summary>
        public SearchStatus(Core.Objects.SearchStatus ss)
        {
            m_totalHits = ss.TotalHits;
            m_indexstatus = ss.IndexingStatus;
        }
    }

    /// <summary>
    /// Serialized as "DbOwn"; the public fields map straight to short attribute names.
    /// </summary>
    [XmlType("DbOwn")]
    public class ReplicationAdminOwnershipState
    {
        [XmlAttribute(AttributeName = "WkgrpId")]
        public long WorkgroupId;
        [XmlAttribute(AttributeName = "ExpDate")]
        public DateTime ExpirationDate;
        [XmlAttribute(AttributeName = "IsLocalOwn")]
        public bool IsLocallyOwned;
        [XmlAttribute(AttributeName = "IsExp")]
        public bool IsLeaseExpired;

        public ReplicationAdminOwnershipState()
        {
        }

        /// <summary>
        /// Copies the workgroup id, lease expiry date and the two ownership flags; a null state
        /// throws.
        /// </summary>
        public ReplicationAdminOwnershipState(Core.Objects.AdminOwnershipState state)
        {
            if (state == null) throw new XmlSerializeException(typeof(Core.Objects.AdminOwnershipState));
            WorkgroupId = state.WorkgroupId;
            ExpirationDate = state.ExpirationDate;
            IsLocallyOwned = state.IsLocallyOwned;
            IsLeaseExpired = state.IsLeaseExpired;
        }
    }
}
