/*
 * Exercises life cycles, categories, revision schemes, adds that copy behaviors, folder properties
 * and file-element search over SOAP against the shared host; three tests run once for version 17
 * and once for 18. LifeCycle writes a definition straight into the host's store and returns its
 * ids, which the first test then moves a file and a folder through. DocApi makes most calls and
 * adds folders and files, while the category, revision, property and job services are reached with
 * host.Call, their own namespace and the api's ticket. Replies are read with the statically
 * imported All, First and Attr helpers. Each test works in a folder of its own under the root,
 * named with part of a fresh GUID.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Connectivity.Core.Behaviors.BusinessLogic;
using Connectivity.Core.Behaviors.Objects;
using Connectivity.Core.Services;
using Connectivity.Server.Storage;
using Xunit;
using static Server.Tests.Documents.DocApi;

namespace Server.Tests.Documents
{
    /// <summary>The behavior jobs of the DocumentServiceExtensions (021 v17, 022 v18) with 009 over SOAP: life cycles,
    /// categories, revisions, adds with behaviors, folder properties, and 022's file-element search through 008.</summary>
    [Collection("host")]
    public class BehaviorJobTests
    {
        /// <summary>
        /// The collection fixture shared by the "host" collection; its DataFolder is where
        /// LifeCycle opens the store.
        /// </summary>
        readonly Host host;

        public BehaviorJobTests(Host host) { this.host = host; }

        /// <summary>A life cycle definition (no SOAP operation adds one: 035 imports them) written into the host's
        /// store: Work in Progress (default) to Review (queues a job) to Released; states and transition ids.</summary>
        long[] LifeCycle(string name)
        {
            // Opens the host's store first, before the service and business-logic objects below
            // write into it.
            Store.Open(host.DataFolder);
            LifeCycleService service = new LifeCycleService();
            LifeCycleDefinition def = service.AddLifeCycleDefinition(name, name, "");
            // The three states of the definition; only their ids are kept.
            long wip = service.AddLifeCycleState(def.Id, "WIP", "Work in Progress", "", true, false, null, null, false, RestrictPurgeOptionEnum.NoRestrictions).Id;
            long review = service.AddLifeCycleState(def.Id, "Review", "Review", "", false, false, null, null, false, RestrictPurgeOptionEnum.NoRestrictions).Id;
            long released = service.AddLifeCycleState(def.Id, "Released", "Released", "", false, false, null, null, true, RestrictPurgeOptionEnum.NoRestrictions).Id;
            LifeCycleBL bl = new LifeCycleBL();
            // Work in Progress to Review; its id is kept because the tests read its job types and
            // access entries.
            long toReview = bl.AddLifeCycleStateTransition(wip, review, EnforceChildStateEnum.None, EnforceContentStateEnum.None, BumpRevisionEnum.None,
                JobSyncPropEnum.None, true, new long[] { 1 }, new long[0], null).Id;
            // Moving a file along this transition queues a Review.Notify job, which the first test
            // looks for in the job list.
            bl.UpdateLifeCycleStateTransitionJobTypes(toReview, new[] { "Review.Notify" });
            // Review to Released is the only other transition; none leads back from Review, which
            // the folder check relies on.
            bl.AddLifeCycleStateTransition(review, released, EnforceChildStateEnum.None, EnforceContentStateEnum.None, BumpRevisionEnum.None, JobSyncPropEnum.None, false, null, null, null);
            // The order the tests index by: [0] definition, [1] WIP, [2] Review, [3] Released, [4]
            // the WIP to Review transition.
            return new[] { def.Id, wip, review, released, toReview };
        }

        [Theory, InlineData(17), InlineData(18)]
        public void FilesAndFoldersMoveThroughTheirLifeCycles(int version)
        {
            DocApi api = new DocApi(host, version);
            // The name carries the version, so each theory case adds its own definition.
            long[] lc = LifeCycle("Release" + version);
            Assert.Contains(lc[0].ToString(), All(api.Ext("GetAllLifeCycleDefinitions"), "LfCycDef").Select(d => Attr(d, "Id")));
            Assert.Equal(new[] { "Review.Notify" }, All(api.Ext("GetJobTypesByLifeCycleStateTransitionIds", "transitionIds", api.Longs(lc[4])), "string").Select(s => s.Value));
            Assert.Equal("true", Attr(First(api.Ext("GetTransitionACEsByTransitionId", "transitionId", lc[4]), "TransACE"), "Allowed"));
            Assert.Contains(lc[4].ToString(), All(api.Ext("GetAllowedFileLifeCycleStateTransitionIds"), "long").Select(l => l.Value));

            long folder = Id(api.AddFolder("Lc" + Guid.NewGuid().ToString("N"), Id(First(api.Doc("GetFolderRoot"), "GetFolderRootResult"))));
            // The file's master id, read from its MasterId attribute, is what the life cycle calls
            // take.
            long master = long.Parse(Attr(api.AddFile(folder, "part.ipt", new byte[] { 1 }), "MasterId"));
            // Master ids, definition ids and state ids are parallel arrays: the file goes into
            // this definition at WIP.
            XElement inLife = api.Ext("UpdateFileLifeCycleDefinitions", "fileMasterIds", api.Longs(master), "toLCDefIds", api.Longs(lc[0]), "toStateIds", api.Longs(lc[1]), "comment", "lc");
            Assert.Equal("Work in Progress", Attr(First(inLife, "FileLfCyc"), "LfCycStateName"));
            XElement inReview = api.Ext("UpdateFileLifeCycleStates", "fileMasterIds", api.Longs(master), "toStateIds", api.Longs(lc[2]), "comment", "review");
            // After the add and the two life cycle updates the file stands at version 3.
            Assert.Equal(new[] { "Review", "3" }, new[] { Attr(First(inReview, "FileLfCyc"), "LfCycStateName"), Attr(First(inReview, "File"), "VerNum") });
            // The master's current state id comes back as the ValId of its pair.
            Assert.Equal(lc[2].ToString(), Attr(First(api.Ext("GetLifeCycleStateIdsByFileMasterIds", "fileMasterIds", api.Longs(master)), "IdPair"), "ValId"));
            XNamespace job = "http://AutodeskDM/Services/Job/11/15/2011/";
            // The move into Review queued the transition's job; jobs are listed from a fixed early
            // start date, at most 100 of them.
            Assert.Contains("Review.Notify", DocApi.All(host.Call("v17/JobService.svc", job.NamespaceName, "GetJobsByDate", api.Ticket, "maxCount", 100, "startDate", new DateTime(2000, 1, 1)), "Job").Select(j => Attr(j, "Typ")));

            api.Ext("UpdateFolderLifeCycleDefinitions", "folderIds", api.Longs(folder), "toLCDefIds", api.Longs(lc[0]), "toStateIds", api.Longs(lc[1]), "comment", "f");
            XElement folderInReview = api.Ext("UpdateFolderLifeCycleStates", "folderIds", api.Longs(folder), "toStateIds", api.Longs(lc[2]), "comment", "f");
            Assert.Equal(lc[2].ToString(), Attr(First(folderInReview, "LfCyc"), "LfCycStateId"));
            // Review to WIP has no transition in LifeCycle, so the move back faults with 3203.
            Assert.Equal(3203, Fault(() => api.Ext("UpdateFolderLifeCycleStates", "folderIds", api.Longs(folder), "toStateIds", api.Longs(lc[1]), "comment", "back")));
        }

        [Theory, InlineData(17), InlineData(18)]
        public void CategoriesRevisionsAndAddsWithBehaviors(int version)
        {
            DocApi api = new DocApi(host, version);
            // The version and six GUID characters keep category and scheme names apart between
            // cases and runs.
            string tag = version + Guid.NewGuid().ToString("N").Substring(0, 6);
            XNamespace cat = "http://AutodeskDM/Services/Category/11/15/2011/", rev = "http://AutodeskDM/Services/Revision/11/15/2011/";
            // The category is made through the v17 category service whatever version is under
            // test; its Id element's value is parsed.
            long category = long.Parse(First(host.Call("v17/CategoryService.svc", cat.NamespaceName, "AddCategory", api.Ticket, "entityClassId", "FILE", "systemName", "Part" + tag,
                "displayName", "Part" + tag, "color", 255, "description", "", "assignmentType", "Assignable"), "Id").Value);
            // Labels A, B, C from index 0; they set the order later revision updates must follow.
            XElement revInfo = host.Call("v17/RevisionService.svc", rev.NamespaceName, "AddRevisionDefinitionAndSequence", api.Ticket, "defName", "Std" + tag, "defDescription", "",
                "delimiter", (int)'.', "seqName", "Alpha" + tag, "labels", new[] { new XElement(rev + "string", "A"), new XElement(rev + "string", "B"), new XElement(rev + "string", "C") }, "startIndex", 0);
            long revDef = long.Parse(Attr(First(revInfo, "RevDef"), "Id"));
            // Files may then no longer go without a revision scheme.
            api.Ext("UpdateBehaviorAssignmentTypes", "behaviorClassName", "RevisionScheme", "allowNoBehavior", "No", "behaviorIds", api.Longs(revDef),
                "behaviorAssignTypes", api.Array("BehaviorAssignmentType", "Assignable"), "disableAllThenApply", false);
            // AllowNone reads false once allowNoBehavior No is set.
            Assert.Equal("false", First(api.Ext("GetBehaviorConfigurationsByNames", "behClassNames", api.Array("string", "RevisionScheme")), "AllowNone").Value);

            long folder = Id(api.AddFolder("Cat" + tag, Id(First(api.Doc("GetFolderRoot"), "GetFolderRootResult"))));
            XElement file = api.AddFile(folder, "part.ipt", new byte[] { 1 });
            long master = long.Parse(Attr(file, "MasterId"));
            Assert.Equal("Part" + tag, Attr(First(api.Ext("UpdateFileCategories", "masterIds", api.Longs(master), "categoryIds", api.Longs(category), "comment", "c"), "Cat"), "CatName"));
            long tip = Id(First(api.Doc("GetLatestFileByMasterId", "fileMasterId", master), "GetLatestFileByMasterIdResult"));
            // Assigning the scheme with label A gives the file its first revision.
            Assert.Equal("A", Attr(First(api.Ext("UpdateRevisionDefinitionAndNumbers", "fileIds", api.Longs(tip), "revDefIds", api.Longs(revDef), "revNumbers", api.Array("string", "A"), "comment", "r"), "FileRev"), "Label"));
            // Read again after the revision update so the next calls act on the latest file.
            tip = Id(First(api.Doc("GetLatestFileByMasterId", "fileMasterId", master), "GetLatestFileByMasterIdResult"));
            // Jumping from A to C faults with 3150, while the next label, B, is accepted.
            Assert.Equal(3150, Fault(() => api.Ext("UpdateFileRevisionNumbers", "fileIds", api.Longs(tip), "revNumbers", api.Array("string", "C"), "comment", "skip")));
            Assert.Equal("B", Attr(First(api.Ext("UpdateFileRevisionNumbers", "fileIds", api.Longs(tip), "revNumbers", api.Array("string", "B"), "comment", "r"), "FileRev"), "Label"));

            // Version 17 sends the contents inline as base64; 18 uploads them first, passes the
            // upload ticket and names the classification parameter fileClass. Both copy behaviors
            // from the first file's master.
            XElement copy = version == 17
                ? api.Ext("AddFileWithBehaviors", "folderId", folder, "fileName", "copy.ipt", "comment", "", "lastWrite", DateTime.Now, "associations", null, "bom", null,
                    "fileClassification", "None", "hidden", false, "fileContents", Convert.ToBase64String(new byte[] { 2 }), "copyBehaviorsFromFileMasterId", master)
                : api.Ext("AddUploadedFileWithBehaviors", "folderId", folder, "fileName", "copy.ipt", "comment", "", "lastWrite", DateTime.Now, "associations", null, "bom", null,
                    "fileClass", "None", "hidden", false, "uploadTicket", api.Upload(new byte[] { 2 }, ".ipt"), "copyBehaviorsFromFileMasterId", master);
            // The copy carries the source's category and its current revision label, B.
            Assert.Equal(new[] { "Part" + tag, "B" }, new[] { Attr(First(copy, "Cat"), "CatName"), Attr(First(copy, "FileRev"), "Label") });

            // A folder category, made the same way but for the FLDR class.
            long folderCategory = long.Parse(First(host.Call("v17/CategoryService.svc", cat.NamespaceName, "AddCategory", api.Ticket, "entityClassId", "FLDR", "systemName", "Project" + tag,
                "displayName", "Project" + tag, "color", 1, "description", "", "assignmentType", "Assignable"), "Id").Value);
            // The folder is added with the category in one call.
            XElement categorized = api.Ext("AddFolderWithCategory", "name", "Sub", "parentId", folder, "isLibrary", false, "categoryId", folderCategory);
            Assert.Equal("Project" + tag, Attr(First(categorized, "Cat"), "CatName"));
        }

        [Fact]
        public void AChildOfTwoRevisedParentsIsCheckedInOnce()
        {
            DocApi api = new DocApi(host, 17);
            string tag = Guid.NewGuid().ToString("N").Substring(0, 6);
            XNamespace rev = "http://AutodeskDM/Services/Revision/11/15/2011/";
            // A scheme with the single label A.
            long revDef = long.Parse(Attr(First(host.Call("v17/RevisionService.svc", rev.NamespaceName, "AddRevisionDefinitionAndSequence", api.Ticket, "defName", "Asm" + tag,
                "defDescription", "", "delimiter", (int)'.', "seqName", "Asm" + tag, "labels", new XElement(rev + "string", "A"), "startIndex", 0), "RevDef"), "Id"));
            long folder = Id(api.AddFolder("Asm" + tag, Id(First(api.Doc("GetFolderRoot"), "GetFolderRootResult"))));
            XElement child = api.AddFile(folder, "child.ipt", new byte[] { 1 });
            // One dependency reference to the child, reused by both assemblies.
            XElement reference = api.Object("FileAssocParam", new XAttribute("CldFileId", Id(child)), api.Object("Typ", "Dependency"),
                api.Object("Source", "src"), api.Object("RefId", "r1"), api.Object("ExpectedVaultPath", "$/x/child.ipt"));
            long first = Id(api.AddFile(folder, "first.iam", new byte[] { 2 }, reference)), second = Id(api.AddFile(folder, "second.iam", new byte[] { 3 }, reference));
            // All three files get the scheme and label A in one call; the arrays are parallel.
            XElement revised = api.Ext("UpdateRevisionDefinitionAndNumbers", "fileIds", api.Longs(first, second, Id(child)), "revDefIds", api.Longs(revDef, revDef, revDef),
                "revNumbers", api.Array("string", "A", "A", "A"), "comment", "assembly");
            // The child is listed once and stands at version 2, the same as each parent.
            Assert.Equal(new[] { "child.ipt 2", "first.iam 2", "second.iam 2" }, All(revised, "File").Select(f => Attr(f, "Name") + " " + Attr(f, "VerNum")).OrderBy(x => x));
        }

        [Theory, InlineData(17), InlineData(18)]
        public void FolderPropertiesAreSetAndSearched(int version)
        {
            DocApi api = new DocApi(host, version);
            // One name serves the property definition and the folder.
            string name = "Project" + version + Guid.NewGuid().ToString("N").Substring(0, 6);
            XNamespace p = "http://AutodeskDM/Services/Property/11/15/2011/";
            // A string property mapped to folders, searchable in basic search, with no default
            // value.
            long propDef = long.Parse(Attr(First(host.Call("v17/PropertyService.svc", p.NamespaceName, "AddPropertyDefinition", api.Ticket, "systemName", name, "displayName", name,
                "dataType", "String", "isBasicSearchEnabled", true, "isActive", true, "defaultValue", null, "mappedEntityClassIds", new XElement(p + "string", "FLDR")), "PropDef"), "Id"));
            long folder = Id(api.AddFolder(name, Id(First(api.Doc("GetFolderRoot"), "GetFolderRootResult"))));
            // The definition is attached to the folder before any value is set.
            api.Ext("UpdateFolderPropertyDefinitions", "folderIds", api.Longs(folder), "addedPropDefIds", api.Longs(propDef), "removedPropDefIds", null);
            XNamespace xsi = "http://www.w3.org/2001/XMLSchema-instance";
            // The value is an anyType element typed xsd:string, with the xsd prefix declared on it
            // so the type resolves.
            api.Ext("UpdateFolderProperties", "folderIds", api.Longs(folder), "propDefIds", api.Longs(propDef),
                "values", new XElement("anyType", new XAttribute(xsi + "type", "xsd:string"), new XAttribute(XNamespace.Xmlns + "xsd", "http://www.w3.org/2001/XMLSchema"), "Apollo"));
            // The search text is lower case while the stored value is capitalised, yet the folder
            // is found, so the match ignores case.
            XElement condition = api.Object("SrchCond", new XAttribute("PropDefId", propDef), new XAttribute("PropTyp", "SingleProperty"), new XAttribute("SrchOper", 3),
                new XAttribute("SrchTxt", "apollo"), new XAttribute("SrchRule", "Must"));
            // With no folder ids and recursion on, only the new folder comes back.
            XElement found = api.Doc("FindFoldersBySearchConditions", "conditions", condition, "sortConditions", null, "folderIds", null, "recurseFolders", true, "bookmark", null);
            Assert.Equal(new[] { folder.ToString() }, All(found, "Folder").Select(f => Attr(f, "Id")));
        }

        [Fact]
        public void FileElementsAreFoundAndCountedInFacets()
        {
            // These searches are run against version 18 only.
            DocApi api = new DocApi(host, 18);
            long folder = Id(api.AddFolder("Elements" + Guid.NewGuid().ToString("N"), Id(First(api.Doc("GetFolderRoot"), "GetFolderRootResult"))));
            // Two .ipt files and one .iam in the fresh folder.
            api.AddFile(folder, "a.ipt", new byte[] { 1 });
            api.AddFile(folder, "b.ipt", new byte[] { 2 });
            api.AddFile(folder, "c.iam", new byte[] { 3 });
            XNamespace xsi = "http://www.w3.org/2001/XMLSchema-instance";
            // Builds a search clause of one Must rule holding one condition: a file-element
            // property, an operator and a string value typed by xsi:type.
            Func<string, string, string, object[]> clause = (prop, op, value) => new object[] { new XAttribute("Rule", "Must"), new XElement("CondArray",
                new XElement("Cond", new XAttribute("FileElementPropDefId", prop), new XAttribute("Oper", op),
                    new XElement("Val", new XAttribute(xsi + "type", "xsd:string"), new XAttribute(XNamespace.Xmlns + "xsd", "http://www.w3.org/2001/XMLSchema"), value))) };
            // FileType Equals ipt, limited to the folder, finds the two .ipt files only.
            XElement found = api.Ext("FindFileElementsBySearchClause", "searchClause", clause("FileType", "Equals", "ipt"), "bookmark", 0, "folderIds", api.Longs(folder));
            Assert.Equal(new[] { "ipt", "ipt" }, All(found, "FileElement").Select(e => Attr(e, "FileExt")));
            // A property of the clause is not faceted: the facets of FileType come with a clause on the file name.
            XElement facets = api.Ext("FindFileElementFacetSetsBySearchClause", "searchClause", clause("FileName", "Contains", "."), "facetSetFilter",
                new object[] { new XAttribute("Typ", "Include"), new XElement("FilterPropDefIdArray", new XElement("FilterPropDefId", "FileType")) }, "computeFacetValues", true,
                "folderIds", api.Longs(folder));
            // The Include filter names only FileType, so exactly one facet set comes back.
            XElement type = All(facets, "FacetSet").Single();
            // Its property id first, then value:count pairs sorted: one iam and two ipt among the
            // three files the FileName clause matched.
            Assert.Equal(new[] { "FileType", "iam:1", "ipt:2" }, new[] { Attr(First(type, "PropDef"), "Id") }
                .Concat(All(type, "Facet").Select(v => First(v, "Val").Value + ":" + Attr(v, "HitCount")).OrderBy(x => x)));
        }

        [Fact]
        public void AFacetSetFilterWithoutPropertyIdsExcludesNone()
        {
            DocApi api = new DocApi(host, 18);
            long folder = Id(api.AddFolder("Facets" + Guid.NewGuid().ToString("N"), Id(First(api.Doc("GetFolderRoot"), "GetFolderRootResult"))));
            api.AddFile(folder, "a.ipt", new byte[] { 1 });
            XNamespace xsi = "http://www.w3.org/2001/XMLSchema-instance";
            // A FileName Contains "." clause, which the single file matches.
            object[] clause = { new XAttribute("Rule", "Must"), new XElement("CondArray", new XElement("Cond", new XAttribute("FileElementPropDefId", "FileName"),
                new XAttribute("Oper", "Contains"), new XElement("Val", new XAttribute(xsi + "type", "xsd:string"), new XAttribute(XNamespace.Xmlns + "xsd", "http://www.w3.org/2001/XMLSchema"), "."))) };
            // An Exclude filter with no FilterPropDefIdArray at all.
            XElement facets = api.Ext("FindFileElementFacetSetsBySearchClause", "searchClause", clause, "facetSetFilter", new XAttribute("Typ", "Exclude"),
                "computeFacetValues", true, "folderIds", api.Longs(folder));
            // FileType's facet set is still returned, so the empty Exclude filter removes nothing.
            Assert.Contains("FileType", All(facets, "FacetSet").Select(f => Attr(First(f, "PropDef"), "Id")));
        }
    }
}
