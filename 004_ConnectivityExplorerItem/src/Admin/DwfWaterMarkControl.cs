/*
 * Provides an admin panel that turns DWF watermarking on or off and opens a dialog to edit the
 * watermark definitions, all through a WatermarkSetupController. Initialize builds the controller
 * and copies its Enabled state into the checkbox. The checkbox then decides whether the configure
 * button can be used. Checkbox changes are written to the controller, and a write that fails is
 * undone by restoring the checkbox from the controller. The configure button loads the current
 * definitions into a CustomizeWatermarkDialog and saves the edited list only when the user
 * confirms with OK.
 */
using System;
using System.Windows.Forms;

using Connectivity.Explorer.Admin;
using Autodesk.DataManagement.Client.Framework.Forms;

using Connectivity.Common;
using Connectivity.Common.Utils;


namespace Connectivity.Explorer.Item.Admin.Controls
{
    public class DwfWaterMarkControl : System.Windows.Forms.UserControl, IAdminInitializer
    {
        #region data member(s)

        /// <summary>
        /// Set just before a failed write is reverted, so the handler call raised by that revert
        /// clears the flag and returns instead of writing to the controller again.
        /// </summary>
        private bool m_ignoreCheckChanged;
        /// <summary>
        /// Stays null until the property is assigned in Initialize, and both event handlers
        /// dereference it.
        /// </summary>
        WatermarkSetupController m_watermarkSetupController;

        private HeaderLabelControl m_dwfWaterMarkHeaderLabel;
        private CheckBox m_enableWaterMarkCheckBox;
        private Button m_configureButton;
        private PictureBox m_pictureBox;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region constructor

        public DwfWaterMarkControl()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            m_enableWaterMarkCheckBox.CheckedChanged += new EventHandler(m_enableWaterMarkCheckBox_CheckedChanged);
        }
		#endregion

		#region properties

        public WatermarkSetupController WatermarkSetupController
        {
            // Storing the controller copies its Enabled flag into the checkbox and enables the
            // button only when watermarking is on. The CheckedChanged this may raise finds the
            // controller and checkbox already equal, so nothing is written back to the controller.
            set
            {
                m_watermarkSetupController = value;
                m_enableWaterMarkCheckBox.Checked = m_watermarkSetupController.Enabled;
                m_configureButton.Enabled = m_enableWaterMarkCheckBox.Checked;
            }
        }

        #endregion

        #region implement IAdminInitializer

        /// <summary>
        /// Returns false when the controller cannot be created. In that case it first disables the
        /// button, clears the checkbox and shows the error. The rights argument is not read.
        /// </summary>
        public bool Initialize(AdminToolRightsTypeEnum rightsType)
        {
            try
            {
                this.WatermarkSetupController = new WatermarkSetupController();
            }
            catch (Exception ex)
            {
                m_configureButton.Enabled = false;
                m_enableWaterMarkCheckBox.Checked = false;

                Library.ShowError(ex, null);

                return false;
            }
            return true;
        }

        #endregion

        #region Event Handlers

        private void m_configureButton_Click(object sender, EventArgs e)
        {
            DWFWatermarkList dwfWatermarkDefinitions;
            CustomizeWatermarkDialog watermarkDialog;

            // The wait cursor lasts until the using block ends, which includes the modal dialog
            // and the save after it.
            using (CurrentCursorChanger cursorChanger = new CurrentCursorChanger(Cursors.WaitCursor))
            {
                try
                {
                    dwfWatermarkDefinitions = m_watermarkSetupController.GetDWFWatermarkDefinitions();
                    watermarkDialog = new CustomizeWatermarkDialog(dwfWatermarkDefinitions);

                    // Definitions are written back only on OK, so cancelling leaves them as they
                    // were. Any failure while loading, showing or saving is shown to the user.
                    if (watermarkDialog.ShowDialog() == DialogResult.OK)
                    {
                        m_watermarkSetupController.UpdateDWFWatermarkDefinitions(watermarkDialog.WaterMarkList);
                    }
                }
                catch (Exception ex)
                {
                    Library.ShowError(ex, null);
                }
            }
        }

        private void m_enableWaterMarkCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Uses up the one-shot flag set by the revert in the catch below.
            if (m_ignoreCheckChanged)
            {
                m_ignoreCheckChanged = false;
                return;
            }

            CheckBox chkBox = sender as CheckBox;

            if (chkBox != null)
            {
                try
                {
                    // The controller is written only when its state differs from the checkbox, and
                    // the configure button then follows the checkbox.
                    if (m_watermarkSetupController.Enabled != m_enableWaterMarkCheckBox.Checked)
                    {
                        m_watermarkSetupController.Enabled = m_enableWaterMarkCheckBox.Checked;
                    }

                    if (m_configureButton.Enabled != m_enableWaterMarkCheckBox.Checked)
                    {
                        m_configureButton.Enabled = m_enableWaterMarkCheckBox.Checked;
                    }
                }
                catch (Exception ex)
                {
                    Library.ShowError(ex, null);
                    // If the controller rejects the change, the checkbox goes back to the
                    // controller's Enabled value, and the flag makes the resulting handler call
                    // return early.
                    m_ignoreCheckChanged = true;
                    chkBox.Checked = m_watermarkSetupController.Enabled;
                }
            }
        }

        #endregion

		#region overrides
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
		#endregion

		#region private helpers
        #region Generate Code here
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DwfWaterMarkControl));
            this.m_dwfWaterMarkHeaderLabel = new Connectivity.Common.HeaderLabelControl();
            this.m_enableWaterMarkCheckBox = new System.Windows.Forms.CheckBox();
            this.m_configureButton = new System.Windows.Forms.Button();
            this.m_pictureBox = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.m_pictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // m_dwfWaterMarkHeaderLabel
            // 
            resources.ApplyResources(this.m_dwfWaterMarkHeaderLabel, "m_dwfWaterMarkHeaderLabel");
            this.m_dwfWaterMarkHeaderLabel.Name = "m_dwfWaterMarkHeaderLabel";
            this.m_dwfWaterMarkHeaderLabel.TabStop = false;
            // 
            // m_enableWaterMarkCheckBox
            // 
            resources.ApplyResources(this.m_enableWaterMarkCheckBox, "m_enableWaterMarkCheckBox");
            this.m_enableWaterMarkCheckBox.Name = "m_enableWaterMarkCheckBox";
            this.m_enableWaterMarkCheckBox.UseVisualStyleBackColor = true;
            this.m_enableWaterMarkCheckBox.CheckedChanged += new System.EventHandler(this.m_enableWaterMarkCheckBox_CheckedChanged);
            // 
            // m_configureButton
            // 
            resources.ApplyResources(this.m_configureButton, "m_configureButton");
            this.m_configureButton.Name = "m_configureButton";
            this.m_configureButton.UseVisualStyleBackColor = true;
            this.m_configureButton.Click += new System.EventHandler(this.m_configureButton_Click);
            // 
            // m_pictureBox
            // 
            resources.ApplyResources(this.m_pictureBox, "m_pictureBox");
            this.m_pictureBox.Name = "m_pictureBox";
            this.m_pictureBox.TabStop = false;
            // 
            // DwfWaterMarkControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_pictureBox);
            this.Controls.Add(this.m_configureButton);
            this.Controls.Add(this.m_enableWaterMarkCheckBox);
            this.Controls.Add(this.m_dwfWaterMarkHeaderLabel);
            this.Name = "DwfWaterMarkControl";
            ((System.ComponentModel.ISupportInitialize)(this.m_pictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #endregion
    }
}
