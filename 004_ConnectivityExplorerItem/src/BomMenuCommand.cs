/*
 * Sets menu state from helpers inherited from ItemRevCommandBase; execution does nothing.
 */
using System.Windows.Forms;

using Connectivity.Explorer.Framework;

namespace Connectivity.Explorer.Item
{
    public class BomMenuCommand : ItemRevCommandBase
    {
        /// <summary>
        /// Construction
        /// </summary>
        public BomMenuCommand()
        {
        }

        public override void OnExecute(ExplorerCommandContext context)
        {
        }

        public override void OnUpdate(ExplorerCommandContext context, ref ExplorerCommand.CommandState commandState)
        {
            commandState.Visible = false;
            commandState.Enabled = false;
            // Enabled comes from EnableBomEdit with both flags false, replacing the false set just
            // above.
            commandState.Enabled = EnableBomEdit(context, false, false);
            EditCreateForm form = GetForm(context);
            // Visibility is decided separately, from the form that GetForm returns.
            commandState.Visible =  DisplayEditBomMenu(form);
        }
    }
}
