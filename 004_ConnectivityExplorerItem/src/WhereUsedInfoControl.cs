/*
 * Shows how many direct parents and how many total parents an item has, as two caption and value
 * rows in a table layout. The first row pairs label1 with the direct count, and the second row
 * pairs label2 with the total count. The captions' text and placement come from the resource file.
 * The caption fonts are bold versions of the system icon title font, and they are applied again
 * whenever system colours change or the control's visibility changes.
 */
using Connectivity.Common;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Connectivity.Explorer.Item
{
    /// <summary>
    /// User Control to show direct parents and total parents.
    /// </summary>
    public class WhereUsedInfoControl : UserControl
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label m_labelDirectParents;
        private System.Windows.Forms.Label m_labelTotalParents;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanel;
        private System.ComponentModel.Container components = null;

        public WhereUsedInfoControl()
        {
            InitializeComponent();
            // VisibleChanged also fires when the control is first shown, so the bold fonts are
            // applied without an explicit call after construction.
            this.SystemColorsChanged += new EventHandler(UpdateControlStyles);
            this.VisibleChanged += new EventHandler(UpdateControlStyles);
        }

        /// <summary>
        /// Set the styles of the controls based on the system font/style settings
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void UpdateControlStyles(object sender, EventArgs e)
        {
            // Hidden controls are skipped; the VisibleChanged event re-runs this when they are
            // shown.
            if (!this.Visible)
            {
                return;
            }
            // If no system font is available, the captions keep the font from the resources.
            Font systemFont = Connectivity.Common.SystemFonts.IconTitleFont;
            if (systemFont != null)
            {
                // The existing style is ORed with Bold, so an italic system font becomes italic
                // bold rather than plain bold.
                label1.Font = FontUtils.CreateDerivativeFont(systemFont, systemFont.Style | FontStyle.Bold);
                label2.Font = FontUtils.CreateDerivativeFont(systemFont, systemFont.Style | FontStyle.Bold);
            }
        }


        /// <summary>
        /// Number of direct parents 
        /// </summary>
        public int DirectParents
        {
            set
            {
                // Write-only; the number is shown as is with no range check, so -3 displays as
                // "-3".
                m_labelDirectParents.Text = value.ToString();
            }
        }

        /// <summary>
        /// Number of total parents 
        /// </summary>
        public int TotalParents
        {
            set
            {
                m_labelTotalParents.Text = value.ToString();
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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

        # region Component Designer generated code

        /// <summary>
        /// Layout is suspended while the four labels are placed in the table and resumed once at
        /// the end, so the layout is calculated only once.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WhereUsedInfoControl));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.m_labelDirectParents = new System.Windows.Forms.Label();
            this.m_labelTotalParents = new System.Windows.Forms.Label();
            this.m_tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.m_tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // m_labelDirectParents
            // 
            resources.ApplyResources(this.m_labelDirectParents, "m_labelDirectParents");
            this.m_labelDirectParents.Name = "m_labelDirectParents";
            // 
            // m_labelTotalParents
            // 
            resources.ApplyResources(this.m_labelTotalParents, "m_labelTotalParents");
            this.m_labelTotalParents.Name = "m_labelTotalParents";
            // 
            // m_tableLayoutPanel
            // 
            resources.ApplyResources(this.m_tableLayoutPanel, "m_tableLayoutPanel");
            this.m_tableLayoutPanel.Controls.Add(this.label1, 0, 0);
            this.m_tableLayoutPanel.Controls.Add(this.m_labelTotalParents, 1, 1);
            this.m_tableLayoutPanel.Controls.Add(this.label2, 0, 1);
            this.m_tableLayoutPanel.Controls.Add(this.m_labelDirectParents, 1, 0);
            this.m_tableLayoutPanel.Name = "m_tableLayoutPanel";
            // 
            // WhereUsedInfoControl
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.m_tableLayoutPanel);
            this.Name = "WhereUsedInfoControl";
            this.m_tableLayoutPanel.ResumeLayout(false);
            this.m_tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
