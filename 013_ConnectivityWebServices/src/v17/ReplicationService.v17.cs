/*
 * Exposes replication administration as SOAP operations over XML serialization: reading and
 * transferring database and entity ownership, listing workgroups, and reading or setting the
 * default lease length. Each operation forwards to one of three static core services shared by all
 * instances, picking the knowledge master, vault or library service from a DatabaseType value, and
 * wraps the core results in v17 transport objects. Entity ownership goes through the vault
 * service, while lease defaults and plain workgroup lookups go through the master service.
 * Workgroup lists by database type come from a lazy iterator that runs only when Workgroup.ToArray
 * enumerates it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.Xml.Serialization;

using Connectivity.Core;
using Connectivity.Core.Exceptions;
using Connectivity.Core.Objects;
using Connectivity.Core.Services;
using Connectivity.Server.Common.Extensions;
using Connectivity.Web.Services.Objects.v17;
using Connectivity.Web.Services.v17.CompatibilityServices;

using Workgroup = Connectivity.Web.Services.Objects.v17.Workgroup;


namespace Connectivity.Web.Services.v17
{
	#region ReplicationService 
	/// <summary>
	/// Interface to the Connectivity Replication Services.
	/// </summary>
	[ServiceBehavior( Namespace = UriUID )]
	[ServiceContract( Namespace = UriUID, Name = "ReplicationService" )]
	[XmlSerializerFormat]
	[AspNetCompatibilityRequirements( RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed )]
	public class ReplicationService
	{
		#region Constants
		protected const string m_ServiceName = "Replication";
		protected const string m_ServiceSignatureChange = "11/15/2011";
		/// <summary>
		/// The versioned URI is both the contract namespace and the prefix of every operation's
		/// SOAP action, so changing it changes what existing clients must send.
		/// </summary>
		public const string UriUID = "http://AutodeskDM/Services/Replication/11/15/2011/";
		#endregion

		/// <summary>
		/// These are static, so one instance of each core service serves every request to every
		/// ReplicationService instance.
		/// </summary>
		protected static KnowledgeMasterService s_MasterService = new KnowledgeMasterService();
		protected static Connectivity.Core.Services.KnowledgeVaultService s_VaultService = new Connectivity.Core.Services.KnowledgeVaultService();
		protected static Connectivity.Core.Services.KnowledgeLibraryService s_libraryService = new Connectivity.Core.Services.KnowledgeLibraryService();

		#region Replication API

		[OperationContract( Action = UriUID + "GetDatabaseOwnership" )]
		[SoapHeader( "KnowledgeLibraryHeader", typeof( KnowledgeLibraryHeader ), Direction = SoapHeaderDirection.In, Namespace = UriUID )]
		[SoapHeader( "SecurityHeader", typeof( SecurityHeader ), Direction = SoapHeaderDirection.In, Namespace = UriUID )]
		public ReplicationAdminOwnershipState GetDatabaseOwnership( DatabaseType dbType )
		{
			// Dispatches on dbType to the service that owns that database and reads its
			// administrative ownership.
			AdminOwnershipState ao;

			switch ( dbType )
			{
				case ReplicationService.DatabaseType.KnowledgeMaster:
					ao = s_MasterService.GetAdminOwnership();
					break;
				case ReplicationService.DatabaseType.Vault:
					ao = s_VaultService.GetAdminOwnership();
					break;
				case ReplicationService.DatabaseType.Library:
					ao = s_libraryService.GetAdminOwnership();
					break;
				default:
					// Values outside the three named members, for example (DatabaseType)3 sent by
					// a client, end here with X_INVALID_DATABASE_TYPE.
					throw new EncodableException( CoreErrCodes.X_INVALID_DATABASE_TYPE );
			}

			return new ReplicationAdminOwnershipState( ao );
		}

		[OperationContract( Action = UriUID + "TransferDatabaseOwnership" )]
		[SoapHeader( "KnowledgeLibraryHeader", typeof( KnowledgeLibraryHeader ), Direction = SoapHeaderDirection.In, Namespace = UriUID )]
		[SoapHeader( "SecurityHeader", typeof( SecurityHeader ), Direction = SoapHeaderDirection.In, Namespace = UriUID )]
		public void TransferDatabaseOwnership( DatabaseType dbType, long transferToWorkgroupID, int leaseDurationInMinutes )
		{
			// Same dispatch as GetDatabaseOwnership; the chosen service receives the target
			// workgroup and lease length unchanged.
			switch ( dbType )
			{
				case ReplicationService.DatabaseType.KnowledgeMaster:
					s_MasterService.TransferAdminOwnership( transferToWorkgroupID, leaseDurationInMinutes );
					break;
				case ReplicationService.DatabaseType.Vault:
					s_VaultService.TransferAdminOwnership( transferToWorkgroupID, leaseDurationInMinutes );
					break;
				case ReplicationService.DatabaseType.Library:
					s_libraryService.TransferAdminOwnership( transferToWorkgroupID, leaseDurationInMinutes );
					break;
				default:
					throw new EncodableException( CoreErrCodes.X_INVALID_DATABASE_TYPE );
			}
		}

		[OperationContract( Action = UriUID + "TransferEntityGroupOwnership" )]
		[SoapHeader( "SecurityHeader", typeof( SecurityHeader ), Direction = SoapHeaderDirection.In, Namespace = UriUID )]
		public ReplicationEntityOwnershipTransferStatus[] TransferEntityGroupOwnership( long transferToWorkgroupID, LongArray[] entityIDGroups, int leaseDurationInMinutes )
		{
			// Unwraps each LongArray into a jagged array with one row per entity group; for two
			// groups {1,2} and {3} it becomes [[1,2],[3]].
			long[][] entityIDNativeGroups = new long[ entityIDGroups.Length ][];
			for ( int i = 0; i < entityIDGroups.Length; i++ )
			{
				LongArray longArray = entityIDGroups[ i ];
				// A null group stops the call before any ownership is transferred.
				if ( longArray == null )
					throw new CoreException( CoreErrCodes.X_INVALID_DATABASE_TYPE );
				entityIDNativeGroups[ i ] = longArray.Items;
			}

			// Entity ownership is always transferred through the vault service.
			return ReplicationEntityOwnershipTransferStatus.ToArray( s_VaultService.TransferEntityGroupOwnership( transferToWorkgroupID, entityIDNativeGroups, leaseDurationInMinutes ) );
		}

		[OperationContract( Action = UriUID + "GetLocalWorkgroup" )]
		public Workgroup GetLocalWorkgroup()
		{
			// Wraps the master service's local workgroup in the v17 transport type.
			return new Workgroup( s_MasterService.GetLocalWorkgroup() );
		}

		[OperationContract( Action = UriUID + "GetWorkgroupByDatabaseServer" )]
		public Workgroup GetWorkgroupByDatabaseServer( string dbServer )
		{
			return new Workgroup( s_MasterService.GetWorkgroup( dbServer ) );
		}

		[OperationContract( Action = UriUID + "GetAllWorkgroups" )]
		public Workgroup[] GetAllWorkgroups()
		{
			return Workgroup.ToArray( s_MasterService.GetAllWorkgroups() );
		}

		/// <summary>
		/// This is a lazy iterator: none of this body runs, and an invalid dbType does not throw,
		/// until the caller enumerates the result.
		/// </summary>
		private static IEnumerable<Core.Objects.Workgroup> GetWorkgroupsByDatabaseType( DatabaseType dbType, bool subscribersOnly )
		{
			ICollection<Core.Objects.Workgroup> workgroups;
			switch ( dbType )
			{
				// For the knowledge master, only workgroups in the Subscriber state are listed
				// first; vault and library ask their own service for replicating workgroups.
				case ReplicationService.DatabaseType.KnowledgeMaster:
					workgroups = s_MasterService.GetAllWorkgroups( Connectivity.Core.Objects.ReplicationState.Subscriber );
					break;
				case ReplicationService.DatabaseType.Vault:
					workgroups = s_VaultService.GetReplicatingWorkgroups();
					break;
				case ReplicationService.DatabaseType.Library:
					workgroups = s_libraryService.GetReplicatingWorkgroups();
					break;
				default:
					throw new EncodableException( CoreErrCodes.X_INVALID_DATABASE_TYPE );
			}

			foreach ( Core.Objects.Workgroup wg in workgroups )
			{
				yield return wg;
			}

			// Subscriber-only callers stop after the first list.
			if ( subscribersOnly )
				yield break;

			// Publishers are appended; if there are none, pending publishers are used instead. For
			// example, vault replicas A and B with no publisher and a pending publisher P yield A,
			// B, P.
			workgroups = s_MasterService.GetAllWorkgroups( Connectivity.Core.Objects.ReplicationState.Publisher );

			if ( workgroups.Count == 0 )
				workgroups = s_MasterService.GetAllWorkgroups( Connectivity.Core.Objects.ReplicationState.PendingPublisher );

			// No de-duplication is done, so a workgroup returned by both queries would appear
			// twice.
			foreach ( Core.Objects.Workgroup wg in workgroups )
			{
				yield return wg;
			}
		}

		[OperationContract( Action = UriUID + "GetReplicatingWorkgroupsByDatabaseType" )]
		[SoapHeader( "KnowledgeLibraryHeader", typeof( KnowledgeLibraryHeader ), Direction = SoapHeaderDirection.In, Namespace = UriUID )]
		[SoapHeader( "SecurityHeader", typeof( SecurityHeader ), Direction = SoapHeaderDirection.In, Namespace = UriUID )]
		public Workgroup[] GetReplicatingWorkgroupsByDatabaseType( DatabaseType dbType )
		{
			// Passing true limits the result to the first list, without publishers.
			IEnumerable<Core.Objects.Workgroup> workgroups = GetWorkgroupsByDatabaseType( dbType, true );
			return Workgroup.ToArray( workgroups );
		}

		[OperationContract( Action = UriUID + "GetWorkgroupsByDatabaseType" )]
		[SoapHeader( "KnowledgeLibraryHeader", typeof( KnowledgeLibraryHeader ), Direction = SoapHeaderDirection.In, Namespace = UriUID )]
		[SoapHeader( "SecurityHeader", typeof( SecurityHeader ), Direction = SoapHeaderDirection.In, Namespace = UriUID )]
		public Workgroup[] GetWorkgroupsByDatabaseType( DatabaseType dbType )
		{
			// Passing false adds the publisher or pending publisher workgroups after the
			// replicating ones.
			IEnumerable<Core.Objects.Workgroup> workgroups = GetWorkgroupsByDatabaseType( dbType, false );
			return Workgroup.ToArray( workgroups );
		}

		[OperationContract( Action = UriUID + "SetDefaultLeaseDuration" )]
		[SoapHeader( "SecurityHeader", typeof( SecurityHeader ), Direction = SoapHeaderDirection.In, Namespace = UriUID )]
		public void SetDefaultLeaseDuration( int leaseDurationInMinutes )
		{
			// The default lease is read and written only through the master service.
			s_MasterService.SetDefaultLeaseDuration( leaseDurationInMinutes );
		}

		[OperationContract( Action = UriUID + "GetDefaultLeaseDuration" )]
		[SoapHeader( "SecurityHeader", typeof( SecurityHeader ), Direction = SoapHeaderDirection.In, Namespace = UriUID )]
		public int GetDefaultLeaseDuration()
		{
			return s_MasterService.GetDefaultLeaseDuration();
		}


		[OperationContract( Action = UriUID + "GetOwnershipByEntityId" )]
		[SoapHeader( "SecurityHeader", typeof( SecurityHeader ), Direction = SoapHeaderDirection.In, Namespace = UriUID )]
		public ReplicationEntityOwnershipState[] GetOwnershipByEntityId( long[] entityIDs )
		{
			// Ownership is looked up through the vault service and wrapped, one state per entry
			// the service returns.
			return ReplicationEntityOwnershipState.ToArray( s_VaultService.GetEntityOwnership( entityIDs ) );
		}

		#endregion // Replication API

		#region Nested Types

		/// <summary>
		/// The members take the implicit values 0, 1 and 2; the switches above treat any other
		/// value as invalid.
		/// </summary>
		public enum DatabaseType
		{
			KnowledgeMaster,
			Vault,
			Library
		}

		#endregion // Nested Types
	}
	#endregion 
}
