using System;
using System.Windows.Forms;
using Connectivity.Application.VaultBase;
using Connectivity.Explorer.Framework;
using Connectivity.Services.Item;

namespace Connectivity.Explorer.Item
{
    /// <summary>
    /// Command to be executed to set the primary subcomponent on an item revision in the tree
    /// </summary>
    public class PrimarySubcomponentFileCommand : ExplorerCommand
    {
        /// <summary>
        /// Constructor for the primary subcomponent command
        /// </summary>
        public PrimarySubcomponentFileCommand()
        {
           
        }

        /// <summary>
        /// Makes the selected file association the primary subcomponent of the item revision
        /// </summary>
        /// <param name="context">Command context</param>
        public override void OnExecute(ExplorerCommandContext context)
        {
            // Errors from building or handing over the new link are shown in a dialog rather than
            // propagated to the command framework.
            try
            {
                //set new link type
                ItemAssocFilesControl fileCtrl = null;
                // The command acts only when the associated-files control has focus; from any
                // other control it does nothing.
                if (context.ActiveControl is ItemAssocFilesControl)
                {
                    fileCtrl = (ItemAssocFilesControl)context.ActiveControl;
                }
                else
                {
                    return;
                }

                FileAssociation selectedLink = fileCtrl.SelectedFileLink;
                if (selectedLink == null)
                {
                    return;
                }
                // Running on a link that is already primary is a no-op, so repeated clicks send no
                // redundant change to the control.
                if (selectedLink.FileLinkType != ItemFileLinkType.PrimarySubcomponent)
                {
                   // The link is rebuilt with every field copied from the selection except the
                   // link type, which becomes primary subcomponent.
                   FileAssociation fileToPrimarySubcomponent = new FileAssociation(
                        ConnectionManager.Instance.Connection,
                        selectedLink.FileIterationID,
                        selectedLink.FileName,
                        selectedLink.FileVersion,
                        selectedLink.Type,
                        selectedLink.IsPinned,
                        ItemFileLinkType.PrimarySubcomponent,
                        selectedLink.FileCloaked);
                    //Hand the new link type to the control
                    fileCtrl.SetFileLinkType(fileToPrimarySubcomponent);
                }
            }
            catch (Exception ex)
            {
                Autodesk.DataManagement.Client.Framework.Forms.Library.ShowError(ex, null);
            }
        }

        /// <summary>
        /// Shows the command for dependent file links and enables it only for the latest version in edit mode
        /// </summary>
        /// <param name="context">The explorer command context</param>
        /// <param name="commandState">The explorer command state</param>
        public override void OnUpdate(ExplorerCommandContext context, ref ExplorerCommand.CommandState commandState)
        {
            // Visible but disabled and unchecked is the default; each early return below leaves
            // the command in that state.
            commandState.Visible = true;
            commandState.Enabled = false;
            commandState.Checked = false;

            ItemAssocFilesControl fileCtrl = null;
            if (context.ActiveControl is ItemAssocFilesControl)
            {
                fileCtrl = (ItemAssocFilesControl)context.ActiveControl;
            }
            else
            {
                return;
            }

            FileAssociation selectedLink = fileCtrl.SelectedFileLink;
            if (selectedLink == null)
            {
                return;
            }

            //Secondary subcomponent file links, or non dependent files are hidden
            if (selectedLink.FileLinkType.Equals(ItemFileLinkType.SecondarySubcomponent) ||
                !selectedLink.Type.Equals(FileAssociation.AssociationType.Dependent))
            {
                // Secondary subcomponents and non-dependent associations hide the command entirely
                // instead of just disabling it.
                commandState.Visible = false;
                return;
            }

            // A link that is already primary shows as checked, whether or not editing is allowed.
            if (selectedLink.FileLinkType == ItemFileLinkType.PrimarySubcomponent)
            {
                commandState.Checked = true;
            }

            // The version check needs the general control two levels up, holding this control
            // inside a table layout panel; if that nesting is absent the command stays disabled.
            TableLayoutPanel p = fileCtrl.Parent as TableLayoutPanel;
            if (p == null)
            {
                return;
            }

            GeneralControl parent = p.Parent as GeneralControl;
            if (parent == null)
            {
                return;
            }

            // Only the latest version in edit mode may change its primary subcomponent.
            if ((parent.isLatestVersion) && 
                (fileCtrl.Mode.Equals(ComponentMode.EDIT_MODE)))
            {
                commandState.Enabled = true;
            }
        }
    }
}
