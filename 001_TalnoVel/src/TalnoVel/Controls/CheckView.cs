/*
 * A results panel that sorts check outcomes under three fixed head nodes (success, failure,
 * warning) in a tree view that never scrolls itself. Instead, the tree is resized row by row and
 * the surrounding control scrolls. Prepare must run before anything else: it caches the layout,
 * builds the fonts, hooks the mouse wheel and builds the empty tree. AddCheckResult and the
 * expand/collapse handlers each save the scroll position, change the tree's height, show or hide
 * message links, recompute the link positions and width, and then restore the scroll position
 * through BeginInvoke. PrintTree flattens the tree into a list that the print handler draws page
 * by page, advancing a shared cursor.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.ComponentModel;
using System.Windows.Forms;

namespace TalnoVel.Controls
{
    public class CheckView : UserControl
    {
        public delegate void LogLinkClickedHandler(object sender, EventArgs e);
        public delegate void MessageLinkClickedHandler(object sender, MessageLinkClickedEventArgs e);

        /// <summary>
        /// Matches ResetAutoScrollPosition so it can be queued with BeginInvoke, which runs the
        /// scroll restore after the current layout work has finished.
        /// </summary>
        public delegate void AutoScrollPositionDelegate(ScrollableControl sender, Point p);

        private Label ResultsLbl;
        private Label GreyBar;
        private ImageList MasterImageList;
        private TreeView ResultsTreeView;
        private PrintDialog m_PrintDialog;
        private PrintDocument m_PrintDocument;
        private IContainer components;

        private Font m_titleFont;
        private Font m_messageFont;

        /// <summary>
        /// Root indexes returned by Nodes.Add in InitializeView; SetResultsState uses
        /// m_failureNode_i to find the failure node again.
        /// </summary>
        private int m_successNode_i;
        private int m_failureNode_i;
        private int m_warningNode_i;

        public event LogLinkClickedHandler LogLinkClicked;
        public event MessageLinkClickedHandler MessageLinkClicked;

        /// <summary>
        /// The three head nodes are created once and reused: InitializeView resets them and adds
        /// them back as the tree's roots.
        /// </summary>
        private HeadTreeNode SuccessNode = new HeadTreeNode (MasterImageListIndex.Success);
        private HeadTreeNode FailureNode = new HeadTreeNode (MasterImageListIndex.Failure);
        private HeadTreeNode WarningNode = new HeadTreeNode (MasterImageListIndex.Warning);

        /// <summary>
        /// Depth-first snapshot of the tree built by PrintTree; m_currentPrintNode is the read
        /// cursor that carries over from one PrintPage call to the next.
        /// </summary>
        private System.Collections.ArrayList m_printNodes = new System.Collections.ArrayList();
        private int m_currentPrintNode;

        /// <summary>
        /// Created in StoreControlSizes, so it is null until Prepare has run.
        /// </summary>
        private CacheControlsPositionAndLocation Cache;
        /// <summary>
        /// Widest FullExtentWidth among expanded message nodes, as last returned by
        /// UpdateLinkPositions; 0 when none is expanded.
        /// </summary>
        private int MessageTreeNode_MaxWidth;

        /// <summary>
        /// One flattened tree row: its nesting depth, image and text.
        /// </summary>
        private class PrintNode
        {
            public int Indent;
            public int ImageIndex;
            public string Text;
        }

        public CheckView()
        {
            this.InitializeComponent();
        }

        protected override void Dispose (bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose ();
            }
            base.Dispose (disposing);
        }

        #region Component Designer generated code
        private void InitializeComponent ()
        {
            this.components = new System.ComponentModel.Container ();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager (typeof (CheckView));
            this.ResultsLbl = new System.Windows.Forms.Label ();
            this.GreyBar = new System.Windows.Forms.Label ();
            this.ResultsTreeView = new System.Windows.Forms.TreeView ();
            this.MasterImageList = new System.Windows.Forms.ImageList (this.components);
            this.m_PrintDialog = new System.Windows.Forms.PrintDialog ();
            this.m_PrintDocument = new System.Drawing.Printing.PrintDocument ();
            this.SuspendLayout ();
            //
            // ResultsLbl
            //
            resources.ApplyResources (this.ResultsLbl, "ResultsLbl");
            this.ResultsLbl.Name = "ResultsLbl";
            //
            // GreyBar
            //
            this.GreyBar.BackColor = System.Drawing.SystemColors.ControlLight;
            resources.ApplyResources (this.GreyBar, "GreyBar");
            this.GreyBar.Name = "GreyBar";
            //
            // ResultsTreeView
            //
            this.ResultsTreeView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources (this.ResultsTreeView, "ResultsTreeView");
            this.ResultsTreeView.ImageList = this.MasterImageList;
            this.ResultsTreeView.ItemHeight = 18;
            this.ResultsTreeView.Name = "ResultsTreeView";
            // With scrolling off, the tree shows only as many rows as its height allows, which is
            // why every expand, collapse and add changes its Height.
            this.ResultsTreeView.Scrollable = false;
            this.ResultsTreeView.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler (this.ResultsTreeView_AfterCollapse);
            this.ResultsTreeView.BeforeCollapse += new System.Windows.Forms.TreeViewCancelEventHandler (this.ResultsTreeView_BeforeCollapse);
            this.ResultsTreeView.AfterExpand += new System.Windows.Forms.TreeViewEventHandler (this.ResultsTreeView_AfterExpand);
            //
            // MasterImageList
            //
            this.MasterImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer) (resources.GetObject ("MasterImageList.ImageStream")));
            this.MasterImageList.TransparentColor = System.Drawing.Color.White;
            this.MasterImageList.Images.SetKeyName (0, "SuccessTest.png");
            this.MasterImageList.Images.SetKeyName (1, "FailureTest.png");
            this.MasterImageList.Images.SetKeyName (2, "WarningTest.png");
            // Image index 3 is given to message nodes and is what the expand/collapse handlers
            // test for; index 4 is drawn as the indent marker when printing.
            this.MasterImageList.Images.SetKeyName (3, "");
            this.MasterImageList.Images.SetKeyName (4, "");
            //
            // m_PrintDialog
            //
            this.m_PrintDialog.AllowPrintToFile = false;
            this.m_PrintDialog.Document = this.m_PrintDocument;
            //
            // m_PrintDocument
            //
            this.m_PrintDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler (this.m_PrintDocument_PrintPage);
            //
            // CheckView
            //
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add (this.ResultsTreeView);
            this.Controls.Add (this.GreyBar);
            this.Controls.Add (this.ResultsLbl);
            this.Name = "CheckView";
            resources.ApplyResources (this, "$this");
            this.ResumeLayout (false);
        }
        #endregion

        /// <summary>
        /// The success format keeps a count placeholder by passing the literal "{0}" as the second
        /// argument. For example, a resource "{0} passed: {1}" with value "Install" becomes
        /// "Install passed: {0}". Each head node then refreshes its text with UpdateCount.
        /// </summary>
        public string OperationType
        {
            set
            {
                SuccessNode.MessageFormat = string.Format (Utility.ResourceFile.GetString ("SuccessCountMessage"), value, "{0}");
                SuccessNode.UpdateCount ();
                FailureNode.MessageFormat = Utility.ResourceFile.GetString ("FailureCountMessage");
                FailureNode.UpdateCount ();
                WarningNode.MessageFormat = Utility.ResourceFile.GetString ("WarningCountMessage");
                WarningNode.UpdateCount ();
            }
        }

        /// <summary>
        /// Result codes other than the three handled cases add nothing.
        /// </summary>
        public void AddCheckResult (BSCheck check)
        {
            switch (check.Result)
            {
                case ErrorCodes.SUCCESSFUL:
                    AddMessageNodes (check, SuccessNode);
                    break;

                case ErrorCodes.FAILURE:
                    AddMessageNodes (check, FailureNode);
                    break;

                case ErrorCodes.WARNING:
                    AddMessageNodes (check, WarningNode);
                    break;
            }
        }

        /// <summary>
        /// Does nothing when success is true. On failure it hides the grey bar, shifts the tree up
        /// by the bar's height into the freed space, and switches the label to the smaller help
        /// text. Expanding the failure node then fires AfterExpand, which grows the tree to fit.
        /// </summary>
        public void SetResultsState (bool success)
        {
            if (!success)
            {
                this.GreyBar.Visible = false;
                this.ResultsTreeView.Top -= this.GreyBar.Height;
                this.ResultsLbl.Font = m_messageFont;
                this.ResultsLbl.Text = Utility.ResourceFile.GetString ("ResultsHelpMessage");
            }

            if (!success)
            {
                this.ResultsTreeView.Nodes[m_failureNode_i].ExpandAll ();
            }
        }

        /// <summary>
        /// The sizes are cached before the fonts change. The title font is the label's size plus 2,
        /// bold, and is assigned first. The message font is built from that new font minus 2, so an
        /// 8.25pt label gives a 10.25pt bold title and an 8.25pt regular message font.
        /// </summary>
        public void Prepare ()
        {
            this.StoreControlSizes ();
            this.ResultsLbl.Font = m_titleFont = new Font (this.ResultsLbl.Font.FontFamily, this.ResultsLbl.Font.Size + 2.0f, FontStyle.Bold);
            m_messageFont = new Font (this.ResultsLbl.Font.FontFamily, this.ResultsLbl.Font.Size - 2.0f, FontStyle.Regular);
            this.ResultsTreeView.MouseWheel += new MouseEventHandler (ResultsTreeView_MouseWheel);
            this.InitializeView ();
        }

        /// <summary>
        /// BeginUpdate/EndUpdate wrap the clear-and-add so the tree redraws once. The label text is
        /// read again from resources because SetResultsState may have replaced it with the help
        /// message.
        /// </summary>
        private void InitializeView ()
        {
            // Empty out the tree
            SuccessNode.Reset ();
            FailureNode.Reset ();
            WarningNode.Reset ();

            this.ResultsTreeView.BeginUpdate ();
            this.ResultsTreeView.Nodes.Clear ();
            m_successNode_i = this.ResultsTreeView.Nodes.Add (SuccessNode);
            m_failureNode_i = this.ResultsTreeView.Nodes.Add (FailureNode);
            m_warningNode_i = this.ResultsTreeView.Nodes.Add (WarningNode);
            this.ResultsTreeView.EndUpdate ();

            // Set UI state for running results
            this.GreyBar.Visible = true;
            this.ResultsLbl.Font = this.m_titleFont;

            System.Resources.ResourceManager resources = new System.Resources.ResourceManager (typeof (CheckView));
            this.ResultsLbl.Text = resources.GetString ("ResultsLbl.Text");
        }

        /// <summary>
        /// Re-raises the click to this control's subscribers, keeping the original sender.
        /// </summary>
        private void LogFileLinkLabel_LinkClicked (object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.LogLinkClicked (sender, e);
        }

        private void MessageLink_Clicked (object sender, MessageLinkClickedEventArgs e)
        {
            this.MessageLinkClicked (sender, e);
        }

        /// <summary>
        /// The action node gets its head node's image, so it shows the same status icon. The tree
        /// only grows by one row when the head is expanded, because a collapsed head hides the new
        /// row. A message child is added only for a non-empty message; its link clicks are
        /// forwarded through MessageLink_Clicked.
        /// </summary>
        private void AddMessageNodes (BSCheck check, HeadTreeNode headNode)
        {
            Point scrollPos = this.AutoScrollPosition;

            // Add a node for the name of the action
            TreeNode actionNode = new TreeNode (check.Action, headNode.ImageIndex, headNode.ImageIndex);
            headNode.Nodes.Add (actionNode);
            headNode.UpdateCount ();
            if (headNode.IsExpanded)
            {
                this.AdjustHeight (headNode.TreeView.ItemHeight);
            }

            if (check.Message != string.Empty)
            {
                MessageTreeNode messageNode = new MessageTreeNode (check.Message, 3);
                messageNode.Owner = actionNode;
                messageNode.LinkClicked += new MessageLinkClickedHandler (this.MessageLink_Clicked);
                actionNode.Nodes.Add (messageNode);

                if (actionNode.IsExpanded)
                {
                    this.AdjustHeight (actionNode.TreeView.ItemHeight);
                }
            }

            this.UpdateLinkPositions ();

            this.BeginInvoke (new AutoScrollPositionDelegate (ResetAutoScrollPosition), this, scrollPos);
            this.ResultsTreeView.Refresh ();
        }

        /// <summary>
        /// The height grows by one ItemHeight per direct child, because CalculateHeightChange
        /// collapses any expanded children first. With 4 actions and ItemHeight 18 the tree grows
        /// by 72. The branches tell apart a node whose own image is 3, a node whose first child has
        /// image 3 (an action over its message), and a head node, where links are shown only for
        /// children that are still expanded.
        /// </summary>
        private void ResultsTreeView_AfterExpand (object sender, TreeViewEventArgs e)
        {
            Point scrollPos = this.AutoScrollPosition;
            this.AdjustHeight (this.CalculateHeightChange (e.Node));

            if (e.Node.ImageIndex == 3)
            {
                MessageTreeNode messageNode = e.Node.Nodes[0] as MessageTreeNode;

                // expanded message nodes
                messageNode.ShowLink ();
            }
            else if (e.Node.Nodes[0].ImageIndex == 3)
            {
                MessageTreeNode messageNode = e.Node.Nodes[0] as MessageTreeNode;

                // expanded action nodes (top nodes)
                messageNode.ShowLink ();
            }
            else
            {
                // expanded top nodes and non-action nodes
                for (TreeNode node = e.Node.FirstNode; node != null; node = node.NextNode)
                {
                    if (node.IsExpanded)
                    {
                        MessageTreeNode messageNode = node.Nodes[0] as MessageTreeNode;
                        messageNode.ShowLink ();
                    }
                }
            }

            // Update link locations
            this.MessageTreeNode_MaxWidth = this.UpdateLinkPositions ();
            this.AdjustWidth (this.MessageTreeNode_MaxWidth);

            this.BeginInvoke (new AutoScrollPositionDelegate (ResetAutoScrollPosition), this, scrollPos);
        }

        /// <summary>
        /// Runs before the rows disappear, so the height shrinks by the same child-row count that
        /// AfterExpand added, and links are hidden while the message nodes still exist.
        /// </summary>
        private void ResultsTreeView_BeforeCollapse (object sender, TreeViewCancelEventArgs e)
        {
            Point scrollPos = this.AutoScrollPosition;
            this.AdjustHeight (-this.CalculateHeightChange (e.Node));

            if (e.Node.ImageIndex == 3)
            {
                MessageTreeNode messageNode = e.Node.Nodes[0] as MessageTreeNode;

                // collapsed message nodes
                messageNode.HideLink ();
            }
            else if (e.Node.Nodes[0].ImageIndex == 3)
            {
                MessageTreeNode messageNode = e.Node.Nodes[0] as MessageTreeNode;

                // collapsed action nodes (top nodes)
                messageNode.HideLink ();
            }
            else
            {
                // collapsed top nodes and non-action nodes
                for (TreeNode node = e.Node.FirstNode; node != null; node = node.NextNode)
                {
                    if (node.IsExpanded)
                    {
                        MessageTreeNode messageNode = node.Nodes[0] as MessageTreeNode;
                        messageNode.HideLink ();
                    }
                }
            }

            this.BeginInvoke (new AutoScrollPositionDelegate (ResetAutoScrollPosition), this, scrollPos);
        }

        /// <summary>
        /// Link positions and width are recomputed only after the collapse, once the tree's layout
        /// reflects the removed rows.
        /// </summary>
        private void ResultsTreeView_AfterCollapse (object sender, TreeViewEventArgs e)
        {
            // Update link locations and reset height and width values
            this.MessageTreeNode_MaxWidth = this.UpdateLinkPositions ();
            this.AdjustWidth (this.MessageTreeNode_MaxWidth);
        }

        /// <summary>
        /// Returns direct children × ItemHeight; 3 children at 18 pixels give 54. As a side effect
        /// it collapses every expanded child, which keeps the computed height true to one row per
        /// child.
        /// </summary>
        private int CalculateHeightChange (TreeNode node)
        {
            int totalHeight = 0;
            int itemHeight = node.TreeView.ItemHeight;
            for (TreeNode test = node.FirstNode; test != null; test = test.NextNode)
            {
                totalHeight += itemHeight;
                if (test.IsExpanded) { test.Collapse (); }
            }
            return (totalHeight);
        }

        private void AdjustHeight (int deltaHeight)
        {
            this.ResultsTreeView.Height += deltaHeight;
        }

        /// <summary>
        /// A width of 0 means no message link is visible, so the cached widths are restored.
        /// Otherwise the widest of the stored maximum, the control width and newWidth is used, and
        /// the tree and bar stretch to it less their left offset and 5 pixels. For example, max
        /// 600, Width 400 and Left 10 give a tree width of 585.
        /// </summary>
        private void AdjustWidth (int newWidth)
        {
            if (newWidth == 0)
            {
                this.Cache.ResetWidths ();
            }
            else
            {
                int width = Math.Max (this.MessageTreeNode_MaxWidth, Math.Max (this.Width, newWidth));
                this.ResultsTreeView.Width = width - this.ResultsTreeView.Left - 5;
                this.GreyBar.Width = width - this.GreyBar.Left - 5;
            }
        }

        /// <summary>
        /// AutoScrollPosition is read back as negative offsets but set with positive ones, so a
        /// saved (0, -120) must be written as (0, 120).
        /// </summary>
        private void ResetAutoScrollPosition (ScrollableControl sender, Point p)
        {
            // Adjust the position to non-negative scroll position values
            p.X = Math.Abs (p.X);
            p.Y = Math.Abs (p.Y);
            sender.AutoScrollPosition = p;
        }

        /// <summary>
        /// Registered after Cache.OnResize, so the cache sees the new size before the widths are
        /// recalculated.
        /// </summary>
        private void Resized (object sender, EventArgs e)
        {
            this.AdjustWidth (this.Width);
        }

        #region Printing
        /// <summary>
        /// The list is filled only when the user confirms the dialog; Print then raises PrintPage
        /// once per page until HasMorePages is false.
        /// </summary>
        public void PrintTree ()
        {
            this.m_PrintDialog.UseEXDialog = true;
            DialogResult result = this.m_PrintDialog.ShowDialog ();
            if (result == DialogResult.OK)
            {
                foreach (TreeNode node in this.ResultsTreeView.Nodes)
                {
                    this.AddPrintNode (node, 0);
                }
                this.m_PrintDocument.Print ();
            }
        }

        /// <summary>
        /// Pre-order walk, so each parent precedes its children and Indent equals depth from the
        /// root.
        /// </summary>
        private void AddPrintNode (TreeNode node, int indent)
        {
            PrintNode printNode = new PrintNode ();
            printNode.Indent = indent;
            printNode.ImageIndex = node.ImageIndex;
            printNode.Text = node.Text;
            this.m_printNodes.Add (printNode);

            foreach (TreeNode child in node.Nodes)
            {
                this.AddPrintNode (child, indent + 1);
            }
        }

        /// <summary>
        /// Row height is the larger of the font height and the first image's height, plus 2. Rows
        /// are counted from 1, so the first band below the top margin stays empty and row &lt; rows
        /// caps the page. For example, a 900-pixel margin with 20-pixel rows gives rows = 45 and
        /// prints 44 nodes. Each indent level moves the row 37 pixels right; indented rows also
        /// draw image 4 before the icon.
        /// </summary>
        private void m_PrintDocument_PrintPage (object sender, PrintPageEventArgs e)
        {
            Font textFont = this.ResultsTreeView.Font;
            float rowHeight = textFont.GetHeight (e.Graphics);
            if (this.MasterImageList.Images.Count > 0 && rowHeight < this.MasterImageList.Images[0].Height)
            {
                rowHeight = this.MasterImageList.Images[0].Height;
            }

            rowHeight += 2;
            float top = e.MarginBounds.Top;
            float rows = (e.MarginBounds.Height / rowHeight);
            float margin = 5;
            float indentWidth = 32 + margin;

            for (int row = 1; row < rows && this.m_currentPrintNode < this.m_printNodes.Count; row++)
            {
                PrintNode node = this.m_printNodes[this.m_currentPrintNode] as PrintNode;
                float left = e.MarginBounds.Left + (node.Indent * indentWidth);
                float y = top + (row * rowHeight);

                // Draw indent
                if (node.Indent > 0)
                {
                    Image indentImage = this.MasterImageList.Images[4];
                    e.Graphics.DrawImage (indentImage, left, y);
                    left += indentImage.Width;
                }

                // Draw icon
                Image image = this.MasterImageList.Images[node.ImageIndex];
                e.Graphics.DrawImage (image, left, y);
                left += image.Width + margin;

                // Draw text
                e.Graphics.DrawString (node.Text, textFont, Brushes.Black, left, y);

                this.m_currentPrintNode++;
            }

            // The cursor is left where this page stopped, so the next PrintPage call continues
            // from the next unprinted node.
            e.HasMorePages = (this.m_currentPrintNode < this.m_printNodes.Count);
        }
        #endregion

        #region Cache Functions
        /// <summary>
        /// Subscribes both handlers to Resize, so the cache is updated on every resize.
        /// </summary>
        private void StoreControlSizes ()
        {
            this.Cache = new CacheControlsPositionAndLocation (this);
            this.Resize += new EventHandler (Cache.OnResize);
            this.Resize += new EventHandler (Resized);
        }

        /// <summary>
        /// Restores the layout captured when Prepare called StoreControlSizes.
        /// </summary>
        private void ResetControlSizes ()
        {
            this.Cache.Restore ();
        }
        #endregion

        #region Reset Function
        /// <summary>
        /// CollapseAll fires the collapse handlers, which shrink the tree and hide links before the
        /// nodes are cleared. The rebuild and size restore run inside SuspendLayout so they lay out
        /// once.
        /// </summary>
        public void Reset ()
        {
            this.ResultsTreeView.CollapseAll ();
            this.AutoScrollPosition = new Point (0, 0);
            this.Refresh ();

            this.SuspendLayout ();

            // Clear UI
            this.InitializeView ();

            // Reset control sizes
            this.ResetControlSizes ();

            this.ResumeLayout ();
        }
        /// <summary>
        /// The tree cannot scroll, so wheel input is passed to this control's own scrolling.
        /// </summary>
        private void ResultsTreeView_MouseWheel (object sender, MouseEventArgs e)
        {
            this.OnMouseWheel (e);
        }
        #endregion
        /// <summary>
        /// Visits each root and its children. Every expanded second-level node is expected to have
        /// a MessageTreeNode as its first child; that node's link is moved and its full width
        /// tracked. Returns 0 when nothing is expanded, which AdjustWidth treats as a reset.
        /// </summary>
        private int UpdateLinkPositions ()
        {
            int maxWidth = 0;
            for (TreeNode nodeA = this.ResultsTreeView.TopNode; nodeA != null; nodeA = nodeA.NextNode)
            {
                for (TreeNode nodeB = nodeA.FirstNode; nodeB != null; nodeB = nodeB.NextNode)
                {
                    if (nodeB.IsExpanded)
                    {
                        MessageTreeNode messageNode = nodeB.FirstNode as MessageTreeNode;
                        messageNode.UpdateLink ();
                        maxWidth = Math.Max (maxWidth, messageNode.FullExtentWidth);
                    }
                }
            }
            return (maxWidth);
        }
    }
}
