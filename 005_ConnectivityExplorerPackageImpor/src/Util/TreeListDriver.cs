/*
 * Builds a DevExpress TreeList from a bill-of-materials tree and turns the user's check marks back
 * into export selections. Callers set ItemInfoCollection and VirtualRootBom first. Assigning
 * SetControl then fills the control; each node carries its BOMItemInfo in Tag and shows the item
 * found at ItemIndex in ItemInfoCollection. changeBomStatus copies a node's status column back
 * into its BOMItemInfo. GetExportItems then walks the BOM tree again and splits items into
 * selected and unselected lists by Succeed.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraTreeList;
using Connectivity.Explorer.Package.ImportExport.Objects;
using DevExpress.XtraTreeList.Nodes;
using System.Windows.Forms;

namespace Connectivity.Explorer.Package.ImportExport.Util
{
    public class TreeListDriver
    {
        /// <summary>
        /// Indexed by BOMItemInfo.ItemIndex throughout, so every index in the BOM tree must be in
        /// range.
        /// </summary>
        private List<ItemInfo> m_itemInfoCollection;
        private BOMItemInfo m_virtualRootBom;
        List<ItemInfo> m_selectedItems;
        List<ItemInfo> m_unSelectedItems;
        TreeList m_treeList;

        /// <summary>
        /// Values stored in each node's status column. changeBomStatus leaves DISABLE nodes alone.
        /// HALFCHECKED marks a checked parent that has at least one child that did not succeed.
        /// </summary>
        private enum exportCheckStatus
        {
            UNCHECK,
            CHECKED,
            HALFCHECKED,
            DISABLE
        }

        private enum exportChangeStatus
        {
            CHANGEDBYPARENT,
            UNCHANGED
        }

        #region Methods

        public TreeListDriver()
        {
        }

        /// <summary>
        /// Depth-first walk over the children of root, not root itself. Contains keeps each list
        /// free of repeats. An item used in several places can still land in both lists when its
        /// BOM entries differ in Succeed.
        /// </summary>
        void GetSelectedItems(BOMItemInfo root, ref List<ItemInfo> selectedItems, ref List<ItemInfo> unSelectedItems)
        {
            foreach (BOMItemInfo childBom in root.BOM)
            {
                if (childBom.Succeed)
                {

                    if (!selectedItems.Contains(m_itemInfoCollection[childBom.ItemIndex]))
                    {
                        selectedItems.Add(m_itemInfoCollection[childBom.ItemIndex]);
                    }

                }
                else
                {
                    if (!unSelectedItems.Contains(m_itemInfoCollection[childBom.ItemIndex]))
                    {
                        unSelectedItems.Add(m_itemInfoCollection[childBom.ItemIndex]);
                    }
                }
                
                GetSelectedItems(childBom, ref selectedItems, ref unSelectedItems);
            }
        }

        /// <summary>
        /// Rebuilds both lists from scratch from the current Succeed flags, so changeBomStatus
        /// calls made earlier are reflected.
        /// </summary>
        public void GetExportItems()
        {
            m_selectedItems = new List<ItemInfo>();
            m_unSelectedItems = new List<ItemInfo>();

            GetSelectedItems(m_virtualRootBom, ref m_selectedItems, ref m_unSelectedItems);

        }

        /// <summary>
        /// Setting a non-null control fills it at once from VirtualRootBom, so VirtualRootBom and
        /// ItemInfoCollection must already be set.
        /// </summary>
        public TreeList SetControl
        {
            set
            {
                m_treeList = value;
                if (m_treeList != null)
                {
                    InitialTree(m_virtualRootBom.BOM);

                }
            }
        }

        /// <summary>
        /// Only top-level nodes can start as UNCHECK. A top-level entry that did not succeed is
        /// UNCHECK when its restriction is ExportUnselected and DISABLE for any other restriction.
        /// </summary>
        private void InitialTree(List<BOMItemInfo> rootItems)
        {
            // BeginUpdate and EndUpdate bracket the whole build, so the control redraws once after
            // all nodes are added.
            m_treeList.BeginUpdate();

            foreach (BOMItemInfo directParent in rootItems)
            {

                ItemInfo rootItem = m_itemInfoCollection[directParent.ItemIndex];

                // The label joins Title and Number with a colon: Title "Bracket" and Number "100"
                // give "Bracket:100", while an empty Title gives just "100".
                string itemNumber = string.Empty;
                if (rootItem.Title != string.Empty)
                {
                    itemNumber += rootItem.Title + ":";
                }
                itemNumber += rootItem.Number;

                exportCheckStatus status = exportCheckStatus.UNCHECK;
                exportChangeStatus change = exportChangeStatus.UNCHANGED;

                if (directParent.Succeed)
                {
                    status = exportCheckStatus.CHECKED;

                }
                else
                {
                    if (directParent.RestrictionStatus == RestrictionStatus.ExportUnselected)
                    {
                        status = exportCheckStatus.UNCHECK;
                    }
                    else
                    {
                        status = exportCheckStatus.DISABLE;
                    }

                }

                string revisionNum = rootItem.RevisionNumber;
                string itemStatus = m_itemInfoCollection[directParent.ItemIndex].State;


                // The values fill the columns in order. The third value must sit in the column
                // whose field name is status, because the code later reads it back by that name.
                TreeListNode node = m_treeList.AppendNode(new object[] { itemNumber, revisionNum, status, change, itemStatus }, null);

                // Tag links the node to its BOM entry; PopulateTree and changeBomStatus both read
                // it back.
                node.Tag = directParent;
                PopulateTree(node);

            }

            m_treeList.ExpandAll();
            m_treeList.EndUpdate();
        }


        /// <summary>
        /// Recursively adds one node for each child of the node's BOM entry. A child that did not
        /// succeed is always DISABLE, never UNCHECK, and it turns a CHECKED parent into
        /// HALFCHECKED. A parent that is already DISABLE or UNCHECK stays as it is.
        /// </summary>
        void PopulateTree(TreeListNode node)
        {
            BOMItemInfo bomItem = (BOMItemInfo)node.Tag;


            foreach (BOMItemInfo childBom in bomItem.BOM)
            {
                ItemInfo rootItem = m_itemInfoCollection[childBom.ItemIndex];
                string itemNumber = string.Empty;
                if (rootItem.Title != string.Empty)
                {
                    itemNumber += rootItem.Title + ":";
                }
                itemNumber += rootItem.Number;

                exportCheckStatus status = exportCheckStatus.UNCHECK;
                exportChangeStatus change = exportChangeStatus.UNCHANGED;


                if (childBom.Succeed)
                {
                    status = exportCheckStatus.CHECKED;
                }
                else
                {
                    status = exportCheckStatus.DISABLE;
                    if ((exportCheckStatus)node.GetValue("status") == exportCheckStatus.CHECKED)
                    {
                        node.SetValue("status", exportCheckStatus.HALFCHECKED);

                    }

                }

                string revisionNum = rootItem.RevisionNumber;
                string itemStatus = rootItem.State;

                TreeListNode cNode = m_treeList.AppendNode(new object[] { itemNumber, revisionNum, status, change, itemStatus }, node);

                cNode.Tag = childBom;
                PopulateTree(cNode);
            }
        }

        public List<ItemInfo> ItemInfoCollection
        {
            get { return m_itemInfoCollection; }
            set { m_itemInfoCollection = value; }
        }

        public BOMItemInfo VirtualRootBom
        {
            get { return m_virtualRootBom; }
            set { m_virtualRootBom = value; }
        }

        /// <summary>
        /// CHECKED and HALFCHECKED both mark the entry as succeeded with no restriction. UNCHECK
        /// marks it failed with ExportUnselected, and DISABLE changes nothing. Only the given node
        /// is updated, not its children.
        /// </summary>
        public void changeBomStatus(TreeListNode node)
        {
            BOMItemInfo childBom = (BOMItemInfo)node.Tag;

            if ((exportCheckStatus)node.GetValue("status") == exportCheckStatus.CHECKED || (exportCheckStatus)node.GetValue("status") == exportCheckStatus.HALFCHECKED)
            {
                childBom.Succeed = true;
                childBom.RestrictionStatus = RestrictionStatus.None;
            }
            else if ((exportCheckStatus)node.GetValue("status") != exportCheckStatus.DISABLE)
            {
                childBom.Succeed = false;
                childBom.RestrictionStatus = RestrictionStatus.ExportUnselected;
            }
        }

        /// <summary>
        /// Recomputes both lists on every read, so the result follows the latest changeBomStatus
        /// calls.
        /// </summary>
        public List<ItemInfo> SelectedItems
        {
            get
            {
                if (m_selectedItems == null)
                {
                    GetExportItems();
                }
                GetExportItems();
                return m_selectedItems;
            }
        }

        /// <summary>
        /// Computes the lists only when none exist yet. Otherwise returns the list from the last
        /// GetExportItems call, which a read of SelectedItems also refreshes.
        /// </summary>
        public List<ItemInfo> UnSelectedItems
        {
            get
            {
                if (m_unSelectedItems == null)
                {
                    GetExportItems();
                }
                return m_unSelectedItems;
            }
        }

        #endregion
    }
}
