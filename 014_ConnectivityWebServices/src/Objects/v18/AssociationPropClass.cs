namespace Connectivity.Web.Services.Objects.v18
{
	/// <summary>
	/// The class of the standard association properties available in Connectivity.
	/// </summary>
	public enum AssociationPropClass
	{
		/// <summary>
		/// Numbering starts at 0 and ItemBOMLink follows as 1, matching the values in RelClass.
		/// </summary>
		ChangeOrderItem = 0,
		ItemBOMLink,
	}
}
