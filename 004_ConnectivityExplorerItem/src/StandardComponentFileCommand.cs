namespace Connectivity.Explorer.Item
{
    using System;

    using Connectivity.Explorer.Document;
    using Connectivity.Explorer.Framework;
    using Connectivity.Services.Item;
    using Connectivity.Application.VaultBase;
    using Autodesk.DataManagement.Client.Framework.Forms;
    using System.Windows.Forms;
    /// <summary>
    /// This class represents the command which is triggered when select Standard Component right-click menu item on assoicated file in the item function's detail page.
    /// </summary>
    public class StandardComponentFileCommand : ExplorerCommand
    {
        #region Methods

        /// <summary>
        /// Constructor of StandardComponentFileCommand
        /// </summary>
        public StandardComponentFileCommand()
        {
        }

        /// <summary>
        /// Execute the operation implemented by this command.
        /// </summary>
        /// <param name="context">explorer command content</param>
        public override void OnExecute(ExplorerCommandContext context)
        {
            // Any failure while switching the link type is shown to the user instead of escaping
            // the menu handler.
            try
            {
                ItemAssocFilesControl theattachFilesControl;
                // The command only acts on the associated-files grid; from any other control it
                // does nothing.
                if (context.ActiveControl is ItemAssocFilesControl)
                {
                    theattachFilesControl = (ItemAssocFilesControl)context.ActiveControl;
                }
                else
                {
                    return;
                }
                Connectivity.Services.Item.FileAssociation sourceAssociation = theattachFilesControl.SelectedFileLink;
                if (sourceAssociation == null)
                {
                    return;
                }
                // A link that is already a standard component is left unchanged, so choosing the
                // command again does not toggle it back.
                if (sourceAssociation.FileLinkType != Connectivity.Services.Item.ItemFileLinkType.STANDARD_COMPONENT)
                {
                    // A new association copies every field of the selected one except the link
                    // type, which is forced to STANDARD_COMPONENT; the control receives it through
                    // SetFileLinkType.
                    FileAssociation destAssociation = new FileAssociation(ConnectionManager.Instance.Connection,
                                                                          sourceAssociation.FileIterationID,
                                                                          sourceAssociation.FileName,
                                                                          sourceAssociation.FileVersion,
                                                                          sourceAssociation.Type,
                                                                          sourceAssociation.IsPinned,
                                                                          Connectivity.Services.Item.ItemFileLinkType.STANDARD_COMPONENT,
                                                                          sourceAssociation.FileCloaked);

                    theattachFilesControl.SetFileLinkType(destAssociation);

                }
                return;
            }
            catch (Exception ex)
            {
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
            // Defaults are visible, disabled and unchecked, so every early return below leaves the
            // menu item shown but unusable.
            commandState.Visible = true;
            commandState.Enabled = false;
            commandState.Checked = false;
            ItemAssocFilesControl theattachFilesControl;
            if (context.ActiveControl is ItemAssocFilesControl)
            {
                theattachFilesControl = (ItemAssocFilesControl)context.ActiveControl;
            }
            else
            {
                return;
            }

            // The enclosing GeneralControl is reached through a TableLayoutPanel parent; any other
            // layout leaves the command disabled.
            System.Windows.Forms.TableLayoutPanel tableLayoutPanel = theattachFilesControl.Parent as System.Windows.Forms.TableLayoutPanel;

            if (tableLayoutPanel == null)
                return;

            GeneralControl generalControl = tableLayoutPanel.Parent as GeneralControl;

            if(generalControl == null)
                return;
            
            FileAssociation sourceAssociation = theattachFilesControl.SelectedFileLink;
            if (sourceAssociation == null)
            {
                return;
            }
            // The check mark shows the current link type, even when the item below ends up
            // disabled.
            if (sourceAssociation.FileLinkType == Connectivity.Services.Item.ItemFileLinkType.STANDARD_COMPONENT)
            {
                commandState.Checked = true;
            }
  
            //the context menu should be visible but disabled when checked out item is not latest.
            if (generalControl.isLatestVersion && theattachFilesControl.Mode.Equals(ComponentMode.EDIT_MODE) )
            {
                commandState.Enabled = true;
            }
            
            // This runs last so it overrides the enabling above: tertiary links and non-attachment
            // associations hide and disable the command.
            if (sourceAssociation.FileLinkType.Equals(Connectivity.Services.Item.ItemFileLinkType.TERTIARY) || !sourceAssociation.Type.Equals(FileAssociation.AssociationType.ATTACHMENT))
            {
                commandState.Visible = false;
                commandState.Enabled = false;
            }

            return;
        }

        #endregion
    }
}
