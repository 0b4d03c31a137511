/*
 * Exposes job-queue operations as a SOAP service that uses XmlSerializer and forwards each call to
 * one static core job service shared by all requests. Incoming web parameters, such as JobParam
 * arrays, are converted to core types before the call, and core jobs that come back are wrapped in
 * web Job objects. Two operations remain in the contract but always throw a not-supported
 * CoreException.
 */
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.Xml.Serialization;

using Connectivity.Core.Exceptions;
using Connectivity.Core.Services;
using Connectivity.Server.Common;
using Connectivity.Server.Common.Extensions;
using Connectivity.Web.Services.Objects.v17;

namespace Connectivity.Web.Services.v17
{
    [ServiceContract(Name = m_ServiceName + "Service", Namespace = UriUID)]
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    [XmlSerializerFormat]
    [ServiceBehavior(Namespace = UriUID)]
    public class JobService
    {
        protected const string m_ServiceName = "Job";
        protected const string m_ServiceSignatureChange = "11/15/2011";
        /// <summary>
        /// The service name and signature-change stamp form the namespace and the prefix of every
        /// SOAP action, so changing either part changes the contract that clients must match.
        /// </summary>
        public const string UriUID = "http://AutodeskDM/Services/" + m_ServiceName + "/" + m_ServiceSignatureChange + "/";

        #region OperationContracts

        /// <summary>
        /// Kept in the contract so the action still resolves, but every call throws CoreException
        /// with E_NOTSUPPORTED.
        /// </summary>
        [OperationContract(Action = UriUID + "GetPollingInterval")]
        public string GetPollingInterval()
        {
            // no longer supported.
            throw new CoreException(CoreErrCodes.E_NOTSUPPORTED);
        }

        [OperationContract(Action = UriUID + "ExecuteScheduledEvents")]
        public void ExecuteScheduledEvents()
        {
            // no longer supported.
            throw new CoreException(CoreErrCodes.E_NOTSUPPORTED);
        }

        /// <summary>
        /// Each secured operation declares an incoming SecurityHeader SOAP header in the service
        /// namespace.
        /// </summary>
        [OperationContract(Action = UriUID + "GetJobQueueEnabled")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        public bool GetJobQueueEnabled()
        {
            return m_JobService.GetJobQueueEnabled();
        }

        [OperationContract(Action = UriUID + "SetJobQueueEnabled")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        public void SetJobQueueEnabled(bool enabled)
        {
            m_JobService.SetJobQueueEnabled(enabled);
        }

        [OperationContract(Action = UriUID + "GetJobsByDate")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        public Job[] GetJobsByDate(int maxCount, System.DateTime startDate)
        {
            // The core result is converted to the web Job array in one step by
            // Job.FromServiceArray.
            return Job.FromServiceArray(m_JobService.GetJobsByDate(maxCount, startDate));
        }

        [OperationContract(Action = UriUID + "AddJob")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        public Job AddJob(string type, string desc, JobParam[] paramArray, int priority)
        { 
            // The parameter array is converted to core form before the call, and the newly created
            // core job comes back wrapped in a web Job.
            return new Job(m_JobService.AddJob(type, desc, JobParam.ToServiceArray(paramArray), priority));
        }

        [OperationContract(Action = UriUID + "DeleteJobById")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        public void DeleteJobById(long id)
        {
            m_JobService.DeleteJobById(id);
        }

        [OperationContract(Action = UriUID + "ReserveNextJob")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        public Job ReserveNextJob(string[] jobTypes, string clientName)
        {
            // The core service can return null, for example when no job matches; null is passed
            // back unchanged instead of being wrapped, so clients get no job.
            var result = m_JobService.ReserveNextJob(jobTypes, clientName);
            if (result == null) return null;
            else return new Job(result);
        }

        [OperationContract(Action = UriUID + "UnReserveJobById")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        public Job UnReserveJobById(long id)
        {
            // Same null handling as ReserveNextJob: only a non-null core result is wrapped.
            var result = m_JobService.UnReserveJobById(id);
            if (result == null) return null;
            else return new Job(result);
        }

        [OperationContract(Action = UriUID + "UnReserveJobsByClientName")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        public void UnReserveJobsByClientName(string clientName)
        {
            // Forwards to the core UnreserveJobs method, whose name differs from the web operation
            // name.
            m_JobService.UnreserveJobs(clientName);
        }

        [OperationContract(Action = UriUID + "UpdateJobSuccess")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        public void UpdateJobSuccess(long id)
        {
            m_JobService.UpdateJobSuccess(id);
        }

        [OperationContract(Action = UriUID + "UpdateJobFailure")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        public void UpdateJobFailure(long id, string statusMsg)
        {
            m_JobService.UpdateJobFailure(id, statusMsg);
        }

        [OperationContract(Action = UriUID + "EnableChangeObservation")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        public void EnableChangeObservation(string type, string desc, bool enabled)
        {
            m_JobService.EnableChangeObservation(type, desc, enabled);
        }

        #endregion

        #region Private fields

        /// <summary>
        /// One core instance is created when the type is first used and is shared by every request,
        /// so any state it keeps applies to all callers.
        /// </summary>
        protected static Core.Services.JobService m_JobService = new Core.Services.JobService();

        #endregion
    }
}
