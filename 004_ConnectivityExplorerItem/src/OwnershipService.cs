/*
 * Finds the items whose revisions reference a given file version, and the files primarily
 * associated with those items. It fills two caller-supplied maps: item master id to name, and file
 * id to file. It first fetches the item revisions, then each revision's primary file associations,
 * then each associated file by its version id. Associations with an undefined link type and
 * cloaked files are skipped.
 */
using System.Collections.Generic;


using Connectivity.Application.VaultBase;
using Connectivity.Explorer.DocumentPS;
using Connectivity.Services.Document;
using Connectivity.Services.Item;


namespace Connectivity.Explorer.Item
{
    public class OwnershipService:IOwnershipService
    {

        public void GetRelatedItemsAndTheirFiles(long fileId, ref Dictionary<long, string> items, ref Dictionary<long, Connectivity.Services.Document.File> files)
        {
            // Both maps are emptied first, and a null map is replaced by a new one, so earlier
            // contents never mix with this lookup.
            if (items == null)
                items = new Dictionary<long, string>();
            else
                items.Clear();
            if (files == null)
                files = new Dictionary<long, File>();
            else
                files.Clear();
            List< ItemRevision> iterations  = ItemServices.Instance.GetItemRevisionsByFileId(ConnectionManager.Instance.Connection, fileId);
            // A null result leaves both maps empty instead of throwing.
            if (iterations == null) return;

            foreach(ItemRevision iteration in iterations)
            {
                // Revisions of the same item share a MasterId, so the item appears once, under the
                // name of the last such revision in the list.
                items[iteration.MasterId] = iteration.Name;
                List<FileAssociation> associations = iteration.GetFileAssociations(ConnectionManager.Instance.Connection, FileAssociation.AssociationType.Primary);
                if (associations != null)
                {
                    foreach (FileAssociation association in associations)
                    {
                        if (!files.ContainsKey(association.FileIterationID) && association.FileLinkType!= ItemFileLinkType.UNDEFINED  && ! association.FileCloaked)
                        {
                            File f = DocServices.Instance.GetFileByVersionId(ConnectionManager.Instance.Connection, association.FileIterationID);
                            if (f != null)
                            {
                                files[f.Id] = f;
                            }
                        }
                    }
                }
            }
        }
    }
}
