/*
 * Declares a handler signature that passes the sender and SelectValueChangedEventArgs.
 */
namespace Connectivity.Explorer.Item
{
	#region Delegates

	public delegate void SelectedEffRevChangedHandler(object sender, SelectValueChangedEventArgs e);

	#endregion
}
