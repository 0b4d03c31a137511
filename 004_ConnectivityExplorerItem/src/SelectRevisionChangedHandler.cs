/*
 * Declares a handler signature that receives the sender and the new ItemRevision from the item
 * services.
 */
using Connectivity.Services.Item;

namespace Connectivity.Explorer.Item
{
	#region Delegates

	public delegate void SelectedRevChangedHandler(object sender, ItemRevision newItemRev);

	#endregion
}
