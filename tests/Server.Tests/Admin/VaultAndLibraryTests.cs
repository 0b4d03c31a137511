/*
 * The first test adds a vault, checks the faults for a reused and a blank name, and on v17 looks
 * it up by name and id. It shows a vault option and a system option under one name are kept apart,
 * and turns file ids into persistent ids and back. It also calls operations that take database
 * credentials in place of a ticket. The second test adds two library partitions, links one to the
 * other, and finds libraries by partition, guid and name before and after a delete.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace Server.Tests.Admin
{
    /// <summary>KnowledgeVaultService and KnowledgeLibraryService: vaults, their options, persistent
    /// ids, libraries and their partitions.</summary>
    [Collection("host")]
    public class VaultAndLibraryTests
    {
        readonly Host host;

        public VaultAndLibraryTests(Host host) { this.host = host; }

        [Theory]
        [InlineData("v17")]
        [InlineData("v18")]
        public void VaultsAreAddedAndKeepOptions(string version)
        {
            Svc s = Svc.Of(version, "KnowledgeVaultService", "KnowledgeVault");
            string t = SecurityTests.SignIn(host);
            string name = AdminApi.Unique("Vault");
            XElement added = host.Op(s, "AddKnowledgeVault", t, "vaultName", name).All("AddKnowledgeVaultResult")[0];
            Assert.Equal(name, added.Attr("Name"));
            Assert.Equal(500, host.Fault(s, "AddKnowledgeVault", t, "vaultName", name));
            // A name of one space counts as blank and gives 501.
            Assert.Equal(501, host.Fault(s, "AddKnowledgeVault", t, "vaultName", " "));
            // The lookups by listing, name and id are asserted only for v17.
            if (version == "v17")
            {
                Assert.Contains(host.Op(s, "GetAllKnowledgeVaults", t).All("KnowledgeVault"), v => v.Attr("Name") == name);
                Assert.Equal(added.Attr("Id"), host.Op(s, "GetKnowledgeVaultByName", t, "name", name).All("GetKnowledgeVaultByNameResult")[0].Attr("Id"));
                Assert.Equal(322, host.Fault(s, "GetKnowledgeVaultById", t, "id", 999999));
            }

            string option = AdminApi.Unique("Option");
            host.Op(s, "SetVaultOption", t, "optionName", option, "optionValue", "vault value");
            host.Op(s, "SetSystemOption", t, "optionName", option, "optionValue", "system value");
            Assert.Equal("vault value", host.Op(s, "GetVaultOption", t, "optionName", option).Value);
            Assert.Equal("system value", host.Op(s, "GetSystemOption", t, "optionName", option).Value);

            // Persistent ids for files 7 and 8 at their latest version; resolving them below gives
            // the same ids in the same order, with class FILE.
            string[] ids = host.Op(s, "GetPersistentIds", t, "entityClass", "FILE", "entityIds", s.Longs(7, 8), "persistOpt", "Latest").All("string").Select(i => i.Value).ToArray();
            XElement[] entities = host.Op(s, "ResolvePersistentIds", t, "persistantIds", s.Items("string", ids)).All("Ent");
            Assert.Equal(new[] { "7", "8" }, entities.Select(e => e.Attr("Id")));
            Assert.Equal("FILE", entities[0].Attr("EntClassId"));
            // A string GetPersistentIds never produced cannot be resolved and gives 561.
            Assert.Equal(561, host.Fault(s, "ResolvePersistentIds", t, "persistantIds", s.Items("string", "garbage")));

            Assert.Equal("EqualToSystem", host.Op(s, "GetSiteCompatibilityWithKnowledgeVault", t, "vaultName", name).All("GetSiteCompatibilityWithKnowledgeVaultResult")[0].Attr("Status"));
            // Only checks that some timeout text comes back, not its value.
            Assert.True(host.Op(s, "GetExecutionTimeout", t).Value.Length > 0);
            // The database credentials are the call's authority: the master exists, so it is not made again.
            Assert.Equal("true", host.Op(s, "DoesKnowledgeVaultMasterExist", null, "dbUser", "sa", "dbPassword", "pw").Value);
            // Made without a ticket, as the call above, and refused with 560 because the master
            // already exists.
            Assert.Equal(560, host.Fault(s, "CreateKnowledgeVaultMaster", null, "dbUser", "sa", "dbPassword", "pw"));
            // Empty database credentials give 301.
            Assert.Equal(301, host.Fault(s, "UpdateDatabaseLogins", null, "dbUser", "", "dbPassword", ""));
        }

        [Theory]
        [InlineData("v17")]
        [InlineData("v18")]
        public void LibrariesAreAddedInPartitions(string version)
        {
            Svc s = Svc.Of(version, "KnowledgeLibraryService", "KnowledgeLibrary");
            string t = SecurityTests.SignIn(host);
            string standard = AdminApi.Unique("Standard"), custom = AdminApi.Unique("Custom");
            host.Op(s, "AddLibraryPartition", t, "partitionId", standard, "partitionDisplayName", "Standard parts");
            host.Op(s, "AddLibraryPartition", t, "partitionId", custom, "partitionDisplayName", "Custom parts");
            // Reusing a partition id is refused with 500, whatever the display name.
            Assert.Equal(500, host.Fault(s, "AddLibraryPartition", t, "partitionId", standard, "partitionDisplayName", "again"));
            host.Op(s, "AddLibraryPartitionUpdateAssociation", t, "fromPartitionId", standard, "toPartitionId", custom);
            // Read without a ticket; the standard partition's UpdateAssocArray holds the custom
            // partition's id.
            Assert.Equal(custom, host.Op(s, "GetAllLibraryPartitions", null).All("LibraryPartition").Single(p => p.Attr("Id") == standard).Attr("UpdateAssocArray"));

            Guid guid = Guid.NewGuid();
            string[] names = { AdminApi.Unique("Bolts"), AdminApi.Unique("Nuts") };
            long boltsId = (long)host.Op(s, "AddKnowledgeLibrary", t, "libraryName", names[0], "libraryGuid", guid, "partitionId", standard).All("AddKnowledgeLibraryResult")[0].Attribute("Id");
            host.Op(s, "AddKnowledgeLibrary", t, "libraryName", names[1], "libraryGuid", Guid.NewGuid(), "partitionId", standard);
            // An empty library name gives 501.
            Assert.Equal(501, host.Fault(s, "AddKnowledgeLibrary", t, "libraryName", "", "libraryGuid", Guid.NewGuid(), "partitionId", standard));
            // The "x" prefix keeps the name clear of existing libraries, so the 550 comes from the
            // unknown partition.
            Assert.Equal(550, host.Fault(s, "AddKnowledgeLibrary", t, "libraryName", "x" + names[0], "libraryGuid", Guid.NewGuid(), "partitionId", "nopartition"));

            // Both libraries come back in the order they were added.
            Assert.Equal(names, host.Op(s, "FindKnowledgeLibrariesByPartitionId", t, "partitionId", standard).All("KnowledgeLibrary").Select(l => l.Attr("Name")));
            Assert.Equal(names[0], host.Op(s, "FindKnowledgeLibraries", t, "libguids", s.Items("guid", guid), "partitionId", standard).All("KnowledgeLibrary").Single().Attr("Name"));
            host.Op(s, "DeleteLibraryById", t, "libraryId", boltsId);
            // Searching both names after the delete finds only Nuts.
            Assert.Equal(new[] { names[1] }, host.Op(s, "FindKnowledgeLibrariesByNames", t, "libnames", s.Items("string", names)).All("KnowledgeLibrary").Select(l => l.Attr("Name")));
            // Deleting the same id again gives 550.
            Assert.Equal(550, host.Fault(s, "DeleteLibraryById", t, "libraryId", boltsId));
        }
    }
}
