// Part of the client stand-in for the request layer's property definition (Connectivity.Request.Foundation.Currency):
// what the web client (023) adds: the definition as the property service describes it (system flag, default,
// list values, basic search), its display format, and list values known by value only.
using System.Collections.Generic;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Entities;

namespace Connectivity.Request.Foundation.Currency
{
    public partial class PropertyDefinition
    {
        /// <summary>Whether the basic search looks at a property.</summary>
        public enum EBasicSearch { None, BasicSearch, Disqualified }

        public PropertyDefinition(long id, List<PropertyDefinitionToEntityClassAssociation> associations, string systemName, string displayName,
            EDataType dataType, bool isSystem, object defaultValue, IList<EnumeratedValue> valueList, bool isActive, EBasicSearch basicSearch)
            : this(id, associations, systemName, displayName, dataType)
        {
            IsSystem = isSystem;
            DefaultValue = defaultValue;
            ValueList = valueList == null ? null : new List<EnumeratedValue>(valueList);
            Active = isActive;
            BasicSearch = basicSearch;
        }

        public EBasicSearch BasicSearch { get; private set; }

        /// <summary>A property that cannot be searched is disqualified from the basic search.</summary>
        public bool IsSearchable { get { return BasicSearch != EBasicSearch.Disqualified; } }

        /// <summary>How values are shown ("g", "d", "t" for dates), or null.</summary>
        public string FormatString { get; set; }

        public partial class EnumeratedValue
        {
            /// <summary>A list value shown as itself.</summary>
            public EnumeratedValue(object value)
                : this(value, value == null ? string.Empty : value.ToString())
            {
            }

            public string Display
            {
                get { return DisplayName; }
                set { DisplayName = value; }
            }
        }
    }
}
