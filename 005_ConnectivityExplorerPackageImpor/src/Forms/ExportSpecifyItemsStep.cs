/*
 * Wizard page that loads items and their bill of materials in the background, shows them in a tree
 * where each row has a four-state check image, and stores the user's choice in the export data
 * model when Next is pressed. Load sets the column field names, then ShowStep starts GetData on a
 * worker thread. FinishGetData returns to the UI thread, binds the tree driver to the tree list
 * and enables Next only if items came back. A click on a state image toggles that node, pushes the
 * new state down to its children, recomputes its ancestors, and also toggles other nodes whose
 * item index matches. On Next, ValidateStep requires a selection, asks about obsolete latest
 * versions, saves the BOM and the selected and unselected items, and rebuilds the per-item export
 * detail list.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using System.Data;

using Autodesk.DataManagement.Client.Framework.Forms;
using Connectivity.Explorer.Framework;
using Connectivity.Explorer.Package.ImportExport.Util;
using Connectivity.Explorer.Package.ImportExport.Server;
using Connectivity.Explorer.Package.ImportExport.Objects;
using Connectivity.Common;
using static Connectivity.Explorer.Framework.WizardDialog;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Columns;
using static Connectivity.Explorer.Framework.RestrictionsDialog;

namespace Connectivity.Explorer.Package.ImportExport.Forms
{
    public class ExportSpecifyItemsStep : UserControl, IPage
    {
        #region Private Data...
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Receives the loaded BOM and item collection in GetData and is bound to the tree list in
        /// FinishGetData; SelectedItems and UnSelectedItems are read from it when Next is pressed.
        /// </summary>
        private TreeListDriver m_treeDriver = new TreeListDriver();
        /// <summary>
        /// Set as soon as the background fetch has been started, so a later ShowStep call does not
        /// start a second one; the Retry path in GetData clears it to fetch again.
        /// </summary>
        private bool m_hasPopulate = false;
        private TreeListColumn m_exportItems;
        private TreeListColumn m_status;
        private ImageList m_stateImage;
        /// <summary>
        /// Empty until Load assigns it, so every status read or write by field name depends on Load
        /// having run first.
        /// </summary>
        private string statusFieldName = String.Empty;
        private string changeStatusFieldName = String.Empty;

        private TreeList m_exportSpecifyItemsTreeList;
        private Label m_exportSpecifyItemsTitleLabel;
        private Label m_exportSpecifyItemsNextLabel;
        private Label m_exportSpecifyItemsDesLabel;
        private Label m_lblWaitMessage;
        private ExportItemsWizard m_exportDataModel;
        private WizardDialog m_wizard;
        private TreeListColumn m_changeStatus;
        /// <summary>
        /// Status the clicked node had before it was toggled; SetAllCheckedNodes toggles same-item
        /// nodes only while they are still in this status.
        /// </summary>
        private exportCheckStatus checkHitNode;
        private TreeListColumn m_revisionNumber;
        private TreeListColumn m_state;
        /// <summary>
        /// Becomes true only after a fetch returned at least one item; OnNextButtonPressed refuses
        /// to advance until then.
        /// </summary>
        private bool m_isDataLoaded;

        /// <summary>
        /// Stays true until Back or Next is pressed, so Layout events do not reapply the button
        /// setup before that.
        /// </summary>
        private bool m_justCreatedPage = true;
        /// <summary>
        /// The values 0 to 3 match the image indices that the select image and state image handlers
        /// choose for each status.
        /// </summary>
        enum exportCheckStatus
        {
            UNCHECK = 0,
            CHECKED = 1,
            HALFCHECKED = 2,
            DISABLE = 3
        }

        /// <summary>
        /// SetCheckedNode and its helpers set CHANGEDBYPARENT on every node whose status they
        /// write. The sibling-matching passes skip leaf nodes that already carry it.
        /// </summary>
        enum exportChangeStatus
        {
            CHANGEDBYPARENT = 0,
            NOCHANGED = 1
        }
        

        #endregion
        /// <summary>
        /// Called through BeginInvoke, so the item and BOM fetch runs off the UI thread.
        /// </summary>
        private delegate void GetExportDataDelegate(List<long> exportItems);
        private delegate void SetWaitMsgDelegate(string msg);

        /// <summary>
        ///  Constructor
        /// </summary>
        /// <param name="wizard">wizard</param>
        public ExportSpecifyItemsStep(WizardDialog wizard)
            : this()
        {
            m_wizard = wizard;
            // Yields null when the wizard's model is of another type; Load reads it again and
            // stops early in that case.
            m_exportDataModel = m_wizard.DataModel as ExportItemsWizard;
        }

        /// <summary>
        ///  Constructor
        /// </summary>
        public ExportSpecifyItemsStep()
        {
            InitializeComponent();

            // Column setup and the data fetch are done in the Load handler rather than here.
            this.Load += new EventHandler(ExportSpecifyItemsStep_Load);
            this.m_exportSpecifyItemsTreeList.SystemColorsChanged += new EventHandler(TreeSystemColorsChanged);
            this.m_exportSpecifyItemsTreeList.VisibleChanged += new EventHandler(TreeVisibleChanged);
            this.Layout += new LayoutEventHandler(ExportSpecifyItemsStep_Layout);
            this.m_exportSpecifyItemsTreeList.MouseUp += new MouseEventHandler(TreeContextMenuUtils.ShowGenericTreeContextMenu);
        }

        /// <summary>
        /// In ExportSpecifyItemsStep_Layout
        /// </summary>
        /// <param name="sender"> sender object</param>
        /// <param name="e"> event arg</param>

        private void ExportSpecifyItemsStep_Layout(object sender, LayoutEventArgs e)
        {
            // ShowStep already sets up the buttons on Load. Layout passes re-run that setup only
            // after Back or Next has cleared m_justCreatedPage.
            if (!m_justCreatedPage)
            {
                UpdateUI();
            }
        }
        /// <summary>
        /// In TreeSystemColorsChanged
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event arg</param>
        protected void TreeSystemColorsChanged(object sender, EventArgs e)
        {
            if (this.m_exportSpecifyItemsTreeList != null)
            {
                // Reapplies the shared appearance font whenever system colors or the tree's
                // visibility change.
                BaseDriver.SetAppearanceFont(this.m_exportSpecifyItemsTreeList.Appearance);
            }
        }

        /// <summary>
        /// In TreeVisibleChanged
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event arg</param>
        protected void TreeVisibleChanged(object sender, EventArgs e)
        {
            if (this.m_exportSpecifyItemsTreeList != null)
            {
                BaseDriver.SetAppearanceFont(this.m_exportSpecifyItemsTreeList.Appearance);
            }
        }

        /// <summary>
        /// In ExportSpecifyItemsStep_Load
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event arg</param>
        private void ExportSpecifyItemsStep_Load(object sender, EventArgs e)
        {
            // Read again here because the parameterless constructor leaves the model unset;
            // without an export model the page stays empty.
            this.m_exportDataModel = m_wizard.DataModel as ExportItemsWizard;
            if (this.m_exportDataModel == null)
            {
                return;
            }

            // Configure the m_exportSpecifyItemsTreeList Column options
            m_exportItems.FieldName = "node";
            m_status.FieldName = "status";
            m_changeStatus.FieldName = "changeStatus";
            statusFieldName = "status";
            changeStatusFieldName = "changeStatus";
            // Makes every column read-only, so a click on the state image is the only way to
            // change a node's status.
            ConfigTreeListColumnOptions();

            // Set font
            Font iconTitleFont = Connectivity.Common.SystemFonts.IconTitleFont;
            // A bold title font is derived only when the system icon title font is available;
            // otherwise the label keeps its designer font.
            if (iconTitleFont != null)
                this.m_exportSpecifyItemsTitleLabel.Font = FontUtils.CreateDerivativeFont(iconTitleFont, iconTitleFont.Style | FontStyle.Bold);

            // customization step 
            ShowStep();

        }

        #region Component Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources =
                   new System.ComponentModel.ComponentResourceManager(typeof(ExportSpecifyItemsStep));
            this.m_exportSpecifyItemsTreeList = new DevExpress.XtraTreeList.TreeList();
            this.m_exportItems = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.m_revisionNumber = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.m_status = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.m_changeStatus = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.m_state = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.m_stateImage = new System.Windows.Forms.ImageList();
            this.m_exportSpecifyItemsNextLabel = new System.Windows.Forms.Label();
            this.m_exportSpecifyItemsTitleLabel = new System.Windows.Forms.Label();
            this.m_exportSpecifyItemsDesLabel = new System.Windows.Forms.Label();
            this.m_lblWaitMessage = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.m_exportSpecifyItemsTreeList)).BeginInit();
            this.SuspendLayout();
            // 
            // m_exportSpecifyItemsTreeList
            // 
            resources.ApplyResources(this.m_exportSpecifyItemsTreeList, "m_exportSpecifyItemsTreeList");
            this.m_exportSpecifyItemsTreeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.m_exportItems,
            this.m_revisionNumber,
            this.m_status,
            this.m_changeStatus,
            this.m_state});
            this.m_exportSpecifyItemsTreeList.Name = "m_exportSpecifyItemsTreeList";
            this.m_exportSpecifyItemsTreeList.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.m_exportSpecifyItemsTreeList.StateImageList = this.m_stateImage;
            this.m_exportSpecifyItemsTreeList.GetStateImage += new DevExpress.XtraTreeList.GetStateImageEventHandler(m_exportSpecifyItemsTreeList_GetStateImage);
            this.m_exportSpecifyItemsTreeList.GetSelectImage += new DevExpress.XtraTreeList.GetSelectImageEventHandler(m_exportSpecifyItemsTreeList_GetSelectImage);
            this.m_exportSpecifyItemsTreeList.NodeCellStyle += new DevExpress.XtraTreeList.GetCustomNodeCellStyleEventHandler(m_exportSpecifyItemsTreeList_GetCustomNodeCellStyle);
            this.m_exportSpecifyItemsTreeList.PopupMenuShowing += new DevExpress.XtraTreeList.PopupMenuShowingEventHandler(m_exportSpecifyItemsTreeList_PopupMenuShowing);
            this.m_exportSpecifyItemsTreeList.MouseDown += new MouseEventHandler(m_exportSpecifyItemsTreeList_MouseDown);
            // 
            // m_exportItems
            // 
            resources.ApplyResources(this.m_exportItems, "m_exportItems");
            this.m_exportItems.FieldName = "Specify Items";
            this.m_exportItems.Name = "m_exportItems";
            // 
            // m_revisionNumber
            // 
            resources.ApplyResources(this.m_revisionNumber, "m_revisionNumber");
            this.m_revisionNumber.FieldName = "revisionNumber";
            this.m_revisionNumber.Name = "m_revisionNumber";
            this.m_revisionNumber.OptionsColumn.AllowEdit = false;
            this.m_revisionNumber.OptionsColumn.ReadOnly = true;
            // 
            // m_status
            // 
            resources.ApplyResources(this.m_status, "m_status");
            this.m_status.FieldName = "status";
            this.m_status.Name = "m_status";
            // 
            // m_changeStatus
            // 
            resources.ApplyResources(this.m_changeStatus, "m_changeStatus");
            this.m_changeStatus.FieldName = "no";
            this.m_changeStatus.Name = "m_changeStatus";
            // 
            // m_state
            // 
            resources.ApplyResources(this.m_state, "m_state");
            this.m_state.FieldName = "State";
            this.m_state.Name = "m_state";
            // 
            // m_stateImage
            // 
            this.m_stateImage.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_stateImage.ImageStream")));
            this.m_stateImage.TransparentColor = System.Drawing.Color.Transparent;
            this.m_stateImage.Images.SetKeyName(0, "");
            this.m_stateImage.Images.SetKeyName(1, "");
            this.m_stateImage.Images.SetKeyName(2, "");
            this.m_stateImage.Images.SetKeyName(3, "");
            // 
            // m_exportSpecifyItemsNextLabel
            // 
            resources.ApplyResources(this.m_exportSpecifyItemsNextLabel, "m_exportSpecifyItemsNextLabel");
            this.m_exportSpecifyItemsNextLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_exportSpecifyItemsNextLabel.Name = "m_exportSpecifyItemsNextLabel";
            // 
            // m_exportSpecifyItemsTitleLabel
            // 
            resources.ApplyResources(this.m_exportSpecifyItemsTitleLabel, "m_exportSpecifyItemsTitleLabel");
            this.m_exportSpecifyItemsTitleLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_exportSpecifyItemsTitleLabel.Name = "m_exportSpecifyItemsTitleLabel";
            // 
            // m_exportSpecifyItemsDesLabel
            // 
            resources.ApplyResources(this.m_exportSpecifyItemsDesLabel, "m_exportSpecifyItemsDesLabel");
            this.m_exportSpecifyItemsDesLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_exportSpecifyItemsDesLabel.Name = "m_exportSpecifyItemsDesLabel";
            // 
            // m_lblWaitMessage
            // 
            this.m_lblWaitMessage.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.m_lblWaitMessage, "m_lblWaitMessage");
            this.m_lblWaitMessage.Name = "m_lblWaitMessage";
            // 
            // ExportSpecifyItemsStep
            // 
            this.Controls.Add(this.m_lblWaitMessage);
            this.Controls.Add(this.m_exportSpecifyItemsDesLabel);
            this.Controls.Add(this.m_exportSpecifyItemsTitleLabel);
            this.Controls.Add(this.m_exportSpecifyItemsTreeList);
            this.Controls.Add(this.m_exportSpecifyItemsNextLabel);
            this.Name = "ExportSpecifyItemsStep";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.m_exportSpecifyItemsTreeList)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region Step interchange

        /// <summary>
        /// Starts the background fetch once, shows the wait label until FinishGetData hides it, and
        /// sets up the wizard buttons on every call.
        /// </summary>
        private void ShowStep()
        {
            if (!m_hasPopulate)
            {
                m_lblWaitMessage.Visible = true;
                GetExportDataDelegate progressDel = new GetExportDataDelegate(GetData);

                // The completion callback runs on a worker thread, which is why FinishGetData
                // marshals itself back to the UI thread.
                progressDel.BeginInvoke(m_exportDataModel.UserSelectContent, new AsyncCallback(FinishGetData), this);

                m_hasPopulate = true;
            }
            // Update UI
            UpdateUI();
        }

        /// <summary>
        /// Returns false with a message when nothing is selected. Otherwise the answer to the
        /// obsolete-version prompt decides the return value, but the next page, BOM, selected and
        /// unselected items and the detail list are stored in the model either way.
        /// </summary>
        private bool ValidateStep()
        {
            bool continueNextStep = true;
            // An empty selection blocks the step before the obsolete check runs or anything is
            // written to the model.
            if (m_treeDriver.SelectedItems.Count == 0)
            {
                Library.ShowMessage(Resource.Message_ExportItemSelectNodeItem,
                  Resource.ExportSpecifyItems_OPENDIALOG_TITLE,
                  Autodesk.DataManagement.Client.Framework.Forms.Currency.ButtonConfiguration.OK);
                return false;
            }
            continueNextStep = CheckLatestObsolete();
            
            m_wizard.SetNextPage(Resource.ExportSpecifyTargetStep);

            //Save the items into DataModel
            m_exportDataModel.BOM = m_treeDriver.VirtualRootBom;

            m_exportDataModel.ItemsListExported = m_treeDriver.SelectedItems;
            m_exportDataModel.ItemsListUnexported = m_treeDriver.UnSelectedItems;

            // Must run after the BOM is stored, because the detail list is built from
            // m_exportDataModel.BOM.
            RefreshItemExportDetailInfo();

            return continueNextStep;
        }

        /// <summary>
        /// Update the page UI.
        /// </summary>
        private void UpdateUI()
        {
            // The Back button is shown but disabled on this page; Next always reads from the
            // shared Next resource text.
            m_wizard.BackButtonStyle.Visible = true;
            m_wizard.BackButtonStyle.Enabled = false;
            m_wizard.NextButtonStyle.Visible = true;
            m_wizard.NextButtonStyle.Text = Resource.Button_Next;
            m_wizard.CancelButtonStyle.Visible = true;
        }
        #endregion

        #region Init control & property

        /// <summary>
        /// Configure the treelist Columns' option.
        /// </summary>
        private void ConfigTreeListColumnOptions()
        {
            // Editing is switched off for all columns, while focus, moving, resizing, sorting and
            // column customization stay allowed.
            foreach (TreeListColumn col in this.m_exportSpecifyItemsTreeList.Columns)
            {
                col.OptionsColumn.AllowEdit = false;
                col.OptionsColumn.AllowFocus = true;
                col.OptionsColumn.AllowMove = true;
                col.OptionsColumn.AllowMoveToCustomizationForm = true;
                col.OptionsColumn.AllowSize = true;
                col.OptionsColumn.AllowSort = true;
                col.OptionsColumn.ShowInCustomizationForm = true;
            }
        }
        #endregion

        #region Node Events

        /// <summary>
        /// Maps each status to one of the four images: UNCHECK 0, CHECKED 1, HALFCHECKED 2, and
        /// DISABLE or any other value 3.
        /// </summary>
        private void m_exportSpecifyItemsTreeList_GetSelectImage(object sender, GetSelectImageEventArgs e)
        {
            if (e.Node != null)
            {
                exportCheckStatus status = (exportCheckStatus)e.Node.GetValue(statusFieldName);
                if (status == exportCheckStatus.UNCHECK)
                {
                    e.NodeImageIndex = 0;
                }
                else if (status == exportCheckStatus.CHECKED)
                {
                    e.NodeImageIndex = 1;
                }
                else if (status == exportCheckStatus.HALFCHECKED)
                {
                    e.NodeImageIndex = 2;
                }
                else
                {
                    e.NodeImageIndex = 3;
                }
            }

        }

        /// <summary>
        /// Uses the same status-to-image mapping as the select image handler, so both images of a
        /// row always agree.
        /// </summary>
        private void m_exportSpecifyItemsTreeList_GetStateImage(object sender, GetStateImageEventArgs e)
        {
            if (e.Node != null)
            {
                exportCheckStatus status = (exportCheckStatus)e.Node.GetValue(statusFieldName);
                if (status == exportCheckStatus.UNCHECK)
                {
                    e.NodeImageIndex = 0;
                }
                else if (status == exportCheckStatus.CHECKED)
                {
                    e.NodeImageIndex = 1;
                }
                else if (status == exportCheckStatus.HALFCHECKED)
                {
                    e.NodeImageIndex = 2;
                }
                else
                {
                    e.NodeImageIndex = 3;
                }
            }
        }

        /// <summary>
        /// Only a left click on the state image changes anything; clicks elsewhere in the row leave
        /// all statuses as they are.
        /// </summary>
        private void m_exportSpecifyItemsTreeList_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                TreeList tl = sender as TreeList;
                // Every node's Tag is expected to hold a BOMItemInfo, because item indices are
                // compared through it without null checks.
                TreeListHitInfo hInfo = m_exportSpecifyItemsTreeList.CalcHitInfo(new Point(e.X, e.Y));
                if (hInfo.HitInfoType == HitInfoType.StateImage)
                {
                    // Recorded before any toggle, because SetCheckedNode changes the clicked
                    // node's status during the loop below.
                    this.checkHitNode = GetNodeStatus(hInfo.Node);
                    // Update and sort are suspended so that the many status changes below repaint
                    // and re-sort only once.
                    m_exportSpecifyItemsTreeList.BeginUpdate();
                    m_exportSpecifyItemsTreeList.BeginSort();
                    // Walks only the top-level nodes. Each one whose item index equals the clicked
                    // node's is toggled, which includes the clicked node itself when it is
                    // top-level.
                    foreach (TreeListNode node in tl.Nodes)
                    {
                        BOMItemInfo nodeInfo = node.Tag as BOMItemInfo;
                        BOMItemInfo hInfoNode = hInfo.Node.Tag as BOMItemInfo;
                        if (nodeInfo.ItemIndex == hInfoNode.ItemIndex)
                        {
                            this.m_exportDataModel.CheckItemChanged = true;
                            SetCheckedNode(node);
                        }
                        // Runs for every top-level node, so the descendants of every branch are
                        // searched for other uses of the clicked item.
                        SetAllCheckedNodes(node, hInfo);
                    }
                    m_exportSpecifyItemsTreeList.EndSort();
                    m_exportSpecifyItemsTreeList.EndUpdate();
                }
            }
        }

        /// <summary>
        /// This is for check a node with the same Itemindex which are not clicked
        /// </summary>
        /// <param name="node"></param>
        private void SetAllCheckedNodes(TreeListNode node, TreeListHitInfo hInfo)
        {
            // Visits the children of node depth-first. A child is toggled when it carries the
            // clicked item in the clicked node's old status and its parent carries the clicked
            // node's parent item. Otherwise a leaf child that has not been marked yet is toggled
            // when it matches a sibling of the clicked node that now has a different status. When
            // the clicked node is top-level the outer condition fails, so nothing below the top
            // level changes.
            for (int i = 0; i < node.Nodes.Count; i++)
            {
                bool equilparent = false;
                bool equilchild = false;
                BOMItemInfo nodeInfo = node.Nodes[i].Tag as BOMItemInfo;
                BOMItemInfo hInfoNode = hInfo.Node.Tag as BOMItemInfo;

                if (hInfo.Node.ParentNode != null && node.Nodes[i].ParentNode!=null)
                {
                    BOMItemInfo nodeInfoParent = node.Nodes[i].ParentNode.Tag as BOMItemInfo;
                    BOMItemInfo hInfoNodeParent = hInfo.Node.ParentNode.Tag as BOMItemInfo;
                    exportCheckStatus nodeStatus = GetNodeStatus(node.Nodes[i]);
                    // Example: clicked node has item index 7 under parent 3 and was UNCHECK.
                    // Another child with index 7 and status UNCHECK under a parent with index 3 is
                    // toggled here too.
                    if ((nodeInfo.ItemIndex == hInfoNode.ItemIndex) && (this.checkHitNode == nodeStatus))
                    {
                        equilchild = true;
                        if (nodeInfoParent.ItemIndex == hInfoNodeParent.ItemIndex)
                        {
                            equilparent = true;
                            this.m_exportDataModel.CheckItemChanged = true;
                            SetCheckedNode(node.Nodes[i]);
                        }
                    }
                    // equilparent can only be true when equilchild is, so this branch runs
                    // whenever the child did not match the clicked item in the clicked node's old
                    // status.
                    if (!equilchild && !equilparent)
                    {
                        if (hInfo.Node.ParentNode != null)
                        {

                            if (hInfo.Node.ParentNode.Nodes.Count > 0)
                            {
                                for (int x = 0; x < hInfo.Node.ParentNode.Nodes.Count; x++)
                                {

                                    if (hInfo.Node.ParentNode.Nodes[x].ParentNode != null)
                                    {
                                        BOMItemInfo nodeInfoXParent = hInfo.Node.ParentNode.Nodes[x].Tag as BOMItemInfo;
                                        exportCheckStatus nodeXStatus = GetNodeStatus(hInfo.Node.ParentNode.Nodes[x]);
                                        BOMItemInfo nodeInfoX = hInfo.Node.ParentNode.Nodes[x].ParentNode.Tag as BOMItemInfo;
                                        exportChangeStatus nodestatus = (exportChangeStatus)node.Nodes[i].GetValue(changeStatusFieldName);

                                        // The child must be a leaf that is not yet marked
                                        // CHANGEDBYPARENT and has the same item index as a sibling
                                        // x of the clicked node but a different node Id and a
                                        // different status. Its parent must also carry the clicked
                                        // node's parent item.
                                        if (nodeInfo.ItemIndex == nodeInfoXParent.ItemIndex && hInfo.Node.ParentNode.Nodes[x].Id != node.Nodes[i].Id && nodeXStatus != nodeStatus && node.Nodes[i].HasChildren == false && nodestatus != exportChangeStatus.CHANGEDBYPARENT && nodeInfoParent.ItemIndex == nodeInfoX.ItemIndex)
                                        {
                                            this.m_exportDataModel.CheckItemChanged = true;
                                            SetCheckedNode(node.Nodes[i]);
                                        }
                                    }
                                }
                                // Repeats the sibling match one level further up for each ancestor
                                // of the clicked node.
                                SetAllCheckedParentNodes(hInfo.Node.ParentNode, hInfo, node);
                            }
                        }
                    }
                    // Recursion goes on for every child, whether it was toggled or not.
                    SetAllCheckedNodes(node.Nodes[i], hInfo);
                }
            }
        }
        /// <summary>
        /// This is for check a node with the same Itemindex which are not clicked at parent level
        /// Recursive go thru is till top level parent
        /// </summary>
        /// <param name="node"></param>
        private void SetAllCheckedParentNodes(TreeListNode parentNode, TreeListHitInfo hInfo, TreeListNode node)
        {
            // Compares the children of node with the children of parentNode's parent and toggles
            // those that pass the same leaf, unmarked, different-Id, different-status test. It
            // then climbs one level for each child and stops once parentNode has no parent.
            if (parentNode.ParentNode != null)
            {
                for (int i = 0; i < node.Nodes.Count; i++)
                {
                    BOMItemInfo nodeInfoChild = node.Nodes[i].Tag as BOMItemInfo;
                    if (node.Nodes[i].ParentNode != null)
                    {
                        BOMItemInfo nodeChildInfoParent = node.Nodes[i].ParentNode.Tag as BOMItemInfo;
                        for (int x = 0; x < parentNode.ParentNode.Nodes.Count; x++)
                        {
                            if (parentNode.ParentNode.Nodes[x].ParentNode != null)
                            {
                                BOMItemInfo nodeInfoXParent = parentNode.ParentNode.Nodes[x].ParentNode.Tag as BOMItemInfo;
                                BOMItemInfo parentNodeX = parentNode.ParentNode.Nodes[x].Tag as BOMItemInfo;
                                exportCheckStatus nodeStatus = GetNodeStatus(parentNode.ParentNode.Nodes[x]);
                                exportCheckStatus nodeChildStatus = GetNodeStatus(node.Nodes[i]);
                                exportChangeStatus nodechildstatus = (exportChangeStatus)node.Nodes[i].GetValue(changeStatusFieldName);

                                // The child's parent, node, must carry the same item index as
                                // parentNode's parent, and the child must match one of that
                                // parent's children by item index.
                                if (nodeInfoChild.ItemIndex == parentNodeX.ItemIndex && parentNode.ParentNode.Nodes[x].Id != node.Nodes[i].Id && nodeStatus != nodeChildStatus && node.Nodes[i].HasChildren == false && nodechildstatus != exportChangeStatus.CHANGEDBYPARENT && nodeChildInfoParent.ItemIndex == nodeInfoXParent.ItemIndex)
                                {
                                    this.m_exportDataModel.CheckItemChanged = true;

                                    SetCheckedNode(node.Nodes[i]);
                                }
                            }
                        }
                        // Moves both the compared level and the searched subtree down and up one
                        // step, so every ancestor level is checked against deeper children.
                        SetAllCheckedParentNodes(parentNode.ParentNode, hInfo, node.Nodes[i]);
                    }
                }
            }

        }


        /// <summary>
        /// The cast unboxes the status value stored under the status field name; it works only
        /// after Load has set statusFieldName.
        /// </summary>
        private exportCheckStatus GetNodeStatus(TreeListNode node)
        {
            return (exportCheckStatus)node.GetValue(statusFieldName);
        }

        /// <summary>
        /// Check or un-check a node.
        /// </summary>
        /// <param name="node">node</param>
        private void SetCheckedNode(TreeListNode node)
        {
            // Toggles one node, then pushes the new state down to all descendants, reports each
            // changed node to the tree driver and recomputes every ancestor. Disabled nodes are
            // left untouched and cause no cascade.
            exportCheckStatus status = GetNodeStatus(node);

            if (status == exportCheckStatus.DISABLE)
            {
                return;
            }

            // UNCHECK becomes CHECKED; CHECKED and HALFCHECKED both become UNCHECK, so clicking a
            // half-checked node clears its whole subtree.
            if (status == exportCheckStatus.UNCHECK)
            {
                status = exportCheckStatus.CHECKED;
            }
            else if ((status == exportCheckStatus.CHECKED) ||
                       (status == exportCheckStatus.HALFCHECKED))
            {
                status = exportCheckStatus.UNCHECK;
            }

            if ((exportCheckStatus)node[statusFieldName] != exportCheckStatus.DISABLE)
            {
                node[statusFieldName] = status;
                node[changeStatusFieldName] = exportChangeStatus.CHANGEDBYPARENT;
            }

            // For the four named states status is CHECKED or UNCHECK at this point, so the
            // children are set to it.
            if (status == exportCheckStatus.CHECKED || status == exportCheckStatus.UNCHECK) //change child node status, but not for HALFCHECKED status.
            {
                SetCheckedChildNodes(node, status);
            }
            m_treeDriver.changeBomStatus(node);
            // Ancestors are recomputed after the children, so their sibling counts see the new
            // statuses.
            SetCheckedParentNodes(node, status);
        }

        /// <summary>
        /// Check or un-check all child node.
        /// </summary>
        /// <param name="node">node</param>
        /// <param name="check">check or uncheck</param>
        private void SetCheckedChildNodes(TreeListNode node, exportCheckStatus check)
        {
            // Writes check into every non-disabled descendant. A disabled child keeps its status,
            // but when checking, its parent is set to HALFCHECKED because that child cannot be
            // checked. Example: checking a node with children A (UNCHECK) and B (DISABLE) leaves A
            // CHECKED, B DISABLE and the node HALFCHECKED.
            for (int i = 0; i < node.Nodes.Count; ++i)
            {
                if ((exportCheckStatus)node.Nodes[i][statusFieldName] != exportCheckStatus.DISABLE)
                {
                    node.Nodes[i][statusFieldName] = check;
                    node.Nodes[i][changeStatusFieldName] = exportChangeStatus.CHANGEDBYPARENT;
                }
                else
                {
                    if (check == exportCheckStatus.CHECKED)
                    {
                        node.SetValue(statusFieldName, exportCheckStatus.HALFCHECKED);
                        node.Nodes[i][changeStatusFieldName] = exportChangeStatus.CHANGEDBYPARENT;
                    }
                }
                m_treeDriver.changeBomStatus(node.Nodes[i]);

                // Recursion also enters disabled children, so their own non-disabled descendants
                // still receive the new status.
                SetCheckedChildNodes(node.Nodes[i], check);
            }
        }

        /// <summary>
        /// Check or un-check all parent node.
        /// </summary>
        /// <param name="node">node</param>
        /// <param name="check">check or uncheck</param>
        private void SetCheckedParentNodes(TreeListNode node, exportCheckStatus check)
        {
            // Walks from node up to the root. Each parent becomes CHECKED when all of its children
            // are CHECKED or HALFCHECKED, and HALFCHECKED otherwise, unless it is disabled.
            if (node.ParentNode != null)
            {
                int num = 0;
                foreach (TreeListNode sibling in node.ParentNode.Nodes)
                {
                    // This updated the number of child node status with check equals true
                    if ((exportCheckStatus)sibling[statusFieldName] == exportCheckStatus.CHECKED ||
                        (exportCheckStatus)sibling[statusFieldName] == exportCheckStatus.HALFCHECKED)
                    {
                        ++num;
                    }
                }

                // Example: three siblings, two CHECKED and one UNCHECK, gives num 2, which is not
                // 3, so the parent becomes HALFCHECKED. With all three unchecked, num is 0 and the
                // parent is still set to HALFCHECKED by the else branch.
                if ((num == node.ParentNode.Nodes.Count) && ((exportCheckStatus)node.ParentNode[statusFieldName] != exportCheckStatus.DISABLE))
                {
                    node.ParentNode[statusFieldName] = exportCheckStatus.CHECKED;
                    node.ParentNode[changeStatusFieldName] = exportChangeStatus.CHANGEDBYPARENT;
                }
                else if ((exportCheckStatus)node.ParentNode[statusFieldName] != exportCheckStatus.DISABLE)
                {
                    node.ParentNode[statusFieldName] = exportCheckStatus.HALFCHECKED;
                    node.ParentNode[changeStatusFieldName] = exportChangeStatus.CHANGEDBYPARENT;
                }
                m_treeDriver.changeBomStatus(node.ParentNode);

                // Continues upward; the parent's new status is what its own siblings are counted
                // against.
                SetCheckedParentNodes(node.ParentNode, check);
            }
        }


        private void m_exportSpecifyItemsTreeList_GetCustomNodeCellStyle(object sender, GetCustomNodeCellStyleEventArgs e)
        {
            // Disabled rows are drawn in a muted color, with a lighter color while the row has
            // focus.
            if ((exportCheckStatus)e.Node[statusFieldName] == exportCheckStatus.DISABLE)
            {
                if (e.Node.Focused)
                    e.Appearance.ForeColor = SystemColors.ControlLight;
                else
                    e.Appearance.ForeColor = Color.LightSlateGray;
            }
        }

        /// <summary>
        /// Get export items and ERP infomation.
        /// </summary>
        /// <param name="exportItems">export items id</param>
        private void GetData(List<long> exportItems)
        {
            try
            {
                // Fetches from the server only when the model lacks the BOM or the item list;
                // otherwise the cached model data is handed to the tree driver. Both sources fill
                // the driver and the model with the same objects.
                if (m_exportDataModel.BOM == null || m_exportDataModel.ItemsList == null)
                {
                    PkgItemsAndBOM pkgItemsAndBom = ERP.GetItemsAndBOMsFromItemIds(exportItems);

                    m_treeDriver.VirtualRootBom = pkgItemsAndBom.BOMItemInfo;
                    m_exportDataModel.BOM = pkgItemsAndBom.BOMItemInfo;

                    m_treeDriver.ItemInfoCollection = pkgItemsAndBom.ItemInfos;
                    m_exportDataModel.ItemsList = pkgItemsAndBom.ItemInfos;
                }
                else
                {
                    m_treeDriver.VirtualRootBom = m_exportDataModel.BOM;
                    m_treeDriver.ItemInfoCollection = m_exportDataModel.ItemsList;
                }

            }
            catch (Exception ex)
            {
                // Invoke blocks this worker until the dialog closes, so FinishGetData runs only
                // after the user has chosen.
                this.Invoke((MethodInvoker)delegate
                {
                    DialogResult dialogResult = Library.ShowMessage(
                            ex.Message, null,
                            Autodesk.DataManagement.Client.Framework.Forms.Currency.ButtonConfiguration.RetryCancel);
                    if (dialogResult == DialogResult.Retry)
                    {
                        // Clearing the flag lets ShowStep start a new background fetch.
                        m_hasPopulate = false;
                        ShowStep();
                    }
                    else
                    {
                        // On Cancel, the wait label shows the error text and Next stays disabled,
                        // so the page cannot advance.
                        SetWaitMessage(Resource.Message_Export_GetDataError);
                        m_wizard.NextButtonStyle.Enabled = false;
                        return;
                    }
                });
            }
        }

        private void SetWaitMessage(string msg)
        {
            // Re-enters itself on the UI thread when called from another thread, because the label
            // may only be changed there.
            if (this.InvokeRequired)
            {
                this.Invoke(new SetWaitMsgDelegate(SetWaitMessage), new object[] { msg });
                return;
            }
            this.m_lblWaitMessage.Text = msg;
        }



        /// <summary>
        /// Get export items and ERP infomation finish.
        /// </summary>
        /// <param name="result">The status of async call.</param>
        private void FinishGetData(IAsyncResult result)
        {
            // The async callback arrives on a worker thread, so the method re-invokes itself on
            // the UI thread and returns.
            if (this.InvokeRequired)
            {
                this.Invoke(new AsyncCallback(FinishGetData), new object[] { result });
                return;
            }

            // A null item list, as left by a failed fetch, skips everything here: the wait label
            // stays and the tree is not bound.
            if (this.m_exportDataModel.ItemsList != null)
            {
                // An empty result shows the no-data text and keeps Next disabled; m_isDataLoaded
                // stays false.
                if (this.m_exportDataModel.ItemsList.Count == 0)
                {
                    this.m_lblWaitMessage.Text = Resource.Message_NoDataInfo;
                    m_wizard.NextButtonStyle.Enabled = false;
                }
                else
                {
                    this.m_lblWaitMessage.Visible = false;
                    m_wizard.NextButtonStyle.Enabled = true;
                    this.m_isDataLoaded = true;
                }

                // The driver is bound to the tree list only after the data is in place, whether or
                // not any items came back.
                this.m_treeDriver.SetControl = this.m_exportSpecifyItemsTreeList;
            }
        }

        #endregion

        #region Imextend udp exist
        /// <summary>
        /// Returns false at once when no user-defined property definitions exist. Otherwise it
        /// returns true as soon as any entry in the export detail list has an item with at least
        /// one UDP. Example: two definitions, three detail entries, and only the third item has
        /// UDPs gives true.
        /// </summary>
        private bool IsUDPExisting()
        {
            bool bExist = false;
            IList<Connectivity.Request.Foundation.Currency.PropertyDefinition> items = PSEnumNames.UserDefinedProperties;

            if (items != null && items.Count > 0)
            {
                bExist = true;
            }
            else
                return bExist;

            bExist = false;
            ItemInfo itemInfoCur = null;

            // Reads the detail list, so RefreshItemExportDetailInfo must rebuild that list before
            // calling this.
            foreach (ItemExportDetailInfo itemExpDet in this.m_exportDataModel.ItemExpDetList)
            {
                itemInfoCur = itemExpDet.itemBasicInfo;

                if (this.IsItemExistingUDP(itemInfoCur))
                {
                    bExist = true;
                    break;
                }
            }

            return bExist;
        }

        /// <summary>
        /// Depth-first walk over the BOM tree below root; root itself gets no entry. Each item
        /// marked Succeed adds one detail entry with its item record, quantity and detail ID.
        /// </summary>
        private void GetExportDetailInfo(BOMItemInfo root)
        {
            ItemExportDetailInfo itemExpDet;

            foreach (BOMItemInfo item in root.BOM)
            {
                if (item.Succeed)
                {
                    itemExpDet = new ItemExportDetailInfo();

                    // ItemIndex is used as a position in ItemsList, so every Succeed item's index
                    // must be within that list.
                    itemExpDet.itemBasicInfo = this.m_exportDataModel.ItemsList[item.ItemIndex];
                    itemExpDet.itemQuantity = item.Quantity;
                    itemExpDet.detailID = item.DetailID;

                    this.m_exportDataModel.ItemExpDetList.Add(itemExpDet);
                }

                // Recursion runs even for items that did not succeed, so successful items below
                // them are still collected.
                GetExportDetailInfo(item);
            }
        }

        //This is a function to check item latest versions are Obsolete or not
        private bool  CheckLatestObsolete()
        {
            // Builds one reason per selected item whose latest version is obsolete. If there is
            // any, a Yes/No warning lists them and only Yes lets the step continue; with none, it
            // returns true without a dialog.
            ArrayList reasonPairs = new ArrayList();

            foreach (ItemInfo eachItem in this.m_treeDriver.SelectedItems)
            {
                if (eachItem.TipObsolete)
                {
                    reasonPairs.Add(new RestrictionReasonPair(
                       string.Format(Resource.Item_Restriction_Affected_Object, eachItem.Number),
                       Resource.Item_Latest_Obsolete_Restriction_Content
                       ));
                }
            }
            if (reasonPairs.Count > 0)
            {
                RestrictionsDialog restrictions = new RestrictionsDialog(reasonPairs);
                restrictions.ItemsDisplay = reasonPairs.Count > 0;
                restrictions.SetMessagesExplicit(
                    Resource.Item_Latest_Obsolete_Restriction_Title,
                    Resource.Item_Latest_Obsolete_Restriction_Info,
                    Resource.Item_Latest_Obsolete_Restriction_Question,
                    Resource.Item_Latest_Obsolete_Restriction_List_Text
                );
                restrictions.Type = RestrictionsDialog.DialogType.Warning;
                restrictions.Buttons = RestrictionsDialog.ButtonConfiguration.YesNo;
                // ShowDialog blocks until the user answers; No makes ValidateStep return false.
                return (restrictions.ShowDialog() == DialogResult.Yes);
            }
            return true;
        }
        /// <summary>
        /// Refresh the variable ItemExportDetailInfo
        /// </summary>
        ///
        private void RefreshItemExportDetailInfo()
        {
            // Cleared first so that pressing Next again after going back does not add duplicate
            // entries.
            this.m_exportDataModel.ItemExpDetList.Clear();
            
            GetExportDetailInfo(this.m_exportDataModel.BOM);

            // Must follow the rebuild, since IsUDPExisting reads the new detail list.
            this.m_exportDataModel.IsUDPExisting = IsUDPExisting();
        }

        /// <summary>
        /// Check whether the passed in ItemInfo instance is with UDP infomation
        /// </summary>
        /// <param name="ii"></param>
        /// <returns></returns>
        private bool IsItemExistingUDP(ItemInfo ii)
        {
            bool bRes = false;

            // A null item, a null UDP collection and an empty UDP collection all give false.
            if(ii != null && ii.UDPs != null && ii.UDPs.Count > 0)
            {
                bRes = true;
            }

            return bRes;
        }
        #endregion

        #region IWizardFlow Members

        public bool OnNextButtonPressed(WizardDialog workFlow)
        {
            // Blocks Next while the fetch is still running, or after it failed or returned no
            // items.
            if (!m_isDataLoaded)
            {
                return false;//to forbbiden entering next step
            }
            m_justCreatedPage = false;
            return ValidateStep();
        }


        /// <summary>
        /// Pressed the back button
        /// </summary>
        /// <param name="workFlow">WizardDialog</param>
        /// <returns>cancel else</returns>
        public bool OnBackButtonPressed(WizardDialog workFlow)
        {
            // Clearing the flag lets later Layout events reapply the button setup; going back is
            // always allowed.
            m_justCreatedPage = false;
            return true;
        }
        #endregion

        /// <summary>
        /// The right button click menu event process
        /// </summary>
        /// <param name="sender">Event Sender</param>
        /// <param name="e">Event param</param>
        private void m_exportSpecifyItemsTreeList_PopupMenuShowing(object sender,
            DevExpress.XtraTreeList.PopupMenuShowingEventArgs e)
        {
            // Leaves the menu unchanged when no column is visible.
            if (m_exportSpecifyItemsTreeList.VisibleColumns.Count <= 0)
            {
                return;
            }

            TreeListHitInfo hitInfo = m_exportSpecifyItemsTreeList.CalcHitInfo(e.Point);

            if (hitInfo.HitInfoType == HitInfoType.Cell)
            {
                // On a cell, removes the menu item at position 2, which requires the menu to hold
                // at least three items.
                e.Menu.Items.RemoveAt(2);
            }
        }
    }
}
