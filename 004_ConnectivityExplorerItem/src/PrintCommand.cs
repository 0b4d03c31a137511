/*
 * Defines a command that is always shown and does nothing when run.
 */
using System.Windows.Forms;

using Autodesk.DataManagement.Client.Framework.Vault.Currency.Connections;

using Connectivity.Application.VaultBase;
using Connectivity.Explorer.Framework;

namespace Connectivity.Explorer.Item
{
    public class PrintCommand : ExplorerCommand
    {
        public PrintCommand()
        {
        }

        public override void OnExecute(ExplorerCommandContext context)
        {
        }

        public override void OnUpdate(ExplorerCommandContext context, ref CommandState commandState)
        {
            // Enabled is not touched, so it keeps whatever value the caller passed in.
            commandState.Visible = true;
        }
    }
}
