/*
 * Declares a handler signature for tab selection that passes the sender and TabSelectionEventArgs.
 */
using System.Windows.Forms;

namespace Connectivity.Explorer.Item
{
	#region Delegates

	public delegate void TabSelectionEventHandler(object sender, TabSelectionEventArgs e);

	#endregion
}
