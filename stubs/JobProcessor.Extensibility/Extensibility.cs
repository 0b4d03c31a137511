// Stands in for the job processor's extensibility interface (Autodesk.Connectivity.JobProcessor.Extensibility):
// only the members 007's job descriptors implement, read and throw.
using System;
using System.Collections.Generic;

namespace Autodesk.Connectivity.JobProcessor.Extensibility
{
    /// <summary>A queued job as the job processor hands it to a worker: its id, vault, type and parameters.</summary>
    public interface IJob
    {
        long Id { get; }
        string VaultName { get; }
        string JobType { get; }
        string Description { get; }
        int Priority { get; }
        Dictionary<string, string> Params { get; }
    }

    /// <summary>Raised for a job the worker cannot take: a type it does not handle, parameters it cannot read.</summary>
    public class JobFrameworkException : Exception
    {
        public JobFrameworkException(string message) : base(message) { }
    }
}
