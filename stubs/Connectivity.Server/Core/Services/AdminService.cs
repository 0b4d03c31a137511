// Stand-in for the server core's Connectivity.Core.Services.AdminService: users, groups, roles and
// permissions, who belongs to which group, role and vault, and the server's configuration. Users and
// groups are the store's tables (Storage/Accounts.cs seeds the administrator, the roles and their
// permissions); a wrong id or name gives AdminErrCodes, an empty name a bad-input error. The web tier passes
// its own authentication-type enum, converted here by number.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Connectivity.Core.BusinessLogic;
using Connectivity.Core.Exceptions;
using Connectivity.Core.Objects;
using Connectivity.Server.Storage;

namespace Connectivity.Core.Services
{
    public partial class AdminService
    {
        static Table<User> Users { get { return Store.Table<User>(); } }
        static Table<Group> Groups { get { return Store.Table<Group>(); } }
        static Table<Role> Roles { get { return Store.Table<Role>(); } }
        static Table<Permission> Permissions { get { return Store.Table<Permission>(); } }

        /// <summary>Adds a user or group under the next id over both tables: users and groups share one id
        /// space (an ACE's UserGroupId names either).</summary>
        static T UGAdd<T>(Table<T> table, Func<long, T> make) where T : class
        {
            long id = Math.Max(Users.All().Select(u => u.Id).DefaultIfEmpty(0).Max(), Groups.All().Select(g => g.Id).DefaultIfEmpty(0).Max()) + 1;
            T row = make(id);
            table.Put(id, row);
            return row;
        }

        static AuthType ToAuthType(Enum authType)
        {
            return authType == null ? AuthType.Vault : (AuthType)Convert.ToInt32(authType);
        }

        static string RequireName(string name)
        {
            if (string.IsNullOrEmpty(name) || name.Trim().Length == 0)
                throw new EncodableException(AdminErrCodes.InvalidName, name ?? "");
            return name.Trim();
        }

        internal static User FindUser(long userId)
        {
            User user = Users.Find(userId);
            if (user == null)
                throw new EncodableException(AdminErrCodes.UserNotFound, userId.ToString());
            return user;
        }

        internal static Group FindGroup(long groupId)
        {
            Group group = Groups.Find(groupId);
            if (group == null)
                throw new EncodableException(AdminErrCodes.GroupNotFound, groupId.ToString());
            return group;
        }

        static Role FindRole(long roleId)
        {
            Role role = Roles.Find(roleId);
            if (role == null)
                throw new EncodableException(AdminErrCodes.RoleNotFound, roleId.ToString());
            return role;
        }

        static List<long> CheckRoles(long[] roleIds)
        {
            return (roleIds ?? new long[0]).Distinct().Select(id => FindRole(id).Id).ToList();
        }

        static List<long> CheckVaults(long[] vaultIds)
        {
            foreach (long id in vaultIds ?? new long[0])
                if (Store.Table<KnowledgeVault>().Find(id) == null)
                    throw new EncodableException(SecurityErrCodes.InvalidKnowledgeVault, id.ToString());
            return (vaultIds ?? new long[0]).Distinct().ToList();
        }

        static long CurrentUserId
        {
            get
            {
                Security.SystemPrincipal p = Security.SystemPrincipal.CurrentPrincipal;
                return p != null && p.Token != null ? p.Token.UserId : 0;
            }
        }

        static void CheckUniqueName(string name, long exceptUserId, long exceptGroupId)
        {
            if (Users.Where(u => u.Id != exceptUserId && string.Equals(u.Name, name, StringComparison.OrdinalIgnoreCase)).Any()
                || Groups.Where(g => g.Id != exceptGroupId && string.Equals(g.Name, name, StringComparison.OrdinalIgnoreCase)).Any())
                throw new EncodableException(AdminErrCodes.NameExists, name);
        }

        // ---- users

        public User AddUser(string userName, string password, Enum authType, string firstName, string lastName, string email, bool isActive,
            long[] roleIds, long[] vaultIds)
        {
            userName = RequireName(userName);
            CheckUniqueName(userName, 0, 0);
            List<long> roles = CheckRoles(roleIds), vaults = CheckVaults(vaultIds);
            User user = UGAdd(Users, id => new User
            {
                Id = id, Name = userName, FirstName = firstName, LastName = lastName, Email = email, IsActive = isActive,
                CreateUserId = CurrentUserId, CreateDate = DateTime.UtcNow, AuthenticationType = ToAuthType(authType),
                RoleIds = roles, VaultIds = vaults
            });
            Accounts.SetPassword(user.Id, password ?? "");
            return user;
        }

        public void UpdateUserInfo(long userId, string userName, string firstName, string lastName, string email, Enum authType, bool isActive,
            long[] roleIds, long[] vaultIds)
        {
            User user = FindUser(userId);
            userName = RequireName(userName);
            CheckUniqueName(userName, userId, 0);
            List<long> roles = CheckRoles(roleIds), vaults = CheckVaults(vaultIds);
            Users.Update(userId, u =>
            {
                u.Name = userName;
                u.FirstName = firstName;
                u.LastName = lastName;
                u.Email = email;
                u.AuthenticationType = ToAuthType(authType);
                u.IsActive = isActive || u.SystemName != null;
                u.RoleIds = roles;
                u.VaultIds = vaults;
            });
        }

        public void UpdateUser(long userId, string firstName, string lastName, string email)
        {
            FindUser(userId);
            Users.Update(userId, u => { u.FirstName = firstName; u.LastName = lastName; u.Email = email; });
        }

        public void UpdatePassword(long userId, string password)
        {
            FindUser(userId);
            Accounts.SetPassword(userId, password ?? "");
        }

        public ArrayList GetAllUsers()
        {
            return new ArrayList(Users.All());
        }

        public User GetUserByUserId(long userId)
        {
            return FindUser(userId);
        }

        public UserInfo GetUserInfoByUserId(long userId)
        {
            User user = FindUser(userId);
            return new UserInfo
            {
                User = user,
                Roles = new ArrayList((user.RoleIds ?? new List<long>()).Select(Roles.Find).Where(r => r != null).ToList()),
                Vaults = new ArrayList((user.VaultIds ?? new List<long>()).Select(Store.Table<KnowledgeVault>().Find).Where(v => v != null).ToList())
            };
        }

        public ArrayList GetUserInfos(long[] userIds)
        {
            return new ArrayList((userIds ?? new long[0]).Select(GetUserInfoByUserId).ToList());
        }

        // ---- roles and permissions

        public ArrayList GetAllRoles()
        {
            return new ArrayList(Roles.All());
        }

        /// <summary>The roles a user has, its own and those of the groups it belongs to (at any depth).</summary>
        public ArrayList GetRolesByUserId(long userId)
        {
            return new ArrayList(EffectiveRoleIds(FindUser(userId)).Select(Roles.Find).Where(r => r != null).ToList());
        }

        static IEnumerable<long> EffectiveRoleIds(User user)
        {
            IEnumerable<long> ids = user.RoleIds ?? new List<long>();
            foreach (Group g in Groups.Where(g => g.IsActive && (g.MemberUserIds ?? new List<long>()).Contains(user.Id)))
                ids = ids.Concat(g.RoleIds ?? new List<long>()).Concat(ParentGroupIds(g.Id).SelectMany(p => Groups.Find(p).RoleIds ?? new List<long>()));
            return ids.Distinct().OrderBy(i => i);
        }

        public ArrayList GetPermissionsByRoleId(long roleId)
        {
            return new ArrayList((FindRole(roleId).PermissionIds ?? new List<long>()).Select(Permissions.Find).Where(p => p != null).ToList());
        }

        public ArrayList GetPermissionsByUserId(long userId)
        {
            return new ArrayList(EffectiveRoleIds(FindUser(userId)).SelectMany(r => Roles.Find(r).PermissionIds ?? new List<long>())
                .Distinct().OrderBy(i => i).Select(Permissions.Find).Where(p => p != null).ToList());
        }

        public void AddUserRole(long userId, long roleId)
        {
            FindUser(userId);
            FindRole(roleId);
            Users.Update(userId, u => { u.RoleIds = (u.RoleIds ?? new List<long>()).Union(new[] { roleId }).ToList(); });
        }

        public void DeleteUserRole(long userId, long roleId)
        {
            FindUser(userId);
            Users.Update(userId, u => { (u.RoleIds ?? new List<long>()).Remove(roleId); });
        }

        // ---- groups

        public Group AddGroup(string groupName, Enum authType, bool isActive, string emailDL, long[] roleIds, long[] vaultIds)
        {
            groupName = RequireName(groupName);
            CheckUniqueName(groupName, 0, 0);
            List<long> roles = CheckRoles(roleIds), vaults = CheckVaults(vaultIds);
            return UGAdd(Groups, id => new Group
            {
                Id = id, Name = groupName, EmailDL = emailDL, IsActive = isActive, CreateUserId = CurrentUserId, CreateDate = DateTime.UtcNow,
                AuthenticationType = ToAuthType(authType), RoleIds = roles, VaultIds = vaults,
                MemberUserIds = new List<long>(), MemberGroupIds = new List<long>()
            });
        }

        public Group GetGroup(long groupId)
        {
            return FindGroup(groupId);
        }

        public Group GetGroup(string groupName)
        {
            Group group = Groups.Where(g => string.Equals(g.Name, groupName, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
            if (group == null)
                throw new EncodableException(AdminErrCodes.GroupNotFound, groupName ?? "");
            return group;
        }

        public ArrayList GetAllGroups()
        {
            List<Group> groups = Groups.All();
            return groups.Count == 0 ? null : new ArrayList(groups);
        }

        public ArrayList GetGroups(long[] groupIds)
        {
            return new ArrayList((groupIds ?? new long[0]).Select(FindGroup).ToList());
        }

        public ArrayList GetGroups(string[] groupNames)
        {
            return new ArrayList((groupNames ?? new string[0]).Select(n => GetGroup(n)).ToList());
        }

        public GroupInfo GetGroupInfo(long groupId)
        {
            Group group = FindGroup(groupId);
            return new GroupInfo
            {
                Group = group,
                Users = new ArrayList((group.MemberUserIds ?? new List<long>()).Select(Users.Find).Where(u => u != null).ToList()),
                Groups = new ArrayList((group.MemberGroupIds ?? new List<long>()).Select(Groups.Find).Where(g => g != null).ToList()),
                Roles = new ArrayList((group.RoleIds ?? new List<long>()).Select(Roles.Find).Where(r => r != null).ToList()),
                Vaults = new ArrayList((group.VaultIds ?? new List<long>()).Select(Store.Table<KnowledgeVault>().Find).Where(v => v != null).ToList())
            };
        }

        public ArrayList GetGroupInfos(long[] groupIds)
        {
            return new ArrayList((groupIds ?? new long[0]).Select(GetGroupInfo).ToList());
        }

        public GroupInfo UpdateGroup(long groupId, string groupName, string emailDL, Enum authType, bool isActive, long[] roleIds, long[] vaultIds,
            long[] userIds, long[] groupIds)
        {
            FindGroup(groupId);
            groupName = RequireName(groupName);
            CheckUniqueName(groupName, 0, groupId);
            List<long> roles = CheckRoles(roleIds), vaults = CheckVaults(vaultIds);
            List<long> users = (userIds ?? new long[0]).Distinct().Select(id => FindUser(id).Id).ToList();
            List<long> groups = (groupIds ?? new long[0]).Distinct().Select(id => FindGroup(id).Id).ToList();
            foreach (long child in groups)
                CheckNotCycle(child, groupId);
            Groups.Update(groupId, g =>
            {
                g.Name = groupName;
                g.EmailDL = emailDL;
                g.AuthenticationType = ToAuthType(authType);
                g.IsActive = isActive;
                g.RoleIds = roles;
                g.VaultIds = vaults;
                g.MemberUserIds = users;
                g.MemberGroupIds = groups;
            });
            return GetGroupInfo(groupId);
        }

        public ArrayList GetGroupChildGroups(long groupId)
        {
            return new ArrayList((FindGroup(groupId).MemberGroupIds ?? new List<long>()).Select(Groups.Find).Where(g => g != null).ToList());
        }

        public ArrayList GetGroupChildUsers(long groupId)
        {
            return new ArrayList((FindGroup(groupId).MemberUserIds ?? new List<long>()).Select(Users.Find).Where(u => u != null).ToList());
        }

        /// <summary>Every group inside this one, at any depth.</summary>
        public ArrayList GetGroupEffectiveChildGroupIds(long groupId)
        {
            FindGroup(groupId);
            return new ArrayList(ChildGroupIds(groupId).ToList());
        }

        /// <summary>Every group this one is inside, at any depth.</summary>
        public ArrayList GetGroupEffectiveParentGroupIds(long groupId)
        {
            FindGroup(groupId);
            return new ArrayList(ParentGroupIds(groupId).ToList());
        }

        static IEnumerable<long> ChildGroupIds(long groupId)
        {
            HashSet<long> seen = new HashSet<long>();
            Queue<long> todo = new Queue<long>(new[] { groupId });
            while (todo.Count > 0)
                foreach (long child in Groups.Find(todo.Dequeue())?.MemberGroupIds ?? new List<long>())
                    if (seen.Add(child))
                        todo.Enqueue(child);
            return seen.OrderBy(i => i);
        }

        static IEnumerable<long> ParentGroupIds(long groupId)
        {
            HashSet<long> seen = new HashSet<long>();
            Queue<long> todo = new Queue<long>(new[] { groupId });
            while (todo.Count > 0)
            {
                long id = todo.Dequeue();
                foreach (Group parent in Groups.Where(g => (g.MemberGroupIds ?? new List<long>()).Contains(id)))
                    if (seen.Add(parent.Id))
                        todo.Enqueue(parent.Id);
            }
            return seen.OrderBy(i => i);
        }

        /// <summary>A group may not be put inside itself or inside one of its own members.</summary>
        static void CheckNotCycle(long childGroupId, long parentGroupId)
        {
            if (childGroupId == parentGroupId || ChildGroupIds(childGroupId).Contains(parentGroupId))
                throw new EncodableException(AdminErrCodes.GroupCycle, childGroupId.ToString(), parentGroupId.ToString());
        }

        public void AddGroupRole(long groupId, long roleId)
        {
            FindGroup(groupId);
            FindRole(roleId);
            Groups.Update(groupId, g => { g.RoleIds = (g.RoleIds ?? new List<long>()).Union(new[] { roleId }).ToList(); });
        }

        public void DeleteGroupRole(long groupId, long roleId)
        {
            FindGroup(groupId);
            Groups.Update(groupId, g => { (g.RoleIds ?? new List<long>()).Remove(roleId); });
        }

        public void AddGroupToVault(long groupId, long vaultId)
        {
            FindGroup(groupId);
            CheckVaults(new[] { vaultId });
            Groups.Update(groupId, g => { g.VaultIds = (g.VaultIds ?? new List<long>()).Union(new[] { vaultId }).ToList(); });
        }

        public void DeleteGroupFromVault(long groupId, long vaultId)
        {
            FindGroup(groupId);
            Groups.Update(groupId, g => { (g.VaultIds ?? new List<long>()).Remove(vaultId); });
        }

        public void AddUsersToGroup(long[] userIds, long parentGroupId)
        {
            FindGroup(parentGroupId);
            List<long> ids = (userIds ?? new long[0]).Select(id => FindUser(id).Id).ToList();
            Groups.Update(parentGroupId, g => { g.MemberUserIds = (g.MemberUserIds ?? new List<long>()).Union(ids).ToList(); });
        }

        public void DeleteUsersFromGroup(long[] userIds, long parentGroupId)
        {
            FindGroup(parentGroupId);
            Groups.Update(parentGroupId, g => { g.MemberUserIds = (g.MemberUserIds ?? new List<long>()).Except(userIds ?? new long[0]).ToList(); });
        }

        public void AddGroupsToGroup(long[] groupIds, long parentGroupId)
        {
            FindGroup(parentGroupId);
            List<long> ids = (groupIds ?? new long[0]).Select(id => FindGroup(id).Id).ToList();
            foreach (long child in ids)
                CheckNotCycle(child, parentGroupId);
            Groups.Update(parentGroupId, g => { g.MemberGroupIds = (g.MemberGroupIds ?? new List<long>()).Union(ids).ToList(); });
        }

        public void DeleteGroupsFromGroup(long[] groupIds, long parentGroupId)
        {
            FindGroup(parentGroupId);
            Groups.Update(parentGroupId, g => { g.MemberGroupIds = (g.MemberGroupIds ?? new List<long>()).Except(groupIds ?? new long[0]).ToList(); });
        }

        // ---- server settings

        public bool GetCreateDomainUserOnLogin()
        {
            return ServerSettings.Get().CreateDomainUserOnLogin;
        }

        public void SetCreateDomainUserOnLogin(bool flag)
        {
            ServerSettings.Update(s => s.CreateDomainUserOnLogin = flag);
        }

        public ServerConfiguration GetServerConfiguration()
        {
            return EntityClasses.ServerConfiguration();
        }

        /// <summary>Drops every cached table; each is read again from the data folder.</summary>
        public void ClearCaches()
        {
            CacheManager.GetInstance().RemoveAllCacheObjects();
        }
    }
}
