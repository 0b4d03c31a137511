/*
 * Imports packages into new vaults and reads the result back through the server's services. The
 * first test imports the hand-written package and checks users, groups, behaviors, folders, file
 * versions, associations and links one by one. The second test imports that package, exports it,
 * imports the export into a second new vault and exports again; it then compares the two packages
 * once Normalized has removed what differs from vault to vault. FolderAt and Versions look
 * entities up by their vault path.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Connectivity.Core.Behaviors.Objects;
using Connectivity.Core.Objects;
using Connectivity.Core.Services;
using Connectivity.Core.Util;
using Connectivity.Document.Objects;
using Connectivity.Document.Services;
using VaultBCP;
using Xunit;
using PropertyService = Connectivity.Core.Services.PropertyService;
using DocFile = Connectivity.Document.Objects.File;
using Folder = Connectivity.Document.Objects.Folder;

namespace BulkCopy.Tests
{
    /// <summary>IMPORT into an empty knowledge vault: a package written by hand, and one that EXPORT wrote.</summary>
    [Collection("vault")]
    public class ImportTests
    {
        /// <summary>
        /// Looks up a single path and casts the first result.
        /// </summary>
        static Folder FolderAt(string path) { return (Folder)new FolderService().FindFoldersByPaths(new[] { path })[0]; }

        /// <summary>
        /// Gets all versions of the file at a path, oldest first, so index 0 is the first
        /// iteration.
        /// </summary>
        static DocFile[] Versions(string path)
        {
            var files = new FileService();
            // The latest version is found only for its master id; GetFilesByMasterId then returns
            // every iteration of that master.
            DocFile tip = (DocFile)files.FindLatestFilesByPaths(new[] { path })[0];
            return files.GetFilesByMasterId(tip.MasterId).Cast<DocFile>().OrderBy(f => f.IterationNumber).ToArray();
        }

        [Fact]
        public void HandWrittenPackageComesIntoAnEmptyVault()
        {
            // A new vault first, so the import goes into an empty one.
            new Vault();
            string package = Vault.Package("HandWritten");
            string text = Vault.Run(Operation.Import, package);
            // Any "ERROR" in the job's text fails the test.
            Assert.DoesNotContain("ERROR", text);

            var admin = new AdminService();
            User alice = admin.GetAllUsers().Cast<User>().Single(u => u.Name == "alice");
            User bob = admin.GetAllUsers().Cast<User>().Single(u => u.Name == "bob");
            // The values are compared as one array so that a mismatch shows them all; the second
            // user is expected to come in inactive.
            Assert.Equal(new object[] { "Alice", "Ames", "alice@example.net", true, false }, new object[] { alice.FirstName, alice.LastName, alice.Email, alice.IsActive, bob.IsActive });
            // The imported password must work: signing in with it has to return a result.
            Assert.NotNull(new SecurityService().SignIn(Environment.MachineName, "alice", "alice-pw", "Vault"));
            // GroupInfo gives the group's members, which are checked by name: one user, the
            // subgroup Reviewers and the role Editor.
            GroupInfo designers = admin.GetGroupInfos(new[] { admin.GetAllGroups().Cast<Group>().Single(g => g.Name == "Designers").Id }).Cast<GroupInfo>().Single();
            Assert.Equal(new[] { "alice" }, designers.Users.Cast<User>().Select(u => u.Name).ToArray());
            Assert.Equal(new[] { "Reviewers" }, designers.Groups.Cast<Group>().Select(g => g.Name).ToArray());
            Assert.Equal(new[] { "Editor" }, designers.Roles.Cast<Role>().Select(r => r.Name).ToArray());

            Assert.Equal(new[] { "Drawing" }, new CategoryService().GetCategories(EntityClass.Base.File, false).Select(c => c.DisplayName).ToArray());
            PropertyDefinition weight = new PropertyService().GetAllPropertyDefinitions(null).Single(p => p.DisplayName == "Weight");
            Assert.Equal(Connectivity.Core.Enums.DataType.Numeric, weight.DataType);
            LifeCycleDefinition release = new LifeCycleService().GetAllLifeCycleDefinitions().Single(d => d.DisplayName == "Release Process");
            // The states are expected in the package's order, so index 1 below is "Released".
            Assert.Equal(new[] { "Work in Progress", "Released" }, release.States.Select(s => s.DisplayName).ToArray());
            StateACL releasedAcl = new LifeCycleService().GetStateACLByLifeCycleStateId(release.States[1].Id);
            // The Released state's ACL holds a single entry, and it names the Reviewers group.
            Assert.Equal("Reviewers", releasedAcl.ACLEntries.Single().UserName);
            Assert.Equal(new[] { "Letters", "Numbers" }, new RevisionService().GetAllRevisionDefinitionInfo().Sequences.Select(s => s.Name).ToArray());

            Folder projects = FolderAt("$/Projects");
            Assert.Equal("Project", projects.CategoryDefName);
            // The create date is taken from the package and compared in UTC.
            Assert.Equal(new DateTime(2020, 1, 2, 3, 4, 5, DateTimeKind.Utc), projects.CreateDate.ToUniversalTime());
            Assert.Equal("ACME", new PropertyService().GetProperties(EntityClass.Base.Folder, new[] { projects.FolderId }).Single().Value);
            // The folder's creator is the user named in the package, not the account that ran the
            // import.
            Assert.Equal("alice", FolderAt("$/Projects/Alpha").CreateUserName);
            Assert.NotNull(FolderAt("$/Projects/Beta"));

            DocFile[] part = Versions("$/Projects/Alpha/part.txt");
            Assert.Equal(new[] { "first", "second", "released" }, part.Select(f => f.Comment).ToArray());
            // Three versions come in with their comments; revisions A, A and B and the life cycle
            // states show that the third version was released.
            Assert.Equal(new[] { "A", "A", "B" }, part.Select(f => f.FileRevisionInfo.RevisionLabel).ToArray());
            Assert.Equal(new[] { "Work in Progress", "Work in Progress", "Released" }, part.Select(f => f.FileLifeCycleInfo.LifeCycleStateName).ToArray());
            Assert.Equal("Drawing", part[2].FileCategoryInfo.CategoryName);
            // The third version's checksum must equal the CRC32 of the package file
            // "files/part-3.txt", which shows its content came from that file.
            Assert.Equal(Utilities.CalcCRC32(Path.Combine(package, "files", "part-3.txt")), part[2].Checksum);
            // The Weight value is read from the first version's properties by the definition's id
            // and expected as "1.5".
            Assert.Equal("1.5", FileService.PropertiesOf(part[0].IterationId)[weight.Id]);

            DocFile assembly = Versions("$/Projects/Alpha/assembly.txt").Single();
            FileAssociation uses = ((ArrayList)new FileService().GetFileAssociationsByIds(new[] { assembly.IterationId }, FileAssociationTypeEnum.All, false,
                FileAssociationTypeEnum.All, false, false, true)[0]).Cast<FileAssociation>().Single();
            // The assembly's only association points at part.txt's third version and keeps the
            // package's Source and RefId.
            Assert.Equal(new object[] { part[2].IterationId, "demo", "ref-1" }, new object[] { uses.ToId, uses.Source, uses.RefId });
            // The file at the vault root comes in hidden.
            Assert.True(Versions("$/readme.txt").Single().Hidden);

            var links = new LinkService();
            // Alpha holds exactly one link, to the assembly's iteration, and the root holds
            // exactly one link, to Projects.
            Assert.Equal(assembly.IterationId, links.GetLinksByParentIds(new[] { FolderAt("$/Projects/Alpha").FolderId }, null).Cast<Link>().Single().ToEntityId);
            Assert.Equal(projects.FolderId, links.GetLinksByParentIds(new[] { new FolderService().GetFolderRoot().FolderId }, null).Cast<Link>().Single().ToEntityId);
        }

        /// <summary>The package without what changes from vault to vault: the source id, ids (kept as
        /// references), the content files' names.</summary>
        static string Normalized(string package)
        {
            // Only Vault.xml is compared; content files enter through their text below.
            XDocument doc = XDocument.Load(Path.Combine(package, "Vault.xml"));
            doc.Root.SetAttributeValue("sourceId", null);
            // Every distinct Id value, in document order.
            var ids = doc.Descendants().Where(e => e.Attribute("Id") != null).Select(e => (string)e.Attribute("Id")).Distinct().ToList();
            // Each Id, ChildId and TargetId is replaced by the index of its value in that list, so
            // references keep pointing at the same element. For example, the first Id becomes
            // "#0", and so does any ChildId equal to it. A value with no matching Id becomes
            // "#-1".
            foreach (XAttribute a in doc.Descendants().Attributes().Where(a => a.Name == "Id" || a.Name == "ChildId" || a.Name == "TargetId"))
                a.Value = "#" + ids.IndexOf(a.Value);
            // LocalPath is replaced by the file's text, so content files with different names
            // compare equal when their contents match.
            foreach (XElement iteration in doc.Descendants().Where(e => e.Attribute("LocalPath") != null))
                iteration.SetAttributeValue("LocalPath", System.IO.File.ReadAllText(Path.Combine(package, (string)iteration.Attribute("LocalPath"))));
            return doc.ToString();
        }

        [Fact]
        public void ExportedPackageComesIntoAnotherVaultAsItWas()
        {
            new Vault();
            // The first vault gets its data from the hand-written package, and its export is the
            // package to compare against.
            Vault.Run(Operation.Import, Vault.Package("HandWritten"));
            string first = Path.Combine(Temp.Folder(), "first");
            Vault.Run(Operation.Export, first);

            // A second new vault, so the exported package goes into an empty one.
            new Vault();
            // The stand-in server also offers item and custom object classes on the base edition, to which it
            // assigns new revision schemes and life cycles; 035 (base edition) reads those assignments as
            // invalid classes and skips them, so only they may be reported.
            string text = Vault.Run(Operation.Import, first);
            // The text is checked line by line, and only lines that begin with the invalid
            // assignment class message are allowed to start with "ERROR".
            Assert.DoesNotContain(text.Split('\n'), l => l.StartsWith("ERROR") && !l.StartsWith("ERROR: Invalid assignment class"));
            string second = Path.Combine(Temp.Folder(), "second");
            Vault.Run(Operation.Export, second);

            // After the round trip the two exports must be identical once normalized.
            Assert.Equal(Normalized(first), Normalized(second));
        }
    }
}
