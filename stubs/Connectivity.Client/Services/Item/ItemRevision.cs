// Stands in for the client service layer's item revision (Connectivity.Services.Item.ItemRevision):
// one iteration of one revision of an item master, as the stand-in server hands it out (a copy;
// changes reach the server only through ItemServices).
using System;
using System.Collections.Generic;
using Connectivity.Request.Foundation.Currency;

namespace Connectivity.Services.Item
{
    public class ItemRevision : IEntity
    {
        public enum RevisionStatus { New, InWork, Released, Obsolete, Updated }

        public enum AddToCOTypes { None, ADDED, REMOVED, REVIEWED, Checked, Unchecked, Disabled }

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
        public string Title { get; set; }
        public string Description { get; set; }
        public string Detail { get { return Description; } set { Description = value; } }
        public long UnitId { get; set; }
        public string Unit { get; set; }
        public int CategoryId { get; set; }
        public long LifecycleID { get; set; }
        public RevisionStatus Status { get; set; }
        public bool ControlledByChangeOrder { get; set; }
        public bool Locked { get; set; }
        public long IFlags { get; set; }
        public DateTime CreateDate { get; set; }
        public DateTime LastModDate { get; set; }
        public long LastModUserId { get; set; }
        public string LastModUserName { get; set; }
        public DateTime EffectStartDate { get; set; }
        public DateTime EffectEndDate { get; set; }
        public int VersionNumber { get; set; }
        public bool IsTip { get; set; }
        public object LinkInfo { get; set; }
        public AddToCOTypes AddToCO { get; set; }
        public FileAssociations FileAssociations { get; set; }

        long IEntity.EntityIterationId { get { return IterationID; } }
        long IEntity.EntityMasterId { get { return MasterID; } }
        string IEntity.EntityClassName { get { return "ITEM"; } }
        public long EntityIterationId { get { return IterationID; } }
        public long EntityMasterId { get { return MasterID; } }

        public ItemRevision Clone()
        {
            ItemRevision copy = (ItemRevision)MemberwiseClone();
            copy.FileAssociations = null;
            return copy;
        }

        public static long[] ToIterationIdArray(IList<ItemRevision> revisions)
        {
            long[] ids = new long[revisions.Count];
            for (int i = 0; i < ids.Length; i++)
                ids[i] = revisions[i].IterationID;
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

    public class FileAssociation
    {
    }

    public class PropertySort
    {
        public string PropertyKey { get; set; }
        public bool Ascending { get; set; }
    }
}
