/*
 * Describes a job that synchronizes properties of one file version, with a flag asking for a DWF
 * creation job once it completes. It can be built from a vault name, file version id, file name
 * and that flag, or wrapped around an IJob, and Params writes the id and the flag under the keys
 * the wrapping constructor reads. The flag picks the description text, and the file name's
 * extension is appended to the job type.
 */
using System;
using System.Collections.Generic;
using Autodesk.Connectivity.JobProcessor.Extensibility;
using System.IO;
using System.ComponentModel;

namespace Connectivity.Services.Job
{
    // Synchronize properties job for Documents
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class SyncPropertiesJob : IJob
    {
        public const string SynchronizePropertiesJobTypePrefix = "Autodesk.Vault.SyncProperties";
        private const string ParamName_FileVersionId = "FileVersionId";
        /// <summary>
        /// Optional when wrapping: jobs queued without this key still load, with the flag false.
        /// </summary>
        private const string ParamName_QueueCreateDwfJobOnCompletion = "QueueCreateDwfJobOnCompletion";

        #region Constructors
        // construct non-queued job
        public SyncPropertiesJob(string vaultName, long fileVersionId, string fileName, bool queueCreateDwfJobOnCompletion)
        {
            // save attributes
            mId = -1;
            mVaultName = vaultName;

            // job type may end in ".ext" where "ext" equals document's file extension so that
            // set of DwfWorker components that process different document types may sign up
            // for appropriate jobs
            FileInfo fileLoc = new FileInfo(fileName);
            // FileInfo.Extension keeps the dot and the file's case, so "Part.ipt" gives
            // "Autodesk.Vault.SyncProperties.ipt", and a name without an extension gives the bare
            // prefix.
            mJobType = SynchronizePropertiesJobTypePrefix + fileLoc.Extension;

            // save/create remaining job attributes
            mQueueCreateDwfJobOnCompletion = queueCreateDwfJobOnCompletion;
            mPriority = 10;

            // The description says whether a DWF job will be queued, using one of two resource
            // formats, each filled with the file name.
            if (mQueueCreateDwfJobOnCompletion == true)
            {
                mDescription = string.Format(Resource.syncPropJobDescriptionQueueDwfCreateJob, fileName);
            }    
            else
            {
                mDescription = string.Format(Resource.syncPropJobDescription, fileName);
            }
            
            mFileVersionId = fileVersionId;
        }

        // wrap IJob
        public SyncPropertiesJob(IJob job)
        {
            // Compares only the prefix, lowercased on both sides, so any extension suffix passes;
            // any other type is rejected before parameters are read.
            if (!job.JobType.Substring(0, SynchronizePropertiesJobTypePrefix.Length).ToLower().Equals(SynchronizePropertiesJobTypePrefix.ToLower()))
                throw new JobFrameworkException(Resource.errorJobTypeError);
            try
            {
                mId = job.Id;
                mJobType = job.JobType;
                mFileVersionId = Convert.ToInt64(job.Params[ParamName_FileVersionId]);
                mVaultName = job.VaultName;
                mDescription = job.Description;
                mPriority = job.Priority;
                // Set to false first so that it stays false when the inner read below fails.
                mQueueCreateDwfJobOnCompletion = false;
                // The inner catch swallows a missing key or a value Convert.ToBoolean cannot
                // parse, while the outer catch still turns a missing or bad FileVersionId into a
                // JobFrameworkException.
                try
                { 
                    // this parameter might not be in the parameter list. Do not treated as error.
                    mQueueCreateDwfJobOnCompletion = Convert.ToBoolean(job.Params[ParamName_QueueCreateDwfJobOnCompletion]);
                }
                catch
                {
                }
                
            }
            catch
            {
                throw new JobFrameworkException(Resource.errorJobParamError);
            }
        }
        #endregion

        #region Properties
        public long FileVersionId
        {
            get { return mFileVersionId; }
        }
        public bool QueueCreateDwfJobOnCompletion
        {
            get { return mQueueCreateDwfJobOnCompletion; }
        }
        #endregion

        #region IJob Members

        // return ID for a reserved job
        public long Id
        {
            get { return mId; }
        }

        public string VaultName
        {
            get { return mVaultName; }
        }

        public string JobType
        {
            get { return mJobType; }
        }

        public string Description
        {
            get { return mDescription; }
        }

        /// <summary>
        /// Read-only here, unlike the other job classes in this namespace, so the priority of 10 or
        /// the wrapped job's priority cannot be changed through this object.
        /// </summary>
        public int Priority
        {
            get { return mPriority; }
        }

        public Dictionary<string, string> Params
        {
            get
            {
                Dictionary<string, string> JobParams = new Dictionary<string, string>();
                JobParams.Add(ParamName_FileVersionId, mFileVersionId.ToString());
                // bool.ToString writes "True" or "False", which Convert.ToBoolean reads back, so
                // the flag survives a round trip through the queue.
                JobParams.Add(ParamName_QueueCreateDwfJobOnCompletion, mQueueCreateDwfJobOnCompletion.ToString());
                return JobParams;
            }
        }
        #endregion

        #region Fields
        long mId;
        string mVaultName;
        long mFileVersionId;
        bool mQueueCreateDwfJobOnCompletion;
        string mJobType;
        string mDescription;
        int mPriority;
        #endregion
    }
}
