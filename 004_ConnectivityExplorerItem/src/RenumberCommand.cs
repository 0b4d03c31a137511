/*
 * Renumbers the direct children of the BOM shown in the item edit form's visible BOM tab.
 * OnExecute reads the root node's children in their current tree order and sends their iteration
 * IDs, base quantities, static flags and 1-based positions to BOMHelper.BOMReorderItems. It then
 * rebuilds the BOM editor's base and marks the control as no longer reordered but dirty. OnUpdate
 * enables the command only in edit or new mode on a control whose rows have been reordered.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.DataManagement.Client.Framework.Forms;

using Connectivity.Explorer.Framework;
using Connectivity.Explorer.Item;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace Connectivity.Explorer.Item
{
    /// <summary>
    /// Represents a context command to renumber bom items.
    /// </summary>
    public class RenumberCommand : ExplorerCommand
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public RenumberCommand()
        {
        }

        /// <summary>
        /// See base.
        /// </summary>
        public override void OnExecute(ExplorerCommandContext context)
        {
            try
            {
                EditCreateForm.EditCreateFormControlObject ecfObj = context.ActiveControl as EditCreateForm.EditCreateFormControlObject;
                if (ecfObj == null) { return; }
                EditCreateForm ecf = ecfObj.Control as EditCreateForm;
                if (ecf == null) { return; }

                ItemRevBomControl itemRevBomControl = ecf.TabControl.VisibleControl as ItemRevBomControl;
                TreeList treeList = itemRevBomControl.TreeList;
                if (treeList == null) { return; }
                // The first visible node is treated as the BOM root. Only its direct children are
                // renumbered, not deeper levels.
                TreeListNode rootNode = treeList.GetNodeByVisibleIndex(0);
                if (rootNode == null) { return; }
                TreeListNodes items = rootNode.Nodes;
                if (items == null) { return; }

                // Node tags must be ItemUIObject. Any other tag makes the cast throw, and the
                // catch below shows that as an error.
                ItemUIObject parentItem = (ItemUIObject)rootNode.Tag;
                long parentId = parentItem.ItemRevision.ItemRevision.IterationID;
                // The four lists are parallel, with one entry per child in tree order; for
                // example, three children give positions 1, 2 and 3.
                List<long> childrenIds = new List<long>(items.Count);
                List<double> qtys = new List<double>();
                List<bool> staticFlgs = new List<bool>();
                List<int> index = new List<int>();
                int i = 1;
                foreach (TreeListNode node in items)
                {
                    ItemUIObject childItem = (ItemUIObject)node.Tag;
                    childrenIds.Add(childItem.ItemRevision.ItemRevision.IterationID);
                    qtys.Add(childItem.BaseQty);
                    staticFlgs.Add(childItem.IsStatic);
                    index.Add(i++);
                }
                // With no children there is nothing to send, but the same flags are still set,
                // leaving the control in the same state as after a renumber.
                if (childrenIds.Count == 0)
                {
                    itemRevBomControl.IsReordered = false;
                    itemRevBomControl.IsRestoredOrder = true;
                    itemRevBomControl.IsDirty = true;
                    return;
                }

                BOMHelper.BOMReorderItems(parentId, childrenIds, qtys, staticFlgs, index);

                // A null editor skips the rebuild; an editor of any other type makes the cast
                // throw.
                BomUIMgr bomMgr = (BomUIMgr)itemRevBomControl.BomEditor;
                if (bomMgr != null) { bomMgr.BuildBase(); }

                // Clearing IsReordered disables this command in OnUpdate until the rows are
                // reordered again.
                itemRevBomControl.IsReordered = false;
                itemRevBomControl.IsRestoredOrder = true;
                itemRevBomControl.IsDirty = true;
            }
            catch (Exception exp)
            {
                Library.ShowError(exp, null);
            }
        }
        /// <summary>
        /// See base.
        /// </summary>
        public override void OnUpdate(ExplorerCommandContext context, ref CommandState commandState)
        {
            commandState.Visible = true;
            commandState.Enabled = false;

            EditCreateForm.EditCreateFormControlObject ecfObj = context.ActiveControl as EditCreateForm.EditCreateFormControlObject;
            if (ecfObj == null) { return; }
            EditCreateForm ecf = ecfObj.Control as EditCreateForm;
            if (ecf == null) { return; }
            ItemRevBomControl itemRevBomControl = ecf.TabControl.VisibleControl as ItemRevBomControl;
            if (itemRevBomControl != null)
            {
                if (itemRevBomControl.Mode == ComponentMode.EDIT_MODE || itemRevBomControl.Mode == ComponentMode.NEW_MODE)
                {
                    // Also requires reference designators hidden, the latest revision displayed,
                    // the tree view shown and compare mode off.
                    if (!itemRevBomControl.ShowRefDesChecked && itemRevBomControl.IsLatetestRevisionDisplayed && itemRevBomControl.IsTreeDisplayed && !itemRevBomControl.CompareMode && itemRevBomControl.IsReordered)
                    {
                        commandState.Enabled = true;
                    }
                }
            }
        }
    }
}
