/*
 * Lets a user detach an attached file from an item through ItemAssocFilesControl. OnUpdate sets
 * the menu state from the control's selected file link, the control's mode and whether the
 * surrounding GeneralControl shows the latest version. OnExecute asks for confirmation and then
 * hands the link to the control's DeleteFileLink. When the active control is another type or no
 * link is selected, neither method goes past its defaults.
 */
namespace Connectivity.Explorer.Item
{
    using System;
    
    using Connectivity.Explorer.Framework;
    using Connectivity.Services.Item;
	using Autodesk.DataManagement.Client.Framework.Forms;
    using System.Windows.Forms;
    /// <summary>
    /// This class represents Detach Files command.
    /// </summary>
    public class DeleteFileLinkCommand : ItemRevCommandBase
    {
        #region Methods

        /// <summary>
        /// Constructor of DeleteFileLinkCommand
        /// </summary>
        public DeleteFileLinkCommand()
        {
        }

        /// <summary>
        /// Execute the operation implemented by this command.
        /// </summary>
        /// <param name="context">explorer command content</param>
        public override void OnExecute(ExplorerCommandContext context)
        {
            try
            {
                ItemAssocFilesControl theattachFilesControl;

                // Only ItemAssocFilesControl holds a selected file link, so any other active
                // control ends the command silently.
                if (context.ActiveControl is ItemAssocFilesControl)
                {
                    theattachFilesControl = (ItemAssocFilesControl)context.ActiveControl;
                }
                else
                {
                    return;
                }

                Connectivity.Services.Item.FileAssociation associationLink = theattachFilesControl.SelectedFileLink;
                if (associationLink == null)
                    return;

                // The title template takes the file-link wording as its argument, and the content
                // template takes the file name.
                string messageTitle = Resource.IDS_CONFIRMDELETEITEM_DELETECONFIRMTITLE;
                messageTitle = string.Format(messageTitle,
                    Resource.IDS_CONFIRMDELETEITEM_DELETECONFIRMTITLEITEMFILELINK);

                string messageContent = Resource.IDS_CONFIRMDELETEITEM_DELETECONFIRMCONTENTITEMFILELINK;
                messageContent = string.Format(messageContent, associationLink.FileName);

                // Nothing is deleted unless the user answers Yes; answering No leaves the link in
                // place.
                DialogResult result = Library.ShowMessage(messageContent, messageTitle, Autodesk.DataManagement.Client.Framework.Forms.Currency.ButtonConfiguration.YesNo);
                if (result == DialogResult.Yes)
                {
                    theattachFilesControl.DeleteFileLink(associationLink);
                }
            }
            catch (Exception ex)
            {
                // Failures from the dialog or from DeleteFileLink are shown to the user rather
                // than propagated.
                Library.ShowError(ex);
            }
            
        }

        /// <summary>
        /// Query the state of the command, which controls whether the command is enabled, visible and checked.
        /// </summary>
        /// <param name="context">explorer command content</param>
        /// <param name="commandState">the state of the menu item which the command is attached to</param>
        public override void OnUpdate(ExplorerCommandContext context, ref CommandState commandState)
        {
            // The command starts visible but disabled, so each early return below leaves a
            // greyed-out menu entry.
            commandState.Visible = true;
            commandState.Enabled = false;
            ItemAssocFilesControl theattachFilesControl;
            if (context.ActiveControl is ItemAssocFilesControl)
            {
                theattachFilesControl = (ItemAssocFilesControl)context.ActiveControl;
            }
            else
            {
                return;
            }

            // The latest-version flag lives on GeneralControl, which is reached through the
            // TableLayoutPanel that hosts this control; any other parentage keeps the command
            // disabled.
            System.Windows.Forms.TableLayoutPanel tableLayoutPanel = theattachFilesControl.Parent as System.Windows.Forms.TableLayoutPanel;

            if (tableLayoutPanel == null)
                return;

            GeneralControl generalControl = tableLayoutPanel.Parent as GeneralControl;

            if(generalControl == null)
                return;            
            
            FileAssociation associationLink = theattachFilesControl.SelectedFileLink;
            if (associationLink == null)
                return;

            // Enabling and hiding are decided separately. An attachment in EDIT_MODE on an older
            // version stays visible but disabled, while an attachment on the latest version
            // outside EDIT_MODE is enabled yet hidden.
            if (associationLink.Type.Equals(FileAssociation.AssociationType.ATTACHMENT) && generalControl.isLatestVersion)
            {
                commandState.Enabled = true;
            }

            if (!theattachFilesControl.Mode.Equals(ComponentMode.EDIT_MODE) || !associationLink.Type.Equals(FileAssociation.AssociationType.ATTACHMENT))
            {
                commandState.Visible = false;
            }

            return;
        }

        #endregion
    }
}
