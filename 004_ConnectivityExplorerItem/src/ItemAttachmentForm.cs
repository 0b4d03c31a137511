/*
 * Dialog that lists an item's revisions and shows the attachments of each through a
 * FileAttachmentsControl, with this form serving as its IFileAttachmentsContainer. The constructor
 * builds m_revisions: one iteration per revision, ordered oldest first, with the edited revision
 * last. The container members answer from that list, fetching a revision's attachments from
 * ItemServices by its iteration id. OK is enabled only in EDIT_MODE and NEW_MODE; it reads the
 * pinned attachments from the control and writes them to the edited iteration.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Connectivity.Application.VaultBase;
using Connectivity.Explorer.Framework;
using Connectivity.Services.Item;

namespace Connectivity.Explorer.Item
{
    /// <summary>
    /// Shows the files attached to an item, revision by revision, and lets the user change the
    /// attachments of the iteration being edited; OK stores them on that iteration.
    /// </summary>
    public class ItemAttachmentForm : ExplorerDialog, IFileAttachmentsContainer
    {
        private FileAttachmentsControl m_attachmentsControl;
        private Button m_okButton;
        private Button m_cancelButton;
        private ItemRevision m_itemRevision;
        private ItemDataMgr m_itemDataMgr;
        private ComponentMode m_mode;
        private List<ItemRevision> m_revisions;
        private int m_currentRevision;

        public ItemAttachmentForm(ItemRevision itemRevision, ItemDataMgr itemDataMgr, ComponentMode mode, ExplorerCommandContext context)
        {
            m_itemRevision = itemRevision;
            m_itemDataMgr = itemDataMgr;
            m_mode = mode;

            // One entry per revision (its last iteration), oldest first; the revision being edited
            // is the iteration at hand.
            m_revisions = new List<ItemRevision>();
            // Each history iteration first removes any earlier entry with the same RevisionID and
            // is then appended. A revision therefore keeps its newest iteration and sits where
            // that iteration's CreateDate puts it. Example: A1, A2, B1 in date order give [A2,
            // B1]; a later A3 would give [B1, A3]. In NEW_MODE no history is read.
            if (mode != ComponentMode.NEW_MODE)
            {
                List<ItemRevision> history = itemDataMgr.GetItemRevisionHistory(itemRevision);
                foreach (ItemRevision iteration in history.OrderBy(r => r.CreateDate))
                {
                    m_revisions.RemoveAll(r => r.RevisionID == iteration.RevisionID);
                    m_revisions.Add(iteration);
                }
            }
            // The iteration being edited replaces its revision's entry and goes last. The list
            // therefore always has at least one entry, and its last entry is the iteration OK
            // writes to.
            m_revisions.RemoveAll(r => r.RevisionID == itemRevision.RevisionID);
            m_revisions.Add(itemRevision);

            Text = string.Format("{0} - {1}", Resource.IDS_ATTACHFILESDIALOGTITLE, itemRevision.ItemNumber);
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(640, 400);

            m_attachmentsControl = new FileAttachmentsControl();
            m_attachmentsControl.Dock = DockStyle.Fill;

            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.Dock = DockStyle.Bottom;
            buttons.FlowDirection = FlowDirection.RightToLeft;
            buttons.Height = 34;
            // FlowDirection is right to left, so Cancel, added first, lands at the right edge with
            // OK to its left.
            m_cancelButton = new Button();
            m_cancelButton.Text = "Cancel";
            m_cancelButton.DialogResult = DialogResult.Cancel;
            // OK has no DialogResult of its own, so the form closes only when OnOk sets OK after a
            // successful save.
            m_okButton = new Button();
            m_okButton.Text = "OK";
            m_okButton.Click += new EventHandler(OnOk);
            m_okButton.Enabled = mode == ComponentMode.EDIT_MODE || mode == ComponentMode.NEW_MODE;
            buttons.Controls.Add(m_cancelButton);
            buttons.Controls.Add(m_okButton);

            Controls.Add(m_attachmentsControl);
            Controls.Add(buttons);
            CancelButton = m_cancelButton;

            // The control gets this form as its container only after m_revisions is complete.
            m_attachmentsControl.Populate(this, context, null, null);
        }

        /// <summary>Stores the attachments of the latest revision on the iteration being edited.</summary>
        private void OnOk(object sender, EventArgs e)
        {
            long[] fileIterationIds;
            bool[] pinnedValues;
            // The ids and pin flags come back as two arrays and go to the server as they are.
            m_attachmentsControl.GetPinnedAttachments(out fileIterationIds, out pinnedValues);
            try
            {
                ItemServices.Instance.UpdateItemAttachments(ConnectionManager.Instance.Connection, m_itemRevision.IterationID, fileIterationIds, pinnedValues);
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // On failure the error is shown and DialogResult stays unset, so the dialog
                // remains open for another try or for Cancel.
                Autodesk.DataManagement.Client.Framework.Forms.Library.ShowError(ex, Resource.IDS_ITEMFILEATTACH_EXCEPTION);
            }
        }

        #region IFileAttachmentsContainer

        public int NumberOfRevisions()
        {
            return m_revisions.Count;
        }

        public string VersionString()
        {
            return Resource.IDS_REVISION;
        }

        public List<string> VersionLabels()
        {
            return m_revisions.Select(r => r.Revision).ToList();
        }

        /// <summary>The attachments of a revision (1 = the oldest).</summary>
        public void GetFileIterationIds(int revNumber, out List<long> fileIterationIds, out List<bool> pinned)
        {
            // Revision numbers are 1-based, and a number out of range gives two empty lists rather
            // than an error. Each attachment's key is the file iteration id and its value is the
            // pin flag; the two are kept at the same index in the two lists.
            fileIterationIds = new List<long>();
            pinned = new List<bool>();
            if (revNumber < 1 || revNumber > m_revisions.Count)
                return;
            foreach (KeyValuePair<long, bool> attachment in ItemServices.Instance.GetItemAttachments(ConnectionManager.Instance.Connection, m_revisions[revNumber - 1].IterationID))
            {
                fileIterationIds.Add(attachment.Key);
                pinned.Add(attachment.Value);
            }
        }

        public bool SupportsPinning()
        {
            return true;
        }

        public void SetCurrentRevision(int revNum)
        {
            m_currentRevision = revNum;
        }

        public ItemRevision GetCurrRevision()
        {
            // Clamps to a valid index. Before SetCurrentRevision is called, m_currentRevision is
            // 0, which gives the oldest revision; with three revisions, a value of 5 gives the
            // third.
            return m_revisions[Math.Max(1, Math.Min(m_currentRevision, m_revisions.Count)) - 1];
        }

        public bool IsLatestRev(ItemRevision itemRevision)
        {
            // Latest here means the revision being edited, matched by RevisionID, so any iteration
            // of that revision counts.
            return itemRevision != null && itemRevision.RevisionID == m_itemRevision.RevisionID;
        }

        public List<ItemRevision> RevisionList()
        {
            // Returns the form's own list, so a caller's changes alter what the form holds.
            return m_revisions;
        }

        #endregion
    }
}
