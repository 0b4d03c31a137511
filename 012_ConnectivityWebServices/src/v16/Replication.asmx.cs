/*
 * Exposes replication administration as a service contract that uses XmlSerializer. It covers
 * reading and moving database lease ownership, moving ownership of groups of entities, looking up
 * workgroups, and the default lease duration. Every operation hands off to one of three static
 * service objects (master, vault, library) and wraps the core result in v16 or v17 web objects.
 * These static objects are created once and shared by every instance and request. The DatabaseType
 * argument picks which of them handles a call, and an unknown value throws INVALID_INPUT_PARAMS.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.Xml.Serialization;
using Connectivity.Core.Exceptions;
using Connectivity.Core.Objects;
using Connectivity.Core.Services;
using Connectivity.Server.Common.Extensions;
using Connectivity.Web.Services.Objects.v16;
using Workgroup = Connectivity.Web.Services.Objects.v16.Workgroup;
using ReplicationAdminOwnershipState = Connectivity.Web.Services.Objects.v17.ReplicationAdminOwnershipState;

namespace Connectivity.Web.Services.v16
{
	[XmlSerializerFormat]
	[AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
	[ServiceContract(Name = "ReplicationService", Namespace = ReplicationService.UriUID)]
	[ServiceBehavior(Namespace = ReplicationService.UriUID)]
	public class ReplicationService
	{
		#region Declarations and Constructors

		#region s_MasterService, s_VaultService & s_libraryService

		protected const string m_ServiceName = "Replication";
		/// <summary>
		/// This value is part of UriUID, which is the contract namespace and the prefix of every
		/// operation action, so changing it changes what existing client proxies must send.
		/// </summary>
		protected const string m_ServiceSignatureChange = "1/20/2011";

		/// <summary>
		/// The URI that can be used to create a proxy class for this service.
		/// </summary>
		public const string UriUID = "http://AutodeskDM/Services/Replication/" + m_ServiceSignatureChange + "/";

		/// <summary>
		/// Static initializers create these once for the type, so all requests share the same three
		/// service instances.
		/// </summary>
		protected static KnowledgeMasterService s_MasterService = new KnowledgeMasterService();
		protected static KnowledgeVaultService s_VaultService = new KnowledgeVaultService();
		protected static KnowledgeLibraryService s_libraryService = new KnowledgeLibraryService();
		#endregion s_MasterService, s_VaultService & s_libraryService

		public ReplicationService()
		{
		}
		#endregion Declarations and Constructors

		/// <summary>
		/// Selects which static service a call goes to. A value outside these three reaches a
		/// default branch and throws INVALID_INPUT_PARAMS.
		/// </summary>
		public enum DatabaseType
		{
			KnowledgeMaster = 0,
			Vault = 1,
			Library = 2,
		}

		#region Methods

		/// <summary>
		/// Get database type's lease state on the master server.
		/// </summary>
		[SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
		[SoapHeader("KnowledgeLibraryHeader", typeof(KnowledgeLibraryHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
		[OperationContract(Action = UriUID + "GetDatabaseOwnership")]
		public ReplicationAdminOwnershipState GetDatabaseOwnership(DatabaseType dbType)
		{
			AdminOwnershipState state;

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
					throw new EncodableException(CoreErrCodes.INVALID_INPUT_PARAMS);
			}

			// The result is wrapped in the v17 ownership type brought in by the using alias, even
			// though this is the v16 service.
			return (new ReplicationAdminOwnershipState(state));
		}

		/// <summary>
		/// Transfer database type's lease ownership to a new workgroup on the master server.
		/// </summary>
		[SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
		[SoapHeader("KnowledgeLibraryHeader", typeof(KnowledgeLibraryHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
		[OperationContract(Action = UriUID + "TransferDatabaseOwnership")]
		public void TransferDatabaseOwnership(DatabaseType dbType, long transferToWorkgroupID, int leaseDurationInMinutes)
		{
			// Uses the same dispatch as GetDatabaseOwnership. An invalid type throws before any
			// transfer is attempted.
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
					throw new EncodableException(CoreErrCodes.INVALID_INPUT_PARAMS);
			}
		}

		[OperationContract(Action = UriUID + "TransferEntityGroupOwnership")]
		[SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
		public ReplicationEntityOwnershipTransferStatus[] TransferEntityGroupOwnership(long transferToWorkgroupID, LongArray[] entityIDGroups, int leaseDurationInMinutes)
		{
			// Each group keeps its position in the jagged array. A null group throws before the
			// vault is called, so no group is transferred. A group whose Items is null is passed
			// on unchanged.
			long[][] entityIDs = new long[entityIDGroups.Length][];
			for (int i = 0; i < entityIDGroups.Length; ++i)
			{
				LongArray ela = entityIDGroups[i];
				if (ela == null)
					throw new CoreException(CoreErrCodes.INVALID_INPUT_PARAMS);

				entityIDs[i] =  ela.Items;
			}

			// Entity ownership is always handled by the vault service, whatever kind of database
			// the entities belong to.
			var ewoStatus = s_VaultService.TransferEntityGroupOwnership(transferToWorkgroupID, entityIDs, leaseDurationInMinutes);
			return ReplicationEntityOwnershipTransferStatus.ToArray(ewoStatus);
		}


		/// <summary>
		/// Get local workgroup properties on the master server.
		/// </summary>
		[OperationContract(Action = UriUID + "GetLocalWorkgroup")]
		public Services.Objects.v16.Workgroup GetLocalWorkgroup()
		{
			Connectivity.Core.Objects.Workgroup wgrp = s_MasterService.GetLocalWorkgroup();

			return new Workgroup(wgrp);
		}

		/// <summary>
		/// Get workgroup given its Workgroup-Server value in the master database.
		/// </summary>
		[OperationContract(Action = UriUID + "GetWorkgroupByDatabaseServer")]
		public Services.Objects.v16.Workgroup GetWorkgroupByDatabaseServer(string dbServer)
		{
			Connectivity.Core.Objects.Workgroup wgrp = s_MasterService.GetWorkgroup(dbServer);

			return new Workgroup(wgrp);
		}

		/// <summary>
		/// Get all the workgroups.
		/// </summary>
		[OperationContract(Action = UriUID + "GetAllWorkgroups")]
		public Services.Objects.v16.Workgroup[] GetAllWorkgroups()
		{
			ICollection<Connectivity.Core.Objects.Workgroup> wgrps = s_MasterService.GetAllWorkgroups();

			return Workgroup.ToArray(wgrps);
		}

		/// <summary>
		/// Get replicating workgroups.
		/// </summary>
		/// <param name="dbType">Vault or Library</param>
		[SoapHeader("KnowledgeLibraryHeader", typeof(KnowledgeLibraryHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
		[SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
		[OperationContract(Action = UriUID + "GetReplicatingWorkgroupsByDatabaseType")]
		public Services.Objects.v16.Workgroup[] GetReplicatingWorkgroupsByDatabaseType(DatabaseType dbType)
		{
            // Only the workgroups the selected database reports as replicating; master workgroups
            // are not added.
            IEnumerable<Connectivity.Core.Objects.Workgroup> wgrps = GetWorkgroupsByDatabaseType(dbType, subscribersOnly: true);
			return Workgroup.ToArray(wgrps);
		}

		/// <summary>
		/// Get the workgroups involved in a process given a database type (Vault or Library).
		/// </summary>
		[OperationContract(Action = UriUID + "GetWorkgroupsByDatabaseType")]
		[SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
		[SoapHeader("KnowledgeLibraryHeader", typeof(KnowledgeLibraryHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
		public Services.Objects.v16.Workgroup[] GetWorkgroupsByDatabaseType(DatabaseType dbType)
		{
            // Adds the master workgroups, or the unspecified ones if no master exists, after the
            // replicating list.
            IEnumerable<Connectivity.Core.Objects.Workgroup> wgrps = GetWorkgroupsByDatabaseType(dbType, subscribersOnly: false);
			return Workgroup.ToArray(wgrps);
		}

		/// <summary>
		/// Set default lease duration for all the replication operations on the master server.
		/// </summary>
		[OperationContract(Action = UriUID + "SetDefaultLeaseDuration")]
		[SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
		public void SetDefaultLeaseDuration(int leaseDurationInMinutes)
		{
			// The value is passed unchanged to the master service.
			s_MasterService.SetDefaultLeaseDuration(leaseDurationInMinutes);
		}

		/// <summary>
		/// Get default lease duration used for all the replication operations on the master server.
		/// </summary>
		[OperationContract(Action = UriUID + "GetDefaultLeaseDuration")]
		[SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
		public int GetDefaultLeaseDuration()
		{
			return s_MasterService.GetDefaultLeaseDuration();
		}

		[OperationContract(Action = UriUID + "GetOwnershipByEntityId")]
		[SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
		public ReplicationEntityOwnershipState[] GetOwnershipByEntityId(long[] entityIDs)
		{
			// Only the vault service is asked, and its results are converted one-for-one into web
			// states.
			var eoss = s_VaultService.GetEntityOwnership(entityIDs);
			return ReplicationEntityOwnershipState.ToArray(eoss);
		}

		/// <summary>
		/// This is an iterator, so nothing runs, including the throw for an invalid type, until the
		/// caller enumerates the result. In this class that is inside Workgroup.ToArray. For
		/// example, Vault with subscribersOnly false yields the vault's replicating workgroups,
		/// then the master workgroups. For KnowledgeMaster, the master's subscriber workgroups take
		/// the place of a replicating list.
		/// </summary>
		private static IEnumerable<Core.Objects.Workgroup> GetWorkgroupsByDatabaseType(DatabaseType dbType, bool subscribersOnly)
		{
			switch (dbType)
			{
				case DatabaseType.KnowledgeMaster:
					foreach (var wg in s_MasterService.GetAllWorkgroups(Connectivity.Core.Objects.ReplicationState.Subscriber))
						yield return wg;
					break;

				case DatabaseType.Vault:
					foreach (var wg in s_VaultService.GetReplicatingWorkgroups())
						yield return wg;
					break;

				case DatabaseType.Library:
					foreach (var wg in s_libraryService.GetReplicatingWorkgroups())
						yield return wg;
					break;

				default:
					throw new EncodableException(CoreErrCodes.INVALID_INPUT_PARAMS);
			}

			// Results are appended after the type-specific list with no de-duplication, so a
			// workgroup present in both lists is returned twice.
			if (!subscribersOnly)
			{
				// Get the master workgroup of the installation
				var masterWgrps = s_MasterService.GetAllWorkgroups(Connectivity.Core.Objects.ReplicationState.Master);

				// If the master workgroup is not set, fall back to the unspecified workgroups
				if (masterWgrps.Count == 0)
					masterWgrps = s_MasterService.GetAllWorkgroups(Connectivity.Core.Objects.ReplicationState.Unspecified);

				foreach (var wg in masterWgrps)
					yield return wg;
			}
		}

		#endregion Methods
	}
}
