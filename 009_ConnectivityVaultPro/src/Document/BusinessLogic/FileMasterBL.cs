using System;
using System.Collections;
using System.Collections.Generic;

using Connectivity.Core.Util;
using Connectivity.Core.Objects;
using Connectivity.Core.Exceptions;
using Connectivity.Core.DataAccess;
using Connectivity.Core.BusinessLogic;
using Connectivity.Core.Behaviors.Objects;
using Connectivity.Core.Security;
using Connectivity.Core.Behaviors.Util;
using Connectivity.Core.Behaviors.BusinessLogic;
using Connectivity.Server.Common.Currency;

using Connectivity.Document.Objects;
using Connectivity.Document.DataAccess;
using Connectivity.Document.BusinessLogic;

using Connectivity.Vault.BusinessLogic;

namespace Connectivity.VaultPro.Document.BusinessLogic
{
    public class FileMasterBL : IEntityClass
    {
        #region IEntityClass Members

        public string Name 
        { 
            get 
            {
                return EntityClass.FileMaster;
            }
        }
        #endregion

        private FileBL m_FileBl = new FileBL();
       
        private KnowledgeOptionBL m_knowledgeOptionBL = new KnowledgeOptionBL();
        
        #region Edit Entities
        /// <summary>
        /// Implement IEntityClass to cooperate with the Infrastructure of VaultPro
        /// </summary>
        public ArrayList EditEntities(
            long[] entitiesToEdit, 
            long[] iterationEntitiesToEdit, 
            string comment, 
            EditRequirement editReq,
            IEditEntities iEditEntity)
        {
            if(entitiesToEdit == null || entitiesToEdit.Length < 1 || iEditEntity == null)
                throw new CoreException(CoreErrCodes.ERR_CORE_INVALID_ARGS);

            CheckoutFileOptions checkoutOption = CheckoutFileOptions.None;
            ArrayList userFiles = null;

            if(iterationEntitiesToEdit != null)
            {
                // edit iteration-specific entities
                userFiles = Files.GetFilesByIds(iterationEntitiesToEdit);
                checkoutOption = CheckoutFileOptions.CheckedoutSpecificVersion;
            }
            else
            {
                // edit latest entities
                userFiles = Files.GetLatestFilesByMasterIds(entitiesToEdit);
                checkoutOption = CheckoutFileOptions.None;
            }

            List<DateTime> entsLastCommitDate = new List<DateTime>();

            // to gather all result files from editing
            Dictionary<long, File> toAdd2FileMap = new Dictionary<long, File>(entitiesToEdit.Length);
            int i;
            for(i = 0; i < userFiles.Count; i++)
            {
                File file = userFiles[i] as File;
                // Two requested ids that resolve to the same master would make the later merge
                // ambiguous, so duplicates are rejected.
                if(toAdd2FileMap.ContainsKey(file.MasterId))
                    throw new CoreException(CoreErrCodes.ERR_CORE_INVALID_ARGS);

                toAdd2FileMap.Add(file.MasterId, file);
            }

            // [TFS 20796.311] Extensibility Pre Check Out
            List<long> entitiesToCheckout = new List<long>(iEditEntity.PreEdit(EntityClass.FileMaster, entitiesToEdit));
            // When the pre-edit hook declines every file, nothing is checked out. The original
            // unfiltered list is returned as is.
            if (entitiesToCheckout == null || entitiesToCheckout.Count < 1)
                return userFiles;

            // [TFS 20796.311] Filter out any files that will not be checked out
            i = 0;
            // Removing from userFiles while iterating means the index only advances when the
            // current item is kept.
            while (i < userFiles.Count)
            {
                File file = userFiles[i] as File;
                if (!entitiesToCheckout.Contains(file.MasterId))
                {
                    toAdd2FileMap.Remove(file.MasterId);
                    userFiles.Remove(file);
                }
                else
                    i++;
            }

            // to include linked/child files
            ArrayList filesToEdit = new ArrayList();

            // reserve to-be-edited files
            filesToEdit = ReserveFiles(editReq, userFiles, checkoutOption, comment, ref entsLastCommitDate);

            // [TFS 14807.390]
            // For Smart and Default Editing, we need to do "PreEdit Post Process" before the checkout since the physical files are in place.
            // For "Edit Only" (Read Only) content, we will not be reserving it so leave the "post process" in the
            // "Post Edit" method so that the "post action" occurs in all cases.
            // 
            // For Design Companion we don't need to do anything for preview data 
            // since the DC Svc does this automatically
            List<EntityPropertyData> properties =
                m_FileBl.CreateEntityPropertyDataObjects(filesToEdit, toAdd2FileMap);

            List<FileEntityData> files = FileEntityData.CreateObjects(
                (File[])filesToEdit.ToArray(typeof(File)), toAdd2FileMap);

            EntityData[] entities = files.ToArray();

            // This is more Vault specific.  
            // Should be made more extensible by creating an interface that
            // could be overridden in the Vault customization.
            if (editReq == EditRequirement.Full)
                Vault_FolderExtension._Post_CheckoutFile(EntityClass.FileMaster, entities, entsLastCommitDate, false /* do not raise client receipt */ , properties);
          
            EditResults results = iEditEntity.Edit(entities, properties);
            EntityData[] editedFiles = results.EntityDatas.ToArray();

            // breakViz defaults to false for editors that do not implement IBreakVisualization.
            bool breakViz = false;
            IBreakVisualization breakVisInterface = iEditEntity as IBreakVisualization;
            if (breakVisInterface != null)
            {
                breakViz = breakVisInterface.BreakVisualization;
            }
            List<File> resultFiles = UnReserveFiles(editReq, filesToEdit, results, comment, breakViz);

            // Checked-in results replace the originals by master id. Files the editor left
            // untouched keep their pre-edit entry.
            if (resultFiles != null)
            {
                foreach (File resultFile in resultFiles)
                {
                    toAdd2FileMap[resultFile.MasterId] = resultFile;
                }
            }

            return new ArrayList(toAdd2FileMap.Values);
        }

        /// <summary>
        /// Internal use.
        /// </summary>
        private ArrayList ReserveFiles(
            EditRequirement editReq,
            ArrayList files,
            CheckoutFileOptions checkoutOption,
            string comment,
            ref List<DateTime> entsLastCommitDate)
        {
            ArrayList filesToEdit = new ArrayList();
            switch (editReq)
            {
                // With no reservation required, every file must already be checked out by the
                // current user. Its last check-in date is recorded in the same order as
                // filesToEdit.
                case EditRequirement.None:
                    // validate file ownership - must be checked out by current user
                    foreach (File file in files)
                    {
                        // regular iteration always has a default name

                        // [TFS 22483]
                        // We cannot add a hard-coded string to the exception message because 
                        // this code is executed in the client process.
                        // In order for the exception to be serialized as a .NET exception over the wire,
                        // the exception message must be constructed in the parent app domain.
                        // We will get a TypeLoadException when it attempts to load the remote .NET assembly from the server.

                        // Previously, we could have also encountered a TargetInvocationException when attempting to construct
                        // the exception message in the client app domain.  We would catch this exception and calling the 
                        // default exception constructor - ignoring the arguments which is not ideal.  Replacing the hard-coded
                        // string in the exception is the best way to construct the exception as intended.

                        if (!file.CheckedOut)
                            throw new EncodableVaultProRestrictionsException(new VaultProRestriction(
                                VaultProRestrictionCodes.NOT_CHECKED_OUT, file.MasterId, new object[] { file.FileName }));

                        if (file.CheckoutUserId != SystemIdentity.CurrentIdentity.User.Id)
                            throw new EncodableVaultProRestrictionsException(new VaultProRestriction(
                                VaultProRestrictionCodes.CHECKED_OUT_BY_OTHERS, file.MasterId, new object[] { file.FileName, file.CheckoutUserId }));

                        // only store the initiative files as the ones to be edited
                        filesToEdit.Add(file);
                        entsLastCommitDate.Add(file.CheckinDate);
                    }
                    break;

                case EditRequirement.Full:
                    long[] editEntityMasterIds = new long[files.Count];
                    int i = 0;
                    foreach(File file in files)
                        editEntityMasterIds[i++] = file.MasterId;

                    // The folder lists are matched to the files by position. This assumes the
                    // result has one list per requested master id, in order.
                    ArrayList editEntityFolders = 
                        Folders.GetFoldersByFileMasterIds(editEntityMasterIds, false);

                    i = 0;
                    foreach (File file in files)
                    {
                        ArrayList ret = editEntityFolders[i++] as ArrayList;

                        // data integrity check
                        if (ret == null || ret.Count == 0)
                            throw new CoreException(CoreErrCodes.ERR_CORE_ENTITY_NO_PARENT, new string[] { file.MasterId.ToString() });

                        // checkout
                        // we do NOT check folder permission here
                        // A file that is already checked out cannot be reserved again, even by the
                        // current user, and the error reports its holder.
                        if (file.CheckedOut)
                            throw new EncodableVaultProRestrictionsException(new VaultProRestriction(
                                VaultProRestrictionCodes.CHECKED_OUT_BY_OTHERS, (file).MasterId, new object[] { (file).FileName, file.CheckoutUserId }));

                        // obtain file to commit
                        DownloadTicket downTic = null;
                        // This value is only a placeholder. CheckoutFile overwrites it through ref
                        // with the date that gets recorded.
                        DateTime lastCommitDate = DateTime.Now;
                        File newFile =
                            m_FileBl.CheckoutFile(
                            ((FileIteration)file).FileIterationId, checkoutOption,
                            System.Environment.MachineName, string.Empty, comment,
                            ref lastCommitDate, out downTic, false);

                        filesToEdit.Add(newFile);
                        // entsLastCommitDate stays parallel to filesToEdit, one date per reserved
                        // file.
                        entsLastCommitDate.Add(lastCommitDate);
                    }
                    break;
            }

            return filesToEdit;
        }

        private List<File> UnReserveFiles(
            EditRequirement editReq,
            ArrayList allFiles,
            EditResults editedFiles,
            string comment,
            bool breakViz)
        {
            // Files that were never reserved by this call are not checked in or undone. A null
            // result tells EditEntities to keep the files it originally loaded.
            if (editReq == EditRequirement.None)
                return null;

            List<File> retFiles = new List<File>();
            List<File> toCancel = new List<File>();

            Dictionary<long, File> masterToFileMap = new Dictionary<long, File>();
            long[] editedFileIterIds = new long[editedFiles.EntityDatas.Count];
            int i = 0;
            foreach (EntityData entity in editedFiles.EntityDatas)
            {
                editedFileIterIds[i++] = entity.IterationID;
            }

            foreach (File curFile in allFiles)
            {
                masterToFileMap.Add(curFile.MasterId, curFile);
            }

            Dictionary<long, List<FileAssociationBase>> parentChildAssocMap
                = new FileAssociationBL().GetChildBaseFileAssociationsByIds(
                editedFileIterIds, /*get latest children*/
                FileAssociationTypeEnum.ALL, false, true);
            Dictionary<long, File> childFilesDic = new Dictionary<long, File>();

            if (breakViz)
            {
                List<long> childIds = new List<long>();
                foreach (KeyValuePair<long, List<FileAssociationBase>> item in parentChildAssocMap)
                {
                    List<FileAssociationBase> curChildAssoc = item.Value;
                    foreach (FileAssociationBase assoc in curChildAssoc)
                    {
                        if (assoc.AssociationType == AssociationTypeEnum.Attachment && !(childIds.Contains(assoc.ToId)))
                            childIds.Add(assoc.ToId);
                    }
                }
                ArrayList childFiles = Files.GetFilesByIds(childIds.ToArray(), false);
                foreach (File curFile in childFiles)
                {
                    if (!(childFilesDic.ContainsKey(curFile.FileMasterId)))
                        childFilesDic.Add(curFile.FileMasterId, curFile);
                }
            }

            // Files that came back from the editor are checked in. The rest get an undo checkout,
            // so no reservation is left dangling.
            foreach (File initFile in allFiles)
            {
                EntityData fileEntDataKey = new EntityData(
                    initFile.MasterId, EntityClass.FileMaster,
                    initFile.IterationId, EntityClass.FileIteration);

                // This match relies on EntityData equality over master and iteration ids. A file
                // is treated as edited only when the editor returned exactly this iteration.
                if (editedFiles.EntityDatas.Contains(fileEntDataKey))
                {
                    // [TFS 19136.311] Handle the case when we are processing 
                    // origin file with multiple links to it
                    bool existInRet = false;
                    // Several links can lead to the same origin file, and it may already have been
                    // checked in recursively as someone's child. Such a file is skipped here.
                    foreach (File file in retFiles)
                    {
                        if (file.MasterId == initFile.MasterId)
                        {
                            existInRet = true;
                            break;
                        }
                    }

                    if (!existInRet)
                    {
                        // Are we bumping the revision?  
                        long revBehaviorId = BehaviorClassStaticCache.GetCacheObject().GetBehaviorClassId(RevisionBehaviorClass.SystemName);
                        // Only the first entry of EntityBehaviorChanges is read, so one revision
                        // decision applies to every edited file in this call.
                        bool revBumped = editedFiles.EntityBehaviorChanges[0].IsBehaviorAdded(revBehaviorId);
                        Stack<long> addressedFileMasterId = new Stack<long>();
                        addressedFileMasterId.Push(initFile.MasterId);
                        CheckinCurFile(initFile, masterToFileMap, parentChildAssocMap, comment,
                            revBumped, breakViz, childFilesDic, ref retFiles, ref addressedFileMasterId);
                        addressedFileMasterId.Pop();
                    }
                }
                else
                {
                    DownloadTicket downTic = null;
                    toCancel.Add(m_FileBl.UndoCheckoutFile(fileEntDataKey.EntityID, out downTic));
                }
            }

            if (retFiles.Count > 0)
            {
                // Raise Property Compliance
                EntityData[] retEnts = new EntityData[retFiles.Count];
                List<EntityBehaviorChanges> changes = new List<EntityBehaviorChanges>();

                // Create results
                int entTableIter = 0;
                foreach (File file in retFiles)
                {
                    retEnts[entTableIter] = EntityData.CreateObject(file);
                    changes.Add(editedFiles.EntityBehaviorChangesForEntityData(retEnts[entTableIter]));
                    entTableIter++;
                }

                // Raise property compliance
                PropertyConstraintBL propComplBL = new PropertyConstraintBL();
                propComplBL.ExecutePropertyComplianceCheck(retEnts, true);

                // Set the results
                long[] retIterationIds = new long[retFiles.Count];
                for (int j = 0; j < retFiles.Count; j++)
                    retIterationIds[j] = ((FileIteration)retFiles[j]).FileIterationId;

                ArrayList returnFilesresults = m_FileBl.GetFilesByIds(retIterationIds, false);
                // retFiles is refilled from a fresh read after the compliance check, so callers
                // see the stored state rather than the objects returned by check-in.
                retFiles.Clear();
                for (int k = 0; k < returnFilesresults.Count; k++)
                    retFiles.Add(returnFilesresults[k] as File);
            }

            // The undo post-processing runs once for the whole batch, after all check-ins have
            // finished.
            if (toCancel.Count > 0)
                Vault_FolderExtension._Post_UndoCheckoutFile(toCancel);

            return retFiles;
        }

        private File CheckinCurFile(
            File file,
            Dictionary<long, File> fileMap,
            Dictionary<long,
            List<FileAssociationBase>> associations,
            string comment,
            bool revBumped,
            bool breakViz,
            Dictionary<long, File> childFilesDic,
            ref List<File> checkedInFiles,
            ref Stack<long> addressedFileMasterId)
        {
            // Check to see if the file was checked in before or not.
            foreach (File tempFile in checkedInFiles)
            {
                if (tempFile.MasterId == file.MasterId)
                {
                    return null;
                }
            }

            // The indexer throws KeyNotFoundException when no association list was returned for
            // this iteration id. This relies on the association lookup returning an entry for
            // every edited iteration.
            List<FileAssociationBase> curFileAssocList = associations[file.IterationId];
            // When the revision is bumped, non-attachment children that are also in this edit set
            // are checked in first. Their new iteration ids can then be used when the parent's
            // reference links are rebuilt below.
            foreach (FileAssociationBase assocParam in curFileAssocList)
            {
                if (!(fileMap.ContainsKey(assocParam.ToFileMasterId)))
                    continue;

                if (assocParam.AssociationType != AssociationTypeEnum.Attachment)
                {
                    // traverse over to process children 
                    if (revBumped)
                    {
                        // A child that is already on the stack of files being descended means the
                        // links form a cycle. Ordered check-in is impossible then, so the whole
                        // operation stops.
                        if (addressedFileMasterId.Contains(assocParam.ToFileMasterId))
                        {
                            // [TFS 22483]
                            // We cannot add a hard-coded string to the exception message because 
                            // this code is executed in the client process.
                            // In order for the exception to be serialized as a .NET exception over the wire,
                            // the exception message must be constructed in the parent app domain.
                            // We will get a TypeLoadException when it attempts to load the remote .NET assembly from the server.

                            // Previously, we could have also encountered a TargetInvocationException when attempting to construct
                            // the exception message in the client app domain.  We would catch this exception and calling the 
                            // default exception constructor - ignoring the arguments which is not ideal.  Replacing the hard-coded
                            // string in the exception is the best way to construct the exception as intended.

                            throw new CoreException(CoreErrCodes.ERR_FATAL);
                        }

                        addressedFileMasterId.Push(assocParam.ToFileMasterId);
                        CheckinCurFile(fileMap[assocParam.ToFileMasterId],
                            fileMap, associations, comment, revBumped, breakViz,
                            childFilesDic, ref checkedInFiles, ref addressedFileMasterId);
                        addressedFileMasterId.Pop();
                    }
                }
            }

            List<FileAssociationParam> curCheckinLinks = new List<FileAssociationParam>();
            foreach (FileAssociationBase assoc in curFileAssocList)
            {
                if (assoc.AssociationType == AssociationTypeEnum.Reference)
                {
                    // only re-construct reference link
                    if (!revBumped)
                    {
                        curCheckinLinks.Add(new FileAssociationParam(assoc.ToId, assoc.AssociationType,
                            assoc.Source, assoc.RefId, assoc.ExpectedVaultPath, assoc.ParentVaultPath));
                    }
                    else
                    {
                        // The parent's reference is pointed at the child's newly checked-in
                        // iteration when that child was checked in during this call. Otherwise it
                        // keeps its old target.
                        File resultChild = null;
                        foreach (File chkedInFile in checkedInFiles)
                        {
                            if (chkedInFile.MasterId == assoc.ToFileMasterId)
                                resultChild = chkedInFile;
                        }

                        if (resultChild != null)
                        {
                            curCheckinLinks.Add(new FileAssociationParam(resultChild.IterationId,
                                assoc.AssociationType, assoc.Source, assoc.RefId, assoc.ExpectedVaultPath, assoc.ParentVaultPath));
                        }
                        else
                        {
                            curCheckinLinks.Add(new FileAssociationParam(assoc.ToId,
                                assoc.AssociationType, assoc.Source, assoc.RefId, assoc.ExpectedVaultPath, assoc.ParentVaultPath));
                        }
                    }
                }
                else
                {
                    // For inventor only: bumped a drawing may cause presentation file revision bump automatically, 
                    // thus this update will lead to the problem of conflicting filename prob for these auto-bumped prs files
                    if (breakViz)
                    {
                        // The indexer throws when the child was not loaded into childFilesDic,
                        // which only holds attachment children. Any non-reference association
                        // reaching here under breakViz has to be among those.
                        File childFile = childFilesDic[assoc.ToFileMasterId];
                        if (childFile.FileClassification == FileClassification.Visualization)
                            continue;
                    }

                    curCheckinLinks.Add(new FileAssociationParam(assoc.ToId,
                        assoc.AssociationType, assoc.Source, assoc.RefId, assoc.ExpectedVaultPath, assoc.ParentVaultPath));
                }
            }

            // will not change dependent time-stamp
            File newFile = m_FileBl.CheckinUploadedFile(file.MasterId, comment,
                false, null, curCheckinLinks.ToArray(), null, true, /*Auto file classification for assoication*/
                 null, file.FileClassification, file.Hidden,
                FileBL.CheckinOptions.BreakVisualization, null);

            // [TFS 19136] Put files we already checked in to retFiles
            checkedInFiles.Add(newFile);
            return newFile;
        }

        /// <summary>
        /// This returns false whenever breaking visualization is off. Otherwise fileIterId must be
        /// a key in childDict, or the lookup throws.
        /// </summary>
        private bool IsVisualization(bool breakVisualization, Dictionary<long, File> childDict, long fileIterId)
        {
            if (!breakVisualization)
                return false;

            return (childDict[fileIterId].FileClassification == FileClassification.Visualization);
        }

        /// <summary>
        /// Build the dependent dependency tree
        /// </summary>
        public List<List<long>> BuildDependentTree(long[] masterIds)
        {
            Dictionary<long, int> masterIdToLevel = new Dictionary<long, int>();
            int upperBound = masterIds.Length;
            for (int i = 0; i < upperBound; i++)
            {
                // Add throws on a duplicate master id, so the input ids must be distinct.
                masterIdToLevel.Add(masterIds[i], 1);
            }

            // this API returns all related child file assocs along with associations type given
            List<List<FileAssociation>> returnedAssocLists =
                new FileAssociationBL().GetLatestFileAssociationsByMasterIds(
                masterIds, FileAssociationTypeEnum.File, false,
                FileAssociationTypeEnum.Reference, true, false, false, false);

            // to detect abosoluate cyclic dependency
            Stack<long> ancestorIdStack = new Stack<long>();

            // to decide all levels of child files, 
            for (int i = 0; i < upperBound; i++)
            {
                // The association lists are read by position, so the call must return one list per
                // input id, in input order.
                List<FileAssociation> curRetAssocList = returnedAssocLists[i];

                // skip if no dependent contained
                if (masterIdToLevel[masterIds[i]] != 1 || curRetAssocList == null
                    || curRetAssocList.Count <= 0)
                    continue;

                // skip if already traversed (directly or indirectly)
                Dictionary<long, List<long>> parentToChildrenList = new Dictionary<long, List<long>>();
                InitializeParentToChildrenList(curRetAssocList, ref parentToChildrenList);
                if (parentToChildrenList.ContainsKey(masterIds[i]))
                {
                    ancestorIdStack.Push(masterIds[i]);
                    VisitOneLevelChildren(parentToChildrenList[masterIds[i]], 1, ref parentToChildrenList, ref masterIdToLevel, ref ancestorIdStack);
                    ancestorIdStack.Pop();
                }
            }

            // Get depcount - how many levels deep we've gone
            int depCount = 1;
            foreach (int level in masterIdToLevel.Values)
            {
                if (level > depCount)
                    depCount = level;
            }

            List<long>[] sortedMasterIdList = new List<long>[depCount];
            for (int i = 0; i < depCount; i++)
            {
                sortedMasterIdList[i] = new List<long>();
            }

            // Levels are stored inverted so the deepest files land first: with depCount 3, a
            // level-3 file goes to index 0 and a level-1 file to index 2. The result therefore
            // lists leaves before the files that depend on them.
            foreach (long masterId in masterIdToLevel.Keys)
            {
                // Note: this is the equavalent of Add(masterId, masterIdToLevel[masterId];
                // using array structures to reduce memory use
                sortedMasterIdList[depCount - masterIdToLevel[masterId]].Add(masterId);
            }

            List<List<long>> retList = new List<List<long>>();
            foreach (List<long> masterIdList in sortedMasterIdList)
            {
                if (masterIdList.Count > 0)
                    retList.Add(masterIdList);
            }

            return retList;
        }

        private void VisitOneLevelChildren(List<long> childrenFileMasterIds, int level,
            ref Dictionary<long, List<long>> parentToChildrenList,
            ref Dictionary<long, int> masterIdToLevel,
            ref Stack<long> ancestorIdStack)
        {
            if (childrenFileMasterIds == null || childrenFileMasterIds.Count == 0)
                return;

            // increase level each visit
            level++;
            foreach (long childId in childrenFileMasterIds)
            {
                // Skipping a link back to an ancestor breaks cycles instead of recursing forever.
                if (ancestorIdStack.Contains(childId))
                    continue; // no cyclic dependency is allowed

                // A child first met here that was not one of the input ids is never added to
                // masterIdToLevel. It does not appear in the result, but its own children are
                // still visited.
                if (masterIdToLevel.ContainsKey(childId))
                {
                    // A child that already sits at an equal or deeper level is not revisited. Each
                    // file keeps the length of its longest path from a root, and repeated subtrees
                    // are pruned.
                    if (masterIdToLevel[childId] >= level)
                        continue;
                    else
                        masterIdToLevel[childId] = level;
                }

                if (parentToChildrenList.ContainsKey(childId))
                {
                    ancestorIdStack.Push(childId);
                    VisitOneLevelChildren(parentToChildrenList[childId], level,
                        ref parentToChildrenList, ref masterIdToLevel, ref ancestorIdStack);
                    ancestorIdStack.Pop();
                }
            }
        }

        // master id is enough for keys - avoid using complex type,
        // especially for memory, since this only will be used during the get of deps
        private void InitializeParentToChildrenList(List<FileAssociation> assocList,
            ref Dictionary<long, List<long>> parentToChildrenList)
        {
            foreach (FileAssociation assoc in assocList)
            {
                // Children are grouped under their parent's master id. A parent with several links
                // gets all of them in one list, and duplicate child ids are kept.
                if (!parentToChildrenList.ContainsKey(assoc.ParentFile.FileMasterId))
                {
                    List<long> childFileMIds = new List<long>();
                    childFileMIds.Add(assoc.ChildFile.FileMasterId);
                    parentToChildrenList.Add(assoc.ParentFile.FileMasterId, childFileMIds);
                }
                else
                {
                    parentToChildrenList[assoc.ParentFile.FileMasterId].Add(assoc.ChildFile.FileMasterId);
                }
            }
        }

        internal BreakDesignVisualizationLinkCommandList GetBreakDesignVisualizationLinkCommandList()
        {
            return m_knowledgeOptionBL.GetBreakDesignVisualizationLinkCommandList();
        }

        internal void CheckBulkFileOperationWithThreshold(int entityTotal)
        {
            m_knowledgeOptionBL.CheckBulkFileOperationWithThreshold(entityTotal);
        }

        #endregion
    }
}
