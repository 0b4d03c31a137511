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
        /// <summary>
        /// The kind of association an item view asks for by a link type: the design file (primary), its
        /// sub-component (dependent), the visualization file, else a file attached to the item (secondary,
        /// secondary sub-component, standard component...), whose link type the user may change.
        /// </summary>
        internal static FileAssociation.AssociationType AssociationOf(ItemFileLinkType type)
        {
            switch (type)
            {
                case ItemFileLinkType.PRIMARY:
                    return FileAssociation.AssociationType.Primary;
                case ItemFileLinkType.PRIMARY_SUBCOMP:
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

        /// <summary>The files linked to an iteration whose association is one of the given kinds (every file link is a file association: File, Attachment).</summary>
        public List<FileAssociation> GetFileAssociations(Connection connection, long iterationId, FileAssociation.AssociationType type)
        {
            VaultStore store = Store(connection);
            List<FileAssociation> result = new List<FileAssociation>();
            foreach (ItemFileLink link in store.ItemFileLinks.Where(l => l.ItemIterationID == iterationId))
            {
                // Asked for Item (the item's files), every link answers as such; else each its own kind (File = Attachment: every link).
                FileAssociation.AssociationType kind = (type & FileAssociation.AssociationType.Item) != 0 ? FileAssociation.AssociationType.Item : AssociationOf(link.Type);
                if (((kind | FileAssociation.AssociationType.File) & type) == 0)
                    continue;
                FileVersion version = store.FileVersions.First(f => f.Id == link.FileIterationID);
                // Answered as the views read it: a design link is a composition carrying its link type, an attached file is pinned (with its flag).
                if ((kind & (FileAssociation.AssociationType.Primary | FileAssociation.AssociationType.Dependent | FileAssociation.AssociationType.PRIMARYDESIGNVISUALIZATION)) != 0)
                    kind = FileAssociation.AssociationType.Composition;
                result.Add(new FileAssociation(connection, version.Id, version.Name, version.VersionNumber, kind, link.Pinned, link.Type, version.Cloaked));
            }
            return result;
        }
    
        /// <summary>The attachments of an item iteration (its attached files, whatever their link type): (file version id, pinned) per file.</summary>
        public List<KeyValuePair<long, bool>> GetItemAttachments(Connection connection, long iterationId)
        {
            return Store(connection).ItemFileLinks.Where(l => l.ItemIterationID == iterationId && AssociationOf(l.Type) == FileAssociation.AssociationType.Attachment)
                .Select(l => new KeyValuePair<long, bool>(l.FileIterationID, l.Pinned)).ToList();
        }

        /// <summary>
        /// Replaces the attachments of an iteration opened for edit: a file attached before keeps its
        /// link type, a newly attached file is a secondary file.
        /// </summary>
        public void UpdateItemAttachments(Connection connection, long iterationId, long[] fileVersionIds, bool[] pinned)
        {
            VaultStore store = Store(connection);
            if (!store.PendingIterations.ContainsKey(iterationId))
                throw new ServerException(1303, "Item iteration " + iterationId + " is not open for edit.");
            List<ItemFileLink> before = store.ItemFileLinks.Where(l => l.ItemIterationID == iterationId && AssociationOf(l.Type) == FileAssociation.AssociationType.Attachment).ToList();
            store.ItemFileLinks.RemoveAll(before.Contains);
            for (int i = 0; i < fileVersionIds.Length; i++)
            {
                ItemFileLink kept = before.FirstOrDefault(l => l.FileIterationID == fileVersionIds[i]);
                store.AddItemFileLink(iterationId, fileVersionIds[i], kept == null ? ItemFileLinkType.SECONDARY : kept.Type);
                store.ItemFileLinks[store.ItemFileLinks.Count - 1].Pinned = pinned[i];
            }
        }
    }
}
