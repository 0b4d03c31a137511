using Connectivity.Explorer.Framework;

namespace Connectivity.Explorer.Item
{
    /// <summary>
    /// Only controls menu availability; OnExecute does nothing.
    /// </summary>
    public class SelectBOMCompareRevisionCommand : ExplorerCommand
    {
        #region Constructor
        public SelectBOMCompareRevisionCommand()
            : base()
        {
        }
        #endregion

        #region ExplorerCommand Members
        /// <summary>
        /// Method invoked when the user selects a revision to compare to
        /// </summary>
        /// <param name="context"></param>
        public override void OnExecute(ExplorerCommandContext context)
        {


        }


        /// <summary>
        /// Update the state of the Compare in the menu.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="commandState"></param>
        public override void OnUpdate(ExplorerCommandContext context, ref CommandState commandState)
        {
            commandState.Visible = true;
            // Disabled is the default, so a missing form or a non-BOM tab leaves the command
            // visible but unusable.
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
            // Unlike BOMCompareCommand, this ignores the form mode and whether a revision is
            // loaded. Seeing the BOM tab is enough.
            if (editCreateForm.TabControl.VisibleControl is ItemRevBomControl)
            {
                commandState.Enabled = true;
            }
        }
        #endregion
    }
}
