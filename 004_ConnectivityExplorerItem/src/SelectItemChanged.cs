/*
 * Declares a handler signature that passes the sender and the selected GeneralSliderItem.
 */
namespace Connectivity.Explorer.Item
{
	#region delegates

	public delegate void SelectItemChangeHandler(object sender, GeneralSliderItem selectItem);

	#endregion
}
