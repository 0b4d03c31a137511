/*
 * Declares a handler signature for view selection that passes the sender and
 * ViewSelectionEventArgs.
 */
namespace Connectivity.Explorer.Item
{
	#region Delegates

	public delegate void ViewSelectionEventHandler(object sender, ViewSelectionEventArgs e);

	#endregion
}
