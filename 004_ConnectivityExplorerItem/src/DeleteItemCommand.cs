/*
 * Deletes the selected item revisions after the user confirms. OnExecute gathers the revisions,
 * asks for confirmation, and asks the item data manager for delete restrictions by iteration ID.
 * It then either deletes directly, or shows the restrictions and deletes unconditionally only if
 * the user answers Yes; any deletion is reported to the context's change list. OnUpdate enables
 * the command only for an item selection outside editing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.DataManagement.Client.Framework.Currency;
using Autodesk.DataManagement.Client.Framework.Forms;
using Autodesk.DataManagement.Client.Framework.Forms.Currency;
using Connectivity.Explorer.Framework;
using Connectivity.Services.Item;
using Connectivity.Explorer.Admin;
using Connectivity.Explorer.Item;

namespace Connectivity.Explorer.Item
{
    public class DeleteItemCommand : ItemRevCommandBase
    {
        /// <summary>
        /// Entity type passed to both the restriction form and the exception handler.
        /// </summary>
        private const long ItemEntityType = 1L;

        public DeleteItemCommand(){}

        public override void OnExecute(ExplorerCommandContext context)
        {
            try
            {
                List<ItemRevisionExplorerObject> itemRevs = GetItemRevsFromMultiSel(context, false, true, true);
                if (itemRevs == null || itemRevs.Count < 1)
                {
                    return;
                }
                ItemDataMgr dataMgr = GetItemDataMgr();
                List<long> itemMasterIds = new List<long>();
                foreach (ItemRevisionExplorerObject item in itemRevs)
                {
                    itemMasterIds.Add(item.ItemRevision.MasterID);
                }

                string confirmMessTitle, confirmMessText;
                // Caption and message are formatted twice. They are first formatted with the
                // shared name resource, and that result is then used as a format string for the
                // single- or multi-item text, so the second step only inserts text if the first
                // result still holds a placeholder.
                string caption = string.Format(Resource.IDS_CONFIRMDELETEITEM_DELETECONFIRMTITLE, Resource.IDS_CONFIRMDELETEITEM_NAMEADD);
                string message = string.Format(Resource.IDS_CONFIRMDELETEITEM_DELETECONFIRMMESSAGE, Resource.IDS_CONFIRMDELETEITEM_NAMEADD);
                // A single revision shows its own text (its ToString value). Several show a count
                // instead; for example, 3 selected revisions give the plural title and the number
                // 3.
                if (itemRevs.Count == 1)
                {
                    confirmMessTitle = Resource.IDS_CONFIRMDELETEITEM_DELETECONFIRMTITLEITEM;
                    confirmMessText = string.Format(Resource.IDS_CONFIRMDELETEITEM_DELETECONFIRMMESSAGEITEM, itemRevs[0]);
                }
                else
                {
                    confirmMessTitle = Resource.IDS_CONFIRMDELETEITEM_DELETECONFIRMTITLEITEMS;
                    confirmMessText = string.Format(Resource.IDS_CONFIRMDELETEITEM_DELETECONFIRMMESSAGEITEMS, itemRevs.Count);
                }

                caption = string.Format(caption, confirmMessTitle);
                message = string.Format(message, confirmMessText);
                System.Windows.Forms.DialogResult result = Library.ShowMessage(message, caption, ButtonConfiguration.YesNo);
                // Any answer other than Yes cancels before the server is contacted.
                if (result != System.Windows.Forms.DialogResult.Yes)
                {
                    return;
                }

                List<ItemRevision> itemRevisions = ItemRevisionExplorerObject.ToService(itemRevs);
                List<long> itemRevIds = new List<long>();
                foreach (ItemRevision item in itemRevisions)
                {
                    itemRevIds.Add(item.IterationID);
                }
                // Restrictions are looked up by iteration ID, while the delete calls take the
                // service revisions.
                List<ProductRestriction> restrictions = dataMgr.GetDeleteItemRestrictionsByIds(itemRevIds);
                bool forceDelete = false;

                if (restrictions.Count > 0)
                {
                    List<ExceptionRestriction> serverRestrictions = new List<ExceptionRestriction>();
                    // Each server restriction becomes an ExceptionRestriction, with its code as a
                    // long and each parameter as a string. Params must be an object array;
                    // otherwise the cast throws and the outer catch handles it.
                    foreach (Connectivity.Services.Item.ProductRestriction pRestriction in restrictions)
                    {
                        List<string> strParams = new List<string>();
                        foreach (object o in (object[])pRestriction.Params)
                        {
                            strParams.Add(o.ToString());
                        }
                        serverRestrictions.Add(new ExceptionRestriction((long)pRestriction.Code, strParams));
                    }

                    RestrictionsDialog restrictionsDialog = ItemRestrictionUtility.GenerateRestrictionForm(serverRestrictions,
                        ItemEntityType, true, false);
                    
                    // With restrictions present, deletion only happens if the user chooses Yes in
                    // the dialog. Any other result leaves forceDelete false, and nothing is
                    // removed from the views.
                    if (restrictionsDialog.ShowDialog() == System.Windows.Forms.DialogResult.Yes)
                    {
                        dataMgr.DeleteItemsUnconditional(itemRevisions);
                        forceDelete = true;
                    }
                }
                else
                {
                    dataMgr.DeleteItems(itemRevisions);
                    forceDelete = true;
                }
                
                // forceDelete is true exactly when a delete call returned without throwing. Each
                // revision is then reported as removed, so views drop it.
                if (forceDelete)
                {
                    foreach (ItemRevisionExplorerObject eObj in itemRevs)
                    {
                        context.ChangeList.OnRemoval(eObj, null);
                    }
                }
                
            }
            catch (Exception exp)
            {
                // Failures from lookup, conversion or deletion go to the item restriction handler
                // instead of propagating.
                ItemRestrictionUtility.HandleException(exp, ItemEntityType);
            }
        }

        public override void OnUpdate(ExplorerCommandContext context, ref CommandState commandState)
        {
            commandState.Visible = true;
            commandState.Enabled = false;

            ExplorerSelectionSet selectionSet = context.CurrentSelectionSet;
            if (selectionSet == null || selectionSet.Objects.Count < 1)
            {
                return;
            }

            ItemRevisionExplorerObject itemRevision = null;
            // Only the first selected object is inspected. It must be a revision, or an item UI
            // object with a non-null revision.
            if (selectionSet.Objects[0] is ItemRevisionExplorerObject)
            {
                itemRevision = (ItemRevisionExplorerObject)selectionSet.Objects[0];
            }
            else if (selectionSet.Objects[0] is ItemUIObject)
            {
                itemRevision = ((ItemUIObject)selectionSet.Objects[0]).ItemRevision;
            }

            if (itemRevision == null)
            {
                return;
            }

            // Either the current or the view selection set can satisfy the multi-revision check.
            // Editing a revision, or an advanced find during editing, still disables the command.
            bool enableMultiItems = EnableMultiItemRev(context.CurrentSelectionSet);
            enableMultiItems |= EnableMultiItemRev(context.ViewSelectionSet);

            commandState.Enabled = enableMultiItems && !IsEditingRev(context) && !IsAdvanceFindDuringEdit(context);
        }
    }
}
