/*
 * Defines an Explorer command that is always hidden and disabled: its update handler clears both
 * flags, and its execute handler has an empty body.
 */
using Connectivity.Explorer.Framework;
using Connectivity.Explorer.Document;

namespace Connectivity.Explorer.Item
{
    public class AutoPreviewBOMCommand : ExplorerCommand
    {
        public AutoPreviewBOMCommand()
            : base()
        {
        }

        #region ExplorerCommand Methods

        public override void OnExecute(ExplorerCommandContext context)
        {

        }
        public override void OnUpdate(ExplorerCommandContext context,
        ref ExplorerCommand.CommandState commandState)
        {
            commandState.Visible = false;
            commandState.Enabled = false;
        }

        #endregion


    }

}
