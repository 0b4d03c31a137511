/*
 * Promotes the selected files or file versions into items and then opens the assign/update items
 * wizard. OnExecute marks the shared ItemDataMgr as editing and resolves each selection to its
 * file's latest version. It registers those version IDs with the item service, switches the BOM
 * object type into assign mode and runs a three-step modal progress form. The background worker
 * gets the promote order, sends components to the server in batches, and hands back either the
 * promoted items and files or the exception it caught. The completion handler checks WIP state and
 * newer versions, loads duplicate candidates and shows the wizard. On cancel or a failed check,
 * uncommitted iterations are deleted, and its finally block clears the editing flag and leaves
 * assign mode.
 */
#region Usings

using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;

using Connectivity.Common;
using Connectivity.Application.VaultBase;
using Connectivity.Explorer.Document;
using Connectivity.Explorer.Framework;
using Connectivity.Services.Document;
using Connectivity.Services.Item;

#endregion

namespace Connectivity.Explorer.Item
{
    [AssociatedObjectType(Type = typeof(CustomEntityExplorerObject), AppliesToPreviewViewOnly = true)]
    [AssociatedObjectType(Type = typeof(FileVersionExplorerObject))]
    [AssociatedObjectType(Type = typeof(FileExplorerObject))]
    public class PromoteCommand : ExplorerCommand
    {
        #region Constants

        /// <summary>
        /// CheckNoneWIPItems compares each root item's LifecycleID with this value; any other value
        /// puts that item on the restriction list.
        /// </summary>
        private const int LIFECYCLE_WIP = 0; // The REAL work in progress ID is 0

        #endregion // Constants

        #region Member Variables

        /// <summary>
        /// OnExecute saves the context and selection here so the completion handler can pass the
        /// same ones to the wizard data model.
        /// </summary>
        private ExplorerCommandContext m_context;
        private ExplorerSelectionSet m_currSelSet;
        /// <summary>
        /// The using block in OnExecute assigns this form. The completion handler disposes it
        /// before reading the worker's result, and the using block disposes it again when
        /// ShowDialog returns.
        /// </summary>
        private MultiStepProgressForm m_progressBar = null;
        #endregion // Member Variables


        #region Command Lifecycle Overrides

        /// <summary>
        /// Flags the data manager as editing before anything else; the early returns below clear it,
        /// otherwise the completion handler's finally clears it.
        /// </summary>
        public override void OnExecute(ExplorerCommandContext context)
        {
            ItemDataMgr.Instance.IsCurrentlyEditing = true;
            m_context = context;
            m_currSelSet = context.CurrentSelectionSet;

            if (null == m_currSelSet)
            {
                ItemDataMgr.Instance.IsCurrentlyEditing = false;
                return;  // currently, command should not be enabled in this case anyway
            }

            CommandUtils.RemoveDuplicateFileMastersFromFileVersionSelectionSet(m_currSelSet);

             
            IEnumerator selectionEnumerator = m_currSelSet.Objects.GetEnumerator();
            // The capacity is only a hint. Selected objects that are neither a file nor a file
            // version add nothing to the list.
            List<long> selectedFileVersions = new List<long>( m_currSelSet.Objects.Count );
            
            try
            {
                while (selectionEnumerator.MoveNext())
                {
                    File associatedFile = null;
                    FileVersion selectedVersion;
                    
                    // Both a file and a file version resolve to their file and then to that file's
                    // latest version, so selecting an older version registers the latest one.
                    if (selectionEnumerator.Current is FileExplorerObject)
                    {
                        associatedFile = ((FileExplorerObject)selectionEnumerator.Current).File;
                    }
                    else if (selectionEnumerator.Current is FileVersionExplorerObject)
                    {
                        FileVersionExplorerObject ffeo = (FileVersionExplorerObject)selectionEnumerator.Current;
                        associatedFile = ffeo.FileVersion.File;
                    }
                    
                    if (null != associatedFile)
                    {
                        selectedVersion = RequestWrapper.GetLatestFileVersionRequestWrapper( associatedFile, false );

                        selectedFileVersions.Add(selectedVersion.Id);
                    }
                }

                // This registers the resolved version IDs with the item service. The background
                // worker later asks the same service for the promote order of these components.
                ItemServices.Instance.AddPromoteComponents(Connectivity.Application.VaultBase.ConnectionManager.Instance.Connection, selectedFileVersions);
            }
            catch (Exception ex)
            {
                // A failure while resolving or registering ends the command here. The error is
                // reported for the promote operation, the editing flag is cleared, and no progress
                // form is shown.
                ItemRestrictionUtility.HandleException(ex, (int)ProductOperations.PromoteItem);
                ItemDataMgr.Instance.IsCurrentlyEditing = false;
                return;
            }
            

            // The BOM type enters assign mode before the progress form opens. The completion
            // handler's finally block passes false to leave it.
            ItemBomObjectType bomType = ExplorerApp.Application.ExplorerTypeManager[typeof(ItemUIObject)] as ItemBomObjectType;
            if (bomType != null && ItemDataMgr.Instance != null)
            {
                bomType.SetDataMgr(ItemDataMgr.Instance);
                bomType.UpdateProviderUnderAssignMode(true);
            }
            // The three steps match the worker's step changes: fetch the order, promote in batches
            // (with its own percentage bar), then retrieve the associated files.
            List<StepInformation> progressSteps = new List<StepInformation>();
            progressSteps.Add( new StepInformation(Resource.PrepareForPromoteStep1, StepInformation.StepType.SINGLE_PROGRESS_BAR));  // EN:Retrieving Item Bom
            progressSteps.Add(new StepInformation(Resource.PrepareForPromoteStep2, StepInformation.StepType.MULTIPLE_PROGRESS_BAR)); // EN:Preparing items for Promote
            progressSteps.Add(new StepInformation(Resource.PrepareForPromoteStep3, StepInformation.StepType.SINGLE_PROGRESS_BAR));  // EN:Retrieving Associated Files
            //'Retrieving associated files' is an already translated word and would also be reused and saved to translation file.

            using(m_progressBar = new MultiStepProgressForm(progressSteps, Resource.IDS_PROMOTE_TITLE, string.Empty, string.Empty))
            {
                m_progressBar.Text1 = Resource.PrepareForPromoteStep1Text1;
                m_progressBar.Text2 =string.Empty;
                m_progressBar.DoWork += new DoWorkEventHandler(progressBar_DoWork);
                m_progressBar.RunWorkerCompleted += new RunWorkerCompletedEventHandler(progressBar_RunWorkerCompleted);
                // The worker reads the form back as element 0 of this list, so it can report
                // progress and check for cancellation.
                m_progressBar.Argument = new List<object>() { m_progressBar };
                // This blocks until the form closes. The worker's outcome reaches
                // progressBar_RunWorkerCompleted, which disposes m_progressBar before it uses the
                // result.
                m_progressBar.ShowDialog();
            }
        }

        #endregion // Command Lifecycle Overrides

        /// <summary>
        /// Runs after the background work ends. It chooses between rollback, error reporting and
        /// the promote wizard, using the context and selection that OnExecute saved.
        /// </summary>
        private void progressBar_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // This becomes true only when the try body runs to its end and the data model does not
            // report CancelFailed. Only then is an error from leaving assign mode in finally
            // rethrown; on every other path that error is dropped, so it cannot hide an earlier
            // one.
            bool rollbackTransaction = false;

            AssignUpdateItemsDataModel assignUpdateItemsDataModel = null;

            try
            {
                m_progressBar.Dispose();
                // On cancel, the uncommitted items created by the batched promote are deleted. The
                // finally block still clears the editing flag and leaves assign mode.
                if (e.Cancelled)
                {
                    //call the BOM transaction rollback method 
                    ItemServices.Instance.DeleteUncommittedItems(Connectivity.Application.VaultBase.ConnectionManager.Instance.Connection);
                    return;
                }
                
                // The worker puts either an ItemsAndFiles or the exception it caught into Result.
                // An exception is rethrown here so the catch below reports it.
                ItemsAndFiles itemsAndFiles = e.Result as ItemsAndFiles;
                if (null == itemsAndFiles)
                {
                    Exception ex = e.Result as Exception;
                    if (null != ex)
                    {
                        throw ex;
                    }
                }

                // This covers a result that is neither type, such as null.
                if (null == itemsAndFiles)
                {
                    throw new ItemClientException(ItemClientException.ClientRestrictionCode.UNKNOWN_PROMOTE_ERROR);
                }

                //collect item revision info for the root nodes
                List<ItemRevision> bomItemList = new List<ItemRevision>();
                // Root nodes are iteration IDs, and each one is resolved to a revision through the
                // shared ItemDataMgr.
                List<long> rootNodes = itemsAndFiles.GetRootNodes();
                if (rootNodes != null)
                {
                    foreach (long iterationId in rootNodes)
                    {
                        ItemRevision boitem = ItemDataMgr.Instance.GetItemRevisionByIterationID(iterationId);
                        bomItemList.Add(boitem);
                    }
                }

                // With no root items, an error box is shown and no wizard opens, but
                // rollbackTransaction still becomes true below.
                if (bomItemList.Count == 0)
                {
                    String title = Resource.IDS_PROMOTE_OPERATION_FAILS_TITLE;
                    String msg = Resource.IDS_PROMOTE_NOITEM;
                    MessageBox.Show(msg, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    //check if all items are WIP state
                    bool isWIP = CheckNoneWIPItems(itemsAndFiles, ItemDataMgr.Instance, bomItemList);
                    // When CheckNoneWIPItems returns false it has already shown its dialog and
                    // deleted the in-progress iterations.
                    if (!isWIP)
                    {
                        return;    //not a WIP state item. return
                    }

                    //check if there exists new version
                    bool existedNewerVersion = CheckIfExistedNewerVersion(itemsAndFiles, ItemDataMgr.Instance);
                    // CheckIfExistedNewerVersion has already shown its message and deleted the
                    // iterations when it returns true.
                    if (existedNewerVersion)
                    {
                        return; //exist newer version.  return
                    }

                    //Launch Wizard
                    assignUpdateItemsDataModel = new AssignUpdateItemsDataModel(this.m_context, this.m_currSelSet, itemsAndFiles, PromoteWizarMode.PROMOTE_MODE);
                    assignUpdateItemsDataModel.DataMgr = ItemDataMgr.Instance;

                    List<Int64> promoteItemIds = new List<Int64>();
                    foreach(ItemRevision promotedItem in itemsAndFiles.GetItemRevisions())
                    {
                        promoteItemIds.Add(promotedItem.IterationID);
                    }

                    // Duplicate candidates are looked up by iteration ID for every promoted
                    // revision, not only for the roots.
                    List<DuplicateSet> duplicateSets = ItemDataMgr.Instance.GetDuplicatesForItems(promoteItemIds);

                    foreach (DuplicateSet duplicateSet in duplicateSets)
                    {
                        // Each set's candidates are sorted oldest first by creation date.
                        duplicateSet.DuplicateItems.Sort(new DuplicateItemCompare());
                    }
                    assignUpdateItemsDataModel.AvailableDuplicates = duplicateSets;

                    // This blocks until the wizard is closed and disposed.
                    ShowPromoteWizard(assignUpdateItemsDataModel, bomItemList);
                }
                
                rollbackTransaction = true;
                // If the data model reports CancelFailed, the flag goes back to false, so an error
                // from leaving assign mode below is dropped.
                if (null != assignUpdateItemsDataModel && assignUpdateItemsDataModel.CancelFailed)
                {
                    rollbackTransaction = false;
                }

            }
            catch (Exception ex)
            {
                ItemRestrictionUtility.HandleException(ex, (int)ProductOperations.PromoteItem);
            }
            finally
            {

                // This runs on every path through the handler, including cancel and the early
                // returns. It pairs with the flag set at the start of OnExecute.
                ItemDataMgr.Instance.IsCurrentlyEditing = false;

                ItemBomObjectType bomType = ExplorerApp.Application.ExplorerTypeManager[typeof(ItemUIObject)] as ItemBomObjectType;
                if (bomType != null && ItemDataMgr.Instance != null)
                {
                    bomType.SetDataMgr(ItemDataMgr.Instance);
                    try
                    {
                        // This leaves the assign mode that OnExecute entered before the progress
                        // form opened.
                        bomType.UpdateProviderUnderAssignMode(false);
                    }
                    catch //throw this one only if no exception was thrown above
                    {
                        // The error is rethrown only when rollbackTransaction is true. After a
                        // caught error, a cancel, an early return or a failed wizard cancel, it is
                        // dropped.
                        if (rollbackTransaction)
                        {
                            throw;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs as the progress form's background work. Any error inside the try is stored in
        /// e.Result instead of being thrown, and a cancel is signalled through e.Cancel.
        /// </summary>
        private void progressBar_DoWork(object sender, DoWorkEventArgs e)
        {
            List<Object> objList = e.Argument as List<Object>;
            MultiStepProgressForm progressBar = objList[0] as MultiStepProgressForm;
            try
            {
                //Retrieve item bom
                DateTime  transactionLockDateTime = System.DateTime.Now;

                progressBar.ReportProgress(Resource.IDS_PROMOTE_TITLE, Resource.PrepareForPromoteStep15Text1, string.Empty);
                // Cancellation is checked only between stages, so a cancel takes effect after the
                // current server call returns.
                if (progressBar.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
                //get the relationships done in order from lowest two highest
                List<long> orderedList = new List<long>(ItemServices.Instance.GetPromoteComponentOrder(Connectivity.Application.VaultBase.ConnectionManager.Instance.Connection, out transactionLockDateTime));
                

                progressBar.IncrementStep();

                if (progressBar.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                int totalComponents = orderedList.Count;

                // For example, 1,000 components give sets of 100 and ceil(1000/100) = 10 sets.
                // 2,500 components give sets of 150 and ceil(2500/150) = 17 sets.
                int setSize = CalculateSetSize(totalComponents);
                //The set size equals the "chunk" size we'll send to the server

                int numSets = (int)Math.Ceiling((double)totalComponents / setSize);
                //number of sets is the length of ordered list divided by our set size rounded up

                int setIndex = 1;

                progressBar.ReportProgress(0, Resource.IDS_PROMOTE_TITLE, Resource.PrepareForPromoteStep2Text1, String.Format(Resource.PrepareForPromoteStep2Text2, 0)); //ENGLISH: Preparing items for Promote
                // With zero components, numSets is 0 and the loop is skipped, so no batch is sent.
                while (setIndex <= numSets)
                {
                    int count;

                    //The last set will have the remainder of items
                    if (setIndex != numSets)
                    {
                        count = setSize;
                    }
                    else
                    {
                        // For example, with 2,500 components, set 17 sends 2500 % 150 = 100 items
                        // starting at index 16 * 150 = 2400. When the total divides evenly, the
                        // modulo is 0 and the last set is full.
                        count = totalComponents % setSize;
                        if (count == 0)
                        {
                            count = setSize;
                        }
                    }
                    //move ordered components to the server
                    ItemServices.Instance.PromoteComponents(Connectivity.Application.VaultBase.ConnectionManager.Instance.Connection, transactionLockDateTime,
                        orderedList.GetRange((setIndex - 1) * setSize, count).ToArray());

                    // The percentage counts finished sets, so it reaches 100 only after the last
                    // batch has been sent.
                    int percentComplete = (int)(((double)setIndex / (double)numSets) * 100);
                    //calculate progress percentage -- ex: 1/2 = .5 * 100 = 50% done
                    progressBar.ReportProgress(percentComplete, Resource.IDS_PROMOTE_TITLE, Resource.PrepareForPromoteStep2Text1, String.Format(Resource.PrepareForPromoteStep2Text2, percentComplete)); //ENGLISH: Preparing items for Promote

                    if (progressBar.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }

                    ++setIndex;
                }

                //Retrieve file iterations
                string progressString = Resource.PrepareForPromoteStep3Text1;
                // This moves the form to its third step, retrieving the associated files.
                progressBar.ReportStepIncrement(Resource.IDS_PROMOTE_TITLE, progressString, string.Empty);
                
                // This collects the promoted items and files with the same transaction timestamp;
                // the result becomes e.Result for the completion handler.
                ItemsAndFiles iaf = ItemDataMgr.Instance.PromoteFileIterations(transactionLockDateTime);

                if (progressBar.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                // The result is set only after the last cancellation check, so a cancel at that
                // point discards it and the completion handler deletes the uncommitted items
                // instead.
                e.Result = iaf;
                progressBar.IncrementStep();
            }
            catch (Exception ex)
            {
                // The completion handler rethrows this exception, so it is reported there through
                // ItemRestrictionUtility.
                e.Result = ex;
            }
        }


        /// <summary>
        /// The command is hidden entirely when the item enablement cache has items turned off.
        /// Otherwise it is shown, and enabled only for a non-empty current selection that
        /// HasInvalidObjsInSelectionList accepts.
        /// </summary>
        public override void OnUpdate(ExplorerCommandContext context,
        ref ExplorerCommand.CommandState commandState)
        {
            if (!ItemCOUIEnablementCache.Instance.ItemEnabled)
            {
                commandState.Visible = false;
                return;
            }
            commandState.Visible = true;
            commandState.Enabled = true;
            
            ExplorerSelectionSet currentSelSet = context.CurrentSelectionSet;

            //if selection set is null or empty, do not enable the command
            if (null == currentSelSet || currentSelSet.Objects.Count < 1)
            {
                commandState.Enabled = false;
                return;
            }

            //Promote only work with objects under design tracking, if any of the selected item is not under design tracking, disable the Promote
            if (CommandUtils.HasInvalidObjsInSelectionList(context))
            {
                commandState.Enabled = false;
                return;
            }
            return;
        }

        #region Helper Methods
        /// <summary>
        /// Determines the amount of items per batch
        /// sent to the server based on the total items
        /// needing to be processed.
        /// 
        ///	0 - 2,000 items, 100 per batch
        ///	2001+ items, 150 per batch
        /// </summary>
        /// <param name="totalComponents">total number of components to process</param>
        /// <returns>the batch size</returns>
        private int CalculateSetSize(int totalComponents)
        {
            // At the boundary, exactly 2,000 components still use 100 per batch; 2,001 switch to
            // 150.
            if (totalComponents <= 2000)
                return 100;

            return 150;
        }

        /// <summary>
        /// Retrieve the data manager through which to
        /// get data for the BOM Manager control.
        /// </summary>
        /// <returns>ItemBomDataMgr</returns>
        private ItemDataMgr GetItemDataMgr()
        {
            return ItemDataMgr.Instance;
        }

        /// <summary>
        /// Before going into GetFileItems routine, check to see if the item revision's lifecyleDef state is WIP.
        /// </summary>
        private bool CheckNoneWIPItems(ItemsAndFiles itemsAndFiles, ItemDataMgr itemDataMgr, List<ItemRevision> bomItemList)
        {
            // Only one of two checks can report. Root items outside WIP are a hard error in an
            // OK-only dialog. If every root is WIP, non-WIP component updates get a yes/no
            // warning, and only Yes lets the promote continue.
            bool canContinue = true;
            ArrayList restrictionPairList = new ArrayList();
            // This refresh comes first so the state names shown in either dialog come from current
            // lifecycle data.
            ItemUI.RefreshLifeCycleCache();

            foreach (ItemRevision item in bomItemList)
            {
                if (item.LifecycleID != LIFECYCLE_WIP) //Cannot promote a item not in WIP lifecycle state, 
                {
                    //Add the item to the restriction list
                    String itemName = Resource.IDS_PR_ITEM;
                    itemName = String.Format(itemName, item.Name);
                    string wipStateName = ItemUI.ItemStateName(ItemUI.LifeCycleDef_WIP_StateId);
                    string notWIPStateName = ItemUI.ItemStateName((int)item.LifecycleID);
                    String reason = String.Format(Resource.IDS_ITEM_PR_STATE_WIP, wipStateName, notWIPStateName);

                    RestrictionsDialog.RestrictionReasonPair rrp = new RestrictionsDialog.RestrictionReasonPair(itemName, reason);
                    restrictionPairList.Add(rrp);
                }
            }

            if (restrictionPairList.Count > 0)
            {
                RestrictionsDialog restrictionDialog = new RestrictionsDialog(restrictionPairList);
                restrictionDialog.ItemsDisplay = true;
                restrictionDialog.ShowDetails = true;
                restrictionDialog.SetMessagesExplicit(Resource.IDS_UPDATE_RESTRICTIONS_DIALOG_TITLE,
                    Resource.IDS_UPDATE_RESTRICTION_INFO, Resource.IDS_BULK_RESTRICTION_WARNING, Resource.IDS_GENERAL_OP_LIST);
                restrictionDialog.Buttons = RestrictionsDialog.ButtonConfiguration.OK;
                restrictionDialog.Type = RestrictionsDialog.DialogType.ERROR;
                restrictionDialog.ShowDialog();
                canContinue = false;
            }
            else
            {
                //Check to see whether any of the components are not in WIP
                List<Int64> nonWipItemIds = itemsAndFiles.GetNonWIPUpdates();
                // With no non-WIP updates, the method returns true at once and skips the unlock
                // step.
                if (nonWipItemIds == null || nonWipItemIds.Count <= 0)
                {
                    return canContinue;
                }
                foreach (Int64 iterationId in nonWipItemIds)
                {
                    ItemRevision itemRevision = itemDataMgr.GetItemRevisionByIterationID(iterationId);
                    // IDs that resolve to no revision are left out of the warning.
                    if (itemRevision != null)
                    {
                        String itemName = itemRevision.Name;
                        string notWIPStateName = ItemUI.ItemStateName((int)itemRevision.LifecycleID);
                        String reason = String.Format(Resource.IDS_UPDATE_NOT_IN_WIP, notWIPStateName);

                        RestrictionsDialog.RestrictionReasonPair rrp = new RestrictionsDialog.RestrictionReasonPair(itemName, reason);
                        restrictionPairList.Add(rrp);
                    }
                }

                if (restrictionPairList.Count > 0)
                {
                    RestrictionsDialog restrictionDialog = new RestrictionsDialog(restrictionPairList);
                    restrictionDialog.ItemsDisplay = true;
                    restrictionDialog.ShowDetails = true;
                    restrictionDialog.SetMessagesExplicit(Resource.IDS_UPDATE_RESTRICTIONS_DIALOG_TITLE,
                        Resource.IDS_NON_WIP_WARNING_INFO, Resource.IDS_BULK_RESTRICTION_WARNING, Resource.IDS_GENERAL_OP_LIST);
                    restrictionDialog.Type = RestrictionsDialog.DialogType.WARNINGYESNO;
                    restrictionDialog.Buttons = RestrictionsDialog.ButtonConfiguration.YESNO;
                    DialogResult dr = restrictionDialog.ShowDialog();

                    if (DialogResult.Yes != dr)
                    {
                        canContinue = false;
                    }
                }
            }

            // On refusal, the revisions still marked promote in progress or in edit are deleted.
            // The completion handler relies on this, because it simply returns when this method
            // gives false.
            if (!canContinue)
            {
                //unlock the items
                List<ItemRevision> items = new List<ItemRevision>();
                List<ItemRevision> itemRevisions = itemsAndFiles.GetItemRevisions();
                foreach (ItemRevision itemRevision in itemRevisions)
                {
                    if (
                        (itemRevision.Status.Equals(ItemRevision.RevisionStatus.STATUS_PROMOTE_IN_PROGRESS)) ||
                        (itemRevision.Status.Equals(ItemRevision.RevisionStatus.STATUS_IN_EDIT)))
                    {
                        items.Add(itemRevision);
                    }
                }
                //call the BOM transaction rollback method 
                itemDataMgr.DeleteItemIterations(items);
            }
            return canContinue;
        }

        /// <summary>
        /// Check to see if the item revision has a newer version
        /// </summary>
        private bool CheckIfExistedNewerVersion(ItemsAndFiles itemsAndFiles, ItemDataMgr itemDataMgr)
        {
            // This starts true and turns false at the first revision whose status is not latest
            // iteration. So the result is true only when every revision is latest, and also when
            // there are no revisions at all.
            bool existedNewerVersion = true;

            foreach (ItemRevision itemRevision in itemsAndFiles.GetItemRevisions())
            {
                if (itemRevision.Status != ItemRevision.RevisionStatus.STATUS_LATEST_ITERATION)
                {
                    existedNewerVersion = false;
                    break;
                }
            }

            if (existedNewerVersion)
            {
                List<ItemRevision> items = new List<ItemRevision>();

                //unlock the items
                
                foreach (ItemRevision item in itemsAndFiles.GetItemRevisions())
                {
                    // Each revision goes through EditItemRevision, and the revisions it returns
                    // are the ones deleted.
                    items.Add(itemDataMgr.EditItemRevision(item));
                }

                if (items.Count > 0)
                {
                    itemDataMgr.DeleteItemIterations(items);
                }

                // The error box is shown whenever the result is true, even when there were no
                // revisions to delete.
                String title = Resource.IDS_PROMOTE_RESTRICTIONS_DIALOG_TITLE;
                String message = Resource.IDS_PROMOTE_NO_NEW_VERSION_TITLE;
                MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
            return existedNewerVersion;
        }


        private void ShowPromoteWizard(AssignUpdateItemsDataModel assignUpdateItemsDataModel, List<ItemRevision> bomItemList)
        {
            WizardDialog assignOrUpdateItemsWizard = new WizardDialog(assignUpdateItemsDataModel);
            assignOrUpdateItemsWizard.ForceCreateNewPage = false;
            assignOrUpdateItemsWizard.HelpKeyword = "ID_pspromoteref.htm";

            // build the dynamic wizard title which should be based on the number of items & files being promoted
            String wizTitle = Resource.IDS_ASSIGNITEMS_WIZARD_FIRST_TITLE;
            // Two or more roots append the generic second title. Exactly one root appends the file
            // name of its first active primary or standard-component association, or nothing if
            // there is none. Zero roots keep the base title.
            if (bomItemList.Count > 1)
            {
                wizTitle = wizTitle + " - " + Resource.IDS_ASSIGNORUPDATEITEMS_WIZARD_SECOND_TITLE;
            }
            else if (bomItemList.Count == 1) // only one item to promote so, show filename instead of generic "item or items" text
            {
                FileAssociation primaryFileAssoc = null; // needed to get Filename for the wizard title, may be null
                IList<FileAssociation> fileAssociations = bomItemList[0].GetFileAssociations(ConnectionManager.Instance.Connection, FileAssociation.AssociationType.ACTIVE);
                if (fileAssociations != null && fileAssociations.Count > 0)
                {
                    foreach (FileAssociation fileAssoc in fileAssociations)
                    {
                        if (fileAssoc.FileLinkType == ItemFileLinkType.PRIMARY || fileAssoc.FileLinkType == ItemFileLinkType.STANDARD_COMPONENT)
                        {
                            primaryFileAssoc = fileAssoc; // we found a primary file link so save it and break out of loop
                            break;
                        }
                    }
                }
                if (null != primaryFileAssoc)
                {
                    wizTitle = wizTitle + " - " + primaryFileAssoc.FileName;
                }
            }

            assignOrUpdateItemsWizard.Text = wizTitle;

            // The pages are shown in the order added: preview items, find duplicates, then review
            // items.
            assignOrUpdateItemsWizard.AddPage(Resource.IDS_ASSIGNITEMS_PREVIEWITEMS_TITLE, typeof(PreviewItemsPage));
            assignOrUpdateItemsWizard.AddPage(Resource.IDS_ASSIGNITEMS_FINDDUPLICATES_TITLE, typeof(AssignDuplicatesControl));
            assignOrUpdateItemsWizard.AddPage(Resource.IDS_ASSIGNITEMS_REVIEWITEMS_TITLE, typeof(ReviewItemsPage));

            assignOrUpdateItemsWizard.ShowDialog();

            assignOrUpdateItemsWizard.Dispose(); 
        }
        #endregion
    }

    /// <summary>
    /// Sorts item revisions by CreateDate in ascending order; the completion handler uses it to
    /// order each duplicate set oldest first.
    /// </summary>
    class DuplicateItemCompare : IComparer<ItemRevision>
    {
        #region IComparer<ItemRevision> Members

        public int Compare(ItemRevision x, ItemRevision y)
        {
            return DateTime.Compare(x.CreateDate, y.CreateDate);
        }

        #endregion
    }
}
