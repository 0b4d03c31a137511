// Stand-in for the server core's Connectivity.Product.Services.ItemService, part three: files linked to
// items (primary, secondary, ... links and attachments) and promote: files become items (a staged
// component per file, promoted in order into a new item or a new iteration of the item whose primary
// file it is), with the results read back by the promote's time stamp.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Connectivity.Core.Exceptions;
using Connectivity.Document.Objects;
using Connectivity.Product.Objects;
using Connectivity.Server.Storage;

namespace Connectivity.Product.Services
{
    /// <summary>A file staged for promote (store row), by the user and time stamp of one promote.</summary>
    public partial class PromoteComponent
    {
        public long Id { get; set; }
        public long UserId { get; set; }
        public DateTime Timestamp { get; set; }
        public long FileId { get; set; }
        /// <summary>The item whose files are updated (UpdatePromoteComponents), else 0.</summary>
        public long ItemMasterId { get; set; }
        /// <summary>After promote: the iteration made, and 0 new / 1 updated.</summary>
        public long ItemIterationId { get; set; }
        public int Status { get; set; }
    }

    public partial class ItemService
    {
        static Table<PromoteComponent> Staged { get { return Store.Table<PromoteComponent>("ItemPromoteComponent"); } }

        #region File links and attachments

        /// <summary>Replaces the links of one type of an iteration by links to these files (null: unchanged).</summary>
        static void SetFileLinks(long iterationId, ItemFileLinkType type, long[] fileIds)
        {
            if (fileIds == null) return;
            foreach (ItemFileLink f in Items.FileLinks.Where(f => f.ParentItemIteration == iterationId && f.Type == type))
                Items.FileLinks.Remove(f.Id);
            foreach (long fileId in fileIds.Distinct())
                Items.FileLinks.Add(id => new ItemFileLink { Id = id, ParentItemIteration = iterationId, ChildFileIteration = fileId, FileName = Files.Name(fileId), IterationNumber = Files.Version(fileId), Type = type });
        }

        static bool Matches(ItemFileLinkType type, ItemFileLinkTypeOptions options)
        {
            return ((int)options & (1 << (int)type)) != 0;
        }

        public ArrayList GetItemFileLinks(long[] itemIds, Enum linkTypeOptions)
        {
            ItemFileLinkTypeOptions options = (ItemFileLinkTypeOptions)Convert.ToInt32(linkTypeOptions);
            ArrayList links = new ArrayList();
            foreach (long id in itemIds ?? new long[0])
            {
                Items.Iteration(id);
                links.AddRange(Items.FileLinks.Where(f => f.ParentItemIteration == id && Matches(f.Type, options)));
            }
            return links;
        }

        /// <summary>The tips of the items whose tip links this file (any version of it) in one of the link types.</summary>
        public ArrayList GetItemRevisionsByFileIdAndLinkTypeOptions(long fileId, Enum linkTypeOptions)
        {
            ItemFileLinkTypeOptions options = (ItemFileLinkTypeOptions)Convert.ToInt32(linkTypeOptions);
            HashSet<long> versions = new HashSet<long>(Files.Versions(fileId));
            return Items.List(GetAllTipItemRevisions().Cast<ItemRevision>()
                .Where(t => Items.FileLinks.Where(f => f.ParentItemIteration == t.ItemIterationId && versions.Contains(f.ChildFileIteration) && Matches(f.Type, options)).Any()));
        }

        public ArrayList GetItemRevisionsByFileId(long fileId)
        {
            return GetItemRevisionsByFileIdAndLinkTypeOptions(fileId, (ItemFileLinkTypeOptions)63);
        }

        public ArrayList GetItemRevisionsByAttachmentId(long fileId)
        {
            HashSet<long> versions = new HashSet<long>(Files.Versions(fileId));
            return Items.List(GetAllTipItemRevisions().Cast<ItemRevision>().Where(t =>
            {
                ItemIterationAttachment a = Items.Attachments.Find(t.ItemIterationId);
                return a != null && a.Attachments != null && a.Attachments.Any(p => versions.Contains(p.IterationID));
            }));
        }

        public PinnedAttachment[] GetItemIterationAttachments(long itemId)
        {
            Items.Iteration(itemId);
            ItemIterationAttachment a = Items.Attachments.Find(itemId);
            return a == null || a.Attachments == null ? new PinnedAttachment[0] : a.Attachments;
        }

        public ItemIterationAttachment[] GetItemIterationAttachments(long[] itemIds)
        {
            return (itemIds ?? new long[0]).Select(id => new ItemIterationAttachment { Id = id, ItemIterationId = id, Attachments = GetItemIterationAttachments(id) }).ToArray();
        }

        /// <summary>The files to pack with an item and its BOM: primary and secondary links (and attachments
        /// when asked) of the item and every item below it.</summary>
        public ItemPackAndGoInfo[] GetItemPackAndGoInfo(long parentItemIterationId, Enum bomType, DateTime dateOfInterest, bool includeAttachments)
        {
            ItemRevision root = Items.Iteration(parentItemIterationId);
            bool effective = Convert.ToInt32(bomType) == (int)BOMType.Effective;
            List<ItemRevision> all = new List<ItemRevision> { root };
            all.AddRange(Bom(root, dateOfInterest, effective, BOMViewEditOptions.Defaults).ItemRevisions.Cast<ItemRevision>().Where(r => r.ItemId != root.ItemId));
            List<ItemPackAndGoInfo> result = new List<ItemPackAndGoInfo>();
            foreach (ItemRevision it in all)
            {
                foreach (ItemFileLink f in Items.FileLinks.Where(f => f.ParentItemIteration == it.ItemIterationId))
                    result.Add(new ItemPackAndGoInfo { FileIterationId = f.ChildFileIteration, AssociationType = f.Type == ItemFileLinkType.Primary || f.Type == ItemFileLinkType.PrimarySub ? (it == root ? ItemBOMFileAssocicationType.RootPrimary : ItemBOMFileAssocicationType.Primary) : f.Type == ItemFileLinkType.StandardComponent ? ItemBOMFileAssocicationType.StandardComponent : f.Type == ItemFileLinkType.Tertiary ? ItemBOMFileAssocicationType.Tertiary : ItemBOMFileAssocicationType.Secondary });
                if (includeAttachments)
                    result.AddRange(GetItemIterationAttachments(it.ItemIterationId).Select(a => new ItemPackAndGoInfo { FileIterationId = a.IterationID, AssociationType = ItemBOMFileAssocicationType.Attachment }));
            }
            return result.GroupBy(p => p.FileIterationId).Select(g => g.First()).ToArray();
        }

        #endregion

        #region Promote

        /// <summary>Drops the current user's staged promote.</summary>
        public void PFBB_PurgeData()
        {
            long user = Items.UserId;
            foreach (PromoteComponent c in Staged.Where(c => c.UserId == user)) Staged.Remove(c.Id);
        }

        /// <summary>The BOM data of each file to promote (file id to the ids of the files it uses), and the
        /// files whose items are made first.</summary>
        public Hashtable GetBOMBlobsForPromote(long[] fileIds, out ArrayList creationOrThumbnailFileIds)
        {
            if (fileIds == null || fileIds.Length == 0)
                throw new CoreException(CoreErrCodes.E_INVALIDPARAMS, "fileIds");
            Hashtable blobs = new Hashtable();
            foreach (long fileId in fileIds)
            {
                if (!Files.Exists(fileId))
                    throw new CoreException(ProductErrCodes.ItemNotFound, fileId.ToString());
                blobs[fileId] = Files.Children(fileId);
            }
            creationOrThumbnailFileIds = new ArrayList(fileIds);
            return blobs;
        }

        /// <summary>The same for the primary files of items to update from their files.</summary>
        public Hashtable GetBOMBlobsForUpdate(long[] itemRevisionIds, out ArrayList creationOrThumbnailFileIds)
        {
            Hashtable blobs = new Hashtable();
            creationOrThumbnailFileIds = new ArrayList();
            foreach (long id in itemRevisionIds ?? new long[0])
            {
                ItemRevision tip = Items.TipOrThrow(Items.Iteration(id).ItemId);
                ItemFileLink primary = Items.FileLinks.Where(f => f.ParentItemIteration == tip.ItemIterationId && (f.Type == ItemFileLinkType.Primary || f.Type == ItemFileLinkType.PrimarySub)).FirstOrDefault();
                if (primary == null)
                    throw Items.Restriction(ProductRestrictionCodes.ItemPromoteOfPhantomOrReference, tip.ItemNumber);
                long fileId = Files.Latest(primary.ChildFileIteration);
                blobs[fileId] = Files.Children(fileId);
                creationOrThumbnailFileIds.Add(fileId);
            }
            return blobs;
        }

        /// <summary>Stages one component per file of the blobs (and per file they use).</summary>
        public void ProcessBOMBlobs(Hashtable bomBlobsTable, ArrayList creationOrThumbnailFileIds)
        {
            long user = Items.UserId;
            HashSet<long> files = new HashSet<long>();
            foreach (DictionaryEntry e in bomBlobsTable)
            {
                files.Add((long)e.Key);
                foreach (long child in (IEnumerable<long>)e.Value) files.Add(child);
            }
            foreach (long fileId in files)
            {
                ItemRevision owner = PrimaryItemOf(fileId);
                Staged.Add(id => new PromoteComponent { Id = id, UserId = user, FileId = fileId, ItemMasterId = owner == null ? 0 : owner.ItemId });
            }
        }

        static ItemRevision PrimaryItemOf(long fileId)
        {
            HashSet<long> versions = new HashSet<long>(Files.Versions(fileId));
            return Items.Masters.Where(m => !m.Deleted).Select(m => Items.Tip(m.Id)).Where(t => t != null)
                .FirstOrDefault(t => Items.FileLinks.Where(f => f.ParentItemIteration == t.ItemIterationId && f.Type == ItemFileLinkType.Primary && versions.Contains(f.ChildFileIteration)).Any());
        }

        /// <summary>The staged components in the order they are promoted (files used by others first), stamped with the promote's time.</summary>
        public ArrayList GetPromoteOrder(ref DateTime timestamp)
        {
            long user = Items.UserId;
            DateTime stamp = DateTime.UtcNow;
            List<PromoteComponent> staged = Staged.Where(c => c.UserId == user && c.Timestamp == DateTime.MinValue);
            foreach (PromoteComponent c in staged) Staged.Update(c.Id, x => x.Timestamp = stamp);
            timestamp = stamp;
            List<long> order = new List<long>();
            HashSet<long> done = new HashSet<long>();
            Action<PromoteComponent> visit = null;
            visit = c =>
            {
                if (!done.Add(c.Id)) return;
                foreach (long child in Files.Children(c.FileId))
                {
                    PromoteComponent cc = staged.FirstOrDefault(x => x.FileId == child);
                    if (cc != null) visit(cc);
                }
                order.Add(c.Id);
            };
            foreach (PromoteComponent c in staged) visit(c);
            return new ArrayList(order);
        }

        /// <summary>Promotes staged components: a new item for a file without one (primary link, title from the
        /// file name), a new iteration of the item whose primary file it is; BOM rows follow the files' uses.</summary>
        public void PromoteUpdateComponents(DateTime timestamp, ArrayList componentIds)
        {
            foreach (long compId in componentIds)
            {
                PromoteComponent c = Staged.Find(compId);
                if (c == null || c.Timestamp != timestamp)
                    throw new CoreException(CoreErrCodes.E_INVALIDPARAMS, compId.ToString());
                ItemRevision it;
                int status;
                if (c.ItemMasterId > 0)
                {
                    ItemRevision tip = Items.TipOrThrow(c.ItemMasterId);
                    if (tip.LifeCycleState != Items.WorkInProgress)
                        throw Items.Restriction(ProductRestrictionCodes.ItemStateMustBeWIP, tip.ItemNumber);
                    it = Items.NewIteration(tip, false, null);
                    status = 1;
                }
                else
                {
                    it = CreateItemRevision(0);
                    it.Title = System.IO.Path.GetFileNameWithoutExtension(Files.Name(c.FileId) ?? string.Empty);
                    status = 0;
                }
                SetFileLinks(it.ItemIterationId, ItemFileLinkType.Primary, new[] { Files.Latest(c.FileId) });
                foreach (ItemIterationDependency l in Items.Links.Where(l => l.ParentItemVersion == it.ItemIterationId)) Items.Links.Remove(l.Id);
                int order = 0;
                foreach (var use in Files.Children(c.FileId).GroupBy(f => f))
                {
                    ItemRevision child = PrimaryItemOf(use.Key);
                    if (child == null) continue;
                    Items.Links.Add(id => new ItemIterationDependency(id, it.ItemIterationId, it.ItemId, child.ItemIterationId, child.ItemId, use.Count(), child.UnitId, child.Units, false, ++order, false, 0, 0));
                }
                it.Committed = true;
                it.Comment = "Promoted from " + Files.Name(c.FileId);
                Items.Iterations.Put(it.ItemIterationId, it);
                Staged.Update(compId, x => { x.ItemIterationId = it.ItemIterationId; x.ItemMasterId = it.ItemId; x.Status = status; });
            }
        }

        /// <summary>What a promote made: the items (new or updated), their BOM rows and file links, and the
        /// items of the files promoted first (roots).</summary>
        public ItemsAndFiles ReturnPromoteResults(DateTime timestamp)
        {
            long user = Items.UserId;
            ItemsAndFiles result = new ItemsAndFiles();
            List<PromoteComponent> done = Staged.Where(c => c.UserId == user && c.Timestamp == timestamp && c.ItemIterationId > 0);
            HashSet<long> children = new HashSet<long>(done.SelectMany(c => Files.Children(c.FileId)));
            foreach (PromoteComponent c in done)
            {
                ItemRevision it = Items.Iteration(c.ItemIterationId);
                result.AffectedItemRevisions.Add(it);
                result.RevisionStatus.Add(c.Status);
                result.ItemIterationDependencies.AddRange(Rows(it));
                result.BOMLinks.AddRange(Items.FileLinks.Where(f => f.ParentItemIteration == it.ItemIterationId));
                if (!children.Contains(c.FileId)) result.RootNodes.Add(it.ItemIterationId);
                if (it.LifeCycleState != Items.WorkInProgress) result.NonWIPUpdates.Add(it.ItemIterationId);
            }
            return result;
        }

        #endregion
    }

    /// <summary>What the item services need to know of files, from the document services' store: names,
    /// versions (iterations of one file master) and uses (dependency associations).</summary>
    internal static partial class Files
    {
        static FileIteration Find(long fileIterationId) { return Store.Table<FileIteration>("File").Find(fileIterationId); }

        public static string Name(long fileIterationId) { FileIteration f = Find(fileIterationId); return f == null ? null : f.FileName; }

        public static int Version(long fileIterationId) { FileIteration f = Find(fileIterationId); return f == null ? 0 : f.IterationNumber; }

        public static bool Exists(long fileIterationId) { return Find(fileIterationId) != null; }

        /// <summary>Every version (iteration id) of the file this iteration belongs to.</summary>
        public static IEnumerable<long> Versions(long fileIterationId)
        {
            FileIteration f = Find(fileIterationId);
            return f == null ? new List<long> { fileIterationId } : Store.Table<FileIteration>("File").Where(x => x.MasterId == f.MasterId).Select(x => x.IterationId).ToList();
        }

        public static long Latest(long fileIterationId) { return Versions(fileIterationId).Max(); }

        /// <summary>The files this file uses (its dependencies), once per use.</summary>
        public static List<long> Children(long fileIterationId)
        {
            return Store.Table<FileAssociation>().Where(a => a.FromId == fileIterationId && a.AssociationType == AssociationTypeEnum.Dependency).Select(a => a.ToId).ToList();
        }
    }
}
