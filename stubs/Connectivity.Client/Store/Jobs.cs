// Part of the client stand-in: the server's job queue, in memory. One queue per server, shared by the
// vaults on it (a job names its vault by id); ids are assigned in order. Callers get copies, as a
// SOAP reply would give them, so a job they hold keeps the values it had when it was fetched.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Autodesk.Connectivity.WebServices;

namespace Connectivity.Client
{
    public partial class VaultStore
    {
        static long s_nextVaultId;
        readonly long m_vaultId = Interlocked.Increment(ref s_nextVaultId);

        /// <summary>The vault's id on its server (ids assigned in the order vaults are opened).</summary>
        public long VaultId { get { return m_vaultId; } }

        /// <summary>The vaults opened on that server, in id order (the keys of s_vaults are "server/vault").</summary>
        public static VaultStore[] OnServer(string server)
        {
            string prefix = (server ?? "") + "/";
            lock (s_vaults)
                return s_vaults.Where(p => p.Key.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
                    .Select(p => p.Value).OrderBy(v => v.VaultId).ToArray();
        }
    }

    public class JobStore
    {
        /// <summary>Error code of a call naming a job the queue does not hold.</summary>
        public const int JobNotFound = 1400;

        static readonly Dictionary<string, JobStore> s_servers = new Dictionary<string, JobStore>(StringComparer.OrdinalIgnoreCase);

        long m_nextId = 1;

        public readonly List<Job> Jobs = new List<Job>();
        public bool Enabled = true;

        /// <summary>The job queue of that server; created (empty, enabled) on first use.</summary>
        public static JobStore OnServer(string server)
        {
            lock (s_servers)
            {
                JobStore store;
                if (!s_servers.TryGetValue(server ?? "", out store))
                    s_servers[server ?? ""] = store = new JobStore();
                return store;
            }
        }

        public long NewId()
        {
            return m_nextId++;
        }

        public Job Find(long id)
        {
            Job job = Jobs.FirstOrDefault(j => j.Id == id);
            if (job == null)
                throw new ServerException(JobNotFound, "The job queue holds no job " + id + ".");
            return job;
        }

        public static Job Copy(Job job)
        {
            if (job == null)
                return null;
            return new Job
            {
                Id = job.Id, VaultId = job.VaultId, Typ = job.Typ, Descr = job.Descr, CreateUserName = job.CreateUserName,
                ClientName = job.ClientName, StatusMsg = job.StatusMsg, ParamArray = Copy(job.ParamArray),
                StatusCode = job.StatusCode, CreateDate = job.CreateDate, ReserveDate = job.ReserveDate, Priority = job.Priority
            };
        }

        public static JobParam[] Copy(JobParam[] parameters)
        {
            if (parameters == null)
                return new JobParam[0];
            return parameters.Select(p => new JobParam { Name = p.Name, Val = p.Val }).ToArray();
        }
    }
}
