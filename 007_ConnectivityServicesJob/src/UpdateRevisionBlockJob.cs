/*
 * Describes a job that updates a revision block for one file version, carrying the file version id
 * and the UpdateViewOption flag. It can be built from values, with the job type ending in the
 * file's extension, or wrapped around an IJob, and Params writes the two values under the keys the
 * wrapping constructor reads back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Autodesk.Connectivity.JobProcessor.Extensibility;
using System.IO;

namespace Connectivity.Services.Job
{
    // Update revison block job for Documents
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class UpdateRevisionBlockJob : IJob
    {
        public const string UpdateRevisionBlockPrefix = "Autodesk.Vault.UpdateRevisionBlock";
        /// <summary>
        /// Public here, so other code can read or build these parameters by key.
        /// </summary>
        public const string ParamName_FileVersionId = "FileVersionId";
        public const string ParamName_UpdateViewOption = "UpdateViewOption";

        #region Constructors
        // construct non-queued job
        public UpdateRevisionBlockJob(string vaultName, long fileVersionId, bool updateViewOption, string fileName)
        {
            // save attributes
            m_id = -1;
            m_vaultName = vaultName;

            // save/create remaining job attributes
            m_fileVersionId = fileVersionId;
            m_updateViewOption = updateViewOption;
            m_description = string.Format(Resource.IDS_UPDATERT_DESCRIPTION, fileName);
            // job type may end in ".ext" where "ext" equals document's file extension so that
            // set of DwfWorker components that process different document types may sign up
            // for appropriate jobs
            FileInfo fileLoc = new FileInfo(fileName);
            // FileInfo.Extension keeps the dot and the case of the name, so "Sheet.DWG" gives
            // "Autodesk.Vault.UpdateRevisionBlock.DWG".
            m_jobType = UpdateRevisionBlockPrefix + fileLoc.Extension; 

            m_priority = 10;
        }

        // wrap IJob
        public UpdateRevisionBlockJob(IJob job)
        {
            // Only the lowercased prefix is compared, so any extension after it is accepted.
            if (!job.JobType.Substring(0, UpdateRevisionBlockPrefix.Length).ToLower().Equals(UpdateRevisionBlockPrefix.ToLower()))
                throw new JobFrameworkException(Resource.errorJobTypeError);

            // No try block here: a missing key or an id Convert.ToInt64 cannot parse throws the
            // dictionary's or Convert's own exception instead of a JobFrameworkException.
            m_id = job.Id;
            m_jobType = job.JobType;
            m_fileVersionId = Convert.ToInt64(job.Params[ParamName_FileVersionId]);
            // Only the exact, case-sensitive string "True" gives true; "true" or any other text
            // gives false. Params writes bool.ToString, so values written by this class
            // round-trip.
            m_updateViewOption = (job.Params[ParamName_UpdateViewOption] == true.ToString() ? true : false);
            m_vaultName = job.VaultName;
            m_description = job.Description;
            m_priority = job.Priority;
        }
        #endregion

        #region Properties
        public long FileversionId
        {
            get { return m_fileVersionId;}
        }

        public bool UpdateViewOption
        {
            get { return m_updateViewOption; }
        }
        #endregion

        #region IJob Members

        // return ID for a reserved job
        public long Id
        {
            get { return m_id; }
        }

        public string VaultName
        {
            get { return m_vaultName; }
        }

        public string JobType
        {
            get { return m_jobType; }
        }

        public string Description
        {
            get { return m_description; }
        }

        public int Priority
        {
            get { return m_priority; }
            set { m_priority = value; }
        }

        /// <summary>
        /// Builds a new two-entry dictionary on each read; editing it does not change the job.
        /// </summary>
        public Dictionary<string, string> Params
        {
            get
            {
                Dictionary<string, string> JobParams = new Dictionary<string, string>();
                JobParams.Add(ParamName_FileVersionId, m_fileVersionId.ToString());
                JobParams.Add(ParamName_UpdateViewOption, m_updateViewOption.ToString());
                return JobParams;
            }
        }
        #endregion

        #region Fields
        /// <summary>
        /// -1 for a job built from values, the server's id for a wrapped one.
        /// </summary>
        long m_id;
        string m_vaultName;
        long m_fileVersionId;
        bool m_updateViewOption;
        string m_jobType;
        string m_description;
        int m_priority;
        #endregion
    }
}
