/*
 * Lets the user add user-defined property definitions from the General tab of an edit/create form.
 * OnUpdate shows and enables the command only for a form in new mode, or in edit mode when the
 * General tab reports the latest version. OnExecute relies on those checks and uses the form
 * without testing it for null.
 */
using Connectivity.Explorer.Framework;

namespace Connectivity.Explorer.Item
{
    public class ModifyAttachedPropsCommand : ExplorerCommand
    {
        #region "Constructors"

        public ModifyAttachedPropsCommand()
        {
        }

        #endregion

        #region "Overrides"

        public override void OnExecute(ExplorerCommandContext context)
        {
            EditCreateForm frm = context.ActiveControl.Control as EditCreateForm;

            frm.TabControl.GeneralControl.AddNewUserDefinedPropDefs();
        }

        public override void OnUpdate(ExplorerCommandContext context, ref ExplorerCommand.CommandState commandState)
        {
            commandState.Enabled = false;
            // Hidden and disabled unless the active control is a qualifying form.
            commandState.Visible = false;

            if (context.ActiveControl == null)
            {
                return;
            }

            //check to see if edit or create
            EditCreateForm frm = context.ActiveControl.Control as EditCreateForm;
            if (frm != null)
            {
                bool isItemLatestVer = frm.TabControl.GeneralControl.isLatestVersion;
                if (((frm.Mode == ComponentMode.EDIT_MODE && isItemLatestVer != false) || (frm.Mode == ComponentMode.NEW_MODE)))
                {
                    commandState.Enabled = true;
                    commandState.Visible = true;
                }                
            }           
        }
        #endregion

    }
}
