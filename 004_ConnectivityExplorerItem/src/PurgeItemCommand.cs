/*
 * Provides an explorer command that purges item versions for the selected item revisions. OnUpdate
 * enables it only when at least one revision is selected and no edit or create mode is active.
 * OnExecute gathers the selected revisions and hands them to PurgeItems, which asks for a purge
 * type in a dialog, deletes through ItemDataMgr by master id and shows per-revision deletion
 * counts.
 */
using System;
using System.Collections.Generic;
using Autodesk.Connectivity.WebServices;
using Autodesk.DataManagement.Client.Framework.Forms;
using Connectivity.Services.Item;
using Connectivity.Explorer.Framework;
using Connectivity.Application.VaultBase;

namespace Connectivity.Explorer.Item
{
    [AssociatedObjectType(Type = typeof(ItemRevisionExplorerObject))]
    [AssociatedObjectType(Type = typeof(Document.CustomEntityExplorerObject), AppliesToPreviewViewOnly = true)]
    public class PurgeItemCommand : ItemRevCommandBase
    {
        public PurgeItemCommand()
        {
        }

        public override void OnExecute(ExplorerCommandContext context)
        {
            try
            {
                List<ItemRevisionExplorerObject> revisionObjList = GetItemRevsFromMultiSel(context, true, true);

                List<ItemRevision> revisionList = new List<ItemRevision>();

                foreach (ItemRevisionExplorerObject itemRevisionObj in revisionObjList)
                {
                    revisionList.Add(itemRevisionObj.ItemRevision);
                }

                PurgeItems(revisionList);
            }
            catch (Exception ex)
            {
                // Any failure, including one from the dialogs or the delete call, is reported
                // through Library.ShowError rather than thrown.
                Library.ShowError(ex, null);
            }
        }

        public override void OnUpdate(ExplorerCommandContext context, ref ExplorerCommand.CommandState commandState)
        {
            commandState.Visible = true;

            List<ItemRevisionExplorerObject> revisionObjList = GetItemRevsFromMultiSel(context, false, false);
            // Each listed condition alone disables the command; short-circuit evaluation catches a
            // null list before Count is read.
            if (revisionObjList == null ||
                revisionObjList.Count < 1 ||
                IsEditingRev(context) ||
                IsEditCreateMode(context) ||
                IsAdvanceFindDuringEdit(context))
            {
                commandState.Enabled = false;
            }
            else
            {
                commandState.Enabled = true;
            }
        }

        public void PurgeItems(List<ItemRevision> itemRevisions)
        {
            // Maps master id back to the selected revision, so deletion results, which are keyed
            // by master id, can be shown against revisions.
            Dictionary<long, ItemRevision> itemRevisionMap = new Dictionary<long, ItemRevision>();

            if (itemRevisions == null || 
                itemRevisions.Count < 1)
            {
                return;
            }
            List<long> itemMasterIds = new List<long>();

            int numSelections = 0;
            foreach (ItemRevision itemRevision in itemRevisions)
            {
                itemMasterIds.Add(itemRevision.MasterId);

                ++numSelections;

                // Dictionary.Add throws on a repeated key, so two selected revisions sharing one
                // master id raise an exception that OnExecute reports.
                itemRevisionMap.Add(itemRevision.MasterId, itemRevision);
            }

            PurgeItemSelectionForm purgeItemSelectionForm = new PurgeItemSelectionForm();

            // Cancelling the purge-type dialog leaves everything untouched, and no delete request
            // is sent.
            if (purgeItemSelectionForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                List<ItemDelStatus> delItemStatusList =
                    ItemDataMgr.Instance.DeleteItemVersionsByMasterItemIds(purgeItemSelectionForm.PurgeType, itemMasterIds);

                Dictionary<ItemRevision, long> itemRevResultMap = new Dictionary<ItemRevision, long>();

                foreach (ItemDelStatus itemDelStatus in delItemStatusList)
                {
                    // Statuses whose master id was not among the selection are skipped. Example:
                    // selecting masters 10 and 12 and getting statuses for 10, 12 and 15 shows
                    // results only for 10 and 12.
                    if (itemRevisionMap.ContainsKey(itemDelStatus.ItemMasterId))
                    {
                        itemRevResultMap.Add(itemRevisionMap[itemDelStatus.ItemMasterId], itemDelStatus.DelCount);
                    }
                }

                PurgeItemResultForm purgeItemResultForm = new PurgeItemResultForm() { PurgedResult = itemRevResultMap };

                purgeItemResultForm.ShowDialog();
                

            }
        }
    }
}
