/*
 * Opens the selected item revision, replaced by its latest version, in a modal read-only form.
 * OpenItem notes whether the ItemDataMgr singleton existed beforehand and sets it back to null
 * afterwards if it did not. It passes the revision to the change list when the form reports a
 * refresh or a file view change.
 */
using System;
using Connectivity.Explorer.Framework;
using Connectivity.Services.Item;

using Autodesk.DataManagement.Client.Framework.Forms;

namespace Connectivity.Explorer.Item
{
    [AssociatedObjectType(Type=typeof(Connectivity.Explorer.Document.CustomEntityExplorerObject), AppliesToPreviewViewOnly=true)]
    [AssociatedObjectType(Type=typeof(ItemRevisionExplorerObject))]
    public class OpenItemCommand : ItemRevCommandBase
    {
        #region "Constructors"

        public OpenItemCommand()
        {

        }

        #endregion

        #region "overrides"

        public override void OnExecute(ExplorerCommandContext context)
        {
            try
            {
                // Enforces the latest revision but asks for no save prompt; OnUpdate enables the
                // command only when no edit/create form is active.
                ItemRevisionExplorerObject item = GetItemRevFromSingleSel(context, true, false);
                OpenItem(item, context);
            }
            catch (Exception e)
            {
                // Any failure, including a missing data manager, is shown as an error.
                Library.ShowError(e, null);
            }
        }

        public override void OnUpdate(ExplorerCommandContext context, ref ExplorerCommand.CommandState commandState)
        {
            commandState.Visible = true;
            bool enableCmd = EnableSingleItemRev(context.CurrentSelectionSet);
            commandState.Enabled = enableCmd &&
                                   (!IsEditCreateMode(context)) && (!IsEditingRev(context)) && EditCreateForm.instanceCount == 0;
        }

        #endregion

        protected void OpenItem(ItemRevisionExplorerObject itemRev, ExplorerCommandContext context)
        {
            if (itemRev == null)
                return;

            // True when no data manager existed before, so the one obtained here is dropped after
            // the form closes.
            bool disposeDataMgr = !(ItemDataMgr.InstanceExists);

            ItemDataMgr dataMgr = GetItemDataMgr();

            if (dataMgr == null)
                throw new Exception();

            EditCreateForm frm = new EditCreateForm();
            frm.ExplorerDataModel = dataMgr;
            frm.SetMode(ComponentMode.OPEN_READONLY_MODE);
            frm.SetItemRevision(itemRev);
            frm.ShowDialog();

            // since we dont auto-refresh container object above query for performance reasons refresh
            //the item incase its cached is updated
            if (frm.IsRefreshed || frm.TabControl.IsFileViewUpdated)
            {
                // Uses the form's current revision, which may have been reloaded, for the change
                // list update.
                itemRev = frm.GetItemRevision();
                if (frm.TabControl.IsFileViewUpdated)
                {
                    // Changes made in the file view also force a full refresh.
                    itemRev.ForceRefresh = true;
                }
                context.ChangeList.OnUpdate(itemRev, true);
            }
            frm.Dispose();
            if (disposeDataMgr)
            {
                ItemDataMgr.Instance = null;
            }
        }

    }
}
