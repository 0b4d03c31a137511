/*
 * Refreshes an edit/create form on demand. OnExecute takes the form from the context's EditForm
 * entry, while OnUpdate looks at the active control instead, enabling the command only when
 * connected and the form is not in new mode.
 */
using System;
using System.Windows.Forms;

using Connectivity.Application.VaultBase;
using Connectivity.Explorer.Framework;

using Autodesk.DataManagement.Client.Framework.Vault.Currency.Connections;

namespace Connectivity.Explorer.Item
{
    /// <summary>
    /// The command for Edit page
    /// </summary>
    public class RefreshEditCommand : ExplorerCommand
    {
        /// <summary>
        /// Construction
        /// </summary>
        public RefreshEditCommand()
        {
        }
           
        /// <summary>
        /// Override to execute
        /// </summary>
        /// <param name="context"></param>
        public override void OnExecute(ExplorerCommandContext context)
        {
            // Checking the key first avoids a KeyNotFoundException from the indexer.
            if (context.DynamicContext.ContainsKey("EditForm"))
            {
                EditCreateForm form = context.DynamicContext["EditForm"] as EditCreateForm;
                form.RefreshView();
            }
        }

        public override void OnUpdate(ExplorerCommandContext context, ref CommandState commandState)
        {
            commandState.Visible = true;
            var ipc = ConnectionManager.Instance.Connection;

            // When disconnected it returns before touching Enabled, which keeps its incoming
            // value.
            if (!ipc.IsConnected)
                return;
            // If the active control is not an edit/create form, Enabled is likewise left as passed
            // in.
            if (context.ActiveControl != null && context.ActiveControl.Control is EditCreateForm)
            {
                EditCreateForm form;
                form = context.ActiveControl.Control as EditCreateForm;
                if(form == null)
                    return;             
                // A form in NEW_MODE gets the command disabled; any other mode enables it.
                if (form.Mode.Equals(ComponentMode.NEW_MODE) )
                {
                    commandState.Enabled = false;
                    return;
                }
                commandState.Enabled = true;
            }
        }
    }
}
