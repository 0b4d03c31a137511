using System;
using System.Collections.Generic;
using System.Linq;
using Connectivity.Core.Objects;
using Connectivity.Core.Operations;
using Connectivity.VaultContent.Indexing;
using Lucene.Net.Search;

namespace Connectivity.VaultContent.BusinessLogic
{
    public class FileElementBL
    {
        /// <summary>
        /// ResourceQueryFilter manager
        /// </summary>
        private IResourceQueryFilterManager m_resourceQueryFilterManager;

        /// <summary>
        /// Default Constructor
        /// </summary>
        public FileElementBL()
        {
            // The default path shares the singleton filter manager, and the private constructor
            // lets a test swap in another implementation.
            m_resourceQueryFilterManager = ResourceQueryFilterManager.Instance();
        }

        /// <summary>
        /// Added for unit testing purpose
        /// </summary>
        /// <param name="resourceQueryFilterManager"></param>
        private FileElementBL(IResourceQueryFilterManager resourceQueryFilterManager)
        {
            m_resourceQueryFilterManager = resourceQueryFilterManager;
        }

        /// <summary>
        /// Find file elements by search clause
        /// </summary>
        /// <param name="searchClause">The search clause</param>
        /// <param name="bookmark">The bookmark</param>
        /// <param name="totalHits">The total hits</param>
        /// <param name="fileSearchConditions">Array of file search conditions</param>
        /// <param name="fileIds">Array of file ids for resource query filter</param>
        /// <param name="folderIds">Array of folder ids for resource query filter</param>
        /// <returns>List of FileElements found by the search clause</returns>
        public List<FileElement> FindFileElementsBySearchClause(IndexableSearchClause searchClause,
            ref int bookmark, out int totalHits, SearchCondition[] fileSearchConditions, long[] fileIds, long[] folderIds)
        {
            // A negative bookmark is clamped to zero, which starts from the first page.
            IndexableSearching indexableSearch = new IndexableSearching()
            {
                IndexableClassName = typeof(FileElement).FullName,
                SearchClause = searchClause,
                Bookmark = bookmark > 0 ? bookmark : 0
            };

            // The filter is built on every call, so each call pays for the id collection again.
            Filter queryFilter = m_resourceQueryFilterManager.GetResourceQueryFilter(fileSearchConditions, fileIds, folderIds);
            if (queryFilter != null)
            {
                // Caching keeps the filter's doc id set per index reader, so paging through the
                // same reader does not run it again.
                indexableSearch.QueryFilter = new CachingWrapperFilter(queryFilter);
            }

            // get the entities and resource Ids.
            List<Indexable> indexables = indexableSearch.Execute();
            // The bookmark is written back for the caller to pass in when it asks for the next
            // page.
            bookmark = indexableSearch.Bookmark;
            totalHits = indexableSearch.TotalHits;
            // Each indexable is cast to FileElement, so an indexable of any other type would throw
            // InvalidCastException here.
            return new List<FileElement>(indexables.Select(i => (FileElement)i));
        }
    }
}
