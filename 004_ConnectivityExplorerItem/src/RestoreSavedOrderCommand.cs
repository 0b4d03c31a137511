/*
 * Puts the children of the BOM's top node back into the order saved on the BOM control after they
 * were reordered. OnExecute reads the saved iteration ids and keeps those that still have a child
 * row. It reapplies them through BOMHelper with their current quantities and static flags and new
 * consecutive BOM orders, then asks the editor to rebuild. Both exit paths set IsReordered false,
 * IsRestoredOrder true and IsDirty true, which are the flags OnUpdate checks. The command
 * therefore turns itself off until the BOM is reordered again.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using Connectivity.Services.Item;
using ConnectivityServices = Connectivity.Services;

namespace Connectivity.Explorer.Item
{
    public class RestoreSavedOrderCommand : Explorer.Framework.ExplorerCommand
    {
        public RestoreSavedOrderCommand()
            : base()
        {
        }

        #region Public Overrides

        public override void OnExecute(Explorer.Framework.ExplorerCommandContext context)
        {
            EditCreateForm.EditCreateFormControlObject controlObject = context.ActiveControl as EditCreateForm.EditCreateFormControlObject;
            if (controlObject == null)
            {
                return;
            }

            EditCreateForm form = controlObject.Control as EditCreateForm;
            if (form == null) return;

            ItemRevBomControl bomControl = form.TabControl.VisibleControl as ItemRevBomControl;
            DevExpress.XtraTreeList.TreeList tree = bomControl.TreeList;
            if (tree == null) return;

            DevExpress.XtraTreeList.Nodes.TreeListNode parentNode = tree.GetNodeByVisibleIndex(0);
            if (parentNode == null) return;

            long parentIID = ((ItemUIObject)parentNode.Tag).ItemRevision.ItemRevision.IterationID;
            // With no saved order there is nothing to reapply, but the flags are still set, so the
            // BOM counts as restored and unsaved.
            if( bomControl.SavedChildIIDsOrderList == null || bomControl.SavedChildIIDsOrderList.Count == 0)
            {
                bomControl.IsReordered = false;
                bomControl.IsRestoredOrder = true;
                bomControl.IsDirty = true;
                return;
            }

            List<long> childIIDs = new List<long>(bomControl.SavedChildIIDsOrderList.Count);
            childIIDs.AddRange(bomControl.SavedChildIIDsOrderList);

            ItemDataMgr itemDataMgr = ItemDataMgr.Instance;
            if( itemDataMgr == null )
                throw new Exception();

            List<double> qtyList = new List<double>();
            List<bool> isStaticList = new List<bool>();
            List<int> bomOrderList = new List<int>();

            int i = 1; // BOM order numbering begins at 1
            // The loop runs over an array snapshot, so removing a stale id from childIIDs inside
            // the loop is allowed. Example: saved [A, B, C] where B has no row gives childIIDs [A,
            // C], quantities and static flags for A and C, and bomOrderList [1, 2]. The four lists
            // stay aligned by index.
            foreach (long childIID in childIIDs.ToArray())
            {
                Connectivity.Services.Item.ItemRevision childRev = itemDataMgr.GetItemRevisionByIterationID(childIID);
                // Looks up each child by revision id under the parent to keep its current quantity
                // and static flag. If a saved IID no longer has a child node, it is left out.
                ItemUIObject childItemUIObject = ((ItemUIObject)parentNode.Tag).GetChildForID(childRev.Id);
                if (childItemUIObject == null)
                {
                    childIIDs.Remove(childIID);
                    continue;
                }
                qtyList.Add(childItemUIObject.BaseQty);
                isStaticList.Add(childItemUIObject.IsStatic);
                bomOrderList.Add(i++);
            }

            // Any column sort on the control is cleared before the new order is written.
            bomControl.ClearSorting();

            // - reset quantities and bom orders
            BOMHelper.BOMReorderItems(parentIID, childIIDs, qtyList, isStaticList, bomOrderList);

            BomUIMgr bomEditor = bomControl.BomEditor as BomUIMgr;
            // The rebuild runs only when the editor is a BomUIMgr.
            if (bomEditor != null)
                bomEditor.BuildBase();
            
            bomControl.IsReordered = false;
            bomControl.IsRestoredOrder = true;
            bomControl.IsDirty = true;
        }

        public override void OnUpdate
            (
            Explorer.Framework.ExplorerCommandContext context,
            ref CommandState commandState
            )
        {
            // Always visible. It is enabled only in edit or new mode, with the latest revision in
            // tree view, outside compare mode and with reference designators hidden, after a
            // reorder that has not yet been restored.
            commandState.Visible = true;
            commandState.Enabled = false;

            EditCreateForm.EditCreateFormControlObject controlObject = context.ActiveControl as EditCreateForm.EditCreateFormControlObject;
            if (controlObject == null)
            {
                return;
            }
            EditCreateForm form = controlObject.Control as EditCreateForm;
            if (form == null)
                return;

            ItemRevBomControl bomControl = form.TabControl.VisibleControl as ItemRevBomControl;
            if( bomControl != null )
            {
                if( (bomControl.Mode == ComponentMode.EDIT_MODE || bomControl.Mode == ComponentMode.NEW_MODE) && 
                     !bomControl.ShowRefDesChecked &&
                     bomControl.IsLatetestRevisionDisplayed &&
                     bomControl.IsTreeDisplayed &&
                     !bomControl.CompareMode && 
                     bomControl.IsReordered && 
                     !bomControl.IsRestoredOrder)
                {
                    commandState.Enabled = true;
                }
            }
        }
        #endregion
    }
}
