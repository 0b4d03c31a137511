// Stand-in for the server core's search objects (Connectivity.Core.Objects): a property search condition,
// and the file elements, their indexable properties and property definitions that the Lucene index of the
// files holds (Core/Operations).
using System;

namespace Connectivity.Core.Objects
{
    public enum PropertySearchType { SingleProperty = 0, AllProperties = 1 }

    public enum SearchRuleType { Must = 0, May = 1, MustNot = 2 }

    /// <summary>A condition on one property (or on all) of the entities searched.</summary>
    public partial class SearchCondition
    {
        public const long Contains = 1, DoesNotContain = 2, IsExactly = 3, IsEmpty = 4, IsNotEmpty = 5;

        public SearchCondition() { }

        public SearchCondition(long propertyDefinitionId, PropertySearchType propertySearchType, long searchOperator, string searchText, SearchRuleType searchRule)
        {
            PropertyDefinitionId = propertyDefinitionId;
            PropertySearchType = propertySearchType;
            SearchOperator = searchOperator;
            SearchText = searchText;
            SearchRule = searchRule;
        }

        public long PropertyDefinitionId { get; set; }
        public PropertySearchType PropertySearchType { get; set; }
        public long SearchOperator { get; set; }
        public string SearchText { get; set; }
        public SearchRuleType SearchRule { get; set; }

        /// <summary>Whether a value meets the condition's operator.</summary>
        public bool Matches(string value)
        {
            value = value ?? "";
            string text = SearchText ?? "";
            switch (SearchOperator)
            {
                case DoesNotContain: return value.IndexOf(text, StringComparison.OrdinalIgnoreCase) < 0;
                case IsExactly: return string.Equals(value, text, StringComparison.OrdinalIgnoreCase);
                case IsEmpty: return value.Length == 0;
                case IsNotEmpty: return value.Length > 0;
                default: return value.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0;
            }
        }
    }

    /// <summary>An indexed file version (its content resource) and its indexed properties.</summary>
    public partial class FileElement : Connectivity.Core.Operations.Indexable
    {
        public long Id { get; set; }
        public string FileType { get; set; }
        public long ResourceId { get; set; }
        public long MasterId { get; set; }
        public IndexableProperty[] Properties { get; set; }
    }

    public partial class IndexablePropertyDef
    {
        public enum DataType { String, Long, Int, Float, DateTime }

        /// <summary>The index field name of the property.</summary>
        public string Id { get; set; }
        public string DisplayName { get; set; }
        public DataType Type { get; set; }
        public bool IsFacet { get; set; }
        public bool IsSystem { get; set; }
    }

    public partial class IndexableProperty
    {
        public IndexablePropertyDef PropertyDef { get; set; }
        public object Value { get; set; }
    }
}
