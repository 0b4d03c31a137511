/*
 * Lets the user set effectivity start and end dates on one or more selected item revisions.
 * OnExecute gets the editable iterations of the selection, fills in default dates and shows
 * SetEffectivityDialog over them. On OK it sends all dates to ItemDataMgr in one
 * UpdateItemEffectivities call and reports each returned revision to the change list. On Cancel,
 * or on failure, the editable iterations are deleted again. OnUpdate keeps the command visible and
 * enables it only when every selected revision passes the lifecycle, change-order and
 * latest-version checks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Connectivity.Application.VaultBase;
using Connectivity.Explorer.Framework;
using Connectivity.Services.Item;


namespace Connectivity.Explorer.Item
{
    /// <summary>
    /// Custom entity objects get the command only in the preview view; item revision objects get it
    /// without that limit.
    /// </summary>
    [AssociatedObjectType(Type = typeof(Connectivity.Explorer.Document.CustomEntityExplorerObject),
        AppliesToPreviewViewOnly = true)]
    [AssociatedObjectType(Type = typeof(ItemRevisionExplorerObject))]
    public class EditEffectivityCommand : ItemRevCommandBase
    {
        public EditEffectivityCommand() : base() { }

        public override void OnExecute(ExplorerCommandContext context)
        {
            // Declared outside the try so the catch can delete iterations that were already made
            // editable.
            List<ItemRevision> editableIterations = null;

            try
            {
                // Get the user's selection
                List<ItemRevisionExplorerObject> itemRevisions = this.GetItemRevsFromMultiSel(context, true, true);

                // Perform some pre-flight validation
                if ((null == itemRevisions) || (1 > itemRevisions.Count))
                {
                    return;
                }

                //  figure out the ones I can edit and who is already editing them
                editableIterations = this.GetEditableItemRevsForLifecycle(context, itemRevisions);
                if ((null == editableIterations) || (1 > editableIterations.Count))
                {
                    return;
                }

                foreach (ItemRevision itemRevision in editableIterations)
                {
                    if (null != itemRevision)
                    {
                        // If starting date was not set, set default.
                        if (System.DateTime.MinValue.Date == itemRevision.EffectStartDate.Date)
                        {
                            // Uses the current local time, including the time of day.
                            itemRevision.EffectStartDate = System.DateTime.Now;
                        }

                        // If ending date was not set ("unspecified"), then set min.
                        if (System.DateTime.MinValue.Date == itemRevision.EffectEndDate.Date)
                        {
                            // An unset end carrying a time of day, such as 08:30 on the
                            // DateTime.MinValue date, becomes exactly DateTime.MinValue at
                            // midnight.
                            itemRevision.EffectEndDate = DateTime.MinValue;
                        }
                    }
                }

                // Setup the dialog
                SetEffectivityController controller = new SetEffectivityController(editableIterations);
                SetEffectivityDialog dlg = new SetEffectivityDialog(controller);

                // Now check if the edits should be committed or deleted
                if (System.Windows.Forms.DialogResult.OK == dlg.ShowDialog())
                {
                    // prepare list of ItemRevision IDs
                    List<long> itemRevisionIds = new List<long>(editableIterations.Count);
                    // The three lists are filled in one loop, so index i of each describes the
                    // same revision.
                    List<DateTime> dateStarts = new List<DateTime>(editableIterations.Count);
                    List<DateTime> dateEnds   = new List<DateTime>(editableIterations.Count);
                    foreach (ItemRevision itemRevision in editableIterations)
                    {
                        itemRevisionIds.Add(itemRevision.RevisionID);
                        dateStarts.Add(itemRevision.EffectStartDate);
                        dateEnds.Add(itemRevision.EffectEndDate);
                    }

                    // Commit changes to server
                    List<ItemRevision> updateIterations = ItemDataMgr.Instance.UpdateItemEffectivities(itemRevisionIds, dateStarts, dateEnds, true);

                    // Notify the system of changes
                    foreach (ItemRevision itemRev in updateIterations)
                    {
                        // Each revision returned by the server, not the locally edited copy, is
                        // wrapped and announced as an update.
                        context.ChangeList.OnUpdate(new ItemRevisionExplorerObject(itemRev), true);
                    }
                }
                else
                {
                    // Delete the uncommitted iterations
                    GetItemDataMgr().DeleteItemIterations(editableIterations);
                }
            }
            catch (Exception exception)
            {
                // Remove all uncommitted changes from the command context
                ArrayList updateList = context.ChangeList.Updates as ArrayList;
                // Pending updates are cleared so that no part of the failed edit is announced.
                if ((null != updateList) && (0 < updateList.Count))
                {
                    updateList.Clear();
                }

                // Delete any uncommitted edits
                if ((null != editableIterations) && (0 < editableIterations.Count)
                    && (false == IsEditingRev(context)))
                {
                    // Cleanup is skipped while IsEditingRev reports true for the context, which
                    // leaves those iterations in place.
                    GetItemDataMgr().DeleteItemIterations(editableIterations);
                }

                // Error display is delegated, passing the EditEffectivity operation code.
                ItemRestrictionUtility.HandleException(exception, (int)ProductOperations.EditEffectivity);
            }            
        }

        public override void OnUpdate(ExplorerCommandContext context, ref ExplorerCommand.CommandState commandState)
        {
            // Always visible; enabled only when all the checks below pass.
            commandState.Visible = true;
            commandState.Enabled = false;

            // Stays disabled while IsAdvanceFindDuringEdit reports true for the context.
            if (IsAdvanceFindDuringEdit(context))
            {
                return;
            }

            bool enabled = true;

            // Get the user's selection
            List<ItemRevisionExplorerObject> itemRevisions
                = this.GetItemRevsFromMultiSel(context, false, false);
            if ((null == itemRevisions) || (1 > itemRevisions.Count))
            {
                return;
            }

            foreach (ItemRevisionExplorerObject itemRevisionExplorerObject in itemRevisions)
            {
                // One failing revision disables the command for the whole selection: each revision
                // must have LifecycleID 2, must not be controlled by a change order, and must be
                // the latest version.
                if ((2 != itemRevisionExplorerObject.ItemRevision.LifecycleID)
                    || (itemRevisionExplorerObject.ItemRevision.ControlledByChangeOrder)
                    || (!GetItemDataMgr().IsLatestVersion(itemRevisionExplorerObject.ItemRevision, false)))
                {
                    enabled = false;
                    break;
                }
            }

            commandState.Enabled = enabled;
        }        
    }
}
