/*
 * Toggles the group-by box of the BOM grid on the item edit form's BOM tab when that tab shows its
 * grid rather than its tree. OnExecute and OnUpdate both find the grid's customizer through
 * GetGridCustomizer. OnExecute flips State.GroupByBox and applies the change with UpdateType.All,
 * and OnUpdate reports the flag as the checked state.
 */
using Connectivity.Explorer.Framework;

namespace Connectivity.Explorer.Item
{
	public class GroupByBoxCommand : ExplorerCommand
	{
		public GroupByBoxCommand()
            : base()
		{
		}


        #region Public Overrides

        public override void OnExecute(ExplorerCommandContext context)
        {
            ICustomizer customizer = GetGridCustomizer(context);
            if (customizer != null)
            {
                customizer.State.GroupByBox = !customizer.State.GroupByBox;
                customizer.Apply(UpdateType.All);
            }
        }

        public override void OnUpdate(ExplorerCommandContext context, ref CommandState commandState)
        {
            commandState.Visible = true;
            ICustomizer customizer = GetGridCustomizer(context);
            if (customizer != null)
            {
                // With no customizer, the command stays visible and Enabled and Checked are left
                // as they were passed in.
                commandState.Enabled = customizer.CanApply();
                commandState.Checked = customizer.State.GroupByBox;
            }
        }

        private ICustomizer GetGridCustomizer(ExplorerCommandContext context)
        {
            EditCreateForm.EditCreateFormControlObject controlObject = context.ActiveControl as EditCreateForm.EditCreateFormControlObject;
            if (controlObject == null)
            {
                return null;
            }
            EditCreateForm form = controlObject.Control as EditCreateForm;
            if (form == null)
            {
                return null;
            }
            ItemRevBomControl bomControl = form.TabControl.VisibleControl as ItemRevBomControl;
            // In tree view null is returned, so the command does nothing there.
            if (bomControl != null && !bomControl.IsTreeDisplayed)
            {
                return bomControl.Customizer;
            }
            else
            {
                return null;
            }
        }

        #endregion
	}
}
