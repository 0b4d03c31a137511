namespace Connectivity.VaultContent.Objects
{
	/// <summary>
	/// Value holds the raw indexed term text, and HitCount counts only documents that also match
	/// the search.
	/// </summary>
	public class FacetValue
	{
        /// <summary>
        /// Gets or sets the value
        /// </summary>
        public object Value { get; set; }

        /// <summary>
        /// Gets or sets the hit count for the matching docs with the given property value
        /// </summary>
        public int HitCount { get; set; }
	}
}
