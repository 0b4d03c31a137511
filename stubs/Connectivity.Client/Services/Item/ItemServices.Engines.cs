// Part of the client stand-in for the item service (Connectivity.Services.Item.ItemServices): the
// calls of the server's engines (BOM compare, restore, pack and go; promote and update from files are in
// ItemServices.Promote.cs). Restore and pack and go work on the in-memory vault; the others not done yet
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
            throw NoEngine("BOM compare");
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
