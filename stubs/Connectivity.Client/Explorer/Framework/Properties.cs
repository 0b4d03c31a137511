// Stands in for the explorer framework's property system (Connectivity.Explorer.Framework):
// a PropertyProvider per object type ties the type's definitions, values and search together;
// the PropertyManager keeps one provider per object type.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using Connectivity.Request.Foundation.Currency;

namespace Connectivity.Explorer.Framework
{
    public class PropertyProvider
    {
        /// <summary>Lists the properties (columns) objects of a type have.</summary>
        public interface IPropertyDefinitionProvider
        {
            PropertyDefinitionDictionary LoadDefinitions();
        }

        /// <summary>Reads property values of objects and tells how their cells look.</summary>
        public interface IPropertyValueProvider
        {
            void GetPropertyValues(BackgroundWorker worker, PropertyRetrievalArguments args);
            PropertyRetrievalValues GetPropertyValues(PropertyRetrievalArguments args);
            string GetCellTextOverride(IExplorerObject explorerObject, PropertyDefinition propDef, string strCurrentValue, object currentValue);
            void ModifyCellStyle(IExplorerObject explorerObject, PropertyDefinition propDef, object cellValue, DevExpress.Utils.AppearanceObject appearance);
            string GetDataTip(IExplorerObject explorerObject, PropertyDefinition propDef, object currentCellValue, string strCurrentValue);
            void ClearDynamicPropertyValues(IList<IExplorerObject> explorerObjects);
            Image GetPropertyHeaderImage(PropertyDefinition propDef);
            Type GetPersistentGridStateType(string context);
            IPropertyEditor PropertyEditor { get; set; }
        }

        /// <summary>Which properties of which objects to read.</summary>
        public class PropertyRetrievalArguments
        {
            public PropertyRetrievalArguments(IExplorerObject[] retrievalObjects, IEnumerable<PropertyDefinition> definitions)
            {
                RetrievalObjects = retrievalObjects;
                Definitions = new List<PropertyDefinition>(definitions);
            }

            public PropertyRetrievalArguments(IEnumerable<IExplorerObject> retrievalObjects, IEnumerable<PropertyDefinition> definitions)
                : this(new List<IExplorerObject>(retrievalObjects).ToArray(), definitions)
            {
            }

            public IExplorerObject[] RetrievalObjects { get; private set; }
            public List<PropertyDefinition> Definitions { get; private set; }
        }

        /// <summary>Values read: object to (property system name to value).</summary>
        public class PropertyRetrievalValues
        {
            readonly Dictionary<IExplorerObject, Dictionary<string, object>> m_values = new Dictionary<IExplorerObject, Dictionary<string, object>>();

            public static PropertyRetrievalValues FromHashtable(Hashtable results)
            {
                PropertyRetrievalValues values = new PropertyRetrievalValues();
                foreach (DictionaryEntry e in results)
                {
                    IExplorerObject obj = e.Key as IExplorerObject;
                    Hashtable row = e.Value as Hashtable;
                    if (obj == null || row == null)
                        continue;
                    Dictionary<string, object> d = new Dictionary<string, object>();
                    foreach (DictionaryEntry v in row)
                        d[(string)v.Key] = v.Value;
                    values.m_values[obj] = d;
                }
                return values;
            }

            /// <summary>Puts the values into a table of object to (system name to value) tables, over what it held.</summary>
            public void ToHashtable(Hashtable results)
            {
                foreach (KeyValuePair<IExplorerObject, Dictionary<string, object>> row in m_values)
                {
                    Hashtable values = results[row.Key] as Hashtable;
                    if (values == null)
                        results[row.Key] = values = new Hashtable();
                    foreach (KeyValuePair<string, object> v in row.Value)
                        values[v.Key] = v.Value;
                }
            }

            public IEnumerable<IExplorerObject> Objects { get { return m_values.Keys; } }

            public object GetValue(IExplorerObject obj, string systemName)
            {
                Dictionary<string, object> d;
                object v;
                return m_values.TryGetValue(obj, out d) && d.TryGetValue(systemName, out v) ? v : null;
            }

            public bool HasValue(IExplorerObject obj, string systemName)
            {
                Dictionary<string, object> d;
                return m_values.TryGetValue(obj, out d) && d.ContainsKey(systemName);
            }
        }

        /// <summary>One pass of values (reported through a worker's progress).</summary>
        public class PropertyRetrievalIncrementalResults
        {
            public PropertyRetrievalIncrementalResults(PropertyRetrievalValues values, IEnumerable<PropertyDefinition> definitions)
            {
                Values = values;
                Definitions = new List<PropertyDefinition>(definitions);
            }

            public PropertyRetrievalValues Values { get; private set; }
            public List<PropertyDefinition> Definitions { get; private set; }
        }

        PropertyDefinitionDictionary m_definitions;

        public PropertyProvider(Type type)
        {
            Type = type;
        }

        public PropertyProvider(Type type, IPropertyDefinitionProvider definitionProvider, IPropertyValueProvider valueProvider, ISearchProvider searchProvider)
        {
            Type = type;
            DefinitionProvider = definitionProvider;
            ValueProvider = valueProvider;
            SearchProvider = searchProvider;
        }

        public Type Type { get; private set; }
        public string Name { get; set; }
        public IPropertyDefinitionProvider DefinitionProvider { get; set; }
        public IPropertyValueProvider ValueProvider { get; set; }
        public ISearchProvider SearchProvider { get; set; }
        public IExplorerDataModel DataModel { get; set; }

        /// <summary>The type's property definitions, loaded from its definition provider on first use.</summary>
        public PropertyDefinitionDictionary Definitions
        {
            get
            {
                if (m_definitions == null)
                    ReloadDefinitions();
                return m_definitions;
            }
        }

        /// <summary>Reads the definitions again (after properties were added or removed).</summary>
        public void ForceRefresh()
        {
            ReloadDefinitions();
        }

        public void ReloadDefinitions()
        {
            m_definitions = DefinitionProvider != null ? DefinitionProvider.LoadDefinitions() : null;
            if (m_definitions == null)
                m_definitions = new PropertyDefinitionDictionary();
        }

        public PropertyDefinition GetPropertyDefinition(string systemName)
        {
            return Definitions[systemName];
        }

        /// <summary>A provider with the same parts and its own definition cache.</summary>
        public PropertyProvider Copy()
        {
            return new PropertyProvider(Type, DefinitionProvider, ValueProvider, SearchProvider) { Name = Name, DataModel = DataModel };
        }
    }

    /// <summary>A provider over several object types (a mixed search).</summary>
    public class MultiPropertyProvider : PropertyProvider
    {
        public MultiPropertyProvider(IEnumerable<PropertyProvider> providers) : base(typeof(IExplorerObject))
        {
            Providers = new List<PropertyProvider>(providers);
        }

        /// <summary>A provider for objects of the type that merges the providers added to Providers.</summary>
        public MultiPropertyProvider(Type type) : base(type)
        {
            Providers = new List<PropertyProvider>();
        }

        public List<PropertyProvider> Providers { get; private set; }
    }

    /// <summary>The property providers of the object types, one per type.</summary>
    public class PropertyManager
    {
        readonly Dictionary<Type, PropertyProvider> m_providers = new Dictionary<Type, PropertyProvider>();

        public void AddProvider(PropertyProvider provider)
        {
            m_providers[provider.Type] = provider;
        }

        public bool RemoveProvider(PropertyProvider provider)
        {
            PropertyProvider p;
            return m_providers.TryGetValue(provider.Type, out p) && p == provider && m_providers.Remove(provider.Type);
        }

        public IEnumerable<PropertyProvider> Providers { get { return m_providers.Values; } }

        /// <summary>The shared provider of a type, or null.</summary>
        public PropertyProvider GetProviderCache(Type type)
        {
            PropertyProvider p;
            return m_providers.TryGetValue(type, out p) ? p : null;
        }

        /// <summary>A copy of the type's provider that a view may change, or null.</summary>
        public PropertyProvider GetProviderCopy(Type type)
        {
            PropertyProvider p = GetProviderCache(type);
            return p == null ? null : p.Copy();
        }
    }

    /// <summary>Edits property values in a grid cell.</summary>
    public interface IPropertyEditor
    {
        bool IsPropertyEditable(IExplorerObject explorerObject, PropertyDefinition propDef);
        bool ValidatePropertyEdit(IExplorerObject explorerObject, PropertyDefinition propDef, object editValue, ref string errorText);
        void InitializePropertyEdit(IExplorerObject explorerObject, PropertyDefinition propDef, DevExpress.XtraEditors.BaseEdit editor);
    }
}
