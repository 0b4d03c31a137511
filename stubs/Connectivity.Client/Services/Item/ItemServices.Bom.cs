// Part of the client stand-in for the item service (Connectivity.Services.Item.ItemServices): the
// bills of materials and where-used answers, computed from the BOM links of the in-memory vault.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Connections;
using Connectivity.Client;

namespace Connectivity.Services.Item
{
    public partial class ItemServices
    {
        /// <summary>
        /// The iteration of an item that a BOM shows: the tip for the tip BOM, else the last iteration
        /// made on or before the date.
        /// </summary>
        static ItemRevision IterationAt(VaultStore store, long masterId, DateTime date, BOMLinkAndRevisions.BOMType type)
        {
            if (type == BOMLinkAndRevisions.BOMType.BOM_TYPE_TIP_REVISION)
                return store.TipOf(masterId);
            return store.ItemIterations.Where(i => i.MasterID == masterId && i.CreateDate <= date)
                .OrderBy(i => i.CreateDate).LastOrDefault() ?? store.TipOf(masterId);
        }

        /// <summary>
        /// The BOM of an iteration: its links and the revisions they reach, every level down (one with
        /// SingleLevel); a child is shown at its iteration for the BOM type and date; all BOMs (AllBoms)
        /// add where the item is used. The root is the first revision; an unknown iteration is the error 1300.
        /// </summary>
        public BOMLinkAndRevisions GetAllBOMLinksAndRevisionsByDate(Connection connection, long iterationId, DateTime date,
            BOMLinkAndRevisions.BOMType type, BOMLinkAndRevisions.BOMViewEditOptions options)
        {
            VaultStore store = Store(connection);
            ItemRevision root = store.FindIteration(iterationId);
            if (root == null)
                throw new ServerException(1300, "No item iteration " + iterationId);
            BOMLinkAndRevisions result = new BOMLinkAndRevisions();
            result.Add(root.Clone());
            HashSet<long> seen = new HashSet<long> { root.IterationID };
            Queue<long> parents = new Queue<long>();
            parents.Enqueue(root.IterationID);
            while (parents.Count > 0)
            {
                long parentId = parents.Dequeue();
                foreach (ItemIterationDependency link in store.BomLinks.Where(l => l.ParentItemIterationID == parentId).OrderBy(l => l.BOMOrder))
                {
                    ItemRevision child = IterationAt(store, store.FindIteration(link.ChildItemIterationID).MasterID, date, type);
                    ItemIterationDependency shown = link.Clone();
                    shown.ChildItemIterationID = child.IterationID;
                    result.Add(shown);
                    if (seen.Add(child.IterationID))
                    {
                        result.Add(child.Clone());
                        if ((options & BOMLinkAndRevisions.BOMViewEditOptions.SingleLevel) == 0)
                            parents.Enqueue(child.IterationID);
                    }
                }
            }
            // All BOMs: the BOMs the item is used in too (the links from its parents, every level up).
            if (type == BOMLinkAndRevisions.BOMType.AllBoms)
            {
                BOMLinkAndRevisions whereUsed = GetItemBOMWhereUsed(connection, iterationId, date, type);
                foreach (ItemIterationDependency link in whereUsed.GetItemIterationDependencies())
                    result.Add(link);
                foreach (ItemRevision parent in whereUsed.GetItemRevisions().Where(r => seen.Add(r.IterationID)))
                    result.Add(parent);
            }
            return result;
        }

        /// <summary>
        /// Where an item is used: the links from every parent whose BOM (at its iteration for the type
        /// and date) holds the item, every level up, and the parents' revisions. The item itself is the
        /// first revision.
        /// </summary>
        public BOMLinkAndRevisions GetItemBOMWhereUsed(Connection connection, long iterationId, DateTime date,
            BOMLinkAndRevisions.BOMType type)
        {
            VaultStore store = Store(connection);
            ItemRevision item = store.FindIteration(iterationId);
            if (item == null)
                throw new ServerException(1300, "No item iteration " + iterationId);
            BOMLinkAndRevisions result = new BOMLinkAndRevisions();
            result.Add(item.Clone());
            HashSet<long> seen = new HashSet<long> { item.MasterID };
            Queue<ItemRevision> children = new Queue<ItemRevision>();
            children.Enqueue(item);
            while (children.Count > 0)
            {
                ItemRevision child = children.Dequeue();
                foreach (ItemIterationDependency link in store.BomLinks)
                {
                    ItemRevision linkedChild = store.FindIteration(link.ChildItemIterationID);
                    ItemRevision linkParent = store.FindIteration(link.ParentItemIterationID);
                    if (linkedChild.MasterID != child.MasterID)
                        continue;
                    ItemRevision parent = IterationAt(store, linkParent.MasterID, date, type);
                    if (parent.IterationID != linkParent.IterationID)
                        continue;
                    ItemIterationDependency shown = link.Clone();
                    shown.ChildItemIterationID = child.IterationID;
                    result.Add(shown);
                    if (seen.Add(parent.MasterID))
                    {
                        result.Add(parent.Clone());
                        children.Enqueue(parent);
                    }
                }
            }
            return result;
        }
    }
}
