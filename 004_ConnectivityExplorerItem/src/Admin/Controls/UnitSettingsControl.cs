/*
 * Adds a top-docked units-of-measure group whose Configure button opens ManageUnitsDialog modally.
 * Errors from building or showing that dialog are reported through the framework's ShowError.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Connectivity.Explorer.Admin;

namespace Connectivity.Explorer.Item.Admin.Controls
{
    /// <summary>
    /// The units of measure group of the items settings tab; Configure opens the units dialog.
    /// </summary>
    public class UnitSettingsControl : UserControl, IAdminInitializer
    {
        private Connectivity.Common.HeaderLabelControl m_headerLabelControl = new Connectivity.Common.HeaderLabelControl();
        private Button m_settingsButton = new Button();

        public UnitSettingsControl()
        {
            m_headerLabelControl.Text = Resource.IDS_UNITANDTYPECONTROL_TITLE;
            m_headerLabelControl.Dock = DockStyle.Top;
            m_settingsButton.Text = "Configure...";
            m_settingsButton.Location = new Point(12, 28);
            m_settingsButton.Size = new Size(110, 23);
            m_settingsButton.Click += new EventHandler(m_settingsButton_Click);
            Controls.Add(m_settingsButton);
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

        private void m_settingsButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The result is ignored because ManageUnitsDialog keeps no pending edits for its
                // caller. It loads its own units when shown and sends each delete as it happens.
                using (ManageUnitsDialog dialog = new ManageUnitsDialog())
                {
                    dialog.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                Autodesk.DataManagement.Client.Framework.Forms.Library.ShowError(ex, null);
            }
        }
    }
}
