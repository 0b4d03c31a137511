/*
 * Lets a user move ownership of selected item revisions, and optionally of their linked files, to
 * a replication workgroup. OnExecute builds one row per selected revision with its current owner
 * and lease from the replication service, then shows the ownership dialog. ManageOwnership runs
 * ManageOwnership_DoWork under a progress dialog. The worker groups entity ids into
 * m_groupedEntities and sends them in one transfer call. ManageOwnership_Completed then uses
 * BuildDataSource to turn the per-entity statuses into a table, naming each entity through
 * m_itemRevisionMap and m_fileMap, the state shared across these steps.
 */
namespace Connectivity.Explorer.Item
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Windows.Forms;
    using Autodesk.Connectivity.WebServices;
    using Autodesk.DataManagement.Client.Framework.Forms;
    using Autodesk.DataManagement.Client.Framework.Forms.Currency;
    using Autodesk.DataManagement.Client.Framework.Vault.Internal;
    using Connectivity.Application.VaultBase;
    using Connectivity.ClientShared.Doc.API;
    using Connectivity.ClientShared.Doc.Presentation.API.Dialogs;
    using Connectivity.ClientShared.Doc.Presentation.API.Utils;
    using Connectivity.Common;
    using Connectivity.Explorer.Framework;
    using Connectivity.Proxies.Replication;
    using Connectivity.Services.Document;
    using Connectivity.Services.Item;
    using File = Connectivity.Services.Document.File;
    using FileAssociation = Connectivity.Services.Item.FileAssociation;
    using FileServices = Connectivity.Services.Document.DocServices;

    public class ManageOwnershipCommand : ItemRevCommandBase
    {
        /// <summary>
        /// These names are used both for the columns in GetDataColumns and for the row cells in
        /// BuildDataSource, so changing one without the other makes the DataRow indexer throw for
        /// an unknown column.
        /// </summary>
        private const string GroupFieldName = "Group";
        private const string EntityFieldName = "Entity";
        private const string EntityErrorFieldName = "EntityError";
        private const string HelpKeyword = "ID_MANAGE_OWNERSHIP_ITEM.htm";

        /// <summary>
        /// Holds all of the entities associated with each selected entity
        /// </summary>
        private LongArray[] m_groupedEntities;

        /// <summary>
        /// Maps all of the selected objects from the UI to their item revision id.
        /// Used after getting back the server results to fetch the explorer object for
        /// the result object and get the name.
        /// </summary>
        private Dictionary<long, ItemRevisionExplorerObject> m_itemRevisionMap = new Dictionary<long, ItemRevisionExplorerObject>();

        /// <summary>
        /// Maps all of the paired files to their full file so that we can get their name later
        /// </summary>
        private Dictionary<long, File> m_fileMap = new Dictionary<long, File>();

        public ManageOwnershipCommand()
        {
        }

        /// <summary>
        /// Builds the dialog rows from the selection and the server's ownership records, and after
        /// an OK with at least one id chosen transfers ownership and marks every selected object as
        /// updated.
        /// </summary>
        public override void OnExecute(ExplorerCommandContext context)
        {
            ExplorerSelectionSet selectionSet = context.CurrentSelectionSet;

            // A null or empty selection returns before the maps are cleared, so they keep their
            // contents from the previous run.
            if (selectionSet == null || selectionSet.Objects.Count < 1)
            {
                return;
            }

            // Both maps are instance state reused on each run; clearing them keeps names from an
            // earlier selection out of this run's lookups and results.
            m_itemRevisionMap.Clear();
            m_fileMap.Clear();

            Dictionary<long, EntityOwnershipDataModel> modelDict = new Dictionary<long, EntityOwnershipDataModel>(selectionSet.Objects.Count);
            List<long> entityIds = new List<long>(selectionSet.Objects.Count);

            foreach (object obj in selectionSet.Objects)
            {
                // -1 and an empty name mark an object that is neither kind handled below, and such
                // an object gets no row.
                long id = -1;
                string name = string.Empty;

                ItemRevisionExplorerObject item = obj as ItemRevisionExplorerObject;
                if (item != null)
                {
                    id = item.ItemRevision.EntityMasterId;
                    name = item.Name;
                }
                else
                {
                    // For this wrapper type the name and the stored map value come from the
                    // wrapped revision, so both selection types map to the same explorer object
                    // type.
                    ItemUIObject uiObj = obj as ItemUIObject;
                    if (uiObj != null)
                    {
                        id = uiObj.ItemRevision.ItemRevision.EntityMasterId;
                        name = uiObj.ItemRevision.Name;
                        item = uiObj.ItemRevision;
                    }
                }

                // Entries are keyed by entity master id, so two selected objects with the same
                // master id leave only the later one in both dictionaries.
                if (id != -1 && string.Compare(name, string.Empty) != 0 && item != null)
                {
                    m_itemRevisionMap[id] = item;
                    modelDict[id] = new EntityOwnershipDataModel(id, 
                        name, 
                        FrameworkImages.GetImage(FrameworkImages.ImageIds16.ItemRevision), 
                        Resource.ItemOwnershipImageTooltip, 
                        String.Empty, 
                        String.Empty,
                        false);
                    entityIds.Add(id);
                }
            }

            // Workgroups are indexed by id so the owner id on each ownership record can be turned
            // into display text.
            Dictionary<long, WorkgroupObject> workgroupDict = new Dictionary<long, WorkgroupObject>();
            Wkgrp[] workgroups = ReplicationServiceMethods.GetAllWorkgroups(ConnectionManager.Instance.Connection);
            foreach (Wkgrp workgroup in workgroups)
            {
                workgroupDict[workgroup.Id] = new WorkgroupObject(workgroup);
            }

            // Ownership can be assigned from here only when the local workgroup already owns the
            // entity or the owner's lease has expired (IsExp).
            WorkgroupObject localWorkgroup = new WorkgroupObject(ReplicationServiceMethods.GetLocalWorkgroup(ConnectionManager.Instance.Connection));
            EntOwn[] owns = ReplicationServiceMethods.GetOwnershipByEntityId(ConnectionManager.Instance.Connection, entityIds.ToArray());
            foreach (EntOwn own in owns)
            {
                // Each ownership record updates the row whose id matches its EntId; owner text
                // comes from the workgroup's ToString and the lease from ExpDate.ToString.
                modelDict[own.EntId].CurrentOwner = workgroupDict[own.WkgrpId].ToString();
                modelDict[own.EntId].LeasedUntil = own.ExpDate.ToString();
                modelDict[own.EntId].CanAssignOwnership = localWorkgroup.Workgroup.Id == own.WkgrpId || own.IsExp;
            }

            List<EntityOwnershipDataModel> modelList = new List<EntityOwnershipDataModel>();
            foreach (KeyValuePair<long, EntityOwnershipDataModel> pair in modelDict)
            {
                modelList.Add(pair.Value);
            }

            // The dialog gets the rows in dictionary order and returns the target workgroup,
            // selected ids, lease minutes and the two file options.
            ManageOwnershipForm dialog = new ManageOwnershipForm(ConnectionManager.Instance.Connection, modelList, true, false);
            dialog.SetHelpKeyword(HelpKeyword);
            if (DialogResult.OK == dialog.ShowDialog() && dialog.SelectedEntityIds.Count > 0)
            {
                ManageOwnership(dialog.AssignedWorkgroup, dialog.SelectedEntityIds, dialog.Minutes, dialog.PairItemsAndFiles, dialog.IncludeDocumentation);

                // Every selected object is reported to the change list, including ones the user
                // did not pick in the dialog.
                foreach (IExplorerObject item in selectionSet.Objects)
                {
                    context.ChangeList.OnUpdate(item, false);
                }
            }
        }

        /// <summary>
        /// Starts hidden and disabled and turns visible only when there is a selection, replication
        /// is active and every selected object is an item revision or item UI object.
        /// </summary>
        public override void OnUpdate(ExplorerCommandContext context, ref ExplorerCommand.CommandState commandState)
        {
            commandState.Visible = false;
            commandState.Enabled = false;

            ExplorerSelectionSet selectionSet = context.CurrentSelectionSet;

            if (selectionSet == null)
            {
                return;
            }

            // When the local workgroup has no replication state the command stays hidden, since
            // there is no ownership to move.
            if (VaultExplorerAppBase.Instance.LocalWorkgroup.ReplState == ReplicationState.None)
            {
                return;
            }

            commandState.Visible = true;
            // An empty but non-null selection shows the command disabled.
            commandState.Enabled = selectionSet.Objects.Count > 0;

            foreach (object obj in selectionSet.Objects)
            {
                // A single object of another type hides the whole command, so mixed selections are
                // not offered.
                if (!(obj is ItemRevisionExplorerObject) && !(obj is ItemUIObject))
                {
                    commandState.Visible = false;
                    commandState.Enabled = false;
                    break;
                }
            }
        }

        /// <summary>
        /// Wraps the transfer in a modal progress dialog; ShowDialog returns after the work and the
        /// completion handler have run, and the using block then disposes the dialog.
        /// </summary>
        private void ManageOwnership(Wkgrp workgroup, List<long> selectedEntities, int minutes, bool pairItemsAndFiles, bool includeDocumentation)
        {
            using (CommonProgressDlg progressDlg = new CommonProgressDlg(
                    Resource.ItemOwnershipProgressDialogTitle,
                    Resource.ItemOwnershipProgressDialogMessage1,
                    Resource.ItemOwnershipProgressDialogMessage2,
                    string.Empty,
                    true))
            {
                ManageItemOwnershipThreadData threadData = new ManageItemOwnershipThreadData(progressDlg, workgroup, selectedEntities, minutes, pairItemsAndFiles, includeDocumentation);

                progressDlg.DoWork += new DoWorkEventHandler(this.ManageOwnership_DoWork);
                progressDlg.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.ManageOwnership_Completed);
                progressDlg.Argument = threadData;

                // Cancelling is turned off because the worker does not check for cancellation once
                // the server call is under way.
                progressDlg.AllowCancel = false;

                progressDlg.ShowDialog();
            }
        }


        /// <summary>
        /// Collects the entities to transfer, groups them, and calls the replication service once;
        /// it hands the status array or any exception to ManageOwnership_Completed through
        /// e.Result.
        /// </summary>
        private void ManageOwnership_DoWork(object sender, DoWorkEventArgs e)
        {
            Autodesk.DataManagement.Client.Framework.Vault.Currency.Connections.Connection connection = ConnectionManager.Instance.Connection;

            // A null result makes ManageOwnership_Completed do nothing, which covers paths that
            // never set a result.
            e.Result = null;

            try
            {
                ManageItemOwnershipThreadData threadData = e.Argument as ManageItemOwnershipThreadData;

                // Without pairing, m_fileMap stays as OnExecute cleared it, so only the selected
                // revisions are grouped.
                if (threadData.PairItemsAndFiles)
                {
                    m_fileMap = GetPairedFiles(threadData.SelectedEntityIds);
                }

                // Documentation is looked up only from paired files, so IncludeDocumentation has
                // no effect when pairing is off or no files were found.
                if (threadData.IncludeDocumentation && m_fileMap != null && m_fileMap.Count > 0)
                {
                    AddRelatedDocumentationFiles();
                }

                // The size is one group per selected revision plus one per collected file. It is
                // fixed here, before design visualization files are added to m_fileMap below, so
                // those files appear only inside their parent file's group. Example: 2 revisions
                // and 3 files give 5 groups, 0 and 1 for the revisions and 2 to 4 for the files.
                m_groupedEntities = new LongArray[threadData.SelectedEntityIds.Count + (m_fileMap != null ? m_fileMap.Count : 0)];

                //Each selected entity gets its own group
                for (int i = 0; i < threadData.SelectedEntityIds.Count; i++)
                {
                    m_groupedEntities[i] = new LongArray();
                    m_groupedEntities[i].Items = new long[] { threadData.SelectedEntityIds[i] };
                }

                //Each file gets a group together with its related design visualizations
                if (m_fileMap != null && m_fileMap.Count > 0)
                {
                    // The groups for files follow the dictionary order of this result, not the
                    // order of m_fileMap.
                    Dictionary<long, List<Services.Document.FileVersion>> designVisFiles = OwnershipUtils.GetRelatedDesignVisualizationFiles(ConnectionManager.Instance.Connection, new List<File>(m_fileMap.Values));
                    int counter = 0;

                    foreach (KeyValuePair<long, List<Services.Document.FileVersion>> pair in designVisFiles)
                    {
                        // File groups start right after the revision groups; with 2 revisions the
                        // first file key goes to group 2.
                        int currentGroup = counter + threadData.SelectedEntityIds.Count;
                        this.m_groupedEntities[currentGroup] = new LongArray();
                        // Slot 0 holds the file's own master id and the rest hold its
                        // visualization files, so a file with 2 visualizations gets a group of 3
                        // ids.
                        this.m_groupedEntities[currentGroup].Items = new long[designVisFiles[pair.Key].Count + 1];
                        this.m_groupedEntities[currentGroup].Items[0] = pair.Key;

                        for (int i = 0; i < designVisFiles[pair.Key].Count; i++)
                        {
                            this.m_groupedEntities[currentGroup].Items[i + 1] = designVisFiles[pair.Key][i].File.MasterId;

                            //Need to capture the file names for all of the files
                            if (!m_fileMap.ContainsKey(designVisFiles[pair.Key][i].File.MasterId))
                            {
                                m_fileMap[designVisFiles[pair.Key][i].File.MasterId] = designVisFiles[pair.Key][i].File;
                            }
                        }

                        counter++;
                    }
                }

                // The whole grouped set goes in a single call with the target workgroup id and
                // lease length in minutes; the returned statuses are matched to entities by id
                // later.
                XferStatus[] results = ReplicationServiceMethods.TransferEntityGroupOwnership(connection, threadData.Workgroup.Id, m_groupedEntities, threadData.Minutes);
                
                e.Result = results;
            }
            catch (Exception ex)
            {
                // The exception is handed on as the result instead of being thrown, so the
                // completion handler can show it to the user.
                e.Result = ex;
            }
        }

        /// <summary>
        /// Gathers the item-linked files of each selected revision; each id must be a key of
        /// m_itemRevisionMap, which OnExecute fills for every id it offers.
        /// </summary>
        private Dictionary<long, File> GetPairedFiles(List<long> selectedEntities)
        {
            Dictionary<long, File> completeFileList = new Dictionary<long, File>();

            foreach (long id in selectedEntities)
            {
                List<FileAssociation> fileAssociations = m_itemRevisionMap[id].ItemRevision.GetFileAssociations(ConnectionManager.Instance.Connection, FileAssociation.AssociationType.Item);
                if (fileAssociations != null)
                {
                    foreach (FileAssociation fileAssociation in fileAssociations)
                    {
                        // PSM links and cloaked files are skipped. Files are stored under their
                        // master id, known once the file is fetched, so that GetEntityName can
                        // find them; a file met again takes the same entry.
                        if (fileAssociation.FileLinkType != ItemFileLinkType.PSM && !fileAssociation.FileCloaked)
                        {
                            File file = FileServices.Instance.GetFileByVersionId(ConnectionManager.Instance.Connection, fileAssociation.FileIterationID);
                            if (file != null)
                            {
                                completeFileList[file.MasterId] = file;
                            }
                        }
                    }
                }
            }

            return completeFileList;
        }

        /// <summary>
        /// Looks for documentation files that are related to the collected files
        /// and adds them to the file map.
        /// </summary>
        private void AddRelatedDocumentationFiles()
        {
            // Sends the version of every collected file to the documentation lookup in one
            // request.
            List<Services.Document.FileVersion> selectedFiles = new List<Services.Document.FileVersion>(m_fileMap.Count);

            foreach (KeyValuePair<long, File> pair in m_fileMap)
            {
                selectedFiles.Add(pair.Value.FileVersion);
            }

            List<List<EntityRelationship>> relatedDocumentation = OwnershipUtils.GetRelatedDocumentationFiles(ConnectionManager.Instance.Connection, selectedFiles);

            foreach (List<EntityRelationship> relationshipList in relatedDocumentation)
            {
                foreach (EntityRelationship relationship in relationshipList)
                {
                    // The parent of each relationship is taken to be a file version and is stored
                    // under its master id; files already in the map keep their existing entry.
                    if (!m_fileMap.ContainsKey(relationship.Parent.Entity.EntityMasterId))
                    {
                        m_fileMap[relationship.Parent.Entity.EntityMasterId] = ((Services.Document.FileVersion)relationship.Parent.Entity).File;
                    }
                }
            }
        }

        /// <summary>
        /// Handles the worker's result in three ways: an exception is shown as an error, a status
        /// array becomes the status dialog, and any other non-null value shows the success message.
        /// </summary>
        private void ManageOwnership_Completed(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Result == null)
            {
                return;
            }

            if (e.Result is Exception)
            {
                Library.ShowError(e.Result as Exception, null);
                return;
            }

            XferStatus[] results = e.Result as XferStatus[];
            if (results != null)
            {
                int successCount = 0;
                DataTable dataSource = this.BuildDataSource(results, ref successCount);
                ManageOwnershipStatusDialog dialog = new ManageOwnershipStatusDialog(successCount, Resource.manageOwnershipStatusGridHeader, dataSource);
                dialog.ShowDialog();
            }
            else
            {
                Library.ShowMessage(Resource.entityOwnershipSuccessfulAssignmentMessage,
                    Resource.entityOwnershipSuccessfulAssignmentDialogTitle,
                    ButtonConfiguration.OK);
            }
        }

        /// <summary>
        /// Makes one table row per id in each group, with the group named after its first entity.
        /// It counts successful entities through successCount; a group of 3 ids with one failure
        /// adds 3 rows and 2 to the count.
        /// </summary>
        private DataTable BuildDataSource(XferStatus[] results, ref int successCount)
        {
            Dictionary<long, XferStatus> resultDict = new Dictionary<long, XferStatus>();
            foreach (XferStatus status in results)
            {
                // Statuses are looked up by entity id; if one id comes back twice, the later
                // status is used.
                resultDict[status.EntId] = status;
            }

            // The count is reset here, so it reflects only this result set whatever value the
            // caller passed in.
            successCount = 0;

            DataTable dt = new DataTable();
            List<DataColumn> colList = this.GetDataColumns();
            dt.Columns.AddRange(colList.ToArray());

            //For each "Group" of entities show a row with the result
            //for each entity in the group
            foreach (LongArray longArray in this.m_groupedEntities)
            {
                string groupName = string.Empty;

                foreach (long id in longArray.Items)
                {
                    //Grab the first name and use that for the Group name
                    if (StringUtils.IsNullOrEmpty(groupName))
                    {
                        // Later ids keep the name taken from the first id that yields a non-empty
                        // name, so every row of a group shows the revision or parent file name.
                        groupName = GetEntityName(id);
                    }

                    string status = string.Empty;
                    
                    if (!resultDict[id].IsSuccess)
                    {
                        SoapExceptionParser parser = new SoapExceptionParser();
                        // A failure's text comes from the error code's message, with ErrorParam
                        // filled into its format placeholder.
                        status = string.Format(parser.GetMessage(resultDict[id].ErrorCode), resultDict[id].ErrorParam);
                    }
                    else
                    {
                        // Success counts whether the transfer is complete or still pending; only
                        // the status text differs.
                        status = resultDict[id].IsComplete ? Resource.ownershipAssignmentCompleteText : Resource.ownershipAssignmentPendingText;
                        successCount++;
                    }

                    DataRow row = dt.NewRow();
                    row[GroupFieldName] = groupName;
                    row[EntityFieldName] = GetEntityName(id);
                    row[EntityErrorFieldName] = status;

                    dt.Rows.Add(row);
                }
            }
            return dt;
        }

        /// <summary>
        /// Looks in m_itemRevisionMap first, then m_fileMap, which also holds visualization and
        /// documentation files gathered by the worker.
        /// </summary>
        private string GetEntityName(long id)
        {
            if (!m_itemRevisionMap.ContainsKey(id))
            {
                return m_fileMap[id].Name;
            }

            return m_itemRevisionMap[id].Name;
        }

        /// <summary>
        /// Defines the three columns of the status table, keyed by the shared field-name constants
        /// and captioned from resources.
        /// </summary>
        private List<DataColumn> GetDataColumns()
        {
            List<DataColumn> cols = new List<DataColumn>();

            DataColumn col = new DataColumn(GroupFieldName);
            col.Caption = Resource.ItemOwnershipGroupColumnTitle;
            cols.Add(col);

            col = new DataColumn(EntityFieldName);
            col.Caption = Resource.ItemOwnershipNameColumnTitle;
            cols.Add(col);


            col = new DataColumn(EntityErrorFieldName);
            col.Caption = Resource.ItemOwnershipResultColumnTitle;
            cols.Add(col);

            return cols;
        }


        /// <summary>
        /// Carries the dialog's choices and the progress dialog into ManageOwnership_DoWork as the
        /// worker argument; the worker reads the selected ids, workgroup, minutes and the two file
        /// options from it.
        /// </summary>
        public class ManageItemOwnershipThreadData
        {
            public ManageItemOwnershipThreadData(ICommonProgressReporter progressReporter, Wkgrp workgroup, List<long> selectedEntityIds, int minutes, bool pairItemsAndFiles, bool includeDocumentation)
            {
                this.ProgressReporter = progressReporter;
                this.Workgroup = workgroup;
                this.SelectedEntityIds = selectedEntityIds;
                this.Minutes = minutes;
                this.PairItemsAndFiles = pairItemsAndFiles;
                this.IncludeDocumentation = includeDocumentation;
            }

            public ICommonProgressReporter ProgressReporter { get; set; }
            public Wkgrp Workgroup { get; set; }
            public List<long> SelectedEntityIds { get; set; }
            public int Minutes { get; set; }

            //This is true if we should include the files associated to the items
            public bool PairItemsAndFiles { get; set; }

            //This is true if we should include any documentation files that are related to the paired files
            public bool IncludeDocumentation { get; set; }
        }
    }
}
