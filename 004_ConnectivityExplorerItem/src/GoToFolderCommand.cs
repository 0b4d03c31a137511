/*
 * Shows the folders that hold the files attached to the item revision selected in an item preview
 * BOM. HasCompositionFiles serves both entry points: it queries the revision's attachment
 * associations, resolves them to file versions and stores those in m_fileVersions. OnUpdate uses
 * it only as a yes/no test. OnExecute calls it again so the dialog receives a freshly loaded list.
 * Only an ItemUIObject selection yields a revision here, so other selected types leave the command
 * hidden and disabled.
 */
using System;
using System.Collections.Generic;
using Connectivity.Explorer.Framework;
using Connectivity.Services.Item;
using ItemService = Connectivity.Services.Item.ItemServices;
using Connectivity.Application.VaultBase;
using Connectivity.Explorer.Document;
using Connectivity.Services.Document;
using Autodesk.DataManagement.Client.Framework.Forms;

namespace Connectivity.Explorer.Item
{
    /// <summary>
    /// Command for the "Go To Folder" menu item.
    /// Executing the command opens the Show Folders Dialog. 
    /// </summary>
    public class GoToFolderCommand : ItemRevCommandBase
    {
        #region "Constructors"

        public GoToFolderCommand()
        {
        }

        #endregion

        #region "Private Members"
        /// <summary>
        /// File versions from the latest successful lookup in HasCompositionFiles; OnExecute hands
        /// this list to the dialog.
        /// </summary>
        private List<FileVersion> m_fileVersions = new List<FileVersion>();
        #endregion

        #region "Overrides"

        public override void OnExecute(ExplorerCommandContext context)
        {
            ItemRevision itemRev = GetItemRevision(context);
            if (itemRev != null)
            {
                // Reloads m_fileVersions right before use rather than relying on what OnUpdate
                // left there.
                if(HasCompositionFiles(itemRev))
                {
                    if (m_fileVersions == null || m_fileVersions.Count == 0)
                    {
                        return;
                    }

                    // Present the Show Folders dialog
                    ShowFoldersDialog showFoldersDialog = new ShowFoldersDialog(m_fileVersions);
                    showFoldersDialog.ShowDialog();
                }
            }
        }

        public override void OnUpdate(ExplorerCommandContext context, ref ExplorerCommand.CommandState commandState)
        {            
            // Hidden and disabled unless a single item revision is found below.
            commandState.Visible = false;
            commandState.Enabled = false;

            ItemRevision itemRev = GetItemRevision(context);            
            if (itemRev != null)
            {
                // Visibility depends only on the BOM tab being in preview mode; enabling also
                // needs attached files and a single item revision selection.
                commandState.Visible = IsPreviewMode(context);
                commandState.Enabled = IsPreviewMode(context) &&
                                       HasCompositionFiles(itemRev) &&
                                       EnableSingleItemRev(context.CurrentSelectionSet);                
            }

        }

        #endregion

        #region "Private Methods"

        /// <summary>
        /// Returns the selected item revision object from an Explorer Selection Set.
        /// </summary>
        private ItemRevision GetItemRevision(ExplorerCommandContext context)
        {
            ItemRevision rev = null;
            ExplorerSelectionSet currentSelSet = context.CurrentSelectionSet;
            // No selection or more than one selected object returns null.
            if (currentSelSet == null || (currentSelSet.Objects.Count != 1))
                return rev;

            Connectivity.Explorer.Framework.IExplorerObject dataObj = currentSelSet.GetSingleSelection();

            if (dataObj is ItemUIObject)
            {
                // The ItemUIObject holds an explorer revision object whose ItemRevision is the
                // service-level revision returned; any other selected type gives null.
                rev = ((ItemUIObject)dataObj).ItemRevision.ItemRevision;
            }

            return rev;
        }

        /// <summary>
        /// Returns true if the item revision has any composition files attached.
        /// </summary>
        private bool HasCompositionFiles(ItemRevision itemRev)
        {
            try
            {
                // Only attachment associations are considered.
                List<FileAssociation> fileAssocs = itemRev.GetFileAssociations(ConnectionManager.Instance.Connection, FileAssociation.AssociationType.Attachment);
                if (fileAssocs.Count > 0)
                {
                    List<long> fileIds = new List<long>(fileAssocs.Count);
                    foreach (FileAssociation item in fileAssocs)
                    {                                        
                        fileIds.Add(item.FileIterationID);
                    }
                    // Overwrites the cached list, so an empty result also clears what an earlier
                    // call stored.
                    m_fileVersions = FileAssociationManager.Instance.GetFileVersionsByIDs(ConnectionManager.Instance.Connection, fileIds);
                    if (m_fileVersions.Count > 0)
                        return true;
                    return false;
                }
                return false;
            }
            catch
            {
                // Any failure during the lookups counts as having no files and leaves
                // m_fileVersions as it was.
                return false;
            }
        }
        #endregion
    }
}
