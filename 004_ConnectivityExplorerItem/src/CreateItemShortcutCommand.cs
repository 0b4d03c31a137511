/*
 * Builds an item shortcut from the current single selection and adds it to the explorer's shortcut
 * manager. OnUpdate sets whether the command can run, and OnExecute makes a ShortcutMgr.Shortcut
 * from either a selected ItemMaster or a resolved item revision, then passes it to
 * ExplorerApp.ShortcutMgr.
 */
using System;
using Connectivity.Explorer.Framework;
using ShortcutMgr = Connectivity.Explorer.Framework.ShortcutMgr;
using AWComm = Autodesk.Connectivity.WebServices;
using Autodesk.DataManagement.Client.Framework.Forms;
using Connectivity.Services.Item;
using Connectivity.Services.ChangeOrder;
using Connectivity.Explorer.ChangeOrderObjects;
using Connectivity.Explorer.Document;

namespace Connectivity.Explorer.Item
{
    /// <summary>
    /// The command applies to item revisions, and to custom entity objects only in the preview
    /// view.
    /// </summary>
    [AssociatedObjectType(Type = typeof(Connectivity.Explorer.Document.CustomEntityExplorerObject), AppliesToPreviewViewOnly = true)]
    [AssociatedObjectType(Type = typeof(Connectivity.Explorer.Item.ItemRevisionExplorerObject))]
    public class CreateItemShortcutCommand : ItemRevCommandBase
    {
        #region CreateItemShortcutCommand Members

        public CreateItemShortcutCommand()
        {

        }

        public override void OnUpdate(ExplorerCommandContext context, ref ExplorerCommand.CommandState commandState)
        {
            commandState.Visible = true;
            // The command is always visible, but whether it is enabled depends on the base class's
            // single-item check.
            commandState.Enabled = this.EnableSingleItem(context.CurrentSelectionSet);
        }

        public override void OnExecute(ExplorerCommandContext context)
        {
            try
            {
                ShortcutMgr.Shortcut shortcut = null;
                IExplorerObject sel = context.CurrentSelectionSet.GetSingleSelection();


                // A selected ItemMaster becomes the shortcut target itself, with a null revision.
                if (sel is ItemMaster)
                {
                    shortcut = new ShortcutMgr.Shortcut(sel as IExplorerTreenode, null);
                }
                else
                {
                    // Any other selection is resolved to an item revision, and the shortcut pairs
                    // a new, empty ItemMaster with that revision.
                    ItemRevisionExplorerObject rev = this.GetItemRevFromSingleSel(context, true, false);
                    if (rev != null)
                    {
                        shortcut = new ShortcutMgr.Shortcut(new ItemMaster(), rev);
                    }

                }

                // If neither path produced a shortcut, nothing is added and no message is shown.
                if (shortcut != null)
                {
                    ExplorerApp.ShortcutMgr.AddShortcutNode(shortcut);

                }

            }
            catch (Exception ex)
            {
                Library.ShowError(ex, null);
            }
        }
        #endregion
    }

}
