/*
 * Presents a job record returned by the Vault job service through read-only properties, keeping
 * the server object and the connection it came from. Most properties read the stored record
 * directly. JobParams copies its parameters into JobParamInfo objects, and VaultName turns the
 * record's vault id into a name by asking the server for all knowledge vaults over the stored
 * connection, caching the result per instance.
 */
using System;
using System.Collections.Generic;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Connections;
using Autodesk.Connectivity.WebServices;
using Connectivity.Proxies.KnowledgeVault;
using ACW = Autodesk.Connectivity.WebServices;

namespace Connectivity.Services.Job
{
    public class Job
    {
        #region Constructors

        public Job(Connection vdfConn, ACW.Job queuedJob) 
        {
            m_serverState = queuedJob;
            m_vdfConn = vdfConn;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Each member takes its value from the matching ACW.JobStatus member, which lets
        /// StatusCode cast the server's status code straight to this enum.
        /// </summary>
        public enum JobStatus 
        {
            Ready = (int)ACW.JobStatus.Ready, 
            Running = (int)ACW.JobStatus.Running, 
            Success = (int)ACW.JobStatus.Success, 
            Failure = (int)ACW.JobStatus.Failure 
        }

        /// <summary>
        /// Builds a new list on each read, in ParamArray order; editing it does not change the
        /// server record.
        /// </summary>
        public List<JobParamInfo> JobParams
        {
            get
            {
                List<JobParamInfo> jobParams = new List<JobParamInfo>();

                foreach (JobParam jparam in m_serverState.ParamArray)
                {
                    jobParams.Add(new JobParamInfo(jparam.Name, jparam.Val));
                }
                return jobParams;
            }
        }

        public long VaultId
        {
            get { return m_serverState.VaultId; }
        }

        public string VaultName
        {
            get
            {
                try
                {
                    // The map is fetched on first use and fetched again whenever the vault id is
                    // not in it, so a vault added after the last fetch is still found; when the id
                    // is known, no server call is made.
                    if (mVaultIdToNameMap == null || !mVaultIdToNameMap.ContainsKey(VaultId))
                    {
                        mVaultIdToNameMap = GenerateVaultIdToNameMap();
                    }

                    return mVaultIdToNameMap[VaultId];
                }
                catch
                {
                    // Any failure, including a server call error or a vault id still absent after
                    // the refetch, gives an empty name instead of an exception.
                    return String.Empty;
                }
            }
        }

        Dictionary<long, string> mVaultIdToNameMap;

        private Dictionary<long, string> GenerateVaultIdToNameMap()
        {
            Dictionary<long, string> vaultIdToNameMap = new Dictionary<long, string>();
            KnowledgeVault[] vaults = KnowledgeVaultServiceMethods.GetAllKnowledgeVaults(m_vdfConn);

            foreach (KnowledgeVault vault in vaults)
            {
                // Dictionary.Add throws on a repeated vault id; VaultName catches that and returns
                // an empty string.
                vaultIdToNameMap.Add(vault.Id, vault.Name);
            }

            return vaultIdToNameMap;
        }

        public long Id
        {
            get { return m_serverState.Id; }
        }

        public string Type
        {
            get { return m_serverState.Typ; }
        }

        public string Description
        {
            get { return m_serverState.Descr; }
        }

        public JobStatus StatusCode
        {
            // A server status code outside the four enum members still casts, giving an unnamed
            // enum value.
            get { return (JobStatus)m_serverState.StatusCode; }
        }

        public string CreatedBy
        {
            get { return m_serverState.CreateUserName; }
        }

        public DateTime ReserveDate
        {
            get { return m_serverState.ReserveDate; }
        }

        public DateTime CreateDate
        {
            get { return m_serverState.CreateDate; }
        }

        public string ClientName
        {
            get { return m_serverState.ClientName; }
        }

        public string StatusMessage
        {
            get { return m_serverState.StatusMsg; }
        }

        public int Priority
        {
            get { return m_serverState.Priority; }
        }

        #endregion

        #region Fields

        Connection m_vdfConn;
        ACW.Job m_serverState;

        #endregion
    }
}
