namespace Connectivity.Web.Services.Objects.v18
{
	/// <summary>
	/// Tri-state logic to specify if something is allowed, acts as an override.
	/// </summary>
	/// <remarks>
	/// Tri-state logic to specify if something is allowed, acts as an override.
	/// </remarks>
	public enum AllowNoBehavior
	{
		/// <summary>
		/// Not allowed
		/// </summary>
		No = 0,
		/// <summary>
		/// Allowed
		/// </summary>
		Yes = 1,
		/// <summary>
		/// Use this Behavior, server will decide whether feature is enabled or not.
		/// </summary>
		UseCurrentSetting = 2
	}
}
