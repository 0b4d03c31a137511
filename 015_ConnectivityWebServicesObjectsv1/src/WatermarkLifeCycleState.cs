using System;
using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects.v16
{
	/// <summary>
	/// Enumeartion for Watermark LifeCycle States.
	/// </summary>
    [XmlType("WmarkLfCycState")]
    public enum WatermarkLifeCycleState
    {
		/// <summary>
		/// None.
		/// </summary>
		None = 0,
		/// <summary>
		/// Work In Progress.
		/// </summary>
		WorkInProgress = 4,
		/// <summary>
		/// In Review.
		/// </summary>
		In_Review = 5,
		/// <summary>
		/// Released Effective.
		/// </summary>
		Released_Effective = 7,
		/// <summary>
		/// Released Superceded.
		/// </summary>
		Released_Superceded = 3,
		/// <summary>
		/// Released Expired.
		/// </summary>
		Released_Expired = 2,
		/// <summary>
		/// Released Pending.
		/// </summary>
		Released_Pending = 6,
		/// <summary>
		/// Obsolete.
		/// </summary>
		Obsolete = 1
    }
}
