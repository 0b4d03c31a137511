// Stands in for the SOAP client proxy classes of the server's JobService (the job queue), as 007's
// Job and JobQueue read and write them.
using System;

namespace Autodesk.Connectivity.WebServices
{
    public enum JobStatus { Ready, Running, Success, Failure }

    public class JobParam
    {
        public string Name, Val;
    }

    /// <summary>A job in the server's queue.</summary>
    public class Job
    {
        public long Id, VaultId;
        public string Typ, Descr, CreateUserName, ClientName, StatusMsg;
        public JobParam[] ParamArray;
        public JobStatus StatusCode;
        public DateTime CreateDate, ReserveDate;
        public int Priority;
    }
}
