namespace Connectivity.Web.Services.Objects.v18
{
	/// <summary>
	/// Describes how a behavior is assigned to and inherited by a category
	/// </summary>
	public enum BehaviorAssignmentType
	{
		/// <summary>
		/// Behavior may be specified by a category, if so, all inheriting entity categories must specify same behavior, or contain an override
		/// </summary>
		Assignable	= 0,
		/// <summary>
		/// Behavior is default to all categories even if not specified
		/// </summary>
		Default		= 1,
		/// <summary>
		/// Behavior is disabled on all categories regardless of what is inherited or overwritten.
		/// </summary>
		Disabled	= 2,
	}
}
