/*
 * Command that opens ChangeItemNumberForm for the selected items whose revision status has the New
 * or InWork bit, then has the active wizard page's BOM editor apply the change. OnUpdate enables
 * it as soon as one selected item passes that status test. OnExecute finds the BOM editor on the
 * active preview or review page and filters the selection by the same test. It does nothing when
 * the page is not one of those two, or when the selection or the filtered list is empty.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Connectivity.Explorer.Framework;
using Connectivity.Services.Item;

namespace Connectivity.Explorer.Item
{
    /// <summary>
    /// Changes the numbers of the selected items while items are assigned or updated from files
    /// (the promote wizard's preview or review page): only items still in work take a new number.
    /// </summary>
    [AssociatedObjectType(Type = typeof(ItemUIObject))]
    public class ChangeItemNumberInPromoteUpdate : ExplorerCommand
    {
        private const long CHANGE_ITEM_NUMBER_PERMISSION = 5L;
        /// <summary>
        /// Bit mask: a status counts as in work when it shares either bit, so New alone passes.
        /// </summary>
        private const ItemRevision.RevisionStatus InWorkStatuses = ItemRevision.RevisionStatus.New | ItemRevision.RevisionStatus.InWork;

        public ChangeItemNumberInPromoteUpdate()
        {
        }

        public override void OnExecute(ExplorerCommandContext context)
        {
            if (context.CurrentSelectionSet == null || context.CurrentSelectionSet.Objects.Count == 0 || context.ActiveControl == null)
                return;

            IBomEditor bomEditor;
            // The preview page is reached through its control object. Any other active control
            // must be a ReviewItemsPage, or the command does nothing.
            if (context.ActiveControl as PreviewItemsPage.PreviewPageControlObject != null)
            {
                bomEditor = ((PreviewItemsPage)context.ActiveControl.Control).ItemBOMControl.BomEditor;
            }
            else
            {
                ReviewItemsPage reviewPage = context.ActiveControl.Control as ReviewItemsPage;
                if (reviewPage == null)
                    return;
                bomEditor = reviewPage.ItemBOMControl.BomEditor;
            }

            List<ItemRevision> inWork = new List<ItemRevision>();
            foreach (IExplorerObject obj in context.CurrentSelectionSet.Objects)
            {
                ItemUIObject itemUI = obj as ItemUIObject;
                if (itemUI != null && (itemUI.ItemRevision.ItemRevision.Status & InWorkStatuses) != 0)
                    inWork.Add(itemUI.ItemRevision.ItemRevision);
            }
            if (inWork.Count == 0)
                return;

            try
            {
                // The editor changes numbers only after the user confirms with OK. Failures from
                // the form or the editor go to ItemRestrictionUtility together with the permission
                // constant.
                using (ChangeItemNumberForm changeItemNumberForm = new ChangeItemNumberForm(inWork))
                {
                    if (DialogResult.OK == changeItemNumberForm.ShowDialog())
                        bomEditor.ChangeItemNumber();
                }
            }
            catch (Exception ex)
            {
                ItemRestrictionUtility.HandleException(ex, CHANGE_ITEM_NUMBER_PERMISSION);
            }
        }

        public override void OnUpdate(ExplorerCommandContext context, ref ExplorerCommand.CommandState commandState)
        {
            commandState.Visible = true;
            commandState.Enabled = false;
            if (context.CurrentSelectionSet == null)
                return;
            foreach (IExplorerObject obj in context.CurrentSelectionSet.Objects)
            {
                ItemUIObject itemUI = obj as ItemUIObject;
                if (itemUI != null && (itemUI.ItemRevision.ItemRevision.Status & InWorkStatuses) != 0)
                {
                    commandState.Enabled = true;
                    return;
                }
            }
        }
    }
}
