using System;
using System.Collections.Generic;

namespace Connectivity.VaultContent.Objects
{
    /// <summary>
    /// The filter is to exclude from or include facet sets to query execution,
    /// a temporary solution to exclude revision from version facet searches.
    /// </summary>
    public class FacetSetFilter
    {
        /// <summary>
        /// Include keeps only property defs whose id is in the list; Exclude keeps all the others.
        /// An empty list under Include therefore yields no facet sets.
        /// </summary>
        public enum FilterType
        {
            /// <summary>
            /// Include all the facet sets with the given property def ids
            /// </summary>
            Include,

            /// <summary>
            /// Exclude all the facet sets with the given property def ids
            /// </summary>
            Exclude
        };

        /// <summary>
        /// Gets the filter type
        /// </summary>
        public FilterType Type { get; set; }

        /// <summary>
        /// Gets the list of filter property def ids
        /// </summary>
        public List<string> FilterPropertyDefIds { get; set; }
    }
}
