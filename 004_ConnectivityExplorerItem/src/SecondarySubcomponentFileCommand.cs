/*
 * Lets the user mark a file link selected on an item's associated-files control as secondary, from
 * a context menu. OnUpdate sets the command's visibility, checked state and enabled state from the
 * selected link and from the surrounding GeneralControl. OnExecute builds a new association of
 * link type Secondary and passes it to the control's SetFileLinkType. Both methods read the
 * selection from context.ActiveControl.
 */
using System;

using Autodesk.Connectivity.WebServices;
using Autodesk.DataManagement.Client.Framework;
using Autodesk.DataManagement.Client.Framework.Forms;

using Connectivity.Application.VaultBase;
using Connectivity.Services.Item;
using Connectivity.Explorer.Framework;
using System.Windows.Forms;

namespace Connectivity.Explorer.Item
{   
    /// <summary>
    /// This class define Secondary Subcomponent File context menu.
    /// </summary>
    public class SecondarySubcomponentFileCommand : ExplorerCommand
    {
        #region Methods

        public SecondarySubcomponentFileCommand()
            : base()
        {
            
        }

        /// <summary>
        /// Does nothing when the active control is not an ItemAssocFilesControl, when nothing is
        /// selected, or when the link is already Secondary. Otherwise every field of the selection
        /// is copied except the link type, together with the current connection from
        /// ConnectionManager.
        /// </summary>
        public override void OnExecute(ExplorerCommandContext context)
        {
            try
            {   
                if(context.ActiveControl is ItemAssocFilesControl)
                {                                
                    ItemAssocFilesControl controlHavingSelectedObject = (ItemAssocFilesControl)context.ActiveControl; 
                    Services.Item.FileAssociation selectedFileAssociation = controlHavingSelectedObject.SelectedFileLink;                    
                    if (selectedFileAssociation == null)
                            return;
                    if (selectedFileAssociation.FileLinkType != ItemFileLinkType.Secondary)
                    {
                        Services.Item.FileAssociation newFileAssociation = new Connectivity.Services.Item.FileAssociation(ConnectionManager.Instance.Connection, selectedFileAssociation.FileIterationID, selectedFileAssociation.FileName,                        
                         selectedFileAssociation.FileVersion, selectedFileAssociation.Type, selectedFileAssociation.IsPinned, ItemFileLinkType.Secondary, selectedFileAssociation.FileCloaked);
                        
                        controlHavingSelectedObject.SetFileLinkType(newFileAssociation);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from building or applying the new association is shown in an error
                // dialog instead of being passed to the caller.
                Autodesk.DataManagement.Client.Framework.Forms.Library.ShowError(ex, null);
            }
        }

        /// <summary>
        /// The defaults are visible, disabled and unchecked, so each early return below leaves the
        /// item shown but unusable.
        /// </summary>
        public override void OnUpdate(ExplorerCommandContext context, ref CommandState commandState)
        {
            commandState.Visible = true;
            commandState.Enabled = false;
            commandState.Checked = false;
            
            if(context.ActiveControl is ItemAssocFilesControl)
            {                                
                ItemAssocFilesControl controlHavingSelectedObject = (ItemAssocFilesControl)context.ActiveControl; 
                Services.Item.FileAssociation selectedFileAssociation = controlHavingSelectedObject.SelectedFileLink;
                if (selectedFileAssociation == null)
                        return;
                // The item is hidden for primary links and for any association type other than
                // Attachment.
                if (selectedFileAssociation.FileLinkType.Equals(ItemFileLinkType.Primary) || !selectedFileAssociation.Type.Equals(Services.Item.FileAssociation.AssociationType.Attachment))
                    commandState.Visible = false;
                else
                {
                    // A check mark shows that the selection is already secondary.
                    if(selectedFileAssociation.FileLinkType == ItemFileLinkType.Secondary)
                        commandState.Checked = true;
                    // The control must sit in a TableLayoutPanel inside a GeneralControl. If
                    // either parent is missing, the item stays disabled.
                    TableLayoutPanel parentPanel =  controlHavingSelectedObject.Parent as TableLayoutPanel ;
                    if (parentPanel == null)
                        return;
                    GeneralControl documentControl = parentPanel.Parent as GeneralControl;
                    if (documentControl == null)
                        return;
                    // The item is enabled only when the shown document is the latest version and
                    // the control is in edit mode.
                    if (documentControl.isLatestVersion && controlHavingSelectedObject.Mode.Equals(ComponentMode.EDIT_MODE))
                        commandState.Enabled = true;                    
                }
            }
        }

        #endregion
    }
}
