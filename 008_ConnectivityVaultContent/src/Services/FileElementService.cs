using Connectivity.Core.Objects;
using Connectivity.Core.Operations;
using Connectivity.VaultContent.BusinessLogic;
using Connectivity.VaultContent.Objects;
using Connectivity.Core.DataAccess;
using Connectivity.Core.Exceptions;

namespace Connectivity.VaultContent.Services
{
    /// <summary>
    /// FileElement service that provides a set of EDM API to access Vault contents
    /// </summary>
    [Service]
    public class FileElementService : System.ContextBoundObject
    {        
        /// <summary>
        /// Find files by search clause
        /// </summary>
        /// <param name="searchClause">The search clause</param>
        /// <param name="bookmark">Search caller gets a recalculated bookmark if return set contains records</param>
        /// <param name="totalHits">Total hits</param>
        /// <param name="fileSearchConditions">Array of file search conditions</param>
        /// <param name="fileIds">Array of file ids for resource query filter</param>
        /// <param name="folderIds">Array of folder ids for resource query filter</param>
        /// <returns>An array of file elements</returns>
        public FileElement[] FindFileElementsBySearchClause(IndexableSearchClause searchClause, ref int bookmark,
            out int totalHits, SearchCondition[] fileSearchConditions, long[] fileIds, long[] folderIds)
        {
            // This runs before the business layer, which reads Length on both arrays and depends
            // on at most one of them being non-empty.
            ValidateFolderAndFileIds(ref folderIds, ref fileIds);
            return new FileElementBL().FindFileElementsBySearchClause(searchClause, ref bookmark, out totalHits,
                                            fileSearchConditions, fileIds, folderIds).ToArray();
        }

        /// <summary>
        /// Find files by search clause
        /// </summary>
        /// <param name="searchClause">The search clause</param>
        /// <param name="facetSetFilter">The filter to exclude from or include facet sets to query execution</param>
        /// <param name="computeFacetValues">Indicator about whether to compute facet values for each facet set</param>
        /// <param name="fileSearchConditions">Array of file search conditions</param>
        /// <param name="fileIds">Array of file ids for resource query filter</param>
        /// <param name="folderIds">Array of folder ids for resource query filter</param>
        /// <returns>An array of file element facet sets</returns>
        public FacetSet[] FindFileElementFacetSetsBySearchClause(IndexableSearchClause searchClause, FacetSetFilter facetSetFilter,
            bool computeFacetValues, SearchCondition[] fileSearchConditions, long[] fileIds, long[] folderIds)
        {
            // Applies the same normalisation as the file search, so facet counts are taken over
            // the same set of files.
            ValidateFolderAndFileIds(ref folderIds, ref fileIds);
            return FacetingBL.Instance().GetFacetSets(searchClause, facetSetFilter, computeFacetValues, fileSearchConditions, fileIds, folderIds).ToArray();
        }

        /// <summary>
        /// Normalize folder and file Ids and validate them
        /// If null normalize to long[0]
        /// If both are populated with ids throw an exception, since in implementation you should only provied folder or file Ids
        /// </summary>
        /// <param name="folderIds"></param>
        /// <param name="fileIds"></param>
        private void ValidateFolderAndFileIds(ref long[] folderIds, ref long[] fileIds)
        {
            if (folderIds == null) folderIds = new long[0];
            if (fileIds == null) fileIds = new long[0];
            // Giving both file ids and folder ids is refused, because the filter builder would use
            // the file ids and quietly ignore the folders.
            if (folderIds.Length > 0 && fileIds.Length > 0) throw new EncodableException(CoreErrCodes.FAILED_TO_PROCESS_PARAMS);
        }
    }
}
