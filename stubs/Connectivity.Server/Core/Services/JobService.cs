// Stand-in for the server core's Connectivity.Core.Services.JobService: the job queue of a knowledge
// vault (table ClientJob). Clients add jobs; job processors reserve the next ready job of the types they
// handle (lowest priority number first, then the oldest), and report success or failure. The queue can be
// disabled (server settings): then no job is added. Change observation: job types that are queued
// whenever data changes (table ChangeObservation); the stand-in keeps the setting.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Connectivity.Core.Exceptions;
using Connectivity.Core.Objects;
using Connectivity.Core.Security;
using Connectivity.Server.Common.Currency;
using Connectivity.Server.Storage;

namespace Connectivity.Core.Services
{
    /// <summary>A job type queued whenever data changes, and whether that is on.</summary>
    public partial class ChangeObservation
    {
        public long Id { get; set; }
        public string Type { get; set; }
        public string Description { get; set; }
        public bool Enabled { get; set; }
    }

    public partial class JobService
    {
        static Table<ClientJob> Jobs { get { return Store.Table<ClientJob>(); } }

        static long VaultId
        {
            get
            {
                SystemPrincipal p = SystemPrincipal.CurrentPrincipal;
                return p != null && p.KnowledgeVault != null ? p.KnowledgeVault.Id : 0;
            }
        }

        static ClientJob Find(long id)
        {
            ClientJob job = Jobs.Find(id);
            if (job == null || job.VaultId != VaultId)
                throw new EncodableException(AdminErrCodes.JobNotFound, id.ToString());
            return job;
        }

        public bool GetJobQueueEnabled()
        {
            return ServerSettings.Get().JobQueueEnabled;
        }

        public void SetJobQueueEnabled(bool enabled)
        {
            ServerSettings.Update(s => s.JobQueueEnabled = enabled);
        }

        public ClientJob AddJob(string type, string description, NameValuePair[] parameters, int priority)
        {
            if (!GetJobQueueEnabled())
                throw new EncodableException(AdminErrCodes.JobQueueDisabled, type ?? "");
            if (string.IsNullOrWhiteSpace(type))
                throw new EncodableException(AdminErrCodes.InvalidName, type ?? "");
            Token token = SystemPrincipal.CurrentPrincipal?.Token;
            return Jobs.Add(id => new ClientJob
            {
                Id = id, Type = type, Description = description, VaultId = VaultId, UserId = token?.UserId ?? 0, UserName = token?.UserName,
                CreateDate = DateTime.UtcNow, Params = parameters ?? new NameValuePair[0], Status = JobStatus.Ready, Priority = priority,
                IsOnSite = true, ReserveDate = DateTime.MinValue
            });
        }

        /// <summary>Up to maxCount jobs of the vault made since startDate, oldest first.</summary>
        public ArrayList GetJobsByDate(int maxCount, DateTime startDate)
        {
            DateTime since = startDate.Kind == DateTimeKind.Local ? startDate.ToUniversalTime() : startDate;
            return new ArrayList(Jobs.Where(j => j.VaultId == VaultId && j.CreateDate >= since).OrderBy(j => j.CreateDate).ThenBy(j => j.Id)
                .Take(Math.Max(maxCount, 0)).ToList());
        }

        public void DeleteJobById(long id)
        {
            Find(id);
            Jobs.Remove(id);
        }

        /// <summary>The next ready job of these types, now running for this client; null when there is none.</summary>
        public ClientJob ReserveNextJob(string[] jobTypes, string clientName)
        {
            HashSet<string> types = new HashSet<string>(jobTypes ?? new string[0], StringComparer.OrdinalIgnoreCase);
            lock (typeof(JobService))
            {
                ClientJob next = Jobs.Where(j => j.VaultId == VaultId && j.Status == JobStatus.Ready && types.Contains(j.Type))
                    .OrderBy(j => j.Priority).ThenBy(j => j.CreateDate).ThenBy(j => j.Id).FirstOrDefault();
                if (next == null)
                    return null;
                Jobs.Update(next.Id, j => { j.Status = JobStatus.Running; j.ClientName = clientName; j.ReserveDate = DateTime.UtcNow; });
                return Jobs.Find(next.Id);
            }
        }

        /// <summary>Puts a reserved job back in the queue.</summary>
        public ClientJob UnReserveJobById(long id)
        {
            Find(id);
            Jobs.Update(id, j => { if (j.Status == JobStatus.Running) { j.Status = JobStatus.Ready; j.ClientName = null; } });
            return Jobs.Find(id);
        }

        public void UnreserveJobs(string clientName)
        {
            foreach (ClientJob job in Jobs.Where(j => j.VaultId == VaultId && j.Status == JobStatus.Running && j.ClientName == clientName))
                Jobs.Update(job.Id, j => { j.Status = JobStatus.Ready; j.ClientName = null; });
        }

        public void UpdateJobSuccess(long id)
        {
            if (Find(id).Status != JobStatus.Running)
                throw new EncodableException(CoreErrCodes.INVALID_INPUT_PARAMS, id.ToString());
            Jobs.Update(id, j => { j.Status = JobStatus.Success; j.StatusMsg = null; });
        }

        public void UpdateJobFailure(long id, string statusMsg)
        {
            if (Find(id).Status != JobStatus.Running)
                throw new EncodableException(CoreErrCodes.INVALID_INPUT_PARAMS, id.ToString());
            Jobs.Update(id, j => { j.Status = JobStatus.Failure; j.StatusMsg = statusMsg; });
        }

        public void EnableChangeObservation(string type, string description, bool enabled)
        {
            if (string.IsNullOrWhiteSpace(type))
                throw new EncodableException(AdminErrCodes.InvalidName, type ?? "");
            Table<ChangeObservation> table = Store.Table<ChangeObservation>();
            ChangeObservation row = table.Where(o => string.Equals(o.Type, type, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
            if (row == null)
                table.Add(id => new ChangeObservation { Id = id, Type = type, Description = description, Enabled = enabled });
            else
                table.Update(row.Id, o => { o.Description = description; o.Enabled = enabled; });
        }
    }
}
