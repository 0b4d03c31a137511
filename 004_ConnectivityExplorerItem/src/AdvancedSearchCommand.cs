/*
 * Drives a command whose execution does nothing here; its update step shows it and enables it only
 * when item features are on and the active edit/create form is showing a BOM tab outside new mode.
 */
using Connectivity.Application.VaultBase;
using Connectivity.Explorer.Framework;
using Connectivity.Explorer.Document;

namespace Connectivity.Explorer.Item
{
    public class AdvancedSearchCommand : ExplorerCommand
    {
        /// <summary>
        /// Construction
        /// </summary>
        public AdvancedSearchCommand()
        {
        }

        public override void OnExecute(ExplorerCommandContext context)
        {
        }

        public override void OnUpdate(ExplorerCommandContext context, ref CommandState commandState)
        {
            // Starts visible but disabled, so any failed check below leaves it disabled.
            commandState.Visible = true;
            commandState.Enabled = false;
            if (!ItemCOUIEnablementCache.Instance.ItemEnabled)
                return;
            if (context.ActiveControl is EditCreateForm.EditCreateFormControlObject activeControl)
            {
                if (activeControl.Control is EditCreateForm form)
                {
                    // Each pattern match also rejects null, so a missing form or tab leaves the
                    // command disabled.
                    if (form.TabControl.VisibleControl is ItemRevBomControl bomControl)
                        if (bomControl.Mode != ComponentMode.NEW_MODE)
                            commandState.Enabled = true;
                }
            }
        }
    }
}
