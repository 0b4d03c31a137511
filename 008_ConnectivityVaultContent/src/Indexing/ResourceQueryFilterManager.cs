using System.Collections.Generic;
using Connectivity.Core.Objects;
using Connectivity.Core.Operations;
using Lucene.Net.Index;
using Lucene.Net.Search;

namespace Connectivity.VaultContent.Indexing
{
    /// <summary>
    /// The manager is used when we need to manually construct a Lucene query filter for resource query
    /// NOTE: If in future there are requirements for additional workflow related criteria to be part of the file search criteria
    ///       You can add them in here as well easily
    /// </summary>
    public class ResourceQueryFilterManager : IResourceQueryFilterManager
    {
        // An instance of the service. Used for singleton access.
        private static ResourceQueryFilterManager m_instance;

        /// <summary>
        /// Gets the singleton instance of ResourceQueryFilterManager
        /// </summary>
        /// <returns>ResourceQueryFilterManager instance</returns>
        public static ResourceQueryFilterManager Instance()
        {
            // Lazy creation with no lock, so two threads arriving at the same time can each build
            // an instance; the constructor keeps no state, so either one serves.
            if (m_instance == null)
            {
                m_instance = new ResourceQueryFilterManager();
            }
            return m_instance;
        }

        /// <summary>
        /// Private constructor to ensure the Singleton pattern implementation.
        /// </summary>
        private ResourceQueryFilterManager()
        { }

        /// <summary>
        /// Gets the resource query filter
        /// The use search conditon first to construct the query, then consider fileIds and folderIds if the conditions are empty
        /// </summary>
        /// <param name="fileSearchConditions">User passed in file search conditions</param>
        /// <param name="fileIds">Passed in fileIds</param>
        /// <param name="folderIds">Passed in folderIds</param>
        /// <returns></returns>
        public Filter GetResourceQueryFilter(SearchCondition[] fileSearchConditions, long[] fileIds, long[] folderIds)
        {
            // Callers must pass non-null fileIds and folderIds, because the builder reads Length
            // on both without a null check.
            return BuildResourceQueryFilter(fileSearchConditions, fileIds, folderIds);
        }

        /// <summary>
        /// Build the Lucene query filter
        /// </summary>
        /// <param name="fileSearchConditions">User passed in file search conditions</param>
        /// <param name="fileIds">Passed in fileIds</param>
        /// <param name="folderIds">Passed in folderIds</param>
        /// <returns></returns>
        private Filter BuildResourceQueryFilter(SearchCondition[] fileSearchConditions, long[] fileIds, long[] folderIds)
        {
            // The search conditions are always attached, so they narrow the ids gathered from
            // chosen files or folders as well as the plain search case.
            Searching indexableSearch = new Searching(EntityClass.FileIteration);
            indexableSearch.SearchConditions = fileSearchConditions;
            // Only the latest iteration of each file takes part, so older versions never reach the
            // filter.
            indexableSearch.LatestOnly = true;

            List<string> encodedResourceIds = null;
            // File ids win over folder ids, and folder ids over a plain condition search; the
            // service layer rejects calls that give both id kinds.
            if (fileIds.Length > 0)
            {
                encodedResourceIds = indexableSearch.CollectEncodedResourceIdsFromEntities(fileIds);
            }
            else if (folderIds.Length > 0)
            {
                encodedResourceIds = indexableSearch.CollectEncodeResourceIdsFromContainers(folderIds);
            }
            else
            {
                encodedResourceIds = indexableSearch.CollectEncodedEntityResourceIdsFromSearch();
            }

            // An empty id list must still narrow the search, since returning null here would leave
            // the whole index open.
            if (encodedResourceIds == null || encodedResourceIds.Count == 0)
            {
                //if we do not find any encodedResourceids just return a filter that will not match any resource
                return new QueryWrapperFilter(BuildNoResourceQuery());
            }

            // Every gathered id becomes one optional clause; the query raises Lucene's clause limit
            // (1024 by default) to the id count, so a long id list does not make the search fail.
            return new QueryWrapperFilter(BuildResourceIdQuery(encodedResourceIds));
        }

        /// <summary>
        /// Build a Lucene query that won't match any resource
        /// </summary>
        /// <returns>A Lucene query built</returns>
        private Query BuildNoResourceQuery()
        {
            BooleanQuery query = new BooleanQuery();
            // This term value stands for no real encoded resource id, so the filter matches no
            // document and the search returns nothing.
            query.Add(new TermQuery(new Term("ResourceId", "MATCH NO RESOURCE")), Occur.SHOULD);
            return query;
        }

        /// <summary>
        /// Build a Lucene query with the encoded resourceIds
        /// </summary>
        /// <param name="encodedResourceIds">Encoded resourceIds</param>
        /// <returns>A Lucene built</returns>
        private Query BuildResourceIdQuery(List<string> encodedResourceIds)
        {
            BooleanQuery query = new BooleanQuery();
            if (BooleanQuery.MaxClauseCount < encodedResourceIds.Count) BooleanQuery.MaxClauseCount = encodedResourceIds.Count;
            foreach (var encodedResourceId in encodedResourceIds)
            {
                // With only SHOULD clauses a document matches when its ResourceId equals any one
                // of the ids, which makes this an OR over the list.
                query.Add(new TermQuery(new Term("ResourceId", encodedResourceId)), Occur.SHOULD);
            }
            return query;
        }
    }
}
