/*
 * Wraps the Vault job service calls for adding, reserving, listing, resubmitting, deleting and
 * completing jobs, converting between the service's JobParam arrays and ACW.Job objects and this
 * library's JobParamInfo lists and Job wrappers. JobQueueServices keeps one shared JobQueue built
 * on CommonProxyInfo.Instance and discards it when that object reports a vault connection change,
 * so the next Instance read builds a fresh one. Every method takes the Connection to call through
 * as an argument; the stored proxy info is used only by ResubmitJob.
 */
using System;
using System.Collections.Generic;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Connections;
using Autodesk.Connectivity.WebServices;
using ACW = Autodesk.Connectivity.WebServices;

using Connectivity.Proxies.Job;
using Connectivity.Proxies.Utils;

namespace Connectivity.Services.Job
{

    public static class JobQueueServices
    {
        /// <summary>
        /// Null until the first Instance read and again after each connection change.
        /// </summary>
        static JobQueue m_service;

        public static JobQueue Instance
        {
            get
            {
                if (m_service == null)
                {
                    m_service = new JobQueue(CommonProxyInfo.Instance);
                    // Subscribing only when the queue is created keeps a single handler attached;
                    // the handler detaches itself when it runs.
                    CommonProxyInfo.Instance.VaultConnectionChanged += new EventHandler(Proxy_VaultConnectionChanged);
                }
                return m_service;
            }
        }        

        static void Proxy_VaultConnectionChanged(object sender, EventArgs e)
        {
            // Clearing the field makes the next Instance read create a new queue and subscribe
            // again; removing a new delegate for the same static method detaches the one added in
            // Instance, because such delegates compare equal.
            m_service = null;
            CommonProxyInfo.Instance.VaultConnectionChanged -= new EventHandler(Proxy_VaultConnectionChanged);
        }
    }

    public class JobQueue
    {
        #region Constructors

        public JobQueue(CommonProxyInfo proxyInfo) 
        {
            m_proxyInfo = proxyInfo;
        }

        #endregion

        #region Methods

        public Job AddJob(Connection vdfConn, string type, List<JobParamInfo> jobParams, string description, int priority)
        {
            // The array is sized from the list and filled in list order, so the server receives
            // the parameters in the caller's order.
            JobParam[] parameters = new JobParam[jobParams.Count];

            int paramIndex = 0;

            foreach (JobParamInfo jparam in jobParams)
            {
                JobParam param = new JobParam();

                param.Name = jparam.Name;
                param.Val = jparam.Value;
                parameters[paramIndex++] = param;
            }

            ACW.Job serverJob = JobServiceMethods.AddJob(vdfConn, type, description, parameters, priority);
            // The returned Job wraps the server's record, so its Id is the one the server
            // assigned.
            return new Job(vdfConn, serverJob);
        }

        public Job ReserveNextJob(Connection vdfConn, List<string> jobTypes, string clientName)
        {
            string[] types = new string[jobTypes.Count];
            jobTypes.CopyTo(types);

            ACW.Job serverJob = JobServiceMethods.ReserveNextJob(vdfConn, types, clientName);
            return new Job(vdfConn, serverJob);
        }

        public void UnReserveJobsByClientName(Connection vdfConn, string clientName)
        {
            JobServiceMethods.UnReserveJobsByClientName(vdfConn, clientName);
        }

        public void DeleteJob(Connection vdfConn, Job job)
        {
            JobServiceMethods.DeleteJobById(vdfConn, job.Id);
        }

        public void ResubmitJob(Connection vdfConn, Job job)
        {
            m_proxyInfo.BeginCall(this, EventArgs.Empty);

            // Re-queues a copy of the job with its type, description, priority and parameters; the
            // original job is not deleted here and the new job is not returned. JobParams builds a
            // fresh list on each read, but both reads come from the same server record, so the
            // count matches the loop.
            JobParam[] parameters = new JobParam[job.JobParams.Count];

            int i = 0;
            foreach (JobParamInfo jparam in job.JobParams)
            {
                parameters[i] = new JobParam();
                parameters[i].Name = jparam.Name;
                parameters[i].Val = jparam.Value;
                ++i;
            }

            JobServiceMethods.AddJob(vdfConn, job.Type, job.Description, parameters, job.Priority);
        }

        public List<Job> GetJobsByDate(Connection vdfConn, int maxCount, DateTime fromDate, out bool moreJobsAvailable)
        {
            // Asks for one more job than requested to learn whether more exist: with maxCount 20
            // the server is asked for 21, and if 21 come back the last is dropped and
            // moreJobsAvailable is true; 20 or fewer mean false.
            ACW.Job[] serverJobs = JobServiceMethods.GetJobsByDate(vdfConn, maxCount + 1, fromDate);

            if (serverJobs != null)
            {
                // create a list of jobs for return to the caller
                List<Job> jobList = new List<Job>();

                foreach (ACW.Job sjob in serverJobs)
                {
                    // create a Job object from the returned ACW.Job object, and add
                    // it to the list to be returned
                    jobList.Add(new Job(vdfConn, sjob));
                }

                if( jobList.Count == maxCount + 1 )
                {
                    // there are more jobs available than the caller requested
                    jobList.RemoveAt(maxCount);
                    moreJobsAvailable = true;
                }
                else
                {
                    // all of the jobs the caller requested are in the list
                    moreJobsAvailable = false;
                }

                return jobList;      
            }

            // no jobs to return
            moreJobsAvailable = false;
            // A null server result gives null to the caller, not an empty list, with
            // moreJobsAvailable false.
            return null;
        }

        /// <summary>
        /// This and the following methods pass straight to the job service with no conversion.
        /// </summary>
        public void UpdateJobSuccess(Connection vdfConn, long id)
        {
            JobServiceMethods.UpdateJobSuccess(vdfConn, id);
        }

        public void UpdateJobFailure(Connection vdfConn, long id, string statusMsg)
        {
            JobServiceMethods.UpdateJobFailure(vdfConn, id, statusMsg);
        }

        public bool GetJobQueueEnabled(Connection vdfConn)
        {
            return JobServiceMethods.GetJobQueueEnabled(vdfConn);
        }

        public void SetJobQueueEnabled(Connection vdfConn, bool bEnabled)
        {
            JobServiceMethods.SetJobQueueEnabled(vdfConn, bEnabled);
        }

        #endregion

        #region Fields

        CommonProxyInfo m_proxyInfo;

        #endregion
    }
}
