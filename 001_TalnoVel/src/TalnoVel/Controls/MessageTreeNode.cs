/*
 * Tree node for one message that can lay a clickable LinkLabel over its row inside the TreeView.
 * ShowLink builds the label at the node's bounds, and UpdateLink moves it to the node's current
 * position. HideLink hides and drops it. Clicking the label raises LinkClicked with the Owner
 * node's text as the action. FullExtentWidth reports the label's right edge, or 0 when there is no
 * label.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TalnoVel.Controls
{
    public class MessageTreeNode : TreeNode
    {
        public MessageTreeNode(string text, int index)
        {
            // Line breaks become two spaces so the message fits one row, e.g. "a\nb" becomes "a
            // b".
            Text = text.Replace(Environment.NewLine, "  ").Replace("\n", "  ");
            ImageIndex = SelectedImageIndex = index;
        }

        #region - Properties - 

        public TreeNode Owner
        {
            get{return m_owner;}
            set{m_owner = value;}
        }

         int Width
        {
            // Larger of the node's bounds width and the measured text width in the tree font, plus
            // 20, e.g. 120 and 150 give 170; needs m_linkLabel for its graphics.
            get{return Math.Max(Bounds.Size.Width, (int)m_linkLabel.CreateGraphics().MeasureString(Text,TreeView.Font).Width) + 20;}
        }
        public int FullExtentWidth
        {
            get
            {
                if(m_linkLabel != null)
                    return m_linkLabel.Location.X + Width;
                return 0;
            }
        }
        #endregion
        
        #region - Utilities -
        public void ShowLink()
        {
            // The node must already belong to a TreeView, whose font and Controls collection are
            // used.
            m_linkLabel = new LinkLabel();
            // The label font is half a point smaller than the tree's.
            m_linkLabel.Font = new Font(TreeView.Font.FontFamily,TreeView.Font.Size - 0.5f);
            m_linkLabel.Text = Text;
            m_linkLabel.Location = new Point(Bounds.Location.X, Bounds.Location.Y);
            m_linkLabel.Size = new Size(Width, Bounds.Size.Height);
            m_linkLabel.BorderStyle = BorderStyle.None;
            m_linkLabel.Visible = true;
            m_linkLabel.BackColor = SystemColors.Window;
            m_linkLabel.TextAlign = ContentAlignment.MiddleLeft;
            m_linkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(LinkLabel_LinkClicked);
            m_linkLabel.ActiveLinkColor = Color.Blue;
            ToolTip toolTip = new ToolTip();
            toolTip.SetToolTip(m_linkLabel, m_linkLabel.Text);
            TreeView.Controls.Add(m_linkLabel);
        }
        
        public void HideLink()
        {
            if(m_linkLabel != null)
                m_linkLabel.Visible = false;
            // The label stays in TreeView.Controls but hidden; afterwards UpdateLink does nothing
            // and FullExtentWidth returns 0.
            m_linkLabel = null;
        }
        
        public void UpdateLink()
        {
            if(m_linkLabel != null)
                m_linkLabel.Location = new Point(Bounds.Location.X, Bounds.Location.Y);
        }
        #endregion

        #region - Events -

        LinkLabel m_linkLabel = null;
        TreeNode  m_owner = null;

        public event CheckView.MessageLinkClickedHandler LinkClicked;

        void LinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Owner must be set and a handler attached, since neither is checked for null.
            LinkClicked(this, new MessageLinkClickedEventArgs(Owner.Text));
        }

        #endregion
    }

    #region - Event Args -

    public class MessageLinkClickedEventArgs : EventArgs
    {
        public string Action;
        public MessageLinkClickedEventArgs(string action)
        {
            Action = action;
        }
    }
    #endregion
}
