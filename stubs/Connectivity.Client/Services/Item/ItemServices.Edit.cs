// Part of the client stand-in for the item service (Connectivity.Services.Item.ItemServices): item
// history and search, and the edit cycle (open for edit, change, commit or drop, delete, purge),
// worked on the in-memory vault. An edit opens a pending iteration; a commit makes it the new tip.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Connections;
using Connectivity.Client;
using Connectivity.Explorer.Framework;
using Connectivity.Request.Foundation.Currency;
using Connectivity.Services.LifeCyclesAndRevisions;

namespace Connectivity.Services.Item
{
    public partial class ItemServices
    {
        /// <summary>How many items one search page holds.</summary>
        public const int SearchPageSize = 200;

        #region history

        /// <summary>Every committed iteration of the revision's item, the newest first.</summary>
        public List<ItemRevision> GetItemRevisionHistory(Connection connection, ItemRevision itemRevision)
        {
            return Copies(Store(connection).ItemIterations.Where(i => i.MasterID == itemRevision.MasterID).Reverse());
        }

        /// <summary>The last iteration of each revision of an item, oldest revision first.</summary>
        static List<ItemRevision> RevisionTips(VaultStore store, long masterId)
        {
            return store.ItemIterations.Where(i => i.MasterID == masterId)
                .GroupBy(i => i.RevisionID).Select(g => g.Last()).ToList();
        }

        /// <summary>The released revisions of an item with the dates they became effective.</summary>
        public EffectiveRevisionCollection GetReleasedRevisionsByItemMasterId(Connection connection, long masterId)
        {
            VaultStore store = Store(connection);
            List<ItemRevision> released = RevisionTips(store, masterId).Where(r => r.LifecycleID == VaultStore.ReleasedStateId).ToList();
            ItemRevision tip = store.TipOf(masterId);
            return new EffectiveRevisionCollection
            {
                EffectiveRevisions = released.Select(r => new BOMEffectiveRevision
                {
                    ItemIterationId = r.IterationID,
                    RevisionDisplay = r.Revision,
                    EffectiveDate = r.EffectStartDate
                }).ToList(),
                CurrentRevisionEffective = tip != null && tip.LifecycleID == VaultStore.ReleasedStateId
            };
        }

        /// <summary>The earlier revisions an item can be restored to (the last iteration of each).</summary>
        public List<ItemRevision> GetRestorableItemRevisions(Connection connection, long masterId)
        {
            VaultStore store = Store(connection);
            ItemRevision tip = store.TipOf(masterId);
            return Copies(RevisionTips(store, masterId).Where(r => tip == null || r.RevisionID != tip.RevisionID));
        }

        /// <summary>The items whose iterations link the file version.</summary>
        public List<ItemRevision> GetItemRevisionsByFileId(Connection connection, long fileVersionId)
        {
            VaultStore store = Store(connection);
            return Copies(store.ItemFileLinks.Where(l => l.FileIterationID == fileVersionId)
                .Select(l => store.FindIteration(l.ItemIterationID)).Where(r => r != null).Distinct());
        }

        /// <summary>Where each iteration stands against its effectivity dates on a date.</summary>
        public List<ItemsAndEffectivity> GetItemEffectivityByItemIdsAndDate(Connection connection, long[] iterationIds, DateTime date)
        {
            VaultStore store = Store(connection);
            List<ItemsAndEffectivity> result = new List<ItemsAndEffectivity>();
            foreach (long id in iterationIds)
            {
                ItemRevision rev = store.FindIteration(id);
                if (rev == null)
                    continue;
                LifeCycleControlledEffectivity eff;
                if (rev.LifecycleID != VaultStore.ReleasedStateId)
                    eff = LifeCycleControlledEffectivity.LC_CONTROLLED_EFFECTIVITY_INACTIVE;
                else if (rev.EffectStartDate > date)
                    eff = LifeCycleControlledEffectivity.LC_CONTROLLED_EFFECTIVITY_PENDING;
                else if (rev.EffectEndDate != DateTime.MinValue && rev.EffectEndDate < date)
                    eff = LifeCycleControlledEffectivity.LC_CONTROLLED_EFFECTIVITY_EXPIRED;
                else if (!rev.IsTip && store.TipOf(rev.MasterID).LifecycleID == VaultStore.ReleasedStateId)
                    eff = LifeCycleControlledEffectivity.LC_CONTROLLED_EFFECTIVITY_SUPERSEDED;
                else
                    eff = LifeCycleControlledEffectivity.LC_CONTROLLED_EFFECTIVITY_CURRENT;
                result.Add(new ItemsAndEffectivity { ItemIterationID = id, Effectivity = eff });
            }
            return result;
        }

        /// <summary>For each iteration, the other items with the same title (case-insensitive), if any.</summary>
        public List<DuplicateSet> GetDuplicatesForItems(Connection connection, List<long> iterationIds)
        {
            VaultStore store = Store(connection);
            List<DuplicateSet> sets = new List<DuplicateSet>();
            foreach (long id in iterationIds)
            {
                ItemRevision rev = store.FindIteration(id);
                if (rev == null || string.IsNullOrEmpty(rev.Title))
                    continue;
                List<ItemRevision> same = store.TipIterations()
                    .Where(t => t.MasterID != rev.MasterID && string.Equals(t.Title, rev.Title, StringComparison.OrdinalIgnoreCase)).ToList();
                if (same.Count > 0)
                    sets.Add(new DuplicateSet { MainItemIteration = rev.Clone(), DuplicateItems = Copies(same) });
            }
            return sets;
        }

        #endregion

        #region search

        /// <summary>
        /// Items any of whose values holds the keyword (all items for an empty one), sorted and
        /// paged; the bookmark is where the page starts.
        /// </summary>
        public List<ItemRevision> GetSearchItems(Connection connection, string keyword, List<PropertySort> sorts, bool latestOnly,
            string bookmark, out string resultBookmark, out int totalRowCount, out IndexingStatus indexingStatus, out int numRestrictedObjects)
        {
            VaultStore store = Store(connection);
            numRestrictedObjects = 0;
            List<PropertyDefinition> defs = store.GetPropertyDefinitions("ITEM").ToList();
            IEnumerable<ItemRevision> found = SearchScope(store, latestOnly).Where(r => string.IsNullOrEmpty(keyword)
                || defs.Any(d => Contains(store.GetItemValue(r, d), keyword)));
            return Page(store, found, sorts, bookmark, out resultBookmark, out totalRowCount, out indexingStatus);
        }

        /// <summary>
        /// Items that meet every condition (a condition on property 0 looks at every property),
        /// sorted and paged; the bookmark is where the page starts.
        /// </summary>
        public List<ItemRevision> GetItemRevisionsByPropertySearchConditions(Connection connection, List<SearchCondition> conditions,
            List<PropertySort> sorts, bool latestOnly, string bookmark, out string resultBookmark, out int totalRowCount,
            out IndexingStatus indexingStatus)
        {
            VaultStore store = Store(connection);
            List<PropertyDefinition> defs = store.GetPropertyDefinitions("ITEM").ToList();
            IEnumerable<ItemRevision> found = SearchScope(store, latestOnly).Where(r => conditions.All(c =>
                c.PropertyDefinitionID == 0
                    ? string.IsNullOrEmpty(c.SearchText) || defs.Any(d => Meets(store.GetItemValue(r, d), c))
                    : Meets(store.GetItemValue(r, defs.FirstOrDefault(d => d.Id == c.PropertyDefinitionID)), c)));
            return Page(store, found, sorts, bookmark, out resultBookmark, out totalRowCount, out indexingStatus);
        }

        static IEnumerable<ItemRevision> SearchScope(VaultStore store, bool latestOnly)
        {
            return latestOnly ? store.TipIterations()
                : store.ItemIterations.GroupBy(i => i.RevisionID).Select(g => g.Last());
        }

        static bool Contains(object value, string text)
        {
            return value != null && Convert.ToString(value, CultureInfo.CurrentCulture).IndexOf(text, StringComparison.CurrentCultureIgnoreCase) >= 0;
        }

        /// <summary>Whether a value meets a condition (its operator numbered as Request.Foundation.Currency.SearchType).</summary>
        static bool Meets(object value, SearchCondition condition)
        {
            string text = value == null ? string.Empty : Convert.ToString(value, CultureInfo.CurrentCulture);
            string wanted = condition.SearchText ?? string.Empty;
            switch ((Connectivity.Request.Foundation.Currency.SearchType)condition.SearchOperator)
            {
                case Connectivity.Request.Foundation.Currency.SearchType.Contains:
                    return text.IndexOf(wanted, StringComparison.CurrentCultureIgnoreCase) >= 0;
                case Connectivity.Request.Foundation.Currency.SearchType.DoesNotContain:
                    return text.IndexOf(wanted, StringComparison.CurrentCultureIgnoreCase) < 0;
                case Connectivity.Request.Foundation.Currency.SearchType.IsExactly:
                    return string.Equals(text, wanted, StringComparison.CurrentCultureIgnoreCase);
                case Connectivity.Request.Foundation.Currency.SearchType.IsEmpty:
                    return text.Length == 0;
                case Connectivity.Request.Foundation.Currency.SearchType.IsNotEmpty:
                    return text.Length > 0;
                case Connectivity.Request.Foundation.Currency.SearchType.GreaterThan:
                    return Compare(value, wanted) > 0;
                case Connectivity.Request.Foundation.Currency.SearchType.LessThan:
                    return Compare(value, wanted) < 0;
                default:
                    return wanted.Length == 0 || text.IndexOf(wanted, StringComparison.CurrentCultureIgnoreCase) >= 0;
            }
        }

        static int Compare(object value, string wanted)
        {
            double a, b;
            DateTime da, db;
            if (value is DateTime && DateTime.TryParse(wanted, out db))
                return ((DateTime)value).CompareTo(db);
            if (value != null && double.TryParse(Convert.ToString(value, CultureInfo.CurrentCulture), out a) && double.TryParse(wanted, out b))
                return a.CompareTo(b);
            if (value != null && DateTime.TryParse(Convert.ToString(value, CultureInfo.CurrentCulture), out da) && DateTime.TryParse(wanted, out db))
                return da.CompareTo(db);
            return string.Compare(Convert.ToString(value, CultureInfo.CurrentCulture), wanted, StringComparison.CurrentCultureIgnoreCase);
        }

        static List<ItemRevision> Page(VaultStore store, IEnumerable<ItemRevision> found, List<PropertySort> sorts, string bookmark,
            out string resultBookmark, out int totalRowCount, out IndexingStatus indexingStatus)
        {
            List<ItemRevision> all = found.ToList();
            List<PropertyDefinition> defs = store.GetPropertyDefinitions("ITEM").ToList();
            if (sorts != null && sorts.Count > 0)
            {
                IOrderedEnumerable<ItemRevision> ordered = null;
                foreach (PropertySort sort in sorts)
                {
                    PropertyDefinition def = defs.FirstOrDefault(d => d.SystemName == sort.PropertyKey || d.DisplayName == sort.PropertyKey);
                    if (def == null)
                        continue;
                    Func<ItemRevision, string> key = r => Convert.ToString(store.GetItemValue(r, def), CultureInfo.InvariantCulture) ?? string.Empty;
                    ordered = ordered == null
                        ? (sort.Ascending ? all.OrderBy(key) : all.OrderByDescending(key))
                        : (sort.Ascending ? ordered.ThenBy(key) : ordered.ThenByDescending(key));
                }
                if (ordered != null)
                    all = ordered.ToList();
            }
            int start;
            if (!int.TryParse(bookmark, out start) || start < 0)
                start = 0;
            totalRowCount = all.Count;
            indexingStatus = IndexingStatus.None;
            int end = Math.Min(all.Count, start + SearchPageSize);
            resultBookmark = end < all.Count ? end.ToString(CultureInfo.InvariantCulture) : string.Empty;
            return Copies(all.Skip(start).Take(end - start));
        }

        #endregion

        #region edit cycle

        ItemRevision Pending(VaultStore store, long iterationId)
        {
            ItemRevision pending;
            if (!store.PendingIterations.TryGetValue(iterationId, out pending))
                throw new ServerException(1303, "Item iteration " + iterationId + " is not open for edit.");
            return pending;
        }

        /// <summary>A new item (not yet committed) of the category, numbered by the default item numbering scheme.</summary>
        public ItemRevision AddItemRevision(Connection connection, long categoryId)
        {
            VaultStore store = Store(connection);
            StoredNumberingScheme scheme = store.NumberingSchemes.FirstOrDefault(s => s.IsDefault && s.Category == Connectivity.Request.Foundation.Currency.Context.SchemeCategory.Item);
            string number = scheme == null ? null : scheme.Generate(new Connectivity.Request.Foundation.Currency.Context.NumberRequest()).Number;
            ItemRevision rev = new ItemRevision
            {
                IterationID = store.NewId(),
                MasterID = store.NewId(),
                RevisionID = store.NewId(),
                ItemNumber = number,
                Revision = store.RevisionSchemes[0].Labels[0],
                Title = string.Empty,
                Description = string.Empty,
                UnitId = store.Units[0].Id,
                Unit = store.Units[0].UnitName,
                CategoryId = (int)categoryId,
                LifecycleID = VaultStore.WorkInProgressStateId,
                Status = ItemRevision.RevisionStatus.New,
                CreateDate = DateTime.Now,
                LastModDate = DateTime.Now,
                LastModUserId = connection.UserID,
                LastModUserName = connection.UserName,
                VersionNumber = 1
            };
            store.PendingIterations[rev.IterationID] = rev;
            store.PendingOwners[rev.IterationID] = connection.UserID;
            return rev.Clone();
        }

        /// <summary>
        /// Opens the tip of the item for edit: a pending iteration with the tip's values, BOM rows and
        /// file links; the item is
        /// locked until the edit is committed or dropped (the error 1312 when someone else has it open).
        /// </summary>
        public ItemRevision EditItemRevision(Connection connection, ItemRevision itemRevision)
        {
            VaultStore store = Store(connection);
            ItemRevision tip = store.TipOf(itemRevision.MasterID);
            if (tip == null)
                throw new ServerException(1300, "No item with master id " + itemRevision.MasterID);
            ItemRevision open = store.PendingIterations.Values.FirstOrDefault(p => p.MasterID == tip.MasterID);
            if (open != null)
            {
                if (store.PendingOwners[open.IterationID] != connection.UserID)
                    throw new ServerException(1312, "Item " + tip.ItemNumber + " is being edited by another user.");
                return open.Clone();
            }
            ItemRevision edit = tip.Clone();
            edit.IterationID = store.NewId();
            edit.IsTip = false;
            edit.Status = ItemRevision.RevisionStatus.Changed;
            edit.VersionNumber = tip.VersionNumber + 1;
            foreach (KeyValuePair<Tuple<long, long>, object> value in store.PropertyValues.Where(v => v.Key.Item1 == tip.IterationID).ToList())
                store.PropertyValues[Tuple.Create(edit.IterationID, value.Key.Item2)] = value.Value;
            foreach (ItemIterationDependency link in store.BomLinks.Where(l => l.ParentItemIterationID == tip.IterationID).ToList())
            {
                ItemIterationDependency copy = link.Clone();
                copy.Id = store.NewId();
                copy.ParentItemIterationID = edit.IterationID;
                store.BomLinks.Add(copy);
            }
            foreach (ItemFileLink link in store.ItemFileLinks.Where(l => l.ItemIterationID == tip.IterationID).ToList())
                store.ItemFileLinks.Add(new ItemFileLink { ItemIterationID = edit.IterationID, FileIterationID = link.FileIterationID, Type = link.Type, FileCloaked = link.FileCloaked, Pinned = link.Pinned });
            tip.Locked = true;
            store.PendingIterations[edit.IterationID] = edit;
            store.PendingOwners[edit.IterationID] = connection.UserID;
            return edit.Clone();
        }

        public List<ItemRevision> EditItemRevisions(Connection connection, List<ItemRevision> itemRevisions)
        {
            return itemRevisions.Select(r => EditItemRevision(connection, r)).ToList();
        }

        /// <summary>Opens the tips of the revisions' items for a lifecycle change.</summary>
        public List<ItemRevision> EditItemLifeCycleStates(Connection connection, List<long> revisionIds)
        {
            VaultStore store = Store(connection);
            return revisionIds.Select(id => store.ItemIterations.First(i => i.RevisionID == id))
                .Select(r => EditItemRevision(connection, r)).ToList();
        }

        /// <summary>
        /// Commits pending iterations with the values, BOM rows and file links they carry: each becomes the tip of its item
        /// (a new item is added); the committed iterations are returned.
        /// </summary>
        public List<ItemRevision> UpdateAndCommitItems(Connection connection, List<ItemRevision> itemRevisions)
        {
            VaultStore store = Store(connection);
            List<ItemRevision> committed = new List<ItemRevision>();
            foreach (ItemRevision changed in itemRevisions)
            {
                Pending(store, changed.IterationID);
                if (string.IsNullOrEmpty(changed.ItemNumber))
                    throw new ServerException(1301, "An item needs a number.");
                if (store.ItemIterations.Any(i => i.MasterID != changed.MasterID
                    && string.Equals(i.ItemNumber, changed.ItemNumber, StringComparison.OrdinalIgnoreCase)))
                    throw new ServerException(1302, "Item number " + changed.ItemNumber + " is already used.");
                CommitFileLinkTypes(store, changed);
                ItemRevision tip = store.TipOf(changed.MasterID);
                ItemRevision rev = changed.Clone();
                rev.Status = ItemRevision.RevisionStatus.Commited;
                rev.IsTip = true;
                rev.Locked = false;
                rev.LastModDate = DateTime.Now;
                rev.LastModUserId = connection.UserID;
                rev.LastModUserName = connection.UserName;
                if (tip != null)
                {
                    tip.IsTip = false;
                    tip.Locked = false;
                }
                store.ItemIterations.Add(rev);
                store.PendingIterations.Remove(changed.IterationID);
                store.PendingOwners.Remove(changed.IterationID);
                committed.Add(rev.Clone());
            }
            return committed;
        }

        /// <summary>
        /// The link types changed on the file associations the revision handed out: Deleted drops the
        /// link, a primary the server is to demote (another file became primary) becomes secondary.
        /// </summary>
        static void CommitFileLinkTypes(VaultStore store, ItemRevision changed)
        {
            if (changed.HandedOutFiles == null)
                return;
            foreach (KeyValuePair<FileAssociation, ItemFileLinkType> file in changed.HandedOutFiles.Where(f => f.Key.FileLinkType != f.Value))
            {
                ItemFileLink link = store.ItemFileLinks.FirstOrDefault(l => l.ItemIterationID == changed.IterationID && l.FileIterationID == file.Key.FileIterationID);
                if (link == null)
                    continue;
                ItemFileLinkType type = file.Key.FileLinkType;
                if (type == ItemFileLinkType.Deleted)
                    store.ItemFileLinks.Remove(link);
                else
                    link.Type = type == ItemFileLinkType.PrimaryByServer || type == ItemFileLinkType.TertiaryByServer ? ItemFileLinkType.SECONDARY : type;
            }
            changed.HandedOutFiles = null;
        }

        /// <summary>Drops pending iterations (their items are unlocked; new items vanish).</summary>
        public void DeleteUncommittedItemIterations(Connection connection, List<ItemRevision> itemRevisions)
        {
            VaultStore store = Store(connection);
            foreach (ItemRevision rev in itemRevisions)
            {
                if (!store.PendingIterations.Remove(rev.IterationID))
                    continue;
                store.PendingOwners.Remove(rev.IterationID);
                foreach (Tuple<long, long> key in store.PropertyValues.Keys.Where(k => k.Item1 == rev.IterationID).ToList())
                    store.PropertyValues.Remove(key);
                store.BomLinks.RemoveAll(l => l.ParentItemIterationID == rev.IterationID || l.ChildItemIterationID == rev.IterationID);
                store.ItemFileLinks.RemoveAll(l => l.ItemIterationID == rev.IterationID);
                ItemRevision tip = store.TipOf(rev.MasterID);
                if (tip != null)
                    tip.Locked = false;
            }
        }

        public void DeleteItemIterations(Connection connection, List<ItemRevision> itemRevisions)
        {
            DeleteUncommittedItemIterations(connection, itemRevisions);
        }

        /// <summary>Drops every pending iteration the signed-in user has open.</summary>
        public void DeleteUncommittedItems(Connection connection)
        {
            VaultStore store = Store(connection);
            List<ItemRevision> mine = store.PendingIterations.Values.Where(p => store.PendingOwners[p.IterationID] == connection.UserID).ToList();
            DeleteUncommittedItemIterations(connection, mine);
        }

        /// <summary>Sets property values of iterations (pending or committed), by property definition id.</summary>
        public void UpdateItemProperties(Connection connection, long[] iterationIds, long[] propertyDefinitionIds, object[] values)
        {
            VaultStore store = Store(connection);
            foreach (long id in iterationIds)
                for (int i = 0; i < propertyDefinitionIds.Length; i++)
                    store.PropertyValues[Tuple.Create(id, propertyDefinitionIds[i])] = values[i];
        }

        /// <summary>
        /// Moves pending iterations to a lifecycle state (Released sets the effectivity start, now
        /// or the given date); a transition whose action bumps the revision starts the next revision
        /// unless skipRevBump. An item is released only with its children (through the BOM of
        /// their tips): a child not released and not selected restricts the change
        /// (ChildInPreventingLifecycleState), unless applyToChildren opens it and moves it along
        /// (handed back as another dependency).
        /// </summary>
        public List<ItemRevision> UpdateItemLifeCycleStates(Connection connection, List<long> iterationIds, long lifecycleId,
            bool applyToChildren, bool skipRevBump, DateTime? effectivityStart, DateTime? effectivityEnd,
            out List<ProductRestriction> unselectedRestrictions, out List<ProductRestriction> unitRestrictions,
            out List<ProductRestriction> otherDependencyRestrictions, out List<ItemRevision> otherDependencyItemRevisions)
        {
            VaultStore store = Store(connection);
            if (store.FindState(lifecycleId) == null)
                throw new ServerException(1400, "No lifecycle state " + lifecycleId);
            unselectedRestrictions = new List<ProductRestriction>();
            unitRestrictions = new List<ProductRestriction>();
            otherDependencyRestrictions = new List<ProductRestriction>();
            otherDependencyItemRevisions = new List<ItemRevision>();
            List<ItemRevision> selected = iterationIds.Select(id => Pending(store, id)).ToList();
            List<ItemRevision> dependents = new List<ItemRevision>();
            if (lifecycleId == VaultStore.ReleasedStateId)
            {
                HashSet<long> seen = new HashSet<long>(selected.Select(r => r.MasterID));
                foreach (ItemRevision parent in selected)
                    foreach (ItemRevision child in UnreleasedChildren(store, parent.MasterID, seen))
                    {
                        if (applyToChildren)
                            dependents.Add(store.PendingIterations[EditItemRevision(connection, child).IterationID]);
                        else
                            unselectedRestrictions.Add(new ProductRestriction
                            {
                                Code = ProductRestriction.ProductRestrictionCode.ChildInPreventingLifecycleState,
                                Params = new object[] { parent.ItemNumber, child.ItemNumber }
                            });
                    }
                if (unselectedRestrictions.Count > 0)
                    return Copies(selected);
            }
            foreach (ItemRevision pending in selected.Concat(dependents))
            {
                long action;
                store.TransitionActions.TryGetValue(new KeyValuePair<long, long>(pending.LifecycleID, lifecycleId), out action);
                if ((action & RevisionBumpActions) != 0 && !skipRevBump)
                    BumpRevision(store, pending);
                pending.LifecycleID = lifecycleId;
                if (lifecycleId == VaultStore.ReleasedStateId)
                {
                    pending.EffectStartDate = effectivityStart ?? DateTime.Now;
                    pending.EffectEndDate = effectivityEnd ?? DateTime.MinValue;
                }
            }
            otherDependencyItemRevisions = Copies(dependents);
            return Copies(selected);
        }

        /// <summary>The bits of a transition action that bump the revision (primary, secondary, tertiary).</summary>
        const long RevisionBumpActions = 56;

        /// <summary>Moves an iteration open for edit to the next revision of its scheme (a new revision, its effectivity not set).</summary>
        static void BumpRevision(VaultStore store, ItemRevision pending)
        {
            SchemeFormat scheme = store.RevisionSchemes.FirstOrDefault(f => f.Labels.Contains(pending.Revision)) ?? store.RevisionSchemes[0];
            int next = scheme.Labels.IndexOf(pending.Revision) + 1;
            if (next >= scheme.Labels.Count)
                throw new ServerException(1401, "The revision scheme " + scheme.Name + " has no revision after " + pending.Revision + ".");
            pending.RevisionID = store.NewId();
            pending.Revision = scheme.Labels[next];
            pending.EffectStartDate = DateTime.MinValue;
            pending.EffectEndDate = DateTime.MinValue;
        }

        /// <summary>The tips of the items in the BOM below an item (all levels) that are not released, each once.</summary>
        static IEnumerable<ItemRevision> UnreleasedChildren(VaultStore store, long masterId, HashSet<long> seen)
        {
            ItemRevision tip = store.TipOf(masterId);
            if (tip == null)
                yield break;
            foreach (ItemIterationDependency link in store.BomLinks.Where(l => l.ParentItemIterationID == tip.IterationID).ToList())
            {
                ItemRevision child = store.FindIteration(link.ChildItemIterationID);
                ItemRevision childTip = child == null ? null : store.TipOf(child.MasterID);
                if (childTip == null || !seen.Add(childTip.MasterID))
                    continue;
                if (childTip.LifecycleID != VaultStore.ReleasedStateId)
                    yield return childTip;
                foreach (ItemRevision below in UnreleasedChildren(store, childTip.MasterID, seen))
                    yield return below;
            }
        }

        /// <summary>
        /// Sets the effectivity dates of revisions (their iterations open for edit), then commits them
        /// when asked.
        /// </summary>
        public List<ItemRevision> UpdateItemEffectivities(Connection connection, List<long> revisionIds, List<DateTime> starts,
            List<DateTime> ends, bool commit)
        {
            VaultStore store = Store(connection);
            List<ItemRevision> changed = new List<ItemRevision>();
            for (int i = 0; i < revisionIds.Count; i++)
            {
                ItemRevision pending = store.PendingIterations.Values.FirstOrDefault(p => p.RevisionID == revisionIds[i])
                    ?? Pending(store, revisionIds[i]);
                pending.EffectStartDate = starts[i];
                pending.EffectEndDate = ends[i];
                changed.Add(pending.Clone());
            }
            return commit ? UpdateAndCommitItems(connection, changed) : changed;
        }

        #endregion

        #region delete and purge

        /// <summary>Why the items of the iterations cannot be deleted: used in the BOM of another item (item number, link kind, parent number).</summary>
        public List<ProductRestriction> GetDeleteItemRestrictionsByIds(Connection connection, List<long> iterationIds)
        {
            VaultStore store = Store(connection);
            List<ProductRestriction> restrictions = new List<ProductRestriction>();
            HashSet<long> masters = new HashSet<long>(iterationIds.Select(id => store.FindIteration(id)).Where(r => r != null).Select(r => r.MasterID));
            foreach (ItemIterationDependency link in store.BomLinks)
            {
                ItemRevision child = store.FindIteration(link.ChildItemIterationID);
                ItemRevision parent = store.FindIteration(link.ParentItemIterationID);
                if (masters.Contains(child.MasterID) && parent.IsTip && !masters.Contains(parent.MasterID))
                    restrictions.Add(new ProductRestriction
                    {
                        Code = ProductRestriction.ProductRestrictionCode.ItemLinkPreventsDeletion,
                        Params = new object[] { child.ItemNumber, "Item", parent.ItemNumber }
                    });
            }
            return restrictions;
        }

        /// <summary>
        /// Deletes the items of the iterations with all their iterations, links and values; unless
        /// unconditional, an item used by another item's BOM is the error 1330.
        /// </summary>
        public void DeleteItems(Connection connection, List<long> iterationIds, bool unconditional)
        {
            VaultStore store = Store(connection);
            if (!unconditional && GetDeleteItemRestrictionsByIds(connection, iterationIds).Count > 0)
                throw new ServerException(1330, "An item to delete is used in the bill of materials of another item.");
            HashSet<long> masters = new HashSet<long>(iterationIds.Select(id => store.FindIteration(id)).Where(r => r != null).Select(r => r.MasterID));
            HashSet<long> iterations = new HashSet<long>(store.ItemIterations.Where(i => masters.Contains(i.MasterID)).Select(i => i.IterationID));
            store.ItemIterations.RemoveAll(i => iterations.Contains(i.IterationID));
            store.BomLinks.RemoveAll(l => iterations.Contains(l.ParentItemIterationID) || iterations.Contains(l.ChildItemIterationID));
            store.ItemFileLinks.RemoveAll(l => iterations.Contains(l.ItemIterationID));
            foreach (Tuple<long, long> key in store.PropertyValues.Keys.Where(k => iterations.Contains(k.Item1)).ToList())
                store.PropertyValues.Remove(key);
        }

        /// <summary>
        /// Purges the older iterations of items: all but the tip, or (AllButReleased) all but the tip
        /// and the released ones; an iteration another item's BOM uses stays. The purged go with
        /// their links and values; says how many went for each item.
        /// </summary>
        public List<ItemDelStatus> DeleteItemVersionsByMasterItemIds(Connection connection, PurgeType purgeType, List<long> masterIds)
        {
            VaultStore store = Store(connection);
            List<ItemDelStatus> result = new List<ItemDelStatus>();
            foreach (long masterId in masterIds)
            {
                List<ItemRevision> candidates = store.ItemIterations.Where(i => i.MasterID == masterId && !i.IsTip
                    && !(purgeType == PurgeType.AllButReleased && i.LifecycleID == VaultStore.ReleasedStateId)).ToList();
                HashSet<long> candidateIds = new HashSet<long>(candidates.Select(i => i.IterationID));
                HashSet<long> used = new HashSet<long>(store.BomLinks.Where(l => !candidateIds.Contains(l.ParentItemIterationID)).Select(l => l.ChildItemIterationID));
                List<ItemRevision> purge = candidates.Where(i => !used.Contains(i.IterationID)).ToList();
                foreach (ItemRevision rev in purge)
                {
                    store.ItemIterations.Remove(rev);
                    store.ItemFileLinks.RemoveAll(l => l.ItemIterationID == rev.IterationID);
                    store.BomLinks.RemoveAll(l => l.ParentItemIterationID == rev.IterationID);
                    foreach (Tuple<long, long> key in store.PropertyValues.Keys.Where(k => k.Item1 == rev.IterationID).ToList())
                        store.PropertyValues.Remove(key);
                }
                result.Add(new ItemDelStatus { ItemMasterId = masterId, DelCount = purge.Count });
            }
            return result;
        }

        #endregion

        #region BOM edits

        /// <summary>
        /// Sets the BOM rows of a pending parent iteration: one link per child with its quantity,
        /// static flag and order (quantity 0, static and order -1 together remove the child's row; a
        /// calculated row takes its quantity from the design files); answers the BOM as it stands.
        /// </summary>
        public BOMLinkAndRevisions UpdateItemIterationBOMLinks(Connection connection, long parentIterationId, List<long> childIterationIds,
            List<double> quantities, List<bool> isStatic, List<int> bomOrder, BOMLinkAndRevisions.BOMViewEditOptions options)
        {
            VaultStore store = Store(connection);
            Pending(store, parentIterationId);
            store.BomLinks.RemoveAll(l => l.ParentItemIterationID == parentIterationId);
            for (int i = 0; i < childIterationIds.Count; i++)
            {
                if (store.FindIteration(childIterationIds[i]) == null)
                    throw new ServerException(1300, "No item iteration " + childIterationIds[i]);
                if (quantities[i] == 0 && isStatic[i] && bomOrder[i] == -1)
                    continue;
                store.BomLinks.Add(new ItemIterationDependency
                {
                    Id = store.NewId(),
                    ParentItemIterationID = parentIterationId,
                    ChildItemIterationID = childIterationIds[i],
                    Usage = isStatic[i] ? quantities[i] : CalculatedQuantity(store, parentIterationId, childIterationIds[i], quantities[i]),
                    IsStatic = isStatic[i],
                    BOMOrder = bomOrder[i]
                });
            }
            BOMLinkAndRevisions result = new BOMLinkAndRevisions();
            foreach (ItemIterationDependency link in store.BomLinks.Where(l => l.ParentItemIterationID == parentIterationId))
            {
                result.Add(link.Clone());
                result.Add(store.FindIteration(link.ChildItemIterationID).Clone());
            }
            return result;
        }

        #endregion
    }
}
