/*
 * Holds process-wide caches of item lookup data from the Vault server: units of measure, lifecycle
 * definitions, item property definitions and user-defined property definitions. The instance
 * constructor resets every static dictionary and then fills them through the Items server helpers,
 * so the static getters and lookups below depend on one instance having been constructed first.
 * The null-guarded static accessors return null before that, while the id-based lookups
 * dereference the dictionaries directly. Item categories are not cached: each category call sends
 * a fresh GetAvailableCategories request for "ITEM". Several methods also build negative-id
 * property definitions for Quantity, the BOM level or parent column and Detail ID, which sit
 * alongside real server definitions in ordered column lists.
 */
using System;
using System.Collections.Generic;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Entities;
using Connectivity.Application.VaultBase;
using Connectivity.Common;
using Connectivity.Explorer.Package.ImportExport.Objects;
using Connectivity.Explorer.Package.ImportExport;
using Connectivity.Services.Item;
using Connectivity.Request.Foundation.Currency;
using Connectivity.Request.Foundation.Requests;

namespace Connectivity.Explorer.Package.ImportExport.Util
{
    /// <summary>
    /// All caches are static, so constructing a second instance discards and reloads everything
    /// that earlier callers see.
    /// </summary>
    public class PSEnumNames
    {
        #region Properties
        /// <summary>
        /// Returns a new list copied from the cache, so callers may change it freely; the result is
        /// null until the constructor has created the dictionary.
        /// </summary>
        public static List<Connectivity.Services.Item.UnitOfMeasure> UoM
        {
            get
            {
                if (s_unitsOfMeasure == null)
                {
                    return null;
                }

                return new List<Connectivity.Services.Item.UnitOfMeasure>(s_unitsOfMeasure.Values);
            }
        }

        public static List<Connectivity.Services.Item.LifeCycleDefinition> LifeCycleState
        {
            get
            {
                if (s_lifeCycleDefinitions == null)
                {
                    return null;
                }

                return new List<Connectivity.Services.Item.LifeCycleDefinition>(s_lifeCycleDefinitions.Values);
            }
        }

        /// <summary>
        /// Sends a server request on every get and does no caching, so repeated reads cost one
        /// round trip each.
        /// </summary>
        public static List<EntityCategory> ItemCategories
        {
            get
            {
                Connectivity.Request.Foundation.Requests.GetAvailableCategories _request = new Connectivity.Request.Foundation.Requests.GetAvailableCategories(ConnectionManager.Instance.Connection, "ITEM");
                RequestRuntimeManager.Instance.RequestExecutor.Execute(_request);
                return _request.Result;
            }
        }

        public static List<Connectivity.Request.Foundation.Currency.PropertyDefinition> PropertyDefinitions
        {
            get
            {
                if (s_propertyDefinitions == null)
                {
                    return null;
                }

                return new List<Connectivity.Request.Foundation.Currency.PropertyDefinition>(s_propertyDefinitions.Values);
            }
        }

        /// <summary>
        /// Loads from the server only while the cache is empty, so after the first successful fill
        /// later calls only copy the cache. Definitions with Id 0 are skipped. Dictionary.Add
        /// throws if the server returns two definitions with the same SystemName. The returned list
        /// is in reverse of the dictionary's enumeration order.
        /// </summary>
        public List<Connectivity.Request.Foundation.Currency.PropertyDefinition> GetAllUserDefinedPropertyDefinitions()
        {
            List<PropertyDefinition> resultProps = null;
            if (s_userDefineProperty.Count == 0)
            {
                List<PropertyDefinition> udProps = Connectivity.Explorer.Package.ImportExport.Server.Items.GetAllUserDefinedPropertyDefinitions();
                if (udProps != null)
                {
                    for (int i = 0; i < udProps.Count; i++)
                    {
                        if (udProps[i].Id != 0)
                        {
                            s_userDefineProperty.Add(udProps[i].SystemName, udProps[i]);
                        }
                    }
                }
            }
            resultProps = new List<PropertyDefinition>(s_userDefineProperty.Values);
            resultProps.Reverse();
            return resultProps;
        }

        /// <summary>
        /// Copies the current cache without loading it, unlike
        /// GetAllUserDefinedPropertyDefinitions; it returns null before construction and an empty
        /// list if nothing has loaded.
        /// </summary>
        public static List<Connectivity.Request.Foundation.Currency.PropertyDefinition> UserDefinedProperties
        {
            get
            {
                if (s_userDefineProperty == null)
                {
                    return null;
                }

                return new List<Connectivity.Request.Foundation.Currency.PropertyDefinition>(s_userDefineProperty.Values);
            }
        }
        #endregion

        #region Private Members
        /// <summary>
        /// Keyed by the server Id of each unit.
        /// </summary>
        private static Dictionary<long, UnitOfMeasure> s_unitsOfMeasure;
        private static Dictionary<long, LifeCycleDefinition> s_lifeCycleDefinitions;
        /// <summary>
        /// Filled under each definition's SystemName, yet also queried by long id in
        /// GetPropertyDefinitionById through the dictionary type's own overloads.
        /// </summary>
        private static PropertyDefinitionDictionary s_propertyDefinitions;
        /// <summary>
        /// Filled only by GetAllRevisionSequenceSchemes, which the constructor does not call.
        /// </summary>
        private static Dictionary<long, SchemeFormat> s_idToSchFormat;
        private static Dictionary<string, PropertyDefinition> s_userDefineProperty;

        /// <summary>
        /// The dictionaries must be replaced before the loaders run, because each loader fetches
        /// only when its dictionary is empty. The loaders' return values are discarded, since only
        /// the cache fill matters here.
        /// </summary>
        public PSEnumNames()
        {
            s_lifeCycleDefinitions = new Dictionary<long, LifeCycleDefinition>();
            s_unitsOfMeasure = new Dictionary<long, UnitOfMeasure>();
            s_propertyDefinitions = new PropertyDefinitionDictionary();
            s_idToSchFormat = new Dictionary<long, SchemeFormat>();
            s_userDefineProperty = new Dictionary<string, PropertyDefinition>();

            GetAllUnitsOfMeasure();
            GetAllLifeCycleDefinitions();
            GetAllItemPropertyDefinitions();
            GetAllUserDefinedPropertyDefinitions();
        }

        private List<LifeCycleDefinition> GetAllLifeCycleDefinitions()
        {
            List<LifeCycleDefinition> resultDef = null;
            // A non-empty cache is treated as already loaded, and a null server result leaves it
            // empty. A duplicate Id from the server makes Add throw.
            if (s_lifeCycleDefinitions.Count == 0)
            {
                List<LifeCycleDefinition> defs = Connectivity.Explorer.Package.ImportExport.Server.Items.GetLifeCycleDefinitions();
                if (defs != null)
                {
                    for (int i = 0; i < defs.Count; i++)
                    {
                        s_lifeCycleDefinitions.Add(defs[i].Id, defs[i]);
                    }
                }
            }

            resultDef = new List<LifeCycleDefinition>(s_lifeCycleDefinitions.Values);
            resultDef.Reverse();
            return resultDef;
        }

        /// <summary>
        /// Uses the same empty-means-unloaded rule, but fetches the schemes with a direct
        /// GetAllRevisionInfo request rather than through the Items helper.
        /// </summary>
        private List<SchemeFormat> GetAllRevisionSequenceSchemes()
        {
            List<SchemeFormat> resultSchema = null;
            if (s_idToSchFormat.Count == 0)
            {
                Connectivity.Request.Foundation.Requests.Revisions.GetAllRevisionInfo request = new Connectivity.Request.Foundation.Requests.Revisions.GetAllRevisionInfo(ConnectionManager.Instance.Connection);
                Connectivity.Common.RequestRuntimeManager.Instance.RequestExecutor.Execute(request);
                List<SchemeFormat> schemeFormats = request.Result.SchemeFormats;
                if (schemeFormats != null)
                {
                    for (int i = 0; i < schemeFormats.Count; i++)
                    {
                        s_idToSchFormat.Add(schemeFormats[i].ID, schemeFormats[i]);
                    }
                }
            }

            resultSchema = new List<SchemeFormat>(s_idToSchFormat.Values);
            resultSchema.Reverse();
            return resultSchema;
        }

        /// <summary>
        /// Keyed by unit Id, so a repeated Id in the server list throws on Add.
        /// </summary>
        private List<UnitOfMeasure> GetAllUnitsOfMeasure()
        {
            List<UnitOfMeasure> resultUnits = null;
            if (s_unitsOfMeasure.Count == 0)
            {
                List<UnitOfMeasure> units = Connectivity.Explorer.Package.ImportExport.Server.Items.GetAllUnitsOfMeasure();
                if (units != null)
                {
                    for (int i = 0; i < units.Count; i++)
                    {
                        s_unitsOfMeasure.Add(units[i].Id, units[i]);
                    }
                }
            }

            resultUnits = new List<UnitOfMeasure>(s_unitsOfMeasure.Values);
            resultUnits.Reverse();
            return resultUnits;
        }

        private List<Connectivity.Request.Foundation.Currency.PropertyDefinition> GetAllItemPropertyDefinitions()
        {
            List<Connectivity.Request.Foundation.Currency.PropertyDefinition> resultProps = null;
            if (s_propertyDefinitions.Count == 0)
            {
                List<Connectivity.Request.Foundation.Currency.PropertyDefinition> props = Connectivity.Explorer.Package.ImportExport.Server.Items.GetAllItemPropertyDefinitions();
                if (props != null)
                {
                    for (int i = 0; i < props.Count; i++)
                    {
                        if (props[i].Id != 0) //Don't allow Entity's Name.
                        {
                            s_propertyDefinitions.Add(props[i].SystemName, props[i]);
                        }
                    }
                }
            }

            // Adds a Quantity pseudo-definition with id -530 and the localized quantity label on
            // every call. This works here because the constructor calls this method once, right
            // after creating an empty dictionary. A second call would add the same key again. The
            // cache stores a copy built from qtyPropDef.
            PropertyDefinition qtyPropDef = new PropertyDefinition(-530L, null, Resource.Attribute_DisplayName_Quantity, Resource.Attribute_DisplayName_Quantity, PropertyDefinition.EDataType.SINGLE);
            s_propertyDefinitions.Add(qtyPropDef.SystemName, new PropertyDefinition(qtyPropDef));
            resultProps = new List<Connectivity.Request.Foundation.Currency.PropertyDefinition>(s_propertyDefinitions.Values);
            resultProps.Reverse();

            return resultProps;
        }
        #endregion

        #region Public Methods

        #region Unit of Measure
        /// <summary>
        /// Requires the constructor to have run, because the dictionary is not null-checked here.
        /// An unknown id returns null.
        /// </summary>
        public static UnitOfMeasure GetUnitOfMeasureById(long id)
        {
            if (s_unitsOfMeasure.ContainsKey(id))
            {
                return s_unitsOfMeasure[id];
            }

            return null;
        }

        /// <summary>
        /// The match ignores case and returns the first unit found in the dictionary's enumeration
        /// order. It returns null when nothing matches or the cache has not been created.
        /// </summary>
        public static UnitOfMeasure GetUnitOfMeasureByName(string name)
        {
            if (s_unitsOfMeasure != null)
            {
                foreach (UnitOfMeasure uom in s_unitsOfMeasure.Values)
                {
                    if (String.Compare(uom.UnitName, name, true) == 0)
                    {
                        return uom;
                    }
                }
            }

            return null;
        }
        #endregion

        #region Life Cycle
        public static LifeCycleDefinition GetLifeCycleById(long id)
        {
            if (s_lifeCycleDefinitions.ContainsKey(id))
            {
                return s_lifeCycleDefinitions[id];
            }

            return null;
        }

        /// <summary>
        /// The name match ignores case, as it does for units, and the first hit wins.
        /// </summary>
        public static LifeCycleDefinition GetLifeCycleByName(string name)
        {
            if (s_lifeCycleDefinitions != null)
            {
                foreach (LifeCycleDefinition lc in s_lifeCycleDefinitions.Values)
                {
                    if (String.Compare(lc.Name, name, true) == 0)
                    {
                        return lc;
                    }
                }
            }

            return null;
        }
        #endregion

        #region Item Category
        /// <summary>
        /// Each call fetches the full category list from the server again. List.Find returns null
        /// when no category has this ID.
        /// </summary>
        public static EntityCategory GetItemCategoryById(long id)
        {
            Connectivity.Request.Foundation.Requests.GetAvailableCategories _request = new Connectivity.Request.Foundation.Requests.GetAvailableCategories(ConnectionManager.Instance.Connection, "ITEM");
            RequestRuntimeManager.Instance.RequestExecutor.Execute(_request);
            return _request.Result.Find(delegate(EntityCategory c)
            {
                return c.ID == id;
            });
        }

        /// <summary>
        /// Unlike the unit and lifecycle name lookups, this compares Name case-sensitively with
        /// Equals, so "Part" does not match "part".
        /// </summary>
        public static EntityCategory GetCategoryByDisplayName(string name)
        {
            Connectivity.Request.Foundation.Requests.GetAvailableCategories _request = new Connectivity.Request.Foundation.Requests.GetAvailableCategories(ConnectionManager.Instance.Connection, "ITEM");
            RequestRuntimeManager.Instance.RequestExecutor.Execute(_request);
            return _request.Result.Find(delegate(EntityCategory c)
            {
                return c.Name.Equals(name);
            });
        }
        #endregion

        #region Property Definition
        /// <summary>
        /// Looks up by numeric id, which differs from the SystemName key that entries were added
        /// under. A pseudo-id such as -530 works the same way as a server id.
        /// </summary>
        public static Connectivity.Request.Foundation.Currency.PropertyDefinition GetPropertyDefinitionById(long id)
        {
            if (s_propertyDefinitions.ContainsKey(id))
            {
                return s_propertyDefinitions[id];
            }

            return null;
        }

        public static Connectivity.Request.Foundation.Currency.PropertyDefinition GetPropertyDefinitionBySystemName(string sysName)
        {
            if (s_propertyDefinitions.ContainsKey(sysName))
            {
                return s_propertyDefinitions[sysName];
            }

            return null;
        }

        /// <summary>
        /// The array fixes both which system properties are exportable and their column order.
        /// Names missing from the cache are silently dropped, so the result can be shorter than the
        /// array. The Quantity entry uses the same resource string that was passed when the -530
        /// pseudo-definition was built.
        /// </summary>
        public static List<Connectivity.Request.Foundation.Currency.PropertyDefinition> GetExportableSystemPropDefs()
        {
            string[] systemNames = new string[] { 
                "Number", 
                "Title(Item,CO)", 
                Resource.Attribute_DisplayName_Quantity, 
                "CategoryName", 
                "Description(Item,CO)", 
                "Revision", 
                "Units", 
                "State", 
                "ItemEffectivity", 
                "ItemEffectivityStart", 
                "ItemEffectivityEnd", 
                "Comment", 
                "ModDate",
                "LastModifiedUserName" };

            List<Connectivity.Request.Foundation.Currency.PropertyDefinition> resultDefs = new List<Connectivity.Request.Foundation.Currency.PropertyDefinition>();
            foreach (string systemName in systemNames)
            {
                if (s_propertyDefinitions.ContainsKey(systemName))
                {
                    resultDefs.Add(s_propertyDefinitions[systemName]);
                }
            }
            return resultDefs;
        }

        /// <summary>
        /// Moves the definitions whose Id text appears in order to the front, in the order given,
        /// and leaves the rest in cache order behind them. The match compares the id as text, so a
        /// token "7" matches Id 7 and an unknown token is ignored. Example with cache order A(1),
        /// B(2), C(3) and order "3,1": C moves to index 0 to give C, A, B, then A is already at
        /// index 1, so the result is C, A, B.
        /// </summary>
        public static List<Connectivity.Request.Foundation.Currency.PropertyDefinition> GetOrderedItemPropertyDefinitions2(string order, char separator)
        {
            if (s_propertyDefinitions != null)
            {
                List<Connectivity.Request.Foundation.Currency.PropertyDefinition> propDef = new List<Connectivity.Request.Foundation.Currency.PropertyDefinition>(s_propertyDefinitions.Values);
                string[] ids = order.Split(separator);
                int startIndex = 0;
                for (int i = 0; i < ids.Length; i++)
                {
                    for (int j = 0; j < propDef.Count; j++)
                    {
                        if (propDef[j].Id.ToString() == ids[i])
                        {
                            // Inserting at startIndex, which is at or before j, shifts the found
                            // element to j + 1. That is why the removal uses j + 1 and not j.
                            propDef.Insert(startIndex, propDef[j]);
                            propDef.RemoveAt(j + 1);
                            startIndex++;
                            break;
                        }
                    }
                }
                return propDef;
            }

            return null;
        }
        /// <summary>
        /// Builds the item column list: the exportable system definitions first, then every other
        /// non-system, non-internal definition sorted by display name.
        /// </summary>
        public static List<Connectivity.Request.Foundation.Currency.PropertyDefinition> GetOrderedItemPropertyDefinitions()
        {
            List<Connectivity.Request.Foundation.Currency.PropertyDefinition> allItemDefs = new List<Connectivity.Request.Foundation.Currency.PropertyDefinition>(s_propertyDefinitions.Values);
            List<Connectivity.Request.Foundation.Currency.PropertyDefinition> systemPropDefs = GetExportableSystemPropDefs();
            List<string> names = new List<string>();
            List<Connectivity.Request.Foundation.Currency.PropertyDefinition> sortedDefs = new List<Connectivity.Request.Foundation.Currency.PropertyDefinition>();

            Dictionary<string, Connectivity.Request.Foundation.Currency.PropertyDefinition> hashedDefs = new Dictionary<string, Connectivity.Request.Foundation.Currency.PropertyDefinition>();
            foreach (Connectivity.Request.Foundation.Currency.PropertyDefinition def in allItemDefs)
            {
                if (def.IsSystem == false && def.IsInternal == false)
                {
                    // Only the first definition with a given display name is kept, so two user
                    // properties sharing a label produce one column.
                    if (!names.Contains(def.DisplayName))
                    {
                        hashedDefs.Add(def.DisplayName, def);
                        names.Add(def.DisplayName);
                    }
                }
            }
            // Sorts with the default string comparer, so the order of the user columns follows the
            // current culture's string ordering.
            names.Sort();

            foreach (string name in names)
            {
                // Skips any definition already in the system list, so no definition appears twice
                // when the two lists are joined.
                if (!systemPropDefs.Contains(hashedDefs[name]))
                {
                    sortedDefs.Add(hashedDefs[name]);
                }
            }

            systemPropDefs.AddRange(sortedDefs);
            return systemPropDefs;
        }
        /// <summary>
        /// Returns one pseudo-column describing how the BOM structure is written. Level-based
        /// formats (CSV_LEVEL, TDL_LEVEL) get the level label with id -1000, and every other format
        /// gets the parent label with id -1001.
        /// </summary>
        public static List<Connectivity.Request.Foundation.Currency.PropertyDefinition> GetOrderedBOMPropertyDefinitions(DataFileFormat format)
        {
            List<Connectivity.Request.Foundation.Currency.PropertyDefinition> props = new List<Connectivity.Request.Foundation.Currency.PropertyDefinition>();
            long id;
            string bomLvlParent;
            if (format == DataFileFormat.CSV_LEVEL || format == DataFileFormat.TDL_LEVEL)
            {
                bomLvlParent = Resource.Item_BOMIndicator_Level;
                id = -1000L;
            }
            else
            {
                bomLvlParent = Resource.Item_BOMIndicator_Parent;
                id = -1001L;
            }
            PropertyDefinition bomLevelParentDef = new PropertyDefinition(id, null, bomLvlParent, bomLvlParent, PropertyDefinition.EDataType.SINGLE);
            props.Add(bomLevelParentDef);

            return props;
        }
        /// <summary>
        /// Returns a single Detail ID pseudo-column with id -540.
        /// </summary>
        public static List<Connectivity.Request.Foundation.Currency.PropertyDefinition> GetOrderedDetailIDPropertyDefinitions()
        {
            List<Connectivity.Request.Foundation.Currency.PropertyDefinition> props = new List<Connectivity.Request.Foundation.Currency.PropertyDefinition>();

            PropertyDefinition bomLevelParentDef = new PropertyDefinition(-540L, null, Resource.Item_DetailID, Resource.Item_DetailID, PropertyDefinition.EDataType.SINGLE);
            props.Add(bomLevelParentDef);
            
            return props;
        }

        /// <summary>
        /// Parses a separated list of property ids and silently skips tokens that do not parse. For
        /// example, "12,abc,,7" gives [12, 7].
        /// </summary>
        public static List<long> GetOrderedPropertyIds(string order, char separator)
        {
            List<long> ids = new List<long>();
            string[] id = order.Split(separator);
            if (id == null)
            {
                return null;
            }
            for (int i = 0; i < id.Length; i++)
            {
                long real_id;
                try
                {
                    // int.Parse accepts surrounding whitespace and a sign, so " 7" parses. A value
                    // beyond the int range throws OverflowException and is skipped even though the
                    // result holds longs.
                    real_id = int.Parse(id[i]);
                }
                catch
                {
                    continue;
                }
                ids.Add(real_id);
            }
            return ids;
        }

        #endregion

        #endregion      
    }
}
