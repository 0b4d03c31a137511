using Connectivity.Explorer.Framework;
using Connectivity.Services.Item;

namespace Connectivity.Explorer.Item
{
    /// <summary>
    /// Only OnUpdate does work here; OnExecute is empty.
    /// </summary>
    public class ViewSelectorCommand : ExplorerCommand
    {
        #region Constructor
        public ViewSelectorCommand() : base()
        {

        }
        #endregion
        #region ExplorerCommand Members
        /// <summary>
        /// Method handling the user selection from the viewselector
        /// </summary>
        /// <param name="context"></param>
        public override void OnExecute(ExplorerCommandContext context)
        {
        }


        /// <summary>
        /// Update the state of the ViewSelector. Enabled only for Bom Page.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="commandState"></param>
        public override void OnUpdate(ExplorerCommandContext context, ref CommandState commandState)
        {
            commandState.Visible = true;
            // Disabled is the default, so each early return below leaves the command visible but
            // unusable.
            commandState.Enabled = false;
            EditCreateForm.EditCreateFormControlObject formControlObject = context.ActiveControl as EditCreateForm.EditCreateFormControlObject;
            if (formControlObject == null)
            {
                return;
            }
            EditCreateForm editCreateForm = formControlObject.Control as EditCreateForm;
            
            if (editCreateForm == null)
            {
                return;
            }
            // Enabled only when the BOM tab is the visible page; any other tab, or another active
            // control, disables it.
            if (editCreateForm.TabControl.VisibleControl is ItemRevBomControl)
            {
                commandState.Enabled = true;
            }
        }
        #endregion
    }
}
