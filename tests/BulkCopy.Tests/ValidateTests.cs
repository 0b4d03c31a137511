/*
 * Runs the bulk-copy processor through Vault.Run on a fresh vault and on copies of the HandWritten
 * package, some with Vault.xml edited to add faults. Each test then checks what the run printed
 * and what the core services find in the vault. Every test starts with new Vault(), which opens a
 * new data folder and signs in, so no test sees another's data. Validate runs are also checked to
 * leave the vault as it was created.
 */
using System.IO;
using System.Linq;
using System.Xml;
using Connectivity.Core.Objects;
using Connectivity.Core.Services;
using Connectivity.Document.Services;
using VaultBCP;
using Xunit;
using PropertyService = Connectivity.Core.Services.PropertyService;
using File = System.IO.File;

namespace BulkCopy.Tests
{
    /// <summary>VALIDATE reads a package against the XSDs and through the import's own checks, and writes
    /// nothing; /S and /G, the import's options for damaged packages.</summary>
    [Collection("vault")]
    public class ValidateTests
    {
        /// <summary>
        /// Replaces every occurrence of the text in the package's Vault.xml. The Contains check
        /// makes the test fail if the package no longer holds that text, rather than going on with
        /// an unedited file.
        /// </summary>
        static void Edit(string package, string from, string to)
        {
            string path = Path.Combine(package, "Vault.xml");
            string text = File.ReadAllText(path);
            Assert.Contains(from, text);
            File.WriteAllText(path, text.Replace(from, to));
        }

        /// <summary>
        /// A new vault holds only the Administrator user and a folder count of one, so any import
        /// work done by Validate would change one of these.
        /// </summary>
        static void AssertVaultUntouched()
        {
            Assert.Equal(new[] { "Administrator" }, new AdminService().GetAllUsers().Cast<User>().Select(u => u.Name).ToArray());
            Assert.Equal(1, new FolderService().GetTotalNumberOfFolders(null));
        }

        [Fact]
        public void ValidateReportsSchemaAndPackageErrorsAndWritesNothing()
        {
            // The instance is discarded; only the constructor's side effects matter: a new store
            // is opened and the administrator is signed in.
            new Vault();
            // An unedited package must pass both the schema pass and the import's own checks.
            string clean = Vault.Run(Operation.Validate, Vault.Package("HandWritten"));
            Assert.DoesNotContain("ERROR", clean);
            AssertVaultUntouched();

            string broken = Vault.Package("HandWritten");
            // Dropping Modified is caught twice, by the schema and by the import's check, which
            // shows that both passes run on the same package.
            Edit(broken, "<Iteration Comment=\"second\" Modified=\"2020-02-02T09:00:00Z\"", "<Iteration Comment=\"second\"");
            // An undeclared attribute breaks only the schema, so only a schema error is expected
            // for it.
            Edit(broken, "<Folder Name=\"Beta\">", "<Folder Name=\"Beta\" Colour=\"red\">");
            string text = Vault.Run(Operation.Validate, broken);
            Assert.Contains("ERROR: The required attribute 'Modified' is missing. (line 76", text);
            Assert.Contains("ERROR: Missing modification date for file: part.txt", text);
            Assert.Contains("ERROR: The 'Colour' attribute is not declared.", text);
            AssertVaultUntouched();
        }

        [Fact]
        public void SanitizeLetsAPackageWithControlCharacterReferencesImport()
        {
            new Vault();
            string package = Vault.Package("HandWritten");
            // XML 1.0 forbids this control character even as a character reference, so the
            // unsanitized import fails while reading.
            Edit(package, "<UDP Name=\"Customer\">ACME</UDP>\n      <Folder Name=\"Alpha\">", "<UDP Name=\"Customer\">AC&#x1F;ME</UDP>\n      <Folder Name=\"Alpha\">");
            Assert.Throws<XmlException>(() => Vault.Run(Operation.Import, package));

            // With sanitize the reference loses its ampersand and becomes plain text, and the
            // unedited file is kept as Vault.xml.old.
            string text = Vault.Run(Operation.Import, package, sanitize: true);
            Assert.Contains("Invalid value &#x1F; found. Replacing with #x1F;.", text);
            Assert.True(File.Exists(Path.Combine(package, "Vault.xml.old")));
            // The edited Customer value sits just before Folder Alpha and is read back from
            // $/Projects, so it belongs to that folder.
            long projects = ((Connectivity.Document.Objects.Folder)new FolderService().FindFoldersByPaths(new[] { "$/Projects" })[0]).FolderId;
            Assert.Equal("AC#x1F;ME", new PropertyService().GetProperties(EntityClass.Base.Folder, new[] { projects }).Single().Value);
        }

        [Fact]
        public void SanitizeKeepsTabLineFeedAndCarriageReturnReferences()
        {
            new Vault();
            string package = Vault.Package("HandWritten");
            // Tab, CR and LF are legal XML characters, and a CR written as a reference survives
            // line-end normalization, so the value keeps "\r\n".
            Edit(package, "<UDP Name=\"Customer\">ACME</UDP>\n      <Folder Name=\"Alpha\">", "<UDP Name=\"Customer\">AC&#x9;ME&#xD;&#xA;</UDP>\n      <Folder Name=\"Alpha\">");
            Vault.Run(Operation.Import, package, sanitize: true);
            long projects = ((Connectivity.Document.Objects.Folder)new FolderService().FindFoldersByPaths(new[] { "$/Projects" })[0]).FolderId;
            Assert.Equal("AC\tME\r\n", new PropertyService().GetProperties(EntityClass.Base.Folder, new[] { projects }).Single().Value);
        }

        [Fact]
        public void ValidateNamesFilesInSubfoldersByTheirFullPath()
        {
            new Vault();
            // At verbose level 2 each file is reported, and a file under a subfolder is named by
            // its full vault path.
            string text = Vault.Run(Operation.Validate, Vault.Package("HandWritten"), verboseLevel: 2);
            Assert.Contains("Processing File $/Projects/Alpha/part.txt", text);
        }

        [Fact]
        public void APropertyDefinitionOfUnknownTypeIsReportedAndTheRestImports()
        {
            new Vault();
            string package = Vault.Package("HandWritten");
            // The definition goes in just before the lifecycle definitions, and its type is not
            // one the import knows.
            Edit(package, "<LifecycleDefinition ", "<PropertyDefinition Name=\"Price\" Type=\"Money\"><Assignment Class=\"File\" /><Default>5</Default></PropertyDefinition>\n    <LifecycleDefinition ");
            string text = Vault.Run(Operation.Import, package);
            Assert.Contains("ERROR: Bad type for property definition: Price", text);
            // The bad definition is reported, yet the import goes on and the files still arrive.
            Assert.NotNull(new FileService().FindLatestFilesByPaths(new[] { "$/Projects/Alpha/part.txt" })[0]);
        }

        [Fact]
        public void MissingContentFilesStopTheFileUnlessEmptyOnesStandIn()
        {
            new Vault();
            string package = Vault.Package("HandWritten");
            // The stored content of readme.txt is deleted, while the entry for it stays in
            // Vault.xml.
            File.Delete(Path.Combine(package, "files", "readme-1.txt"));
            string text = Vault.Run(Operation.Import, package);
            Assert.Contains("ERROR: Local path not found for file: readme.txt", text);
            Assert.Null(new FileService().FindLatestFilesByPaths(new[] { "$/readme.txt" })[0]);

            // The second import needs a fresh vault and reuses the same damaged package.
            new Vault();
            // With missing files ignored, an empty file stands in for the lost content, so the
            // import succeeds and the file has size zero.
            text = Vault.Run(Operation.Import, package, ignoreMissingDesignFiles: true);
            Assert.DoesNotContain("ERROR", text);
            var readme = (Connectivity.Document.Objects.File)new FileService().FindLatestFilesByPaths(new[] { "$/readme.txt" })[0];
            Assert.Equal(0, readme.FileSize);
        }
    }
}
