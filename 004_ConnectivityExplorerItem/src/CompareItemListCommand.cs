/*
 * Defines a command whose execute step does nothing. OnUpdate keeps it visible and enables it only
 * when the active control is an edit/create form showing its BOM tab for an existing revision.
 */
using Connectivity.Explorer.Framework;

namespace Connectivity.Explorer.Item
{
    public class CompareItemListCommand : ExplorerCommand
    {
        #region "Constructors"

        public CompareItemListCommand()
        {
        }

        #endregion

        #region "overrides"

        public override void OnExecute(ExplorerCommandContext context)
        {
        }

        public override void OnUpdate(ExplorerCommandContext context, ref ExplorerCommand.CommandState commandState)
        {
            // Starts visible but disabled, so each failed check below returns with the command
            // greyed out.
            commandState.Visible = true;
            commandState.Enabled = false;


            EditCreateForm.EditCreateFormControlObject frmCtrl = context.ActiveControl as EditCreateForm.EditCreateFormControlObject;
            if (frmCtrl == null)
                return;
            EditCreateForm frm = frmCtrl.Control as EditCreateForm;
            if (frm == null)
                return;

            ItemRevBomControl bomCtrl = frm.TabControl.VisibleControl as ItemRevBomControl;
            if (bomCtrl == null)
                return;
            // A revision being created in new mode has nothing to compare yet, so only other modes
            // with a loaded revision enable the command.
            if (bomCtrl.Mode != ComponentMode.NEW_MODE)
            {
                if (bomCtrl.ItemRevision != null)
                {
                    commandState.Enabled = true;
                }
            }
        }

        #endregion
    }
}
