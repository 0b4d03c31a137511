/*
 * Client-side wrapper over ItemServices with one shared instance, a cache of item revisions keyed
 * by IterationID, and the BOM occurrences last loaded, keyed by occurrence Id. Most methods call
 * the server on the current connection and then put the revisions it returns into the cache,
 * usually replacing older copies. Deletes, commits and purges drop the cache entries they make
 * stale. GetItemRevisionByIterationID and the cache-only form of IsLatestVersion answer from the
 * cache, so how fresh they are depends on those updates. Occurrences are filled by
 * AddOccurrencesForGivenRoot and read back by GetOcurrence and GetDetailId until ClearOccurrences
 * or Clear empties them.
 */
using System;
using System.Collections.Generic;

using Connectivity.Application.VaultBase;
using Connectivity.Explorer.Framework;
using Connectivity.Services.Item;
using Connectivity.Request.Foundation.Currency;

namespace Connectivity.Explorer.Item
{
    /// <summary>
    /// The item add-in's data manager: the client-side face of the item service. It keeps the item
    /// revisions it has read (by iteration id) and the BOM occurrences of the last compare, and
    /// passes every change on to the server. The last one made is the shared Instance; the views
    /// and commands reach it there.
    /// </summary>
    public class ItemDataMgr : IExplorerDataModel
    {
        /// <summary>
        /// Set by each constructor call and by the Instance setter; Instance creates one on a read
        /// when it is null.
        /// </summary>
        private static ItemDataMgr s_instance;

        private Dictionary<long, ItemRevision> m_itemRevisionCache = new Dictionary<long, ItemRevision>();
        private Dictionary<long, BOMOccurrence> m_occurrences = new Dictionary<long, BOMOccurrence>();
        private ItemPropertyMgr m_propertyManager;

        public ItemDataMgr()
        {
            s_instance = this;
        }

        /// <summary>
        /// The shared data manager; one is made when none exists. Setting null drops it, so the next
        /// reader starts with an empty cache.
        /// </summary>
        public static ItemDataMgr Instance
        {
            get
            {
                if (s_instance == null)
                {
                    // The new instance already registers itself in its constructor; this
                    // assignment stores the same object.
                    s_instance = new ItemDataMgr();
                }
                return s_instance;
            }
            set { s_instance = value; }
        }

        public static bool InstanceExists
        {
            get { return s_instance != null; }
        }

        public ItemPropertyMgr PropertyManager
        {
            get
            {
                // Made on first use. Clear only clears it if it already exists.
                if (m_propertyManager == null)
                {
                    m_propertyManager = new ItemPropertyMgr();
                }
                return m_propertyManager;
            }
        }

        /// <summary>True while an item is open for edit in the edit form.</summary>
        public bool IsCurrentlyEditing { get; set; }

        /// <summary>Whether the vault has reference designator properties for BOM rows.</summary>
        public bool RefDesAvailable
        {
            // Asks the property manager on every read; nothing is stored here.
            get { return GetAllItemRefDesPropertyDefinitions().Count > 0; }
        }

        private Autodesk.DataManagement.Client.Framework.Vault.Currency.Connections.Connection Connection
        {
            // Read anew on every call, so each request uses whatever connection ConnectionManager
            // holds at that moment.
            get { return ConnectionManager.Instance.Connection; }
        }

        public void Clear()
        {
            // Empties both caches and the property manager's data but keeps this object as the
            // shared Instance.
            m_itemRevisionCache.Clear();
            m_occurrences.Clear();
            if (m_propertyManager != null)
            {
                m_propertyManager.Clear();
            }
        }

        #region Cache

        public void AddItemRevisionToCache(ItemRevision itemRevision)
        {
            // Null results are never cached, so a missing iteration is asked for again next time.
            // A non-null revision always overwrites the cached copy.
            if (itemRevision != null)
            {
                m_itemRevisionCache[itemRevision.IterationID] = itemRevision;
            }
        }

        /// <summary>Adds the revisions; with replace, the cached copies of the same iterations are replaced.</summary>
        public void AddItemRevisionsToCache(List<ItemRevision> itemRevisions, bool replace)
        {
            if (itemRevisions == null)
            {
                return;
            }
            foreach (ItemRevision itemRevision in itemRevisions)
            {
                // Without replace, an iteration that is already cached keeps its old copy. With
                // iteration 10 cached and [10, 11] added, only 11 is stored.
                if (replace || !m_itemRevisionCache.ContainsKey(itemRevision.IterationID))
                {
                    m_itemRevisionCache[itemRevision.IterationID] = itemRevision;
                }
            }
        }

        /// <summary>The revision of that iteration, from the cache or else the server.</summary>
        public ItemRevision GetItemRevisionByIterationID(long iterationId)
        {
            ItemRevision itemRevision;
            // A cache hit skips the server, so the copy may be older than the server's;
            // SyncToServerTip or a method that replaces cached copies refreshes it.
            if (!m_itemRevisionCache.TryGetValue(iterationId, out itemRevision))
            {
                itemRevision = ItemServices.Instance.GetItemRevisionByItemIterationId(Connection, iterationId);
                AddItemRevisionToCache(itemRevision);
            }
            return itemRevision;
        }

        /// <summary>The latest revision of the item with that number, or null (the server's error 1300: no such item).</summary>
        public ItemRevision GetItemRevision(string itemNumber)
        {
            ItemRevision itemRevision;
            try
            {
                itemRevision = ItemServices.Instance.GetLatestItemRevisionByItemNumber(Connection, itemNumber);
            }
            catch (Exception ex)
            {
                // Only error 1300 turns into null, and then nothing is cached. Any other error is
                // rethrown with throw, which keeps its stack trace.
                if (Autodesk.DataManagement.Client.Framework.Library.ExceptionParser.GetErrorCode(ex) != "1300")
                    throw;
                return null;
            }
            AddItemRevisionToCache(itemRevision);
            return itemRevision;
        }

        #endregion

        #region Revisions and history

        public ItemRevision GetTipItemRevisionByMasterID(long masterId)
        {
            ItemRevision tip = ItemServices.Instance.GetTipItemRevision(Connection, masterId);
            AddItemRevisionToCache(tip);
            return tip;
        }

        public ItemRevision GetLatestRev(ItemRevision itemRevision)
        {
            return GetTipItemRevisionByMasterID(itemRevision.MasterID);
        }

        public bool IsLatestVersion(ItemRevision itemRevision)
        {
            return IsLatestVersion(itemRevision, false);
        }

        /// <summary>
        /// Whether the revision is the item's latest iteration; with checkServer the server's tip is
        /// asked, else a revision is latest unless the cache holds a newer iteration of the item.
        /// </summary>
        public bool IsLatestVersion(ItemRevision itemRevision, bool checkServer)
        {
            if (checkServer)
            {
                // The server path also caches the tip through GetTipItemRevisionByMasterID.
                return GetTipItemRevisionByMasterID(itemRevision.MasterID).IterationID == itemRevision.IterationID;
            }
            // Relies on IterationID order. With iterations 10 and 12 of master 5 cached, 10 is not
            // latest and 12 is. A newer iteration the cache never saw goes unnoticed.
            foreach (ItemRevision cached in m_itemRevisionCache.Values)
            {
                if (cached.MasterID == itemRevision.MasterID && cached.IterationID > itemRevision.IterationID)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>The server's latest iteration of the item, which replaces the old one in the cache.</summary>
        public ItemRevision SyncToServerTip(ItemRevision itemRevision)
        {
            // The old iteration is dropped first. If the tip has the same IterationID, it is
            // stored again under that key.
            m_itemRevisionCache.Remove(itemRevision.IterationID);
            return GetTipItemRevisionByMasterID(itemRevision.MasterID);
        }

        public List<ItemRevision> GetItemRevisionHistory(ItemRevision itemRevision)
        {
            List<ItemRevision> history = ItemServices.Instance.GetItemRevisionHistory(Connection, itemRevision);
            // The history replaces cached copies, so every iteration it returns is refreshed.
            AddItemRevisionsToCache(history, true);
            return history;
        }

        public EffectiveRevisionCollection GetReleasedRevisionsByItemMasterId(long masterId)
        {
            return ItemServices.Instance.GetReleasedRevisionsByItemMasterId(Connection, masterId);
        }

        #endregion

        #region Create, edit, commit, delete

        /// <summary>A new (uncommitted) item of the category; UpdateItem commits it.</summary>
        public ItemRevision CreateItemRevision(long categoryId)
        {
            // The uncommitted revision is cached like any other; DeleteItemIteration removes it if
            // it is never committed.
            ItemRevision itemRevision = ItemServices.Instance.AddItemRevision(Connection, categoryId);
            AddItemRevisionToCache(itemRevision);
            return itemRevision;
        }

        /// <summary>An editable iteration of the revision (the server reserves the item).</summary>
        public ItemRevision EditItemRevision(ItemRevision itemRevision)
        {
            ItemRevision editable = ItemServices.Instance.EditItemRevision(Connection, itemRevision);
            AddItemRevisionToCache(editable);
            return editable;
        }

        public List<ItemRevision> EditItemRevisions(List<ItemRevision> itemRevisions)
        {
            List<ItemRevision> editable = ItemServices.Instance.EditItemRevisions(Connection, itemRevisions);
            AddItemRevisionsToCache(editable, true);
            return editable;
        }

        /// <summary>Commits the edited (or new) revision with its values.</summary>
        public void UpdateItem(ItemRevisionExplorerObject itemRevision)
        {
            UpdateItems(new List<ItemRevision> { itemRevision.ItemRevision });
        }

        public List<ItemRevision> UpdateItems(List<ItemRevision> itemRevisions)
        {
            // The server call comes first, so if it throws, the cache and the property manager are
            // left as they were. The edited iterations and their property data are dropped before
            // the committed ones are added, so a committed revision that keeps its IterationID
            // stays cached.
            List<ItemRevision> committed = ItemServices.Instance.UpdateAndCommitItems(Connection, itemRevisions);
            foreach (ItemRevision itemRevision in itemRevisions)
            {
                m_itemRevisionCache.Remove(itemRevision.IterationID);
                PropertyManager.Remove(itemRevision);
            }
            AddItemRevisionsToCache(committed, true);
            return committed;
        }

        /// <summary>Drops an uncommitted iteration (a cancelled edit or a new item not saved).</summary>
        public void DeleteItemIteration(ItemRevision itemRevision)
        {
            DeleteItemIterations(new List<ItemRevision> { itemRevision });
        }

        public void DeleteItemIterations(List<ItemRevision> itemRevisions)
        {
            // Cache entries are removed only after the server call returns.
            ItemServices.Instance.DeleteUncommittedItemIterations(Connection, itemRevisions);
            foreach (ItemRevision itemRevision in itemRevisions)
            {
                m_itemRevisionCache.Remove(itemRevision.IterationID);
            }
        }

        /// <summary>Deletes the items of the revisions when nothing restricts it (see GetDeleteItemRestrictionsByIds).</summary>
        public void DeleteItems(List<ItemRevision> itemRevisions)
        {
            // The last argument is false here and true in DeleteItemsUnconditional. Both methods
            // then drop the whole items from the cache.
            ItemServices.Instance.DeleteItems(Connection, ItemRevision.ToIterationIdArray(itemRevisions), false);
            RemoveMasters(itemRevisions);
        }

        /// <summary>Deletes the items of the revisions whatever restricts it.</summary>
        public void DeleteItemsUnconditional(List<ItemRevision> itemRevisions)
        {
            ItemServices.Instance.DeleteItems(Connection, ItemRevision.ToIterationIdArray(itemRevisions), true);
            RemoveMasters(itemRevisions);
        }

        private void RemoveMasters(List<ItemRevision> itemRevisions)
        {
            List<long> masterIds = new List<long>();
            foreach (ItemRevision itemRevision in itemRevisions)
            {
                masterIds.Add(itemRevision.MasterID);
            }
            // Loops over a copy because entries are removed during the loop. Every cached
            // iteration of an affected master is removed, not just the iterations passed in.
            foreach (ItemRevision cached in new List<ItemRevision>(m_itemRevisionCache.Values))
            {
                if (masterIds.Contains(cached.MasterID))
                {
                    m_itemRevisionCache.Remove(cached.IterationID);
                }
            }
        }

        public List<ProductRestriction> GetDeleteItemRestrictionsByIds(List<long> iterationIds)
        {
            return ItemServices.Instance.GetDeleteItemRestrictionsByIds(Connection, iterationIds);
        }

        /// <summary>Purges old versions of the items; says per item how many versions went.</summary>
        public List<ItemDelStatus> DeleteItemVersionsByMasterItemIds(PurgeType purgeType, List<long> masterIds)
        {
            // The whole cache is emptied before the purge, because purged versions of these items
            // may be cached under any iteration id. Other items are read again on demand.
            m_itemRevisionCache.Clear();
            return ItemServices.Instance.DeleteItemVersionsByMasterItemIds(Connection, purgeType, masterIds);
        }

        #endregion

        #region Lifecycle and effectivity

        public List<LifeCycleDefinition> GetLifeCycleDefinitions()
        {
            return ItemServices.Instance.GetLifeCycleDefinitions(Connection);
        }

        public LifeCycleDefinition GetLifeCycleDefinition(long lifecycleId)
        {
            // Fetches all definitions from the server on each call and returns the first with that
            // Id, or null.
            foreach (LifeCycleDefinition definition in GetLifeCycleDefinitions())
            {
                if (definition.Id == lifecycleId)
                {
                    return definition;
                }
            }
            return null;
        }

        public List<ItemRevision> SetItemLifeCycleStates(List<long> iterationIds, long lifecycleId, bool applyToChildren, bool skipRevBump,
            out List<ProductRestriction> unselectedRestrictions, out List<ProductRestriction> unitRestrictions,
            out List<ProductRestriction> otherDependencyRestrictions, out List<ItemRevision> otherDependencyItemRevisions)
        {
            // Passes null for both effectivity dates; SetItemLifeCycleStatesAndEffectivity makes
            // the same call with dates.
            List<ItemRevision> changed = ItemServices.Instance.UpdateItemLifeCycleStates(Connection, iterationIds, lifecycleId, applyToChildren, skipRevBump,
                null, null, out unselectedRestrictions, out unitRestrictions, out otherDependencyRestrictions, out otherDependencyItemRevisions);
            AddItemRevisionsToCache(changed, true);
            return changed;
        }

        public List<ItemRevision> SetItemLifeCycleStatesAndEffectivity(List<long> iterationIds, long lifecycleId, bool applyToChildren, bool skipRevBump,
            DateTime effectivityStart, DateTime effectivityEnd,
            out List<ProductRestriction> unselectedRestrictions, out List<ProductRestriction> unitRestrictions,
            out List<ProductRestriction> otherDependencyRestrictions, out List<ItemRevision> otherDependencyItemRevisions)
        {
            List<ItemRevision> changed = ItemServices.Instance.UpdateItemLifeCycleStates(Connection, iterationIds, lifecycleId, applyToChildren, skipRevBump,
                effectivityStart, effectivityEnd, out unselectedRestrictions, out unitRestrictions, out otherDependencyRestrictions, out otherDependencyItemRevisions);
            AddItemRevisionsToCache(changed, true);
            return changed;
        }

        public List<ItemRevision> UpdateItemEffectivities(List<long> iterationIds, List<DateTime> starts, List<DateTime> ends, bool commit)
        {
            // The changed revisions replace their cached copies.
            List<ItemRevision> changed = ItemServices.Instance.UpdateItemEffectivities(Connection, iterationIds, starts, ends, commit);
            AddItemRevisionsToCache(changed, true);
            return changed;
        }

        #endregion

        #region BOM

        public BOMLinkAndRevisions GetAllBOMLinksAndRevisionsByDate(ItemRevision itemRevision, DateTime date, BOMLinkAndRevisions.BOMType bomType,
            BOMLinkAndRevisions.BOMViewEditOptions options, bool replaceInCache, bool includeRoot)
        {
            BOMLinkAndRevisions links = ItemServices.Instance.GetAllBOMLinksAndRevisionsByDate(Connection, itemRevision.IterationID, date, bomType, options);
            // The BOM's revisions are cached under replaceInCache. The root, when includeRoot is
            // set, always overwrites its cached copy.
            AddItemRevisionsToCache(links.GetItemRevisions(), replaceInCache);
            if (includeRoot)
            {
                AddItemRevisionToCache(itemRevision);
            }
            return links;
        }

        public void ClearOccurrences()
        {
            m_occurrences.Clear();
        }

        public void AddOccurrencesForGivenRoot(ItemRevision root, List<BOMOccurrence> occurrences)
        {
            foreach (BOMOccurrence occurrence in occurrences)
            {
                // Keyed by occurrence Id, so loading the same occurrence again replaces it.
                // Earlier entries stay until ClearOccurrences or Clear.
                m_occurrences[occurrence.Id] = occurrence;
            }
        }

        public BOMOccurrence GetOcurrence(long occurrenceId)
        {
            BOMOccurrence occurrence;
            // An unknown id gives null.
            return m_occurrences.TryGetValue(occurrenceId, out occurrence) ? occurrence : null;
        }

        /// <summary>The detail id of an item at an occurrence path under a root, from the last compare's occurrences.</summary>
        public string GetDetailId(long masterId, long rootIterationId, List<long> occurrencePath)
        {
            // The path is matched as the ids joined with "/", so [3, 7, 9] becomes "3/7/9". A null
            // path matches any occurrence of the master. The first match the loop meets wins, and
            // null means no match.
            string path = occurrencePath == null ? null : string.Join("/", occurrencePath);
            foreach (BOMOccurrence occurrence in m_occurrences.Values)
            {
                if (occurrence.MasterId == masterId && (path == null || occurrence.Path == path))
                {
                    return occurrence.DetailId;
                }
            }
            return null;
        }

        #endregion

        #region Properties, units, duplicates, promote

        public List<PropertyDefinition> GetAllItemPropertyDefinitions()
        {
            // Asks for the ITEM entity's definitions through the request executor and copies the
            // result's values into a new list.
            Connectivity.Request.Foundation.Requests.GetPropertyDefinitions request =
                new Connectivity.Request.Foundation.Requests.GetPropertyDefinitions(Connection, "ITEM");
            Connectivity.Common.RequestRuntimeManager.Instance.RequestExecutor.Execute(request);
            return new List<PropertyDefinition>(request.Result.Values);
        }

        public List<PropertyDefinition> GetAllItemRefDesPropertyDefinitions()
        {
            return PropertyManager.GetAllItemRefDesPropertyDefinitions();
        }

        public List<UnitOfMeasure> GetUnitsOfMeasure()
        {
            return ItemServices.Instance.GetAllUnitsOfMeasure(Connection);
        }

        public UnitOfMeasure GetUnitOfMeasure(long unitId)
        {
            return ItemServices.Instance.GetUnitOfMeasure(Connection, unitId);
        }

        public List<DuplicateSet> GetDuplicatesForItems(List<long> iterationIds)
        {
            return ItemServices.Instance.GetDuplicatesForItems(Connection, iterationIds);
        }

        public List<ItemRevision> ReassignComponentToItem(List<long> fromIterationIds, List<long> toIterationIds)
        {
            // The reassigned revisions replace their cached copies.
            List<ItemRevision> assigned = ItemServices.Instance.ReassignComponentToItem(Connection, fromIterationIds, toIterationIds);
            AddItemRevisionsToCache(assigned, true);
            return assigned;
        }

        public ItemsAndFiles UpdateItemsFromFiles(DateTime transactionLockDate)
        {
            // The revisions in the result replace their cached copies.
            ItemsAndFiles updated = ItemServices.Instance.UpdateItemsFromFiles(Connection, transactionLockDate);
            AddItemRevisionsToCache(updated.GetItemRevisions(), true);
            return updated;
        }

        public ItemsAndFiles PromoteFileIterations(DateTime transactionLockDate)
        {
            // Unlike UpdateItemsFromFiles, this leaves the cache untouched.
            return ItemServices.Instance.PromoteFileIterations(Connection, transactionLockDate);
        }

        #endregion
    }
}
