using System;
using Connectivity.Common;
using Connectivity.Explorer.Framework;
using Autodesk.DataManagement.Client.Framework.Forms;
using Connectivity.Services.Item;

namespace Connectivity.Explorer.Item
{
    public class BOMRemoveRowCommand : ItemRevCommandBase
    {
        public BOMRemoveRowCommand()
            : base()
        {
        }

        #region ExplorerCommand Methods

        /// <summary>
        /// Remove a row from the BOM
        /// </summary>
        /// <param name="context"></param>
        public override void OnExecute(ExplorerCommandContext context)
        {
            try
            {
                EditCreateForm bomForm = GetForm(context);
                if (bomForm == null)
                {
                    return;
                }
                // Repeats the OnUpdate check because the edit state may change between update and
                // execute.
                if (!EnableBomEdit(context, false, true))  // Check for Edit in Progress.
                    return;
                // Get the tab control with the BOM tab
                IBomEditor editor = bomForm.TabControl.BomControl.BomEditor;
                // This is the selected items context
                BomSelectionContext itemBomContext = bomForm.TabControl.BomControl.Context;
                if (editor == null || itemBomContext == null)
                {
                    return;
                }
                // item to remove
                ItemRevision selItem = itemBomContext.SelectionParent;
                // Root 
                ItemRevision root = itemBomContext.Root;
                if (selItem == null || root == null)
                {
                    return;
                }

                // Only Root can be deleted that is what the command will do
                if (selItem.Id == root.Id)
                {
                    // Deletes through the editor using the whole selection context, not just the
                    // row.
                    editor.DeleteItem(itemBomContext);
                }
            }
            catch (Exception ex)
            {
                Autodesk.DataManagement.Client.Framework.Forms.Library.ShowError(ex, null);
            }
        }

        /// <summary>
        /// Command control
        /// </summary>
        /// <param name="context"></param>
        /// <param name="commandState"></param>
        public override void OnUpdate(ExplorerCommandContext context, ref ExplorerCommand.CommandState commandState)
        {
            commandState.Visible = true;
            // Visible always; enabled by the same check OnExecute repeats.
            commandState.Enabled = EnableBomEdit(context, false, true);
        }
        #endregion

    }

}
