/*
 * Tests run FileElementService's clause search and facet-set search on an in-process vault. The
 * constructor seeds two folders and three files, and gives property 7 a value on each file. Find
 * and Counts reduce the service's replies to sorted ids and to "value=count" strings, so the
 * assertions compare plain values. The last two tests write file rows straight into the in-memory
 * file table through reflection, to push the index past sizes that the seed data never reaches.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Connectivity.Core.Exceptions;
using Connectivity.Core.Operations;
using Connectivity.Document.Objects;
using Connectivity.Server.Storage;
using Connectivity.VaultContent.Indexing;
using Connectivity.VaultContent.Objects;
using Connectivity.VaultContent.Services;
using Lucene.Net.Search;
using Xunit;

namespace Server.Tests.Documents
{
    /// <summary>008's file-element search on the Lucene index of the files' properties: the clause query,
    /// the resource filter made from file ids, folder ids or conditions, facet counts and facet filters.</summary>
    [Collection("in-process vault")]
    public class FileElementSearchTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test runs the constructor again with
        /// a fresh vault and service.
        /// </summary>
        readonly InProcessVault vault = new InProcessVault();
        readonly FileElementService service = new FileElementService();
        /// <summary>
        /// The ids used as hits are the files' iteration ids; the folder ids feed the folder
        /// filter.
        /// </summary>
        long folderA, folderB, one, two, three;

        public FileElementSearchTests()
        {
            var a = vault.AddFolder("A");
            var b = vault.AddFolder("B");
            folderA = a.FolderId; folderB = b.FolderId;
            var f1 = vault.AddFile(a, "one.ipt", "1");
            var f2 = vault.AddFile(a, "two.iam", "22");
            var f3 = vault.AddFile(b, "three.ipt", "333");
            one = f1.IterationId; two = f2.IterationId; three = f3.IterationId;
            // Facet sets report property 7 under the id "P7": two files are Steel and one is Wood.
            vault.SetProperty(f1, 7, "Steel");
            vault.SetProperty(f2, 7, "Wood");
            vault.SetProperty(f3, 7, "Steel");
        }

        /// <summary>
        /// Builds a clause with a single condition, which is all the tests here need.
        /// </summary>
        static IndexableSearchClause Clause(string field, IndexableSearchCondition.SearchOperator op, string value)
        {
            return new IndexableSearchClause { Conditions = new[] { new IndexableSearchCondition { PropertyDefId = field, Operator = op, Value = value } } };
        }

        long[] Find(IndexableSearchClause clause, long[] fileIds, long[] folderIds)
        {
            // Bookmark zero asks for the first page of hits.
            int bookmark = 0, total;
            var found = service.FindFileElementsBySearchClause(clause, ref bookmark, out total, null, fileIds, folderIds);
            // Equal counts show that the whole result came back in this one call.
            Assert.Equal(found.Length, total);
            // Sorting the ids keeps the assertions independent of the order of the hits.
            return found.Select(e => e.Id).OrderBy(x => x).ToArray();
        }

        [Fact]
        public void ClauseAndResourceFilterNarrowTheHits()
        {
            var ipt = Clause("FileType", IndexableSearchCondition.SearchOperator.Equals, "ipt");
            // Only one.ipt and three.ipt match; the folder list narrows this to folder A, and the
            // file list narrows it to the files it names.
            Assert.Equal(new[] { one, three }, Find(ipt, null, null));
            Assert.Equal(new[] { one }, Find(ipt, null, new[] { folderA }));
            Assert.Equal(new[] { three }, Find(ipt, new[] { three, two }, null));
            // "wo" occurs only in the name "two.iam".
            Assert.Equal(new[] { two }, Find(Clause("FileName", IndexableSearchCondition.SearchOperator.Contains, "wo"), null, null));
            // An unknown folder id gives no hits rather than an error.
            Assert.Empty(Find(ipt, null, new[] { 999L }));
        }

        [Fact]
        public void FileIdsAndFolderIdsTogetherAreRefused()
        {
            int bookmark = 0, total;
            // The refusal comes even though the clause is null.
            var e = Assert.Throws<EncodableException>(() => service.FindFileElementsBySearchClause(null, ref bookmark, out total, null, new[] { one }, new[] { folderA }));
            Assert.Equal(CoreErrCodes.FAILED_TO_PROCESS_PARAMS, e.Code);
        }

        static Dictionary<string, string> Counts(FacetSet[] sets)
        {
            // ToDictionary throws if two facet sets share a property id, and each value list keeps
            // the order the service returns.
            return sets.ToDictionary(s => s.PropertyDef.Id, s => string.Join(",", s.FacetValues.Select(v => v.Value + "=" + v.HitCount)));
        }

        [Fact]
        public void FacetSetsCountTheHitsPerValueAndFollowTheFilter()
        {
            // A null clause counts all three files; FileName gets no facet set.
            var all = Counts(service.FindFileElementFacetSetsBySearchClause(null, null, true, null, null, null));
            Assert.Equal("iam=1,ipt=2", all["FileType"]);
            Assert.Equal("Steel=2,Wood=1", all["P7"]);
            Assert.False(all.ContainsKey("FileName"));

            // Folder B holds only three.ipt.
            var inB = Counts(service.FindFileElementFacetSetsBySearchClause(null, null, true, null, null, new[] { folderB }));
            Assert.Equal("ipt=1", inB["FileType"]);

            // A property used in the clause drops out of the facets, and P7 counts only the two
            // ipt files, both Steel.
            var byType = Counts(service.FindFileElementFacetSetsBySearchClause(Clause("FileType", IndexableSearchCondition.SearchOperator.Equals, "ipt"), null, true, null, null, null));
            Assert.False(byType.ContainsKey("FileType"));
            Assert.Equal("Steel=2", byType["P7"]);

            // Include keeps only the listed property ids, and Exclude keeps all the others.
            var include = new FacetSetFilter { Type = FacetSetFilter.FilterType.Include, FilterPropertyDefIds = new List<string> { "P7" } };
            Assert.Equal(new[] { "P7" }, Counts(service.FindFileElementFacetSetsBySearchClause(null, include, true, null, null, null)).Keys.ToArray());
            var exclude = new FacetSetFilter { Type = FacetSetFilter.FilterType.Exclude, FilterPropertyDefIds = new List<string> { "P7" } };
            Assert.Equal(new[] { "FileType" }, Counts(service.FindFileElementFacetSetsBySearchClause(null, exclude, false, null, null, null)).Keys.ToArray());
        }

        /// <summary>Puts file versions straight into the file table in memory (one write each would take
        /// minutes), after every other file, so that they are the index's last documents. They are
        /// <paramref name="resources"/> files over and over (ids taken in turn), all named alike: Lucene.Net
        /// on Mono does not read back an index with many distinct terms in one field.</summary>
        FileIteration[] AddFilesInMemory(int count, int resources)
        {
            // The table's rows sit behind a non-public Data property and a public Rows field, so
            // reflection reaches them.
            var table = Store.Table<FileIteration>("File");
            object content = table.GetType().GetProperty("Data", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(table);
            var rows = (SortedDictionary<long, FileIteration>)content.GetType().GetField("Rows").GetValue(content);
            // Starting 1000 past the largest key keeps the new keys clear of the existing rows.
            long first = rows.Keys.Max() + 1000;
            // Ids repeat with i % resources: with count 40000 and resources 1, all rows share the
            // id first, while their keys first + i stay distinct.
            var added = Enumerable.Range(0, count).Select(i => new FileIteration { IterationId = first + i % resources, MasterId = first + i % resources, ResourceId = first + i % resources,
                FileName = "part.dwg", IterationNumber = 1, MaxCkInIterationNumber = 1 }).ToArray();
            for (int i = 0; i < count; i++) rows.Add(first + i, added[i]);
            return added;
        }

        [Fact]
        public void TheResourceFilterTakesMoreThan1024Files()
        {
            AddFilesInMemory(1100, 1100);
            // A null clause and empty id arrays make the filter cover every file resource.
            var filter = (QueryWrapperFilter)ResourceQueryFilterManager.Instance().GetResourceQueryFilter(null, new long[0], new long[0]);
            // 1100 added files plus the 3 seeded ones give 1103 clauses, more than Lucene's
            // default BooleanQuery limit of 1024.
            Assert.Equal(1103, ((BooleanQuery)filter.Query).Clauses.Count);
        }

        [Fact]
        public void FacetsCountTheFilesPastTheFortyThousandthDocument()
        {
            AddFilesInMemory(40000, 1);
            // This added file lies after the 40000 others, and it is the only added file that gets
            // a property value.
            vault.SetProperty(AddFilesInMemory(1, 1)[0], 7, "Steel");
            var all = Counts(service.FindFileElementFacetSetsBySearchClause(null, null, true, null, null, null));
            // All 40001 added files are named part.dwg, and Steel=3 counts the last one with the
            // two seeded Steel files.
            Assert.Equal("dwg=40001,iam=1,ipt=2", all["FileType"]);
            Assert.Equal("Steel=3,Wood=1", all["P7"]);
        }
    }
}
