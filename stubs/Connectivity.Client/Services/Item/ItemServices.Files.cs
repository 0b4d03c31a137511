// Part of the client stand-in for the item service (Connectivity.Services.Item.ItemServices): the
// links between items and files, read from the in-memory vault.
using System.Collections.Generic;
using System.Linq;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Connections;
using Connectivity.Client;
using Connectivity.Services.Document;

namespace Connectivity.Services.Item
{
    public partial class ItemServices
    {
        /// <summary>The kind of association an item view shows for a link type.</summary>
        static FileAssociation.AssociationType AssociationOf(ItemFileLinkType type)
        {
            switch (type)
            {
                case ItemFileLinkType.PRIMARY:
                case ItemFileLinkType.STANDARD_COMPONENT:
                    return FileAssociation.AssociationType.Primary;
                case ItemFileLinkType.SECONDARY:
                    return FileAssociation.AssociationType.Composition;
                case ItemFileLinkType.PRIMARY_SUBCOMP:
                case ItemFileLinkType.SECONDARY_SUBCOMP:
                    return FileAssociation.AssociationType.Dependent;
                case ItemFileLinkType.DESIGN_VISUALIZATION:
                    return FileAssociation.AssociationType.PRIMARYDESIGNVISUALIZATION;
                default:
                    return FileAssociation.AssociationType.Attachment;
            }
        }

        /// <summary>The file links of an item iteration.</summary>
        public List<ItemFileLink> GetItemFileLinks(Connection connection, ItemRevision itemRevision)
        {
            return Store(connection).ItemFileLinks.Where(l => l.ItemIterationID == itemRevision.IterationID).ToList();
        }

        /// <summary>The files linked to an iteration whose association is one of the given kinds.</summary>
        public List<FileAssociation> GetFileAssociations(Connection connection, long iterationId, FileAssociation.AssociationType type)
        {
            VaultStore store = Store(connection);
            List<FileAssociation> result = new List<FileAssociation>();
            // Asked for the item's files (File, Item), every link answers, marked as asked; else links of the kind asked.
            FileAssociation.AssociationType files = type & (FileAssociation.AssociationType.File | FileAssociation.AssociationType.Item);
            foreach (ItemFileLink link in store.ItemFileLinks.Where(l => l.ItemIterationID == iterationId))
            {
                FileAssociation.AssociationType kind = files != 0 ? files : AssociationOf(link.Type);
                if ((kind & type) == 0)
                    continue;
                FileVersion version = store.FileVersions.First(f => f.Id == link.FileIterationID).Clone();
                result.Add(new FileAssociation(connection, version.Id, version.Name, version, kind, false, link.Type, version.Cloaked));
            }
            return result;
        }
    
        /// <summary>The attachments of an item iteration: (file version id, pinned) per attached file.</summary>
        public List<KeyValuePair<long, bool>> GetItemAttachments(Connection connection, long iterationId)
        {
            return Store(connection).ItemFileLinks.Where(l => l.ItemIterationID == iterationId && l.Type == ItemFileLinkType.TERTIARY)
                .Select(l => new KeyValuePair<long, bool>(l.FileIterationID, l.Pinned)).ToList();
        }

        /// <summary>Replaces the attachments of an iteration opened for edit.</summary>
        public void UpdateItemAttachments(Connection connection, long iterationId, long[] fileVersionIds, bool[] pinned)
        {
            VaultStore store = Store(connection);
            if (!store.PendingIterations.ContainsKey(iterationId))
                throw new ServerException(1303, "Item iteration " + iterationId + " is not open for edit.");
            store.ItemFileLinks.RemoveAll(l => l.ItemIterationID == iterationId && l.Type == ItemFileLinkType.TERTIARY);
            for (int i = 0; i < fileVersionIds.Length; i++)
            {
                store.AddItemFileLink(iterationId, fileVersionIds[i], ItemFileLinkType.TERTIARY);
                store.ItemFileLinks[store.ItemFileLinks.Count - 1].Pinned = pinned[i];
            }
        }
    }
}
