// Part of the client stand-in for the item service (Connectivity.Services.Item.ItemServices): the
// server's engine that assigns items to files ("promote") and updates items from their files,
// computed from the in-memory vault. A promote gathers the selected files with every file they use
// (the components), orders them children first, then makes for each component a pending item
// iteration: a new item for a file no item is linked to (primary link), a new iteration of the
// linked item when the file has a newer version than the one linked, else the item as it is. The
// BOM of a new or updated item is the files it uses, a row per child item with the number of uses
// as quantity. Nothing is committed: the wizard commits (UpdateAndCommitItems) or drops them.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Connections;
using Connectivity.Client;
using Connectivity.Services.Document;

namespace Connectivity.Services.Item
{
    public partial class ItemServices
    {
        /// <summary>Gathers the files (latest versions) and every file they use as the user's promote components.</summary>
        public void AddPromoteComponents(Connection connection, List<long> fileVersionIds)
        {
            VaultStore store = Store(connection);
            PromoteSession session = StartPromote(connection);
            foreach (long id in fileVersionIds)
            {
                FileVersion version = LatestFileVersion(store, id);
                if (!session.Roots.Contains(version.Id))
                    session.Roots.Add(version.Id);
                AddComponent(store, session, version.Id);
            }
        }

        /// <summary>Gathers the primary files of the items (their latest versions) as the user's components.</summary>
        public void UpdatePromoteComponents(Connection connection, List<ItemRevision> itemRevisions)
        {
            VaultStore store = Store(connection);
            PromoteSession session = StartPromote(connection);
            foreach (ItemRevision rev in itemRevisions)
            {
                ItemFileLink primary = PrimaryLink(store, store.TipOf(rev.MasterID) ?? rev);
                if (primary == null)
                    throw new ServerException(1340, "Item " + rev.ItemNumber + " has no primary file to update from.");
                FileVersion version = LatestFileVersion(store, primary.FileIterationID);
                if (!session.Roots.Contains(version.Id))
                    session.Roots.Add(version.Id);
                AddComponent(store, session, version.Id);
            }
        }

        /// <summary>The components, each after the files it uses; the date locks the order for PromoteComponents.</summary>
        public long[] GetPromoteComponentOrder(Connection connection, out DateTime transactionLockDate)
        {
            PromoteSession session = Session(connection);
            List<long> order = new List<long>();
            foreach (long id in session.Components)
                Visit(Store(connection), session, id, order, new HashSet<long>());
            session.Order = order;
            session.LockDate = transactionLockDate = DateTime.Now;
            return order.ToArray();
        }

        /// <summary>Makes the pending item iteration of each component (in the order given, children first).</summary>
        public void PromoteComponents(Connection connection, DateTime transactionLockDate, long[] componentIds)
        {
            VaultStore store = Store(connection);
            PromoteSession session = Session(connection, transactionLockDate);
            foreach (long id in componentIds)
            {
                if (!session.Components.Contains(id))
                    throw new ServerException(1341, "File version " + id + " is not a component of this promote.");
                if (!session.ItemOfFile.ContainsKey(id))
                    PromoteComponent(store, session, connection, id);
            }
        }

        /// <summary>The items, BOM rows and file links made by the promote (its roots: the items of the selected files).</summary>
        public ItemsAndFiles PromoteFileIterations(Connection connection, DateTime transactionLockDate)
        {
            return PromoteResult(Store(connection), Session(connection, transactionLockDate));
        }

        public ItemsAndFiles UpdateItemsFromFiles(Connection connection, DateTime transactionLockDate)
        {
            return PromoteResult(Store(connection), Session(connection, transactionLockDate));
        }

        /// <summary>
        /// Gives the components of pending items to other items instead (a duplicate chosen in the
        /// wizard): each target is opened for edit and takes over the file links and BOM rows of its
        /// source, and the rows that used the source use the target. The targets are returned.
        /// </summary>
        public List<ItemRevision> ReassignComponentToItem(Connection connection, List<long> fromIterationIds, List<long> toIterationIds)
        {
            VaultStore store = Store(connection);
            List<ItemRevision> targets = new List<ItemRevision>();
            for (int i = 0; i < fromIterationIds.Count; i++)
            {
                Pending(store, fromIterationIds[i]);
                ItemRevision to = store.FindIteration(toIterationIds[i]);
                if (to == null)
                    throw new ServerException(1300, "No item iteration " + toIterationIds[i]);
                if (!store.PendingIterations.ContainsKey(to.IterationID))
                    to = store.FindIteration(EditItemRevision(connection, to).IterationID);
                long from = fromIterationIds[i];
                store.ItemFileLinks.RemoveAll(l => l.ItemIterationID == to.IterationID && AssociationOf(l.Type) != FileAssociation.AssociationType.Attachment);
                store.BomLinks.RemoveAll(l => l.ParentItemIterationID == to.IterationID);
                foreach (ItemFileLink link in store.ItemFileLinks.Where(l => l.ItemIterationID == from))
                    link.ItemIterationID = to.IterationID;
                foreach (ItemIterationDependency link in store.BomLinks)
                {
                    if (link.ParentItemIterationID == from)
                        link.ParentItemIterationID = to.IterationID;
                    if (link.ChildItemIterationID == from)
                        link.ChildItemIterationID = to.IterationID;
                }
                to.Status = ItemRevision.RevisionStatus.Updated;
                PromoteSession session;
                if (store.PromoteSessions.TryGetValue(connection.UserID, out session))
                    foreach (long file in session.ItemOfFile.Where(p => p.Value == from).Select(p => p.Key).ToList())
                        session.ItemOfFile[file] = to.IterationID;
                targets.Add(to.Clone());
            }
            return targets;
        }

        #region promote helpers

        /// <summary>Starts the user's promote; what an earlier one left uncommitted (a promote the add-in stopped) is dropped.</summary>
        PromoteSession StartPromote(Connection connection)
        {
            VaultStore store = Store(connection);
            PromoteSession earlier;
            if (store.PromoteSessions.TryGetValue(connection.UserID, out earlier))
                DeleteUncommittedItemIterations(connection, earlier.ItemOfFile.Values.Distinct()
                    .Where(store.PendingIterations.ContainsKey).Select(id => store.PendingIterations[id]).ToList());
            return store.PromoteSessions[connection.UserID] = new PromoteSession();
        }

        static PromoteSession Session(Connection connection)
        {
            PromoteSession session;
            if (!Store(connection).PromoteSessions.TryGetValue(connection.UserID, out session))
                throw new ServerException(1342, "No promote in progress.");
            return session;
        }

        /// <summary>The user's promote; the error 1343 when the lock date is not the one the order was given with.</summary>
        static PromoteSession Session(Connection connection, DateTime transactionLockDate)
        {
            PromoteSession session = Session(connection);
            if (session.Order == null || session.LockDate != transactionLockDate)
                throw new ServerException(1343, "The promote transaction is not locked at " + transactionLockDate + ".");
            return session;
        }

        static FileVersion LatestFileVersion(VaultStore store, long fileVersionId)
        {
            FileVersion version = store.FileVersions.FirstOrDefault(f => f.Id == fileVersionId);
            if (version == null)
                throw new ServerException(1000, "No file version " + fileVersionId);
            return store.FileVersions.Where(f => f.MasterId == version.MasterId).OrderBy(f => f.VersionNumber).Last();
        }

        /// <summary>The files a version uses, each with the number of its uses, in the order first used.</summary>
        static List<KeyValuePair<long, int>> UsedFiles(VaultStore store, long fileVersionId)
        {
            return store.FileDependencies.Where(d => d.Key == fileVersionId).GroupBy(d => LatestFileVersion(store, d.Value).Id)
                .Select(g => new KeyValuePair<long, int>(g.Key, g.Count())).ToList();
        }

        static void AddComponent(VaultStore store, PromoteSession session, long fileVersionId)
        {
            if (session.Components.Contains(fileVersionId))
                return;
            session.Components.Add(fileVersionId);
            foreach (KeyValuePair<long, int> used in UsedFiles(store, fileVersionId))
                AddComponent(store, session, used.Key);
        }

        static void Visit(VaultStore store, PromoteSession session, long fileVersionId, List<long> order, HashSet<long> path)
        {
            if (order.Contains(fileVersionId) || !path.Add(fileVersionId))
                return;
            foreach (KeyValuePair<long, int> used in UsedFiles(store, fileVersionId))
                Visit(store, session, used.Key, order, path);
            order.Add(fileVersionId);
        }

        /// <summary>The primary (or standard component) link of an item iteration, if any.</summary>
        static ItemFileLink PrimaryLink(VaultStore store, ItemRevision rev)
        {
            return store.ItemFileLinks.FirstOrDefault(l => l.ItemIterationID == rev.IterationID
                && (l.Type == ItemFileLinkType.PRIMARY || l.Type == ItemFileLinkType.STANDARD_COMPONENT));
        }

        void PromoteComponent(VaultStore store, PromoteSession session, Connection connection, long fileVersionId)
        {
            FileVersion file = store.FileVersions.First(f => f.Id == fileVersionId);
            ItemRevision tip = store.TipIterations().FirstOrDefault(t =>
            {
                ItemFileLink link = PrimaryLink(store, t);
                return link != null && store.FileVersions.First(f => f.Id == link.FileIterationID).MasterId == file.MasterId;
            });
            ItemRevision item;
            if (tip == null)
            {
                item = store.FindIteration(AddItemRevision(connection, DefaultCategoryId(store)).IterationID);
                item.Title = System.IO.Path.GetFileNameWithoutExtension(file.Name);
                item.Status = ItemRevision.RevisionStatus.Added;
                store.AddItemFileLink(item.IterationID, file.Id, ItemFileLinkType.PRIMARY);
            }
            else if (PrimaryLink(store, tip).FileIterationID != file.Id)
            {
                item = store.FindIteration(EditItemRevision(connection, tip).IterationID);
                item.Status = ItemRevision.RevisionStatus.Updated;
                if (item.LifecycleID != VaultStore.WorkInProgressStateId)
                    session.NonWipUpdates.Add(item.IterationID);
                ItemFileLink primary = PrimaryLink(store, item);
                primary.FileIterationID = file.Id;
                primary.FileCloaked = file.Cloaked;
            }
            else
            {
                session.ItemOfFile[fileVersionId] = tip.IterationID;
                return;
            }
            session.ItemOfFile[fileVersionId] = item.IterationID;
            store.BomLinks.RemoveAll(l => l.ParentItemIterationID == item.IterationID);
            foreach (KeyValuePair<long, int> used in UsedFiles(store, fileVersionId))
            {
                long child;
                if (session.ItemOfFile.TryGetValue(used.Key, out child))
                    store.AddBomLink(item.IterationID, child, used.Value);
            }
        }

        static long DefaultCategoryId(VaultStore store)
        {
            return (store.FindCategory("ITEM", "General") ?? store.GetCategories("ITEM")[0]).ID;
        }

        static ItemsAndFiles PromoteResult(VaultStore store, PromoteSession session)
        {
            ItemsAndFiles result = new ItemsAndFiles();
            List<long> iterations = session.Order.Where(session.ItemOfFile.ContainsKey).Select(f => session.ItemOfFile[f]).Distinct().ToList();
            foreach (long id in iterations)
            {
                ItemRevision rev = store.FindIteration(id);
                result.ItemRevisions.Add(rev.Clone());
                result.BOMLinks.AddRange(store.BomLinks.Where(l => l.ParentItemIterationID == id).Select(l => l.Clone()));
                result.FileLinks.AddRange(store.ItemFileLinks.Where(l => l.ItemIterationID == id && AssociationOf(l.Type) != FileAssociation.AssociationType.Attachment));
            }
            foreach (long root in session.Roots)
                if (session.ItemOfFile.ContainsKey(root) && !result.RootNodes.Contains(session.ItemOfFile[root]))
                    result.RootNodes.Add(session.ItemOfFile[root]);
            result.NonWIPUpdates.AddRange(session.NonWipUpdates.Where(iterations.Contains));
            return result;
        }

        #endregion
    }
}

namespace Connectivity.Client
{
    /// <summary>A user's promote (or update from files) in progress: its components and the items made for them.</summary>
    public class PromoteSession
    {
        /// <summary>The selected files (latest versions).</summary>
        public readonly List<long> Roots = new List<long>();
        /// <summary>The selected files and every file they use.</summary>
        public readonly List<long> Components = new List<long>();
        /// <summary>The components children first, once the order was asked for.</summary>
        public List<long> Order;
        public DateTime LockDate;
        /// <summary>The item iteration made (or kept) for each component.</summary>
        public readonly Dictionary<long, long> ItemOfFile = new Dictionary<long, long>();
        public readonly List<long> NonWipUpdates = new List<long>();
    }

    public partial class VaultStore
    {
        /// <summary>The promote in progress of each user (by user id).</summary>
        public readonly Dictionary<long, PromoteSession> PromoteSessions = new Dictionary<long, PromoteSession>();

    }
}
