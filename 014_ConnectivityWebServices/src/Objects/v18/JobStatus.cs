using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects.v18
{
	/// <summary>
	/// Potential statuses for a Job
	/// </summary>
	public enum JobStatus
	{
		/// <summary>
		/// The job is inactive and is not in any stage of execution.
		/// </summary>
        [XmlEnum("Ready")]
		Ready,
		/// <summary>
		/// The job is actively being processed but has not yet completed properly.
		/// </summary>
        [XmlEnum("Running")]
		Running,
		/// <summary>
		/// The job has completed without unhandled exceptions, although there may be individual exceptions written to the job execution.
		/// </summary>
        [XmlEnum("Success")]
		Success,
		/// <summary>
		/// The job has completed with unhandled exceptions, indicating an erroneous condition.
		/// </summary>
        [XmlEnum("Failure")]
		Failure,
	}
}
