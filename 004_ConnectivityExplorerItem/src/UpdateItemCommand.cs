/*
 * Runs the update command for the selected item revisions. OnExecute collects the selected
 * revisions and passes them to DoUpdate. DoUpdate opens a modal three-step progress form whose
 * background handler sends the revisions to the item service, promotes components in batches and
 * reloads items from files. The completion handler then reads the worker's result. It either
 * cleans up and stops after restriction or all-released checks, or opens a three-page update
 * wizard over a data model that carries duplicate sets. The context, selection set and revision
 * list are kept in fields because DoUpdate must store them before the completion handler reads
 * them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using Connectivity.Application.VaultBase;
using Connectivity.Common;
using Connectivity.Explorer.Document;
using Connectivity.Explorer.Framework;
using Connectivity.Services.Item;

namespace Connectivity.Explorer.Item
{
    /// <summary>
    /// Update Item Command
    /// </summary>
    [AssociatedObjectType(Type = typeof(CustomEntityExplorerObject), AppliesToPreviewViewOnly = true)]
    [AssociatedObjectType(Type = typeof(ItemRevisionExplorerObject))]
    public class UpdateItemCommand : ItemRevCommandBase
    {
        /// <summary>
        /// Compared with each selected revision's LifecycleID in CheckNoneWIPItems; any other value
        /// counts as not being in WIP.
        /// </summary>
        private const int LIFECYCLE_WIP = 0;
        /// <summary>
        /// Set by DoUpdate and read later by progressBar_RunWorkerCompleted to build the wizard
        /// model, so they hold the values from the latest run.
        /// </summary>
        private ExplorerCommandContext m_context = null;
        private ExplorerSelectionSet m_currSelSet = null;
        /// <summary>
        /// Read by CheckNoneWIPItems after the worker finishes, to test each originally selected
        /// revision's lifecycle.
        /// </summary>
        private List<ItemRevision> m_bomItemList = null;

        /// <summary>
        /// Disposed by the completion handler and again when DoUpdate's using block ends.
        /// </summary>
        private MultiStepProgressForm m_progressBar;

        /// <summary>
        /// Constructor.
        /// </summary>
        public UpdateItemCommand()
        {
        }

        /// <summary>
        /// Executes using a specific execution context.
        /// </summary>
        /// <param name="context">The context.</param>
        public override void OnExecute(ExplorerCommandContext context)
        {
            try
            {
                // The editing flag stays set for the whole call and is cleared in the finally
                // block, including after an early return or an exception.
                ItemDataMgr.Instance.IsCurrentlyEditing = true;

                var itemRevEOs = GetItemRevsFromMultiSel(context, true, true);

                // An empty or missing selection ends the command with no message.
                if (itemRevEOs == null || itemRevEOs.Count < 1)
                    return;

                var itemRevList = new List<ItemRevision>();
                var itemIterationIdList = new List<long>();
                var bomItemList = new List<ItemRevision>();

                // Each element is cast to ItemRevisionExplorerObject by the foreach; a different
                // element type throws, and the catch below reports the error.
                foreach (ItemRevisionExplorerObject eo in itemRevEOs)
                {
                    itemRevList.Add(eo.ItemRevision);
                    itemIterationIdList.Add(eo.ItemRevision.IterationID);
                    bomItemList.Add(eo.ItemRevision);
                }

                if (bomItemList.Count > 0)
                {
                    DoUpdate(bomItemList, context);
                }
                else
                {
                    MessageBox.Show(Resource.IDS_PROPREPUPDATE_ERROR);
                }
            }
            catch (Exception ex)
            {
                // Any failure, including the cast above, is reported under the UpdateItem
                // operation code.
                ItemRestrictionUtility.HandleException(ex, (long)ProductOperations.UpdateItem);
            }
            finally
            {
                ItemDataMgr.Instance.IsCurrentlyEditing = false;
            }
        }

        /// <summary>
        /// Called when [update].
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="commandState">State of the command.</param>
        public override void OnUpdate(ExplorerCommandContext context, ref ExplorerCommand.CommandState commandState)
        {
            // The command is always visible. It is enabled only when the selection qualifies and
            // none of the three editing or find states is active.
            commandState.Visible = true;
            bool isEnableCommand = EnableMultiItemRev(context.CurrentSelectionSet);
            if (isEnableCommand)
            {
                commandState.Enabled = !IsEditingRev(context) && !IsEditCreateMode(context) && !IsAdvanceFindDuringEdit(context); 
            }
            else
            {
                commandState.Enabled = false;
            }
          
        }

        #region private methods

        /// <summary>
        /// Does the update.
        /// </summary>
        /// <param name="bomItemList">The bom item list.</param>
        /// <param name="context">The context.</param>
        protected void DoUpdate(List<ItemRevision> bomItemList, ExplorerCommandContext context)
        {
            // Stored before the dialog runs, because the completion handler needs the context and
            // selection set for the wizard model.
            m_context = context;
            m_currSelSet = m_context.CurrentSelectionSet;
            m_bomItemList = bomItemList;

            // build the possible steps
            var steps = new List<StepInformation>();
            // The steps run in this order: preparation (fraction), batched promotion (percent) and
            // reloading from files (fraction). The worker moves through them with IncrementStep
            // and ReportStepIncrement.
            steps.Add(new StepInformation(Resource.PrepareForPromoteStep1, StepInformation.StepType.Fraction));
            steps.Add(new StepInformation(Resource.PrepareForPromoteStep2, StepInformation.StepType.Percent));
            steps.Add(new StepInformation(Resource.PrepareForPromoteStep3, StepInformation.StepType.Fraction));

            // show the progress bar
            using (m_progressBar = new MultiStepProgressForm(steps, Resource.IDS_UPDATE_TITLE, string.Empty, string.Empty))
            {
				// Note: this is a modal dialog. 
    			m_progressBar.Text1 = Resource.PrepareForPromoteStep1Text1;
                m_progressBar.Text2 = string.Empty;

                // Both handlers are attached before ShowDialog so that the work and completion
                // handlers are in place when the dialog runs.
                m_progressBar.DoWork += progressBar_DoWork;
                m_progressBar.RunWorkerCompleted += progressBar_RunWorkerCompleted;

                // pass the item list and the progress form to the worker
                List<object> argList = new List<object>();
                // The order matters: progressBar_DoWork reads index 0 as the revision list and
                // index 1 as the progress form.
                argList.Add(m_bomItemList);
                argList.Add(m_progressBar);
                m_progressBar.Argument = argList;
                // the pass argument is in progressBar_DoWork(obj, args.Arguments)
                m_progressBar.ShowDialog();
            }
        }

        /// <summary>
        /// Progresses the bar_ do work.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.ComponentModel.DoWorkEventArgs"/> instance containing the event data.</param>
        private void progressBar_DoWork(object sender, DoWorkEventArgs e)
        {
            // read the arguments list, and unpack. 
            List<object> arguments = e.Argument as List<object>;
            // Unpacks the argument list in the order DoUpdate built it.
            List<ItemRevision> bomItemList = arguments[0] as List<ItemRevision>;
            MultiStepProgressForm progressBar = arguments[1] as MultiStepProgressForm;

            // Exceptions are not rethrown here. They are stored in e.Result, and
            // progressBar_RunWorkerCompleted rethrows them.
            try
            {
                DateTime transactionLockDate;
                ItemsAndFiles items = null;
                
                // run through the calls to update   
                ItemServices.Instance.UpdatePromoteComponents(ConnectionManager.Instance.Connection, bomItemList);
                // Reports that the revisions have been sent to the service, which is the first
                // phase of step one.
                progressBar.ReportProgress(Resource.IDS_UPDATE_TITLE, Resource.PrepareForPromoteStep15Text1, string.Empty);

                // Cancellation is checked after each service call. Setting e.Cancel makes the
                // completion handler delete uncommitted items.
                if (progressBar.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                // Get the order in which the components are promoted
                var promoteComponentOrder = new List<long>(ItemServices.Instance.GetPromoteComponentOrder(
                    ConnectionManager.Instance.Connection,
                    out transactionLockDate));
                // Moves the form from the preparation step to the percent-based promotion step.
                progressBar.IncrementStep();

                if (progressBar.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                // determine the size of each batch
                int sizeOfUpdateSet = CalculateSetSize(promoteComponentOrder.Count);

                // Rounds the number of sets up. For example, 2350 components with a set size of
                // 150 give 15 full sets plus a remainder of 100, so 16 sets.
                int numberOfSets = promoteComponentOrder.Count / sizeOfUpdateSet;
                if (promoteComponentOrder.Count % sizeOfUpdateSet != 0)
                    numberOfSets++;

                // Loops over full batches only, 15 in the 2350 example. With zero components there
                // are no iterations and no remainder, so nothing is promoted.
                for (var i = 0; i < promoteComponentOrder.Count / sizeOfUpdateSet; i++)
                {
                    // The percentage is taken before each batch is sent. Batch 0 shows 0%, and
                    // batch 14 of 16 shows 14/16 = 87.5%, truncated to 87.
                    var completionPercent = (int)((double)(i) / (double)numberOfSets * 100.0);
                    progressBar.ReportProgress(completionPercent, Resource.IDS_UPDATE_TITLE, Resource.PrepareForPromoteStep2Text1,
                        string.Format(Resource.PrepareForPromoteStep2Text2, completionPercent));
                    // Each batch is a contiguous slice of the service's promotion order, and all
                    // batches share the same transactionLockDate.
                    ItemServices.Instance.PromoteComponents(ConnectionManager.Instance.Connection, transactionLockDate,
                        promoteComponentOrder.GetRange(i * sizeOfUpdateSet, sizeOfUpdateSet).ToArray());

                    if (progressBar.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }
                }

                // send the remainder
                if (promoteComponentOrder.Count % sizeOfUpdateSet != 0)
                {
                    // The remainder batch is numbered after the full sets. In the example this is
                    // 15/16 = 93.75%, truncated to 93.
                    var completionPercent = (int)((double)(promoteComponentOrder.Count / sizeOfUpdateSet) / (double)numberOfSets * 100.0);
                    progressBar.ReportProgress(completionPercent, Resource.IDS_UPDATE_TITLE, Resource.PrepareForPromoteStep2Text1,
                        string.Format(Resource.PrepareForPromoteStep2Text2, completionPercent));
                    // In the example this sends GetRange(2250, 100), the last 100 ids.
                    ItemServices.Instance.PromoteComponents(ConnectionManager.Instance.Connection, transactionLockDate,
                        promoteComponentOrder.GetRange((promoteComponentOrder.Count / sizeOfUpdateSet) * sizeOfUpdateSet, promoteComponentOrder.Count % sizeOfUpdateSet).ToArray());
                    
                    if (progressBar.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }
                }

                // update the UI items from data
                progressBar.ReportStepIncrement(Resource.IDS_UPDATE_TITLE, Resource.PrepareForPromoteStep3Text1, string.Empty);
                // Reloads the affected items using the lock date returned by
                // GetPromoteComponentOrder.
                items = ItemDataMgr.Instance.UpdateItemsFromFiles(transactionLockDate);

                if (progressBar.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                // The result is set only after the last cancellation check passes, so a cancelled
                // run leaves no ItemsAndFiles result.
                e.Result = items;
                progressBar.IncrementStep();
            }
            catch (Exception ex)
            {
                // The exception becomes the result, which the completion handler tells apart from
                // ItemsAndFiles by type.
                e.Result = ex;
            }
        }

        /// <summary>
        /// Returns 100 for up to 2000 components and 150 above that. For example, 2000 components
        /// make 20 sets, while 2001 make 13 full sets plus 51, so 14 sets.
        /// </summary>
        private int CalculateSetSize(int totalComponents)
        {
            if (totalComponents <= 2000)
                return 100;
            return 150;
        }

        /// <summary>
        /// Progresses the bar_ run worker completed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.ComponentModel.RunWorkerCompletedEventArgs"/> instance containing the event data.</param>
        private void progressBar_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // The form is disposed first, before any restriction dialog or wizard is shown.
                m_progressBar.Dispose();
                
                // if canceled, remove entity
                if (e.Cancelled)
                {
                    // A cancelled run deletes uncommitted items and stops. The finally block still
                    // restores the BOM object type's data manager.
                    ItemServices.Instance.DeleteUncommittedItems(ConnectionManager.Instance.Connection);
                    return;
                }
                
                // e.Result is ItemsAndFiles on success or an Exception on failure. For anything
                // else, updatedItems stays null and processing continues.
                ItemsAndFiles updatedItems = e.Result as ItemsAndFiles;

                // if it is exception
                if(updatedItems == null)
                {
                    // A rethrown worker exception goes to the catch below and is reported under
                    // the UpdateItem code.
                    var ex = e.Result as Exception;
                    if (ex != null)
                    {
                        // bubble upward
                        throw ex;
                    }
                }
                
                // Firstly, we need to get the correct data model.
                // use the one from main
                var itemDataMgr = GetItemDataMgr();

                // Without a data manager, a plain Exception is thrown and reported by the catch.
                if (itemDataMgr == null)
                    throw new Exception();

                // While the checks and wizard run, the BOM object type uses this data manager in
                // assign mode. The finally block switches it back to ItemDataMgr.Instance and
                // turns assign mode off on every exit path.
                var bomObjectType = ExplorerApp.Application.ExplorerTypeManager[typeof(ItemUIObject)] as ItemBomObjectType;

                if (bomObjectType != null)
                {
                    bomObjectType.SetDataMgr(itemDataMgr);
                    bomObjectType.UpdateProviderUnderAssignMode(true);
                }

                // False means a restriction dialog was shown and the update was abandoned, with
                // its checked-in results deleted.
                bool isNoneWIPItemExist = CheckNoneWIPItems(m_bomItemList, updatedItems, itemDataMgr);

                if (!isNoneWIPItemExist)
                {
                    return;
                }

                // True means every returned revision was Released. Those iterations have been
                // removed and an error shown, so the wizard is skipped.
                bool isExistNewerFileVersion = CheckIfExistNewerFileVersions(updatedItems, itemDataMgr);

                if (isExistNewerFileVersion)
                {
                    return;
                }

                // The model is built in UPDATE_MODE from the context and selection stored by
                // DoUpdate.
                var model = new AssignUpdateItemsDataModel(m_context, m_currSelSet, updatedItems, PromoteWizarMode.UPDATE_MODE);
                model.DataMgr = itemDataMgr;

                // determine if there are duplicates for the items
                var itemIds = new List<long>();
                // Duplicates are looked up by the iteration ids of the returned revisions, not of
                // the original selection.
                foreach (ItemRevision item in updatedItems.GetItemRevisions())
                {
                    itemIds.Add(item.IterationID);
                }

                var duplicateSets = itemDataMgr.GetDuplicatesForItems(itemIds);

                // sort the items in a duplicate set to prefer released version.
                foreach (DuplicateSet dupeSet in duplicateSets)
                {
                    dupeSet.DuplicateItems.Sort(new DuplicateItemCompare());
                }

                model.AvailableDuplicates = duplicateSets;

                ShowUpdateWizard(model);
            }
            catch (Exception ex)
            {
                ItemRestrictionUtility.HandleException(ex, (long)ProductOperations.UpdateItem);
            }
            finally
            {
                var bomObjectType = ExplorerApp.Application.ExplorerTypeManager[typeof(ItemUIObject)] as ItemBomObjectType;
                if (bomObjectType != null && ItemDataMgr.Instance != null)
                {
                    bomObjectType.SetDataMgr(ItemDataMgr.Instance);
                    bomObjectType.UpdateProviderUnderAssignMode(false);
                }
            }
        }

        /// <summary>
        /// Returns whether the update may continue. A selected revision with a nonzero lifecycle
        /// adds one reason. Each selected WIP revision adds one reason per known id in the result's
        /// non-WIP update list, so with two WIP revisions those entries appear twice. With no
        /// reasons, the method returns true and shows no dialog.
        /// </summary>
        private bool CheckNoneWIPItems(List<ItemRevision> bomItemList, ItemsAndFiles itemsAndFiles, ItemDataMgr itemDataMgr)
        {
            //Check if some rev were update, but was released or obsolted version
            //If yes-show error
            bool existNoneWIP = false;
            // Stays true unless a dialog below ends the update.
            bool isContinueUpdate = true;
            var restrictionReasonList = new ArrayList();
            foreach (ItemRevision itemRev in bomItemList)
            {
                if (itemRev != null)
                {
                    // Any lifecycle other than LIFECYCLE_WIP is a blocking restriction, and
                    // existNoneWIP makes the dialog below warning-only.
                    if (itemRev.LifecycleID != LIFECYCLE_WIP)
                    {
                        string item = Resource.IDS_PR_ITEM;
                        item = String.Format(item, itemRev.Name);
                        string lifeCycleDefinitionState = ItemUI.ItemStateName(ItemUI.LifeCycleDef_WIP_StateId);
                        string status = ItemUI.ItemStateName(((int)itemRev.LifecycleID));
                        string reason = string.Format(Resource.IDS_ITEM_PR_STATE_WIP, lifeCycleDefinitionState, status);
                        var restrictionReason = new RestrictionsDialog.RestrictionReasonPair(item, reason);
                        restrictionReasonList.Add(restrictionReason);
                        existNoneWIP = true;
                    }
                    else
                    {
                        var nonWipUpdates = itemsAndFiles.GetNonWIPUpdates();
                        if (nonWipUpdates != null && nonWipUpdates.Count > 0)
                        {
                            foreach (long iterationId in nonWipUpdates)
                            {
                                ItemRevision item;
                                item = itemDataMgr.GetItemRevisionByIterationID(iterationId);
                                // Iteration ids the data manager cannot resolve are skipped
                                // without a reason.
                                if (item != null)
                                {
                                    string itemName = item.Name;
                                    String status = ItemUI.ItemStateName(((int)item.LifecycleID));
                                    string reason = string.Format(Resource.IDS_UPDATE_NOT_IN_WIP, status);
                                    var restrictionReason = new RestrictionsDialog.RestrictionReasonPair(itemName, reason);
                                    restrictionReasonList.Add(restrictionReason);
                                }

                            }
                        }
                    }
                }
            }

            if (restrictionReasonList != null && restrictionReasonList.Count > 0)
            {
                var restrictionDialog = new RestrictionsDialog(restrictionReasonList);
                restrictionDialog.ItemsDisplay = true;
                restrictionDialog.ShowDetails = true;

                // A non-WIP selected revision always stops the update after an OK-only warning.
                // Otherwise the restriction dialog has OK and Cancel buttons, and the update
                // continues only when ShowDialog returns DialogResult.Yes.
                if (existNoneWIP)
                {
                    restrictionDialog.SetMessagesExplicit(Resource.IDS_UPDATE_RESTRICTIONS_DIALOG_TITLE, Resource.IDS_UPDATE_RESTRICTION_INFO, Resource.IDS_BULK_RESTRICTION_WARNING, Resource.IDS_GENERAL_OP_LIST);
                    restrictionDialog.Buttons = RestrictionsDialog.ButtonConfiguration.OK;
                    restrictionDialog.Type = RestrictionsDialog.DialogType.Warning;
                    restrictionDialog.ShowDialog();
                    isContinueUpdate = false;
                }
                else
                {
                    restrictionDialog.SetMessagesExplicit(Resource.IDS_UPDATE_RESTRICTIONS_DIALOG_TITLE, Resource.IDS_NON_WIP_WARNING_INFO, Resource.IDS_BULK_RESTRICTION_WARNING, Resource.IDS_GENERAL_OP_LIST);
                    restrictionDialog.Type = RestrictionsDialog.DialogType.Restriction;
                    restrictionDialog.Buttons = RestrictionsDialog.ButtonConfiguration.OKCancel;

                    DialogResult result = restrictionDialog.ShowDialog();
                    if (DialogResult.Yes != result)
                    {
                        isContinueUpdate = false;
                    }
                }
                // On stopping, returned revisions whose status is CheckedIn or PartialyCheckedIn
                // are deleted from the data manager; other statuses are left as they are.
                if (!isContinueUpdate)
                {
                    var entitiesToClear = new List<ItemRevision>();
                    var newItems = itemsAndFiles.GetItemRevisions();

                    foreach (ItemRevision item in newItems)
                    {
                        if (item.Status.Equals(ItemRevision.RevisionStatus.CheckedIn) ||
                            item.Status.Equals(ItemRevision.RevisionStatus.PartialyCheckedIn))
                        {
                            entitiesToClear.Add(item);
                        }
                    }
                    
                    itemDataMgr.DeleteItemIterations(entitiesToClear);
                }
            }

            return isContinueUpdate;
        }

        /// <summary>
        /// Returns true when every returned revision has Released status, and also when none are
        /// returned, because the flag starts true. The scan stops at the first revision that is not
        /// released.
        /// </summary>
        private bool CheckIfExistNewerFileVersions(ItemsAndFiles itemsAndFiles,  ItemDataMgr itemDataMgr)
        {
            var isSingleNodeTree = true;
            foreach (ItemRevision item in itemsAndFiles.GetItemRevisions())
            {
                if (item.Status != ItemRevision.RevisionStatus.Released)
                {
                    isSingleNodeTree = false;
                }

                if (!isSingleNodeTree)
                {
                    break;
                }
            }

            // In the all-released case, each revision is passed through EditItemRevision, and the
            // resulting iterations are deleted before the error box is shown.
            if (isSingleNodeTree)
            {
                var itemRevs = new List<ItemRevision>();
                foreach (ItemRevision item in itemsAndFiles.GetItemRevisions())
                {
                    var editedItem = itemDataMgr.EditItemRevision(item);
                    itemRevs.Add(editedItem);
                }

                // Deletion is skipped when no revisions were returned, but the error box is still
                // shown.
                if(itemRevs.Count > 0)
                {
                    itemDataMgr.DeleteItemIterations(itemRevs);
                }

                var title = Resource.IDS_UPDATE_WARNING_TITLE;
                var message = Resource.IDS_UPDATE_ERROR_SINGLE_ITEM_TITLE;

                MessageBox.Show(title, message, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return isSingleNodeTree;
        }

        private void ShowUpdateWizard(AssignUpdateItemsDataModel assignUpdateItemsDataModel)
        {
            // ForceCreateNewPage is false, and the help keyword is set before the pages are added.
            var wiz = new WizardDialog(assignUpdateItemsDataModel) { ForceCreateNewPage = false };
            wiz.HelpKeyword = "ID_psupdateref.htm";

            #region title string
            var itemRevs = new List<ItemRevision>();
            // Root node ids are resolved through the model's data manager to build the title. A
            // null root list leaves itemRevs empty, and the title stays the base title.
            var rootitemRevIds = assignUpdateItemsDataModel.ItemsAndFiles.GetRootNodes();
            if (rootitemRevIds != null)
            {
                foreach (long itemRevId in rootitemRevIds)
                {
                    var itemRev = assignUpdateItemsDataModel.DataMgr.GetItemRevisionByIterationID(itemRevId);
                    itemRevs.Add(itemRev);
                }
            }

            var wizTitle = Resource.IDS_UPDATEITEMS_WIZARD_FIRST_TITLE;

            // Several roots add the bulk suffix, one root adds its item number, and none leaves
            // the base title unchanged.
            if (itemRevs.Count > 1)
            {
                wizTitle = wizTitle + " - " + Resource.IDS_UPDATEITEMS_WIZARD_SECOND_TITLE; // Bulk operation
            }
            else if (itemRevs.Count == 1)
            {
                wizTitle = wizTitle + " - " + itemRevs[0].ItemNumber; // single item revision
            }
            #endregion

            wiz.Text = wizTitle;
            // Pages are added in order: preview, duplicate assignment, then review.
            wiz.AddPage(Resource.IDS_ASSIGNITEMS_PREVIEWITEMS_TITLE, typeof(PreviewItemsPage));
            wiz.AddPage(Resource.IDS_ASSIGNITEMS_FINDDUPLICATES_TITLE, typeof(AssignDuplicatesControl));
            wiz.AddPage(Resource.IDS_ASSIGNITEMS_REVIEWITEMS_TITLE, typeof(ReviewItemsPage));

            wiz.ShowDialog();

            // The wizard is disposed only after its modal dialog closes.
            wiz.Dispose();
        }

        #endregion private methods
    }
}
