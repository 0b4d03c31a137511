// Stands in for the client service layer's item revision (Connectivity.Services.Item.ItemRevision):
// one iteration of one revision of an item master, as the stand-in server hands it out (a copy;
// changes reach the server only through ItemServices).
using System;
using System.Collections.Generic;
using System.Linq;
using Connectivity.Request.Foundation.Currency;

namespace Connectivity.Services.Item
{
    public class ItemRevision : IEntity, Connectivity.Services.LifeCyclesAndRevisions.ILifeCycleControlled
    {
        /// <summary>Where an iteration stands: being made or changed in an edit, committed, checked in...</summary>
        [Flags]
        public enum RevisionStatus
        {
            InvalidStatus = 0,
            New = 1, NEW = New, Added = New,
            Changed = 2, UPDATED = Changed, Updated = Changed,
            Commited = 4, CheckedIn = Commited, STATUS_LATEST_ITERATION = Commited,
            WorkInProgress = 8, InWork = WorkInProgress, Work_In_Progress = WorkInProgress,
            Released = 16,
            Obsolete = 32,
            PartialyCheckedIn = 64,
            STATUS_PROMOTE_IN_PROGRESS = 128,
            STATUS_IN_EDIT = 256,
            RevisionStatusNotExist = 512,
            RevisionStatusNotExistInUserStore = 1024,
            AnyButObsolete = New | Changed | Commited | WorkInProgress | Released | PartialyCheckedIn,
            ALL = AnyButObsolete | Obsolete
        }

        /// <summary>How an item takes part in a change order being made (checked rows, parents and children...).</summary>
        public enum AddToCOTypes
        {
            None = 0, NotAdded = None, ADDED, ADD = ADDED, REMOVED, REMOVE = REMOVED, REVIEWED, Checked, Unchecked, Disabled,
            Parent, Child, OnlyAdd, OnlyRemove, AdddAndRemove, AdditionOnly, AdditionAndChanges
        }

        public ItemRevision() { }

        /// <summary>The service view of a client SDK item revision (by id; the other values come from the server).</summary>
        public ItemRevision(Autodesk.DataManagement.Client.Framework.Vault.Currency.Entities.ItemRevision entity)
        {
            IterationID = entity.Id;
            MasterID = entity.MasterId;
            ItemNumber = entity.Number;
            Revision = entity.Revision;
        }

        public long IterationID { get; set; }
        public long Id { get { return IterationID; } }
        public long MasterID { get; set; }
        public long MasterId { get { return MasterID; } }
        public long RevisionID { get; set; }
        public string ItemNumber { get; set; }
        public string Name { get { return ItemNumber; } }
        public string Revision { get; set; }
        /// <summary>The number with the revision (as lists show an item revision).</summary>
        public string FullName { get { return ItemNumber + " (" + Revision + ")"; } }
        public string Title { get; set; }
        public string Description { get; set; }
        public string Detail { get { return Description; } set { Description = value; } }
        public long UnitId { get; set; }
        public long UnitOfMeasureId { get { return UnitId; } set { UnitId = value; } }
        public string Unit { get; set; }
        public int CategoryId { get; set; }
        public long LifecycleID { get; set; }
        public RevisionStatus Status { get; set; }
        public bool ControlledByChangeOrder { get; set; }
        public bool Locked { get; set; }
        public DateTime CreateDate { get; set; }
        public DateTime LastModDate { get; set; }
        public long LastModUserId { get; set; }
        public string LastModUserName { get; set; }
        public DateTime EffectStartDate { get; set; }
        public DateTime EffectEndDate { get; set; }
        public int VersionNumber { get; set; }
        public bool IsTip { get; set; }
        public ItemLinkInfo LinkInfo { get; set; }
        public AddToCOTypes AddToCO { get; set; }
        public FileAssociations FileAssociations { get; set; }

        long IEntity.EntityIterationId { get { return IterationID; } }
        long IEntity.EntityMasterId { get { return MasterID; } }
        string IEntity.EntityClassName { get { return "ITEM"; } }
        public long EntityIterationId { get { return IterationID; } }
        public long EntityMasterId { get { return MasterID; } }

        /// <summary>The state the server keeps for this iteration (the stand-in hands out that state itself).</summary>
        public ItemRevision ServerState { get { return this; } }

        /// <summary>
        /// The files linked to this iteration whose association is of the given kind(s). The revision
        /// keeps those it handed out with their link types: a link type the caller changes on them
        /// (the item form's file grid: another type, Deleted) goes to the server with the revision's commit.
        /// </summary>
        public List<FileAssociation> GetFileAssociations(Autodesk.DataManagement.Client.Framework.Vault.Currency.Connections.Connection connection,
            FileAssociation.AssociationType type)
        {
            List<FileAssociation> files = ItemServices.Instance.GetFileAssociations(connection, IterationID, type);
            if (HandedOutFiles == null)
                HandedOutFiles = new List<KeyValuePair<FileAssociation, ItemFileLinkType>>();
            HandedOutFiles.RemoveAll(h => files.Any(f => f.FileIterationID == h.Key.FileIterationID));
            HandedOutFiles.AddRange(files.Select(f => new KeyValuePair<FileAssociation, ItemFileLinkType>(f, f.FileLinkType)));
            return files;
        }

        internal List<KeyValuePair<FileAssociation, ItemFileLinkType>> HandedOutFiles;

        public ItemRevision Clone()
        {
            ItemRevision copy = (ItemRevision)MemberwiseClone();
            copy.FileAssociations = null;
            return copy;
        }

        /// <summary>The status bits that say how an iteration stands (Normal: none).</summary>
        public static class IFlags
        {
            public const RevisionStatus Normal = RevisionStatus.InvalidStatus;
            public const RevisionStatus Obsolete = RevisionStatus.Obsolete;
        }

        public static List<long> ToIterationIdArray(IList<ItemRevision> revisions)
        {
            List<long> ids = new List<long>(revisions.Count);
            foreach (ItemRevision revision in revisions)
                ids.Add(revision.IterationID);
            return ids;
        }

        public override bool Equals(object obj)
        {
            ItemRevision other = obj as ItemRevision;
            return other != null && other.IterationID == IterationID;
        }

        public override int GetHashCode() { return IterationID.GetHashCode(); }
        public override string ToString() { return ItemNumber; }
    }

    public class FileAssociations : List<FileAssociation>
    {
    }

    /// <summary>Where a linked item sits: the folder (or object) that holds the link.</summary>
    public class ItemLinkInfo
    {
        public IEntity Parent { get; set; }
    }

    public class PropertySort
    {
        public string PropertyKey { get; set; }
        public bool Ascending { get; set; }
    }
}
