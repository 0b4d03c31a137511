/*
 * Builds a small vault through the server's services, runs the export job on it and checks the
 * package that results: the Vault.xml tree, the content files that iterations point to through
 * LocalPath, and the BOM blob files that sit beside Vault.xml. Each test first constructs
 * MadeVault to create the data. Export then runs the job into a new temporary folder and returns
 * Vault.xml's root element, and Content reads an iteration's file back from the package. The class
 * joins the "vault" collection, which the helpers run one test at a time.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Connectivity.Core.Behaviors.Objects;
using Connectivity.Core.Objects;
using Connectivity.Core.Security;
using Connectivity.Core.Services;
using Connectivity.ContentSourceProperties.Currency;
using Connectivity.Document.Objects;
using Connectivity.Document.Services;
using Connectivity.Server.Common.Currency;
using Connectivity.Server.Proxies;
using VaultBCP;
using Inclusions = VaultBCP.Serialization.Inclusions;
using Xunit;
using PropertyService = Connectivity.Core.Services.PropertyService;
using File = System.IO.File;
using DocFile = Connectivity.Document.Objects.File;

namespace BulkCopy.Tests
{
    /// <summary>EXPORT of a knowledge vault made through the server's services with 009's plug-ins (as the web host makes one).</summary>
    [Collection("vault")]
    public class ExportTests
    {
        /// <summary>
        /// Every Vault.xml lookup below prefixes element names with this namespace, while the BOM
        /// blob is read with plain names (see the "BOMComponent" lookup), so the blob's elements
        /// carry no namespace.
        /// </summary>
        static readonly XNamespace V = "http://schemas.autodesk.com/pseb/dm/DataImport/2013-09-09";

        /// <summary>A group and a user in it, a file category, a property, a life cycle; folders $/Projects,
        /// $/Projects/Alpha, $/Archive; in Alpha part.txt (two versions, a BOM) and assembly.txt, which depends
        /// on part.txt.</summary>
        internal sealed class MadeVault
        {
            /// <summary>
            /// PartV2 is the iteration returned by the check-in, and the assembly's dependency is
            /// made against its iteration id.
            /// </summary>
            public DocFile PartV2, Assembly;

            public MadeVault()
            {
                // Made before any service call, so the services below work on a new vault rather
                // than on one left by an earlier test.
                new Vault();
                var admin = new AdminService();
                Group designers = admin.AddGroup("Designers", AuthType.Vault, true, "designers@example.net", new long[0], new long[] { 1 });
                User carol = admin.AddUser("carol", "carol-pw", AuthType.Vault, "Carol", "Cole", "carol@example.net", true, new long[0], new long[] { 1 });
                // This membership is what the export test finds again as the user's InGroup
                // element naming Designers.
                admin.AddUsersToGroup(new[] { carol.Id }, designers.Id);
                // The category is made for the File class, and the export test expects its Class
                // attribute to read "File".
                new CategoryService().AddCategory(EntityClass.Base.File, null, "Drawing", 255, "Drawings", BehaviorAssignmentType.Assignable);
                new PropertyService().AddPropertyDefinition(null, "Customer", Connectivity.Core.Enums.DataType.String, false, true, null,
                    new[] { EntityClass.Base.File, EntityClass.Base.Folder }, null, null, null);
                var lifecycles = new LifeCycleService();
                LifeCycleDefinition release = lifecycles.AddLifeCycleDefinition(null, "Release", "work and release");
                // The single state "Work" is what the export test expects as the first State
                // element under the "Release" definition.
                lifecycles.AddLifeCycleState(release.Id, null, "Work", "", true, false, null, null, false, RestrictPurgeOptionEnum.NoRestrictions);

                var folders = new FolderService();
                // Projects and Archive sit under the root and Alpha under Projects, which gives
                // three folders, the "3" that the export's TotalFolders must show.
                Folder projects = folders.AddFolder("Projects", folders.GetFolderRoot().FolderId, false);
                Folder alpha = folders.AddFolder("Alpha", projects.FolderId, false);
                folders.AddFolder("Archive", folders.GetFolderRoot().FolderId, false);

                var bom = new BOM { Components = new[] { new BOMComponent(1, "u1", BOMComponent.XRefTypeEnum.Internal, 0, "bolt", BOMComponent.ComponentTypeEnum.Part, "Each", 4, BOMComponent.BOMStructureEnum.Normal) } };
                // The first iteration carries the content "part one", the comment "first" and the
                // BOM above; fixed UTC dates keep the made data the same on every run.
                DocFile partV1 = folders.AddUploadedFile(alpha.FolderId, "part.txt", "first", new DateTime(2021, 1, 1, 8, 0, 0, DateTimeKind.Utc), null, bom,
                    FileClassification.None, false, Upload("part one"));
                var files = new FileService();
                DateTime modDate = DateTime.UtcNow;
                DownloadTicket ticket;
                // Checks the part out so that the next call can check a second version in against
                // the same master id.
                files.CheckoutFile(partV1.IterationId, FileCheckoutOption.LocalPath, "pc", "c:/w/part.txt", "", ref modDate, out ticket);
                // The second iteration carries the content "part two" and the comment "second", so
                // the export test can check that iterations come out oldest first with matching
                // content and comments.
                PartV2 = files.CheckinUploadedFile(partV1.MasterId, "second", false, new DateTime(2021, 1, 2, 8, 0, 0, DateTimeKind.Utc), null, null, true, null,
                    FileClassification.None, false, Upload("part two"));
                // The association points at PartV2's iteration, and the export test expects its
                // ChildId to equal the package Id of part.txt's second iteration.
                Assembly = folders.AddUploadedFile(alpha.FolderId, "assembly.txt", "uses part", new DateTime(2021, 1, 3, 8, 0, 0, DateTimeKind.Utc),
                    new[] { new FileAssociationParam(PartV2.IterationId, AssociationTypeEnum.Dependency, "src", "r1", "$/Projects/Alpha/part.txt", "$/Projects/Alpha/assembly.txt") },
                    null, FileClassification.None, false, Upload("assembly"));
            }

            /// <summary>
            /// Stores the text as UTF-8 bytes with a .txt extension in the local filestore of the
            /// current principal's vault; the add and check-in calls above take the returned ticket
            /// as the file's content. The stream is disposed once the upload returns.
            /// </summary>
            static UploadTicket Upload(string text)
            {
                using (var content = new MemoryStream(Encoding.UTF8.GetBytes(text)))
                    return LocalFilestore.Instance.UploadFile(SystemPrincipal.CurrentPrincipal.KnowledgeVault, content, ".txt", null);
            }
        }

        /// <summary>
        /// Each call writes into a "pkg" folder under a new temporary folder, so repeated exports
        /// never meet an existing package folder. With the defaults the whole vault is exported,
        /// and package returns the folder path for reading content and blob files.
        /// </summary>
        static XElement Export(out string package, Inclusions inclusions = Inclusions.All, string folderRoot = null)
        {
            package = Path.Combine(Temp.Folder(), "pkg");
            Vault.Run(Operation.Export, package, inclusions, folderRoot);
            return XDocument.Load(Path.Combine(package, "Vault.xml")).Root;
        }

        static string Content(string package, XElement iteration)
        {
            // LocalPath is relative to the package folder.
            return File.ReadAllText(Path.Combine(package, (string)iteration.Attribute("LocalPath")));
        }

        [Fact]
        public void ExportWritesTheVaultItsFileContentsAndBomBlobs()
        {
            var made = new MadeVault();
            string package;
            XElement vault = Export(out package);

            // The root itself is not counted: Projects, Alpha and Archive make 3. TotalFiles is 2
            // for part.txt and assembly.txt, although part.txt has two iterations.
            Assert.Equal("3", (string)vault.Element(V + "Statistics").Attribute("TotalFolders"));
            Assert.Equal("2", (string)vault.Element(V + "Statistics").Attribute("TotalFiles"));
            XElement carol = vault.Element(V + "Security").Elements(V + "User").Single(u => (string)u.Attribute("Name") == "carol");
            Assert.Equal("Designers", (string)carol.Element(V + "InGroup").Attribute("Name"));
            // No element anywhere in the package may carry a Password attribute.
            Assert.DoesNotContain(vault.Descendants(), e => e.Attribute("Password") != null);
            XElement behaviors = vault.Element(V + "Behaviors");
            Assert.Equal("File", (string)behaviors.Elements(V + "CategoryDefinition").Single(c => (string)c.Attribute("Name") == "Drawing").Attribute("Class"));
            Assert.NotNull(behaviors.Elements(V + "PropertyDefinition").SingleOrDefault(p => (string)p.Attribute("Name") == "Customer"));
            Assert.Equal("Work", (string)behaviors.Elements(V + "LifecycleDefinition").Single(d => (string)d.Attribute("Name") == "Release").Element(V + "State").Attribute("Name"));

            XElement root = vault.Element(V + "Root");
            // The order of sibling folders is not fixed, so the names are sorted before they are
            // compared.
            Assert.Equal(new[] { "Archive", "Projects" }, root.Elements(V + "Folder").Select(f => (string)f.Attribute("Name")).OrderBy(n => n).ToArray());
            // Alpha is reached as the single child folder of Projects.
            XElement alpha = root.Elements(V + "Folder").Single(f => (string)f.Attribute("Name") == "Projects").Element(V + "Folder");
            XElement part = alpha.Elements(V + "File").Single(f => (string)f.Attribute("Name") == "part.txt");
            // Descendants keeps document order, and the assertions that follow expect the oldest
            // iteration first.
            var iterations = part.Descendants(V + "Iteration").ToList();
            Assert.Equal(new[] { "part one", "part two" }, iterations.Select(i => Content(package, i)).ToArray());
            Assert.Equal(new[] { "first", "second" }, iterations.Select(i => (string)i.Attribute("Comment")).ToArray());
            XElement association = alpha.Elements(V + "File").Single(f => (string)f.Attribute("Name") == "assembly.txt").Descendants(V + "Association").Single();
            // Associations refer to the child by its package Id, not by a server id.
            Assert.Equal((string)iterations[1].Attribute("Id"), (string)association.Attribute("ChildId"));
            Assert.Equal("Dependency", (string)association.Attribute("Type"));

            // Each blob is named "bomBlob.<iteration Id>.xml" after the package Id of its
            // iteration; here that is part.txt's second iteration.
            XElement blob = XDocument.Load(Path.Combine(package, "bomBlob." + iterations[1].Attribute("Id").Value + ".xml")).Root;
            Assert.Equal("bolt", (string)blob.Descendants("BOMComponent").Single().Element("Name"));
        }

        [Fact]
        public void ExportOfASubtreeAndOfChosenParts()
        {
            new MadeVault();
            string package;
            // With "$/Projects/Alpha" as the folder root, Alpha becomes the package's Root.
            // TotalFolders is then "0" because Alpha has no subfolders, and its two files are
            // listed directly under Root in the order asserted.
            XElement alpha = Export(out package, Inclusions.All, "$/Projects/Alpha");
            Assert.Equal("0", (string)alpha.Element(V + "Statistics").Attribute("TotalFolders"));
            Assert.Equal(new[] { "assembly.txt", "part.txt" }, alpha.Element(V + "Root").Elements(V + "File").Select(f => (string)f.Attribute("Name")).ToArray());
            Assert.Empty(alpha.Element(V + "Root").Elements(V + "Folder"));

            XElement security = Export(out package, Inclusions.Security);
            // With Security alone, Security is the root's only child element, so no Statistics,
            // Behaviors or Root element appears.
            Assert.Equal(new[] { "Security" }, security.Elements().Select(e => e.Name.LocalName).ToArray());
            XElement rest = Export(out package, Inclusions.Behaviors | Inclusions.Data);
            // Behaviors with Data gives exactly these three elements in this order, without
            // Security.
            Assert.Equal(new[] { "Statistics", "Behaviors", "Root" }, rest.Elements().Select(e => e.Name.LocalName).ToArray());

            // Run returns the job's text, so a folder root that does not exist shows up as an
            // ERROR line in that text.
            string missing = Vault.Run(Operation.Export, Path.Combine(Temp.Folder(), "pkg"), Inclusions.All, "$/Nowhere");
            Assert.Contains("ERROR: path $/Nowhere not found", missing);
        }
    }
}
