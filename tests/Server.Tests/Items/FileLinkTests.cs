/*
 * Adds files through the v17 document service, using the item service's session, and checks how
 * each item service version turns them into items. It covers promotion of an assembly and its
 * part, the BOM row derived from the assembly's repeated dependency, adding and removing a
 * secondary file link, and a custom Work in Progress watermark. The checks run in sequence on the
 * items the promotion creates. Each step reads the latest version again after a commit, because
 * editing makes a new version.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Xunit;
using static Server.Tests.Items.ItemApi;

namespace Server.Tests.Items
{
    /// <summary>Files of items: promote files to items, links listed and changed, watermarks of an item's files;
    /// the files are added through the v17 DocumentService.</summary>
    [Collection("host")]
    public class FileLinkTests
    {
        /// <summary>
        /// Namespace of the v17 document service. It is used both for the calls and for the
        /// elements built as their parameters.
        /// </summary>
        const string Docs = "http://AutodeskDM/Services/Document/11/15/2011/";
        readonly Host host;

        public FileLinkTests(Host host) { this.host = host; }

        /// <summary>Adds a file to the root folder, using the files given (dependencies); returns its id.</summary>
        long AddFile(string ticket, string name, params long[] uses)
        {
            // Every call looks up the root folder again. The file is added there with one
            // dependency association per entry in uses, so an id passed twice gives two
            // associations.
            XNamespace n = Docs;
            long root = L(First(host.Call("v17/DocumentService.svc", Docs, "GetFolderRoot", ticket), "GetFolderRootResult"), "Id");
            // The content is "content of " plus the name. It is sent uncompressed as base64, with
            // its byte count as the uncompressed size.
            byte[] bytes = Encoding.UTF8.GetBytes("content of " + name);
            XElement file = First(host.Call("v17/DocumentService.svc", Docs, "AddFile", ticket, "folderId", root, "fileName", name, "comment", "", "lastWrite", DateTime.UtcNow.ToString("o"),
                "associations", uses.Select(u => new XElement(n + "FileAssocParam", new XAttribute("CldFileId", u), new XElement(n + "Typ", "Dependency"))),
                "fileClassification", "None", "hidden", false,
                "fileContents", new object[] { new XAttribute("Compression", "None"), new XAttribute("UncompressedSize", bytes.Length), new XElement(n + "Bytes", Convert.ToBase64String(bytes)) }), "AddFileResult");
            return L(file, "Id");
        }

        [Theory]
        [InlineData("v16")]
        [InlineData("v17")]
        [InlineData("v18")]
        public void FilesArePromotedLinkedAndWatermarked(string version)
        {
            ItemApi api = ItemApi.Items(host, version);
            // The version in each name keeps the files of the three theory runs apart on the
            // shared host.
            long bolt = AddFile(api.Ticket, "bolt-" + version + ".ipt"), drawing = AddFile(api.Ticket, "bolt-" + version + ".dwf");
            // The frame lists the bolt twice among its dependencies. The drawing has none and is
            // never promoted.
            long assembly = AddFile(api.Ticket, "frame-" + version + ".iam", bolt, bolt);

            // Only the assembly and the bolt are promoted. The reply holds the new revisions, the
            // root ids and the BOM rows as sibling arrays.
            XElement promoted = First(api.Call("PromoteFiles", "fileIds", api.Longs(assembly, bolt)), "PromoteFilesResult");
            XElement[] made = promoted.Elements().Where(e => e.Name.LocalName == "ItemRevArray").ToArray();
            Assert.Equal(new[] { "bolt-" + version, "frame-" + version }, made.Select(m => A(m, "Title")).OrderBy(t => t));
            XElement frame = made.Single(m => A(m, "Title") == "frame-" + version), boltItem = made.Single(m => A(m, "Title") == "bolt-" + version);
            // Of the two new items, only the frame is expected among the roots.
            Assert.Equal(new[] { L(frame, "Id") }, promoted.Elements().Where(e => e.Name.LocalName == "RootArray").Select(e => long.Parse(e.Value)));
            // The frame uses the bolt twice: one BOM row of quantity 2.
            XElement row = promoted.Elements().Single(e => e.Name.LocalName == "ItemAssocArray");
            // The usage is read as a double and cast to long, so it can be compared with the
            // master id in one array: two dependencies give a quantity of 2.
            Assert.Equal(new[] { L(boltItem, "MasterId"), 2 }, new[] { L(row, "CldItemMasterID"), (long)(double)row.Attribute("CldItemUsage") });
            // Looking up items by the bolt file returns only the bolt's item.
            Assert.Equal(L(boltItem, "MasterId"), L(First(api.Call("GetItemsByFileId", "fileId", bolt), "GetItemsByFileIdResult").Elements().Single(), "MasterId"));

            // A secondary link: added, listed with the primary one, removed.
            XElement edit = ItemTests.Edit(api, boltItem);
            // The committed edit passes the drawing as its only secondary file.
            api.Call("UpdateAndCommitItem", "rev", Content(edit), "primary", 0, "isPrimarySubComp", false, "secondary", api.Longs(drawing), "activeInputs", 1);
            // The commit made a newer version than boltItem, so the links are read from the latest
            // one.
            XElement tip = First(api.Call("GetLatestItemByItemMasterId", "itemMasterId", L(boltItem, "MasterId")), "GetLatestItemByItemMasterIdResult");
            XElement[] links = First(api.Call("GetItemFileAssociationsByItemIds", "itemIds", api.Longs(L(tip, "Id")), "linkTypeOptions", "Primary Secondary"), "GetItemFileAssociationsByItemIdsResult").Elements().ToArray();
            // Links are compared as Typ:CldFileId strings, sorted, so the primary bolt link comes
            // before the secondary drawing link.
            Assert.Equal(new[] { "Primary:" + bolt, "Secondary:" + drawing }, links.Select(l => A(l, "Typ") + ":" + A(l, "CldFileId")).OrderBy(x => x));
            edit = ItemTests.Edit(api, tip);
            // Committing a further edit with an empty secondary list removes the drawing link,
            // leaving a single link.
            api.Call("UpdateAndCommitItem", "rev", Content(edit), "primary", 0, "isPrimarySubComp", false, "secondary", api.Longs(), "activeInputs", 1);
            tip = First(api.Call("GetLatestItemByItemMasterId", "itemMasterId", L(boltItem, "MasterId")), "GetLatestItemByItemMasterIdResult");
            Assert.Single(First(api.Call("GetItemFileAssociationsByItemIds", "itemIds", api.Longs(L(tip, "Id")), "linkTypeOptions", "Primary Secondary"), "GetItemFileAssociationsByItemIdsResult").Elements());

            // Watermarks: the definition of the item's state, with the text it draws.
            XElement[] marks = First(api.Call("GetAllWatermarks"), "GetAllWatermarksResult").Elements().ToArray();
            // The test expects seven watermark definitions in all.
            Assert.Equal(7, marks.Length);
            XNamespace n = api.Ns;
            XElement wip = marks.Single(m => A(m, "State") == "WorkInProgress");
            // The Work in Progress definition is made active and custom. Its free text arrays are
            // then replaced by one text, "DRAFT " plus the version, of rank 1.
            wip.SetAttributeValue("Active", "true");
            wip.SetAttributeValue("Typ", "Custom");
            wip.Elements().Where(e => e.Name.LocalName == "FreeTextArray" || e.Name.LocalName == "FreeTextRankArray").Remove();
            wip.Add(new XElement(n + "FreeTextArray", new XElement(n + "FreeText", "DRAFT " + version)), new XElement(n + "FreeTextRankArray", new XElement(n + "FreeTextRank", 1)));
            // The changed definition goes back as a Wmark element holding its attributes and
            // children.
            api.Call("UpdateWatermarkDefinitions", "watermarkDefinitions", new XElement(n + "Wmark", Content(wip)));
            api.Call("SetEnableWatermarking", "enabled", true);
            Assert.Equal("true", First(api.Call("GetEnableWatermarking"), "GetEnableWatermarkingResult").Value);
            // The bolt file is the item's remaining link, and its watermark must carry the custom
            // text.
            XElement mark = First(api.Call("GetWatermarkByItemIdAndFileId", "itemId", L(tip, "Id"), "fileId", bolt), "GetWatermarkByItemIdAndFileIdResult");
            Assert.Equal("DRAFT " + version, A(mark, "Text"));
            // Asking for the drawing, no longer linked to the item, is expected to fault with code
            // 2100.
            Assert.Equal(2100, Assert.Throws<SoapFault>(() => api.Call("GetWatermarkByItemIdAndFileId", "itemId", L(tip, "Id"), "fileId", drawing)).Code);
        }
    }
}
