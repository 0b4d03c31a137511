/*
 * The first test adds two users through the admin service. Alice gets role 2 directly and Bob gets
 * no role, and the test checks the faults for an empty and a reused user name. Bob joins a group
 * with role 3, so his role and permission come only from the group. Disabling Bob makes his v17
 * sign-in fail with 301. The second test reads the Editor role's system flag and description.
 */
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace Server.Tests.Admin
{
    /// <summary>AdminService: users and groups, their roles, permissions and vaults.</summary>
    [Collection("host")]
    public class UsersAndGroupsTests
    {
        readonly Host host;

        public UsersAndGroupsTests(Host host) { this.host = host; }

        [Theory]
        [InlineData("v16")]
        [InlineData("v17")]
        [InlineData("v18")]
        public void UsersAndGroupsAreAddedFoundUpdatedAndDisabled(string version)
        {
            // v18 names the contract "Admin", older versions "AdminService".
            Svc s = Svc.Of(version, "AdminService", version == "v18" ? "Admin" : "AdminService");
            string t = SecurityTests.SignIn(host);
            string alice = AdminApi.Unique("alice"), bob = AdminApi.Unique("bob");
            long aliceId = (long)host.Op(s, "AddUser", t, "userName", alice, "password", "pw", "atype", "Vault", "firstName", "Alice", "lastName", "A",
                "email", "a@x", "isActive", true, "roleIdArray", s.Longs(2), "vaultIdArray", s.Longs(1)).All("AddUserResult")[0].Attribute("Id");
            // Bob gets an empty role list, so any role he shows later comes from a group.
            long bobId = (long)host.Op(s, "AddUser", t, "userName", bob, "password", "pw", "atype", "Vault", "firstName", "Bob", "lastName", "B",
                "email", "b@x", "isActive", true, "roleIdArray", s.Longs(), "vaultIdArray", s.Longs(1)).All("AddUserResult")[0].Attribute("Id");
            Assert.Equal(501, host.Fault(s, "AddUser", t, "userName", "", "password", "pw", "atype", "Vault", "firstName", "", "lastName", "", "email", "", "isActive", true));
            // Alice's name a second time is refused with 500, even with the other fields empty.
            Assert.Equal(500, host.Fault(s, "AddUser", t, "userName", alice, "password", "pw", "atype", "Vault", "firstName", "", "lastName", "", "email", "", "isActive", true));

            XElement info = host.Op(s, "GetUserInfoByUserId", t, "userId", aliceId);
            Assert.Equal("Editor", info.All("Roles").Single().Attr("Name"));
            Assert.Equal("Vault", info.All("Vaults").Single().Attr("Name"));
            Assert.Contains(host.Op(s, "GetAllUsers", t).All("User"), u => u.Attr("Name") == bob);

            string group = AdminApi.Unique("eng");
            long groupId = (long)host.Op(s, "AddGroup", t, "groupName", group, "atype", "Vault", "isActive", true, "emailDL", "eng@x",
                "roleIdArray", s.Longs(3), "vaultIdArray", s.Longs(1)).All("AddGroupResult")[0].Attribute("Id");
            host.Op(s, "AddUserToGroup", t, "userId", bobId, "parentGroupId", groupId);
            Assert.Equal(bob, host.Op(s, "GetMemberUsersByGroupId", t, "groupId", groupId).All("User").Single().Attr("Name"));
            Assert.Equal(bob, host.Op(s, "GetGroupInfoByGroupId", t, "groupId", groupId).All("Users").Single().Attr("Name"));
            Assert.Equal(group, host.Op(s, "GetGroupByName", t, "groupName", group).All("GetGroupByNameResult")[0].Attr("Name"));
            // Bob's roles and permissions come from the group: Consumer, which reads.
            Assert.Equal("Consumer", host.Op(s, "GetRolesByUserId", t, "userId", bobId).All("Role").Single().Attr("Name"));
            Assert.Equal("Read", host.Op(s, "GetPermissionsByUserId", t, "userId", bobId).All("Permis").Single().Attr("Descr"));

            // Disabled, Bob can no longer sign in.
            host.Call("v17/SecurityService.svc", SecurityTests.V17, "SignIn", null, "userName", bob, "userPassword", "pw", "knowledgeVault", "Vault");
            // The sign-in just before must still succeed, so the later 301 is caused by this
            // update. It resends every field with isActive set to false.
            host.Op(s, "UpdateUserInfo", t, "userId", bobId, "userName", bob, "atype", "Vault", "firstName", "Bob", "lastName", "B", "email", "b@x",
                "isActive", false, "roleIdArray", s.Longs(), "vaultIdArray", s.Longs(1));
            Assert.Equal("false", host.Op(s, "GetUserByUserId", t, "userId", bobId).All("GetUserByUserIdResult")[0].Attr("IsActive"));
            // Sign-in always goes through v17's security service, whichever admin version is under
            // test.
            Assert.Equal(301, Assert.Throws<SoapFault>(() => host.Call("v17/SecurityService.svc", SecurityTests.V17, "SignIn", null,
                "userName", bob, "userPassword", "pw", "knowledgeVault", "Vault")).Code);
            // Unknown user ids give 502, and unknown parent groups give 503 on the line after.
            Assert.Equal(502, host.Fault(s, "GetUserByUserId", t, "userId", 999999));
            Assert.Equal(503, host.Fault(s, "AddUserToGroup", t, "userId", bobId, "parentGroupId", 999999));
        }

        [Theory]
        [InlineData("v16")]
        [InlineData("v17")]
        public void RolesCarryTheirSystemFlagAndDescription(string version)
        {
            Svc s = Svc.Of(version, "AdminService", "AdminService");
            // Single throws unless exactly one role is named Editor.
            XElement editor = host.Op(s, "GetAllRoles", SecurityTests.SignIn(host)).All("Role").Single(r => r.Attr("Name") == "Editor");
            Assert.Equal("true", editor.Attr("IsSys"));
            Assert.Equal("Reads, adds and changes data", editor.Attr("Descr"));
        }
    }
}
