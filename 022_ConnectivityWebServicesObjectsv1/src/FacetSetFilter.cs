using System;
using System.Collections.Generic;
using System.Linq;
using Serialization = System.Xml.Serialization;
using VCO = Connectivity.VaultContent.Objects;

namespace Connectivity.Web.Services.Objects.v18
{
    /// <summary>
    /// Represents input filter conditions for a <see cref="FacetSet"/>.
    /// <para>The filter, combined with other inputs to search queries, states, which properties 
    /// to include in faceting, and which to exclude</para>
    /// </summary>
    [Serialization.XmlType("FacetSetFilter")]
    public class FacetSetFilter
    {
        /// <summary>
        /// Gets or sets the type of filter to apply (include/exclude)
        /// </summary>
        [Serialization.XmlAttribute(AttributeName = "Typ")]
        public FilterType Type { get; set; }

        /// <summary>
        /// Gets or sets the ids of <see cref="VCO.ExplorerFileElementPropertyDef">properties</see> to either 
        /// include or exclude from faceting, depending on <see cref="Type"/>.
        /// </summary>
        [Serialization.XmlArray(ElementName = "FilterPropDefIdArray"), Serialization.XmlArrayItem(ElementName = "FilterPropDefId")]
        public string[] FilterPropertyDefIds { get; set; }

        /// <summary>
        /// Converts the settings of the given web-layer object into an instance of <see cref="VCO.FacetSetFilter"/>
        /// </summary>
        public static VCO.FacetSetFilter From(FacetSetFilter webFilter)
        {
            // A null filter passes through as null, so the search receives no facet filter.
            if (webFilter == null)
                return null;

            return new VCO.FacetSetFilter
            {
                Type = (VCO.FacetSetFilter.FilterType)webFilter.Type,
                FilterPropertyDefIds = new List<string>(webFilter.FilterPropertyDefIds ?? new string[0])
            };
        }

        /// <summary>
        /// Defines the type of facability property filtering to apply
        /// </summary>
        [Serialization.XmlType("FilterType")]
        public enum FilterType
        {
            /// <summary>
            /// Use only the indicated property ids to indicate which property facets to retrun
            /// </summary>
            Include,
            
            /// <summary>
            /// Use only the indicated property ids to indicate which property facets to exclude
            /// </summary>
            Exclude
        }
    }
}
