/*
 * Checks SecurityService ACL operations on the shared host for the v16, v17 and v18 wire formats.
 * Each case signs in, gives an entity an explicit ACL, reads it back and asks for update
 * restrictions. It then creates a system ACL, assigns it to two entities and reads the assignments
 * back; v17 and v18 also replace one entity's system ACL. Ace hides the per-version shape of an
 * entry, so the same steps run for every version.
 */
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace Server.Tests.Admin
{
    /// <summary>SecurityService: the ACLs of entities, system ACLs and what stops an update.</summary>
    [Collection("host")]
    public class AclTests
    {
        readonly Host host;

        public AclTests(Host host) { this.host = host; }

        /// <summary>An ACE of a user or group allowing read (1) and write (2): v16/v17 list permissions, v18 sends a mask.</summary>
        static XElement Ace(Svc s, long userGroupId)
        {
            XNamespace n = s.Ns;
            // v18 packs read (1) and write (2) into the mask 3, while older versions send one
            // Permis element per permission.
            if (s.Version == "v18")
                return new XElement(n + "ACE", new XAttribute("PID", userGroupId), new XAttribute("Typ", "User"), new XAttribute("Type", "Allow"),
                    new XAttribute("Status", "Explicit"), new XAttribute("Perms", 3));
            return new XElement(n + "ACE", new XAttribute("UserGrpId", userGroupId), new XElement(n + "PermisArray",
                new XElement(n + "Permis", new XAttribute("Id", 1), new XAttribute("Val", true)), new XElement(n + "Permis", new XAttribute("Id", 2), new XAttribute("Val", true))));
        }

        [Theory]
        [InlineData("v16")]
        [InlineData("v17")]
        [InlineData("v18")]
        public void EntityAndSystemAclsAreSetAndRead(string version)
        {
            Svc s = Svc.Of(version, "SecurityService", "Security");
            string t = SecurityTests.SignIn(host);
            // version[2] is the digit's character code, so v16, v17 and v18 use 90540, 90550 and
            // 90560, which keeps each case's entities apart; other never gets an explicit ACL.
            long entity = 90000 + version[2] * 10, other = entity + 1;

            XElement acl = host.Op(s, "UpdateACL", t, "entityId", entity, "entries", Ace(s, 1), "prpgType", "AppendPermissions").All("UpdateACLResult")[0];
            // An entity without an ACL: null in v16/v17; v18's conversion refuses a null ACL.
            XElement read;
            if (version == "v18")
            {
                Assert.Equal(1200, host.Fault(s, "GetACLsByEntityIds", t, "entityIds", s.Longs(entity, other)));
                read = host.Op(s, "GetACLsByEntityIds", t, "entityIds", s.Longs(entity));
            }
            else
            {
                read = host.Op(s, "GetACLsByEntityIds", t, "entityIds", s.Longs(entity, other));
                // An ACL without the xsi:nil attribute counts as present, so the entity has one
                // and other is nil.
                Assert.Equal(new[] { "false", "true" }, read.All("ACL").Select(a => (string)a.Attribute(XName.Get("nil", "http://www.w3.org/2001/XMLSchema-instance")) ?? "false"));
            }
            if (version == "v18")
            {
                // The mask 3 read back is read (1) plus write (2), the same value that was sent.
                Assert.Equal("3", read.All("List").Single().Attr("Perms"));
                Assert.Equal("3", acl.All("FPA").Single().Attr("Perms"));
            }
            else
                Assert.Equal(new[] { "1", "2" }, read.All("Permis").Select(p => p.Attr("Id")));

            // Single requires exactly one restriction, which must come from the entry for the
            // unknown id 999999.
            XElement restrictions = host.Op(s, "GetACLUpdateRestrictions", t, "entityId", entity, "entries", new[] { Ace(s, 1), Ace(s, 999999) });
            Assert.Equal("BadEntityId", restrictions.All("SecRestric").Single().Attr("Code"));

            // v18 names the id attribute ID, and older versions name it Id.
            long systemAcl = long.Parse((version == "v18" ? host.Op(s, "AddSystemACL", t, "entries", Ace(s, 1)).All("AddSystemACLResult")[0].Attr("ID")
                : host.Op(s, "AddSystemACL", t, "entries", Ace(s, 1)).All("AddSystemACLResult")[0].Attr("Id")));
            host.Op(s, "SetSystemACLs", t, "entityIds", s.Longs(entity, other), "aclId", systemAcl);
            // An unknown ACL id such as 999999 gives fault 101.
            Assert.Equal(101, host.Fault(s, "SetSystemACLs", t, "entityIds", s.Longs(entity), "aclId", 999999));
            XElement sets = host.Op(s, "GetEntACLsByEntityIds", t, "entityIds", s.Longs(entity, other));
            if (version == "v18")
                Assert.Equal(new[] { entity.ToString() }, sets.All("SAC").Select(a => a.Attr("EntId")));
            else
                Assert.Equal(new[] { systemAcl.ToString(), systemAcl.ToString() }, sets.All("EntACLArray").Select(e => e.Attr("SysACLId")));

            if (version != "v16")
            {
                host.Op(s, "UpdateSystemACL", t, "entityId", other, "entries", Ace(s, 1), "prpgType", "ReplacePermissions");
                // After ReplacePermissions, other no longer reports the id of the shared system
                // ACL.
                Assert.NotEqual(systemAcl.ToString(), host.Op(s, "GetEntACLsByEntityIds", t, "entityIds", s.Longs(other)).All(version == "v18" ? "ACL" : "EntACLArray")
                    .Select(e => e.Attr(version == "v18" ? "ID" : "SysACLId")).Single());
            }
        }
    }
}
