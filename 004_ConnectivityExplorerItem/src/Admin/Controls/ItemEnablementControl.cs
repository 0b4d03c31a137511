/*
 * Adds a top-docked group to the items settings tab with a header and one button. The button opens
 * the enablement settings dialog modally and disposes it afterwards. Any exception is reported
 * instead of leaving the handler.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Connectivity.Explorer.Item.Admin.Controls
{
    /// <summary>
    /// The group of the items settings tab that turns items and change orders on or off; Configure
    /// opens the enablement settings.
    /// </summary>
    public class ItemEnablementControl : UserControl
    {
        private Connectivity.Common.HeaderLabelControl m_headerLabelControl = new Connectivity.Common.HeaderLabelControl();
        private Button m_settingsButton = new Button();

        public ItemEnablementControl()
        {
            m_headerLabelControl.Text = Resource.IDS_GENERAL;
            m_headerLabelControl.Dock = DockStyle.Top;
            m_settingsButton.Text = "Configure...";
            m_settingsButton.Location = new Point(12, 28);
            m_settingsButton.Size = new Size(110, 23);
            m_settingsButton.Click += new EventHandler(m_settingsButton_Click);
            Controls.Add(m_settingsButton);
            Controls.Add(m_headerLabelControl);
            // The control has a fixed height of 60, and the button ends at 28+23=51, so it fits
            // inside.
            Dock = DockStyle.Top;
            Height = 60;
        }

        private void m_settingsButton_Click(object sender, EventArgs e)
        {
            // The dialog's result is ignored. An exception from creating or showing it is passed
            // to the framework's ShowError with no title.
            try
            {
                using (EnablementSettings dialog = new EnablementSettings())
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
