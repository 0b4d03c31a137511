/*
 * Exposes administration operations as a SOAP service: clearing caches, reading server
 * configuration, and managing users, roles, permissions, groups, group membership, group-to-vault
 * links and a domain-user-on-login flag. Every operation forwards its arguments to one static core
 * AdminService instance and converts whatever comes back into wire types, mostly from the v16
 * namespace with v17 types for groups. Core results that arrive as an untyped ArrayList are copied
 * element by element into typed arrays. Most of those methods return null rather than an empty
 * array when nothing comes back. No operation depends on another having been called first.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.Xml.Serialization;
using System.Collections;
using Connectivity.Server.Common.Extensions;

namespace Connectivity.Web.Services.v16
{
    /// <summary>
    /// XmlSerializerFormat makes the messages use XmlSerializer instead of the data contract
    /// serializer, so the wire types must serialize under its rules. The AspNetCompatibility mode
    /// Allowed lets the service run with ASP.NET compatibility switched on or off. The contract and
    /// behavior namespaces repeat the UriUID literal and must stay identical to it.
    /// </summary>
    [XmlSerializerFormat]
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    [ServiceContract(Name = "AdminService", Namespace = "http://AutodeskDM/Services/AdminService/1/20/2011/")]
	[ServiceBehavior(Namespace = "http://AutodeskDM/Services/AdminService/1/20/2011/")]
	public class AdminService
	{
		/// <summary>
		/// Holds the service name that also appears as the contract Name below; it has to be a
		/// const to be usable in the same way as UriUID.
		/// </summary>
		protected const String m_ServiceName = "AdminService";
		/// <summary>
		/// Holds the date that forms the last path segment of every namespace and Action string in
		/// this class.
		/// </summary>
		protected const String m_ServiceSignatureChange = "1/20/2011";
		/// <summary>
		/// Must be a compile-time constant because it is passed as an attribute argument in every
		/// SoapHeader attribute; if this value changes, the literal namespaces and Action URIs
		/// would need the same change.
		/// </summary>
		public const String UriUID = "http://AutodeskDM/Services/AdminService/1/20/2011/";

		/// <summary>
		/// This single instance is created when the type initializes and is shared by every service
		/// instance and every concurrent request, so any state the core object keeps is seen by all
		/// callers.
		/// </summary>
		protected static Connectivity.Core.Services.AdminService adminService = new Connectivity.Core.Services.AdminService();

#region AdminService

		/// <summary>
		/// Returns nothing; any exception thrown by the core call propagates to the caller as a
		/// fault.
		/// </summary>
		[OperationContract(Action = "http://AutodeskDM/Services/AdminService/1/20/2011/ClearCaches")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
		public void ClearCaches()
		{
			adminService.ClearCaches();
		}

		[OperationContract(Action = "http://AutodeskDM/Services/AdminService/1/20/2011/GetServerConfiguration")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
		public Objects.v16.ServerConfiguration GetServerConfiguration()
		{
			// Passes the core configuration object to the v16 ServerConfiguration constructor,
			// which builds the object returned to the caller.
			return new Objects.v16.ServerConfiguration(adminService.GetServerConfiguration());
		}

#endregion

#region User and Roles and Permissions

		[OperationContract(Action = "http://AutodeskDM/Services/AdminService/1/20/2011/GetAllUsers")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
		public Objects.v16.User[] GetAllUsers()
		{
            // The static ToArray helper on the v16 User type does the conversion, so any empty or
            // null handling here is decided there and not by the loop pattern used further down.
            return Objects.v16.User.ToArray(adminService.GetAllUsers());
		}

		[OperationContract(Action = "http://AutodeskDM/Services/AdminService/1/20/2011/GetAllRoles")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
		public Objects.v16.Role[] GetAllRoles()
		{
            // Uses the same conversion through a helper as GetAllUsers, here with the v16 Role
            // type.
            return Objects.v16.Role.ToArray(adminService.GetAllRoles());
		}

		[OperationContract(Action = "http://AutodeskDM/Services/AdminService/1/20/2011/GetRolesByUserId")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
		public Objects.v16.Role[] GetRolesByUserId(Int64 userId)
		{
            // Returns the roles for one user id, converted by the same Role helper as GetAllRoles.
            return Objects.v16.Role.ToArray(adminService.GetRolesByUserId(userId));
		}

		[OperationContract(Action = "http://AutodeskDM/Services/AdminService/1/20/2011/GetPermissionsByRoleId")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
		public Objects.v16.Permis[] GetPermissionsByRoleId(Int64 roleId)
		{
            // Permissions use the Permis wire type and its ToArray helper; the role id is passed
            // unchanged.
            return Objects.v16.Permis.ToArray(adminService.GetPermissionsByRoleId(roleId));
		}

		[OperationContract(Action = "http://AutodeskDM/Services/AdminService/1/20/2011/GetPermissionsByUserId")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
		public Objects.v16.Permis[] GetPermissionsByUserId(Int64 userId)
		{
            // Same as GetPermissionsByRoleId but keyed by user id; which permissions count for a
            // user is decided by the core call.
            return Objects.v16.Permis.ToArray(adminService.GetPermissionsByUserId(userId));
		}

        [OperationContract(Action = "http://AutodeskDM/Services/AdminService/1/20/2011/AddUserRole")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
		public void AddUserRole(Int64 userId, Int64 roleId)
		{
			// Links one user to one role; the matching removal is DeleteUserRole with the same
			// argument pair.
			adminService.AddUserRole(userId, roleId);
		}

		[OperationContract(Action = "http://AutodeskDM/Services/AdminService/1/20/2011/DeleteUserRole")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
		public void DeleteUserRole(Int64 userId, Int64 roleId)
		{
			// Removes the link that AddUserRole creates for the same userId and roleId.
			adminService.DeleteUserRole(userId, roleId);
		}

		[OperationContract(Action = "http://AutodeskDM/Services/AdminService/1/20/2011/AddUser")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public Objects.v16.User AddUser(String userName, String password, Objects.v16.AuthTyp atype, String firstName, String lastName, String email, bool isActive, Int64[] roleIdArray, Int64[] vaultIdArray)
		{
            // Arguments reach the core method in the order they are received; the role and vault
            // id arrays pass through as given, including null.
            Core.Objects.User u = adminService.AddUser(userName, password, atype, firstName, lastName, email, isActive, roleIdArray, vaultIdArray);
            // Wraps the created core user, so the caller gets back whatever the core assigned,
            // such as the new id.
            return new Objects.v16.User(u);
		}

		[OperationContract(Action = "http://AutodeskDM/Services/AdminService/1/20/2011/UpdateUserInfo")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
		public void UpdateUserInfo(Int64 userId, String userName, Objects.v16.AuthTyp atype, String firstName, String lastName, String email, bool isActive, Int64[] roleIdArray, Int64[] vaultIdArray)
		{
			// The wire order (userName, atype, firstName, lastName, email) differs from the core
			// signature, which takes atype after email; this call reorders them, so adding or
			// moving a parameter here needs care to keep the mapping straight.
			adminService.UpdateUserInfo(userId, userName, firstName, lastName, email, atype, isActive, roleIdArray, vaultIdArray);
		}

		[OperationContract(Action = "http://AutodeskDM/Services/AdminService/1/20/2011/UpdateUser")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
		public void UpdateUser(Int64 userId, String firstName, String lastName, String email)
		{
			// Changes only the names and email; user name, auth type, active flag, roles and
			// vaults are not passed and are left to the core.
			adminService.UpdateUser(userId, firstName, lastName, email);
		}

		[OperationContract(Action = "http://AutodeskDM/Services/AdminService/1/20/2011/UpdatePassword")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
		public void UpdatePassword(Int64 userId, String password)
		{
			// The password string is forwarded exactly as received; this layer does no checking or
			// transformation of it.
			adminService.UpdatePassword(userId, password);
		}


		[OperationContract(Action = "http://AutodeskDM/Services/AdminService/1/20/2011/GetUserInfoByUserId")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
		public Objects.v16.UserInfo GetUserInfoByUserId(Int64 userId)
		{
			// Wraps a single core UserInfo for the given id in the v16 type.
			return new Objects.v16.UserInfo(adminService.GetUserInfoByUserId(userId));
		}

		[OperationContract(Action = "http://AutodeskDM/Services/AdminService/1/20/2011/GetUserInfosByUserIds")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
		public Objects.v16.UserInfo[] GetUserInfosByUserIds(Int64[] userIdArray)
		{
			// The core returns an untyped ArrayList, so each element is cast below; an element
			// that is not a core UserInfo would throw InvalidCastException.
			ArrayList tmpArrayLst = adminService.GetUserInfos(userIdArray);
			// A null or empty list falls through to return null, so a caller receives null, not a
			// zero-length array, when no infos come back.
			if (tmpArrayLst != null && tmpArrayLst.Count > 0)
			{
				Objects.v16.UserInfo[] v16ObjectsUserInfo = new Objects.v16.UserInfo[tmpArrayLst.Count];
				// Copies in list order, so for three returned infos the result has length 3 with
				// element i built from list item i.
				for (int i = 0; i < tmpArrayLst.Count; i++)
				{
					v16ObjectsUserInfo[i] = new Objects.v16.UserInfo((Connectivity.Core.Objects.UserInfo)tmpArrayLst[i]);
				}
				return v16ObjectsUserInfo;
			}
			return null;
		}

		[OperationContract(Action = "http://AutodeskDM/Services/AdminService/1/20/2011/GetUserByUserId")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
		public Objects.v16.User GetUserByUserId(Int64 userId)
		{
			// Same wrapping as GetUserInfoByUserId but returns the fuller v16 User type.
			return new Objects.v16.User(adminService.GetUserByUserId(userId));
		}

#endregion

#region Group

		[OperationContract(Action = "http://AutodeskDM/Services/AdminService/1/20/2011/AddGroup")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public Objects.v17.Group AddGroup(String groupName, Objects.v16.AuthTyp atype, bool isActive, String emailDL, Int64[] roleIdArray, Int64[] vaultIdArray)
		{
            // Group operations return v17 Group and GroupInfo wire types even though the auth type
            // parameter is still the v16 AuthTyp.
            return new Objects.v17.Group(adminService.AddGroup(groupName, atype, isActive, emailDL, roleIdArray, vaultIdArray));
		}

		[OperationContract(Action = "http://AutodeskDM/Services/AdminService/1/20/2011/GetGroupById")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public Objects.v17.Group GetGroupById(Int64 groupId)
		{
            // GetGroupById and GetGroupByName call two core GetGroup overloads, one taking the id
            // and one taking the name.
            return new Objects.v17.Group(adminService.GetGroup(groupId));
		}

		[OperationContract(Action = "http://AutodeskDM/Services/AdminService/1/20/2011/GetGroupByName")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public Objects.v17.Group GetGroupByName(String groupName)
		{
            return new Objects.v17.Group(adminService.GetGroup(groupName));
		}

        [OperationContract(Action = "http://AutodeskDM/Services/AdminService/1/20/2011/GetGroupInfoByGroupId")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public Objects.v17.GroupInfo GetGroupInfoByGroupId(Int64 groupId)
        {
            // Wraps a single core GroupInfo in the v17 type; the batch form below uses the
            // ArrayList copy pattern instead.
            return new Objects.v17.GroupInfo(adminService.GetGroupInfo(groupId));
        }

		[OperationContract(Action = "http://AutodeskDM/Services/AdminService/1/20/2011/GetGroupInfosByGroupIds")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
		public Objects.v17.GroupInfo[] GetGroupInfosByGroupIds(Int64[] groupIdArray)
		{
			// Follows the same pattern as GetUserInfosByUserIds: it casts each element to a core
			// GroupInfo and returns null when the list is null or empty.
			ArrayList tmpArrayLst = adminService.GetGroupInfos(groupIdArray);
			if (tmpArrayLst != null && tmpArrayLst.Count > 0)
			{
                Objects.v17.GroupInfo[] v17ObjectsGroupInfo = new Objects.v17.GroupInfo[tmpArrayLst.Count];
				for (int i = 0; i < tmpArrayLst.Count; i++)
				{
                    v17ObjectsGroupInfo[i] = new Objects.v17.GroupInfo((Connectivity.Core.Objects.GroupInfo)tmpArrayLst[i]);
				}
                return v17ObjectsGroupInfo;
			}
			return null;
		}

		[OperationContract(Action = "http://AutodeskDM/Services/AdminService/1/20/2011/GetAllGroups")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public Objects.v17.Group[] GetAllGroups()
		{
			// Returns null instead of an empty array when the core reports no groups.
			ArrayList tmpArrayLst = adminService.GetAllGroups();
			if (tmpArrayLst != null && tmpArrayLst.Count > 0)
			{
                Objects.v17.Group[] v17ObjectsGroup = new Objects.v17.Group[tmpArrayLst.Count];
				for (int i = 0; i < tmpArrayLst.Count; i++)
				{
                    v17ObjectsGroup[i] = new Objects.v17.Group((Connectivity.Core.Objects.Group)tmpArrayLst[i]);
				}
                return v17ObjectsGroup;
			}
			return null;
		}

		[OperationContract(Action = "http://AutodeskDM/Services/AdminService/1/20/2011/GetGroupsByIds")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public Objects.v17.Group[] GetGroupsByIds(Int64[] groupIdArray)
		{
			// Calls the id-array overload of the core GetGroups; GetGroupsByNames uses the
			// string-array overload, and both convert results the same way.
			ArrayList tmpArrayLst = adminService.GetGroups(groupIdArray);
			if (tmpArrayLst != null && tmpArrayLst.Count > 0)
			{
                Objects.v17.Group[] v17ObjectsGroup = new Objects.v17.Group[tmpArrayLst.Count];
				for (int i = 0; i < tmpArrayLst.Count; i++)
				{
                    v17ObjectsGroup[i] = new Objects.v17.Group((Connectivity.Core.Objects.Group)tmpArrayLst[i]);
				}
                return v17ObjectsGroup;
			}
			return null;
		}

		[OperationContract(Action = "http://AutodeskDM/Services/AdminService/1/20/2011/GetGroupsByNames")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
		public Objects.v17.Group[] GetGroupsByNames(String[] groupNameArray)
		{
			// Each element must be a core Group for the cast below; if the core returns no
			// matches, the caller receives null.
			ArrayList tmpArrayLst = adminService.GetGroups(groupNameArray);
			if (tmpArrayLst != null && tmpArrayLst.Count > 0)
			{
                Objects.v17.Group[] v17ObjectsGroup = new Objects.v17.Group[tmpArrayLst.Count];
				for (int i = 0; i < tmpArrayLst.Count; i++)
				{
                    v17ObjectsGroup[i] = new Objects.v17.Group((Connectivity.Core.Objects.Group)tmpArrayLst[i]);
				}
                return v17ObjectsGroup;
			}
			return null;
		}

		[OperationContract(Action = "http://AutodeskDM/Services/AdminService/1/20/2011/UpdateGroupInfo")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public Objects.v17.GroupInfo UpdateGroupInfo(Int64 groupId, String groupName, Objects.v16.AuthTyp atype, String emailDL, bool isActive, Int64[] roleIdArray, Int64[] vaultIdArray,
                                    Int64[] userIdArray, Int64[] groupIdArray)
		{
            // The wire order (groupName, atype, emailDL) is reordered for the core, which takes
            // emailDL before atype. The result is the updated group info returned by the core,
            // wrapped as v17.
            return new Objects.v17.GroupInfo(adminService.UpdateGroup(groupId, groupName, emailDL, atype, isActive, roleIdArray, vaultIdArray, userIdArray, groupIdArray));
		}

        [OperationContract(Action = "http://AutodeskDM/Services/AdminService/1/20/2011/GetMemberGroupsByGroupId")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public Objects.v17.Group[] GetMemberGroupsByGroupId(Int64 groupId)
        {
            // Uses the core GetGroupChildGroups call, which differs from
            // GetGroupEffectiveChildGroupIds used by GetChildGroupIdsByGroupId; the two operations
            // should not be treated as interchangeable.
            ArrayList tmpArrayLst = adminService.GetGroupChildGroups(groupId);
            if (tmpArrayLst != null && tmpArrayLst.Count > 0)
            {
                Objects.v17.Group[] v17ObjectsGroup = new Objects.v17.Group[tmpArrayLst.Count];
                for (int i = 0; i < tmpArrayLst.Count; i++)
                {
                    v17ObjectsGroup[i] = new Objects.v17.Group((Connectivity.Core.Objects.Group)tmpArrayLst[i]);
                }
                return v17ObjectsGroup;
            }
            return null;
        }

        [OperationContract(Action = "http://AutodeskDM/Services/AdminService/1/20/2011/GetMemberUsersByGroupId")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public Objects.v16.User[] GetMemberUsersByGroupId(Int64 groupId)
        {
            // Member users are cast to core User and wrapped as v16 User; a group with no member
            // users yields null.
            ArrayList tmpArrayLst = adminService.GetGroupChildUsers(groupId);
            if (tmpArrayLst != null && tmpArrayLst.Count > 0)
            {
                Objects.v16.User[] v16ObjectsUser = new Objects.v16.User[tmpArrayLst.Count];
                for (int i = 0; i < tmpArrayLst.Count; i++)
                {
                    v16ObjectsUser[i] = new Objects.v16.User((Connectivity.Core.Objects.User)tmpArrayLst[i]);
                }
                return v16ObjectsUser;
            }
            return null;
        }

		[OperationContract(Action = "http://AutodeskDM/Services/AdminService/1/20/2011/AddGroupRole")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
		public void AddGroupRole(Int64 groupId, Int64 roleId)
		{
			// Links a group to a role; DeleteGroupRole with the same pair removes the link.
			adminService.AddGroupRole(groupId, roleId);
		}

		[OperationContract(Action = "http://AutodeskDM/Services/AdminService/1/20/2011/DeleteGroupRole")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
		public void DeleteGroupRole(Int64 groupId, Int64 roleId)
		{
			adminService.DeleteGroupRole(groupId, roleId);
		}

		[OperationContract(Action = "http://AutodeskDM/Services/AdminService/1/20/2011/AddGroupToVault")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
		public void AddGroupToVault(Int64 groupId, Int64 vaultId)
		{
			// Links a group to a vault; DeleteGroupFromVault with the same pair removes it.
			adminService.AddGroupToVault(groupId, vaultId);
		}

		[OperationContract(Action = "http://AutodeskDM/Services/AdminService/1/20/2011/DeleteGroupFromVault")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
		public void DeleteGroupFromVault(Int64 groupId, Int64 vaultId)
		{
			adminService.DeleteGroupFromVault(groupId, vaultId);
		}

        [OperationContract(Action = "http://AutodeskDM/Services/AdminService/1/20/2011/AddUserToGroup")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public void AddUserToGroup(Int64 userId, Int64 parentGroupId)
        {
            // Builds a one-element id array so the single-user path goes through the same core
            // batch call as AddUsersToGroup and behaves the same way.
            adminService.AddUsersToGroup(new Int64[] { userId }, parentGroupId);
        }

		[OperationContract(Action = "http://AutodeskDM/Services/AdminService/1/20/2011/AddUsersToGroup")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
		public void AddUsersToGroup(Int64[] userIdArray, Int64 parentGroupId)
		{
			// Forwards the whole array in one core call; handling of empty arrays or duplicate ids
			// is left to the core.
			adminService.AddUsersToGroup(userIdArray, parentGroupId);
		}

        [OperationContract(Action = "http://AutodeskDM/Services/AdminService/1/20/2011/DeleteUserFromGroup")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public void DeleteUserFromGroup(Int64 userId, Int64 parentGroupId)
        {
            // Wraps the single id in a one-element array and reuses the batch removal used by
            // DeleteUsersFromGroup.
            adminService.DeleteUsersFromGroup(new Int64[] { userId }, parentGroupId);
        }

		[OperationContract(Action = "http://AutodeskDM/Services/AdminService/1/20/2011/DeleteUsersFromGroup")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
		public void DeleteUsersFromGroup(Int64[] userIdArray, Int64 parentGroupId)
		{
			adminService.DeleteUsersFromGroup(userIdArray, parentGroupId);
		}

        [OperationContract(Action = "http://AutodeskDM/Services/AdminService/1/20/2011/AddGroupToGroup")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public void AddGroupToGroup(Int64 groupId, Int64 parentGroupId)
        {
            // Nests one group under parentGroupId through the batch core call, with a one-element
            // array as in AddUserToGroup.
            adminService.AddGroupsToGroup(new Int64[] { groupId }, parentGroupId);
        }

		[OperationContract(Action = "http://AutodeskDM/Services/AdminService/1/20/2011/AddGroupsToGroup")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
		public void AddGroupsToGroup(Int64[] groupIdArray, Int64 parentGroupId)
		{
			// Adds every id in the array under the same parent group in a single core call.
			adminService.AddGroupsToGroup(groupIdArray, parentGroupId);
		}

        [OperationContract(Action = "http://AutodeskDM/Services/AdminService/1/20/2011/DeleteGroupFromGroup")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public void DeleteGroupFromGroup(Int64 groupId, Int64 parentGroupId)
        {
            // Single-group form of DeleteGroupsFromGroup, built from a one-element array.
            adminService.DeleteGroupsFromGroup(new Int64[] { groupId }, parentGroupId);
        }

		[OperationContract(Action = "http://AutodeskDM/Services/AdminService/1/20/2011/DeleteGroupsFromGroup")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
		public void DeleteGroupsFromGroup(Int64[] groupIdArray, Int64 parentGroupId)
		{
			// Removes each listed group from parentGroupId in one core call.
			adminService.DeleteGroupsFromGroup(groupIdArray, parentGroupId);
		}

        [OperationContract(Action = "http://AutodeskDM/Services/AdminService/1/20/2011/GetChildGroupIdsByGroupId")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public Int64[] GetChildGroupIdsByGroupId(Int64 groupId)
        {
            // Takes its ids from the core call named Effective, not from the GetGroupChildGroups
            // call used by GetMemberGroupsByGroupId.
            ArrayList groupIds = adminService.GetGroupEffectiveChildGroupIds(groupId);
            // ToArray(typeof(long)) builds a long[], which is the same type as Int64[], so the
            // cast succeeds; every element must be a boxed long or the copy throws. Unlike the
            // list methods above, there is no null check: an empty list gives a zero-length array
            // and a null list throws NullReferenceException.
            return (Int64[])groupIds.ToArray(typeof(long));
        }

        [OperationContract(Action = "http://AutodeskDM/Services/AdminService/1/20/2011/GetParentGroupIdsByGroupId")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public Int64[] GetParentGroupIdsByGroupId(Int64 groupId)
        {
            // Mirrors GetChildGroupIdsByGroupId in the other direction, using the core Effective
            // parent-id call.
            ArrayList groupIds = adminService.GetGroupEffectiveParentGroupIds(groupId);
            // The same long[] conversion and the same empty and null behavior apply as in
            // GetChildGroupIdsByGroupId.
            return (Int64[])groupIds.ToArray(typeof(long));
        }

        [OperationContract(Action = "http://AutodeskDM/Services/AdminService/1/20/2011/GetCreateDomainUserOnLogin")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public bool GetCreateDomainUserOnLogin()
        {
            // Reads the flag that SetCreateDomainUserOnLogin writes; both go straight to the core
            // with no caching in this class.
            return adminService.GetCreateDomainUserOnLogin();
        }

        [OperationContract(Action = "http://AutodeskDM/Services/AdminService/1/20/2011/SetCreateDomainUserOnLogin")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
        public void SetCreateDomainUserOnLogin(bool flag)
        {
            // Stores the flag through the core; the value is passed through unchanged.
            adminService.SetCreateDomainUserOnLogin(flag);
        }
#endregion

	}
}
