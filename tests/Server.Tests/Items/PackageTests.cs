/*
 * Tests run ERP package import and export through the v16, v17 and v18 package services against a
 * shared host. Each theory repeats the same steps for each version, picking the older parameter
 * names (PkgItemInfos, PkgChildBOMInfo, MSMQSettingsContent) for v16 and items, bom and config for
 * the later ones. Package sends a file's text as base64, along with its column mapping, to
 * CreateItemsAndBOMFromFile. Content turns that reply's item array and BOM root into parameters,
 * so the same package can be committed, updated or exported. The main test chains these steps:
 * preview, read, commit, read again with conflicts, change one item's state, export, download the
 * package file, and set the MSMQ queues.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Xunit;
using static Server.Tests.Items.ItemApi;

namespace Server.Tests.Items
{
    /// <summary>ERP packages through the v16, v17 and v18 PackageService: import (preview, then commit) of CSV and
    /// tab-delimited files, export to a package file downloaded by PackageContent.aspx, MSMQ settings.</summary>
    [Collection("host")]
    public class PackageTests
    {
        readonly Host host;

        public PackageTests(Host host) { this.host = host; }

        /// <summary>
        /// File contents go over the wire as the base64 of their UTF-8 bytes.
        /// </summary>
        static string B64(string text) { return Convert.ToBase64String(Encoding.UTF8.GetBytes(text)); }

        static XElement Package(ItemApi pkg, string format, string file, params string[][] mapping)
        {
            XNamespace n = pkg.Ns;
            // Each mapping entry is a two-element array: the file's column name, then the item
            // field it maps to.
            XElement map = new XElement(n + "m", new XElement(n + "PairArray", mapping.Select(m => new XElement(n + "pair", new XAttribute("FromName", m[0]), new XAttribute("ToName", m[1])))));
            return pkg.Call("CreateItemsAndBOMFromFile", "fileFormat", format, "mappingInfo", map.Elements(), "fileContents", B64(file));
        }

        /// <summary>The package's items and its BOM root, sent back as the parameters of another operation.</summary>
        static object[] Content(XElement reply, string itemsName, string bomName)
        {
            XElement items = First(reply, "PkgItemArray"), bom = First(reply, "PkgBOM");
            // The item array's children are sent as the items parameter's content.
            return new object[] { itemsName, items.Elements(), bomName, ItemApi.Content(bom) };
        }

        [Theory]
        [InlineData("v16")]
        [InlineData("v17")]
        [InlineData("v18")]
        public void PackagesAreImportedExportedAndDownloaded(string version)
        {
            ItemApi pkg = ItemApi.Packages(host, version), items = ItemApi.Items(host, version);
            bool v16 = version == "v16";
            Assert.NotEmpty(First(pkg.Call("GetAllImportSystems"), "DataSys").Attributes());
            // The version prefix keeps each run's item numbers apart on the shared host.
            string p = version + "-";
            // Levels nest by dots: 1.1 and 1.2 sit under 1, and 1.2.1 sits under 1.2; the quoted
            // title holds a comma, and the screw has no material.
            string csv = "Level,Part No,Title,Qty,Material\n1," + p + "100,Frame,1,Steel\n1.1," + p + "110,Tube,4,Steel\n1.2," + p + "120,\"Plate, base\",2,Aluminium\n1.2.1," + p + "121,Screw,8,\n";

            XElement preview = pkg.Call("GetPreviewInfoFromFile", "fileFormat", "CSV_LEVEL", "fileContent", B64(csv));
            // Before mapping "Part No" is no item column: the preview shows it with the user-defined ones.
            Assert.Equal(new[] { "Level", "Title", "Qty" }, First(preview, "ItemPropArray").Elements().First().Elements().Select(e => e.Value));
            // Takes two rows of the user-defined columns: the header row, then the first data row.
            Assert.Equal(new[] { "Part No|Material", p + "100|Steel" }, First(preview, "ItemUDPArray").Elements().Take(2).Select(e => string.Join("|", e.Elements().Select(c => c.Value))));

            // Maps the Part No column onto the item Number field.
            XElement read = Package(pkg, "CSV_LEVEL", csv, new[] { "Part No", "Number" });
            Assert.Equal(new[] { p + "100", p + "110", p + "120", p + "121" }, read.Descendants().Where(e => e.Name.LocalName == "PkgItem").Select(e => A(e, "ItemNum")));
            // None of the numbers exist yet, so each item resolves to Create.
            Assert.All(read.Descendants().Where(e => e.Name.LocalName == "Resolution"), r => Assert.Equal("Create", A(r, "ResolutionMethod")));
            XElement committed = pkg.Call("CommitItemsAndBOM", Content(read, v16 ? "PkgItemInfos" : "items", v16 ? "PkgChildBOMInfo" : "bom"));
            // A positive MasterID shows that each item was stored.
            Assert.All(committed.Descendants().Where(e => e.Name.LocalName == "PkgItem"), e => Assert.True(L(e, "MasterID") > 0));
            XElement frame = First(items.Call("GetLatestItemByItemNumber", "itemNumber", p + "100"), "GetLatestItemByItemNumberResult");
            Assert.Equal("Frame", A(frame, "Title"));
            Assert.Equal("Plate, base", A(First(items.Call("GetLatestItemByItemNumber", "itemNumber", p + "120"), "GetLatestItemByItemNumberResult"), "Title"));

            // In the parent layout, the first row's empty parent makes T1 the top item, with T2
            // and the frame below it.
            string tdl = "Parent\tNumber\tTitle\tQuantity\n\t" + p + "T1\tTable\t1\n" + p + "T1\t" + p + "T2\tLeg\t4\n" + p + "T1\t" + p + "100\tFrame\t1\n";
            XElement table = Package(pkg, "TDL_PARENT", tdl);
            Assert.Equal(new[] { "0", "1", "2", "2" }, table.Descendants().Where(e => e.Name.LocalName == "PkgBOM" || e.Name.LocalName == "bom").Select(e => A(e, "Level")));
            // The frame was committed above, so reading it again flags a duplicate item number.
            Assert.Equal("true", A(table.Descendants().Single(e => e.Name.LocalName == "PkgItem" && A(e, "ItemNum") == p + "100").Element(XName.Get("ItemConflict", pkg.Ns)), "IsItemNumDup"));

            // A released child under the frame in work is not exported either: its parent is not.
            XElement tube = First(items.Call("GetLatestItemByItemNumber", "itemNumber", p + "110"), "GetLatestItemByItemNumberResult");
            // Only the tube's state changes, since applyToChildren is false; both effectivity
            // dates are DateTime.MinValue.
            items.Call("UpdateLifeCycleStatesAndEffectivity", "itemIds", items.Longs(L(tube, "Id")), "lifeCycleState", 2, "applyToChildren", false, "effectiveStart", "0001-01-01T00:00:00", "effectiveEnd", "0001-01-01T00:00:00");
            XElement export = pkg.Call("GetItemsAndBOMsFromItemIds", "itemIDs", pkg.Longs(L(frame, "Id")));
            // Expects four BOM rows, none of them exported: the tube carries the parent
            // restriction and the other three carry the work-in-progress one.
            Assert.Equal(new[] { "ExportWIP false", "ExportParentNotExported false", "ExportWIP false", "ExportWIP false" },
                export.Descendants().Where(e => e.Name.LocalName == "bom").Select(e => A(e, "RestricStatus") + " " + A(e, "Succeed")));
            // Builds a package file in the parent layout from the export reply's items and BOM.
            XElement added = pkg.Call("AddPackageFromItemsAndBOM", Content(export, "items", "bom").Concat(new object[] { "fileFormat", "CSV_PARENT" }).ToArray());
            // The URL attribute may sit on the reply element itself or on one of its descendants.
            string url = A(added.Descendants().Concat(new[] { added }).First(e => e.Attribute("URL") != null), "URL");
            string contentType, disposition;
            // Trim drops the trailing newline, so no empty last line comes out of the split.
            string[] lines = host.Get(url, out contentType, out disposition).Trim().Split('\n');
            Assert.Equal("application/octet-stream", contentType);
            Assert.Equal("Parent,Number,Revision,Title,Description,Units,Type,State,Quantity,DetailID", lines[0].Trim());
            // The first two columns hold parent and number, so the top item's row starts with an
            // empty parent.
            Assert.Equal(new[] { "," + p + "100", p + "100," + p + "110", p + "100," + p + "120", p + "120," + p + "121" }, lines.Skip(1).Select(l => string.Join(",", l.Split(',').Take(2))));

            XNamespace n = pkg.Ns;
            string configName = v16 ? "MSMQSettingsContent" : "config";
            object[] settings = { new XAttribute("OutQueue", @".\private$\vault_out"), new XAttribute("InQueue", @".\private$\vault_in"), new XAttribute("DeadQueue", @".\private$\vault_dead"), new XAttribute("MachName", "localhost") };
            Assert.Equal("true", pkg.Call("TestMSMQConfiguration", configName, settings).Elements().Single().Value);
            // The same settings without OutQueue fail the test.
            Assert.Equal("false", pkg.Call("TestMSMQConfiguration", configName, settings.Skip(1).ToArray()).Elements().Single().Value);
            pkg.Call("SetMSMQConfiguration", configName, settings);
            // Reading the configuration back returns the out queue that was just stored.
            Assert.Equal(@".\private$\vault_out", A(pkg.Call("GetMSMQConfiguration").Elements().Single(), "OutQueue"));
        }

        [Theory]
        [InlineData("v16")]
        [InlineData("v17")]
        [InlineData("v18")]
        public void ABomWithoutChildrenIsExported(string version)
        {
            ItemApi pkg = ItemApi.Packages(host, version);
            bool v16 = version == "v16";
            // Stores the same queue settings as the main test before the export.
            pkg.Call("SetMSMQConfiguration", v16 ? "MSMQSettingsContent" : "config", new object[] { new XAttribute("OutQueue", @".\private$\vault_out"),
                new XAttribute("InQueue", @".\private$\vault_in"), new XAttribute("DeadQueue", @".\private$\vault_dead"), new XAttribute("MachName", "localhost") });
            // No items are sent, only one child BOM entry at index 0 with quantity 1, and the
            // export still reports true.
            XElement exported = pkg.Call("ExportItemsAndBOM", v16 ? "PkgItemInfos" : "items", null,
                v16 ? "PkgChildBOMInfo" : "bom", new object[] { new XAttribute("ItemIdx", 0), new XAttribute("Quant", 1), new XAttribute("Level", "1") });
            Assert.Equal("true", exported.Elements().Single().Value);
        }

        [Theory]
        [InlineData("v16")]
        [InlineData("v17")]
        [InlineData("v18")]
        public void AnAttachmentConflictComesBackAsSent(string version)
        {
            ItemApi pkg = ItemApi.Packages(host, version);
            XNamespace n = pkg.Ns;
            XElement read = Package(pkg, "CSV_LEVEL", "Level,Number\n1,A-" + version + "\n");
            // Adds an attachment with conflict flags to the read package before it goes back to
            // the service.
            First(read, "AttmtArray").Add(new XElement(n + "PkgAttmt", new XAttribute("Name", "a.pdf"),
                new XElement(n + "AttmtConflict", new XAttribute("IsSame", "true"), new XAttribute("IsValid", "true"))));
            // The update reply's first attachment conflict is the one added above.
            XElement conflict = First(pkg.Call("UpdateItemsAndBOM", Content(read, version == "v16" ? "PkgItemInfos" : "items", version == "v16" ? "PkgChildBOMInfo" : "bom")), "AttmtConflict");
            Assert.Equal(new[] { "true", "true" }, new[] { A(conflict, "IsSame"), A(conflict, "IsValid") });
        }

        [Fact]
        public void ImportFilesAreCheckedRowByRow()
        {
            // These row checks run against v17 alone.
            ItemApi pkg = ItemApi.Packages(host, "v17");
            // A row deeper than the one above it by more than one level has no parent.
            Assert.Equal(2306, Assert.Throws<SoapFault>(() => Package(pkg, "CSV_LEVEL", "Level,Number\n1,R-1\n1.1.1,R-2\n")).Code);
            // A parent named in a parent layout must be in the file.
            Assert.Equal(2306, Assert.Throws<SoapFault>(() => Package(pkg, "CSV_PARENT", "Parent,Number\nR-9,R-1\n")).Code);
            // Rows without a number, quantities that are not positive and unknown units are marked, not imported.
            XElement read = Package(pkg, "CSV_LEVEL", "Level,Number,Title,Units,Qty\n1,R-1,Top,Each,1\n1.1,,Nameless,Each,1\n1.2,R-3,Odd unit,Furlong,1\n1.3,R-4,None,Each,0\n");
            // The four Resolution restrictions follow the file's four rows in order.
            string[] restrictions = read.Descendants().Where(e => e.Name.LocalName == "Resolution").Select(e => A(e, "Restric")).ToArray();
            // The zero-quantity row has no restriction of its own.
            Assert.Equal(new[] { "None", "ItemNumber", "UoM", "None" }, restrictions);
            // The zero-quantity row still ends up CanNotImport, with the rows flagged for number
            // and unit.
            Assert.Equal(new[] { "None", "CanNotImport", "CanNotImport", "CanNotImport" }, read.Descendants().Where(e => e.Name.LocalName == "bom").Select(e => A(e, "RestricStatus")));
        }
    }
}
