/*
 * Restores an item to one of its earlier revisions, together with the files linked to that
 * revision. OnExecute creates a new editable iteration and lets the user pick a restorable
 * revision. RestoreItemFiles then restores that revision's files through RestoreItemUtil, and
 * ItemServices.RestoreItem fills the new iteration from the chosen revision and the restored file
 * versions. On cancel, when no revision is restorable, or on a DocumentException or general
 * exception, the new iteration is deleted again. VaultUtils.CommandMultiSiteSyncProvider is set
 * for the duration of the operation.
 */
namespace Connectivity.Explorer.Item
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Connectivity.Explorer.Document;
    using Connectivity.Explorer.Framework;
    using Connectivity.Services.Document;
    using Connectivity.Services.Item;
    using Connectivity.Application.VaultBase;
    using Autodesk.DataManagement.Client.Framework.Forms;

    /// <summary>
    /// The command applies to item revision objects, and to custom entity objects only in the
    /// preview view.
    /// </summary>
    [AssociatedObjectType(Type=typeof(ItemRevisionExplorerObject))]
    [AssociatedObjectType(Type=typeof(CustomEntityExplorerObject),AppliesToPreviewViewOnly = true)]
    public class RestoreItemCommand : ItemRevCommandBase
    {
        #region Methods
        public RestoreItemCommand()
            : base()
        {
        }

        public override void OnExecute(ExplorerCommandContext context)
        {
            ItemRevision newRev = null;
            try
            {
                // A null result ends the command before anything is created.
                ItemRevisionExplorerObject itemRevEx = GetItemRevFromSingleSel(context, true, true);
                if (itemRevEx == null)
                    return;

                ItemDataMgr itemDataMgr = GetItemDataMgr();
                try
                {
                    // The provider is set before any server work, and the finally block resets it
                    // to null on every exit, including the early returns inside this try.
                    VaultUtils.CommandMultiSiteSyncProvider = new MultiSiteSyncProvider(context, true);

                    // The restorable revisions are fetched before the new iteration is created but
                    // checked after it, so an empty result must delete that iteration again.
                    List<ItemRevision> allItemRevs = ItemServices.Instance.GetRestorableItemRevisions(ConnectionManager.Instance.Connection, itemRevEx.ItemRevision.MasterID);

                    //Create a new empty iteration for the item
                    newRev = itemDataMgr.EditItemRevision(itemRevEx.ItemRevision);
                    // EditItemRevision creates the empty iteration that the restore fills; without
                    // it there is nothing to restore into and nothing to clean up.
                    if (newRev == null)
                        return;

                    //no restorable revision returned, 
                    //spawn error message about the item not being restorable
                    if ((allItemRevs == null) || (allItemRevs.Count == 0))
                    {
                        // A single restriction pair with the no-revision reason is shown using the
                        // item wording rather than the file wording, and then the iteration just
                        // created is removed.
                        string restrictor = string.Empty;
                        string reason = Resource.IDS_ITEM_RESTORE_RESTRICTION_NO_REVISION;
                        ArrayList list = new ArrayList();
                        list.Add(new RestrictionsDialog.RestrictionReasonPair(restrictor, reason));
                        DisplayRestrictions(list, false);

                        if (newRev != null)
                            GetItemDataMgr().DeleteItemIteration(newRev);

                        return;
                    }

                    // ReleasedRevisions limits the dialog's choices to the revisions that the
                    // server reported as restorable.
                    RestoreItemForm dlg = new RestoreItemForm();
                    dlg.ReleasedRevisions = allItemRevs;

                    // File links are read from the new iteration; when it has none, the dialog's
                    // FileLinks flag is turned off.
                    List<ItemFileLink> fileLinks = ItemServices.Instance.GetItemFileLinks(ConnectionManager.Instance.Connection, newRev);

                    if (fileLinks == null || fileLinks.Count == 0)
                    {
                        dlg.FileLinks = false;
                    }
                    //Check if any of the files is cloaked and show error
                    foreach (ItemFileLink link in fileLinks ?? new List<ItemFileLink>())
                    {
                        // A cloaked file aborts the restore. The thrown ItemClientException lands
                        // in the general catch below, which deletes the new iteration and reports
                        // the error under the RestoreItem operation code.
                        if (link.FileCloaked)
                        {
                            throw new ItemClientException(ItemClientException.ClientRestrictionCode.FILE_CLOAKED_ERROR);
                        }
                    }

                    string title = string.Format(Resource.IDS_ITEM_RESTORE_FORM_TITLE, newRev.ItemNumber);
                    dlg.InitializeForm(title);

                    if (DialogResult.OK == dlg.ShowDialog())
                    {
                        // ItemRevisionSelected is the earlier revision whose data is restored into
                        // newRev, and RestoreFileOnly is passed on to the server call unchanged.
                        ItemRevision currentRev = dlg.ItemRevisionSelected;
                        bool restoreFileOnly = dlg.RestoreFileOnly;

                        //restore the files going with this item revision
                        long primaryId;
                        bool isPrimarySubcomp;
                        List<long> secondaryIds;
                        List<long> standardComponentIds;
                        List<long> secondarySubcompIds;

                        // Files are restored from the selected revision's links, not from
                        // newRev's, and the resulting version IDs feed RestoreItem below.
                        RestoreItemFiles(currentRev, ConnectionManager.Instance.Connection.UserID, out primaryId, out isPrimarySubcomp, 
                            out secondaryIds, out standardComponentIds, out secondarySubcompIds);

                       // The server call takes both iteration IDs plus the restored file version
                       // IDs; the revision it returns is the one reported to the change list.
                       ItemRevision returnedItemRevision = ItemServices.Instance.RestoreItem(ConnectionManager.Instance.Connection, newRev.IterationID,
                           currentRev.IterationID, primaryId, isPrimarySubcomp, secondaryIds, standardComponentIds, secondarySubcompIds, restoreFileOnly);

                        itemDataMgr.SyncToServerTip(currentRev);
                       context.ChangeList.OnUpdate(new ItemRevisionExplorerObject(returnedItemRevision), true);
                    }
                    else
                    {
                        // Cancelling the dialog removes the empty iteration, so the item keeps its
                        // previous state.
                        itemDataMgr.DeleteItemIteration(newRev);
                        return;
                    }

                }
                catch (DocumentException docex)
                {
                    // The new iteration is deleted first, and then the document restrictions are
                    // shown with the file-specific wording.
                    if (newRev != null)
                        GetItemDataMgr().DeleteItemIteration(newRev);
                    DisplayRestrictions(docex.RestrictionList, true);
                    return;
                }
                catch (MultiSyncException)
                {
                    Library.ShowError(Connectivity.Explorer.Document.Resource.requiredFileNotDownloaded, Connectivity.Explorer.Document.Resource.editError);
                }
                catch (Exception ex)
                {
                    // Any other failure, including the cloaked-file exception, deletes the new
                    // iteration and is turned into a message by ItemRestrictionUtility using the
                    // RestoreItem operation code.
                    if (newRev != null)
                        GetItemDataMgr().DeleteItemIteration(newRev);
                    ItemRestrictionUtility.HandleException(ex, (int)ProductOperations.RestoreItem);
                }
                finally
                {
                    VaultUtils.CommandMultiSiteSyncProvider = null;
                }
            }
            catch (Exception ex)
            {
                Library.ShowError(ex);
            }
        }

        public override void OnUpdate(ExplorerCommandContext context, ref CommandState commandState)
        {
            try
            {
                // The command is always visible. It is enabled only for a single item revision,
                // and only when the base-class checks report no revision edit, no edit/create form
                // and no advanced find during an edit.
                commandState.Visible = true;
                bool enable = EnableSingleItemRev(context.CurrentSelectionSet);
                commandState.Enabled = enable && !IsEditingRev(context) && !IsEditCreateMode(context) && !IsAdvanceFindDuringEdit(context);
                return;
            }
            catch (Exception ex)
            {
                Library.ShowError(ex);
            }
        }

        /// <summary>
        /// Restores the files linked to itemRev and returns, through the out parameters, the
        /// version IDs that the item restore should link to. Links are sorted by type and their
        /// versions turned into master IDs. RestoreItemUtil then restores those files and their
        /// associated DWF files in one call, and the master IDs are mapped back to the new
        /// versions. With no links, the outputs keep their defaults of 0, false and empty lists.
        /// </summary>
        private void RestoreItemFiles(ItemRevision itemRev, long userId, out long primaryId, out bool isPrimarySubcomp, 
            out List<long> secondaryIds, out List<long> standardComponentIds, out List<long> secondarySubcompIds)
        {
            primaryId = 0;
            isPrimarySubcomp = false;
            secondaryIds = new List<long>();
            standardComponentIds = new List<long>();
            secondarySubcompIds = new List<long>();

            //get the file links to see which file needs to be restored.
            List<ItemFileLink> fileLinks = ItemServices.Instance.GetItemFileLinks(ConnectionManager.Instance.Connection, itemRev);
            if (fileLinks != null && fileLinks.Count > 0)
            {
                List<long> fileIterIds = new List<long>();
                for (int i = 0; i < fileLinks.Count; i++)
                {
                    ItemFileLink link = fileLinks[i];
                    // PRIMARY and PRIMARY_SUBCOMP both write primaryId, so when several such links
                    // exist the last one in the list wins; PRIMARY_SUBCOMP also sets
                    // isPrimarySubcomp.
                    if (link.Type == ItemFileLinkType.PRIMARY)
                    {
                        //get all the versionids for the PRIMARY, Secondary, STANDARD_COMPONENT, PRIMARY_SUBCOMP and SECONDARY_SUBCOMP
                        primaryId = link.FileIterationID;
                    }
                    else if (link.Type == ItemFileLinkType.SECONDARY)
                    {
                        secondaryIds.Add(link.FileIterationID);
                    }
                    else if (link.Type == ItemFileLinkType.STANDARD_COMPONENT)
                    {
                        standardComponentIds.Add(link.FileIterationID);
                    }
                    else if (link.Type == ItemFileLinkType.PRIMARY_SUBCOMP)
                    {
                        primaryId = link.FileIterationID;
                        isPrimarySubcomp = true;
                    }
                    else if (link.Type == ItemFileLinkType.SECONDARY_SUBCOMP)
                    {
                        secondarySubcompIds.Add(link.FileIterationID);
                    }

                    //the standardComponent links are exclude from restore operation.
                    if (link.Type != ItemFileLinkType.STANDARD_COMPONENT)
                    {
                        // Standard component links are collected for the output but left out of
                        // the restore, so their IDs reach RestoreItem unchanged.
                        fileIterIds.Add(link.FileIterationID);
                    }
                }
                


                long[] array = fileIterIds.ToArray();
                List<FilePath> filePaths;
                // An empty array, which occurs when every link is a standard component, skips the
                // server lookup.
                if (array.Length == 0)
                {
                    filePaths = new List<FilePath>();
                }
                else
                {
                    filePaths = DocServices.Instance.GetFilePathsByFileIds(ConnectionManager.Instance.Connection, array);
                }
                List<FileVersion> vaultFileVersions = new List<FileVersion>();

                long primFileMasterId = 0;
                List<long> secoFileMasterIds = new List<long>();
                List<long> secSubFileMasterIds = new List<long>();

                // Master IDs are recorded because restoring creates new versions, and the master
                // ID is what ties a restored version back to its link type.
                for (int i = 0; i < filePaths.Count; i++)
                {
                    FilePath path = filePaths[i];

                    //change the Ids to MasterIds in order to restore the older version correctly.  
                    if (path.File.FileVersion.VersionId == primaryId)
                    {
                        primFileMasterId = path.File.MasterId;
                    }
                    else if (secondaryIds.Contains(path.File.FileVersion.VersionId))
                    {
                        secoFileMasterIds.Add(path.File.MasterId);
                    }
                    else if (secondarySubcompIds.Contains(path.File.FileVersion.VersionId))
                    {
                        secSubFileMasterIds.Add(path.File.MasterId);
                    }

                    // When a linked file has an associated DWF version, that version is collected
                    // so its path can join the same restore call.
                    FileVersion assocDwf = RequestWrapper.GetAssociatedDWFFileVersionRequestWrapper(path.File.FileVersion);
                    if( assocDwf != null)
                    {
                        vaultFileVersions.Add(assocDwf);
                    }
                }

                List<FilePath> assocDwfPaths = new List<FilePath>();


                if(vaultFileVersions.Count > 0)
                {
                    long[] fileVersionIds = new long[vaultFileVersions.Count];

                    for (int index = 0; index < vaultFileVersions.Count; index++)
                    {
                        FileVersion version = vaultFileVersions[index];
                        fileVersionIds[index] = version.VersionId;
                    }

                    assocDwfPaths = DocServices.Instance.GetFilePathsByFileIds(ConnectionManager.Instance.Connection,
                        fileVersionIds);
                }

                //add to one list so restore files can be done in one call
                if(assocDwfPaths.Count > 0)
                {
                    foreach (FilePath path in assocDwfPaths)
                    {
                        filePaths.Add(path);
                    }
                }

                string commentString = string.Format(Resource.IDS_ITEM_RESTORE_COMMENT, itemRev.ItemNumber, itemRev.Revision);

                RestoreItemUtil restoreUtil = new RestoreItemUtil();
                // Restore returns the newly created file versions, and their version IDs replace
                // the original ones below.
                List<FileVersion> restoredFiles = restoreUtil.Restore(filePaths, commentString, userId);

                //use restored file ids to change Ids because it always restore the latest version when given file ids 
                if (primFileMasterId > 0 && restoredFiles != null)
                {
                    // primaryId keeps the original version ID when the primary file was not among
                    // the paths or no versions came back.
                    primaryId =    GetIterationIdFromMasterId(primFileMasterId, restoredFiles);
                }

                //overwrite previous value and start with no values
                secondaryIds.Clear();
                // Example: links PRIMARY v101 (master 10), SECONDARY v202 (master 20) and
                // STANDARD_COMPONENT v303 are restored as new versions v111 for master 10 and v222
                // for master 20. This gives primaryId 111, secondaryIds [222] and
                // standardComponentIds [303]. A master ID missing from the restored versions adds
                // 0 to the list.
                if ( secoFileMasterIds.Count > 0)
                {
                    for (int i = 0; i < secoFileMasterIds.Count ; i++)
                    {
                        secondaryIds.Add(
                            GetIterationIdFromMasterId(secoFileMasterIds[i], restoredFiles));
                    }
                }

                //overwrite previous values and start with none
                secondarySubcompIds.Clear();
                if (secSubFileMasterIds.Count > 0)
                {
                    for (int i = 0; i < secSubFileMasterIds.Count; i++)
                    {
                        secondarySubcompIds.Add(
                            GetIterationIdFromMasterId(secSubFileMasterIds[i], restoredFiles));
                    }
                }

            }
        }
        /// <summary>
        /// A linear search that returns the version ID of the first version with the given master
        /// ID, or 0 when none matches.
        /// </summary>
        private long GetIterationIdFromMasterId(long masterId, List<FileVersion> fileVersions)
        {
            foreach( FileVersion version in fileVersions)
            {
                if (version.MasterId == masterId)
                    return version.VersionId;
            }

            return 0;
        }

        /// <summary>
        /// Shows restriction reasons in a modal RestrictionsDialog. With exactly one entry, the
        /// message names that entry's restriction and the item list is hidden; otherwise the plural
        /// message is used and the list is shown. The file flag selects file-specific wording and
        /// adds a warning and a listing label; without the flag those are empty.
        /// </summary>
        private void DisplayRestrictions(ArrayList errorList, bool file)
        {
            RestrictionsDialog dialog = new RestrictionsDialog(errorList);

            dialog.ItemsDisplay = errorList.Count > 1;

            string message;
            string fileMessage;
            string fileListLabel;
            string caption;

            // get basic strings first 
            if (errorList.Count == 1)
            {
                caption = Resource.IDS_ITEM_RESTORE_RESTRICTION_CAPTION;
                RestrictionsDialog.IRestrictionReasonPair restrictionError = errorList[0] as RestrictionsDialog.IRestrictionReasonPair;
                
                if (file)
                {
                    message = string.Format(Resource.IDS_ITEM_RESTORE_RESTRICTION_MESSAGE, restrictionError.Restriction);
                }
                else
                {
                    message = string.Format(Resource.IDS_ITEM_RESTORE_RESTRICTION_MESSAGE_ITEM, restrictionError.Restriction);
                }
            }
            else
            {
                caption = Resource.IDS_ITEM_RESTORE_RESTRICTION_CAPTION;
                message = Resource.IDS_ITEM_RESTORE_RESTRICTION_MESSAGE_PLURAL;
            }

            // set explicit strings for the item portion
            if (file)
            {
                fileMessage = Resource.IDS_ITEM_RESTORE_RESTRICTION_WARNING;
                fileListLabel = Resource.IDS_ITEM_RESTORE_RESTRICTION_LISTING;
            }
            else
            {
                fileMessage = string.Empty;
                fileListLabel = string.Empty;
            }

            dialog.SetMessagesExplicit(caption, message, fileMessage, fileListLabel);
            dialog.ShowDetails = true;

            dialog.ShowDialog();
            dialog.Dispose();
        }
        #endregion
    }
}
