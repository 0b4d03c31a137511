/*
 * Exposes job queue operations as a service. Each operation hands its arguments to one shared core
 * JobService, and where a job comes back it is converted into a web Job. XmlSerializerFormat makes
 * the service use XmlSerializer, so the XmlType and XmlAttribute names on the web objects define
 * the wire format. Every operation declares an inbound SecurityHeader SOAP header. Jobs move
 * through adding, reservation by a named client, release, and reporting success or failure by id.
 */
using System;
using System.ServiceModel;
using Connectivity.Core.Exceptions;
using Connectivity.Server.Common.Extensions;
using Connectivity.Server.Common.Util;
using Connectivity.Web.Services.Objects.v16;
namespace Connectivity.Web.Services.v16
{
[ServiceContract(Namespace = UriUID, Name = "JobService")]
[ServiceBehavior(Namespace = UriUID)]
[XmlSerializerFormat]
[System.ServiceModel.Activation.AspNetCompatibilityRequirements(RequirementsMode = System.ServiceModel.Activation.AspNetCompatibilityRequirementsMode.Allowed)]
public class JobService
{
    /// <summary>
    /// Static, so one core service instance is shared by all requests and all instances of this
    /// class.
    /// </summary>
    protected static Core.Services.JobService m_JobService = new Core.Services.JobService();
    protected const string m_ServiceName = "Job";
    protected const string m_ServiceSignatureChange = "1/20/2011";
    /// <summary>
    /// The service namespace is built from the constants above. Each operation's Action is this
    /// namespace plus the operation name, so changing either constant changes every Action clients
    /// must send.
    /// </summary>
    public const string UriUID = "http://AutodeskDM/Services/" + m_ServiceName + "/" + m_ServiceSignatureChange + "/";

    [OperationContract(Action = UriUID+"GetPollingInterval")]
    [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
    public string GetPollingInterval()
    {
        throw new CoreException(CoreErrCodes.NOT_IMPLEMENTED);
    }

    [OperationContract(Action = UriUID+"ExecuteScheduledEvents")]
    [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
    public void ExecuteScheduledEvents()
    {
        throw new CoreException(CoreErrCodes.NOT_IMPLEMENTED);
    }

    [OperationContract(Action = UriUID+"GetJobQueueEnabled")]
    [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
    public bool GetJobQueueEnabled()
    {
        return m_JobService.GetJobQueueEnabled();
    }

    [OperationContract(Action = UriUID+"SetJobQueueEnabled")]
    [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
    public void SetJobQueueEnabled(bool enabled)
    {
        m_JobService.SetJobQueueEnabled(enabled);
    }

    [OperationContract(Action = UriUID+"GetJobsByDate")]
    [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
    public Job[] GetJobsByDate(int maxCount, DateTime startDate)
    {
        // maxCount and startDate pass through unchanged, and the core jobs are converted as a
        // whole array by Job.FromServiceArray.
        return Job.FromServiceArray( m_JobService.GetJobsByDate(maxCount, startDate) );
    }

    [OperationContract(Action = UriUID+"AddJob")]
    [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
    public Job AddJob( string type, string desc, JobParam [] paramArray, int priority)
    {
        // Parameters are converted to core form before the call, and the created core job is
        // wrapped in a new web Job.
        return new Job( m_JobService.AddJob( type, desc, JobParam.ToServiceArray(paramArray), priority ) );
    }

    [OperationContract(Action = UriUID+"DeleteJobById")]
    [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
    public void DeleteJobById(long id)
    {
        m_JobService.DeleteJobById(id);
    }

    [OperationContract(Action = UriUID+"ReserveNextJob")]
    [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
    public Job ReserveNextJob(string[] jobTypes, string clientName)
    {
        Core.Objects.ClientJob job = m_JobService.ReserveNextJob( jobTypes, clientName );
        // A null from the core service is returned as null, so the Job constructor is only ever
        // given a non-null job.
        if( job == null )
            return null;
        return new Job( job );
    }
        
    [OperationContract(Action = UriUID+"UnReserveJobById")]
    [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
    public Job UnReserveJobById(long id)
    {
        // Same null passthrough as ReserveNextJob.
        Core.Objects.ClientJob job = m_JobService.UnReserveJobById(id);
        if( job == null )
            return null;
        return new Job( job );
    }

    [OperationContract(Action = UriUID+"UnReserveJobsByClientName")]
    [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
    public void UnReserveJobsByClientName(string clientName)
    {
        // Delegates to the core UnreserveJobs, which takes the client name rather than a job id.
        m_JobService.UnreserveJobs( clientName );
    }

    [OperationContract(Action = UriUID+"UpdateJobSuccess")]
    [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
    public void  UpdateJobSuccess(long id)
    {
        m_JobService.UpdateJobSuccess( id );
    }

    [OperationContract(Action = UriUID+"UpdateJobFailure")]
    [SoapHeader("SecurityHeader", typeof(SecurityHeader), Namespace = UriUID, Direction = SoapHeaderDirection.In)]
    public void UpdateJobFailure(long id, string statusMsg)
    {
        // statusMsg goes to the core service along with the job id; the success path takes no
        // message.
        m_JobService.UpdateJobFailure( id, statusMsg );
    }

}
}
