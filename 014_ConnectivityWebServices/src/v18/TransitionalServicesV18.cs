/*
 * Exposes replication and knowledge-library operations as SOAP service contracts, and converts
 * between core objects and XML-serializable wire objects. Each operation forwards its arguments to
 * one of several static core service instances and wraps the result in a wire type.
 * ReplicationService picks the master, vault or library core service from the DatabaseType
 * argument. KnowledgeLibraryService forwards to its own library core service. The wire classes
 * copy core fields in their constructors, and their static ToArray, FromArray and
 * ToClientSideArray helpers convert whole collections one element at a time, keeping positions.
 */
using Connectivity.Core.Exceptions;
using Connectivity.Core.Objects;
using Connectivity.Core.Services;
using Connectivity.Core.Util;
using Connectivity.FileSystem;
using Connectivity.Server.Common.Extensions;
using Connectivity.Web.Framework.Services;
using Connectivity.Web.Services.Util;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.Xml.Serialization;

#region Replication WSDL version 18.0

#pragma warning disable 1591

namespace Connectivity.Web.Services.v18
{
    #region class ReplicationService (v18.0) [SIGNATURE]

    [ServiceContract(Name = "ReplicationService", Namespace = "http://AutodeskDM/Services/Replication/1/28/2013/"),
    AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed),
    XmlSerializerFormat,
    ServiceBehavior(Namespace = "http://AutodeskDM/Services/Replication/1/28/2013/")]
    public class ReplicationService
    {
        #region Constants
        /// <summary>
        /// Chooses which core service handles an ownership or workgroup call. A value cast from an
        /// integer outside these three members reaches the default branches, which throw an
        /// EncodableException with CLIENT_INVALID_OPCODE.
        /// </summary>
        public enum DatabaseType { KnowledgeMaster, Vault, Library }

        protected const string m_ServiceName = "Replication";
        protected const string m_ServiceSignatureChange = "1/28/2013";
        /// <summary>
        /// Same string as the Namespace in the ServiceContract and ServiceBehavior attributes
        /// above, so a change to one has to be made to all three.
        /// </summary>
        public const string UriUID = "http://AutodeskDM/Services/Replication/1/28/2013/";
        #endregion

        #region Static fields
        /// <summary>
        /// Created once when the type is initialized and shared by every instance and every
        /// request, so these three objects are the only route from this class to the core services.
        /// </summary>
        protected static Core.Services.KnowledgeMasterService s_MasterService = new Core.Services.KnowledgeMasterService();
        protected static Core.Services.KnowledgeVaultService s_VaultService = new Core.Services.KnowledgeVaultService();
        protected static Core.Services.KnowledgeLibraryService s_libraryService = new Core.Services.KnowledgeLibraryService();
        #endregion // Static fields
        
        /// <summary>
        /// Gets the database owner for a specific database type.
        /// </summary>
        /// <param name="dbType">Type of the db.</param>
        /// <returns> Returns the database owner for a specific database type </returns>
        [OperationContract,
        SoapHeader("KnowledgeLibraryHeader", typeof(KnowledgeLibraryHeader), Direction = SoapHeaderDirection.InOut),
        SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public Web.Services.Objects.v17.ReplicationAdminOwnershipState GetDatabaseOwnership(DatabaseType dbType)
        {
            // Every branch that does not throw assigns this, which satisfies definite assignment
            // before the return.
            AdminOwnershipState state;

            // The enum value picks the core service whose ownership is read. For example,
            // DatabaseType.Vault reads it from s_VaultService.
            switch (dbType)
            {
                case DatabaseType.KnowledgeMaster:
                    state = s_MasterService.GetAdminOwnership();
                    break;
                case DatabaseType.Vault:
                    state = s_VaultService.GetAdminOwnership();
                    break;
                case DatabaseType.Library:
                    state = s_libraryService.GetAdminOwnership();
                    break;
                default:
                    throw new EncodableException(CoreErrCodes.CLIENT_INVALID_OPCODE);
            }
            // Converts the core ownership state into the v17 wire type returned to the client.
            return new Web.Services.Objects.v17.ReplicationAdminOwnershipState(state);
        }

        /// <summary>
        /// Changes the database ownership.
        /// </summary>
        /// <param name="dbType">Type of the db.</param>
        /// <param name="transferToWorkgroupID">The transfer to workgroup ID.</param>
        /// <param name="leaseDurationInMinutes">The lease duration in minutes.</param>
        [OperationContract,
        SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut),
        SoapHeader("KnowledgeLibraryHeader", typeof(KnowledgeLibraryHeader), Direction = SoapHeaderDirection.InOut)]
        public void TransferDatabaseOwnership(DatabaseType dbType, long transferToWorkgroupID, int leaseDurationInMinutes)
        {
            // Uses the same dispatch as GetDatabaseOwnership. The workgroup ID and lease duration
            // go to the chosen core service without being checked here.
            switch (dbType)
            {
                case DatabaseType.KnowledgeMaster:
                    s_MasterService.TransferAdminOwnership(transferToWorkgroupID, leaseDurationInMinutes);
                    break;
                case DatabaseType.Vault:
                    s_VaultService.TransferAdminOwnership(transferToWorkgroupID, leaseDurationInMinutes);
                    break;
                case DatabaseType.Library:
                    s_libraryService.TransferAdminOwnership(transferToWorkgroupID, leaseDurationInMinutes);
                    break;
                default:
                    throw new EncodableException(CoreErrCodes.CLIENT_INVALID_OPCODE);
            }
        }

        /// <summary>
        /// Changes entity ownership.
        /// </summary>
        /// <param name="entityIDGroups">The entity ID groups.</param>
        [
        OperationContract,
        SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public Web.Services.Objects.v17.ReplicationEntityOwnershipTransferStatus[] TransferEntityGroupOwnership(long transferToWorkgroupID, Web.Services.Objects.v17.LongArray[] entityIDGroups, int leaseDurationInMinutes)
        {
            // Builds a jagged long array the same length as the wire array, so group i of the
            // request becomes row i passed to the core service.
            long[][] entityIDGroups2 = new long[entityIDGroups.Length][];
            for (int i = 0; i < entityIDGroups.Length; i++)
            {
                Web.Services.Objects.v17.LongArray ids = entityIDGroups[i];
                // One null group rejects the whole request before the core service is called, so
                // no ownership changes. For example, groups [[1,2], null] throw at i = 1. This
                // path raises CoreException, whereas the switch defaults raise EncodableException.
                if (ids == null)
                {
                    throw new CoreException(CoreErrCodes.CLIENT_INVALID_OPCODE);
                }
                // Each group's Items is stored at the same index as its wrapper.
                entityIDGroups2[i] = ids.Items;
            }
            // Entity ownership is always handled by the vault service; no database type is
            // involved. The core status results are converted back to v17 wire objects.
            return Web.Services.Objects.v17.ReplicationEntityOwnershipTransferStatus.ToArray(
                s_VaultService.TransferEntityGroupOwnership(transferToWorkgroupID,
                 entityIDGroups2,
                 leaseDurationInMinutes));
        }

        /// <summary>
        /// Returns the local workgroup.
        /// </summary>
        /// <returns>Returns the local workgroup</returns>
        [OperationContract]
        public Web.Services.Objects.v18.Workgroup GetLocalWorkgroup()
        {
            // The local workgroup comes from the master service. If that returns null, the
            // Workgroup constructor throws ArgumentNullException.
            return new Web.Services.Objects.v18.Workgroup(s_MasterService.GetLocalWorkgroup());
        }

        /// <summary>
        /// Returns the workgroup associated to a database server.
        /// </summary>
        /// <param name="dbServer">Name of the database server.</param>
        /// <returns> Returns the workgroup associated to a database server </returns>
        [OperationContract]
        public Web.Services.Objects.v18.Workgroup GetWorkgroupByDatabaseServer(string dbServer)
        {
            // Looks the workgroup up by database server name through the master service. A null
            // result makes the wrapper constructor throw ArgumentNullException.
            return new Web.Services.Objects.v18.Workgroup(s_MasterService.GetWorkgroup(dbServer));
        }

        /// <summary>
        /// Returns the collection of workgroups.
        /// </summary>
        /// <returns> Returns the collection of workgroups. </returns>
        [OperationContract]
        public Web.Services.Objects.v18.Workgroup[] GetAllWorkgroups()
        {
            // Lists workgroups with no state filter. Workgroup.ToArray throws if the core call
            // returns null.
            return Web.Services.Objects.v18.Workgroup.ToArray(s_MasterService.GetAllWorkgroups());
        }

        /// <summary>
        /// Returns the collection of replicating workgroups based on db type.
        /// </summary>
        /// <param name="dbType">Type of the db.</param>
        /// <returns>Returns the collection of replicating workgroups based on db type.</returns>
        [OperationContract,
        SoapHeader("KnowledgeLibraryHeader", typeof(KnowledgeLibraryHeader), Direction = SoapHeaderDirection.InOut),
        SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public Web.Services.Objects.v18.Workgroup[] GetReplicatingWorkgroupsByDatabaseType(DatabaseType dbType)
        {
            // Passing true stops the iterator after the type-specific list, so publisher or blank
            // workgroups are never added.
            IEnumerable<Workgroup> workgroups = GetWorkgroupsByDatabaseType(dbType,
                                                                            true);
            // ToArray enumerates the lazy sequence at once. An invalid dbType therefore throws
            // here, during enumeration, not when GetWorkgroupsByDatabaseType is called.
            return Web.Services.Objects.v18.Workgroup.ToArray(workgroups);
        }

        /// <summary>
        /// Returns the collection of workgroups.
        /// </summary>
        /// <param name="dbType">Type of the db.</param>
        /// <returns>Returns the collection of workgroups. </returns>
        [OperationContract,
        SoapHeader("KnowledgeLibraryHeader", typeof(KnowledgeLibraryHeader), Direction = SoapHeaderDirection.InOut),
        SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public Web.Services.Objects.v18.Workgroup[] GetWorkgroupsByDatabaseType(DatabaseType dbType)
        {
            // Passing false makes the iterator add the master's publisher workgroups, or blank
            // ones if none exist, after the type-specific list.
            IEnumerable<Workgroup> workgroups = GetWorkgroupsByDatabaseType(dbType,
                                                                            false);
            return Web.Services.Objects.v18.Workgroup.ToArray(workgroups);
        }

        /// <summary>
        /// Sets the default lease duration.
        /// </summary>
        /// <param name="leaseDurationInMinutes">The lease duration in minutes.</param>
        [OperationContract,
        SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public void SetDefaultLeaseDuration(int leaseDurationInMinutes)
        {
            // The default lease duration is held by the master service alone, whatever database
            // the lease later applies to.
            s_MasterService.SetDefaultLeaseDuration(leaseDurationInMinutes);
        }

        /// <summary>
        /// Gets the default lease duration.
        /// </summary>
        /// <returns> Returns the default lease duration. </returns>
        [OperationContract,
        SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public int GetDefaultLeaseDuration()
        {
            // Reads the value that SetDefaultLeaseDuration stores through the same master service
            // instance.
            return s_MasterService.GetDefaultLeaseDuration();
        }

        /// <summary>
        /// Returns ownership by ids.
        /// </summary>
        /// <param name="entityIDs">The entity IDs.</param>
        /// <returns> Returns ownership by ids. </returns>
        [OperationContract,
        SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public Web.Services.Objects.v17.ReplicationEntityOwnershipState[] GetOwnershipByEntityId(long[] entityIDs)
        {
            // Entity ownership is read from the vault service only, matching
            // TransferEntityGroupOwnership.
            return Web.Services.Objects.v17.ReplicationEntityOwnershipState.ToArray(s_VaultService.GetEntityOwnership(entityIDs));
        }

        /// <summary>
        /// Returns the workgroups based on 
        /// the database type.
        /// </summary>
        static IEnumerable<Workgroup> GetWorkgroupsByDatabaseType(DatabaseType dbType, bool subscribersOnly)
        {
            ICollection<Workgroup> workgroups;
            switch (dbType)
            {
                case DatabaseType.KnowledgeMaster:
                    // For the master database, the first list is the master's workgroups filtered
                    // to ReplicationState.CONFIGURED.
                    workgroups = s_MasterService.GetAllWorkgroups(ReplicationState.CONFIGURED);

                    foreach (Workgroup workgroup in workgroups)
                    {
                        yield return workgroup;
                    }

                    break;

                case DatabaseType.Vault:
                    // The vault service reports its own replicating workgroups; no state filter is
                    // applied here.
                    workgroups = s_VaultService.GetReplicatingWorkgroups();

                    foreach (Workgroup workgroup in workgroups)
                    {
                        yield return workgroup;
                    }
                    break;

                case DatabaseType.Library:
                    // The library service reports its replicating workgroups in the same way as
                    // the vault branch.
                    workgroups = s_libraryService.GetReplicatingWorkgroups();

                    foreach (Workgroup workgroup in workgroups)
                    {
                        yield return workgroup;
                    }
                    break;

                default:
                    // Reached for enum values outside the three members. Because this is inside an
                    // iterator, the exception appears on the first MoveNext.
                    throw new EncodableException(CoreErrCodes.CLIENT_INVALID_OPCODE);
            }

            // The second phase runs only for the non-subscriber listing.
            if (!subscribersOnly)
            {
                // Publisher workgroups are always taken from the master service, even when dbType
                // is Vault or Library.
                workgroups = s_MasterService.GetAllWorkgroups(ReplicationState.PUBLISHER);

                // Falls back to BLANK workgroups when no publisher exists. For example, if the
                // master has zero PUBLISHER workgroups and two BLANK ones, those two are appended.
                if(workgroups.Count == 0)
                {
                    workgroups = s_MasterService.GetAllWorkgroups(ReplicationState.BLANK);
                }

                // These are yielded after all first-phase workgroups, so callers see type-specific
                // entries first.
                foreach (Workgroup workgroup in workgroups)
                {
                    yield return workgroup;
                }
            }
        }
    }

    #endregion // class ReplicationService (v18.0)
}
#endregion // Replication WSDL version 18.0

namespace Connectivity.Web.Services.Objects.v18
{
    /// <summary>
    /// Wire form of a workgroup. XmlSerializer writes the public fields under the short element
    /// names given, so changing an ElementName changes the wire format while renaming a field does
    /// not.
    /// </summary>
    [XmlType("Wkgrp")]
    public class Workgroup
    {
        [XmlElement(ElementName="Id")] public long m_WorkgroupID;
        [XmlElement(ElementName="DbServer")] public string m_SqlServer;
        [XmlElement(ElementName="Descr")] public string m_Description;
        [XmlElement(ElementName="ReplState")] public ReplicationState m_ReplicationState;
        [XmlElement(ElementName="Label")] public string m_Label;

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to create instances when
        /// deserializing.
        /// </summary>
        public Workgroup() { }
        /// <summary>
        /// Copies each core field into the matching wire field. A null argument throws
        /// ArgumentNullException instead of producing an empty wire object.
        /// </summary>
        public Workgroup(Core.Objects.Workgroup workgroup)
        {
            if(workgroup == null)
                throw new ArgumentNullException("workgroup");

            m_WorkgroupID = workgroup.WorkgroupId;
            m_SqlServer = workgroup.SqlServer; 
            m_Description = workgroup.Description;
            m_ReplicationState = (ReplicationState)workgroup.ReplicationState;
            m_Label = workgroup.Label;
        }

        /// <summary>
        /// Converts every core workgroup in enumeration order. A null collection throws
        /// ArgumentNullException, and a null element makes the constructor throw, so one null entry
        /// fails the whole conversion.
        /// </summary>
        public static Web.Services.Objects.v18.Workgroup[] ToArray(IEnumerable<Core.Objects.Workgroup> workgroups)
        {
            if(workgroups == null)
                throw new ArgumentNullException("workgroups");

            List<Workgroup> result = new List<Workgroup>();
            foreach (Core.Objects.Workgroup workgroup in workgroups)
            {
                result.Add(new Workgroup(workgroup));
            }
            return result.ToArray(); 
        }
    }

    /// <summary>
    /// Wire form of a search sort condition: the property definition ID and direction are sent as
    /// XML attributes.
    /// </summary>
    [XmlType("SrchSort")]
    public class SortCondition
    {
        [XmlAttribute(AttributeName="PropDefId")] public long m_propertyDefId;
        [XmlAttribute(AttributeName="SortAsc")] public bool m_ascending;

        /// <summary>
        /// Read-only properties over the public fields; FromArray reads through these to build core
        /// objects.
        /// </summary>
        public long PropertyDefinitionId { get { return m_propertyDefId; } }
        public bool Ascending { get { return m_ascending; } }

        /// <summary>
        /// Converts incoming sort conditions to core objects at the same indexes. A null array
        /// gives an empty array, not null, and a null entry stays null. For example, [a, null]
        /// becomes [core(a), null].
        /// </summary>
        public static Core.Objects.SortCondition[] FromArray(Web.Services.Objects.v18.SortCondition[] webObjs)
        {
            int num = webObjs == null ? 0 : webObjs.Length;
            Core.Objects.SortCondition[] conds = new Core.Objects.SortCondition[num];
            for (int i = 0; i < num; i++)
            {
                Web.Services.Objects.v18.SortCondition wo = webObjs[i];
                if(wo == null){ conds[i] = null; }
                else { conds[i] = new Core.Objects.SortCondition(wo.PropertyDefinitionId, wo.Ascending); }
            }

            return conds;
        }

        /// <summary>
        /// Parameterless constructor for XmlSerializer.
        /// </summary>
        public SortCondition() { }
    }

    /// <summary>
    /// Wire form of a security restriction: a code attribute plus an element holding parameters of
    /// any type.
    /// </summary>
    [XmlType("SecRestric")]
    public class SecurityRestriction
    {
        [XmlAttribute(AttributeName="Code")] public SecurityRestrictionCodes m_code;
        [XmlElement(ElementName="ParamArray")] public object[] m_parameters;

        public SecurityRestriction() { }

        /// <summary>
        /// Dereferences the restriction directly, so it must be non-null. The code is converted by
        /// an explicit cast to SecurityRestrictionCodes.
        /// </summary>
        public SecurityRestriction(Core.Objects.SecurityRestriction restriction)
        {
            m_code = (SecurityRestrictionCodes)restriction.Code;
            m_parameters = restriction.Parameters;
        }

        #region To...
        /// <summary>
        /// A null or empty list returns null rather than an empty array, so callers see a missing
        /// array when there are no restrictions. For example, Count 0 gives null, and Count 2 gives
        /// a two-element array in list order.
        /// </summary>
        public static SecurityRestriction[] ToClientSideArray(Core.Objects.SecurityRestrictions list)
        {
            if (list == null || list.Count == 0) { return null; }
            SecurityRestriction[] clientRestrictions = new SecurityRestriction[list.Count];
            for (int i = 0; i < list.Count; i++)
            {
                clientRestrictions[i] = new SecurityRestriction(list[i]);
            }
            return clientRestrictions;
        }
        #endregion
    }

    /// <summary>
    /// Wire form of a property restriction: a code, the property definition ID and a parameter
    /// array.
    /// </summary>
    [XmlType("PropRestric")]
    public class PropertyRestriction
    {
        [XmlAttribute(AttributeName="Code")] public PropertyRestrictionCodes m_code;
        [XmlAttribute(AttributeName="PropDefId")] public long m_propertyDefId;
        [XmlElement(ElementName="ParamArray")] public object[] m_parameters;

        public PropertyRestriction() { }

        public PropertyRestriction(Core.Objects.PropertyRestriction restriction)
        {
            m_code = (PropertyRestrictionCodes)restriction.Code;
            // The PropDefId attribute is filled from the core restriction's OffendingMasterId.
            m_propertyDefId = restriction.OffendingMasterId;
            m_parameters = restriction.Parameters;
        }

        #region To...
        /// <summary>
        /// Follows the same rule as SecurityRestriction.ToClientSideArray: null or empty input
        /// returns null, and otherwise elements are converted in list order.
        /// </summary>
        public static PropertyRestriction[] ToClientSideArray(Core.Objects.PropertyRestrictions list)
        {
            if (list == null || list.Count == 0) { return null; }
            PropertyRestriction[] clientRestrictions = new PropertyRestriction[list.Count];
            for (int i = 0; i < list.Count; i++)
            {
                clientRestrictions[i] = new PropertyRestriction(list[i]);
            }
            return clientRestrictions;
        }
        #endregion
    }
}

namespace Connectivity.Web.Services.v18
{
    #region class KnowledgeLibraryService[SIGNATURE]
    /// <summary>
    /// Library service contract. Each operation forwards to the static core library service and
    /// wraps the result in a v17 or v18 wire type.
    /// </summary>
    [ServiceContract(Name = "KnowledgeLibraryService", Namespace = "http://AutodeskDM/Services/KnowledgeLibrary/1/28/2013/"),
    AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed),
    XmlSerializerFormat,
    ServiceBehavior(Namespace = "http://AutodeskDM/Services/KnowledgeLibrary/1/28/2013/")]
    public class KnowledgeLibraryService
    {
        #region Constants
        protected const string m_ServiceName = "KnowledgeLibrary";
        protected const string m_ServiceSignatureChange = "1/28/2013";
        public const string UriUID = "http://AutodeskDM/Services/KnowledgeLibrary/1/28/2013/";
        #endregion

        /// <summary>
        /// Static, so one core instance is shared by all requests to this contract.
        /// </summary>
        protected static Core.Services.KnowledgeLibraryService m_knowledgeLibraryService = new Core.Services.KnowledgeLibraryService();
        protected static Core.Services.KnowledgeMasterService m_knowledgeMasterService = new Core.Services.KnowledgeMasterService();

        /// <summary>
        /// Adds the knowledge library.
        /// </summary>
        /// <param name="libraryName">Name of the library.</param>
        /// <param name="libraryGuid">The library GUID.</param>
        /// <param name="partitionId">The partition unique identifier.</param>
        /// <returns> Returns the Domain/KnowledgeLibrary </returns>
        [OperationContract,
        SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public Web.Services.Objects.v18.KnowledgeLibrary AddKnowledgeLibrary(string libraryName, Guid libraryGuid, string partitionId)
        {
            // The name, GUID and partition ID are passed through unchanged, and the created core
            // library is wrapped in the v18 wire type.
            return new Web.Services.Objects.v18.KnowledgeLibrary(m_knowledgeLibraryService.AddKnowledgeLibrary(libraryName, libraryGuid, partitionId));
        }

        /// <summary>
        /// Deletes the library by id.
        /// </summary>
        /// <param name="libraryId">The library id.</param>
        [OperationContract,
        SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public void DeleteLibraryById(long libraryId)
        {
            // Deletes by numeric ID; DeleteLibraryByName below uses the core overload that takes a
            // name.
            m_knowledgeLibraryService.DeleteKnowledgeLibrary(libraryId);
        }

        /// <summary>
        /// Deletes the library by name.
        /// </summary>
        /// <param name="libraryName">Name of the library.</param>
        [OperationContract,
        SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public void DeleteLibraryByName(string libraryName)
        {
            m_knowledgeLibraryService.DeleteKnowledgeLibrary(libraryName);
        }

        /// <summary>
        /// Lists knowledgelibraries
        /// </summary>
        /// <returns> Returns the Domain/KnowledgeLibrary </returns>
        [OperationContract]
        public Web.Services.Objects.v18.KnowledgeLibrary[] GetAllKnowledgeLibraries()
        {
            // Returns every library known to the core service, converted element by element
            // through KnowledgeLibrary.ToArray.
            return Web.Services.Objects.v18.KnowledgeLibrary.ToArray(m_knowledgeLibraryService.GetAllKnowledgeLibraries());
        }

        /// <summary>
        /// Gets the knowledgeLibraries by Ids.
        /// </summary>
        /// <param name="ids"> To find knowledgeLibrary by Ids </param>
        /// <returns> Returns the Domain/KnowledgeLibrary </returns>
        [OperationContract]
        public Web.Services.Objects.v18.KnowledgeLibrary[] FindKnowledgeLibrariesByIds(long[] ids)
        {
            // The ID array goes to the core lookup as received, and the matches are converted
            // through KnowledgeLibrary.ToArray.
            return Web.Services.Objects.v18.KnowledgeLibrary.ToArray(m_knowledgeLibraryService.FindKnowledgeLibrariesByIds(ids));
        }

        /// <summary>
        /// Finds the knowledge libraries by guids and partition.
        /// </summary>
        /// <param name="libguids"> To find knowledgeLibrary by guid </param>
        /// <param name="partitionId"> To find knowledgeLibrary by partition Id </param>
        /// <returns> Returns the Domain/KnowledgeLibrary </returns>
        [OperationContract]
        public Web.Services.Objects.v18.KnowledgeLibrary[] FindKnowledgeLibraries(Guid[] libguids, string partitionId)
        {
            // Matches by both the GUID list and the partition ID, leaving the matching rules to
            // the core service.
            return Web.Services.Objects.v18.KnowledgeLibrary.ToArray(m_knowledgeLibraryService.FindKnowledgeLibraries(libguids, partitionId));
        }

        /// <summary>
        /// Finds the knowledge libraries by partition unique identifier.
        /// </summary>
        /// <param name="partitionId">The partition unique identifier.</param>
        /// <returns> Returns the Domain/KnowledgeLibrary </returns>
        [OperationContract]
        public Web.Services.Objects.v18.KnowledgeLibrary[] FindKnowledgeLibrariesByPartitionId(string partitionId)
        {
            return Web.Services.Objects.v18.KnowledgeLibrary.ToArray(m_knowledgeLibraryService.FindKnowledgeLibrariesByPartitionId(partitionId));
        }

        /// <summary>
        /// Gets the knowledgeLibrarys by names.
        /// </summary>
        /// <param name="libnames"> To find knowledgeLibrary by names </param>
        /// <returns> Returns the Domain/KnowledgeLibrary </returns>
        [OperationContract]
        public Web.Services.Objects.v18.KnowledgeLibrary[] FindKnowledgeLibrariesByNames(string[] libnames)
        {
            // The name array goes to the core lookup unchanged.
            return Web.Services.Objects.v18.KnowledgeLibrary.ToArray(m_knowledgeLibraryService.FindKnowledgeLibrariesByNames(libnames));
        }

        /// <summary>
        /// Gets the site compatibility with the knowledgeLibrary
        /// of the given name.
        /// </summary>
        /// <param name="libName">Name of the lib.</param>
        /// <returns> Returns the Domain/SiteCompat </returns>
        [OperationContract]
        public Web.Services.Objects.v17.SiteCompat GetSiteCompatibilityWithKnowledgeLibrary(string libName)
        {
            // The core service works out compatibility for the named library, and the result is
            // wrapped in the v17 SiteCompat type.
            CompatibilityData libCompat = m_knowledgeLibraryService.GetSiteCompatibilityWithKnowledgeLibrary(
                libName);

            return new Web.Services.Objects.v17.SiteCompat(libCompat);
        }

        /// <summary>
        /// Like the add and delete operations, this one declares a SecurityHeader. The read-only
        /// find and list operations in this class declare none.
        /// </summary>
        [OperationContract,
        SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public void AddLibraryPartition(string partitionId, string partitionDisplayName)
        {
            m_knowledgeLibraryService.AddLibraryPartition(partitionId, partitionDisplayName);
        }

        [OperationContract,
        SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.InOut)]
        public void AddLibraryPartitionUpdateAssociation(string fromPartitionId, string toPartitionId)
        {
            // Argument order matters: the association runs from fromPartitionId to toPartitionId
            // and is passed to the core service in that order.
            m_knowledgeLibraryService.AddLibraryPartitionUpdateAssociation(fromPartitionId, toPartitionId);
        }

        [OperationContract]
        public Web.Services.Objects.v17.LibraryPartition[] GetAllLibraryPartitions()
        {
            // Partitions are returned as v17 wire objects.
            return Web.Services.Objects.v17.LibraryPartition.ToArray(
                m_knowledgeLibraryService.GetAllLibraryPartitions()
                );
        }
    }
    #endregion // class KnowledgeLibraryService[SIGNATURE v18.0]
}
namespace Connectivity.Web.Services.Objects.v18
{
    /// <summary>
    /// Wire form of a rule set. The conditions are serialized as a CondArray element with one Cond
    /// item each, and the ID, display name and description as attributes.
    /// </summary>
    [XmlType("RuleSet")]
    public class RuleSet
    {
        [XmlArray(ElementName="CondArray"), XmlArrayItem(ElementName="Cond")]
        public Web.Services.Objects.v18.Condition[] m_Conditions;
        /// <summary>
        /// This field is private, so XmlSerializer neither writes nor reads it, and the name is not
        /// sent on the wire. ToSrvObject does not read it either.
        /// </summary>
        private string m_Name;
        [XmlAttribute(AttributeName="DispName")] public string m_DisplayName;
        [XmlAttribute(AttributeName="Desc")] public string m_Description;
        [XmlAttribute(AttributeName="Id")] public long m_ID;

        public RuleSet() { }
        public RuleSet(Core.Behaviors.Objects.RuleSet set)
        {
            // A null core rule set throws XmlSerializeException naming the core RuleSet type.
            if(set == null)
                throw new XmlSerializeException(typeof(Core.Behaviors.Objects.RuleSet));
            m_ID = set.Id;
            m_Description = set.Description;
            m_Name = set.Name;
            m_DisplayName = set.DisplayName;
            // Core conditions are converted with Condition.ToArray, which keeps null entries at
            // their positions.
            m_Conditions = Web.Services.Objects.v18.Condition.ToArray(set.Conditions);
        }

        #region To...
        /// <summary>
        /// Takes an untyped ArrayList. Null entries stay null at the same index, and every other
        /// item is cast to the core RuleSet, so an item of another type throws
        /// InvalidCastException.
        /// </summary>
        public static Web.Services.Objects.v18.RuleSet[] ToArray(System.Collections.ArrayList rulesets)
        {
            Web.Services.Objects.v18.RuleSet[] webObjects = new Web.Services.Objects.v18.RuleSet[rulesets.Count];
            for (int i = 0; i < rulesets.Count; i++)
            {
                if (rulesets[i] == null)
                {
                    webObjects[i] = null;
                }
                else
                {
                    webObjects[i] = new Web.Services.Objects.v18.RuleSet((Core.Behaviors.Objects.RuleSet)rulesets[i]);
                }
            }
            return webObjects;
        }
        #endregion

        #region From...
        /// <summary>
        /// Builds a core rule set from the deserialized wire fields. A null condition array becomes
        /// an empty list. Each present entry is converted through Condition.ToSrvObject with no
        /// per-element null check, so entries are expected to be non-null.
        /// </summary>
        public Core.Behaviors.Objects.RuleSet ToSrvObject()
        {
            System.Collections.ArrayList srvConditions = new System.Collections.ArrayList();
            if(m_Conditions != null)
            {
                for (int i = 0; i < m_Conditions.Length; i++)
                {
                    srvConditions.Add(m_Conditions[i].ToSrvObject());
                }
            }

            // The display name is passed in both name positions after the ID, followed by the
            // description and the converted conditions.
            return new Core.Behaviors.Objects.RuleSet(m_ID, m_DisplayName, m_DisplayName, m_Description, srvConditions);
        }
        #endregion
    }

    /// <summary>
    /// Wire form of one property condition: property definition ID, operator and value, all sent as
    /// XML attributes.
    /// </summary>
    [XmlType("PropDefCond")]
    public class Condition
    {
        [XmlAttribute(AttributeName="PropDefId")] public long m_PropDefId;
        [XmlAttribute(AttributeName="Oper")] public Core.Behaviors.Objects.ConditionOperators m_Operator;
        [XmlAttribute(AttributeName="Val")] public string m_Value;

        public Condition() { }
        /// <summary>
        /// Copies the three fields from the core condition, which must be non-null.
        /// </summary>
        public Condition(Core.Behaviors.Objects.Condition c)
        {
            m_PropDefId = c.PropertyDefId;
            m_Operator = c.Operator;
            m_Value = c.Value;
        }

        #region To...
        /// <summary>
        /// Same pattern as RuleSet.ToArray: the ArrayList keeps its order, nulls stay null, and
        /// other items are cast to the core Condition.
        /// </summary>
        public static Web.Services.Objects.v18.Condition[] ToArray(System.Collections.ArrayList criterias)
        {
            Web.Services.Objects.v18.Condition[] webObjects = new Web.Services.Objects.v18.Condition[criterias.Count];
            for (int i = 0; i < criterias.Count; i++)
            {
                if (criterias[i] == null)
                {
                    webObjects[i] = null;
                }
                else
                {
                    webObjects[i] = new Web.Services.Objects.v18.Condition((Core.Behaviors.Objects.Condition)criterias[i]);
                }
            }
            return webObjects;
        }
        #endregion

        #region From...
        /// <summary>
        /// A null input returns null, unlike SortCondition.FromArray, which returns an empty array.
        /// A null entry leaves its slot at the array default of null, so positions line up with the
        /// input.
        /// </summary>
        public static Core.Behaviors.Objects.Condition[] FromArray(Web.Services.Objects.v18.Condition[] webCriterias)
        {
            if (webCriterias == null) { return null; }
            Core.Behaviors.Objects.Condition[] criterias = new Core.Behaviors.Objects.Condition[webCriterias.Length];
            for (int i = 0; i < webCriterias.Length; i++)
			{
                if (webCriterias[i] != null)
                {
                    criterias[i] = webCriterias[i].ToSrvObject();
                }
			}
            return criterias;
        }

        public Core.Behaviors.Objects.Condition ToSrvObject()
        {
            // Conditions built from wire data always carry QueryOption.NONE, because the wire type
            // has no field for a query option.
            return new Core.Behaviors.Objects.Condition(m_PropDefId, m_Operator, m_Value, QueryOption.NONE);
        }
        #endregion
    }
}
#pragma warning restore 1591
