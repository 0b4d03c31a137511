/*
 * Takes the user from a selected file, file version or item to the latest revision of the
 * associated item in the item view. For a file, the item revisions linked to its version are
 * fetched. If there are none, an error is shown. If there is one, it is used directly. If there
 * are several, they are offered in ItemFileLinksForm so the user can pick one. A revision that is
 * not the latest is replaced by the tip revision of the same master, and a shortcut then navigates
 * to it under the item master location. OnUpdate hides the command when items are turned off and
 * otherwise enables it only for exactly one object of a handled type.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Connectivity.Explorer.Framework;
using ShortcutMgr = Connectivity.Explorer.Framework.ShortcutMgr;
using Autodesk.DataManagement.Client.Framework.Forms;

using Connectivity.Application.VaultBase;
using Connectivity.Services.Document;
using Connectivity.Services.Item;
using Connectivity.Explorer.Document;

namespace Connectivity.Explorer.Item
{
    [AssociatedObjectType(Type = typeof(Connectivity.Explorer.Document.FileExplorerObject))]
    [AssociatedObjectType(Type = typeof(Connectivity.Explorer.Document.CustomEntityExplorerObject), AppliesToPreviewViewOnly = true)]
    [AssociatedObjectType(Type = typeof(FileVersionExplorerObject))]
    public class GoToAssociatedItemCommand : ExplorerCommand
    {
        public GoToAssociatedItemCommand()
            : base()
        {
        }

        public override void OnUpdate(ExplorerCommandContext context, ref CommandState commandState)
        {
            // The cached item enablement controls visibility: when items are off, the command is
            // hidden rather than shown disabled.
            if (!ItemCOUIEnablementCache.Instance.ItemEnabled)
            {
                commandState.Visible = false;
                return;
            }

            commandState.Visible = true;
            // Starting disabled means every early return leaves the command greyed out. This
            // includes unhandled types and an ItemUIObject without a revision.
            commandState.Enabled = false;

            ExplorerSelectionSet currentSelectionSet = context.CurrentSelectionSet;

            if (currentSelectionSet == null)
            {
                return;
            }

            // Selecting no objects or several objects disables the command.
            if (currentSelectionSet.Objects.Count != 1)
            {
                commandState.Enabled = false;
                return;
            }

            object o = currentSelectionSet.Objects[0];

            // Types are compared exactly with GetType, so a subclass of these explorer objects
            // falls through and leaves the command disabled.
            if (o.GetType() == typeof(FileExplorerObject) || o.GetType() == typeof(FileVersionExplorerObject))
            {
                File file = null;
                if (currentSelectionSet.Objects[0] is FileExplorerObject)
                {
                    file = (currentSelectionSet.Objects[0] as FileExplorerObject).File;
                }
                else if (currentSelectionSet.Objects[0] is FileVersionExplorerObject)
                {
                    FileVersionExplorerObject fileVersionExplorerObject = currentSelectionSet.Objects[0] as FileVersionExplorerObject;
                    file = fileVersionExplorerObject.FileVersion.File;
                }
                file.Name.ToLower();

                commandState.Enabled = true;
                return;
            }
            else if (o.GetType() == typeof(ItemRevisionExplorerObject))
            {
                ItemRevisionExplorerObject testExplorerObject = currentSelectionSet.Objects[0] as ItemRevisionExplorerObject;
                if (testExplorerObject != null)
                {
                    commandState.Enabled = true;
                    return;
                }
            }
            else if (o.GetType() == typeof(ItemUIObject))
            {
                ItemUIObject itemUIObject = currentSelectionSet.Objects[0] as ItemUIObject;
                // An ItemUIObject counts only when it carries a revision to navigate to.
                if (itemUIObject != null && itemUIObject.ItemRevision != null)
                {
                    commandState.Enabled = true;
                }
            }
        }

        public override void OnExecute(ExplorerCommandContext context)
        {
            try
            {
                ExplorerSelectionSet currentSelectionSet = context.CurrentSelectionSet;

                if (currentSelectionSet == null)
                {
                    return;
                }


                ItemRevisionExplorerObject itemRevisionExplorerObject = null;
                // Uses the first selected object, since OnUpdate enables the command only when
                // exactly one object is selected.
                object o = currentSelectionSet.Objects[0];
                if (o.GetType() == typeof(ItemRevisionExplorerObject))
                {
                    itemRevisionExplorerObject = currentSelectionSet.Objects[0] as ItemRevisionExplorerObject;
                }
                else if (o.GetType() == typeof(ItemUIObject))
                {
                    ItemUIObject itemUIObject = currentSelectionSet.Objects[0] as ItemUIObject;
                    if (itemUIObject != null)
                    {
                        itemRevisionExplorerObject = itemUIObject.ItemRevision;
                    }
                }
                else if (o.GetType() == typeof(FileExplorerObject) || o.GetType() == typeof(FileVersionExplorerObject))
                {
                    File file = null;

                    // A file version object gives the file through its version. Any other object
                    // on this branch is taken as a FileExplorerObject.
                    FileVersionExplorerObject fileVersionExplorerObject = currentSelectionSet.Objects[0] as FileVersionExplorerObject;
                    if (fileVersionExplorerObject != null)
                    {
                        file = fileVersionExplorerObject.FileVersion.File;
                    }
                    else
                    {
                        file = (currentSelectionSet.Objects[0] as FileExplorerObject).File;
                    }

                    // Linked item revisions are looked up by the version id of the file's
                    // FileVersion property.
                    List<ItemRevision> itemRevisions = ItemServices.Instance.GetItemRevisionsByFileId(ConnectionManager.Instance.Connection, file.FileVersion.VersionId);

                    // For example, zero revisions shows the no-associated-items error and stops,
                    // one revision is used as is, and three revisions open ItemFileLinksForm so
                    // the user can choose.
                    if (itemRevisions == null || itemRevisions.Count == 0)
                    {
                        string caption = Resource.IDS_ERROR;
                        string message = Resource.IDS_NO_ASSOC_ITEMS;
                        MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    else if (itemRevisions.Count == 1)
                    {
                        itemRevisionExplorerObject = new ItemRevisionExplorerObject(itemRevisions[0]);
                    }
                    else
                    {
                        ItemFileLinksForm ItemFileLinksForm = new ItemFileLinksForm(file, itemRevisions);

                        // Closing the picker without OK leaves itemRevisionExplorerObject null, so
                        // the navigation block below is skipped.
                        if (ItemFileLinksForm.ShowDialog() == DialogResult.OK)
                        {
                            itemRevisionExplorerObject = new ItemRevisionExplorerObject(ItemFileLinksForm.SelectedItem);
                        }
                    }
                }
                if (itemRevisionExplorerObject != null)
                {
                    ItemDataMgr mItemDataMgr = GetItemDataMgr();

                    if (mItemDataMgr == null)
                    {
                        // A missing data manager raises an exception, which the catch reports.
                        throw new Exception();
                    }

                    // An older revision is replaced by the tip revision fetched for its MasterID,
                    // so navigation lands on the latest revision.
                    if (!mItemDataMgr.IsLatestVersion(itemRevisionExplorerObject.ItemRevision, true))
                    {
                        itemRevisionExplorerObject = new ItemRevisionExplorerObject(ItemServices.Instance.GetTipItemRevision(ConnectionManager.Instance.Connection, itemRevisionExplorerObject.ItemRevision.MasterID));
                    }

                    // The navigation context is set to the item master list and the view context
                    // to the chosen revision, and the shortcut is then selected with a null
                    // argument.
                    LocationContext itemManageLocationContext = new LocationContext(new ItemMaster());
                    LocationContext itemLocationContext = new LocationContext(itemRevisionExplorerObject);

                    ShortcutMgr.Shortcut shortcut = new ShortcutMgr.Shortcut();
                    shortcut.ViewContext = itemLocationContext;
                    shortcut.NavigationContext = itemManageLocationContext;
                    shortcut.Select(null);

                    // Gives focus to the first DevExpress grid among the view control's direct
                    // children. A view without such a grid keeps its current focus.
                    foreach (Control c in ExplorerApp.Application.ExplorerForm.ViewControl.Control.Controls)
                    {
                        if (c is DevExpress.XtraGrid.GridControl)
                        {
                            c.Focus();
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Library.ShowError(ex, null);
            }
        }

        private ItemDataMgr GetItemDataMgr()
        {
            return ItemDataMgr.Instance;
        }
    }
}
