/*
 * Queues property-synchronization jobs for files whose lifecycle state changes, ordered so that a
 * file is queued only after the edited files it references. For a batch of file masters, it loads
 * each iteration's reference associations and builds a dependency graph limited to the edited
 * files. It then peels that graph in rounds: each round takes every file with no reference left to
 * an unqueued edited file, queues jobs for those files and unblocks the files that reference them.
 * A reference cycle among the edited files leaves a round empty and raises an association error.
 * The constructor's option decides whether any jobs are made and whether each one asks for a DWF
 * job afterwards.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Connectivity.Core.Util;
using Connectivity.Core.Behaviors.BusinessLogic;
using Connectivity.Document.BusinessLogic;
using Connectivity.Document.Objects;
using Connectivity.Server.Common.Currency;
using Connectivity.Core.Services;
using System.IO;
using Connectivity.Core.Exceptions;
using Connectivity.Core.Objects;
using Connectivity.Core.Behaviors.Objects;

namespace Connectivity.VaultPro.Document.BusinessLogic
{
    public class  SyncPropertyAction : ILifeCycleAction
    {

        /// <summary>
        /// These job parameter names carry the file iteration to sync and whether to queue a DWF
        /// create job once it finishes.
        /// </summary>
        const string ParamName_FileVersionId = "FileVersionId";
        const string ParamName_QueueCreateDwfJobOnCompletion = "QueueCreateDwfJobOnCompletion";

        const string DwfCreateJobTypePrefix = "Autodesk.Vault.DWF.Create";
        const string DwfCreateJobDescPrefix = "DWF Create: ";

        /// <summary>
        /// CreateLifecyleJob appends the file's extension to this prefix to form the job type.
        /// </summary>
        const string SynchronizePropertiesJobTypePrefix = "Autodesk.Vault.SyncProperties";
        const string SynchronizePropertiesJobDescPrefix = "Synchronize Properties: ";

        /// <summary>
        /// Set once per instance. None yields no jobs, and PropAndDWF sets the DWF follow-up flag
        /// on every job.
        /// </summary>
        JobSyncPropEnum m_syncPropOption;
        public SyncPropertyAction(JobSyncPropEnum syncPropOption)
        {
            m_syncPropOption = syncPropOption;
        }
        /// <summary>
        /// Returns null for an empty batch or a batch that is not file masters. Otherwise it
        /// returns the jobs in dependency order.
        /// </summary>
        public ActionResults FireAction(EntityData[] entityDatas, long[] oldStates, long[] newStates, Dictionary<long, long> allEditEntityNewStates)
        {
            if (entityDatas == null || entityDatas.Length <= 0)
                return null;

            string entityClassName = entityDatas[0].EntityClassName;
            if (entityClassName == EntityClass.FileMaster)
            {
                long[] ids = new long[entityDatas.Length];
                for (int i = 0; i < entityDatas.Length; i++)
                    ids[i] = entityDatas[i].IterationID;
                // Yields one list of reference associations per iteration id, in the order of ids,
                // which AnalyzeFilesAsso relies on.
                List<List<FileAssociation>> fileAssociationss = new FileAssociationBL().GetRevisionFileAssociationsByIds(ids, FileAssociationTypeEnum.None, false, FileAssociationTypeEnum.References, true, false, false, false, true, false);
                List<long> editEntList = null;//all the edit file in current update state
                return new ActionResults { Jobs = SyncPropByDependency(ids, fileAssociationss, editEntList) };
            }
            return null;
        }

        /// <summary>
        /// Jobs are appended round by round, so referenced files come before the files that
        /// reference them.
        /// </summary>
        private List<LifecycleJob> SyncPropByDependency(long[] editEntityIterationIds, List<List<FileAssociation>> fileAssos, List<long> editEntList)
        {
            List<LifecycleJob> jobs = new List<LifecycleJob>();

            Dictionary<long, List<long>> assoFromPairDic = new Dictionary<long, List<long>>();
            Dictionary<long, List<long>> assoToPairDic = new Dictionary<long, List<long>>();
            Dictionary<long, string> fileIdNameDic = new Dictionary<long, string>();

            // Master ids are collected in the order GetFilesByIds returns the files. The mapping
            // below pairs them by position with the requested iteration ids, so both orders must
            // match.
            ArrayList files = new FileBL().GetFilesByIds(editEntityIterationIds, false);
            List<long> editFileMasterIds = new List<long>();
            foreach (var file in files)
            {
                editFileMasterIds.Add((file as Connectivity.Document.Objects.FileIteration).FileMasterId);
                if (!fileIdNameDic.ContainsKey((file as Connectivity.Core.Objects.Iteration).IterationId))
                {
                    // Names are keyed by iteration id, which is the key SyncProperty looks up.
                    fileIdNameDic.Add((file as Connectivity.Core.Objects.Iteration).IterationId, (file as Connectivity.Document.Objects.FileIteration).FileName);
                }
            }
            AnalyzeFilesAsso(editFileMasterIds, fileAssos, ref assoFromPairDic, ref assoToPairDic);

            // Dictionary.Add throws if two edited iterations share one master id.
            Dictionary<long, long> masterIdToIteration = new Dictionary<long, long>();
            for (int i = 0; i < editFileMasterIds.Count; i++)
            {
                masterIdToIteration.Add(editFileMasterIds[i], editEntityIterationIds[i]);
            }

            // Example: edited A references B, and B references C. Round one yields C and clears
            // B's only blocker, round two yields B and unblocks A, and round three yields A,
            // giving jobs for C, B, A.
            while (editFileMasterIds.Count != 0)
            {
                List<long> availableAssoFile = new List<long>();
                availableAssoFile = GetAvailableSyncEntity(ref editFileMasterIds, ref assoFromPairDic, ref assoToPairDic);                                                               
                // A round can be empty while files remain only when every remaining file waits on
                // another remaining file, which means a reference cycle.
                if (availableAssoFile.Count == 0)
                    throw new CoreException(CoreErrCodes.EC_ASSOCIATION_EXIST);
                
                List<long> iterationIds = new List<long>();
                foreach (long itr in availableAssoFile)
                {
                    iterationIds.Add(masterIdToIteration[itr]);
                }

                jobs.AddRange(SyncProperty(iterationIds, fileIdNameDic));

                // Processed files leave the work list here, because GetAvailableSyncEntity does
                // not change it.
                foreach (long itr in availableAssoFile)
                {
                    if (editFileMasterIds.Contains(itr))
                        editFileMasterIds.Remove(itr);
                }
            }

            return jobs;
        }

        internal class AssoPair
        {
            internal long FromIterId { get; set; }
            internal long ToIterId { get; set; }
        }


        //this function is used to update the dic
        private List<long> GetAvailableSyncEntity(ref List<long> editEntList, ref Dictionary<long, List<long>> assoFromPairDic, ref Dictionary<long, List<long>> assoToPairDic)
        {
            // A file with no entry in assoFromPairDic references no unprocessed edited file, so it
            // is ready this round.
            List<long> availableAssoFile = new List<long>();
            foreach (long itr in editEntList)
            {
                if (!assoFromPairDic.ContainsKey(itr))
                {
                    availableAssoFile.Add(itr);
                }
            }

            foreach (long itr in availableAssoFile)
            {
                // Each ready file is struck from the blocker lists of the files that reference it.
                // A file whose list empties loses its entry and becomes ready in the next round.
                if (assoToPairDic.ContainsKey(itr))
                {
                    List<long> tofilemasters = assoToPairDic[itr];
                    foreach (long tofilemaster in tofilemasters)
                    {
                        if (assoFromPairDic.ContainsKey(tofilemaster))
                        {
                            assoFromPairDic[tofilemaster].Remove(itr);
                            if (assoFromPairDic[tofilemaster].Count == 0)
                            {
                                assoFromPairDic.Remove(tofilemaster);
                            }
                        }
                    }
                }
            }
            return availableAssoFile;
        }

        /// <summary>
        /// By fileRevision, analyze the files associations, and analyze which pair is an association between edited files
        /// </summary>
        /// <param name="editFileMasterIds">Edit File list, but not include file associations</param>        
        /// <param name="fileAssos">File associations array corresponding to each element in editFileMasterIds in order</param>
        /// <param name="assoFromPairDic">The from file list along with the to files of its associations</param>
        /// <param name="assoToPairDic">The to file list along with the from files of its associations</param>
        private void AnalyzeFilesAsso(List<long> editFileMasterIds, List<List<FileAssociation>> fileAssos, ref Dictionary<long, List<long>> assoFromPairDic, ref Dictionary<long, List<long>> assoToPairDic)
        {
            // Only references from an edited file to a different edited file are recorded.
            // References to files outside the batch do not affect the order.
            for (int i = 0; i < fileAssos.Count; i++)
            {
                List<FileAssociation> fileAsso = fileAssos[i];
                foreach (FileAssociation curFileAsso in fileAsso)
                {
                    long curAssoFromId = curFileAsso.FromFileMasterId;
                    if (curFileAsso.ToFileMasterId != editFileMasterIds[i] && editFileMasterIds.Contains(curFileAsso.ToFileMasterId))
                    {
                        // When the association's source master differs from the edited file being
                        // scanned, the edge is attributed to that edited file instead.
                        if (curFileAsso.FromFileMasterId != editFileMasterIds[i])
                        {
                            curAssoFromId = editFileMasterIds[i];
                        }
                        if (!assoFromPairDic.ContainsKey(curAssoFromId))
                        {
                            assoFromPairDic.Add(curAssoFromId, new List<long>());
                        }
                        // The Contains checks keep each edge once, even when several associations
                        // link the same pair.
                        if (!assoFromPairDic[curAssoFromId].Contains(curFileAsso.ToFileMasterId))
                        {
                            assoFromPairDic[curAssoFromId].Add(curFileAsso.ToFileMasterId);
                        }

                        // The reverse edge lets a finished child find the files waiting on it.
                        if (!assoToPairDic.ContainsKey(curFileAsso.ToFileMasterId))
                        {
                            assoToPairDic.Add(curFileAsso.ToFileMasterId, new List<long>());
                        }
                        if (!assoToPairDic[curFileAsso.ToFileMasterId].Contains(curAssoFromId))
                        {
                            assoToPairDic[curFileAsso.ToFileMasterId].Add(curAssoFromId);
                        }
                    }
                }
            }
        }

        private List<LifecycleJob> SyncProperty(List<long> filesToSync, Dictionary<long, string> fileIdNameDic)
        {
            List<LifecycleJob> jobs = new List<LifecycleJob>();

            // With None, every round contributes no jobs, but the ordering and cycle check still
            // run.
            if (m_syncPropOption == JobSyncPropEnum.None)
            {
                return jobs;
            }

            foreach (long fileIter in filesToSync)
            {
                string fileName = fileIdNameDic[fileIter];
                // An option other than PropOnly or PropAndDWF adds no job for the file, and the
                // two options differ only in the DWF flag.
                if (m_syncPropOption == JobSyncPropEnum.PropOnly)
                {
                    jobs.Add(CreateLifecyleJob(SynchronizePropertiesJobTypePrefix, SynchronizePropertiesJobDescPrefix + fileName, fileIter, fileName, false));
                }
                if (m_syncPropOption == JobSyncPropEnum.PropAndDWF)
                {
                    jobs.Add(CreateLifecyleJob(SynchronizePropertiesJobTypePrefix, SynchronizePropertiesJobDescPrefix + fileName, fileIter, fileName, true));
                }
            }

            return jobs;
        }

        private LifecycleJob CreateLifecyleJob(string typePrefix, string description, long fileToSync, string fileName, bool queueCreateDwfJobOnCompletion)
        {
            // FileInfo.Extension keeps the leading dot, so a file named part.ipt gives the type
            // Autodesk.Vault.SyncProperties.ipt.
            string type = typePrefix + new FileInfo(fileName).Extension;
            List<NameValuePair> lifecycleActionJobParams = new List<NameValuePair>();
            // Both values are passed as strings, and the flag uses the bool's ToString form, True
            // or False.
            NameValuePair nvfileToSync = new NameValuePair(ParamName_FileVersionId, fileToSync.ToString());
            NameValuePair nvisFlagQueueCreateDwfJob = new NameValuePair(ParamName_QueueCreateDwfJobOnCompletion, queueCreateDwfJobOnCompletion.ToString());
            lifecycleActionJobParams.Add(nvfileToSync);
            lifecycleActionJobParams.Add(nvisFlagQueueCreateDwfJob);
            return new LifecycleJob(type
                , description
                , lifecycleActionJobParams);
        }
    }
}
