/*
 * Adds or removes each selected tree node together with all of its descendants for a change order.
 * OnUpdate walks each selected node's subtree through QueryTreeNodeCheckStates to decide whether
 * anything can still change. OnExecute applies ChangeNodeCheckState recursively to each selected
 * node and then asks the control to refresh its entire data source. The helper methods take the
 * control's delegates, so the tree walk stays separate from how each control stores its check
 * state.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using DevExpress.XtraTreeList.Nodes;
using Connectivity.Explorer.Framework;
using Connectivity.Services.Item;

namespace Connectivity.Explorer.Item
{
    /// <summary>
    /// this command is used by add/remove all children in BomViewControl/PreviewCOControl
    /// <seealso cref="BomViewCheckUncheckCommand"/>  check/uncheck IExplorerObjects in BomViewControl/PreviewCOControl
    /// </summary>
    public class TreeViewCheckUncheckAllCommand : ExplorerCommand
    {
        /// <summary>
        /// True for the check (ADD) direction and false for uncheck (REMOVE); the parameterless
        /// constructor leaves it false.
        /// </summary>
        private bool m_check;

        public TreeViewCheckUncheckAllCommand() { }

        /// <param name="checkParam">
        /// true: if checkParam is "true" (case-insensitive).
        /// false: if checkParam is null or "false".
        /// </param>
        public TreeViewCheckUncheckAllCommand(string checkParam)
        {
            m_check = System.Convert.ToBoolean(checkParam);
        }

        public override void OnExecute(ExplorerCommandContext context)
        {
            if (!(context.ActiveControl is AddRelatedItemsUtils.IAddRelatedItemsActiveControl))
            {
                return;
            }

            AddRelatedItemsUtils.IAddRelatedItemsActiveControl activeControl = (AddRelatedItemsUtils.IAddRelatedItemsActiveControl)context.ActiveControl;
            IList addItemSelectedNodes = activeControl.GetSelectedTreeListNodes();
            if (addItemSelectedNodes == null)
            {
                return;
            }

            ItemRevision.AddToCOTypes addToCOType = m_check ?
                                       ItemRevision.AddToCOTypes.ADD :
                                       ItemRevision.AddToCOTypes.REMOVE;

            // The delegate's per-object results are ignored here, so there is no list of changed
            // objects. Passing null below refreshes the whole data source instead.
            foreach (TreeListNode node in activeControl.GetSelectedTreeListNodes())
            {
                BomViewCommandHelper.ChangeNodeCheckState(activeControl.ChangeExplorerObjectCheckState, node, true, addToCOType);
            }
            activeControl.UpdateDataSourceAfterChangeCheckType(null);
        }

        public override void OnUpdate(ExplorerCommandContext context, ref CommandState commandState)
        {
            commandState.Visible = false;
            commandState.Enabled = false;
            if (!(context.ActiveControl is AddRelatedItemsUtils.IAddRelatedItemsActiveControl))
            {
                return;
            }

            AddRelatedItemsUtils.IAddRelatedItemsActiveControl activeControl = (AddRelatedItemsUtils.IAddRelatedItemsActiveControl)context.ActiveControl;
            IList addItemSelectedNodes = activeControl.GetSelectedTreeListNodes();
            if (addItemSelectedNodes == null)
            {
                return;
            }

            // Visible is set by any visited node that has children. Because the loop stops at the
            // first node that enables the command, nodes after it are not inspected.
            foreach (TreeListNode node in addItemSelectedNodes)
            {
                if (node.Nodes != null && node.Nodes.Count > 0)
                {
                    commandState.Visible = true;
                }
                // Flags are reset for each node, so each selected node's subtree is judged on its
                // own.
                bool hasChecked = false;
                bool hasUnchecked = false;
                BomViewCommandHelper.QueryTreeNodeCheckStates(activeControl.QueryExplorerObjectCheckState, node, ref hasChecked, ref hasUnchecked);

                if (m_check)
                {
                    if (!hasUnchecked)
                    {
                        continue;
                    }

                    commandState.Enabled = hasUnchecked;
                    break;
                }
                else
                {
                    if (hasChecked)
                    {
                        commandState.Enabled = hasChecked;
                        break;
                    }
                }
            }
        }
    }

    internal static class BomViewCommandHelper
    {
        /// <summary>
        /// Depth-first query in which the ref flags accumulate across the whole recursion. A node
        /// whose tag is not an IExplorerObject is still passed to the delegate, as null.
        /// </summary>
        public static void QueryTreeNodeCheckStates(AddRelatedItemsUtils.QueryExplorerObjectCheckStateDelegate queryCheckStateDel, TreeListNode node, ref bool hasChecked, ref bool hasUnchecked)
        {
            if (node == null)
            {
                return;
            }
            IExplorerObject obj = node.Tag as IExplorerObject;
            queryCheckStateDel.Invoke(obj, ref hasChecked, ref hasUnchecked);

            // Once both flags are set, this node's descendants are skipped, though sibling calls
            // still query their own node.
            if (hasChecked && hasUnchecked)
            {
                //no need for further query
                return;
            }

            if (node.Nodes != null && node.Nodes.Count > 0)
            {
                foreach (TreeListNode child in node.Nodes)
                {
                    QueryTreeNodeCheckStates(queryCheckStateDel, child, ref hasChecked, ref hasUnchecked); 
                }
            }
        }

        /// <summary>
        /// Applies the change to the node and, when recursive is true, to every descendant in
        /// depth-first order; the delegate's return value is discarded.
        /// </summary>
        public static void ChangeNodeCheckState(AddRelatedItemsUtils.ChangeExplorerObjectCheckStateDelegate changeCheckStateDel, TreeListNode node, bool recursive, ItemRevision.AddToCOTypes addToCOType)
        {
            if (node == null)
            {
                return;
            }
            IExplorerObject obj = node.Tag as IExplorerObject;
            changeCheckStateDel.Invoke(obj, addToCOType);

            if (recursive && node.Nodes != null && node.Nodes.Count > 0)
            {
                foreach (TreeListNode child in node.Nodes)
                {
                    ChangeNodeCheckState(changeCheckStateDel, child, recursive, addToCOType); 
                }
            }
        }
    }
}
