// Stand-in for the server core's Connectivity.Product.Services.ItemPropertyService: the user-defined
// properties of items (the property definitions of the store associated with class ITEM, as the core
// PropertyService keeps them) with their values per item iteration, property constraints and the
// items that break them, and property search over items.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Connectivity.ContentSourceProperties.Currency;
using Connectivity.Core.Enums;
using Connectivity.Core.Exceptions;
using Connectivity.Core.Objects;
using Connectivity.Product.Objects;
using Connectivity.Server.Storage;

namespace Connectivity.Product.Services
{
    public partial class ItemPropertyService
    {
        /// <summary>The property definitions of one entity class (the core property service's table).</summary>
        internal static List<PropertyDefinition> DefinitionsOf(string entityClassId)
        {
            return Store.Table<PropertyDefinition>().Where(d => d.EntityClassAssocs != null && d.EntityClassAssocs.Any(a => a.EntityClassBaseId == entityClassId));
        }

        static PropertyDefinition Definition(long id)
        {
            PropertyDefinition d = Store.Table<PropertyDefinition>().Find(id);
            if (d == null)
                throw new CoreException(CoreErrCodes.E_INVALIDPARAMS, "property " + id);
            return d;
        }

        public List<PropertyDefinition> GetAllItemPropertyDefinitions() { return DefinitionsOf(Items.ItemClass); }

        /// <summary>Sets property values on an item iteration (a null value removes it).</summary>
        internal static void SetValues(long iterationId, PropertyInstance[] properties)
        {
            foreach (PropertyInstance p in properties)
                SetValue(iterationId, p.PropertyDefinitionId, p.Value);
        }

        static void SetValue(long iterationId, long propDefId, object value)
        {
            Definition(propDefId);
            foreach (ItemPropertyValue v in Items.PropertyValues.Where(v => v.ItemIterationId == iterationId && v.PropertyDefId == propDefId))
                Items.PropertyValues.Remove(v.Id);
            if (value != null)
                Items.PropertyValues.Add(id => new ItemPropertyValue { Id = id, ItemIterationId = iterationId, PropertyDefId = propDefId, Value = value });
        }

        /// <summary>The property values of an iteration: definition id to (display name, value text).</summary>
        internal static Dictionary<long, KeyValuePair<string, string>> Values(long iterationId)
        {
            Dictionary<long, KeyValuePair<string, string>> result = new Dictionary<long, KeyValuePair<string, string>>();
            foreach (ItemPropertyValue v in Items.PropertyValues.Where(v => v.ItemIterationId == iterationId))
            {
                PropertyDefinition d = Store.Table<PropertyDefinition>().Find(v.PropertyDefId);
                result[v.PropertyDefId] = new KeyValuePair<string, string>(d == null ? v.PropertyDefId.ToString() : d.DisplayName, Convert.ToString(v.Value, CultureInfo.InvariantCulture));
            }
            return result;
        }

        /// <summary>The text of one property of an item (user-defined, by definition id).</summary>
        internal static string DisplayValue(ItemRevision it, long propDefId)
        {
            KeyValuePair<string, string> v;
            return Values(it.ItemIterationId).TryGetValue(propDefId, out v) ? v.Value : null;
        }

        public ArrayList GetItemProperties(long[] itemIds, long[] propertyDefIDs)
        {
            ArrayList result = new ArrayList();
            foreach (long id in itemIds ?? new long[0])
            {
                Items.Iteration(id);
                foreach (ItemPropertyValue v in Items.PropertyValues.Where(v => v.ItemIterationId == id && (propertyDefIDs == null || propertyDefIDs.Contains(v.PropertyDefId))))
                {
                    PropertyDefinition d = Store.Table<PropertyDefinition>().Find(v.PropertyDefId);
                    result.Add(new PropertyInstance(id, v.PropertyDefId, v.Value, d == null ? DataType.String : d.DataType));
                }
            }
            return result;
        }

        /// <summary>Sets values on items: an open iteration is written as it is, a committed one gets a new committed iteration.</summary>
        public void UpdateItemProperties(long[] itemRevIds, long[] propDefIds, object[] values)
        {
            if (itemRevIds == null || propDefIds == null || values == null || propDefIds.Length != values.Length)
                throw new CoreException(CoreErrCodes.E_INVALIDPARAMS);
            foreach (long id in itemRevIds)
            {
                ItemRevision it = Items.Iteration(id);
                if (it.Committed) it = Items.NewIteration(Items.TipOrThrow(it.ItemId), true, null);
                for (int i = 0; i < propDefIds.Length; i++) SetValue(it.ItemIterationId, propDefIds[i], values[i]);
            }
        }

        /// <summary>Adds properties to items and takes others off (their values go); each item gets a new iteration.</summary>
        public ArrayList UpdateItemPropertyDefinitions(long[] masterIds, long[] addedPropDefIds, long[] removedPropDefIds, string comment)
        {
            ArrayList result = new ArrayList();
            foreach (long masterId in masterIds ?? new long[0])
            {
                ItemMaster m = Items.Master(masterId);
                foreach (long id in addedPropDefIds ?? new long[0]) { Definition(id); if (!m.PropertyDefIds.Contains(id)) m.PropertyDefIds.Add(id); }
                foreach (long id in removedPropDefIds ?? new long[0]) m.PropertyDefIds.Remove(id);
                Items.Masters.Put(masterId, m);
                ItemRevision made = Items.NewIteration(Items.TipOrThrow(masterId), true, null);
                foreach (ItemPropertyValue v in Items.PropertyValues.Where(v => v.ItemIterationId == made.ItemIterationId && (removedPropDefIds ?? new long[0]).Contains(v.PropertyDefId)))
                    Items.PropertyValues.Remove(v.Id);
                Items.Iterations.Update(made.ItemIterationId, it => it.Comment = comment);
                result.Add(Items.Iteration(made.ItemIterationId));
            }
            return result;
        }

        static IEnumerable<PropertyConstraint> Constraints()
        {
            HashSet<long> itemDefs = new HashSet<long>(DefinitionsOf(Items.ItemClass).Select(d => d.Id));
            return Store.Table<PropertyConstraint>().Where(c => itemDefs.Contains(c.PropertyDefId));
        }

        public ArrayList GetAllPropertyConstraints() { return new ArrayList(Constraints().ToList()); }

        public ArrayList GetDefaultPropertyConstraints() { return new ArrayList(Constraints().Where(c => c.CategoryId == 0).ToList()); }

        /// <summary>The constraints in force for an item type: its own, and the defaults for properties it has none for.</summary>
        public ArrayList GetEffectivePropertyConstraints(long itemTypeId)
        {
            List<PropertyConstraint> own = Constraints().Where(c => c.CategoryId == itemTypeId && itemTypeId != 0).ToList();
            return new ArrayList(own.Concat(Constraints().Where(c => c.CategoryId == 0 && !own.Any(o => o.PropertyDefId == c.PropertyDefId && o.ConstraintType == c.ConstraintType))).ToList());
        }

        /// <summary>The constraints the tips of these items break.</summary>
        public ArrayList GetPropertyConstraintFailures(long[] masterIds)
        {
            ArrayList failures = new ArrayList();
            foreach (long masterId in masterIds ?? new long[0])
            {
                ItemRevision tip = Items.Tip(masterId) ?? Items.OpenEdit(masterId);
                if (tip == null) throw new CoreException(ProductErrCodes.ItemNotFound, masterId.ToString());
                Dictionary<long, KeyValuePair<string, string>> values = Values(tip.ItemIterationId);
                foreach (PropertyConstraint c in GetEffectivePropertyConstraints(tip.Class))
                {
                    KeyValuePair<string, string> v;
                    string value = values.TryGetValue(c.PropertyDefId, out v) ? v.Value : null;
                    if (!Complies(c, value))
                        failures.Add(new ItemPropertyConstraintFailure { PropertyConstraintId = c.Id, EntityId = masterId, ItemNumber = tip.ItemNumber });
                }
            }
            return failures;
        }

        /// <summary>Whether a value keeps a constraint (RequiresValue, lengths, numeric and date bounds).</summary>
        public static bool Complies(PropertyConstraint c, string value)
        {
            double n, bound; DateTime d, dateBound;
            string expr = c.ConstraintExpression ?? string.Empty;
            switch (c.ConstraintType)
            {
                case PropertyConstraintType.RequiresValue: return !string.IsNullOrEmpty(value);
                case PropertyConstraintType.MinimumLength: return string.IsNullOrEmpty(value) || value.Length >= int.Parse(expr, CultureInfo.InvariantCulture);
                case PropertyConstraintType.MaximumLength: return string.IsNullOrEmpty(value) || value.Length <= int.Parse(expr, CultureInfo.InvariantCulture);
                case PropertyConstraintType.MinimumValue:
                    return string.IsNullOrEmpty(value) || !double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out n)
                        || !double.TryParse(expr, NumberStyles.Float, CultureInfo.InvariantCulture, out bound) || n >= bound;
                case PropertyConstraintType.MaximumValue:
                    return string.IsNullOrEmpty(value) || !double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out n)
                        || !double.TryParse(expr, NumberStyles.Float, CultureInfo.InvariantCulture, out bound) || n <= bound;
                case PropertyConstraintType.MinimumDate:
                    return string.IsNullOrEmpty(value) || !DateTime.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.None, out d)
                        || !DateTime.TryParse(expr, CultureInfo.InvariantCulture, DateTimeStyles.None, out dateBound) || d >= dateBound;
                case PropertyConstraintType.MaximumDate:
                    return string.IsNullOrEmpty(value) || !DateTime.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.None, out d)
                        || !DateTime.TryParse(expr, CultureInfo.InvariantCulture, DateTimeStyles.None, out dateBound) || d <= dateBound;
                default: return true;
            }
        }

        /// <summary>Items whose number, title, description (conditions on all properties or on no definition)
        /// or user-defined property value meets every condition; tips only when asked, sorted by number.</summary>
        public ArrayList FindItemRevisionsByPropertySearchConditions(SearchCondition[] conditions, SortCondition[] sorts, bool latestOnly, ref string bookmark, out SearchStatus status)
        {
            IEnumerable<ItemRevision> pool = latestOnly
                ? Items.Masters.Where(m => !m.Deleted).Select(m => Items.Tip(m.Id)).Where(t => t != null)
                : Items.Iterations.Where(i => i.Committed && !Items.Master(i.ItemId).Deleted);
            List<ItemRevision> found = pool.Where(it => (conditions ?? new SearchCondition[0]).All(c => Matches(it, c))).OrderBy(i => i.ItemNumber).ThenBy(i => i.IterationNumber).ToList();
            status = new SearchStatus { TotalHits = found.Count, IndexingStatus = IndexingStatus.IndexingComplete };
            // This stub returns every hit in a single call and always hands back an empty
            // bookmark, whereas the service it imitates returns the hits a page at a time, with a
            // bookmark for fetching the next page.
            bookmark = string.Empty;
            return new ArrayList(found);
        }

        static bool Matches(ItemRevision it, SearchCondition c)
        {
            if (c.PropertyDefinitionId > 0 && c.PropertySearchType == PropertySearchType.SingleProperty)
                return c.Matches(DisplayValue(it, c.PropertyDefinitionId));
            IEnumerable<string> all = new[] { it.ItemNumber, it.Title, it.Detail, it.RevisionNumber }.Concat(Values(it.ItemIterationId).Values.Select(v => v.Value));
            return c.SearchOperator == SearchCondition.DoesNotContain || c.SearchOperator == SearchCondition.IsEmpty ? all.All(c.Matches) : all.Any(c.Matches);
        }

        internal static Table<ItemBOMLinkPropertyValue> BomLinkValues { get { return Store.Table<ItemBOMLinkPropertyValue>("ItemBOMLinkPropertyValue"); } }

        /// <summary>The association property values of BOM rows: of these parent iterations, for these
        /// properties and child items (null: all).</summary>
        public ArrayList GetItemBomLinkPropertiesByItemBomLinkIds(long[] parentItemIds, long[] propertyListIds, long[] childMasterIds)
        {
            ArrayList result = new ArrayList();
            foreach (long parent in parentItemIds ?? new long[0])
            {
                Items.Iteration(parent);
                foreach (ItemBOMLinkPropertyValue v in BomLinkValues.Where(v => v.ParentItemIterationId == parent
                    && (propertyListIds == null || propertyListIds.Contains(v.PropertyDefId)) && (childMasterIds == null || childMasterIds.Contains(v.ChildMasterId))))
                {
                    AssociationPropertyDefinition d = Store.Table<AssociationPropertyDefinition>().Find(v.PropertyDefId);
                    result.Add(new AssociationPropertyBOMLink(v.Id, v.PropertyDefId, v.Value, d == null ? DataType.String : d.DataType, v.ParentItemIterationId, v.ChildMasterId));
                }
            }
            return result;
        }

        /// <summary>The content source (CAD file) properties that files offer for mapping to item properties:
        /// this server reads no file properties, so a file offers none.</summary>
        public ContentSourcePropertyDefinition[] GetContentSourcePropertyDefinitions(long fileMasterId, bool allowSync)
        {
            return new ContentSourcePropertyDefinition[0];
        }

        public ContentSourcePropertyDefinition[] GetRefDesContentSourcePropertyDefinitions(long fileMasterId, bool allowSync)
        {
            return new ContentSourcePropertyDefinition[0];
        }
    }

    /// <summary>Reference designators come from the CAD BOMs of promoted files; this server reads none, so
    /// there are definitions (of class ITEMRD) but no values.</summary>
    public partial class ItemRefDesPropertyService
    {
        public ArrayList GetAllItemRefDesPropertyDefinitions()
        {
            return new ArrayList(ItemPropertyService.DefinitionsOf(Items.RefDesClass));
        }

        public PropertyInstance[] GetItemRefDesProperties(long[] itemRefDesIds, long[] propertyDefIDs)
        {
            return new PropertyInstance[0];
        }
    }
}
