// Stand-in for the server core's indexed search (Connectivity.Core.Operations, Core.BusinessLogic): a real
// Lucene index of the files' properties. Each file version with content is one document: its resource id
// (field ResourceId), master id, file name, file type and the values of its properties (field = property
// definition id). The index is built from the store when a searcher is opened.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Connectivity.Core.Objects;
using Connectivity.Document.Objects;
using Connectivity.Document.Services;
using Lucene.Net.Analysis.Core;
using Lucene.Net.Documents;
using Lucene.Net.Index;
using Lucene.Net.Search;
using Lucene.Net.Store;
using Lucene.Net.Util;
using Connectivity.Core.BusinessLogic;
using LDocument = Lucene.Net.Documents.Document;

namespace Connectivity.Core.Operations
{
    /// <summary>What an index search gives back: one kind of indexed entity.</summary>
    public abstract partial class Indexable
    {
    }

    public partial class IndexableSearchClause
    {
        public enum SearchRule { Must }

        public SearchRule Rule { get; set; }
        public IndexableSearchCondition[] Conditions { get; set; }
    }

    public partial class IndexableSearchCondition
    {
        public enum SearchOperator { Contains, Equals }

        public string PropertyDefId { get; set; }
        public SearchOperator Operator { get; set; }
        public object Value { get; set; }
    }

    /// <summary>An open index of the files and a searcher over it.</summary>
    public partial class LuceneSearcher : IDisposable
    {
        internal const string ResourceIdField = "ResourceId", MasterIdField = "MasterId", FileNameField = "FileName", FileTypeField = "FileType";

        readonly Directory directory = new RAMDirectory();
        readonly DirectoryReader reader;
        readonly AtomicReader atomic;

        public LuceneSearcher()
        {
            IndexWriterConfig config = new IndexWriterConfig(LuceneVersion.LUCENE_48, new KeywordAnalyzer());
            using (IndexWriter writer = new IndexWriter(directory, config))
            {
                foreach (FileIteration file in FileIndex.Files())
                    writer.AddDocument(FileIndex.ToDocument(file));
                writer.Commit();
            }
            reader = DirectoryReader.Open(directory);
            atomic = SlowCompositeReaderWrapper.Wrap(reader);
            Searcher = new IndexSearcher(atomic);
        }

        public IndexSearcher Searcher { get; private set; }

        public AtomicReader Reader { get { return atomic; } }

        /// <summary>The documents a filter lets through.</summary>
        public DocIdSet GetDocIdSet(Filter filter)
        {
            FixedBitSet bits = new FixedBitSet(atomic.MaxDoc);
            DocIdSet set = filter.GetDocIdSet(atomic.AtomicContext, atomic.LiveDocs);
            DocIdSetIterator it = set == null ? null : set.GetIterator();
            if (it != null) bits.Or(it);
            return bits;
        }

        /// <summary>The terms of one field, in order.</summary>
        public TermsEnum EnumTerms(string field)
        {
            Terms terms = atomic.GetTerms(field);
            return terms == null ? TermsEnum.EMPTY : terms.GetEnumerator();
        }

        public LDocument Document(int docId) { return atomic.Document(docId); }

        public void Dispose()
        {
            reader.Dispose();
            directory.Dispose();
        }
    }

    /// <summary>How file versions become index documents and file elements.</summary>
    static partial class FileIndex
    {
        public static IEnumerable<FileIteration> Files()
        {
            return FileService.AllIndexable();
        }

        public static string Encode(long resourceId) { return resourceId.ToString(CultureInfo.InvariantCulture); }

        static string TypeOf(string fileName)
        {
            string ext = System.IO.Path.GetExtension(fileName ?? "");
            return ext.Length > 1 ? ext.Substring(1).ToLowerInvariant() : "";
        }

        public static LDocument ToDocument(FileIteration file)
        {
            LDocument doc = new LDocument();
            doc.Add(new StringField(LuceneSearcher.ResourceIdField, Encode(file.ResourceId), Field.Store.YES));
            doc.Add(new StringField(LuceneSearcher.MasterIdField, file.MasterId.ToString(CultureInfo.InvariantCulture), Field.Store.YES));
            doc.Add(new StringField("IterationId", file.IterationId.ToString(CultureInfo.InvariantCulture), Field.Store.YES));
            doc.Add(new StringField(LuceneSearcher.FileNameField, file.FileName ?? "", Field.Store.YES));
            doc.Add(new StringField(LuceneSearcher.FileTypeField, TypeOf(file.FileName), Field.Store.YES));
            foreach (KeyValuePair<long, string> p in FileService.PropertiesOf(file.IterationId))
                if (!string.IsNullOrEmpty(p.Value))
                    doc.Add(new StringField(IndexablePropertyDefBL.FieldOf(p.Key), p.Value, Field.Store.YES));
            return doc;
        }

        public static FileElement ToElement(LDocument doc, List<IndexablePropertyDef> defs)
        {
            List<IndexableProperty> props = new List<IndexableProperty>();
            foreach (IndexablePropertyDef def in defs)
            {
                string value = doc.Get(def.Id);
                if (value != null) props.Add(new IndexableProperty { PropertyDef = def, Value = value });
            }
            return new FileElement
            {
                Id = long.Parse(doc.Get("IterationId"), CultureInfo.InvariantCulture),
                ResourceId = long.Parse(doc.Get(LuceneSearcher.ResourceIdField), CultureInfo.InvariantCulture),
                MasterId = long.Parse(doc.Get(LuceneSearcher.MasterIdField), CultureInfo.InvariantCulture),
                FileType = doc.Get(LuceneSearcher.FileTypeField),
                Properties = props.ToArray()
            };
        }
    }

    /// <summary>A paged search of indexed entities by a search clause, within a filter.</summary>
    public partial class IndexableSearching
    {
        public const int PageSize = 100;

        public string IndexableClassName { get; set; }
        public IndexableSearchClause SearchClause { get; set; }
        public int Bookmark { get; set; }
        public Filter QueryFilter { get; set; }
        public int TotalHits { get; private set; }

        public static LuceneSearcher GetSearcher() { return new LuceneSearcher(); }

        /// <summary>The Lucene query of the search clause: every condition must hold (Equals: the exact
        /// value; Contains: the value anywhere in it). No condition matches every document.</summary>
        public Query BuildQuery()
        {
            BooleanQuery query = new BooleanQuery();
            IndexableSearchCondition[] conditions = SearchClause == null ? null : SearchClause.Conditions;
            if (conditions == null || conditions.Length == 0)
            {
                query.Add(new MatchAllDocsQuery(), Occur.MUST);
                return query;
            }
            foreach (IndexableSearchCondition c in conditions.Where(c => c != null))
            {
                string value = Convert.ToString(c.Value, CultureInfo.InvariantCulture) ?? "";
                Query q = c.Operator == IndexableSearchCondition.SearchOperator.Equals
                    ? (Query)new TermQuery(new Term(c.PropertyDefId, value))
                    : new WildcardQuery(new Term(c.PropertyDefId, "*" + value + "*"));
                query.Add(q, Occur.MUST);
            }
            return query;
        }

        /// <summary>The documents that match the clause and the filter.</summary>
        public DocIdSet GetDocIdSet(LuceneSearcher searcher)
        {
            FixedBitSet bits = (FixedBitSet)searcher.GetDocIdSet(new QueryWrapperFilter(BuildQuery()));
            if (QueryFilter != null)
                bits.And(searcher.GetDocIdSet(QueryFilter).GetIterator());
            return bits;
        }

        /// <summary>One page of hits from the bookmark on; the bookmark moves past the page.</summary>
        public List<Indexable> Execute()
        {
            using (LuceneSearcher searcher = GetSearcher())
            {
                List<IndexablePropertyDef> defs = IndexablePropertyDefBL.Instance().GetAllPropertyDefs();
                TopDocs top = searcher.Searcher.Search(BuildQuery(), QueryFilter, Math.Max(1, searcher.Reader.MaxDoc), new Sort(new SortField(LuceneSearcher.ResourceIdField, SortFieldType.STRING)));
                TotalHits = top.TotalHits;
                List<Indexable> page = top.ScoreDocs.Skip(Bookmark).Take(PageSize).Select(d => (Indexable)FileIndex.ToElement(searcher.Document(d.Doc), defs)).ToList();
                Bookmark += page.Count;
                return page;
            }
        }
    }

    /// <summary>Finds entities by property conditions and collects the encoded resource ids of their content.</summary>
    public partial class Searching
    {
        readonly string entityClass;

        public Searching(string entityClass) { this.entityClass = entityClass; }

        public SearchCondition[] SearchConditions { get; set; }
        public bool LatestOnly { get; set; }

        IEnumerable<FileIteration> Candidates()
        {
            IEnumerable<FileIteration> files = FileIndex.Files();
            if (LatestOnly) files = files.Where(f => f.IterationNumber == f.MaxCkInIterationNumber);
            return files.Where(f => FileService.MeetsConditions(f, SearchConditions));
        }

        static List<string> Encode(IEnumerable<FileIteration> files)
        {
            return files.Select(f => FileIndex.Encode(f.ResourceId)).Distinct().ToList();
        }

        /// <summary>The resources of the given files (latest versions when LatestOnly) that meet the conditions.</summary>
        public List<string> CollectEncodedResourceIdsFromEntities(long[] entityIds)
        {
            HashSet<long> masters = new HashSet<long>(entityIds.Select(id => FileService.MasterOf(id)));
            return Encode(Candidates().Where(f => masters.Contains(f.MasterId) && (LatestOnly || entityIds.Contains(f.IterationId))));
        }

        /// <summary>The resources of the files in the given folders that meet the conditions.</summary>
        public List<string> CollectEncodeResourceIdsFromContainers(long[] containerIds)
        {
            HashSet<long> folders = new HashSet<long>(containerIds);
            return Encode(Candidates().Where(f => folders.Contains(f.FolderId)));
        }

        public List<string> CollectEncodedEntityResourceIdsFromSearch()
        {
            return Encode(Candidates());
        }
    }
}

namespace Connectivity.Core.BusinessLogic
{
    using Connectivity.Core.Operations;

    public partial interface IIndexablePropertyDefBL
    {
        List<IndexablePropertyDef> GetAllPropertyDefs();
    }

    /// <summary>The properties the file index holds: the system fields and one per file property definition that has values.</summary>
    public partial class IndexablePropertyDefBL : IIndexablePropertyDefBL
    {
        static readonly IndexablePropertyDefBL instance = new IndexablePropertyDefBL();

        public static IndexablePropertyDefBL Instance() { return instance; }

        public static string FieldOf(long propertyDefId) { return "P" + propertyDefId.ToString(CultureInfo.InvariantCulture); }

        public List<IndexablePropertyDef> GetAllPropertyDefs()
        {
            List<IndexablePropertyDef> defs = new List<IndexablePropertyDef>
            {
                new IndexablePropertyDef { Id = LuceneSearcher.ResourceIdField, DisplayName = "ResourceId", Type = IndexablePropertyDef.DataType.Long, IsSystem = true },
                new IndexablePropertyDef { Id = LuceneSearcher.MasterIdField, DisplayName = "MasterId", Type = IndexablePropertyDef.DataType.Long, IsSystem = true },
                new IndexablePropertyDef { Id = LuceneSearcher.FileNameField, DisplayName = "FileName", Type = IndexablePropertyDef.DataType.String, IsSystem = true },
                new IndexablePropertyDef { Id = LuceneSearcher.FileTypeField, DisplayName = "FileType", Type = IndexablePropertyDef.DataType.String, IsFacet = true }
            };
            foreach (long id in FileService.AllIndexable().SelectMany(f => FileService.PropertiesOf(f.IterationId).Keys).Distinct().OrderBy(x => x))
                defs.Add(new IndexablePropertyDef { Id = FieldOf(id), DisplayName = FileService.PropertyName(id), Type = IndexablePropertyDef.DataType.String, IsFacet = true });
            return defs;
        }
    }
}

namespace Connectivity.Core.DataAccess
{
    public enum Interception { None = 0, All = 1 }

    /// <summary>Marks a class whose instances are the server's services (calls intercepted for transactions).</summary>
    [System.AttributeUsage(System.AttributeTargets.Class)]
    public partial class ServiceAttribute : System.Attribute
    {
        public ServiceAttribute() { }

        public ServiceAttribute(Interception interception) { Interception = interception; }

        public Interception Interception { get; private set; }
    }
}
