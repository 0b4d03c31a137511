using Connectivity.Core.Objects;
using Lucene.Net.Search;

namespace Connectivity.VaultContent.Indexing
{
    /// <summary>
    /// ResourceQueryFilterManager interface
    /// </summary>
    public interface IResourceQueryFilterManager
    {
        /// <summary>
        /// Gets the resource query filter
        /// </summary>
        /// <param name="fileSearchConditions">The file search conditions</param>
        /// <param name="fileIds">file Ids</param>
        /// <param name="folderIds">folder ids</param>
        /// <returns>The resource query Lucene filter</returns>
        Filter GetResourceQueryFilter(SearchCondition[] fileSearchConditions, long[] fileIds, long[] folderIds);
    }
}
