/*
 * Exposes user, role, permission, group, vault-membership and login-setting administration as SOAP
 * operations in a WCF service contract. Each operation forwards its arguments to one shared core
 * admin service and wraps the core results in web-service object types. Single results are wrapped
 * by a constructor. Typed lists are converted through the ToArray helpers of those types. Untyped
 * ArrayList results are copied element by element into typed arrays, and those methods return null
 * when the core gives back nothing. Single-item membership changes are sent to the core as
 * one-element batches, so one core method covers both the single and the batch operation.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.Services;
using System.Xml.Serialization;
using System.Collections;
using System.ServiceModel;
using System.ServiceModel.Activation;

using Connectivity.Server.Common.Extensions;

namespace Connectivity.Web.Services.v17
{
    /// <summary>
    /// The contract, its service behaviour and each operation's SOAP action share the same
    /// namespace string, so a client built against this namespace matches both message elements and
    /// actions. XmlSerializerFormat makes WCF use XmlSerializer, which the wrapper object types
    /// must support.
    /// </summary>
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    [ServiceBehavior(Namespace = "http://AutodeskDM/Services/AdminService/11/15/2011/")]
    [ServiceContract(Name = "AdminService", Namespace = "http://AutodeskDM/Services/AdminService/11/15/2011/")]
    [XmlSerializerFormat]
    public class AdminService
    {
        protected const string m_ServiceName = "AdminService";
        protected const string m_ServiceSignatureChange = "11/15/2011";
        /// <summary>
        /// Public so other code can reuse it; each OperationContract Action is built by appending
        /// the operation name to this string, for example UriUID + "ClearCaches".
        /// </summary>
        public const string UriUID = "http://AutodeskDM/Services/AdminService/11/15/2011/";
        /// <summary>
        /// Static, so one core instance is created when the class is first initialised and is
        /// shared by every service instance and every concurrent request; any state the core object
        /// keeps is therefore shared across calls.
        /// </summary>
        protected static Connectivity.Core.Services.AdminService adminService = new Connectivity.Core.Services.AdminService();
        #region Administor API

        /// <summary>
        /// Has no result and no arguments; the whole effect is whatever the core ClearCaches call
        /// does.
        /// </summary>
        [OperationContract(Action = UriUID + "ClearCaches")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.In)]
        public void ClearCaches()
        {
            adminService.ClearCaches();
        }

        /// <summary>
        /// Wraps the core configuration in the v16 wrapper type, while the user, role and group
        /// operations use v17 types, so a client of this contract handles types from both object
        /// namespaces.
        /// </summary>
        [OperationContract(Action = UriUID + "GetServerConfiguration")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.In)]
        public Connectivity.Web.Services.Objects.v16.ServerConfiguration GetServerConfiguration()
        {
            return new Connectivity.Web.Services.Objects.v16.ServerConfiguration(adminService.GetServerConfiguration());
        }

        /// <summary>
        /// The core user list goes through the v17 User.ToArray helper, so how empty or null input
        /// is handled is decided there, not in this method.
        /// </summary>
        [OperationContract(Action = UriUID + "GetAllUsers")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.In)]
        public Connectivity.Web.Services.Objects.v17.User[] GetAllUsers()
        {
            return Connectivity.Web.Services.Objects.v17.User.ToArray(adminService.GetAllUsers());
        }

        /// <summary>
        /// Follows the same ToArray conversion pattern as GetAllUsers, using the v17 Role helper.
        /// </summary>
        [OperationContract(Action = UriUID + "GetAllRoles")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.In)]
        public Connectivity.Web.Services.Objects.v17.Role[] GetAllRoles()
        {  
            return Connectivity.Web.Services.Objects.v17.Role.ToArray(adminService.GetAllRoles());
        }
        /// <summary>
        /// Passes the user id through unchanged; the core call decides which roles are returned,
        /// and Role.ToArray shapes the reply.
        /// </summary>
        [OperationContract(Action = UriUID + "GetRolesByUserId")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.In)]
        public Connectivity.Web.Services.Objects.v17.Role[] GetRolesByUserId(long userId)
        {
            return Connectivity.Web.Services.Objects.v17.Role.ToArray(adminService.GetRolesByUserId(userId));
        }

        /// <summary>
        /// Permissions use the v16 Permis wrapper, not a v17 type.
        /// </summary>
        [OperationContract(Action = UriUID + "GetPermissionsByRoleId")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.In)]
        public Connectivity.Web.Services.Objects.v16.Permis[] GetPermissionsByRoleId(long roleId)
        {
            return Connectivity.Web.Services.Objects.v16.Permis.ToArray(adminService.GetPermissionsByRoleId(roleId));
        }

        /// <summary>
        /// Same v16 Permis conversion as GetPermissionsByRoleId, but the lookup is keyed by a user
        /// id.
        /// </summary>
        [OperationContract(Action = UriUID + "GetPermissionsByUserId")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.In)]
        public Connectivity.Web.Services.Objects.v16.Permis[] GetPermissionsByUserId(long userId)
        {
            return Connectivity.Web.Services.Objects.v16.Permis.ToArray(adminService.GetPermissionsByUserId(userId));
        }

        /// <summary>
        /// Links a user id to a role id in the core service; DeleteUserRole below reverses this
        /// with the same argument pair.
        /// </summary>
        [OperationContract(Action = UriUID + "AddUserRole")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.In)]
        public void AddUserRole(long userId, long roleId)
        {
            adminService.AddUserRole(userId, roleId);
        }

        [OperationContract(Action = UriUID + "DeleteUserRole")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.In)]
        public void DeleteUserRole(long userId, long roleId)
        {
            adminService.DeleteUserRole(userId, roleId);
        }

        /// <summary>
        /// Creates a user and returns it wrapped as a v17 User, so the caller gets the values the
        /// core object holds after creation, not an echo of its own arguments.
        /// </summary>
        [OperationContract(Action = UriUID + "AddUser")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.In)]
        public Connectivity.Web.Services.Objects.v17.User AddUser(string userName, string password, Connectivity.Web.Services.Objects.v17.AuthTyp atype, string firstName, string lastName, string email, bool isActive, long[] roleIdArray, long[] vaultIdArray)
        {
            // The nine arguments are passed in the same order they are received, including the v17
            // AuthTyp value, which goes to the core without conversion.
            Connectivity.Core.Objects.User user = adminService.AddUser(userName, password, atype, firstName, lastName, email, isActive, roleIdArray, vaultIdArray);
            return new Connectivity.Web.Services.Objects.v17.User(user);
        }

        /// <summary>
        /// The argument order here differs from the core call below: atype comes second here but
        /// sixth in the core call.
        /// </summary>
        [OperationContract(Action = UriUID + "UpdateUserInfo")] 
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.In)]
        public void UpdateUserInfo(long userId, string userName, Connectivity.Web.Services.Objects.v17.AuthTyp atype, string firstName, string lastName, string email, bool isActive, long[] roleIdArray, long[] vaultIdArray)
        {
            // Reordered on purpose to match the core signature: userId, userName, firstName,
            // lastName, email, then atype. Swapping the strings here would store values in the
            // wrong fields with no compile error.
            adminService.UpdateUserInfo(userId, userName, firstName, lastName, email, atype, isActive, roleIdArray, vaultIdArray);
        }
        /// <summary>
        /// Narrower than UpdateUserInfo: only the name and email fields are passed, with no auth
        /// type, active flag, roles or vaults.
        /// </summary>
        [OperationContract(Action = UriUID + "UpdateUser")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.In)]
        public void UpdateUser(long userId, string firstName, string lastName, string email)
        {
            adminService.UpdateUser(userId, firstName, lastName, email);
        }

        /// <summary>
        /// The password string goes to the core as received; this method does no checking of its
        /// own.
        /// </summary>
        [OperationContract(Action = UriUID + "UpdatePassword")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.In)]
        public void UpdatePassword(long  userId, string password)
        {
            adminService.UpdatePassword(userId, password);
        }

        /// <summary>
        /// Builds a single v17 UserInfo from the core result by constructor, with no null check in
        /// this method.
        /// </summary>
        [OperationContract(Action = UriUID + "GetUserInfoByUserId")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.In)]
        public Connectivity.Web.Services.Objects.v17.UserInfo GetUserInfoByUserId(long userId)
        {
            return new Connectivity.Web.Services.Objects.v17.UserInfo(adminService.GetUserInfoByUserId(userId));
        }

        /// <summary>
        /// Unlike GetUserInfoByUserId, the core returns an untyped ArrayList here, so each element
        /// must be cast and wrapped one at a time.
        /// </summary>
        [OperationContract(Action = UriUID + "GetUserInfosByUserIds")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.In)]
        public Connectivity.Web.Services.Objects.v17.UserInfo[] GetUserInfosByUserIds(long[] userIdArray)
        {
            // The result count can differ from userIdArray.Length; the output array is sized from
            // what the core returns.
            ArrayList userInfos = adminService.GetUserInfos(userIdArray);
            // A null or empty core result both lead to a null reply, not an empty array, so
            // callers must check for null.
            if (userInfos != null && userInfos.Count > 0)
            {
                Connectivity.Web.Services.Objects.v17.UserInfo[] result = new Connectivity.Web.Services.Objects.v17.UserInfo[userInfos.Count];
                for (int i = 0; i < userInfos.Count; i++)
                {
                    // Each element must be a core UserInfo, or the cast throws
                    // InvalidCastException. Example: three items come back, so result has length 3
                    // and result[1] wraps userInfos[1], keeping the core order.
                    result[i] = new Connectivity.Web.Services.Objects.v17.UserInfo((Connectivity.Core.Objects.UserInfo)userInfos[i]);
                }
                return result;
            }
            // Reached when the core result is null or has a Count of 0.
            return null;
        }
        /// <summary>
        /// Wraps the core user with the same v17 User constructor that AddUser uses.
        /// </summary>
        [OperationContract(Action = UriUID + "GetUserByUserId")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.In)]
        public Connectivity.Web.Services.Objects.v17.User GetUserByUserId(long userId)
        {
            return new Connectivity.Web.Services.Objects.v17.User(adminService.GetUserByUserId(userId));
        }

        /// <summary>
        /// Creates a group and returns it as a v17 Group; emailDL is passed after isActive here,
        /// the same order as in the core call.
        /// </summary>
        [OperationContract(Action = UriUID + "AddGroup")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.In)]
        public Connectivity.Web.Services.Objects.v17.Group AddGroup(string groupName, Connectivity.Web.Services.Objects.v17.AuthTyp atype, bool isActive, string emailDL, long[] roleIdArray, long[] vaultIdArray)
        {
            return new Connectivity.Web.Services.Objects.v17.Group(
                adminService.AddGroup(groupName, atype, isActive, emailDL, roleIdArray, vaultIdArray));
        }

        /// <summary>
        /// GetGroupById and GetGroupByName call core GetGroup overloads, one taking a long id and
        /// one taking a string name.
        /// </summary>
        [OperationContract(Action = UriUID + "GetGroupById")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.In)]
        public Connectivity.Web.Services.Objects.v17.Group GetGroupById(long groupId)
        {
            return new Connectivity.Web.Services.Objects.v17.Group(adminService.GetGroup(groupId));
        }

        /// <summary>
        /// Uses the string overload of core GetGroup and wraps the result the same way as
        /// GetGroupById.
        /// </summary>
        [OperationContract(Action = UriUID + "GetGroupByName")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.In)]
        public Connectivity.Web.Services.Objects.v17.Group GetGroupByName(string groupName)
        {
            return new Connectivity.Web.Services.Objects.v17.Group(adminService.GetGroup(groupName));
        }

        /// <summary>
        /// Returns a GroupInfo wrapper rather than a Group, built by constructor from the core
        /// GetGroupInfo result.
        /// </summary>
        [OperationContract(Action = UriUID + "GetGroupInfoByGroupId")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.In)]
        public Connectivity.Web.Services.Objects.v17.GroupInfo GetGroupInfoByGroupId(long groupId)
        {
            return new Connectivity.Web.Services.Objects.v17.GroupInfo(adminService.GetGroupInfo(groupId));
        }

        /// <summary>
        /// Same ArrayList-to-array pattern as GetUserInfosByUserIds: null for a null or empty core
        /// result; otherwise one wrapped element per core item, each cast to core GroupInfo.
        /// </summary>
        [OperationContract(Action = UriUID + "GetGroupInfosByGroupIds")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.In)]
        public Connectivity.Web.Services.Objects.v17.GroupInfo[] GetGroupInfosByGroupIds(long[] groupIdArray)
        {
            ArrayList groupInfos = adminService.GetGroupInfos(groupIdArray);
            if (groupInfos != null && groupInfos.Count > 0)
            {
                Connectivity.Web.Services.Objects.v17.GroupInfo[] result = new Connectivity.Web.Services.Objects.v17.GroupInfo[groupInfos.Count];
                for (int i = 0; i < groupInfos.Count; i++)
                {
                    result[i] = new Connectivity.Web.Services.Objects.v17.GroupInfo((Connectivity.Core.Objects.GroupInfo)groupInfos[i]);
                }
                return result;
            }
            return null;
        }

        /// <summary>
        /// Indented differently from its neighbours but works the same: each core Group in the
        /// ArrayList is cast and wrapped, and an empty list gives null.
        /// </summary>
        [OperationContract(Action = UriUID + "GetAllGroups")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.In)]
        public Connectivity.Web.Services.Objects.v17.Group[] GetAllGroups()
        {
           ArrayList groups = adminService.GetAllGroups();
           if (groups != null && groups.Count > 0)
           {
               Connectivity.Web.Services.Objects.v17.Group[] result = new Connectivity.Web.Services.Objects.v17.Group[groups.Count];
               for (int i = 0; i < groups.Count; i++)
               {
                   result[i] = new Connectivity.Web.Services.Objects.v17.Group((Connectivity.Core.Objects.Group)groups[i]);
               }
               return result;
           }
           return null;
        }

        /// <summary>
        /// Calls the long[] overload of core GetGroups; GetGroupsByNames below calls the string[]
        /// overload and converts the result identically.
        /// </summary>
        [OperationContract(Action = UriUID + "GetGroupsByIds")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.In)]
        public Connectivity.Web.Services.Objects.v17.Group[] GetGroupsByIds(long[] groupIdArray)
        {
            ArrayList groups = adminService.GetGroups(groupIdArray);
            if (groups != null && groups.Count > 0)
            {
                Connectivity.Web.Services.Objects.v17.Group[] result = new Connectivity.Web.Services.Objects.v17.Group[groups.Count];
                for (int i = 0; i < groups.Count; i++)
                {
                    result[i] = new Connectivity.Web.Services.Objects.v17.Group((Connectivity.Core.Objects.Group)groups[i]);
                }
                return result;
            }
            return null;
        }

        /// <summary>
        /// The output length follows the core result, not groupNameArray; for example, two names
        /// for which the core returns one group give a one-element array.
        /// </summary>
        [OperationContract(Action = UriUID + "GetGroupsByNames")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.In)]
        public Connectivity.Web.Services.Objects.v17.Group[] GetGroupsByNames(string[] groupNameArray)
        {
            ArrayList groups = adminService.GetGroups(groupNameArray);
            if (groups != null && groups.Count > 0)
            {
                Connectivity.Web.Services.Objects.v17.Group[] result = new Connectivity.Web.Services.Objects.v17.Group[groups.Count];
                for (int i = 0; i < groups.Count; i++)
                {
                    result[i] = new Connectivity.Web.Services.Objects.v17.Group((Connectivity.Core.Objects.Group)groups[i]);
                }
                return result;
            }
            return null;
        }

        /// <summary>
        /// Updates the group's fields, roles, vaults and direct members in a single call and
        /// returns the updated GroupInfo.
        /// </summary>
        [OperationContract(Action = UriUID + "UpdateGroupInfo")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.In)]
        public Connectivity.Web.Services.Objects.v17.GroupInfo UpdateGroupInfo(long groupId, string groupName, Connectivity.Web.Services.Objects.v17.AuthTyp atype, string emailDL, bool isActive, long[] roleIdArray, long[] vaultIdArray, long[] userIdArray, long[] groupIdArray)
        {
            // Reordered to match the core signature: emailDL comes before atype in the core call
            // but after it here, and isActive moves from after emailDL to after atype. Example:
            // (id, name, atype, mail, true, ...) becomes core (id, name, mail, atype, true, ...).
            return new Connectivity.Web.Services.Objects.v17.GroupInfo(
                adminService.UpdateGroup(groupId, groupName, emailDL, atype, isActive, roleIdArray, vaultIdArray, userIdArray, groupIdArray));
        }

        /// <summary>
        /// Returns the child groups from core GetGroupChildGroups, cast and wrapped as v17 Group; a
        /// null or empty result gives null.
        /// </summary>
        [OperationContract(Action = UriUID + "GetMemberGroupsByGroupId")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.In)]
        public Connectivity.Web.Services.Objects.v17.Group[] GetMemberGroupsByGroupId(long groupId)
        {
            ArrayList groups = adminService.GetGroupChildGroups(groupId);
            if (groups != null && groups.Count > 0)
            {
                Connectivity.Web.Services.Objects.v17.Group[] result = new Connectivity.Web.Services.Objects.v17.Group[groups.Count];
                for (int i = 0; i < groups.Count; i++)
                {
                    result[i] = new Connectivity.Web.Services.Objects.v17.Group((Connectivity.Core.Objects.Group)groups[i]);
                }
                return result;
            }
            return null;
        }

        /// <summary>
        /// Same pattern for member users: each element is cast to core User and wrapped as v17
        /// User, and no members gives null.
        /// </summary>
        [OperationContract(Action = UriUID + "GetMemberUsersByGroupId")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.In)]
        public Connectivity.Web.Services.Objects.v17.User[] GetMemberUsersByGroupId(long groupId)
        {
            ArrayList users = adminService.GetGroupChildUsers(groupId);
            if (users != null && users.Count > 0)
            {
                Connectivity.Web.Services.Objects.v17.User[] result = new Connectivity.Web.Services.Objects.v17.User[users.Count];
                for (int i = 0; i < users.Count; i++)
                {
                    result[i] = new Connectivity.Web.Services.Objects.v17.User((Connectivity.Core.Objects.User)users[i]);
                }
                return result;
            }
            return null;
        }

        /// <summary>
        /// Group role links mirror the user role operations above, keyed by a group id instead of a
        /// user id.
        /// </summary>
        [OperationContract(Action = UriUID + "AddGroupRole")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.In)]
        public void AddGroupRole(long groupId, long roleId)
        {
            adminService.AddGroupRole(groupId, roleId);
        }

        [OperationContract(Action = UriUID + "DeleteGroupRole")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.In)]
        public void DeleteGroupRole(long groupId, long roleId)
        {
            adminService.DeleteGroupRole(groupId, roleId);
        }

        /// <summary>
        /// Adds the group to a vault; DeleteGroupFromVault reverses this with the same (groupId,
        /// vaultId) pair.
        /// </summary>
        [OperationContract(Action = UriUID + "AddGroupToVault")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.In)]
        public void AddGroupToVault(long groupId, long vaultId)
        {
            adminService.AddGroupToVault(groupId, vaultId);
        }

        [OperationContract(Action = UriUID + "DeleteGroupFromVault")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.In)]
        public void DeleteGroupFromVault(long groupId, long vaultId)
        {
            adminService.DeleteGroupFromVault(groupId, vaultId);
        }

        /// <summary>
        /// The single-user form exists for callers with one id; both forms reach the same core
        /// batch method.
        /// </summary>
        [OperationContract(Action = UriUID + "AddUserToGroup")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.In)]
        public void AddUserToGroup(long userId, long parentGroupId)
        {
            // Wraps the one id in a one-element array, so AddUserToGroup(5, 9) reaches the core as
            // AddUsersToGroup({5}, 9).
            adminService.AddUsersToGroup(new long[] { userId }, parentGroupId);
        }

        /// <summary>
        /// Batch form: the whole array is passed in one core call, not one call per user.
        /// </summary>
        [OperationContract(Action = UriUID + "AddUsersToGroup")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.In)]

        public void AddUsersToGroup(long[] userIdArray, long parentGroupId)
        {
            adminService.AddUsersToGroup(userIdArray, parentGroupId);
        }

        /// <summary>
        /// Wraps userId in a one-element array and calls the batch delete, mirroring
        /// AddUserToGroup.
        /// </summary>
        [OperationContract(Action = UriUID + "DeleteUserFromGroup")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.In)]
        public void DeleteUserFromGroup(long userId, long parentGroupId)
        {
            adminService.DeleteUsersFromGroup(new long[] { userId }, parentGroupId);
        }

        [OperationContract(Action = UriUID + "DeleteUsersFromGroup")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.In)]
        public void DeleteUsersFromGroup(long[] userIdArray, long parentGroupId)
        {
            adminService.DeleteUsersFromGroup(userIdArray, parentGroupId);
        }

        /// <summary>
        /// Nests one group under parentGroupId through the batch core method, like AddUserToGroup
        /// does for users.
        /// </summary>
        [OperationContract(Action = UriUID + "AddGroupToGroup")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.In)]
        public void AddGroupToGroup(long groupId, long parentGroupId)
        {
            adminService.AddGroupsToGroup(new long[] { groupId }, parentGroupId);
        }

        [OperationContract(Action = UriUID + "AddGroupsToGroup")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.In)]

        public void AddGroupsToGroup(long[] groupIdArray, long parentGroupId)
        {
            adminService.AddGroupsToGroup(groupIdArray, parentGroupId);
        }

        /// <summary>
        /// Single-group removal is a one-element call to core DeleteGroupsFromGroup.
        /// </summary>
        [OperationContract(Action = UriUID + "DeleteGroupFromGroup")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.In)]
        public void DeleteGroupFromGroup(long groupId, long parentGroupId)
        {
            adminService.DeleteGroupsFromGroup(new long[] { groupId }, parentGroupId);
        }

        [OperationContract(Action = UriUID + "DeleteGroupsFromGroup")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.In)]
        public void DeleteGroupsFromGroup(long[] groupIdArray, long parentGroupId)
        {
            adminService.DeleteGroupsFromGroup(groupIdArray, parentGroupId);
        }

        /// <summary>
        /// Calls the core "effective" child-id method, not GetGroupChildGroups, so the ids may
        /// differ from the groups returned by GetMemberGroupsByGroupId.
        /// </summary>
        [OperationContract(Action = UriUID + "GetChildGroupIdsByGroupId")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.In)]
        public long[] GetChildGroupIdsByGroupId(long groupId)
        {
            ArrayList childGroupIds=adminService.GetGroupEffectiveChildGroupIds(groupId);
            // Unlike the list methods above, there is no count check here: an empty core list
            // gives an empty long array, not null. Each element must be a boxed long, or
            // ToArray(typeof(long)) throws InvalidCastException.
            return (long[])childGroupIds.ToArray(typeof(long));
        }

        /// <summary>
        /// Mirrors GetChildGroupIdsByGroupId in the parent direction, with the same empty-array
        /// behaviour and the same boxed-long requirement.
        /// </summary>
        [OperationContract(Action = UriUID + "GetParentGroupIdsByGroupId")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.In)]
        public long[] GetParentGroupIdsByGroupId(long groupId)
        {
            ArrayList parentGroupIds = adminService.GetGroupEffectiveParentGroupIds(groupId);
            return (long[])parentGroupIds.ToArray(typeof(long));
        }

        /// <summary>
        /// Reads the core setting named for creating domain users on login;
        /// SetCreateDomainUserOnLogin below writes the same value.
        /// </summary>
        [OperationContract(Action = UriUID + "GetCreateDomainUserOnLogin")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.In)]
        public bool GetCreateDomainUserOnLogin()
        {
            return adminService.GetCreateDomainUserOnLogin();
        }

        /// <summary>
        /// Passes the flag through with no check; a later GetCreateDomainUserOnLogin call reads
        /// back the stored value.
        /// </summary>
        [OperationContract(Action = UriUID + "SetCreateDomainUserOnLogin")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = Connectivity.Server.Common.Extensions.SoapHeaderDirection.In)]
        public void SetCreateDomainUserOnLogin(bool flag)
        {
            adminService.SetCreateDomainUserOnLogin(flag);
        }


        #endregion
    }
}
