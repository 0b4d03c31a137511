/*
 * Describes a job that creates a DWF for one file version, either newly built from a vault name,
 * file version id and file name or wrapped around an IJob from the framework. Only the file
 * version id travels in Params; the file name shows up only in the job type's extension and in the
 * description text.
 */
using System;
using System.Collections.Generic;
using Autodesk.Connectivity.JobProcessor.Extensibility;
using System.IO;
using System.ComponentModel;

namespace Connectivity.Services.Job
{
    // create dwf job for Documents
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class DwfCreateJob : IJob
    {
        public const string DwfCreateJobTypePrefix = "Autodesk.Vault.DWF.Create";
        /// <summary>
        /// Private, so callers cannot name the key; it is the single entry written by Params and
        /// read by the wrapping constructor.
        /// </summary>
        private const string ParamName_FileVersionId = "FileVersionId";

        #region Constructors
        // construct non-queued job
        public DwfCreateJob(string vaultName, long fileVersionId, string fileName)
        {
            // save attributes
            mId = -1;
            mVaultName = vaultName;

            // job type may end in ".ext" where "ext" equals document's file extension so that
            // set of DwfWorker components that process different document types may sign up
            // for appropriate jobs
            FileInfo fileLoc = new FileInfo(fileName);
            // FileInfo.Extension keeps the dot and the original case, so "Part.IPT" gives
            // "Autodesk.Vault.DWF.Create.IPT"; unlike AddSheetsJob there is no lowercasing here.
            mJobType = DwfCreateJobTypePrefix + fileLoc.Extension;

            // save/create remaining job attributes
            mDescription = string.Format(Resource.dwfCreateJobDescription, fileName);
            mFileVersionId = fileVersionId;
            mPriority = 10;
        }

        // wrap IJob
        public DwfCreateJob(IJob job)
        {
            // The prefix check lowercases both sides and compares only the leading characters, so
            // any extension suffix is accepted.
            if( !job.JobType.Substring(0, DwfCreateJobTypePrefix.Length).ToLower().Equals(DwfCreateJobTypePrefix.ToLower()) )
                throw new JobFrameworkException(Resource.errorJobTypeError);
            // A missing FileVersionId key or a value that is not a valid long becomes a
            // JobFrameworkException with the parameter error text.
            try
            {
                mId = job.Id;
                mJobType = job.JobType;
                mFileVersionId = Convert.ToInt64(job.Params[ParamName_FileVersionId]);
                mVaultName = job.VaultName;
                mDescription = job.Description;
                mPriority = job.Priority;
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
            get {return mFileVersionId;}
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

        public int Priority
        {
            get { return mPriority; }
            set { mPriority = value; }
        }

        /// <summary>
        /// Returns a fresh one-entry dictionary per read; the id is written in decimal so the
        /// wrapping constructor can parse it back.
        /// </summary>
        public Dictionary<string, string> Params
        {
            get
            {
                Dictionary<string, string> JobParams = new Dictionary<string, string>();
                JobParams.Add(ParamName_FileVersionId, mFileVersionId.ToString());
                return JobParams;
            }
        }
        #endregion

        #region Fields
        /// <summary>
        /// -1 for a job built from values, the server's id for a wrapped one.
        /// </summary>
        long mId;
        string mVaultName;
        long mFileVersionId;
        string mJobType;
        string mDescription;
        int mPriority;
        #endregion
    }
}
