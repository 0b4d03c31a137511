/*
 * Runs SaveAndClose on the edit form passed under the "EditForm" key of the dynamic context. While
 * the edit form is active, it is enabled unless the form is in read-only mode. While
 * ItemAssocFilesControl is active, it reuses the last state computed for an edit form.
 */
using Connectivity.Explorer.Framework;
using Connectivity.Explorer.Item;

namespace Connectivity.Explorer.Item
{
    public class SaveAndCloseCommand : ExplorerCommand
    {
        /// <summary>
        /// Static, so it is shared by every instance and holds the state last computed against an
        /// edit form. It starts false, so the command stays disabled from the associated-files menu
        /// until an edit form has been evaluated.
        /// </summary>
        static bool isEnabled = false;

        public SaveAndCloseCommand()
        {
        }

        public override void OnExecute(ExplorerCommandContext context)
        {
            // Without an "EditForm" entry in the dynamic context the command does nothing.
            if (context.DynamicContext.ContainsKey("EditForm"))
            {
                EditCreateForm saveEditForm = context.DynamicContext["EditForm"] as EditCreateForm;
                saveEditForm.SaveAndClose();
            }
        }

        public override void OnUpdate(ExplorerCommandContext context, ref CommandState commandState)
        {                       
            commandState.Visible = true;

            // ItemAssocFilesControl is not an edit-form control object, so the cached state is
            // used while its menu is open.
            if (context.ActiveControl is ItemAssocFilesControl)
            {
                commandState.Enabled = isEnabled;
                return;
            }

            commandState.Enabled = false;

            EditCreateForm.EditCreateFormControlObject ctrl = context.ActiveControl as EditCreateForm.EditCreateFormControlObject;
            if (null == ctrl)
            {
                return;
            }

            EditCreateForm editForm = ctrl.Control as EditCreateForm;
            if (null == editForm)
            {
                return;
            }            

            if (editForm.Mode != ComponentMode.OPEN_READONLY_MODE)
            { 
                commandState.Enabled = true;
            }
            // Only reached when an edit form was found; the early returns above leave the cached
            // value unchanged.
            isEnabled = commandState.Enabled;
        }
    }
}
