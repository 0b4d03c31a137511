// Stands in for the client request layer's service calls (Connectivity.Request.Foundation.Proxies) the web
// client (023) makes to the property, category and behavior services, answered from the in-memory vault.
using System.Collections.Generic;
using System.Linq;
using Autodesk.Connectivity.WebServices;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Connections;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Entities;
using Connectivity.Client;
using Connectivity.Request.Foundation.Currency;
using ItemRevision = Connectivity.Services.Item.ItemRevision;

namespace Connectivity.Request.Foundation.Proxies
{
    /// <summary>How current the server's search index is when a search returns.</summary>
    public enum IndexingStatus { Current, Indexing, Partial }

    public static class PropertyServiceMethods
    {
        /// <summary>
        /// The property definitions of an entity class (those of the ids given, or all for null) with their
        /// list values. Text properties take part in the basic search.
        /// </summary>
        public static PropDefInfo[] GetPropertyDefinitionInfos(Connection connection, string entityClassId, long[] propertyDefinitionIds)
        {
            VaultStore store = VaultStore.Of(connection);
            store.GetEntityClass(entityClassId);
            List<PropDefInfo> infos = new List<PropDefInfo>();
            foreach (PropertyDefinition def in store.GetPropertyDefinitions(entityClassId))
            {
                if (propertyDefinitionIds != null && !propertyDefinitionIds.Contains(def.Id))
                    continue;
                PropDef propDef = new PropDef
                {
                    Id = def.Id, SysName = def.SystemName, DispName = def.DisplayName, Typ = def.DataType,
                    IsSys = def.IsSystem, IsAct = def.Active, DfltVal = def.DefaultValue,
                    IsBasicSrch = def.DataType == PropertyDefinition.EDataType.String
                };
                object[] values = def.ValueList == null || def.ValueList.Count == 0 ? null : def.ValueList.Select(v => v.Value).ToArray();
                infos.Add(new PropDefInfo { PropDef = propDef, ListValArray = values });
            }
            return infos.ToArray();
        }

        /// <summary>
        /// The values of those properties of those entities (item iterations); a property without a value
        /// is left out. The error 1300 for an unknown item iteration.
        /// </summary>
        public static PropInst[] GetProperties(Connection connection, string entityClassId, long[] entityIds, long[] propertyDefinitionIds)
        {
            VaultStore store = VaultStore.Of(connection);
            store.GetEntityClass(entityClassId);
            List<PropInst> result = new List<PropInst>();
            if (entityClassId != "ITEM")
                return result.ToArray();
            List<PropertyDefinition> defs = store.GetPropertyDefinitions("ITEM").Where(d => propertyDefinitionIds.Contains(d.Id)).ToList();
            foreach (long id in entityIds)
            {
                ItemRevision rev = store.FindIteration(id);
                if (rev == null)
                    throw new ServerException(1300, "No item iteration " + id);
                foreach (PropertyDefinition def in defs)
                {
                    object value = store.GetItemValue(rev, def);
                    if (value != null)
                        result.Add(new PropInst { EntityId = id, PropDefId = def.Id, Val = value });
                }
            }
            return result.ToArray();
        }
    }

    public static class CategoryServiceMethods
    {
        /// <summary>The categories of an entity class (the stand-in keeps no cache to refresh).</summary>
        public static IList<CatCfg> GetCategoryConfigurationsByBehaviorNames(Connection connection, string entityClassId, bool refresh, string behaviorName)
        {
            VaultStore store = VaultStore.Of(connection);
            store.GetEntityClass(entityClassId);
            return store.GetCategories(entityClassId).Select(c => new CatCfg
            {
                Cat = new Cat { Id = c.ID, SysName = c.SystemName, Name = c.Name, Descr = string.Empty, EntClassIdArray = new[] { entityClassId } }
            }).ToList();
        }
    }

    public static class BehaviorServiceMethods
    {
        /// <summary>One configuration: how each category of the entity class is assigned (a disabled one is inactive).</summary>
        public static BhvCfg[] GetBehaviorConfigurationsByNames(Connection connection, string entityClassId, string behaviorName)
        {
            VaultStore store = VaultStore.Of(connection);
            store.GetEntityClass(entityClassId);
            Bhv[] behaviors = store.GetCategories(entityClassId).Select(c => new Bhv
            {
                Id = c.ID, Name = c.Name, AssignTyp = c.IsEnabled ? BehaviorAssignmentType.Default : BehaviorAssignmentType.Inactive
            }).ToArray();
            return new[] { new BhvCfg { Name = behaviorName, BhvArray = behaviors } };
        }
    }
}

namespace Connectivity.Request.Foundation.Internal
{
    /// <summary>The names of the server's behavior classes.</summary>
    public static class BehaviorClassName
    {
        public const string Categories = "Category";
    }
}
