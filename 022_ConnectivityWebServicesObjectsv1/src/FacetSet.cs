using VCO = Connectivity.VaultContent.Objects;

namespace Connectivity.Web.Services.Objects.v18
{
    /// <summary>
    /// Represents a grouping of properties, and the facitable values meant for those properties
    /// </summary>
    [System.Xml.Serialization.XmlType("FacetSet")]
    public class FacetSet
    {
        /// <summary>
        /// Gets or sets the definition of a single property from the vault schema grouping the items in <see cref="FacetValues"/>
        /// </summary>
        [System.Xml.Serialization.XmlElement(ElementName = "PropDef")]
        public FileElementPropertyDef PropertyDef { get; set; }

        /// <summary>
        /// Gets or sets the collection of facetable values of the corresponding <see cref="PropertyDef"/>,
        /// as returned from from a search operation.
        /// <para>Pairs of name value counts among these values are relevant to any query defining a filter 
        /// on the <see cref="PropertyDef">property</see> of this type, since it corresponds to the properties
        /// defining the meta-data of the items being queried</para>
        /// </summary>
        [System.Xml.Serialization.XmlArray(ElementName = "FacetArray")]
        [System.Xml.Serialization.XmlArrayItem(ElementName = "Facet")]
        public FacetValue[] FacetValues { get; set; }

        /// <summary>
        /// Sets the given instance of <see cref="VaultContent.Objects.FacetSet"/> into a new outgoing <see cref="FacetSet"/>
        /// </summary>
        public static FacetSet Set(VCO.FacetSet facetSet)
        {
            // Null input yields null rather than an empty facet set.
            if (facetSet == null)
                return null;

            var webFacetSet = new FacetSet();
            // Both nested conversions are given the raw server values; a null facet value array
            // stays null.
            webFacetSet.PropertyDef = FileElementPropertyDef.Set(facetSet.PropertyDef);
            webFacetSet.FacetValues = FacetValue.SetArray(facetSet.FacetValues);

            return webFacetSet;
        }

        /// <summary>
        /// Sets the given instance of array of type <see cref="VaultContent.Objects.FacetSet"/> 
        /// into a new outgoing array of type <see cref="FacetSet"/>
        /// </summary>
        public static FacetSet[] SetArray(VCO.FacetSet[] facetSetArray)
        {
            // Only a null array returns null; an empty array gives an empty array, unlike the BOM
            // converters, which return null for empty input.
            if (facetSetArray == null)
                return null;

            FacetSet[] webFacetSetArray = new FacetSet[facetSetArray.Length];
            for (int i = 0; i < facetSetArray.Length; i++)
                webFacetSetArray[i] = Set(facetSetArray[i]);

            return webFacetSetArray;
        }
    }
    /// <summary>
    /// Represents a single facet value paired with its hit count used in 
    /// faceted searching.
    /// </summary>
    [System.Xml.Serialization.XmlType("Facet")]
    public class FacetValue
    {
        /// <summary>
        /// Gets or sets the real value corresponding to <see cref="FacetSet.PropertyDef"/>
        /// </summary>
        [System.Xml.Serialization.XmlElement(ElementName = "Val")]
        public object Value { get; set; }

        /// <summary>
        /// Gets or sets the count of items with the property having the corresponding <see cref="Value"/>
        /// </summary>
        [System.Xml.Serialization.XmlAttribute(AttributeName = "HitCount")]
        public int HitCount { get; set; }

        /// <summary>
        /// Sets the given instance of <see cref="VCO.FacetValue"/> into a new outgoing <see cref="FacetValue"/>
        /// </summary>
        public static FacetValue Set(VCO.FacetValue facetValue)
        {
            if (facetValue == null)
                return null;

            var webFacetValue = new FacetValue();
            // The value is copied as object; XmlSerializer can write it only if its runtime type
            // is one the serializer knows, such as a primitive or string.
            webFacetValue.Value = facetValue.Value;
            webFacetValue.HitCount = facetValue.HitCount;

            return webFacetValue;
        }

        /// <summary>
        /// Sets the given instance of array <see cref="VCO.FacetValue"/> into a new outgoing array of type <see cref="FacetValue"/>
        /// </summary>
        public static FacetValue[] SetArray(VCO.FacetValue[] facetValueArray)
        {
            // Null gives null, but an empty array gives an empty array of the same length.
            if (facetValueArray == null)
                return null;

            FacetValue[] webFacetValueArray = new FacetValue[facetValueArray.Length];
            for (int i = 0; i < facetValueArray.Length; i++)
                webFacetValueArray[i] = Set(facetValueArray[i]);

            return webFacetValueArray;
        }
    }
}
