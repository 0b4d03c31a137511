// Stand-in for the server core's Connectivity.Core.Services.CustomEntityService: custom entity definitions
// (table CustomEntityDef, with their icon and ACL) and custom entities (table CustomEntity, entity class
// CUSTENT): their names (a name is also the entity's number), categories (CategoryService), property
// definitions and values (PropertyService) and life cycle states (checked against the store's life cycle
// definitions). Searches match name and property values against the conditions; results are paged by
// the search page size, the bookmark being the next page's offset.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Connectivity.Core.Behaviors.Objects;
using Connectivity.Core.Exceptions;
using Connectivity.Core.Objects;
using Connectivity.Core.Security;
using Connectivity.Server.Storage;

namespace Connectivity.Core.Services
{
    public partial class CustomEntityService
    {
        internal const string EntityClassId = "CUSTENT";

        static Table<CustomEntityDef> Definitions { get { return Store.Table<CustomEntityDef>(); } }
        static Table<CustomEntity> Entities { get { return Store.Table<CustomEntity>(); } }

        /// <summary>CUSTENT when a custom entity has this id, else null.</summary>
        internal static string ClassOf(long entityId)
        {
            return Entities.Find(entityId) == null ? null : EntityClassId;
        }

        static CustomEntityDef FindDefinition(long id)
        {
            CustomEntityDef d = Definitions.Find(id);
            if (d == null)
                throw new EncodableException(AdminErrCodes.EntityNotFound, id.ToString());
            return d;
        }

        static CustomEntity Find(long id)
        {
            CustomEntity e = Entities.Find(id);
            if (e == null)
                throw new EncodableException(AdminErrCodes.EntityNotFound, id.ToString());
            return e;
        }

        static CustomEntity WithCategory(CustomEntity e)
        {
            EntityCategory category = CategoryService.EntityCategories.Find(e.EntityId);
            Category c = category == null || category.EntityClassId != EntityClassId ? null : Store.Table<Category>().Find(category.CategoryId);
            e.CategoryId = c == null ? 0 : c.Id;
            e.CategoryDefName = c == null ? null : c.DisplayName;
            return e;
        }

        // ---- definitions

        public CustomEntityDef AddCustomEntityDefinition(string name, string displayName, string displayNamePlural, byte[] image, ACE[] acl)
        {
            if (string.IsNullOrWhiteSpace(name) || string.IsNullOrWhiteSpace(displayName))
                throw new EncodableException(AdminErrCodes.InvalidName, name ?? "");
            if (Definitions.Where(d => string.Equals(d.Name, name, StringComparison.OrdinalIgnoreCase)).Any())
                throw new EncodableException(AdminErrCodes.NameExists, name);
            return Definitions.Add(id => new CustomEntityDef
            {
                CustomEntityDefId = id, Name = name, DisplayName = displayName, DisplayNamePlural = displayNamePlural, Icon = image,
                Aces = (acl ?? new ACE[0]).ToList()
            });
        }

        public CustomEntityDef UpdateCustomEntityDefinition(long custEntDefId, string displayName, string displayNamePlural, byte[] image, ACE[] acl)
        {
            FindDefinition(custEntDefId);
            if (string.IsNullOrWhiteSpace(displayName))
                throw new EncodableException(AdminErrCodes.InvalidName, displayName ?? "");
            Definitions.Update(custEntDefId, d =>
            {
                d.DisplayName = displayName;
                d.DisplayNamePlural = displayNamePlural;
                d.Icon = image;
                d.Aces = (acl ?? new ACE[0]).ToList();
            });
            return Definitions.Find(custEntDefId);
        }

        public List<CustomEntityDef> GetAllCustomEntityDefinitions()
        {
            return Definitions.All();
        }

        public List<ACE> GetACEsByCustomEntityDefinitionId(long custEntDefId)
        {
            return FindDefinition(custEntDefId).Aces ?? new List<ACE>();
        }

        public List<byte[]> GetCustomEntityDefinitionIcons(List<long> custEntDefIds)
        {
            return custEntDefIds.Select(id => FindDefinition(id).Icon ?? new byte[0]).ToList();
        }

        /// <summary>Deletes a definition that no custom entity uses.</summary>
        public void DeleteCustomEntityDefinition(long customEntityDefId)
        {
            FindDefinition(customEntityDefId);
            if (Entities.Where(e => e.CustomEntityDefId == customEntityDefId).Any())
                throw new EncodableException(AdminErrCodes.BehaviorInUse, customEntityDefId.ToString());
            Definitions.Remove(customEntityDefId);
        }

        // ---- custom entities

        public CustomEntity AddCustomEntity(long custEntDefId, string name)
        {
            FindDefinition(custEntDefId);
            if (string.IsNullOrWhiteSpace(name))
                throw new EncodableException(AdminErrCodes.InvalidName, name ?? "");
            if (Entities.Where(e => e.CustomEntityDefId == custEntDefId && string.Equals(e.Name, name, StringComparison.OrdinalIgnoreCase)).Any())
                throw new EncodableException(AdminErrCodes.NameExists, name);
            Token token = SystemPrincipal.CurrentPrincipal?.Token;
            CustomEntity entity = Entities.Add(id => new CustomEntity
            {
                EntityId = id, CustomEntityDefId = custEntDefId, Name = name, Number = name, CreateUserId = token?.UserId ?? 0,
                CreateUserName = token?.UserName, CreateDate = DateTime.UtcNow, PropertyDefIds = new List<long>()
            });
            if (CategoryService.EntityCategories.Find(entity.EntityId) == null)
                new CategoryService().ApplyCategoryRules(new[] { entity.EntityId });
            return WithCategory(Entities.Find(entity.EntityId));
        }

        public CustomEntity UpdateCustomEntity(long customEntityId, string newName)
        {
            CustomEntity entity = Find(customEntityId);
            if (string.IsNullOrWhiteSpace(newName))
                throw new EncodableException(AdminErrCodes.InvalidName, newName ?? "");
            if (Entities.Where(e => e.EntityId != customEntityId && e.CustomEntityDefId == entity.CustomEntityDefId
                && string.Equals(e.Name, newName, StringComparison.OrdinalIgnoreCase)).Any())
                throw new EncodableException(AdminErrCodes.NameExists, newName);
            Entities.Update(customEntityId, e => { e.Name = newName; e.Number = newName; });
            return WithCategory(Entities.Find(customEntityId));
        }

        public List<CustomEntity> GetCustomEntitiesByIds(long[] customEntityIds)
        {
            return (customEntityIds ?? new long[0]).Select(Find).Select(WithCategory).ToList();
        }

        /// <summary>The custom entities of these numbers (names); an unknown number is skipped.</summary>
        public List<CustomEntity> FindCustomEntitiesByNumbers(string[] numbers)
        {
            return (numbers ?? new string[0]).SelectMany(n => Entities.Where(e => string.Equals(e.Number, n, StringComparison.OrdinalIgnoreCase)))
                .Select(WithCategory).ToList();
        }

        public List<CustomEntity> FindCustomEntitiesBySearchConditions(SearchCondition[] searchConditions, SortCondition[] sortConditions,
            ref string bookmark, out SearchStatus searchStatus)
        {
            List<CustomEntity> hits = Entities.Where(e => Meets(e, searchConditions));
            IEnumerable<CustomEntity> sorted = hits.OrderBy(e => 0);
            foreach (SortCondition sort in (sortConditions ?? new SortCondition[0]).Where(s => s != null))
            {
                long propDefId = sort.PropertyDefinitionId;
                Func<CustomEntity, string> key = e =>
                {
                    object v;
                    return PropertyService.ValuesOf(EntityClassId, e.EntityId).TryGetValue(propDefId, out v) ? Convert.ToString(v, CultureInfo.InvariantCulture) : "";
                };
                sorted = sort.Ascending ? ((IOrderedEnumerable<CustomEntity>)sorted).ThenBy(key, StringComparer.OrdinalIgnoreCase)
                    : ((IOrderedEnumerable<CustomEntity>)sorted).ThenByDescending(key, StringComparer.OrdinalIgnoreCase);
            }
            int offset;
            if (!int.TryParse(bookmark, out offset) || offset < 0)
                offset = 0;
            int pageSize = Options.SearchPagesize;
            List<CustomEntity> page = sorted.Skip(offset).Take(pageSize).Select(WithCategory).ToList();
            bookmark = offset + page.Count < hits.Count ? (offset + page.Count).ToString() : null;
            searchStatus = new SearchStatus { TotalHits = hits.Count, IndexingStatus = IndexingStatus.IndexingComplete };
            return page;
        }

        /// <summary>Every Must condition holds, no MustNot one does, and one May condition (if any) holds; a
        /// condition on all properties looks at the name and every value.</summary>
        static bool Meets(CustomEntity e, SearchCondition[] conditions)
        {
            Dictionary<long, object> values = PropertyService.ValuesOf(EntityClassId, e.EntityId);
            bool anyMay = false, mayHolds = false;
            foreach (SearchCondition c in (conditions ?? new SearchCondition[0]).Where(c => c != null))
            {
                object v;
                bool holds = c.PropertySearchType == PropertySearchType.AllProperties
                    ? new[] { e.Name }.Concat(values.Values.Select(x => Convert.ToString(x, CultureInfo.InvariantCulture))).Any(c.Matches)
                    : c.Matches(values.TryGetValue(c.PropertyDefinitionId, out v) ? Convert.ToString(v, CultureInfo.InvariantCulture) : null);
                if (c.SearchRule == SearchRuleType.Must && !holds) return false;
                if (c.SearchRule == SearchRuleType.MustNot && holds) return false;
                if (c.SearchRule == SearchRuleType.May) { anyMay = true; mayHolds |= holds; }
            }
            return !anyMay || mayHolds;
        }

        /// <summary>Sets property values: one value per (entity, property definition) pair of the parallel
        /// arrays; the entity gets the definition if it lacked it.</summary>
        public void UpdateCustomEntityProperties(long[] customEntityIds, long[] propDefIds, object[] values)
        {
            customEntityIds = customEntityIds ?? new long[0];
            if (propDefIds == null || values == null || propDefIds.Length != customEntityIds.Length || values.Length != customEntityIds.Length)
                throw new EncodableException(CoreErrCodes.INVALID_INPUT_PARAMS, "propDefIds");
            for (int i = 0; i < customEntityIds.Length; i++)
            {
                long id = Find(customEntityIds[i]).EntityId, propDefId = propDefIds[i];
                PropertyService.SetValues(EntityClassId, id, new Dictionary<long, object> { { propDefId, values[i] } });
                Entities.Update(id, e => { e.PropertyDefIds = (e.PropertyDefIds ?? new List<long>()).Union(new[] { propDefId }).ToList(); });
            }
        }

        /// <summary>Adds and removes property definitions of entities (a removed one loses its value).</summary>
        public ArrayList UpdateCustomEntityPropertyDefinitions(long[] customEntityIds, long[] addedPropDefIds, long[] removedPropDefIds)
        {
            foreach (long propDefId in (addedPropDefIds ?? new long[0]).Concat(removedPropDefIds ?? new long[0]))
                PropertyService.FindDefinition(propDefId);
            ArrayList result = new ArrayList();
            foreach (long id in customEntityIds ?? new long[0])
            {
                Find(id);
                Entities.Update(id, e => e.PropertyDefIds = (e.PropertyDefIds ?? new List<long>()).Union(addedPropDefIds ?? new long[0])
                    .Except(removedPropDefIds ?? new long[0]).ToList());
                PropertyService.SetValues(EntityClassId, id, (removedPropDefIds ?? new long[0]).ToDictionary(p => p, p => (object)null));
                result.Add(WithCategory(Entities.Find(id)));
            }
            return result;
        }

        /// <summary>Gives each entity a category (parallel arrays; category 0 removes it).</summary>
        public ArrayList UpdateCustomEntityCategories(long[] customEntityIds, long[] categoryIds)
        {
            customEntityIds = customEntityIds ?? new long[0];
            if (categoryIds == null || categoryIds.Length != customEntityIds.Length)
                throw new EncodableException(CoreErrCodes.INVALID_INPUT_PARAMS, "categoryIds");
            ArrayList result = new ArrayList();
            for (int i = 0; i < customEntityIds.Length; i++)
            {
                long id = Find(customEntityIds[i]).EntityId;
                if (categoryIds[i] == 0)
                    CategoryService.EntityCategories.Remove(id);
                else
                {
                    Category c = CategoryService.Find(categoryIds[i]);
                    if (BehaviorService.AssignmentOf(c, EntityClassId) == BehaviorAssignmentType.Disabled)
                        throw new EncodableException(CoreErrCodes.INVALID_INPUT_PARAMS, c.DisplayName);
                    CategoryService.SetEntityCategory(EntityClassId, id, c.Id);
                }
                result.Add(WithCategory(Entities.Find(id)));
            }
            return result;
        }

        static LifeCycleDefinition FindLifeCycle(long lifeCycleDefId)
        {
            LifeCycleDefinition d = Store.Table<LifeCycleDefinition>().Find(lifeCycleDefId);
            if (d == null)
                throw new EncodableException(AdminErrCodes.BehaviorNotFound, lifeCycleDefId.ToString());
            return d;
        }

        /// <summary>Moves entities to states of their life cycle definition.</summary>
        public ArrayList UpdateCustomEntityLifeCycleStates(long[] customEntityIds, long[] toStateIds, string comment)
        {
            customEntityIds = customEntityIds ?? new long[0];
            if (toStateIds == null || toStateIds.Length != customEntityIds.Length)
                throw new EncodableException(CoreErrCodes.INVALID_INPUT_PARAMS, "toStateIds");
            ArrayList result = new ArrayList();
            for (int i = 0; i < customEntityIds.Length; i++)
            {
                CustomEntity e = Find(customEntityIds[i]);
                if (e.LifeCycleInfo == null)
                    throw new EncodableException(CoreErrCodes.INVALID_INPUT_PARAMS, e.Name);
                result.AddRange(UpdateCustomEntityLifeCycleDefinitions(new[] { e.EntityId }, new[] { e.LifeCycleInfo.LifeCycleDefId }, new[] { toStateIds[i] }, comment));
            }
            return result;
        }

        /// <summary>Gives entities a life cycle definition and a state of it.</summary>
        public ArrayList UpdateCustomEntityLifeCycleDefinitions(long[] customEntityIds, long[] toLCDefIds, long[] toStateIds, string comment)
        {
            customEntityIds = customEntityIds ?? new long[0];
            if (toLCDefIds == null || toStateIds == null || toLCDefIds.Length != customEntityIds.Length || toStateIds.Length != customEntityIds.Length)
                throw new EncodableException(CoreErrCodes.INVALID_INPUT_PARAMS, "toLCDefIds");
            ArrayList result = new ArrayList();
            for (int i = 0; i < customEntityIds.Length; i++)
            {
                long id = Find(customEntityIds[i]).EntityId, defId = toLCDefIds[i], stateId = toStateIds[i];
                LifeCycleDefinition definition = FindLifeCycle(defId);
                LifeCycleDefinitionState state = (definition.States ?? new List<LifeCycleDefinitionState>()).FirstOrDefault(s => s.Id == stateId);
                if (state == null)
                    throw new EncodableException(AdminErrCodes.BehaviorNotFound, stateId.ToString());
                Entities.Update(id, e => e.LifeCycleInfo = new EntityLifeCycleInfo { LifeCycleDefId = defId, LifeCycleStateId = stateId, Consumable = state.IsReleasedState });
                result.Add(WithCategory(Entities.Find(id)));
            }
            return result;
        }

        /// <summary>Deletes entities that no link points at (the document store's links).</summary>
        public void DeleteCustomEntities(long[] customEntityIds)
        {
            foreach (long id in customEntityIds ?? new long[0])
            {
                Find(id);
                if (Store.Table<Link>().Where(l => l.ToEntityId == id && l.ToEntityClassName == EntityClassId).Any())
                    throw new EncodableException(AdminErrCodes.BehaviorInUse, id.ToString());
            }
            DeleteCustomEntitiesUnconditional(customEntityIds);
        }

        public void DeleteCustomEntitiesUnconditional(long[] customEntityIds)
        {
            foreach (long id in (customEntityIds ?? new long[0]).Select(id => Find(id).EntityId).ToList())
            {
                Entities.Remove(id);
                CategoryService.EntityCategories.Remove(id);
                Store.Table<EntityProperties>("PropertyValue." + EntityClassId).Remove(id);
            }
        }
    }
}
