using Connectivity.Core.Objects;

namespace Connectivity.VaultContent.Objects
{
	/// <summary>
	/// One facet property and the values seen for it among the hits; FacetValues is empty when
	/// values were not computed.
	/// </summary>
	public class FacetSet
	{
        /// <summary>
        /// Gets or sets the PropertyDef
        /// </summary>
        public IndexablePropertyDef PropertyDef { get; set; }

        /// <summary>
        /// Gets or sets the FacetValues
        /// </summary>
        public FacetValue[] FacetValues { get; set; }
	}
}
