using System;
using System.Collections.Generic;
using System.Linq;
using Connectivity.Core.BusinessLogic;
using Connectivity.Core.Objects;
using Connectivity.Core.Operations;
using Connectivity.Core.Util;
using Connectivity.VaultContent.Indexing;
using Connectivity.VaultContent.Objects;
using Lucene.Net.Index;
using Lucene.Net.Search;
using Lucene.Net.Util;

namespace Connectivity.VaultContent.BusinessLogic
{
    public class FacetingBL
    {
        /// <summary>
        /// The IndexablePropertyDef business logic instance to get the set of IndexablePropertyDef
        /// </summary>
        private IIndexablePropertyDefBL m_propertyDefBL;

        /// <summary>
        /// ResourceQueryFilter manager
        /// </summary>
        private IResourceQueryFilterManager m_resourceQueryFilterManager;

        /// <summary>
        /// The singleton instance of FacetingBL
        /// </summary>
        private static FacetingBL m_instance;

        /// <summary>
        /// Default constructor
        /// </summary>
        private FacetingBL()
        {
            // The default path uses the shared singletons, and the private two-argument
            // constructor is there for test doubles.
            m_propertyDefBL = IndexablePropertyDefBL.Instance();
            m_resourceQueryFilterManager = ResourceQueryFilterManager.Instance();
        }

        /// <summary>
        /// Added for unit testing purpose
        /// </summary>
        /// <param name="propertyDefBL"></param>
        /// <param name="resourceQueryFilterManager"></param>
        private FacetingBL(IIndexablePropertyDefBL propertyDefBL, IResourceQueryFilterManager resourceQueryFilterManager)
        {
            m_propertyDefBL = propertyDefBL;
            m_resourceQueryFilterManager = resourceQueryFilterManager;
        }

        /// <summary>
        /// Gets the singleton instance of FacetingBL
        /// </summary>
        /// <returns>FacetingBL instance</returns>
        public static FacetingBL Instance()
        {
            // Lazy creation with no lock; concurrent first calls may build two instances, and each
            // holds only the shared dependencies.
            if (m_instance == null)
            {
                m_instance = new FacetingBL();
            }

            return m_instance;
        }

        public List<FacetSet> GetFacetSets(IndexableSearchClause searchClause, FacetSetFilter facetSetFilter, bool computeFacetValues,
            SearchCondition[] fileSearchConditions, long[] fileIds, long[] folderIds)
        {
            var propertyDefs = m_propertyDefBL.GetAllPropertyDefs();
            if (facetSetFilter == null)
            {
                return GetFacetSets(searchClause, propertyDefs, computeFacetValues, fileSearchConditions, fileIds, folderIds);
            }

            // A null id list is replaced in place on the caller's filter object, so that the
            // Include join and the Exclude test both see an empty list.
            if (facetSetFilter.FilterPropertyDefIds == null)
            {
                facetSetFilter.FilterPropertyDefIds = new List<string>();
            }

            IEnumerable<IndexablePropertyDef> filteredPropertyDefs = null;
            if (facetSetFilter.Type == FacetSetFilter.FilterType.Include)
            {
                // Join keeps the order of propertyDefs and yields one def for each matching id, so
                // a duplicated id yields a duplicated facet set.
                filteredPropertyDefs = propertyDefs.Join(facetSetFilter.FilterPropertyDefIds, pd => pd.Id, id => id, (pd, id) => pd);
            }
            else
            {
                filteredPropertyDefs = propertyDefs.Where(pd => !facetSetFilter.FilterPropertyDefIds.Select(id => id).Contains(pd.Id));
            }

            return GetFacetSets(searchClause, filteredPropertyDefs.ToList(), computeFacetValues, fileSearchConditions, fileIds, folderIds);
        }

        public List<FacetSet> GetFacetSets(IndexableSearchClause searchClause, List<IndexablePropertyDef> propertyDefs, bool computeFacetValues,
            SearchCondition[] fileSearchConditions, long[] fileIds, long[] folderIds)
        {
            // The searcher is disposed when the method returns, which also covers the early
            // return.
            using (var searcher = IndexableSearching.GetSearcher())
            {
                var facetSets = new List<FacetSet>();

                IndexableSearching indexableSearch = new IndexableSearching
                {
                    IndexableClassName = typeof(FileElement).FullName,
                    SearchClause = searchClause
                };

                Filter queryFilter = m_resourceQueryFilterManager.GetResourceQueryFilter(fileSearchConditions, fileIds, folderIds);
                if (queryFilter != null)
                {
                    indexableSearch.QueryFilter = new CachingWrapperFilter(queryFilter);
                }

                // Get the docIdSet for the ones that matches the search clause
                var docIdSet = indexableSearch.GetDocIdSet(searcher);
                // A null doc id set means nothing matches, so no facet sets are returned.
                if (docIdSet == null)
                {
                    return facetSets;
                }

                var searchClausePropertyDefIds = GetUniquePropertyDefIdsFromSearchClause(searchClause);

                // Only defs marked as facets that are not system properties are offered.
                var facetIndexablePropertyDefs = propertyDefs.Where(pd => pd.IsFacet && !pd.IsSystem);

                foreach (var indexablePropertyDef in facetIndexablePropertyDefs)
                {
                    // We do not need to facet on a property that has already been used in the search clause
                    // Example. type = Inventor Documents, and we undesirably enough facet on Inventor Document
                    if (searchClausePropertyDefIds.Contains(indexablePropertyDef.Id))
                    {
                        continue;
                    }

                    // A "*" wildcard marks every document that has any value in this field. Many
                    // distinct terms may push the query past Lucene's clause limit.
                    var wildcardQuery = new WildcardQuery(new Term(indexablePropertyDef.Id, "*"));
                    var queryFilter2 = new QueryWrapperFilter(wildcardQuery);

                    // Get the docIdSet for the specific property def and intersect it with the docs matching the search clause
                    var tempDocIdSet = new OpenBitSetDISI(searcher.GetDocIdSet(queryFilter2).GetIterator(), searcher.Reader.MaxDoc);
                    // This AND gives the documents that both have the property and match the
                    // search, so a property with no such documents is skipped.
                    tempDocIdSet.InPlaceAnd(docIdSet.GetIterator());

                    // sanity check
                    if (tempDocIdSet.Cardinality() == 0)
                    {
                        continue;
                    }

                    var facetValues = new List<FacetValue>();
                    if (computeFacetValues)
                    {
                        // Find the terms for the given indexable property def id
                        var terms = GetTerms(searcher, indexablePropertyDef.Id);
                        // Each term's document set is ANDed with the search hits again, so the
                        // counts refer only to matching documents, and values with zero hits are
                        // dropped.
                        foreach (var term in terms)
                        {
                            var termDocIdSet = new OpenBitSetDISI(searcher.GetDocIdSet(new QueryWrapperFilter(new TermQuery(term))).GetIterator(), searcher.Reader.MaxDoc);
                            termDocIdSet.InPlaceAnd(docIdSet.GetIterator());
                            // The long cardinality is cast to int; the count can never go above
                            // the number of documents in the index.
                            var hitCount = (int)termDocIdSet.Cardinality();
                            if (hitCount > 0)
                            {
                                facetValues.Add(new FacetValue
                                {
                                    Value = term.Text(),
                                    HitCount = hitCount,
                                });
                            }
                        }
                    }

                    // When values were asked for but none had hits, the set is left out; when
                    // values were not asked for, only having the property at all counts.
                    if (!computeFacetValues || facetValues.Count > 0)
                    {
                        facetSets.Add(new FacetSet
                        {
                            PropertyDef = indexablePropertyDef,
                            FacetValues = facetValues.ToArray(),
                        });
                    }
                }

                return facetSets;
            }
        }

        /// <summary>
        /// Gets the list of terms in the index for the given indexable property def id
        /// </summary>
        /// <param name="searcher">Lucene index search</param>
        /// <param name="propertyDefId">The indexable property def id</param>
        /// <returns>List of terms</returns>
        private List<Term> GetTerms(LuceneSearcher searcher, string propertyDefId)
        {
            var terms = new List<Term>();
            // EnumTerms opens at the first term at or after (field, ""), which may belong to a
            // later field, so the loop stops when the field changes.
            TermsEnum termDocEnum = searcher.EnumTerms(propertyDefId);
            while (termDocEnum.MoveNext())
            {
                Term t = new Term(propertyDefId, BytesRef.DeepCopyOf(termDocEnum.Term));
                // Terms come back sorted by field then text, so the first term from another field
                // ends this field's run.
                if (t == null || string.Compare(t.Field, propertyDefId) != 0) break;
                terms.Add(t);
            }
            return terms;
        }

        /// <summary>
        /// Gets a list of unique indexable property def ids from the conditions of the search clause
        /// </summary>
        /// <param name="searchClause">The search clause</param>
        /// <returns>List of property def ids</returns>
        private List<string> GetUniquePropertyDefIdsFromSearchClause(IndexableSearchClause searchClause)
        {
            List<string> propertyDefIds = new List<string>();
            if (searchClause != null)
            {
                // Duplicates are kept, which does no harm because the list is only used for
                // Contains checks.
                foreach (IndexableSearchCondition condition in searchClause.Conditions)
                {
                    propertyDefIds.Add(condition.PropertyDefId);
                }
            }

            return propertyDefIds;
        }
    }
}
