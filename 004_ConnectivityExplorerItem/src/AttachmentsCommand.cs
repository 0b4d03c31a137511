/*
 * Adds or edits attachments on one selected item revision, by one of two paths. If an item edit
 * form is already editing a revision, the attachment dialog works on that form's revision in the
 * form's mode, and on OK the form's attachment tab is reloaded. Otherwise the item data manager
 * creates an editable revision for the dialog. On OK that revision is saved and the explorer is
 * told of the update. On cancel or on an error the revision is deleted. OnUpdate keeps the command
 * visible but enables it only for one valid item revision.
 */
using System;
using System.Windows.Forms;

using Connectivity.Explorer.Framework;
using Connectivity.Services.Item;
using Connectivity.Explorer.Document;

namespace Connectivity.Explorer.Item
{
    [AssociatedObjectType(Type = typeof(CustomEntityExplorerObject), AppliesToPreviewViewOnly = true)]
    [AssociatedObjectType(Type = typeof(ItemRevisionExplorerObject))]
    public class AttachmentsCommand : ItemRevCommandBase
    {
        public AttachmentsCommand()
        {
        }

        public override void OnExecute(ExplorerCommandContext context)
        {
            try
            {
                EditCreateForm itemCrForm = GetForm(context);
                // True when an open edit form is in NEW or EDIT mode. Together with onEditRev it
                // shapes the selection lookup below.
                bool isEditOrNew = (itemCrForm != null && (itemCrForm.Mode == ComponentMode.NEW_MODE || itemCrForm.Mode == ComponentMode.EDIT_MODE));
                bool onEditRev = IsEditingRev(context);

                ItemRevisionExplorerObject selItemRev = GetItemRevFromSingleSel(context, true, (isEditOrNew && !onEditRev), true);

                ItemRevision newItemRevision = null;

                // With no usable single revision, the command ends without a message.
                if (selItemRev == null)
                {
                    return;
                }

                ItemDataMgr itemDataMgr = GetItemDataMgr();

                // This branch reuses the revision the form is editing, so it neither calls
                // UpdateItem nor deletes anything.
                if (itemCrForm != null && onEditRev)
                {
                    using (ItemAttachmentForm aF = new ItemAttachmentForm(itemCrForm.GetItemRevision().ItemRevision, itemDataMgr, itemCrForm.Mode, context))
                    {
                        aF.ShowDialog();
                        if (aF.DialogResult == System.Windows.Forms.DialogResult.OK)
                        {
                            // update the UI.
                           itemCrForm.TabControl.ReloadAttachments();

                        }
                    }
                }
                else
                {
                    // Creates the editable revision the dialog changes. Cancelling the dialog or
                    // any exception inside the inner try removes it again with
                    // DeleteItemIteration.
                    newItemRevision = itemDataMgr.EditItemRevision(selItemRev.ItemRevision);
                if (newItemRevision == null)
                {
                    return;
                }

                try
                {
                    using (ItemAttachmentForm editForm = new ItemAttachmentForm(newItemRevision, itemDataMgr, ComponentMode.EDIT_MODE, context))
                    {
                        if (DialogResult.OK == editForm.ShowDialog())
                        {
                            // update the UI.
                            if (itemCrForm != null && !onEditRev)
                            {
                                // A form that is open but not editing a revision still shows
                                // attachments, so its tab is reloaded to show the new ones.
                                itemCrForm.TabControl.ReloadAttachments();
                            }

                            // send the changes back to datamanager and update explorer.
                            itemDataMgr.UpdateItem(new ItemRevisionExplorerObject(newItemRevision));

                            if (context != null)
                            {
                                // The explorer change list is told of the update only when a
                                // command context exists.
                                context.ChangeList.OnUpdate(new ItemRevisionExplorerObject(newItemRevision), true);
                            }
                        }
                        else
                        {
                            itemDataMgr.DeleteItemIteration(newItemRevision);
                        }
                    }
                }
                    catch (Exception ex)
                    {
                        // Deletes the editable revision before the failure is reported under the
                        // AttachItem operation.
                        itemDataMgr.DeleteItemIteration(newItemRevision);
                        ItemRestrictionUtility.HandleException(ex, (int)ProductOperations.AttachItem);
                    }
                }
            }
            catch (Exception ex)
            {
                ItemRestrictionUtility.HandleException(ex, (int)ProductOperations.AttachItem);
            }
        }

        public override void OnUpdate(ExplorerCommandContext context, ref CommandState commandState)
        {

            // Always set the command state to visible because we want to show as disabled if we cannot enable.
            commandState.Visible = true;
            // If more than one is selected, return because we cannot support multiple selection at this point.
            if (context.CurrentSelectionSet != null && context.CurrentSelectionSet.Objects.Count > 1)
            {
                commandState.Enabled = false;
                return;
            }
            bool enable = EnableSingleItemRev(context.CurrentSelectionSet);
            // Enabling needs one valid item revision and no advanced find during an edit.
            commandState.Enabled = enable && !IsAdvanceFindDuringEdit(context);
           
        }
    }
}
