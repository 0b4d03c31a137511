// Stand-in for the server core's Connectivity.Product.Services.ItemService: items kept in the store
// (Items.cs): creating, editing and committing them, their revision history, deleting and restoring,
// purging old versions, numbers and numbering schemes, units of measure, life cycle states and
// effectivity. BOM, file links and promote are in ItemService.Bom.cs and ItemService.Files.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Connectivity.Core.Exceptions;
using Connectivity.Core.Objects;
using Connectivity.Document.Objects;
using Connectivity.Product.Objects;
using LifeCycleDef = Connectivity.Core.Objects.LifeCycleDef;

namespace Connectivity.Product.Services
{
    public partial class ItemService
    {
        #region Create, edit, commit

        /// <summary>A new item of this type (category): a number from the default scheme, revision A, Work in
        /// Progress, open for edit until it is committed (UpdateItem with commit).</summary>
        public ItemRevision CreateItemRevision(long categoryId)
        {
            string number = Items.MakeNumber(Items.SchemeOrDefault(0), null);
            ItemMaster master = Items.Masters.Add(id => new ItemMaster { Id = id, Number = number, NumberingSchemeId = Items.SchemeOrDefault(0).Id });
            return Items.Iterations.Add(id => new ItemRevision
            {
                Id = id, ItemIterationId = id, ItemId = master.Id, ItemNumber = number, RevisionNumber = "A", IterationNumber = 1,
                Class = categoryId, Title = string.Empty, Detail = string.Empty, Comment = string.Empty,
                LifeCycleState = Items.WorkInProgress, UnitId = 1, Units = "Each", NumberingSchemeID = master.NumberingSchemeId,
                BOMStructureID = 1, LastModifiedDate = DateTime.UtcNow, LastModifiedUserId = Items.UserId, LastModifiedUserName = Items.UserName,
                ItemEffectivityStart = DateTime.MinValue, ItemEffectivityEnd = DateTime.MinValue, Committed = false
            });
        }

        /// <summary>Opens an item for edit: a new, uncommitted iteration made from its tip. An item may be
        /// edited in Work in Progress only, and by one user at a time.</summary>
        public ItemRevision EditItemRevision(long itemRevisionId)
        {
            ItemRevision given = Items.Iteration(itemRevisionId);
            ItemRevision open = Items.OpenEdit(given.ItemId);
            if (open != null)
            {
                if (open.LastModifiedUserId == Items.UserId) return open;
                throw Items.Restriction(ProductRestrictionCodes.ItemLocked, open.ItemNumber, open.LastModifiedUserName);
            }
            ItemRevision tip = Items.TipOrThrow(given.ItemId);
            if (tip.LifeCycleState != Items.WorkInProgress)
                throw Items.Restriction(ProductRestrictionCodes.ItemStateMustBeWIP, tip.ItemNumber, tip.Title, Items.StateOrThrow(tip.LifeCycleState).Name);
            return Items.NewIteration(tip, false, null);
        }

        public ArrayList EditItemRevisions(long[] itemRevisionIds)
        {
            return Items.List((itemRevisionIds ?? new long[0]).Select(EditItemRevision));
        }

        /// <summary>Writes an open iteration: its values, the files linked to it and the properties given
        /// (null arrays: unchanged); with commitChanges the edit ends and the iteration becomes the tip.</summary>
        public ItemRevision UpdateItem(ItemRevision rev, long primary, bool isPrimarySubComp, long[] secondary, long[] stdComp, long[] secSubComp,
            PinnedAttachment[] attachments, PropertyInstance[] properties, bool commitChanges, long[] terts)
        {
            if (rev == null)
                throw new CoreException(CoreErrCodes.ArguementNull, "rev");
            ItemRevision it = Items.Iteration(rev.ItemIterationId);
            if (it.Committed)
                throw new CoreException(ProductErrCodes.ItemNotEditable, it.ItemNumber);
            ItemMaster master = Items.Master(it.ItemId);
            if (!string.IsNullOrEmpty(rev.ItemNumber) && !string.Equals(rev.ItemNumber, master.Number, StringComparison.OrdinalIgnoreCase))
            {
                if (Items.NumberTaken(rev.ItemNumber, master.Id))
                    throw Items.Restriction(ProductRestrictionCodes.DuplicateItemNumber, rev.ItemNumber);
                Items.Masters.Update(master.Id, m => m.Number = rev.ItemNumber);
                it.ItemNumber = rev.ItemNumber;
            }
            if (rev.UnitId > 0 && Items.Units.Find(rev.UnitId) == null)
                throw Items.Restriction(ProductRestrictionCodes.ItemInvalidUnitOfMeasure, it.ItemNumber, rev.UnitId);
            it.Title = rev.Title;
            it.Detail = rev.Detail;
            it.Comment = rev.Comment;
            it.Class = rev.Class;
            if (rev.UnitId > 0)
            {
                it.UnitId = rev.UnitId;
                it.Units = Items.Units.Find(rev.UnitId).UnitName;
            }
            if (rev.BOMStructureID > 0) it.BOMStructureID = rev.BOMStructureID;
            it.LastModifiedDate = DateTime.UtcNow;
            it.LastModifiedUserId = Items.UserId;
            it.LastModifiedUserName = Items.UserName;
            it.Committed = commitChanges;
            Items.Iterations.Put(it.ItemIterationId, it);

            if (primary > 0)
                SetFileLinks(it.ItemIterationId, isPrimarySubComp ? ItemFileLinkType.PrimarySub : ItemFileLinkType.Primary, new[] { primary });
            SetFileLinks(it.ItemIterationId, ItemFileLinkType.Secondary, secondary);
            SetFileLinks(it.ItemIterationId, ItemFileLinkType.StandardComponent, stdComp);
            SetFileLinks(it.ItemIterationId, ItemFileLinkType.SecondarySub, secSubComp);
            SetFileLinks(it.ItemIterationId, ItemFileLinkType.Tertiary, terts);
            if (attachments != null)
                Items.Attachments.Put(it.ItemIterationId, new ItemIterationAttachment { Id = it.ItemIterationId, ItemIterationId = it.ItemIterationId, Attachments = attachments });
            if (properties != null)
                ItemPropertyService.SetValues(it.ItemIterationId, properties);
            return it;
        }

        /// <summary>Bulk edit of committed items: each one gets a new committed iteration with the values given.</summary>
        public void UpdateItems(ItemRevision[] revs)
        {
            foreach (ItemRevision rev in revs ?? new ItemRevision[0])
            {
                ItemRevision tip = Items.Iteration(rev.ItemIterationId);
                if (Items.OpenEdit(tip.ItemId) != null)
                    throw Items.Restriction(ProductRestrictionCodes.ItemLocked, tip.ItemNumber);
                tip = Items.TipOrThrow(tip.ItemId);
                ItemRevision made = Items.NewIteration(tip, false, null);
                rev.ItemIterationId = made.ItemIterationId;
                UpdateItem(rev, 0, false, null, null, null, null, null, true, null);
            }
        }

        public void UpdateAndCommitItems(ItemRevision[] revs)
        {
            UpdateItems(revs);
        }

        /// <summary>Ends open edits without keeping them (a new item that was never committed goes away).</summary>
        public void DeleteItemIterations(long[] itemIds)
        {
            foreach (long id in itemIds ?? new long[0])
            {
                ItemRevision it = Items.Iteration(id);
                if (it.Committed)
                    throw new CoreException(ProductErrCodes.ItemNotEditable, it.ItemNumber);
                Items.RemoveIteration(id);
                if (!Items.History(it.ItemId).Any())
                    Items.Masters.Remove(it.ItemId);
            }
        }

        /// <summary>Ends every open edit of the current user.</summary>
        public void ItemUncommittedCleanup()
        {
            long user = Items.UserId;
            DeleteItemIterations(Items.Iterations.Where(i => !i.Committed && i.LastModifiedUserId == user).Select(i => i.ItemIterationId).ToArray());
        }

        #endregion

        #region Reading items

        public ItemRevision GetTipItemRevision(long itemMasterId) { return Items.TipOrThrow(itemMasterId); }

        public ArrayList GetTipItemRevisions(long[] itemMasterIds)
        {
            return Items.List((itemMasterIds ?? new long[0]).Select(Items.TipOrThrow));
        }

        public ArrayList GetAllTipItemRevisions()
        {
            return Items.List(Items.Masters.Where(m => !m.Deleted).Select(m => Items.Tip(m.Id)).Where(t => t != null));
        }

        /// <summary>The latest iteration of the revision that this iteration belongs to.</summary>
        public ItemRevision GetItemRevisionByItemIterationId(long itemIterationId)
        {
            ItemRevision it = Items.Iteration(itemIterationId);
            return Items.History(it.ItemId).Where(i => i.Committed && i.Id == it.Id).LastOrDefault() ?? it;
        }

        /// <summary>One row per revision (its latest committed iteration), oldest first.</summary>
        public ArrayList GetItemRevisionHistory(long itemMasterId)
        {
            Items.Master(itemMasterId);
            return Items.List(Items.History(itemMasterId).Where(i => i.Committed).GroupBy(i => i.Id).Select(g => g.Last()));
        }

        /// <summary>Every committed iteration, oldest first.</summary>
        public ArrayList GetAllItemRevisionHistory(long itemMasterId)
        {
            Items.Master(itemMasterId);
            return Items.List(Items.History(itemMasterId).Where(i => i.Committed));
        }

        public ArrayList GetItemRevisionsByRevIds(long[] itemRevisionIds, bool committedOnly)
        {
            return Items.List((itemRevisionIds ?? new long[0]).Select(id =>
            {
                ItemRevision it = Items.Iteration(id);
                return Items.History(it.ItemId).Where(i => i.Id == it.Id && (i.Committed || !committedOnly)).LastOrDefault() ?? it;
            }));
        }

        public ArrayList GetItemIterationsByItemIterationIds(long[] itemIds)
        {
            return Items.List((itemIds ?? new long[0]).Select(Items.Iteration));
        }

        public ItemRevision GetLatestItemRevisionByItemNumber(string itemNumber) { return Items.ByNumber(itemNumber); }

        public ItemRevision GetItemRevisionByItemNumberAndRevisionNumber(string itemNumber, string revisionNumber)
        {
            ItemRevision tip = Items.ByNumber(itemNumber);
            ItemRevision rev = Items.History(tip.ItemId).Where(i => i.Committed && string.Equals(i.RevisionNumber, revisionNumber, StringComparison.OrdinalIgnoreCase)).LastOrDefault();
            if (rev == null)
                throw new CoreException(ProductErrCodes.ItemRevisionNotFound, itemNumber, revisionNumber);
            return rev;
        }

        public string[] GetNextRevisionOptions(long itemRevisionId)
        {
            ItemRevision tip = Items.TipOrThrow(Items.Iteration(itemRevisionId).ItemId);
            string next = Items.NextRevision(tip.RevisionNumber);
            return new[] { next, Items.NextRevision(next) };
        }

        /// <summary>Items with the same title as the given ones (case-insensitive), as duplicate candidates.</summary>
        public ItemDuplicateResults GetItemDuplicateCandidates(long[] itemIds)
        {
            ItemDuplicateResults result = new ItemDuplicateResults();
            ArrayList tips = GetAllTipItemRevisions();
            foreach (long id in itemIds ?? new long[0])
            {
                ItemRevision it = Items.Iteration(id);
                result.ItemRevisions.Add(it);
                ItemDuplicate dup = new ItemDuplicate { Id = it.ItemIterationId };
                foreach (ItemRevision t in tips)
                    if (t.ItemId != it.ItemId && !string.IsNullOrEmpty(it.Title) && string.Equals(t.Title, it.Title, StringComparison.OrdinalIgnoreCase))
                        dup.DuplicateIDs.Add(t.ItemIterationId);
                result.Duplicates.Add(dup);
            }
            return result;
        }

        #endregion

        #region Delete, restore, purge

        /// <summary>Why items cannot be deleted: used in the BOM of another item, or released before.</summary>
        public Restrictions GetDeleteItemRestrictionsByIds(long[] itemIds)
        {
            Restrictions r = new Restrictions();
            foreach (long masterId in itemIds ?? new long[0])
            {
                ItemRevision tip = Items.TipOrThrow(masterId);
                foreach (ItemIterationDependency l in Items.Links.Where(l => l.ChildItemMaster == masterId))
                {
                    ItemRevision parentTip = Items.Tip(l.ParentItemMaster);
                    if (parentTip != null && parentTip.ItemIterationId == l.ParentItemVersion && !itemIds.Contains(l.ParentItemMaster))
                        r.Add(new ProductRestriction(ProductRestrictionCodes.ItemLinkPreventsDeletion, tip.ItemNumber, tip.Title, parentTip.ItemNumber));
                }
                if (Items.History(masterId).Any(i => i.LifeCycleState == Items.Released))
                    r.Add(new ProductRestriction(ProductRestrictionCodes.ItemPreviouslyReleased, tip.ItemNumber, tip.Title, string.Empty));
            }
            return r;
        }

        public void DeleteItems(long[] itemMasterIds)
        {
            Restrictions r = GetDeleteItemRestrictionsByIds(itemMasterIds);
            if (r.Count > 0)
                throw r;
            DeleteItemsUnconditional(itemMasterIds);
        }

        /// <summary>Deletes items (they can be listed and restored with GetRestorableItemRevisions/RestoreItem).</summary>
        public void DeleteItemsUnconditional(long[] itemMasterIds)
        {
            foreach (long masterId in itemMasterIds ?? new long[0])
            {
                Items.Master(masterId);
                ItemRevision open = Items.OpenEdit(masterId);
                if (open != null) Items.RemoveIteration(open.ItemIterationId);
                Items.Masters.Update(masterId, m => m.Deleted = true);
            }
        }

        /// <summary>The versions an item can be restored to: every committed iteration but the tip; for a
        /// deleted item every committed iteration.</summary>
        public ArrayList GetRestorableItemRevisions(long itemMasterId)
        {
            ItemMaster m = Items.Master(itemMasterId);
            List<ItemRevision> history = Items.History(itemMasterId).Where(i => i.Committed).ToList();
            if (!m.Deleted && history.Count > 0) history.RemoveAt(history.Count - 1);
            return Items.List(history);
        }

        /// <summary>Restores an item to an earlier version: the open iteration newItemId (or, for a deleted
        /// item, a new one) takes that version's values, BOM and properties (all of these unless
        /// restoreFilesOnly) and the file links given; it is committed.</summary>
        public ItemRevision RestoreItem(long newItemId, long restoreToItemId, long primaryFileLink, bool isPrimarySubComp,
            long[] secondaryFileLinks, long[] standardComponentFileLinks, long[] secSubCompFileLinks, bool restoreFilesOnly)
        {
            ItemRevision old = Items.Iteration(restoreToItemId);
            ItemMaster master = Items.Master(old.ItemId);
            if (!old.Committed)
                throw Items.Restriction(ProductRestrictionCodes.ItemNotRestorable, old.ItemNumber);
            ItemRevision target;
            if (master.Deleted)
            {
                Items.Masters.Update(master.Id, m => m.Deleted = false);
                target = Items.NewIteration(Items.History(master.Id).Last(i => i.Committed), false, null);
            }
            else
            {
                target = Items.Iteration(newItemId);
                if (target.Committed || target.ItemId != old.ItemId)
                    throw Items.Restriction(ProductRestrictionCodes.ItemNotRestorable, old.ItemNumber);
            }
            if (!restoreFilesOnly)
            {
                foreach (ItemIterationDependency l in Items.Links.Where(l => l.ParentItemVersion == target.ItemIterationId)) Items.Links.Remove(l.Id);
                foreach (ItemPropertyValue v in Items.PropertyValues.Where(v => v.ItemIterationId == target.ItemIterationId)) Items.PropertyValues.Remove(v.Id);
                foreach (ItemIterationDependency l in Items.Links.Where(l => l.ParentItemVersion == old.ItemIterationId))
                    Items.Links.Add(id => { ItemIterationDependency c = l.Copy(); c.Id = id; c.ParentItemVersion = target.ItemIterationId; return c; });
                foreach (ItemPropertyValue v in Items.PropertyValues.Where(v => v.ItemIterationId == old.ItemIterationId))
                    Items.PropertyValues.Add(id => new ItemPropertyValue { Id = id, ItemIterationId = target.ItemIterationId, PropertyDefId = v.PropertyDefId, Value = v.Value });
                target.Title = old.Title;
                target.Detail = old.Detail;
                target.Units = old.Units;
                target.UnitId = old.UnitId;
                target.Class = old.Class;
            }
            foreach (ItemFileLink f in Items.FileLinks.Where(f => f.ParentItemIteration == target.ItemIterationId)) Items.FileLinks.Remove(f.Id);
            if (primaryFileLink > 0)
                SetFileLinks(target.ItemIterationId, isPrimarySubComp ? ItemFileLinkType.PrimarySub : ItemFileLinkType.Primary, new[] { primaryFileLink });
            SetFileLinks(target.ItemIterationId, ItemFileLinkType.Secondary, secondaryFileLinks);
            SetFileLinks(target.ItemIterationId, ItemFileLinkType.StandardComponent, standardComponentFileLinks);
            SetFileLinks(target.ItemIterationId, ItemFileLinkType.SecondarySub, secSubCompFileLinks);
            target.Comment = "Restored to version " + old.IterationNumber;
            target.Committed = true;
            target.LastModifiedDate = DateTime.UtcNow;
            Items.Iterations.Put(target.ItemIterationId, target);
            return target;
        }

        static bool Purgeable(ItemRevision it, ItemHistoryPurgeType type)
        {
            switch (type)
            {
                case ItemHistoryPurgeType.WIP: return it.LifeCycleState == Items.WorkInProgress;
                case ItemHistoryPurgeType.WIP_And_InReview: return it.LifeCycleState == Items.WorkInProgress || it.LifeCycleState == Items.InReview;
                default: return it.LifeCycleState != Items.Released;
            }
        }

        /// <summary>The committed iterations that a purge would delete: not the tip, not the last iteration
        /// of a revision, not used in another item's BOM, and in the states the purge type names.</summary>
        static List<ItemRevision> PurgeCandidates(long masterId, ItemHistoryPurgeType type)
        {
            List<ItemRevision> history = Items.History(masterId).Where(i => i.Committed).ToList();
            if (history.Count == 0) return history;
            HashSet<long> keep = new HashSet<long>(history.GroupBy(i => i.Id).Select(g => g.Last().ItemIterationId));
            keep.Add(history.Last().ItemIterationId);
            return history.Where(i => !keep.Contains(i.ItemIterationId) && Purgeable(i, type)
                && !Items.Links.Where(l => l.ChildItemVersion == i.ItemIterationId).Any()).ToList();
        }

        public ArrayList GetItemMasterIdsForItemHistoryPurge(ItemHistoryPurgeType type, out long totalItemIterationCount)
        {
            ArrayList result = new ArrayList();
            totalItemIterationCount = 0;
            foreach (ItemMaster m in Items.Masters.Where(m => !m.Deleted))
            {
                int n = PurgeCandidates(m.Id, type).Count;
                if (n == 0) continue;
                result.Add(new ItemHistoryPurgeInfo { ItemMasterId = m.Id, IterationCount = n });
                totalItemIterationCount += n;
            }
            return result;
        }

        /// <summary>Deletes old versions of items; returns the iterations deleted.</summary>
        public ArrayList PurgeItemHistoryByItemMasterId(ItemHistoryPurgeType type, long[] itemMasterIds)
        {
            ArrayList deleted = new ArrayList();
            foreach (long masterId in itemMasterIds)
            {
                Items.Master(masterId);
                foreach (ItemRevision it in PurgeCandidates(masterId, type))
                {
                    Items.RemoveIteration(it.ItemIterationId);
                    deleted.Add(it);
                }
            }
            return deleted;
        }

        #endregion

        #region Numbers and numbering schemes

        public NumberingSchemeDescription[] GetNumberingSchemes(NumSchmType type)
        {
            IEnumerable<NumberingSchemeDescription> all = Items.Schemes.All();
            switch (type)
            {
                case NumSchmType.Activated: all = all.Where(s => s.IsActive); break;
                case NumSchmType.ApplicationDefault:
                case NumSchmType.SystemDefault: all = all.Where(s => s.IsDefault); break;
            }
            return all.Select(WithUse).ToArray();
        }

        static NumberingSchemeDescription WithUse(NumberingSchemeDescription s)
        {
            s.IsInUse = Items.Masters.Where(m => m.NumberingSchemeId == s.Id).Any();
            return s;
        }

        /// <summary>Gives items new numbers made by the schemes asked for; a number already in use is refused.</summary>
        public ArrayList CreateItemNumber(ItemNumberRequest[] requests)
        {
            if (requests == null)
                throw new CoreException(CoreErrCodes.E_INVALIDPARAMS);
            ArrayList records = new ArrayList();
            foreach (ItemNumberRequest req in requests)
            {
                ItemMaster m = Items.Master(req.ItemMasterId);
                NumberingSchemeDescription scheme = Items.SchemeOrDefault(req.NumberingSchemeId);
                string number = Items.MakeNumber(scheme, req.FieldInputs);
                if (Items.NumberTaken(number, m.Id))
                    throw Items.Restriction(ProductRestrictionCodes.DuplicateItemNumber, number);
                Items.Masters.Update(m.Id, x => { x.Number = number; x.NumberingSchemeId = scheme.Id; });
                ItemRevision open = Items.OpenEdit(m.Id);
                if (open != null)
                    Items.Iterations.Update(open.ItemIterationId, i => { i.ItemNumber = number; i.NumberingSchemeID = scheme.Id; });
                records.Add(new ItemNumberRecord { ItemMasterId = m.Id, ItemNumber = number });
            }
            return records;
        }

        /// <summary>Numbers are kept by the items that have them: nothing to delete for a committed item; an
        /// item never committed goes away with its number.</summary>
        public void DeleteUnusedItemNumbers(long[] itemMasterIds)
        {
            foreach (long id in itemMasterIds ?? new long[0])
            {
                Items.Master(id);
                if (!Items.History(id).Any(i => i.Committed))
                    DeleteItemIterations(Items.History(id).Select(i => i.ItemIterationId).ToArray());
            }
        }

        public NumberingSchemeDescription AddNumberingScheme(NumberingSchemeDescription scheme)
        {
            if (scheme == null || string.IsNullOrEmpty(scheme.Name) || scheme.Fields == null || scheme.Fields.Count == 0)
                throw new CoreException(CoreErrCodes.E_INVALIDPARAMS, "scheme");
            NumberingSchemeDescription made = Items.Schemes.Add(id => { scheme.Id = id; scheme.IsInUse = false; return scheme; });
            if (made.IsDefault) SetDefaultNumberingScheme(made.Id);
            return made;
        }

        public void UpdateNumberingScheme(NumberingSchemeDescription scheme)
        {
            NumberingSchemeDescription old = SchemeOrThrow(scheme == null ? 0 : scheme.Id);
            scheme.IsDefault = old.IsDefault;
            for (int i = 0; i < scheme.Fields.Count && i < old.Fields.Count; i++)
                if (scheme.Fields[i].NextNumber == 0) scheme.Fields[i].NextNumber = old.Fields[i].NextNumber;
            Items.Schemes.Put(scheme.Id, scheme);
        }

        public void DeleteNumberingScheme(long schemeId)
        {
            NumberingSchemeDescription s = WithUse(SchemeOrThrow(schemeId));
            if (s.IsInUse || s.IsDefault)
                throw Items.Restriction(ProductRestrictionCodes.BadNumberingSchemeId, s.Name);
            Items.Schemes.Remove(schemeId);
        }

        public NumberingSchemeDescription[] ActivateNumberingScheme(long[] schemeIds) { return SetActive(schemeIds, true); }

        public NumberingSchemeDescription[] DeactivateNumberingScheme(long[] schemeIds) { return SetActive(schemeIds, false); }

        NumberingSchemeDescription[] SetActive(long[] schemeIds, bool active)
        {
            return (schemeIds ?? new long[0]).Select(id =>
            {
                SchemeOrThrow(id);
                Items.Schemes.Update(id, s => s.IsActive = active || s.IsDefault);
                return WithUse(Items.Schemes.Find(id));
            }).ToArray();
        }

        public void SetDefaultNumberingScheme(long schemeId)
        {
            SchemeOrThrow(schemeId);
            foreach (NumberingSchemeDescription s in Items.Schemes.All())
                Items.Schemes.Update(s.Id, x => { x.IsDefault = x.Id == schemeId; if (x.IsDefault) x.IsActive = true; });
        }

        static NumberingSchemeDescription SchemeOrThrow(long schemeId)
        {
            NumberingSchemeDescription s = Items.Schemes.Find(schemeId);
            if (s == null)
                throw new CoreException(ProductErrCodes.NumberingSchemeNotFound, schemeId.ToString());
            return s;
        }

        #endregion

        #region Units of measure

        public ArrayList GetAllUnitsOfMeasure() { return Items.List(Items.Units.All()); }

        public ArrayList GetBaseUnitsOfMeasure() { return Items.List(Items.Units.Where(u => u.BaseUofMID == u.UofMID)); }

        public ArrayList GetUnitOfMeasure(long uomID) { return Items.List(new[] { UnitOrThrow(uomID) }); }

        /// <summary>The units that share this unit's base unit (the base first).</summary>
        public ArrayList GetUnitOfMeasureFamily(long uomID)
        {
            long baseId = UnitOrThrow(uomID).BaseUofMID;
            return Items.List(Items.Units.Where(u => u.BaseUofMID == baseId).OrderBy(u => u.UofMID != baseId));
        }

        /// <summary>Adds a unit; a unit with no base (0) is its own base. Names and abbreviations are unique.</summary>
        public UnitOfMeasure CreateUnitOfMeasure(UnitOfMeasure uom)
        {
            CheckUnit(uom);
            if (uom.BaseUofMID > 0 && UnitOrThrow(uom.BaseUofMID).BaseUofMID != uom.BaseUofMID)
                throw new CoreException(CoreErrCodes.E_INVALIDPARAMS, "baseUofMID");
            return Items.Units.Add(id => new UnitOfMeasure(id, uom.UnitName, uom.Abbreviation, uom.BaseUofMID > 0 ? uom.Conversion : 1f,
                uom.BaseUofMID > 0 ? uom.BaseUofMID : id, false));
        }

        public void EditUnitOfMeasure(UnitOfMeasure uom)
        {
            if (uom == null) throw new CoreException(CoreErrCodes.ArguementNull, "uom");
            UnitOfMeasure old = UnitOrThrow(uom.UofMID);
            CheckUnit(uom);
            Items.Units.Update(old.UofMID, u => { u.UnitName = uom.UnitName; u.Abbreviation = uom.Abbreviation; if (u.BaseUofMID != u.UofMID) u.Conversion = uom.Conversion; });
        }

        /// <summary>Deletes a unit that no item, BOM row or other unit uses; the built-in units stay.</summary>
        public void DeleteUnitOfMeasure(long uomID)
        {
            UnitOfMeasure u = UnitOrThrow(uomID);
            if (u.SystemUofM || Items.Iterations.Where(i => i.UnitId == uomID).Any() || Items.Links.Where(l => l.UnitID == uomID).Any()
                || Items.Units.Where(x => x.BaseUofMID == uomID && x.UofMID != uomID).Any())
                throw Items.Restriction(ProductRestrictionCodes.ItemInvalidUnitOfMeasure, u.UnitName);
            Items.Units.Remove(uomID);
        }

        static void CheckUnit(UnitOfMeasure uom)
        {
            if (uom == null || string.IsNullOrEmpty(uom.UnitName) || string.IsNullOrEmpty(uom.Abbreviation))
                throw new CoreException(CoreErrCodes.E_INVALIDPARAMS, "uom");
            if (Items.Units.Where(u => u.UofMID != uom.UofMID && (string.Equals(u.UnitName, uom.UnitName, StringComparison.OrdinalIgnoreCase)
                || string.Equals(u.Abbreviation, uom.Abbreviation, StringComparison.OrdinalIgnoreCase))).Any())
                throw new CoreException(CoreErrCodes.E_INVALIDPARAMS, uom.UnitName);
        }

        static UnitOfMeasure UnitOrThrow(long uomID)
        {
            UnitOfMeasure u = Items.Units.Find(uomID);
            if (u == null)
                throw new CoreException(ProductErrCodes.UnitOfMeasureNotFound, uomID.ToString());
            return u;
        }

        #endregion

        #region Settings

        public EnablementConfig GetEnablementConfiguration() { return (EnablementConfig)Items.Settings.EnablementConfig; }

        public void SetEnablementConfiguration(Enum config) { Items.SaveSettings(s => s.EnablementConfig = Convert.ToInt32(config)); }

        public bool GetRestrictAssignDesignFiles() { return Items.Settings.RestrictAssignDesignFiles; }

        public void SetRestrictAssignDesignFiles(bool value) { Items.SaveSettings(s => s.RestrictAssignDesignFiles = value); }

        public bool GetRestrictLifeCycleStateChangeToChangeOrder() { return Items.Settings.RestrictLifeCycleStateChangeToChangeOrder; }

        public void SetRestrictLifeCycleStateChangeToChangeOrder(bool value) { Items.SaveSettings(s => s.RestrictLifeCycleStateChangeToChangeOrder = value); }

        public bool GetUseACLForItemLifeCycleStates() { return Items.Settings.UseACLForItemLifeCycleStates; }

        public void SetUseACLForItemLifeCycleStates(bool value) { Items.SaveSettings(s => s.UseACLForItemLifeCycleStates = value); }

        /// <summary>The user-defined properties of items (class ITEM).</summary>
        public List<PropertyDefinition> GetUserDefinedPropertyDefinitions()
        {
            return ItemPropertyService.DefinitionsOf(Items.ItemClass).Where(d => !d.IsSystem).ToList();
        }

        public BOMStructure[] GetAllBOMStructureTypes()
        {
            string[] names = { "Normal", "Phantom", "Reference", "Purchased", "Inseparable" };
            return names.Select((n, i) => new BOMStructure { Id = i + 1, Name = n }).ToArray();
        }

        #endregion
    }
}
