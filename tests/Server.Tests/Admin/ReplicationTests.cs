/*
 * Runs the replication service against three API versions. It finds the local workgroup by
 * listing, by id and by its database server, and sets the default lease duration, which refuses
 * zero. It transfers the vault database's ownership and two groups of entity ids to the local
 * workgroup with short leases, then checks owners and expiry dates. Each unknown workgroup or
 * server gives 1404.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace Server.Tests.Admin
{
    /// <summary>ReplicationService: workgroups, the lease of ownership transfers, and who owns a
    /// database's administration and its entities.</summary>
    [Collection("host")]
    public class ReplicationTests
    {
        readonly Host host;

        public ReplicationTests(Host host) { this.host = host; }

        [Theory]
        [InlineData("v16")]
        [InlineData("v17")]
        [InlineData("v18")]
        public void WorkgroupsAndOwnershipOfVaultsAndEntities(string version)
        {
            Svc s = Svc.Of(version, "ReplicationService", "Replication");
            string t = SecurityTests.SignIn(host);
            XElement local = host.Op(s, "GetLocalWorkgroup", t).All("GetLocalWorkgroupResult")[0];
            string localId = local.Element(s.N("Id")).Value, server = local.Element(s.N("DbServer")).Value;
            // The local workgroup's database server is this machine, so the test expects the host
            // to run locally.
            Assert.Equal(Environment.MachineName, server);
            Assert.Contains(localId, host.Op(s, "GetAllWorkgroups", t).All("Id").Select(i => i.Value));
            Assert.Equal(localId, host.Op(s, "GetWorkgroupByDatabaseServer", t, "dbServer", server).All("Id")[0].Value);
            Assert.Equal(1404, host.Fault(s, "GetWorkgroupByDatabaseServer", t, "dbServer", "nosuchserver"));

            host.Op(s, "SetDefaultLeaseDuration", t, "leaseDurationInMinutes", 45);
            Assert.Equal("45", host.Op(s, "GetDefaultLeaseDuration", t).Value);
            // A lease of zero minutes is refused with 101, and the earlier value of 45 is left in
            // place.
            Assert.Equal(101, host.Fault(s, "SetDefaultLeaseDuration", t, "leaseDurationInMinutes", 0));

            // The vault's administration, leased to this workgroup for 10 minutes.
            host.Op(s, "TransferDatabaseOwnership", t, "dbType", "Vault", "transferToWorkgroupID", localId, "leaseDurationInMinutes", 10);
            XElement own = host.Op(s, "GetDatabaseOwnership", t, "dbType", "Vault").All("GetDatabaseOwnershipResult")[0];
            Assert.Equal(localId, own.Attr("WkgrpId"));
            Assert.Equal("true", own.Attr("IsLocalOwn"));
            // The lease was 10 minutes, so the expiry must lie within about ten minutes of now.
            // The range of 5 to 11 leaves slack for time spent in the calls and for clock
            // differences, and the parsed local time is turned to UTC before the compare.
            Assert.InRange(DateTime.Parse(own.Attr("ExpDate")).ToUniversalTime(), DateTime.UtcNow.AddMinutes(5), DateTime.UtcNow.AddMinutes(11));
            Assert.Equal(1404, host.Fault(s, "TransferDatabaseOwnership", t, "dbType", "Vault", "transferToWorkgroupID", 999999, "leaseDurationInMinutes", 10));
            // A library's operations name it in a KnowledgeLibraryHeader; without one there is none.
            Assert.Equal(550, host.Fault(s, "GetDatabaseOwnership", t, "dbType", "Library"));

            XNamespace n = s.Ns;
            // Two groups: ids 501 and 502 in the first, 503 in the second; each LongArray wraps
            // its ids in an Items element.
            XElement[] groups = { new XElement(n + "LongArray", new XElement(n + "Items", s.Longs(501, 502))), new XElement(n + "LongArray", new XElement(n + "Items", s.Longs(503))) };
            XElement[] statuses = host.Op(s, "TransferEntityGroupOwnership", t, "transferToWorkgroupID", localId, "entityIDGroups", groups, "leaseDurationInMinutes", 5).All("XferStatus");
            // The statuses come back as one flat list in the order of the groups and their ids.
            Assert.Equal(new[] { "501", "502", "503" }, statuses.Select(x => x.Attr("EntId")));
            Assert.All(statuses, x => Assert.Equal("true", x.Attr("IsSuccess")));
            // 999 was not in the transfer, yet the assertions below expect the local workgroup to
            // own it too.
            XElement[] owners = host.Op(s, "GetOwnershipByEntityId", t, "entityIDs", s.Longs(501, 999)).All("EntOwn");
            Assert.Equal(new[] { localId, localId }, owners.Select(o => o.Attr("WkgrpId")));
            // 501 was leased for 5 minutes, so its expiry must come before that of 999, which was
            // not part of that transfer.
            Assert.True(DateTime.Parse(owners[0].Attr("ExpDate")) < DateTime.Parse(owners[1].Attr("ExpDate")));
        }
    }
}
