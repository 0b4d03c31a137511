/*
 * Edits a watermark parameter through a settings dialog. The constructor fills three image combo
 * boxes from caller-supplied string arrays, selects the entries that match the parameter's size,
 * position and font, and loads the color editor from its ARGB channels. When OK is clicked, the
 * selections are written back into the stored parameter, and display text is mapped to enum values
 * by comparing it with resource strings, ignoring case. The cancel button only sets DialogResult
 * to Cancel, so nothing is written back.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Autodesk.DataManagement.Client.Framework.Vault;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Connections;
using Connectivity.Common;
using Connectivity.Explorer.Framework;
using Connectivity.Services.Item;
using Connectivity.Services.ChangeOrder;
using DevExpress.XtraEditors.Controls;

namespace Connectivity.Explorer.Item.Admin
{
    public partial class ItemCustomWatermarkSettingsDialog : ExplorerDialog
    {
        #region Instance Data
        /// <summary>
        /// Read to set the controls' initial values in the constructor and written only by the OK
        /// handler.
        /// </summary>
        private Connectivity.Services.Item.WatermarkingParameter m_waterMarkParameter;
        #endregion

        #region ctor
        /// <summary>
        /// Constructs a custom watermark settings dialog
        /// </summary>
        public ItemCustomWatermarkSettingsDialog(string[] locationItems,
                                       string[] fontItems,
                                       string[] sizeItems,
                                       Connectivity.Services.Item.WatermarkingParameter waterMarkParameter,
                                       String title)
        {
            // Creates the controls, so it must run before anything below touches them.
            InitializeComponent();

            m_waterMarkParameter = waterMarkParameter;
            Text = title;
            
            // Fills the lists before EditValue is assigned below, so the assigned values can line
            // up with listed entries.
            AddComboBoxEditItems(m_locationComboBoxEdit, locationItems);
            AddComboBoxEditItems(m_fontComboBoxEdit, fontItems);
            AddComboBoxEditItems(m_sizeComboBoxEdit, sizeItems);

            // Color.FromArgb throws ArgumentException if any channel is outside 0–255; for
            // example, Alpha 128 and Red 255 with Green and Blue at 0 gives half-transparent red.
            m_colorEdit.Color = Color.FromArgb(m_waterMarkParameter.Alpha, m_waterMarkParameter.Red, m_waterMarkParameter.Green, m_waterMarkParameter.Blue);

            // A size with no matching case leaves the combo box's EditValue unassigned; the
            // position switch behaves the same way.
            switch (m_waterMarkParameter.Size)
            {
                case Connectivity.Services.Item.WaterMarkSize.Small:
                    m_sizeComboBoxEdit.EditValue = Resource.IDS_CUSTOMIZEWATERMARKDIALOG_SIZE_SMALL;
                    break;
                case Connectivity.Services.Item.WaterMarkSize.Medium:
                    m_sizeComboBoxEdit.EditValue = Resource.IDS_CUSTOMIZEWATERMARKDIALOG_SIZE_MEDIUM;
                    break;
                case Connectivity.Services.Item.WaterMarkSize.Large:
                    m_sizeComboBoxEdit.EditValue = Resource.IDS_CUSTOMIZEWATERMARKDIALOG_SIZE_LARGE;
                    break;
            }

            switch (m_waterMarkParameter.Position)
            {
                case Connectivity.Services.Item.WaterMarkPosition.Diagonal:
                    m_locationComboBoxEdit.EditValue = Resource.IDS_CUSTOMIZEWATERMARKDIALOG_POSITION_DIAGONAL;
                    break;
                case Connectivity.Services.Item.WaterMarkPosition.Horizontal:
                    m_locationComboBoxEdit.EditValue = Resource.IDS_CUSTOMIZEWATERMARKDIALOG_POSITION_HORIZONTAL;
                    break;
                case Connectivity.Services.Item.WaterMarkPosition.Border:
                    m_locationComboBoxEdit.EditValue = Resource.IDS_CUSTOMIZEWATERMARKDIALOG_POSITION_BORDER;
                    break;
            }

            m_fontComboBoxEdit.EditValue = m_waterMarkParameter.FontName;
        }
        #endregion

        #region UI hanlder

        /// <summary>
        /// Replaces a combo box's items with one entry per string, in array order. A null editor
        /// returns without changes.
        /// </summary>
        private void AddComboBoxEditItems(ImageComboBoxEdit cmbEdit, String[] items)
        {
            if (cmbEdit == null)
                return;

            // Brackets the clear and the adds as one batch update of the editor's items.
            cmbEdit.Properties.BeginUpdate();
            cmbEdit.Properties.Items.Clear();

            ImageComboBoxItem item;
            foreach (String subItem in items)
            {
                item = new ImageComboBoxItem(subItem);
                cmbEdit.Properties.Items.Add(item);
            }
            cmbEdit.Properties.Items.EndUpdate();
        }

        /// <summary>
        /// Save user selected setting and dismiss dialog
        /// </summary>
        private void m_okButton_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modal dialog closes it only after this handler returns, so
            // all the copying below still runs.
            DialogResult = DialogResult.OK;

            m_waterMarkParameter.FontName = m_fontComboBoxEdit.EditValue.ToString();
            m_waterMarkParameter.Alpha = m_colorEdit.Color.A;
            m_waterMarkParameter.Blue = m_colorEdit.Color.B;
            m_waterMarkParameter.Green = m_colorEdit.Color.G;
            m_waterMarkParameter.Red = m_colorEdit.Color.R;

            // The display text is trimmed and upper-cased, and the resource string is upper-cased
            // before comparing; for example, " medium" becomes "MEDIUM" and matches the medium
            // string. If no branch matches, Size keeps its previous value.
            String str = m_sizeComboBoxEdit.EditValue.ToString();
            if (str.Trim().ToUpper() == Resource.IDS_CUSTOMIZEWATERMARKDIALOG_SIZE_SMALL.ToUpper())
            {
                m_waterMarkParameter.Size = Connectivity.Services.Item.WaterMarkSize.Small;
            }
            else if (str.Trim().ToUpper() == Resource.IDS_CUSTOMIZEWATERMARKDIALOG_SIZE_MEDIUM.ToUpper())
            {
                m_waterMarkParameter.Size = Connectivity.Services.Item.WaterMarkSize.Medium;
            }
            else if (str.Trim().ToUpper() == Resource.IDS_CUSTOMIZEWATERMARKDIALOG_SIZE_LARGE.ToUpper())
            {
                m_waterMarkParameter.Size = Connectivity.Services.Item.WaterMarkSize.Large;
            }

            // Works the same way as the size mapping; each resource string matches at most one
            // branch, so the check order (border first) does not change the result.
            str = m_locationComboBoxEdit.EditValue.ToString();
            if (str.Trim().ToUpper() == Resource.IDS_CUSTOMIZEWATERMARKDIALOG_POSITION_BORDER.ToUpper())
            {
                m_waterMarkParameter.Position = Connectivity.Services.Item.WaterMarkPosition.Border;
            }
            else if (str.Trim().ToUpper() == Resource.IDS_CUSTOMIZEWATERMARKDIALOG_POSITION_HORIZONTAL.ToUpper())
            {
                m_waterMarkParameter.Position = Connectivity.Services.Item.WaterMarkPosition.Horizontal;
            }
            else if (str.Trim().ToUpper() == Resource.IDS_CUSTOMIZEWATERMARKDIALOG_POSITION_DIAGONAL.ToUpper())
            {
                m_waterMarkParameter.Position = Connectivity.Services.Item.WaterMarkPosition.Diagonal;
            }
        }

        /// <summary>
        /// Diaplay the helpk window
        /// </summary>
        private void m_helpButton_Click(object sender, EventArgs e)
        {
            // Routed through the base dialog's ShowHelp.
            this.ShowHelp();
        }
        #endregion
    }
}
