// Part of the client stand-in for the item service (Connectivity.Services.Item.ItemServices): the
// calls of the server's engines (BOM compare, restore, pack and go; promote and update from files are in
// ItemServices.Promote.cs). BOM compare, restore and pack and go work on the in-memory vault; the others not done yet
// answer with the server error 1000 so the add-in reports it; they are filled as the item jobs come in.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Connections;
using Connectivity.Client;
using Connectivity.Explorer.Document;
using Connectivity.Request.Foundation.Currency;
using Connectivity.Services.Document;

namespace Connectivity.Services.Item
{
    public partial class ItemServices
    {
        static ServerException NoEngine(string operation)
        {
            return new ServerException(1000, operation + " is not provided by the client stand-in.");
        }


        public BOMCompareResults BOMCompare(Connection connection, long baseIterationId, long compareIterationId, DateTime baseDate,
            DateTime compareDate, BOMLinkAndRevisions.BOMType baseType, BOMLinkAndRevisions.BOMType compareType, List<long> propertyDefinitionIds,
            BOMLinkAndRevisions.BOMViewEditOptions options)
        {
            VaultStore store = Store(connection);
            BOMLinkAndRevisions bases = GetAllBOMLinksAndRevisionsByDate(connection, baseIterationId, baseDate, baseType, options);
            BOMLinkAndRevisions compares = GetAllBOMLinksAndRevisionsByDate(connection, compareIterationId, compareDate, compareType, options);
            List<PropertyDefinition> definitions = store.PropertyDefinitions.Where(d => propertyDefinitionIds != null && propertyDefinitionIds.Contains(d.Id)).ToList();
            BOMCompareResults results = new BOMCompareResults
            {
                BOMLinkAndRevisions = bases,
                ResultTree = new Dictionary<string, List<BOMDifference>>(),
                ResultFlat = new Dictionary<string, List<BOMDifference>>()
            };
            // Tree: each parent of the base BOM against the parent of the same item in the other BOM (the roots
            // against each other), child by child item: only in the base = added, only in the other = deleted,
            // in both with another quantity or other property values = changed.
            Dictionary<long, ItemRevision> compareParents = compares.GetItemRevisions().Skip(1).GroupBy(r => r.MasterID).ToDictionary(g => g.Key, g => g.First());
            foreach (ItemRevision parent in bases.GetItemRevisions())
            {
                ItemRevision other = parent.IterationID == baseIterationId ? compares.GetItemRevisions()[0] : null;
                if (other == null && !compareParents.TryGetValue(parent.MasterID, out other))
                    continue;
                List<BOMDifference> differences = CompareChildren(store, definitions, Children(bases, parent.IterationID), Children(compares, other.IterationID));
                if (differences.Count > 0)
                    results.ResultTree[parent.Id.ToString()] = differences;
            }
            // Flat: every item of the whole BOM with its total quantity, keyed by row (iteration id and reference designator 0).
            foreach (BOMDifference difference in CompareChildren(store, definitions, AllRows(bases, baseIterationId), AllRows(compares, compareIterationId)))
            {
                ItemRevision item = difference is BOMStructureDifference ? ((BOMStructureDifference)difference).Item : ((BOMDataDifference)difference).Item;
                results.ResultFlat[item.Id.ToString() + "0"] = new List<BOMDifference> { difference };
            }
            return results;
        }

        /// <summary>The children of a parent in a BOM (by item: its iteration there and the summed quantity).</summary>
        static Dictionary<long, KeyValuePair<ItemRevision, double>> Children(BOMLinkAndRevisions bom, long parentIterationId)
        {
            List<ItemRevision> revisions = bom.GetItemRevisions();
            return bom.GetItemIterationDependencies().Where(l => l.ParentItemIterationID == parentIterationId)
                .Select(l => new KeyValuePair<ItemRevision, double>(revisions.First(r => r.IterationID == l.ChildItemIterationID), l.Usage))
                .GroupBy(c => c.Key.MasterID).ToDictionary(g => g.Key, g => new KeyValuePair<ItemRevision, double>(g.First().Key, g.Sum(c => c.Value)));
        }

        /// <summary>Every item below the root, with its quantity in the whole BOM (a parent's quantity times the child's).</summary>
        static Dictionary<long, KeyValuePair<ItemRevision, double>> AllRows(BOMLinkAndRevisions bom, long rootIterationId)
        {
            Dictionary<long, KeyValuePair<ItemRevision, double>> rows = new Dictionary<long, KeyValuePair<ItemRevision, double>>();
            Stack<KeyValuePair<long, double>> parents = new Stack<KeyValuePair<long, double>>();
            parents.Push(new KeyValuePair<long, double>(rootIterationId, 1));
            while (parents.Count > 0)
            {
                KeyValuePair<long, double> parent = parents.Pop();
                foreach (KeyValuePair<ItemRevision, double> child in Children(bom, parent.Key).Values)
                {
                    KeyValuePair<ItemRevision, double> row;
                    double quantity = parent.Value * child.Value;
                    rows[child.Key.MasterID] = new KeyValuePair<ItemRevision, double>(child.Key, quantity + (rows.TryGetValue(child.Key.MasterID, out row) ? row.Value : 0));
                    parents.Push(new KeyValuePair<long, double>(child.Key.IterationID, quantity));
                }
            }
            return rows;
        }

        static List<BOMDifference> CompareChildren(VaultStore store, List<PropertyDefinition> definitions,
            Dictionary<long, KeyValuePair<ItemRevision, double>> bases, Dictionary<long, KeyValuePair<ItemRevision, double>> compares)
        {
            List<BOMDifference> differences = new List<BOMDifference>();
            foreach (KeyValuePair<ItemRevision, double> child in bases.Values)
            {
                KeyValuePair<ItemRevision, double> other;
                if (!compares.TryGetValue(child.Key.MasterID, out other))
                {
                    differences.Add(new BOMStructureDifference { Type = BOMStructureDifference.StructureDifferenceType.ADDED, Item = child.Key.Clone(), Quantity = child.Value });
                    continue;
                }
                BOMDataDifference changed = new BOMDataDifference { Item = child.Key.Clone() };
                foreach (PropertyDefinition definition in definitions)
                {
                    object value = store.GetItemValue(child.Key, definition), otherValue = store.GetItemValue(other.Key, definition);
                    if (!Equals(value, otherValue))
                        changed.GetDifferences()[definition.Id] = new DataDifference(definition.Id, value, otherValue);
                }
                if (changed.GetDifferences().Count > 0 || child.Value != other.Value)
                    differences.Add(changed);
            }
            foreach (KeyValuePair<ItemRevision, double> other in compares.Values.Where(c => !bases.ContainsKey(c.Key.MasterID)))
                differences.Add(new BOMStructureDifference { Type = BOMStructureDifference.StructureDifferenceType.DELETED, Item = other.Key.Clone(), Quantity = other.Value });
            return differences;
        }

        /// <summary>
        /// Restores an item to an earlier iteration: the iteration open for edit takes the earlier
        /// one's values (title, description, unit, category, stored properties) and BOM, unless only
        /// files are restored, links the given file versions (the restored files) in place of its
        /// design files, and is committed; an iteration of another item is the error 1300.
        /// </summary>
        public ItemRevision RestoreItem(Connection connection, long iterationId, long restoreIterationId, long primaryFileId, bool isPrimarySubcomponent,
            List<long> secondaryFileIds, List<long> standardComponentIds, List<long> secondarySubcomponentIds, bool restoreFileOnly)
        {
            VaultStore store = Store(connection);
            ItemRevision pending = Pending(store, iterationId);
            ItemRevision earlier = store.FindIteration(restoreIterationId);
            if (earlier == null || earlier.MasterID != pending.MasterID)
                throw new ServerException(1300, "No iteration " + restoreIterationId + " of item " + pending.ItemNumber);
            if (!restoreFileOnly)
            {
                pending.Title = earlier.Title;
                pending.Description = earlier.Description;
                pending.UnitId = earlier.UnitId;
                pending.Unit = earlier.Unit;
                pending.CategoryId = earlier.CategoryId;
                foreach (Tuple<long, long> key in store.PropertyValues.Keys.Where(k => k.Item1 == iterationId).ToList())
                    store.PropertyValues.Remove(key);
                foreach (KeyValuePair<Tuple<long, long>, object> value in store.PropertyValues.Where(v => v.Key.Item1 == restoreIterationId).ToList())
                    store.PropertyValues[Tuple.Create(iterationId, value.Key.Item2)] = value.Value;
            }
            ItemRevision restored = UpdateAndCommitItems(connection, new List<ItemRevision> { pending })[0];
            if (!restoreFileOnly)
            {
                store.BomLinks.RemoveAll(l => l.ParentItemIterationID == restored.IterationID);
                foreach (ItemIterationDependency link in store.BomLinks.Where(l => l.ParentItemIterationID == restoreIterationId).ToList())
                {
                    ItemIterationDependency copy = link.Clone();
                    copy.Id = store.NewId();
                    copy.ParentItemIterationID = restored.IterationID;
                    store.BomLinks.Add(copy);
                }
            }
            store.ItemFileLinks.RemoveAll(l => l.ItemIterationID == restored.IterationID && l.Type != ItemFileLinkType.TERTIARY);
            if (primaryFileId > 0)
                store.AddItemFileLink(restored.IterationID, primaryFileId, isPrimarySubcomponent ? ItemFileLinkType.PRIMARY_SUBCOMP : ItemFileLinkType.PRIMARY);
            foreach (long id in secondaryFileIds ?? new List<long>())
                store.AddItemFileLink(restored.IterationID, id, ItemFileLinkType.SECONDARY);
            foreach (long id in standardComponentIds ?? new List<long>())
                store.AddItemFileLink(restored.IterationID, id, ItemFileLinkType.STANDARD_COMPONENT);
            foreach (long id in secondarySubcomponentIds ?? new List<long>())
                store.AddItemFileLink(restored.IterationID, id, ItemFileLinkType.SECONDARY_SUBCOMP);
            return restored;
        }

        /// <summary>
        /// The files an item's package takes: those linked to the iteration and to every item of its
        /// BOM (at the type and date), each once: design files (primary, sub-component, standard
        /// component) as Primary, secondary files and attachments as Secondary, visualization files
        /// only with includeVisualizationFolder. The stand-in keeps no project files.
        /// </summary>
        public List<ItemPackAndGoInfo> GetItemPackAndGoInfo(Connection connection, long iterationId, BOMLinkAndRevisions.BOMType bomType,
            DateTime date, bool includeVisualizationFolder)
        {
            VaultStore store = Store(connection);
            List<ItemPackAndGoInfo> files = new List<ItemPackAndGoInfo>();
            HashSet<long> taken = new HashSet<long>();
            foreach (ItemRevision rev in GetAllBOMLinksAndRevisionsByDate(connection, iterationId, date, bomType,
                BOMLinkAndRevisions.BOMViewEditOptions.BypassEdits).GetItemRevisions())
                foreach (ItemFileLink link in store.ItemFileLinks.Where(l => l.ItemIterationID == rev.IterationID))
                {
                    if (link.Type == ItemFileLinkType.DESIGN_VISUALIZATION && !includeVisualizationFolder || !taken.Add(link.FileIterationID))
                        continue;
                    bool design = link.Type == ItemFileLinkType.PRIMARY || link.Type == ItemFileLinkType.PRIMARY_SUBCOMP
                        || link.Type == ItemFileLinkType.STANDARD_COMPONENT;
                    files.Add(new ItemPackAndGoInfo
                    {
                        FileIterationId = link.FileIterationID,
                        Type = design ? ItemPackAndGoInfoAssociationType.Primary : ItemPackAndGoInfoAssociationType.Secondary
                    });
                }
            return files;
        }

        public List<ItemRevision> UpdateItemPropertyDefinitions(Connection connection, List<long> masterIds, long[] added, long[] removed, object options)
        {
            throw NoEngine("Add or remove item properties");
        }

        /// <summary>The values of the reference designator properties: the stand-in keeps no reference designators, so none.</summary>
        public List<PropertyItem> GetItemRefDesProperties(Connection connection, List<long> refDesIds, List<long> propertyDefinitionIds)
        {
            Store(connection);
            return new List<PropertyItem>();
        }

        /// <summary>The property constraints the items fail: the stand-in keeps no constraints, so none.</summary>
        public List<ConstraintFailure> GetPropConstraintFailuresByMasterIds(Connection connection, List<long> masterIds)
        {
            Store(connection);
            return new List<ConstraintFailure>();
        }

        /// <summary>The properties a file's content source maps onto items: the stand-in has no content sources, so none.</summary>
        public List<ContentSourcePropertyDefinition> GetContentSourcePropertyDefinitionsByMasterId(Connection connection, File file, bool includeAll)
        {
            Store(connection);
            return new List<ContentSourcePropertyDefinition>();
        }

        public List<ContentSourcePropertyDefinition> GetRefDesContentSourcePropertyDefinitionsByMasterId(Connection connection, File file, bool includeAll)
        {
            Store(connection);
            return new List<ContentSourcePropertyDefinition>();
        }
    }
}
