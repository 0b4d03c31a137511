/*
 * Adds a top-docked revision group with one Add button. A click reads the vault's current revision
 * schemes through the shared connection and passes them to AddRevisionSequence. Only when that
 * dialog returns OK is its sequence saved back through the same connection.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Connectivity.Application.VaultBase;
using Connectivity.Explorer.Admin;
using Connectivity.Services.Item;

namespace Connectivity.Explorer.Item.Admin.Controls
{
    /// <summary>
    /// The revision group of the items settings tab; Add opens the revision sequence dialog and
    /// adds the sequence defined there to the vault's revision schemes.
    /// </summary>
    public class ItemOptionsControl : UserControl, IAdminInitializer
    {
        private Connectivity.Common.HeaderLabelControl m_headerLabelControl = new Connectivity.Common.HeaderLabelControl();
        private Button m_addButton = new Button();

        public ItemOptionsControl()
        {
            m_headerLabelControl.Text = Resource.IDS_REVISIONANDLIFCYCLECONTROL_TITLE;
            m_headerLabelControl.Dock = DockStyle.Top;
            m_addButton.Text = "Add...";
            m_addButton.Location = new Point(12, 28);
            m_addButton.Size = new Size(110, 23);
            m_addButton.Click += new EventHandler(m_addButton_Click);
            Controls.Add(m_addButton);
            Controls.Add(m_headerLabelControl);
            Dock = DockStyle.Top;
            Height = 60;
        }

        /// <summary>
        /// The rights type is ignored, and the method returns true in every case.
        /// </summary>
        public bool Initialize(AdminToolRightsTypeEnum rightsType)
        {
            return true;
        }

        private void m_addButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The schemes are fetched before the dialog is built, so a fetch error stops the
                // click before anything is shown. The using block disposes the dialog even when
                // saving throws.
                using (AddRevisionSequence dialog = new AddRevisionSequence(ItemServices.Instance.GetRevisionSchemes(ConnectionManager.Instance.Connection)))
                {
                    // Cancel changes nothing. OK sends the name, list values and delimiter read
                    // from the dialog as one new sequence.
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        ItemServices.Instance.AddRevisionSequence(ConnectionManager.Instance.Connection, dialog.SequenceName, dialog.ListValues, dialog.Delimiter);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors from the fetch, the dialog or the save all end up here and are shown, and
                // nothing is retried.
                Autodesk.DataManagement.Client.Framework.Forms.Library.ShowError(ex, null);
            }
        }
    }
}
