/*
 * Declares a command that is always visible but never enabled, and whose execute handler does
 * nothing, so it has no effect.
 */
using System.Windows.Forms;
using Autodesk.DataManagement.Client.Framework.Forms.Currency;
using Connectivity.Explorer.Framework;
using Connectivity.Services.Item;

namespace Connectivity.Explorer.Item
{
    public class DeleteItemMasterCommand : ExplorerCommand
    {
        public DeleteItemMasterCommand() { }

        public override void OnExecute(ExplorerCommandContext context)
        {
        }

        public override void OnUpdate(ExplorerCommandContext context, ref CommandState commandState)
        {
            commandState.Visible = true;
            commandState.Enabled = false;
        }
    }
}
