// Stand-in for the server core's Connectivity.Product.Services.ItemService, part two: bills of materials
// (rows of one parent iteration; a BOM is read with each child at its tip or at the revision effective
// on a date; a rolled-up BOM multiplies quantities down the levels), BOM compare, life cycle states and
// their rules (allowed successors, children that prevent a release, revision bump), effectivity and
// life cycle rollback.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Connectivity.Core.Exceptions;
using Connectivity.Core.Objects;
using Connectivity.Product.Objects;
using LifeCycleDef = Connectivity.Core.Objects.LifeCycleDef;

namespace Connectivity.Product.Services
{
    public partial class ItemService
    {
        #region BOM

        /// <summary>The quantity column of a BOM compare (the only column compared besides presence).</summary>
        public const long QuantityPropertyId = -1;

        /// <summary>Adds, changes and removes rows of the BOM of an open iteration: each child (an item
        /// iteration or master id) gets its quantity, static flag and order; quantity 0 removes the row.</summary>
        public BOMLinksAndRevisions UpdateItemIterationBOMLinks(long parentItemId, long[] childItemIds, double[] quantities, bool[] isStatic, int[] bomOrder, Enum options)
        {
            ItemRevision parent = Items.Iteration(parentItemId);
            if (parent.Committed)
                throw new CoreException(ProductErrCodes.ItemNotEditable, parent.ItemNumber);
            childItemIds = childItemIds ?? new long[0];
            if (quantities == null || quantities.Length != childItemIds.Length)
                throw new CoreException(CoreErrCodes.E_INVALIDPARAMS, "quantities");
            for (int i = 0; i < childItemIds.Length; i++)
            {
                ItemRevision child = ChildTip(childItemIds[i]);
                if (child.ItemId == parent.ItemId || Descendants(child.ItemId, DateTime.MinValue, false).Contains(parent.ItemId))
                    throw Items.Restriction(ProductRestrictionCodes.ItemBOMLinkCircularReference, parent.ItemNumber, child.ItemNumber);
                if (quantities[i] < 0)
                    throw new CoreException(CoreErrCodes.E_INVALIDPARAMS, "quantity " + quantities[i]);
                ItemIterationDependency row = Items.Links.Where(l => l.ParentItemVersion == parent.ItemIterationId && l.ChildItemMaster == child.ItemId).FirstOrDefault();
                bool stat = isStatic != null && i < isStatic.Length && isStatic[i];
                int order = bomOrder != null && i < bomOrder.Length ? bomOrder[i] : i + 1;
                if (quantities[i] == 0)
                {
                    if (row != null) Items.Links.Remove(row.Id);
                }
                else if (row != null)
                    Items.Links.Update(row.Id, l => { l.Usage = quantities[i]; l.IsStatic = stat; l.BOMOrder = order; l.ChildItemVersion = child.ItemIterationId; });
                else
                    Items.Links.Add(id => new ItemIterationDependency(id, parent.ItemIterationId, parent.ItemId, child.ItemIterationId, child.ItemId,
                        quantities[i], child.UnitId, child.Units, stat, order, false, 0, 0));
            }
            return Bom(parent, DateTime.MinValue, false, (BOMViewEditOptions)Convert.ToInt32(options) | BOMViewEditOptions.ReturnOneLevelAtATime);
        }

        /// <summary>Sets association property values on BOM rows (each must be a row of its open parent
        /// iteration) and removes values by id.</summary>
        public void UpdateItemIterationBOMLinkProps(AssociationPropertyBOMLink[] addAssocProps, long[] delAssocPropIds)
        {
            foreach (AssociationPropertyBOMLink p in addAssocProps ?? new AssociationPropertyBOMLink[0])
            {
                ItemRevision parent = Items.Iteration(p.ParentItemIterationId);
                if (parent.Committed)
                    throw new CoreException(ProductErrCodes.ItemNotEditable, parent.ItemNumber);
                if (!Rows(parent).Any(r => r.ChildItemMaster == p.ChildMasterId))
                    throw new CoreException(ProductErrCodes.ItemNotFound, p.ChildMasterId.ToString());
                foreach (ItemBOMLinkPropertyValue old in ItemPropertyService.BomLinkValues.Where(v => v.ParentItemIterationId == p.ParentItemIterationId && v.ChildMasterId == p.ChildMasterId && v.PropertyDefId == p.PropertyDefinitionId))
                    ItemPropertyService.BomLinkValues.Remove(old.Id);
                ItemPropertyService.BomLinkValues.Add(id => new ItemBOMLinkPropertyValue { Id = id, ParentItemIterationId = p.ParentItemIterationId, ChildMasterId = p.ChildMasterId, PropertyDefId = p.PropertyDefinitionId, Value = p.Value });
            }
            foreach (long id in delAssocPropIds ?? new long[0])
                ItemPropertyService.BomLinkValues.Remove(id);
        }

        static ItemRevision ChildTip(long id)
        {
            ItemRevision it = Items.Iterations.Find(id);
            ItemRevision tip = Items.Tip(it != null ? it.ItemId : id);
            if (tip == null)
                throw new CoreException(ProductErrCodes.ItemNotFound, id.ToString());
            return tip;
        }

        /// <summary>The BOM of an item iteration: children at their tip (Tip) or at the revision effective
        /// on the date (Effective); every level unless one level is asked for; rolled up (each item once,
        /// with its quantities multiplied down the levels and summed) when BOMRolledUp is set.</summary>
        public BOMLinksAndRevisions GetAllBOMLinksAndRevisions(long itemIterationId, DateTime dateOfInterest, Enum type, Enum options)
        {
            ItemRevision root = Items.Iteration(itemIterationId);
            return Bom(root, dateOfInterest, Convert.ToInt32(type) == (int)BOMType.Effective, (BOMViewEditOptions)Convert.ToInt32(options));
        }

        BOMLinksAndRevisions Bom(ItemRevision root, DateTime date, bool effective, BOMViewEditOptions options)
        {
            BOMLinksAndRevisions result = new BOMLinksAndRevisions();
            Dictionary<long, ItemRevision> revs = new Dictionary<long, ItemRevision>();
            if ((options & BOMViewEditOptions.OmitParents) == 0)
                revs[root.ItemId] = root;
            bool oneLevel = (options & BOMViewEditOptions.ReturnOneLevelAtATime) != 0;
            if ((options & BOMViewEditOptions.BOMRolledUp) != 0)
            {
                foreach (KeyValuePair<long, double> q in RolledUpQuantities(root, date, effective, oneLevel))
                {
                    ItemRevision child = Resolve(q.Key, date, effective);
                    revs[child.ItemId] = child;
                    result.ItemIterationDependencies.Add(new ItemIterationDependency(0, root.ItemIterationId, root.ItemId, child.ItemIterationId, child.ItemId,
                        q.Value, child.UnitId, child.Units, false, 0, Rows(child).Any(), 0, 0));
                }
            }
            else
            {
                Queue<ItemRevision> todo = new Queue<ItemRevision>();
                todo.Enqueue(root);
                HashSet<long> seen = new HashSet<long>();
                while (todo.Count > 0)
                {
                    ItemRevision parent = todo.Dequeue();
                    if (!seen.Add(parent.ItemIterationId)) continue;
                    foreach (ItemIterationDependency row in Rows(parent))
                    {
                        ItemRevision child = Resolve(row.ChildItemMaster, date, effective);
                        ItemIterationDependency shown = row.Copy();
                        shown.ChildItemVersion = child.ItemIterationId;
                        shown.ChildHasChildren = Rows(child).Any();
                        result.ItemIterationDependencies.Add(shown);
                        if ((options & BOMViewEditOptions.OmitChildren) == 0)
                            revs[child.ItemId] = child;
                        if (!oneLevel) todo.Enqueue(child);
                    }
                }
            }
            if ((options & BOMViewEditOptions.ReturnLinksOnly) == 0)
                result.ItemRevisions = new ArrayList(revs.Values.ToList());
            return result;
        }

        static List<ItemIterationDependency> Rows(ItemRevision parent)
        {
            return Items.Links.Where(l => l.ParentItemVersion == parent.ItemIterationId).OrderBy(l => l.BOMOrder).ToList();
        }

        /// <summary>An item at its tip, or at the revision released and effective on the date (the tip when none is).</summary>
        static ItemRevision Resolve(long masterId, DateTime date, bool effective)
        {
            ItemRevision tip = Items.TipOrThrow(masterId);
            if (!effective) return tip;
            DateTime at = date == DateTime.MinValue ? DateTime.UtcNow : date;
            ItemRevision eff = Items.History(masterId).Where(i => i.Committed && i.LifeCycleState == Items.Released && Effectivity(i, at) == ItemEffectivity.Effective).LastOrDefault();
            return eff ?? tip;
        }

        /// <summary>Total quantity of every item below the root: the product of the quantities along each path, summed over paths.</summary>
        public static Dictionary<long, double> RolledUpQuantities(ItemRevision root, DateTime date, bool effective, bool oneLevel)
        {
            Dictionary<long, double> totals = new Dictionary<long, double>();
            Accumulate(root, 1.0, date, effective, oneLevel, totals, new HashSet<long> { root.ItemId });
            return totals;
        }

        static void Accumulate(ItemRevision parent, double factor, DateTime date, bool effective, bool oneLevel, Dictionary<long, double> totals, HashSet<long> path)
        {
            foreach (ItemIterationDependency row in Rows(parent))
            {
                double q = factor * row.Usage;
                double old;
                totals[row.ChildItemMaster] = totals.TryGetValue(row.ChildItemMaster, out old) ? old + q : q;
                if (oneLevel || !path.Add(row.ChildItemMaster)) continue;
                Accumulate(Resolve(row.ChildItemMaster, date, effective), q, date, effective, oneLevel, totals, path);
                path.Remove(row.ChildItemMaster);
            }
        }

        /// <summary>The masters below an item (all levels).</summary>
        static HashSet<long> Descendants(long masterId, DateTime date, bool effective)
        {
            HashSet<long> found = new HashSet<long>();
            Stack<long> todo = new Stack<long>();
            todo.Push(masterId);
            while (todo.Count > 0)
            {
                ItemRevision it = Items.Tip(todo.Pop());
                if (it == null) continue;
                foreach (ItemIterationDependency row in Rows(it))
                    if (found.Add(row.ChildItemMaster)) todo.Push(row.ChildItemMaster);
            }
            return found;
        }

        /// <summary>The BOM rows of these iterations (and, recursing, of their children's tips).</summary>
        public ArrayList GetItemBOMLinksByItemIterationIds(long[] itemIds, bool recurse)
        {
            ArrayList links = new ArrayList();
            foreach (long id in itemIds ?? new long[0])
                links.AddRange(Bom(Items.Iteration(id), DateTime.MinValue, false, recurse ? BOMViewEditOptions.Defaults : BOMViewEditOptions.ReturnOneLevelAtATime).ItemIterationDependencies);
            return links;
        }

        /// <summary>Compares the first-level BOMs of two item iterations: rows only in one of them (PropertyDefID 0,
        /// the child's number on its side) and rows whose quantity differs (PropertyDefID QuantityPropertyId).</summary>
        public BOMCompareResults BOMCompare(long primaryItemID, long secondaryItemID, DateTime primaryDate, DateTime secondaryDate,
            Enum primaryType, Enum secondaryType, Enum options, long[] propertyDefIDs)
        {
            ItemRevision primary = Items.Iteration(primaryItemID), secondary = Items.Iteration(secondaryItemID);
            BOMViewEditOptions opts = (BOMViewEditOptions)Convert.ToInt32(options) | BOMViewEditOptions.ReturnOneLevelAtATime;
            BOMLinksAndRevisions a = Bom(primary, primaryDate, Convert.ToInt32(primaryType) == (int)BOMType.Effective, opts);
            BOMLinksAndRevisions b = Bom(secondary, secondaryDate, Convert.ToInt32(secondaryType) == (int)BOMType.Effective, opts);
            List<ItemIterationDependency> rowsA = a.ItemIterationDependencies.Cast<ItemIterationDependency>().ToList();
            List<ItemIterationDependency> rowsB = b.ItemIterationDependencies.Cast<ItemIterationDependency>().ToList();
            List<BOMCompareDifference> diffs = new List<BOMCompareDifference>();
            foreach (ItemIterationDependency ra in rowsA)
            {
                ItemIterationDependency rb = rowsB.FirstOrDefault(r => r.ChildItemMaster == ra.ChildItemMaster);
                if (rb == null)
                    diffs.Add(new BOMCompareDifference { ItemIterationDependencyId = ra.Id, PropertyDefID = 0, PrimaryValue = Items.TipOrThrow(ra.ChildItemMaster).ItemNumber, SecondaryValue = null });
                else if (ra.Usage != rb.Usage)
                    diffs.Add(new BOMCompareDifference { ItemIterationDependencyId = ra.Id, PropertyDefID = QuantityPropertyId, PrimaryValue = ra.Usage, SecondaryValue = rb.Usage });
            }
            foreach (ItemIterationDependency rb in rowsB.Where(r => !rowsA.Any(x => x.ChildItemMaster == r.ChildItemMaster)))
                diffs.Add(new BOMCompareDifference { ItemIterationDependencyId = rb.Id, PropertyDefID = 0, PrimaryValue = null, SecondaryValue = Items.TipOrThrow(rb.ChildItemMaster).ItemNumber });
            BOMLinksAndRevisions both = new BOMLinksAndRevisions();
            both.ItemRevisions.AddRange(a.ItemRevisions);
            foreach (ItemRevision r in b.ItemRevisions)
                if (!both.ItemRevisions.Cast<ItemRevision>().Any(x => x.ItemIterationId == r.ItemIterationId)) both.ItemRevisions.Add(r);
            both.ItemIterationDependencies.AddRange(rowsA);
            both.ItemIterationDependencies.AddRange(rowsB);
            return new BOMCompareResults { BomLinksAndRevisions = both, Differences = diffs.ToArray(), OccurenceDifferences = new BOMCompareOccDifference[0] };
        }

        /// <summary>Moves BOM rows that use the source items over to the destination items (pairwise), in
        /// the tips of their parents (a new committed iteration each); returns the changed parents.</summary>
        public ArrayList ReassignComponentsToDifferentItems(long[] sourceItemIds, long[] destIds)
        {
            if (sourceItemIds == null || destIds == null || sourceItemIds.Length != destIds.Length)
                throw new CoreException(CoreErrCodes.E_INVALIDPARAMS);
            ArrayList changed = new ArrayList();
            for (int i = 0; i < sourceItemIds.Length; i++)
            {
                ItemRevision src = ChildTip(sourceItemIds[i]), dst = ChildTip(destIds[i]);
                foreach (ItemRevision parentTip in GetAllTipItemRevisions().Cast<ItemRevision>().Where(p => Rows(p).Any(r => r.ChildItemMaster == src.ItemId)).ToList())
                {
                    ItemRevision made = Items.NewIteration(parentTip, true, null);
                    foreach (ItemIterationDependency r in Rows(made).Where(r => r.ChildItemMaster == src.ItemId))
                        Items.Links.Update(r.Id, l => { l.ChildItemMaster = dst.ItemId; l.ChildItemVersion = dst.ItemIterationId; });
                    changed.Add(made);
                }
            }
            return changed;
        }

        #endregion

        #region Life cycle states and effectivity

        public ArrayList GetLifeCycleDefs() { return Items.List(Items.States.All()); }

        public LifeCycleDef GetLifeCycleDef(long id) { return Items.StateOrThrow(id); }

        /// <summary>Renames a state or changes its description (its successors stay).</summary>
        public void SetLifeCycleDef(Connectivity.Product.Objects.LifeCycleDef def)
        {
            if (def == null) throw new CoreException(CoreErrCodes.ArguementNull, "def");
            Items.StateOrThrow(def.Id);
            Items.States.Update(def.Id, s => { s.Name = def.Name; s.Description = def.Description; });
        }

        public void SetLifeCycleTransitionAction(long fromState, long toState, long action)
        {
            Transition(fromState, toState, t => t.Action = action);
        }

        public long GetLifeCycleTransitionAction(long fromState, long toState)
        {
            LifeCycleTransition t = Items.Transitions.Where(x => x.FromStateId == fromState && x.ToStateId == toState).FirstOrDefault();
            return t == null ? 0 : t.Action;
        }

        public void UpdateItemLifeCycleStateTransitionJobTypes(long fromStateId, long toStateId, string[] jobTypes)
        {
            Transition(fromStateId, toStateId, t => t.JobTypes = (jobTypes ?? new string[0]).ToList());
        }

        public List<List<string>> GetJobTypesByItemLifeCycleStateTransitionIds(long[] fromStateIds, long[] toStateIds)
        {
            List<List<string>> result = new List<List<string>>();
            for (int i = 0; i < fromStateIds.Length; i++)
            {
                LifeCycleTransition t = Items.Transitions.Where(x => x.FromStateId == fromStateIds[i] && x.ToStateId == toStateIds[i]).FirstOrDefault();
                result.Add(t == null ? new List<string>() : t.JobTypes);
            }
            return result;
        }

        static void Transition(long from, long to, Action<LifeCycleTransition> change)
        {
            Items.StateOrThrow(from);
            Items.StateOrThrow(to);
            LifeCycleTransition t = Items.Transitions.Where(x => x.FromStateId == from && x.ToStateId == to).FirstOrDefault()
                ?? Items.Transitions.Add(id => new LifeCycleTransition { Id = id, FromStateId = from, ToStateId = to });
            Items.Transitions.Update(t.Id, change);
        }

        /// <summary>The items' tips, checked to be free for a state change (no open edit).</summary>
        public ArrayList EditItemLifeCycleStates(long[] itemRevisionIds)
        {
            return Items.List((itemRevisionIds ?? new long[0]).Select(id =>
            {
                ItemRevision it = Items.Iteration(id);
                if (Items.OpenEdit(it.ItemId) != null)
                    throw Items.Restriction(ProductRestrictionCodes.ItemLocked, it.ItemNumber);
                return Items.TipOrThrow(it.ItemId);
            }));
        }

        public SetItemLifeCycleStateResults SetItemLifeCycleState(long[] itemIds, long lifeCycleState, bool applyToChildren)
        {
            return SetState(itemIds, lifeCycleState, applyToChildren, DateTime.MinValue, DateTime.MinValue, false, false);
        }

        public SetItemLifeCycleStateResults SetItemLifeCycleState(long[] itemIds, long lifeCycleState, bool applyToChildren, DateTime effectiveStart, DateTime effectiveEnd)
        {
            return SetState(itemIds, lifeCycleState, applyToChildren, effectiveStart, effectiveEnd, false, false);
        }

        public SetItemLifeCycleStateResults SetItemLifeCycleStateSkipRevisionBump(long[] itemIds, long lifeCycleState, bool applyToChildren)
        {
            return SetState(itemIds, lifeCycleState, applyToChildren, DateTime.MinValue, DateTime.MinValue, true, false);
        }

        public SetItemLifeCycleStateResults SetItemLifeCycleStateSkipRevisionBump(long[] itemIds, long lifeCycleState, bool applyToChildren, DateTime effectiveStart, DateTime effectiveEnd)
        {
            return SetState(itemIds, lifeCycleState, applyToChildren, effectiveStart, effectiveEnd, true, false);
        }

        /// <summary>
        /// Moves items to a life cycle state. Each item must allow the state as a successor of its own, have
        /// no open edit, and (when changed through items alone) not be restricted to change orders. Releasing
        /// a parent whose children are not released is restricted unless the children go along
        /// (applyToChildren: those become the optional items). With any primary restriction nothing changes.
        /// A released or obsolete item going back to Work in Progress gets the next revision unless the bump
        /// is skipped. Released items are effective from effectiveStart (now when not given) to effectiveEnd;
        /// the revision released before ends being effective then.
        /// </summary>
        internal SetItemLifeCycleStateResults SetState(long[] itemIds, long lifeCycleState, bool applyToChildren, DateTime effectiveStart, DateTime effectiveEnd, bool skipRevBump, bool byChangeOrder)
        {
            SetItemLifeCycleStateResults results = new SetItemLifeCycleStateResults();
            LifeCycleDef target = Items.StateOrThrow(lifeCycleState);
            List<ItemRevision> primary = (itemIds ?? new long[0]).Select(id => Items.TipOrThrow(Items.Iteration(id).ItemId)).GroupBy(t => t.ItemId).Select(g => g.First()).ToList();
            List<ItemRevision> optional = new List<ItemRevision>();
            foreach (ItemRevision tip in primary)
            {
                CheckTransition(tip, target, byChangeOrder, results.PrimaryRestrictions);
                if (lifeCycleState != Items.Released) continue;
                foreach (long childId in Descendants(tip.ItemId, DateTime.MinValue, false))
                {
                    ItemRevision child = Items.TipOrThrow(childId);
                    if (child.LifeCycleState == Items.Released || primary.Any(p => p.ItemId == childId) || optional.Any(o => o.ItemId == childId)) continue;
                    if (applyToChildren)
                    {
                        optional.Add(child);
                        CheckTransition(child, target, byChangeOrder, results.OptionalRestrictions);
                    }
                    else
                        results.PrimaryRestrictions.Add(new ProductRestriction(ProductRestrictionCodes.ItemChildPreventsState, tip.ItemNumber, child.ItemNumber, target.Name));
                }
            }
            if (lifeCycleState == Items.Obsolete)
                foreach (ItemRevision tip in primary)
                    foreach (ItemIterationDependency l in Items.Links.Where(l => l.ChildItemMaster == tip.ItemId))
                    {
                        ItemRevision parent = Items.Tip(l.ParentItemMaster);
                        if (parent != null && parent.ItemIterationId == l.ParentItemVersion && parent.LifeCycleState != Items.Obsolete && !primary.Any(p => p.ItemId == parent.ItemId))
                            results.Warnings.Add(new ProductRestriction(ProductRestrictionCodes.ItemParentPreventsState, tip.ItemNumber, parent.ItemNumber, target.Name));
                    }
            if (results.PrimaryRestrictions.Count > 0 || results.OptionalRestrictions.Count > 0)
                return results;
            foreach (ItemRevision tip in primary)
                results.PrimaryItems.Add(ChangeState(tip, target, effectiveStart, effectiveEnd, skipRevBump));
            foreach (ItemRevision child in optional)
                results.OptionalItems.Add(ChangeState(child, target, effectiveStart, effectiveEnd, skipRevBump));
            return results;
        }

        void CheckTransition(ItemRevision tip, LifeCycleDef target, bool byChangeOrder, ProductRestrictions restrictions)
        {
            LifeCycleDef from = Items.StateOrThrow(tip.LifeCycleState);
            if (Items.OpenEdit(tip.ItemId) != null)
                restrictions.Add(new ProductRestriction(ProductRestrictionCodes.ItemLocked, tip.ItemNumber, tip.Title, from.Name));
            else if (from.Id != target.Id && !from.Successors.Cast<object>().Any(s => Convert.ToInt64(s) == target.Id))
                restrictions.Add(new ProductRestriction(ProductRestrictionCodes.ItemInvalidStateTransition, tip.ItemNumber, from.Name, target.Name));
            else if (!byChangeOrder && Items.Settings.RestrictLifeCycleStateChangeToChangeOrder)
                restrictions.Add(new ProductRestriction(ProductRestrictionCodes.ItemManualLifeCycleStateChangeNotAllowed, tip.ItemNumber, from.Name, target.Name));
        }

        static ItemRevision ChangeState(ItemRevision tip, LifeCycleDef target, DateTime effectiveStart, DateTime effectiveEnd, bool skipRevBump)
        {
            bool bump = !skipRevBump && target.Id == Items.WorkInProgress && (tip.LifeCycleState == Items.Released || tip.LifeCycleState == Items.Obsolete);
            ItemRevision made = Items.NewIteration(tip, false, bump ? Items.NextRevision(tip.RevisionNumber) : null);
            made.LifeCycleState = target.Id;
            made.Comment = "State changed to " + target.Name;
            if (target.EffectivityApplies)
            {
                made.ItemEffectivityStart = effectiveStart == DateTime.MinValue ? DateTime.UtcNow : effectiveStart;
                made.ItemEffectivityEnd = effectiveEnd == DateTime.MinValue ? DateTime.MaxValue : effectiveEnd;
                foreach (ItemRevision earlier in Items.History(tip.ItemId).Where(i => i.Committed && i.Id != made.Id && i.LifeCycleState == Items.Released && i.ItemEffectivityEnd > made.ItemEffectivityStart))
                    Items.Iterations.Update(earlier.ItemIterationId, i => i.ItemEffectivityEnd = made.ItemEffectivityStart);
            }
            else if (target.Id == Items.Obsolete)
                made.ItemEffectivityEnd = DateTime.UtcNow;
            made.Committed = true;
            Items.Iterations.Put(made.ItemIterationId, made);
            return made;
        }

        /// <summary>Sets the effectivity of revisions (their tips): a new iteration each, committed when asked.</summary>
        public ArrayList UpdateItemEffectivities(long[] itemRevisionIds, DateTime[] effectiveStarts, DateTime[] effectiveEnds, bool commitChanges)
        {
            if (itemRevisionIds == null || effectiveStarts == null || effectiveEnds == null || itemRevisionIds.Length != effectiveStarts.Length || itemRevisionIds.Length != effectiveEnds.Length)
                throw new CoreException(CoreErrCodes.E_INVALIDPARAMS);
            ArrayList result = new ArrayList();
            for (int i = 0; i < itemRevisionIds.Length; i++)
            {
                ItemRevision given = Items.Iteration(itemRevisionIds[i]);
                if (effectiveEnds[i] != DateTime.MinValue && effectiveEnds[i] < effectiveStarts[i])
                    throw new CoreException(CoreErrCodes.E_INVALIDPARAMS, "effectivity");
                ItemRevision target = Items.OpenEdit(given.ItemId) ?? Items.NewIteration(Items.TipOrThrow(given.ItemId), false, null);
                target.ItemEffectivityStart = effectiveStarts[i];
                target.ItemEffectivityEnd = effectiveEnds[i];
                target.Committed = commitChanges || target.Committed;
                Items.Iterations.Put(target.ItemIterationId, target);
                result.Add(target);
            }
            return result;
        }

        /// <summary>Effective when released and the date lies in [start, end); Pending before start; Expired
        /// after an end the item reached obsolete or ended without a successor; Superseded when a later
        /// revision took over; NotEffective when not released.</summary>
        internal static ItemEffectivity Effectivity(ItemRevision it, DateTime date)
        {
            if (it.LifeCycleState != Items.Released || it.ItemEffectivityStart == DateTime.MinValue)
                return it.LifeCycleState == Items.Obsolete ? ItemEffectivity.Expired : ItemEffectivity.NotEffective;
            if (date < it.ItemEffectivityStart) return ItemEffectivity.Pending;
            if (it.ItemEffectivityEnd == DateTime.MinValue || it.ItemEffectivityEnd == DateTime.MaxValue || date < it.ItemEffectivityEnd)
                return ItemEffectivity.Effective;
            bool later = Items.History(it.ItemId).Any(i => i.Committed && i.Id != it.Id && i.LifeCycleState == Items.Released && i.ItemEffectivityStart >= it.ItemEffectivityEnd);
            return later ? ItemEffectivity.Superseded : ItemEffectivity.Expired;
        }

        public ArrayList GetItemEffectivityByItemIdsAndDate(long[] itemIds, DateTime dateOfInterest)
        {
            return Items.List((itemIds ?? new long[0]).Select(id => new ItemAndEffectivity { Id = id, ItemEffectivity = Effectivity(Items.Iteration(id), dateOfInterest) }));
        }

        /// <summary>The released revisions of an item (their last iteration), oldest first.</summary>
        public ReleasedRevisionsInfo GetReleasedRevisions(long itemMasterId)
        {
            Items.Master(itemMasterId);
            List<ItemRevision> released = Items.History(itemMasterId).Where(i => i.Committed && i.LifeCycleState == Items.Released).GroupBy(i => i.Id).Select(g => g.Last()).ToList();
            return new ReleasedRevisionsInfo
            {
                HasCurrentlyEffectiveRevision = released.Any(i => Effectivity(i, DateTime.UtcNow) == ItemEffectivity.Effective),
                Items = released.Select(i => new ReleasedRevisionsInfoItem { ItemIterationId = i.ItemIterationId, Date = i.ItemEffectivityStart, RevisionName = i.RevisionNumber }).ToArray()
            };
        }

        /// <summary>What rolling items back to the state before their last change would give: the earlier
        /// iteration of each (restricted when there is none).</summary>
        public RollbackItemLifeCycleStatesInfo RollbackItemLifeCycleStates(long[] itemMasterIds, bool includeItemsInSameFile)
        {
            RollbackItemLifeCycleStatesInfo info = new RollbackItemLifeCycleStatesInfo();
            FillRollback(info, itemMasterIds);
            return info;
        }

        internal static void FillRollback(RollbackItemLifeCycleStatesInfo info, long[] itemMasterIds)
        {
            foreach (long masterId in itemMasterIds ?? new long[0])
            {
                ItemRevision tip = Items.TipOrThrow(masterId);
                ItemRevision before = RollbackTarget(tip);
                if (before == null)
                    info.Restrictions.Add(new ProductRestriction(ProductRestrictionCodes.ItemHasNoStateToRollbackTo, tip.ItemNumber, tip.Title, Items.StateOrThrow(tip.LifeCycleState).Name));
                else
                    info.ItemRevisions.Add(before);
            }
        }

        /// <summary>The last committed iteration before the tip's state was entered, in another state.</summary>
        static ItemRevision RollbackTarget(ItemRevision tip)
        {
            return Items.History(tip.ItemId).Where(i => i.Committed && i.IterationNumber < tip.IterationNumber && i.LifeCycleState != tip.LifeCycleState).LastOrDefault();
        }

        /// <summary>Rolls items back: each gets a new tip made from its iteration before the last state change.</summary>
        public void CommitRollbackItemLifeCycleStates(long[] itemMasterIds, bool includeItemsInSameFile)
        {
            RollbackItemLifeCycleStatesInfo info = RollbackItemLifeCycleStates(itemMasterIds, includeItemsInSameFile);
            if (info.Restrictions.Count > 0)
            {
                Restrictions r = new Restrictions();
                foreach (ProductRestriction p in info.Restrictions) r.Add(p);
                throw r;
            }
            foreach (ItemRevision before in info.ItemRevisions)
            {
                ItemRevision tip = Items.TipOrThrow(before.ItemId);
                ItemRevision made = Items.NewIteration(before, true, null);
                Items.Iterations.Update(made.ItemIterationId, i => i.Comment = "Rolled back from " + Items.StateOrThrow(tip.LifeCycleState).Name);
            }
        }

        /// <summary>A rollback is only looked at until it is committed: nothing is held to undo.</summary>
        public void UndoRollbackItemLifeCycleStates(long[] itemMasterIds, bool includeItemsInSameFile)
        {
            foreach (long id in itemMasterIds ?? new long[0]) Items.TipOrThrow(id);
        }

        public ACL GetItemLifeCycleStatesACL()
        {
            long aclId = Items.Settings.ItemLifeCycleStatesAclId;
            ACL acl = aclId == 0 ? null : Connectivity.Server.Storage.Store.Table<ACL>("ItemLifeCycleStatesAcl").Find(aclId);
            return acl ?? new ACL { Id = 0, Type = AclType.System, Entries = new List<ACE>() };
        }

        public void UpdateItemLifeCycleStatesACLAndSecurity(bool useACL, ACE[] entries)
        {
            ACL acl = Connectivity.Server.Storage.Store.Table<ACL>("ItemLifeCycleStatesAcl").Add(id => new ACL { Id = id, Type = AclType.System, Entries = (entries ?? new ACE[0]).ToList() });
            Items.SaveSettings(s => { s.UseACLForItemLifeCycleStates = useACL; s.ItemLifeCycleStatesAclId = acl.Id; });
        }

        #endregion
    }
}
