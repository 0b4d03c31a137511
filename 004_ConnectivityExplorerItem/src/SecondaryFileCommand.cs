/*
 * Implements a checkable explorer command that marks the selected file link of an item as a
 * secondary link. OnUpdate walks from the active ItemAssocFilesControl up through its
 * TableLayoutPanel to the GeneralControl to decide whether the command shows, is checked and is
 * enabled. OnExecute rebuilds the selected association with the secondary link type and passes it
 * to the control.
 */
using System;
using System.Windows.Forms;
using Autodesk.Connectivity.WebServices;
using Autodesk.DataManagement.Client.Framework.Forms;
using Connectivity.Application.VaultBase;
using Connectivity.Explorer.Framework;
using Connectivity.Services.LifeCyclesAndRevisions;
using FileAssociation = Connectivity.Services.Item.FileAssociation;
using ItemFileLinkType = Connectivity.Services.Item.ItemFileLinkType;

namespace Connectivity.Explorer.Item
{
    public class SecondaryFileCommand : ExplorerCommand
    {
        public SecondaryFileCommand()
        {
        }

        public override void OnExecute(ExplorerCommandContext context)
        {
            try
            {
                var fileAssocFilesControl = context.ActiveControl as ItemAssocFilesControl;
                if (fileAssocFilesControl == null)
                {
                    // this is the wrong control; we cannot update.
                    return;
                }

                FileAssociation selectedFile = fileAssocFilesControl.SelectedFileLink;
                if (selectedFile == null)
                {
                    return;
                }

                // Links that are already secondary are left alone, so running the command twice
                // changes nothing.
                if (selectedFile.FileLinkType != ItemFileLinkType.Secondary)
                {
                    // A new association is built from the selected one's values, with only the
                    // link type changed to Secondary.
                    var newfileassoc = new FileAssociation(ConnectionManager.Instance.Connection,
                                                           selectedFile.FileIterationID,
                                                           selectedFile.FileName,
                                                           selectedFile.FileVersion,
                                                           selectedFile.Type,
                                                           selectedFile.IsPinned,
                                                           ItemFileLinkType.Secondary,
                                                           selectedFile.FileCloaked);
                    fileAssocFilesControl.SetFileLinkType(newfileassoc);
                }
            }
            catch (Exception ex)
            {
                Library.ShowError(ex, null);
            }
        }

        public override void OnUpdate(ExplorerCommandContext context, ref ExplorerCommand.CommandState commandState)
        {
            // The defaults are visible, disabled and unchecked, and each early return below keeps
            // those defaults.
            commandState.Visible = true;
            commandState.Enabled = false;
            commandState.Checked = false;

            var fileAssocFilesControl = context.ActiveControl as ItemAssocFilesControl;
            if (fileAssocFilesControl == null)
            {
                return; // we cannot proceed
            }

            // The control must sit in a TableLayoutPanel whose parent is a GeneralControl, because
            // that control supplies the latest-version flag used below.
            var tableLayoutPanel = fileAssocFilesControl.Parent as TableLayoutPanel;
            if (tableLayoutPanel == null)
            {
                return;
            }

            var generalControl = tableLayoutPanel.Parent as GeneralControl;
            if (generalControl == null)
            {
                return;
            }

            FileAssociation selectedFile = fileAssocFilesControl.SelectedFileLink;
            if (selectedFile == null)
            {
                return;
            }

            // Checked reflects the current link type, so a secondary link shows as checked.
            if (selectedFile.FileLinkType == ItemFileLinkType.Secondary)
            {
                commandState.Checked = true;
            }

            // Enabling needs both the latest version and edit mode on the files control.
            if (generalControl.isLatestVersion &&
                fileAssocFilesControl.Mode.Equals(ComponentMode.EDIT_MODE))
            {
                commandState.Enabled = true;
            }
            // This runs last and overrides the enable above: primary links and any non-attachment
            // association hide the command, so it only appears for non-primary attachments.
            if (selectedFile.FileLinkType.Equals(ItemFileLinkType.Primary) ||
                !selectedFile.Type.Equals(FileAssociation.AssociationType.Attachment))
            {
                commandState.Visible = false;
                commandState.Enabled = false;
            }
        }

    }
}
