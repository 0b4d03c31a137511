using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Connectivity.Explorer.Framework;
using Connectivity.Services.Item;

namespace Connectivity.Explorer.Item
{
    /// <summary>
    /// Picks the earlier revision an item is restored to, and whether only its files are restored
    /// (offered only when the item has file links).
    /// </summary>
    public class RestoreItemForm : ExplorerDialog
    {
        private ListView m_revisionListView;
        private CheckBox m_restoreFileOnlyCheckBox;
        private Button m_okButton;
        private Button m_cancelButton;
        private List<ItemRevision> m_releasedRevisions = new List<ItemRevision>();
        private bool m_fileLinks = true;

        public RestoreItemForm()
        {
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(420, 300);

            m_revisionListView = new ListView();
            m_revisionListView.Name = "m_revisionListView";
            m_revisionListView.Dock = DockStyle.Fill;
            m_revisionListView.View = View.Details;
            m_revisionListView.FullRowSelect = true;
            m_revisionListView.MultiSelect = false;
            m_revisionListView.HideSelection = false;
            m_revisionListView.Columns.Add(Resource.IDS_ITEM_RESTORE_ITEM, 160);
            m_revisionListView.Columns.Add(Resource.IDS_ITEM_RESTORE_COMMENT, 220);
            m_revisionListView.SelectedIndexChanged += delegate { m_okButton.Enabled = m_revisionListView.SelectedIndices.Count == 1; };

            m_restoreFileOnlyCheckBox = new CheckBox();
            m_restoreFileOnlyCheckBox.Name = "m_restoreFileOnlyCheckBox";
            m_restoreFileOnlyCheckBox.Dock = DockStyle.Bottom;
            m_restoreFileOnlyCheckBox.Text = Resource.IDS_ITEM_RESTORE_BAR_LABEL;

            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.Dock = DockStyle.Bottom;
            buttons.FlowDirection = FlowDirection.RightToLeft;
            buttons.Height = 34;
            m_cancelButton = new Button();
            m_cancelButton.Text = "Cancel";
            m_cancelButton.DialogResult = DialogResult.Cancel;
            m_okButton = new Button();
            m_okButton.Text = "OK";
            m_okButton.DialogResult = DialogResult.OK;
            m_okButton.Enabled = false;
            buttons.Controls.Add(m_cancelButton);
            buttons.Controls.Add(m_okButton);

            Controls.Add(m_revisionListView);
            Controls.Add(m_restoreFileOnlyCheckBox);
            Controls.Add(buttons);
            AcceptButton = m_okButton;
            CancelButton = m_cancelButton;
        }

        /// <summary>The revisions the item can go back to.</summary>
        public List<ItemRevision> ReleasedRevisions
        {
            get { return m_releasedRevisions; }
            set { m_releasedRevisions = value ?? new List<ItemRevision>(); }
        }

        /// <summary>Whether the item has file links (without, only the item is restored).</summary>
        public bool FileLinks
        {
            get { return m_fileLinks; }
            set { m_fileLinks = value; }
        }

        /// <summary>Fills the list (the newest revision first) and sets the title.</summary>
        public void InitializeForm(string title)
        {
            Text = title;
            m_revisionListView.Items.Clear();
            for (int i = m_releasedRevisions.Count - 1; i >= 0; i--)
            {
                ItemRevision revision = m_releasedRevisions[i];
                ListViewItem row = new ListViewItem(revision.Revision);
                row.SubItems.Add(revision.Description ?? string.Empty);
                row.Tag = revision;
                m_revisionListView.Items.Add(row);
            }
            m_restoreFileOnlyCheckBox.Enabled = m_fileLinks;
            m_restoreFileOnlyCheckBox.Checked = false;
        }

        public ItemRevision ItemRevisionSelected
        {
            get { return m_revisionListView.SelectedItems.Count == 1 ? m_revisionListView.SelectedItems[0].Tag as ItemRevision : null; }
        }

        public bool RestoreFileOnly
        {
            get { return m_fileLinks && m_restoreFileOnlyCheckBox.Checked; }
        }
    }
}
