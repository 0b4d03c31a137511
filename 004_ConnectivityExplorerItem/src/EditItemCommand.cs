/*
 * Opens an item revision in a modal edit form, either one passed to the constructor or the current
 * selection, then commits or discards the editable copy the data manager creates for it. OnExecute
 * raises ItemDataMgr's IsCurrentlyEditing flag for the whole run and lowers it in the outer
 * finally; the base class reads that flag to block Advanced Find commands. OK writes the form's
 * properties back and updates the item. Cancel or an exception deletes the editable iteration. On
 * OK or Cancel the change list gets the resulting revision so views refresh.
 */
using System;
using System.Windows.Forms;
using Connectivity.Explorer.Framework;
using Connectivity.Services.Item;
using ItemService = Connectivity.Services.Item.ItemServices;
using Autodesk.DataManagement.Client.Framework.Forms;

namespace Connectivity.Explorer.Item
{
    [AssociatedObjectType(Type = typeof(Connectivity.Explorer.Document.CustomEntityExplorerObject), AppliesToPreviewViewOnly = true)]
    [AssociatedObjectType(Type = typeof(ItemRevisionExplorerObject))]
    public class EditItemCommand : ItemRevCommandBase
    {
        #region "Private Members"

        /// <summary>
        /// When set, this revision is edited instead of the current selection.
        /// </summary>
        private ItemRevisionExplorerObject m_itemToEdit;

        #endregion

        #region "Constructors"

        public EditItemCommand()
        {
        }

        public EditItemCommand(ItemRevisionExplorerObject itemToEdit)
        {
            m_itemToEdit = itemToEdit;
        }

        #endregion

        #region "Overrides"

        public override void OnExecute(ExplorerCommandContext context)
        {
            try
            {
                try
                {
                    ItemDataMgr.Instance.IsCurrentlyEditing = true;
                    ItemRevisionExplorerObject item = null;
                    if (m_itemToEdit != null)
                    {
                        item = m_itemToEdit;
                    }
                    else
                    {
                        // Asks for the latest revision of the selected master and, if a dirty edit
                        // form is open, prompts to save it first; declining that prompt yields
                        // null.
                        item = GetItemRevFromSingleSel(context, true, true);
                    }
                    if (item == null)
                        return;

                    ItemDataMgr dataMgr = GetItemDataMgr();
                    // A null editable copy ends the command without opening the form.
                    ItemRevision editRev = dataMgr.EditItemRevision(item.ItemRevision);
                    if (editRev == null)
                        return;

                    EditCreateForm frm = new EditCreateForm();
                    try
                    {
                        // Reloads the cached property definitions for item revisions, when a
                        // provider is cached, before the form reads them.
                        PropertyProvider provider = ExplorerApp.PropertyManager.GetProviderCache(typeof(ItemRevisionExplorerObject));
                        if (provider != null)
                        {
                            provider.ReloadDefinitions();
                        
                        }

                        frm.ExplorerDataModel = dataMgr;
                        frm.SetMode(ComponentMode.EDIT_MODE);
                        frm.SetItemRevision(new ItemRevisionExplorerObject(editRev));
                        if (DialogResult.OK == frm.ShowDialog())
                        {
                            GeneralControl genCtrl = frm.TabControl.GeneralControl;

                            // General tab values are copied onto the edited revision before
                            // UpdateItem saves it, so the saved item carries the user's changes.
                            genCtrl.UpdateItemPropertiesForEditableRev(frm.GetItemRevision().ItemRevision);
                            GetItemDataMgr().UpdateItem(frm.GetItemRevision());
                            context.ChangeList.OnUpdate(new ItemRevisionExplorerObject(frm.GetItemRevision().ItemRevision), true);
                        }
                        else
                        {
                            // On Cancel the uncommitted iteration is deleted and the change list
                            // gets the revision re-synced from the server tip.
                            dataMgr.DeleteItemIteration(frm.GetItemRevision().ItemRevision);
                            ItemRevisionExplorerObject tmp = new ItemRevisionExplorerObject(dataMgr.SyncToServerTip(frm.GetItemRevision().ItemRevision));
                            // A forced refresh is requested only if files were changed from the
                            // form's file view, even though the edit was cancelled.
                            tmp.ForceRefresh = frm.TabControl.IsFileViewUpdated;
                            context.ChangeList.OnUpdate(tmp, true);
                        }
                        frm.Dispose();
                    }
                    catch (Exception ex)
                    {
                        // A failure while the form is up also discards the editable iteration
                        // before the error is reported for the EditItem operation.
                        dataMgr.DeleteItemIteration(frm.GetItemRevision().ItemRevision);
                        ItemRestrictionUtility.HandleException(ex, (long)ProductOperations.EditItem);
                    }
                }
                catch (Exception e)
                {
                    ItemRestrictionUtility.HandleException(e, (long)ProductOperations.EditItem);
                }
            }
            finally
            {
                // Runs on every exit, including the early returns, so the editing flag does not
                // stay raised.
                ItemDataMgr.Instance.IsCurrentlyEditing = false;
            }
        }

        public override void OnUpdate(ExplorerCommandContext context, ref ExplorerCommand.CommandState commandState)
        {
            commandState.Visible = true;
            bool enableCmd = EnableSingleItemRev(context.CurrentSelectionSet);

            // Enabled only for a single item revision selection, with no edit/create form active,
            // no selected revision under edit, no open EditCreateForm instance and no Advanced
            // Find opened during an edit.
            commandState.Enabled = enableCmd &&
                                   (!IsEditCreateMode(context)) && 
                                   (!IsEditingRev(context)) &&
                                   EditCreateForm.instanceCount == 0 &&
                                   (!IsAdvanceFindDuringEdit(context));
        }

        #endregion

    }
}
