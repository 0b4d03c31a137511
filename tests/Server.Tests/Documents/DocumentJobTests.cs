/*
 * Drives the document operations of three API versions against one shared server from the host
 * fixture, each Theory running once per version it lists. Each operation is sent with its
 * arguments as alternating name and value pairs. As used here, the helpers First, All, Attr, Id
 * and Text pick results out of the reply XML, and Fault gives the code of a faulting call. Version
 * differences in operation names and arguments are branched inline. Every test shares one server,
 * so each makes its own uniquely named folders, and later steps in a test rely on the ids and
 * state left by earlier ones.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Xunit;
using static Server.Tests.Documents.DocApi;

namespace Server.Tests.Documents
{
    /// <summary>The document jobs over SOAP in each API version that offers them (018 v16, 019 v17, 020 v18), on folders and
    /// files each test makes under a folder of its own.</summary>
    [Collection("host")]
    public class DocumentJobTests
    {
        /// <summary>
        /// Shared through the "host" collection, so one server process serves every test and
        /// version in this class, and nothing resets its state between tests.
        /// </summary>
        readonly Host host;

        public DocumentJobTests(Host host) { this.host = host; }

        /// <summary>A new folder of this test below the root.</summary>
        static XElement Folder(DocApi api, string name)
        {
            // The name joins the caller's prefix, the version and the first 6 hex digits of a new
            // GUID, such as "F17-" plus six digits. Different versions and repeated runs on the
            // same server therefore don't collide under the root. The root's id is looked up
            // afresh on each call.
            return api.AddFolder(name + api.Version + "-" + Guid.NewGuid().ToString("N").Substring(0, 6), Id(First(api.Doc("GetFolderRoot"), "GetFolderRootResult")));
        }

        [Theory, InlineData(16), InlineData(17), InlineData(18)]
        public void FoldersAreAddedFoundMovedRenamedAndDeleted(int version)
        {
            DocApi api = new DocApi(host, version);
            XElement top = Folder(api, "F");
            // Both subfolders go under the test's own folder, so listing its direct children below
            // yields exactly A and B.
            long a = Id(api.AddFolder("A", Id(top))), b = Id(api.AddFolder("B", Id(top)));
            Assert.Equal(a, Id(First(api.Doc("GetFolderByPath", "path", Attr(top, "FullName") + "/A"), "GetFolderByPathResult")));
            Assert.Equal(new[] { "A", "B" }, All(api.Doc("GetFoldersByParentId", "parentFolderId", Id(top), "recurse", false), "Folder").Select(f => Attr(f, "Name")));
            // Renaming comes before the move, so the path checked next must show both changes: B
            // becomes B2 and then sits under A, giving the top folder's full name plus "/A/B2".
            api.Doc("UpdateFolderName", "folderId", b, "folderName", "B2");
            api.Doc("MoveFolder", "folderId", b, "newParentFolderId", a);
            Assert.Equal(Attr(top, "FullName") + "/A/B2", Attr(First(api.Doc("GetFolderById", "folderId", b), "GetFolderByIdResult"), "FullName"));
            // Deleting A's hierarchy also removes B2 below it. A lookup by B's id and one by A's
            // old path are each expected to fault with their own code.
            api.Doc("DeleteFolderHierarchy", "folderId", a);
            Assert.Equal(1103, Fault(() => api.Doc("GetFolderById", "folderId", b)));
            Assert.Equal(1024, Fault(() => api.Doc("GetFolderByPath", "path", Attr(top, "FullName") + "/A")));
        }

        [Theory, InlineData(16), InlineData(17), InlineData(18)]
        public void FilesAreCheckedOutInUndoneDownloadedMovedPurgedAndDeleted(int version)
        {
            DocApi api = new DocApi(host, version);
            // The file is added to the first folder and moved to the second one later.
            long folder = Id(Folder(api, "Files")), other = Id(Folder(api, "Other"));
            XElement file = api.AddFile(folder, "one.ipt", Encoding.UTF8.GetBytes("version one"));
            // Check-in, undo, purge and delete address the file by its master id, which stays the
            // same across versions. Checkout and download take the id of one version.
            long master = long.Parse(Attr(file, "MasterId"));

            // Version 18's checkout takes no folder and no download flag. Versions 16 and 17 also
            // name the folder and ask for the content, 16 with a boolean and 17 with the string
            // "Download".
            XElement checkout = version == 18
                ? api.Doc("CheckoutFile", "fileId", Id(file), "option", "Master", "machine", "m", "localPath", "c:/w", "comment", "edit")
                : api.Doc("CheckoutFile", "folderId", folder, "fileId", Id(file), "option", "Master", "machine", "m", "localPath", "c:/w", "comment", "edit",
                    "downloadFile", version == 16 ? (object)true : "Download", "allowSync", true);
            Assert.Equal("true", Attr(First(checkout, "CheckoutFileResult"), "CheckedOut"));
            // The content comes back three ways. Version 18 returns a download ticket whose Bytes
            // are passed to api.Download, 17 nests base64 text in a Bytes element, and 16 puts the
            // base64 text directly in fileContents.
            byte[] downloaded = version == 18 ? api.Download(First(First(checkout, "downloadTicket"), "Bytes").Value)
                : Convert.FromBase64String(version == 16 ? First(checkout, "fileContents").Value : First(First(checkout, "fileContents"), "Bytes").Value);
            Assert.Equal("version one", Encoding.UTF8.GetString(downloaded));

            byte[] two = Encoding.UTF8.GetBytes("version two");
            // Arguments shared by both check-in operations. keepCheckedOut false ends the
            // checkout, and newFileName renames the file as part of the new version.
            object[] checkin = { "fileMasterId", master, "comment", "second", "keepCheckedOut", false, "lastWrite", DateTime.Now, "associations", null, "bom", null,
                "copyBom", false, "newFileName", "renamed.ipt" };
            // Version 18 checks in from an upload ticket made from the new bytes, while older
            // versions send the bytes inline. Either way the result is expected to be version 2,
            // named renamed.ipt.
            XElement second = version == 18
                ? First(api.Doc("CheckinUploadedFile", checkin.Concat(new object[] { "fileClassification", "None", "hidden", false, "uploadTicket", api.Upload(two, ".ipt") }).ToArray()), "CheckinUploadedFileResult")
                : First(api.Doc("CheckinFile", checkin.Concat(new object[] { "fileClassification", "None", "hidden", false, "fileContents", api.Contents(two) }).ToArray()), "CheckinFileResult");
            Assert.Equal(new[] { "2", "renamed.ipt" }, new[] { Attr(second, "VerNum"), Attr(second, "Name") });
            // DownloadFilePart reads an inclusive byte range: in "version two" the space is at
            // index 7, so bytes 8 to 10 are "two". Version 18 downloads the whole file through a
            // ticket instead, hence the two expected strings.
            string content = version == 18
                ? Encoding.UTF8.GetString(api.Download(First(api.Doc("GetDownloadTicketsByFileIds", "fileIds", api.Longs(Id(second))), "Bytes").Value))
                : Encoding.UTF8.GetString(Convert.FromBase64String(version == 16 ? Text(api.Doc("DownloadFilePart", "fileId", Id(second), "firstByte", 8, "lastByte", 10, "allowSync", true))
                    : First(api.Doc("DownloadFilePart", "fileId", Id(second), "firstByte", 8, "lastByte", 10, "allowSync", true), "Bytes").Value));
            Assert.Equal(version == 18 ? "version two" : "two", content);

            // A second checkout, this time without download, so that undoing it can be checked. It
            // names the new version's id.
            if (version == 18) api.Doc("CheckoutFile", "fileId", Id(second), "option", "Master", "machine", "m", "localPath", "c:/w", "comment", "again");
            else api.Doc("CheckoutFile", "folderId", folder, "fileId", Id(second), "option", "Master", "machine", "m", "localPath", "c:/w", "comment", "again",
                "downloadFile", version == 16 ? (object)false : "No", "allowSync", true);
            // Undo takes a download flag only in 16 (as a boolean) and 17 (as the string "No").
            XElement undone = version == 16 ? api.Doc("UndoCheckoutFile", "fileMasterId", master, "downloadFile", false)
                : version == 17 ? api.Doc("UndoCheckoutFile", "fileMasterId", master, "downloadFile", "No") : api.Doc("UndoCheckoutFile", "fileMasterId", master);
            Assert.Equal("false", Attr(First(undone, "UndoCheckoutFileResult"), "CheckedOut"));

            // MoveFile needs both the source and the destination folder. Afterwards the other
            // folder's latest files are exactly the renamed file.
            api.Doc("MoveFile", "fileMasterId", master, "srcFolderId", folder, "dstFolderId", other);
            Assert.Equal(new[] { "renamed.ipt" }, All(api.Doc("GetLatestFilesByFolderId", "folderId", other, "includeHidden", false), "File").Select(f => Attr(f, "Name")));
            // With keepCount 0 and minAge 0, no version is kept by count or age. The test still
            // expects the tip, version 2, to remain while version 1 goes.
            api.Doc("DeleteFileVersionsByMasterIds", "fileMasterIds", api.Longs(master), "deleteUncontrolledVersions", true, "keepCount", 0, "minAge", 0, "comment", "purge");
            Assert.Equal(new[] { "2" }, All(api.Doc("GetFilesByMasterId", "fileMasterId", master), "File").Select(f => Attr(f, "VerNum")));
            // The file is removed from its only folder, so the test expects no latest version to
            // be found by master id.
            api.Doc("DeleteFileFromFolder", "fileMasterId", master, "folderId", other);
            Assert.Equal(1104, Fault(() => api.Doc("GetLatestFileByMasterId", "fileMasterId", master)));
        }

        [Theory, InlineData(16), InlineData(17), InlineData(18)]
        public void AssociationsBomAndLinksAreKeptAndRead(int version)
        {
            DocApi api = new DocApi(host, version);
            long folder = Id(Folder(api, "Assoc"));
            XElement child = api.AddFile(folder, "child.ipt", new byte[] { 1, 2 });
            // A Dependency association from the parent to the child's version id. It is passed
            // when the parent is added, together with a one-row BOM whose component refers to the
            // child through XRefId.
            XElement association = api.Object("FileAssocParam", new XAttribute("CldFileId", Id(child)), api.Object("Typ", "Dependency"),
                api.Object("Source", "src"), api.Object("RefId", "r1"), api.Object("ExpectedVaultPath", "$/x/child.ipt"));
            XElement bom = api.Object("CompArray", api.Object("Comp", new XAttribute("Id", 1), new XAttribute("UniqueId", "u1"), new XAttribute("XRefTyp", "Internal"),
                new XAttribute("XRefId", Id(child)), new XAttribute("Name", "child"), new XAttribute("CompTyp", "Part"), new XAttribute("BaseUOM", "ea"),
                new XAttribute("BaseQty", 2), new XAttribute("BOMStruct", "Normal")));
            XElement parent = api.AddFile(folder, "parent.iam", new byte[] { 3 }, association, bom);

            // Only child associations one level deep are requested, so the first FileAssoc must be
            // the one pointing to the child.
            XElement children = api.Doc("GetFileAssociationsByIds", "fileIds", api.Longs(Id(parent)), "parentAssociationType", "None", "parentRecurse", false,
                "childAssociationType", "All", "childRecurse", false, "includeRelatedDocuments", false, "includeHidden", false);
            Assert.Equal(Id(child), long.Parse(Attr(First(First(children, "FileAssoc"), "CldFile"), "Id")));
            // Once the parent refers to it, the child has delete restrictions. The test expects
            // the first one listed to carry code 1000.
            Assert.Equal("1000", Attr(First(api.Doc("GetFileDeleteRestrictionsByMasterId", "fileMasterId", long.Parse(Attr(child, "MasterId")), "folderId", folder), "GetFileDeleteRestrictionsByMasterIdResult").Elements().First(), "Code"));
            Assert.Equal("u1", Attr(First(api.Doc("GetBOMByFileId", "fileId", Id(parent)), "Comp"), "UniqueId"));

            // Links point from the folder to the child's master id. Version 16 names the folder
            // folderId and stores no extra text. Version 17 names it parentId and attaches "kept"
            // as data, and 18 attaches it as meta. The read below gets that text back through the
            // matching operation.
            XElement link = First(version == 16 ? api.Doc("AddLink", "folderId", folder, "toEntityClassId", "FILE", "toEntityId", long.Parse(Attr(child, "MasterId")))
                : api.Doc("AddLink", "parentId", folder, "toEntityClassId", "FILE", "toEntityId", long.Parse(Attr(child, "MasterId")), version == 17 ? "data" : "meta", "kept"), "AddLinkResult");
            // Links are looked up by folder in 16 and by parent in 17 and 18. The folder is
            // expected to hold exactly one link.
            XElement links = version == 16 ? api.Doc("GetLinksByFolderIds", "folderIds", api.Longs(folder), "targetEntityClasses", api.Array("string", "FILE"))
                : api.Doc("GetLinksByParentIds", "parentIds", api.Longs(folder), "targetEntityClassIds", api.Array("string", "FILE"));
            Assert.Equal(Id(link), Id(All(links, "Lnk").Single()));
            if (version != 16)
                Assert.Equal("kept", First(api.Doc(version == 17 ? "GetDataOnLinks" : "GetMetaOnLinks", "linkIds", api.Longs(Id(link))), "string").Value);
            // After the link is deleted, reading it by id is expected to fault.
            api.Doc("DeleteLinks", "linkIds", api.Longs(Id(link)));
            Assert.Equal(1117, Fault(() => api.Doc("GetLinksByIds", "linkIds", api.Longs(Id(link)))));
        }

        [Theory, InlineData(17), InlineData(18)]
        public void ReferencesAreClearedByAnEmptyAssociationList(int version)
        {
            DocApi api = new DocApi(host, version);
            long folder = Id(Folder(api, "Refs"));
            XElement child = api.AddFile(folder, "child.ipt", new byte[] { 1 });
            XElement parent = api.AddFile(folder, "parent.iam", new byte[] { 2 }, api.Object("FileAssocParam", new XAttribute("CldFileId", Id(child)),
                api.Object("Typ", "Dependency"), api.Object("Source", "src"), api.Object("RefId", "r1"), api.Object("ExpectedVaultPath", "$/x/child.ipt")));
            // An empty FileAssocParamArray replaces the parent's references with none. The parent
            // was added with a dependency on the child, so afterwards it is expected to have no
            // child associations.
            api.Doc("UpdateFileAssociationReferences", "fileIds", api.Longs(Id(parent)), "fileVaultPaths", api.Array("string", "$/x/parent.iam"),
                "associations", api.Object("FileAssocParamArray"));
            XElement children = api.Doc("GetFileAssociationsByIds", "fileIds", api.Longs(Id(parent)), "parentAssociationType", "None", "parentRecurse", false,
                "childAssociationType", "All", "childRecurse", false, "includeRelatedDocuments", false, "includeHidden", false);
            Assert.Empty(All(children, "CldFile"));
        }

        [Theory, InlineData(16), InlineData(17), InlineData(18)]
        public void LabelsAreAddedListedAndDeleted(int version)
        {
            DocApi api = new DocApi(host, version);
            long folder = Id(Folder(api, "Labels"));
            api.AddFile(folder, "a.ipt", new byte[] { 1 });
            api.AddFile(folder, "b.ipt", new byte[] { 2 });
            string name = "Label" + Guid.NewGuid().ToString("N");
            // The label is taken over the folder holding the two files just added, so it counts 2.
            // The name carries a full GUID because GetAllLabels lists labels across the whole
            // server.
            XElement label = First(api.Doc("AddLabel", "folderId", folder, "labelName", name, "comment", "baseline"), "AddLabelResult");
            Assert.Equal("2", Attr(label, "NumFiles"));
            Assert.Contains(name, All(api.Doc("GetAllLabels"), "Label").Select(l => Attr(l, "Name")));
            Assert.Equal(new[] { "a.ipt", "b.ipt" }, All(api.Doc("GetFileFoldersByLabelId", "labelId", Id(label)), "File").Select(f => Attr(f, "Name")));
            api.Doc("DeleteLabel", "labelId", Id(label));
            // Deleting the same label a second time is expected to fault.
            Assert.Equal(1115, Fault(() => api.Doc("DeleteLabel", "labelId", Id(label))));
        }

        [Theory, InlineData(16), InlineData(17), InlineData(18)]
        public void NamingAndNumberingSchemesGiveNumbers(int version)
        {
            DocApi api = new DocApi(host, version);
            string name = "S" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // Id 0 is used for a new scheme. Prefix DOC- with StartNum 7 and FieldLen 4 gives
            // names made of the prefix followed by the counter zero-padded to 4 digits.
            XElement naming = First(api.Doc("AddFileNamingScheme", "scheme", new object[] { new XAttribute("Id", 0), new XAttribute("Name", name), new XAttribute("Descr", ""),
                new XAttribute("Prefix", "DOC-"), new XAttribute("Suffix", ""), new XAttribute("StartNum", 7), new XAttribute("FieldLen", 4), new XAttribute("IsDflt", false) }), "AddFileNamingSchemeResult");
            // Reserving 2 names in one call yields consecutive values: 7 and 8, padded to DOC-0007
            // and DOC-0008.
            Assert.Equal(new[] { "DOC-0007", "DOC-0008" }, All(api.Doc("ReserveFileNamingDescriptions", "fileNamingSchemeId", Id(naming), "size", 2), "FileNmngDescr").Select(d => Attr(d, "Val")));
            Assert.Contains(name, All(api.Doc("GetAllFileNamingSchemes"), "FileNmngSchm").Select(s => Attr(s, "Name")));
            // Three fields in this order: the fixed text NR-, two characters of free text, and a
            // 4-digit counter starting at 5.
            XElement fields = api.Object("fields",
                api.Object("NumSchmField", new XAttribute("Name", "prefix"), new XAttribute("FieldTyp", "FixedText"), new XAttribute("Val", "NR-"), new XAttribute("Len", 3)),
                api.Object("NumSchmField", new XAttribute("Name", "free"), new XAttribute("FieldTyp", "FreeText"), new XAttribute("Len", 2)),
                api.Object("NumSchmField", new XAttribute("Name", "counter"), new XAttribute("FieldTyp", "Autogenerated"), new XAttribute("Len", 4), new XAttribute("StartNum", 5)));
            long scheme = long.Parse(Attr(First(api.Doc("AddNumberingScheme", "name", name, "fields", fields.Elements().ToArray(), "toUpperCase", true), "AddNumberingSchemeResult"), "SchmID"));
            // Field inputs match fields by position, and only the free-text slot has a value. With
            // toUpperCase, "ab" becomes AB and the counter gives 0005, so the result is NR-AB0005.
            // The next call advances the counter to 0006.
            Assert.Equal("NR-AB0005", Text(api.Doc("GenerateFileNumber", "numberingSchemeId", scheme, "fieldInputs", api.Array("string", "", "ab", ""))));
            Assert.Equal("NR-CD0006", Text(api.Doc("GenerateFileNumber", "numberingSchemeId", scheme, "fieldInputs", api.Array("string", "", "cd", ""))));
            Assert.Contains(name, All(api.Doc("GetNumberingSchemesByType", "nst", "All"), "NumSchm").Select(s => Attr(s, "Name")));
        }

        [Theory, InlineData(16), InlineData(17), InlineData(18)]
        public void PropertiesOfFilesAreSetReadAndSearched(int version)
        {
            DocApi api = new DocApi(host, version);
            long folder = Id(Folder(api, "Props"));
            XElement file = api.AddFile(folder, "steel.ipt", new byte[] { 1 });
            api.AddFile(folder, "wood.ipt", new byte[] { 2 });
            long master = long.Parse(Attr(file, "MasterId"));
            string name = "Material" + Guid.NewGuid().ToString("N").Substring(0, 8);
            XNamespace p = "http://AutodeskDM/Services/Property/11/15/2011/";
            // The property definition is added through the version 17 property service whatever
            // version is under test, using api's ticket, and is mapped to files.
            XElement def = host.Call("v17/PropertyService.svc", p.NamespaceName, "AddPropertyDefinition", api.Ticket, "systemName", name, "displayName", name,
                "dataType", "String", "isBasicSearchEnabled", true, "isActive", true, "defaultValue", null, "mappedEntityClassIds", new XElement(p + "string", "FILE"));
            long propDef = long.Parse(Attr(First(def, "PropDef"), "Id"));
            // The file is checked out before its property is updated.
            if (version == 18) api.Doc("CheckoutFile", "fileId", Id(file), "option", "Master", "machine", "m", "localPath", "c:/w", "comment", "props");
            else api.Doc("CheckoutFile", "folderId", folder, "fileId", Id(file), "option", "Master", "machine", "m", "localPath", "c:/w", "comment", "props",
                "downloadFile", version == 16 ? (object)false : "No", "allowSync", true);
            XNamespace xsi = "http://www.w3.org/2001/XMLSchema-instance";
            // The value is typed through xsi:type as xsd:string. The xsd prefix is declared on
            // that same element so the type name resolves.
            api.Doc("UpdateFileProperties", "masterIds", api.Longs(master), "propDefIds", api.Longs(propDef),
                "values", api.Object("anyType", new XAttribute(xsi + "type", "xsd:string"), new XAttribute(XNamespace.Xmlns + "xsd", "http://www.w3.org/2001/XMLSchema"), "Steel"));
            Assert.Equal("Steel", First(api.Doc("GetEditedPropertiesByMasterIds", "fileMasterIds", api.Longs(master)), "Val").Value);
            // The search text is lower-case "steel" while the stored value is "Steel", and the
            // test expects the file to be found anyway.
            XElement condition = api.Object("SrchCond", new XAttribute("PropDefId", propDef), new XAttribute("PropTyp", "SingleProperty"), new XAttribute("SrchOper", 3),
                new XAttribute("SrchTxt", "steel"), new XAttribute("SrchRule", "Must"));
            XElement found = api.Doc("FindFilesBySearchConditions", "conditions", condition, "sortConditions", null, "folderIds", api.Longs(folder),
                "recurseFolders", true, "latestOnly", true, "bookmark", null);
            // wood.ipt in the same folder has no value for this property, so only steel.ipt is
            // found and TotalHits is 1.
            Assert.Equal(new[] { "steel.ipt" }, All(found, "File").Select(f => Attr(f, "Name")));
            Assert.Equal("1", Attr(First(found, "searchstatus"), "TotalHits"));
            // Version 16 also reads the value by version id. It expects the definition, created
            // with basic search on, to be among the basic search definition ids.
            if (version == 16)
            {
                Assert.Equal("Steel", First(api.Doc("GetProperties", "fileIds", api.Longs(Id(file)), "propertyDefinitionIds", api.Longs(propDef)), "Val").Value);
                Assert.Contains(propDef.ToString(), All(api.Doc("GetAllBasicSearchPropertyDefinitionIds"), "long").Select(l => l.Value));
            }
        }

        [Theory, InlineData(17), InlineData(18)]
        public void FilesFoundBySearchComeWithTheirFolders(int version)
        {
            DocApi api = new DocApi(host, version);
            XElement folder = Folder(api, "Found");
            api.AddFile(Id(folder), "found.ipt", new byte[] { 1 });
            // With no conditions, every latest file under the folder is returned, searching
            // recursively, each paired with the folder that holds it. Exactly one pair is
            // expected.
            XElement found = api.Doc("FindFileFoldersBySearchConditions", "conditions", null, "sortConditions", null, "folderIds", api.Longs(Id(folder)),
                "recurseFolders", true, "latestOnly", true, "bookmark", null);
            XElement pair = All(found, "FileFolder").Single();
            Assert.Equal(new[] { Attr(folder, "Name"), "found.ipt" }, new[] { Attr(First(pair, "Folder"), "Name"), Attr(First(pair, "File"), "Name") });
        }

        [Theory, InlineData(16), InlineData(17), InlineData(18)]
        public void SiteAndDesignVisualizationSettingsAreKept(int version)
        {
            DocApi api = new DocApi(host, version);
            // These settings apply to the whole shared server, so the written values include or
            // depend on the version. That way each read has to return what this run wrote.
            string location = "C:/work" + version;
            api.Doc("SetRequiredWorkingFolderLocation", "location", location);
            Assert.Equal(location, Text(api.Doc("GetRequiredWorkingFolderLocation")));
            api.Doc("SetBreakDesignVisualizationLinkCommandList", "commandList", "Checkin MoveFile");
            Assert.Equal("Checkin MoveFile", Text(api.Doc("GetBreakDesignVisualizationLinkCommandList")));
            // Versions 16 and 18 write true and 17 writes false, so both values are written and
            // read back.
            api.Doc("SetTurnOffWarningForUserGeneratedDesignVisualization", "enabled", version != 17);
            Assert.Equal(version != 17 ? "true" : "false", Text(api.Doc("GetTurnOffWarningForUserGeneratedDesignVisualization")));
            // A .dwf file in a new folder. Its attachment status, set by file id, is read back
            // from the file record.
            XElement file = api.AddFile(Id(Folder(api, "Vis")), "v.dwf", new byte[] { 1 });
            api.Doc("SetDesignVisualizationAttachmentStatusById", "fileId", Id(file), "status", "UserVerified");
            Assert.Equal("UserVerified", Attr(First(api.Doc("GetFileById", "fileId", Id(file)), "GetFileByIdResult"), "DesignVisAttmtStatus"));
        }
    }
}
