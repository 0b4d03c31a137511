// Stands in for the client proxy of the server's JobService (Connectivity.Proxies.Job): the job
// queue, kept by the in-memory server (Connectivity.Client.JobStore), as 007's JobQueue calls it.
using System;
using System.Linq;
using Autodesk.Connectivity.WebServices;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Connections;
using Connectivity.Client;
using ACW = Autodesk.Connectivity.WebServices;

namespace Connectivity.Proxies.Job
{
    public static class JobServiceMethods
    {
        static JobStore Queue(Connection connection)
        {
            if (connection == null)
                throw new ServerException(300, "Not signed in.");
            return JobStore.OnServer(connection.Server);
        }

        /// <summary>Queues a ready job in the connection's vault and returns it with the id it was given.</summary>
        public static ACW.Job AddJob(Connection connection, string type, string description, JobParam[] parameters, int priority)
        {
            JobStore queue = Queue(connection);
            ACW.Job job = new ACW.Job
            {
                Typ = type, Descr = description, ParamArray = JobStore.Copy(parameters), Priority = priority,
                VaultId = connection.Store.VaultId, CreateUserName = connection.UserName, CreateDate = DateTime.Now,
                StatusCode = JobStatus.Ready
            };
            lock (queue)
            {
                job.Id = queue.NewId();
                queue.Jobs.Add(job);
                return JobStore.Copy(job);
            }
        }

        /// <summary>
        /// Reserves, for that client, the ready job of one of the types (any case) that comes first by
        /// priority (lowest number first), then by age; null when there is none or the queue is disabled.
        /// </summary>
        public static ACW.Job ReserveNextJob(Connection connection, string[] jobTypes, string clientName)
        {
            JobStore queue = Queue(connection);
            lock (queue)
            {
                if (!queue.Enabled)
                    return null;
                ACW.Job job = queue.Jobs
                    .Where(j => j.StatusCode == JobStatus.Ready && jobTypes.Contains(j.Typ, StringComparer.OrdinalIgnoreCase))
                    .OrderBy(j => j.Priority).ThenBy(j => j.Id).FirstOrDefault();
                if (job == null)
                    return null;
                job.StatusCode = JobStatus.Running;
                job.ClientName = clientName;
                job.ReserveDate = DateTime.Now;
                return JobStore.Copy(job);
            }
        }

        /// <summary>Puts every job that client holds reserved back in the queue, ready.</summary>
        public static void UnReserveJobsByClientName(Connection connection, string clientName)
        {
            JobStore queue = Queue(connection);
            lock (queue)
            {
                foreach (ACW.Job job in queue.Jobs.Where(j => j.StatusCode == JobStatus.Running
                    && string.Equals(j.ClientName, clientName, StringComparison.OrdinalIgnoreCase)))
                {
                    job.StatusCode = JobStatus.Ready;
                    job.ClientName = null;
                    job.ReserveDate = default(DateTime);
                }
            }
        }

        public static void DeleteJobById(Connection connection, long id)
        {
            JobStore queue = Queue(connection);
            lock (queue)
                queue.Jobs.Remove(queue.Find(id));
        }

        /// <summary>At most maxJobs jobs created at or after the date, oldest first; null when there is none.</summary>
        public static ACW.Job[] GetJobsByDate(Connection connection, int maxJobs, DateTime since)
        {
            JobStore queue = Queue(connection);
            lock (queue)
            {
                ACW.Job[] jobs = queue.Jobs.Where(j => j.CreateDate >= since).OrderBy(j => j.CreateDate).ThenBy(j => j.Id)
                    .Take(maxJobs).Select(JobStore.Copy).ToArray();
                return jobs.Length == 0 ? null : jobs;
            }
        }

        public static void UpdateJobSuccess(Connection connection, long id)
        {
            JobStore queue = Queue(connection);
            lock (queue)
                queue.Find(id).StatusCode = JobStatus.Success;
        }

        public static void UpdateJobFailure(Connection connection, long id, string statusMsg)
        {
            JobStore queue = Queue(connection);
            lock (queue)
            {
                ACW.Job job = queue.Find(id);
                job.StatusCode = JobStatus.Failure;
                job.StatusMsg = statusMsg;
            }
        }

        /// <summary>Whether the queue hands out jobs; a disabled queue still takes new ones.</summary>
        public static bool GetJobQueueEnabled(Connection connection)
        {
            return Queue(connection).Enabled;
        }

        public static void SetJobQueueEnabled(Connection connection, bool enabled)
        {
            Queue(connection).Enabled = enabled;
        }
    }
}
