/*
 * Tree node heading a group whose text shows its child count through MessageFormat. UpdateCount
 * must be called after children change, as Reset does.
 */
using System;
using System.Windows.Forms;

namespace TalnoVel.Controls
{
    public class HeadTreeNode : TreeNode
    {
        public string MessageFormat = "{0}";

        public HeadTreeNode(int index)
        {
            ImageIndex = SelectedImageIndex = index;
            UpdateCount();
        }

        public void UpdateCount()
        {
            Text = string.Format(MessageFormat, Nodes.Count);
        }

        public void Reset()
        {
            Nodes.Clear();
            UpdateCount();
        }
    }
}
