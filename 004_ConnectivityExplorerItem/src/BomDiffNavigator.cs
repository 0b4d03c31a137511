using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Connectivity.Application.VaultBase;
using System.Diagnostics.CodeAnalysis;
using Connectivity.Services.Item;

namespace Connectivity.Explorer.Item
{
    /// <summary>
    /// Provides an interface for navigating through
    /// the list of differences in an ItemRevBomDiff result.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    public class BomDiffNavigator : UserControl
    {
        private System.Windows.Forms.Button m_btnFirst;
        private System.Windows.Forms.Button m_btnPrev;
        private System.Windows.Forms.Button m_btnNext;
        private System.Windows.Forms.Button m_btnLast;
        private System.Windows.Forms.Label m_lblDiffType;
        private System.Windows.Forms.Label m_lblDiffCount;
        private System.ComponentModel.Container components;
        private ItemRevBomControl m_parent;
        private ItemRevision m_baseItemRev;
        private ItemRevision m_compareToItemRev;
        private int m_totalDiffs;
        private int m_currDiff;

        public BomDiffNavigator()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sets the base item rev.
        /// </summary>
        public ItemRevision BaseItemRevision
        {
            set { m_baseItemRev = value; }
        }

        /// <summary>
        /// Sets the compare item rev.
        /// </summary>
        /// <param name="itemRev">The item rev.</param>
        public void SetCompareToItemRev(ItemRevision itemRev)
        {
            // Null clears the compare-to revision, so later messages are formatted without it.
            if (itemRev == null)
            {
                m_compareToItemRev = null;
                return;
            }
            else
            {
                m_compareToItemRev = itemRev;
            }
        }

        /// <summary>
        /// Sets the BOM control.
        /// </summary>
        /// <value>The BOM control.</value>
        public ItemRevBomControl BomControl
        {
            set
            {
                if (value != null)
                {
                    // A null value is ignored and the existing parent and its handlers are kept.
                    // Every non-null assignment adds another pair of handlers.
                    m_parent = value;
                    m_parent.BomNavigationSetup += bomControl_BomNavigationSetup;
                    m_parent.BomNavigationMessage += bomControl_BomNavigationMessage;
                }
            }
        }

        /// <summary>
        /// Handles the Click event of the m_btnFirst control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void m_btnFirst_Click(object sender, EventArgs e)
        {
            // Position 1 is the first difference; 0 is the no-selection state described in
            // UpdateUI.
            m_currDiff = 1;
            m_parent.SetDiffIndex(m_currDiff);
            UpdateUI();
        }

        /// <summary>
        /// Handles the Click event of the m_btnPrev control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void m_btnPrev_Click(object sender, EventArgs e)
        {
            // Prev and Next do no bounds check of their own. They rely on UpdateUI disabling them
            // at 0 and at m_totalDiffs, which keeps m_currDiff within 0..m_totalDiffs.
            m_currDiff--;
            m_parent.SetDiffIndex(m_currDiff);
            UpdateUI();
        }

        /// <summary>
        /// Handles the Click event of the m_btnNext control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void m_btnNext_Click(object sender, EventArgs e)
        {
            m_currDiff++;
            m_parent.SetDiffIndex(m_currDiff);
            UpdateUI();
        }

        /// <summary>
        /// Handles the Click event of the m_btnLast control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void m_btnLast_Click(object sender, EventArgs e)
        {
            // The last position equals the total count, so with 7 differences the counter reads 7
            // of 7.
            m_currDiff = m_totalDiffs;
            m_parent.SetDiffIndex(m_currDiff);
            UpdateUI();
        }

        /// <summary>
        /// Handles the BomNavigationSetup event of the bomControl control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Connectivity.Explorer.Item.BomNavigationSetupArgs"/> instance containing the event data.</param>
        private void bomControl_BomNavigationSetup(object sender, BomNavigationSetupArgs e)
        {
            m_totalDiffs = e.NumDiffs;
            // The parent reports its current difference offset by one from the counter shown here.
            // A reported 0 is shown as position 1.
            m_currDiff = e.CurrDiff + 1;
            UpdateUI();
        }

        /// <summary>
        /// Handles the BomNavigationMessage event of the bomControl control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Connectivity.Explorer.Item.BomNavigationMessageArgs"/> instance containing the event data.</param>
        private void bomControl_BomNavigationMessage(object sender, BomNavigationMessageArgs e)
        {
            ItemRevBomControl bomControl;
            if (m_parent !=  null)
            {
                bomControl = m_parent;
            }
            else
            {
                // Without a parent, a fresh control is created only to format the message text.
                bomControl = new ItemRevBomControl();
            }

            if (bomControl != null)
            {
                // The compare-to revision is passed before the base revision.
                m_lblDiffType.Text = bomControl.GetBomDiffMessage(e.State, m_compareToItemRev, m_baseItemRev, null);
            }
            else
            {
                m_lblDiffType.Text = string.Empty;
            }
        }

        /// <summary>
        /// Updates the UI.
        /// </summary>
        private void UpdateUI()
        {
            // Checked first so an empty comparison disables every button, even when m_currDiff is
            // also 0 and would match the branches below.
            if (m_totalDiffs == 0)
            {
                m_btnFirst.Enabled = false;
                m_btnPrev.Enabled = false;
                m_btnNext.Enabled = false;
                m_btnLast.Enabled = false;
                m_lblDiffType.Text = string.Empty;
            }
            else if (m_currDiff == 0)
            {
                m_btnFirst.Enabled = false;
                m_btnPrev.Enabled = false;
                m_btnNext.Enabled = true;
                m_btnLast.Enabled = true;
                // First and Prev are disabled just above, so focus moves to a button that stays
                // enabled.
                m_btnLast.Focus();
                m_lblDiffType.Text = string.Empty;
            }
            else if (m_currDiff == m_totalDiffs)
            {
                m_btnFirst.Enabled = true;
                m_btnPrev.Enabled = true;
                m_btnNext.Enabled = false;
                m_btnLast.Enabled = false;
            }
            else
            {
                m_btnFirst.Enabled = true;
                m_btnPrev.Enabled = true;
                m_btnNext.Enabled = true;
                m_btnLast.Enabled = true;
            }

            // The resource format receives the position as argument 0 and the total as argument 1,
            // for example "3" and "7".
            string[] p =
            {
                m_currDiff.ToString(),
                m_totalDiffs.ToString()
            };
            m_lblDiffCount.Text = string.Format(Connectivity.Explorer.Item.Resource.IDS_BOMDIFF_NUM, p);
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BomDiffNavigator));
            this.m_btnFirst = new System.Windows.Forms.Button();
            this.m_btnPrev = new System.Windows.Forms.Button();
            this.m_btnNext = new System.Windows.Forms.Button();
            this.m_btnLast = new System.Windows.Forms.Button();
            this.m_lblDiffCount = new System.Windows.Forms.Label();
            this.m_lblDiffType = new System.Windows.Forms.Label();
            this.SuspendLayout();
            //
            // m_btnFirst
            //
            resources.ApplyResources(this.m_btnFirst, "m_btnFirst");
            this.m_btnFirst.Name = "m_btnFirst";
            this.m_btnFirst.Click += new System.EventHandler(this.m_btnFirst_Click);
            //
            // m_btnPrev
            //
            resources.ApplyResources(this.m_btnPrev, "m_btnPrev");
            this.m_btnPrev.Name = "m_btnPrev";
            this.m_btnPrev.Click += new System.EventHandler(this.m_btnPrev_Click);
            //
            // m_btnNext
            //
            resources.ApplyResources(this.m_btnNext, "m_btnNext");
            this.m_btnNext.Name = "m_btnNext";
            this.m_btnNext.Click += new System.EventHandler(this.m_btnNext_Click);
            //
            // m_btnLast
            //
            resources.ApplyResources(this.m_btnLast, "m_btnLast");
            this.m_btnLast.Name = "m_btnLast";
            this.m_btnLast.Click += new System.EventHandler(this.m_btnLast_Click);
            //
            // m_lblDiffCount
            //
            resources.ApplyResources(this.m_lblDiffCount, "m_lblDiffCount");
            this.m_lblDiffCount.Name = "m_lblDiffCount";
            //
            // m_lblDiffType
            //
            resources.ApplyResources(this.m_lblDiffType, "m_lblDiffType");
            this.m_lblDiffType.Name = "m_lblDiffType";
            //
            // BomDiffNavigator
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_lblDiffType);
            this.Controls.Add(this.m_lblDiffCount);
            this.Controls.Add(this.m_btnLast);
            this.Controls.Add(this.m_btnNext);
            this.Controls.Add(this.m_btnPrev);
            this.Controls.Add(this.m_btnFirst);
            this.Name = "BomDiffNavigator";
            this.Load += new System.EventHandler(this.BomDiffNavigator_Load);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Handles the Load event of the BomDiffNavigator control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void BomDiffNavigator_Load(object sender, EventArgs e)
        {
            // DesignMode is false on nested controls and during construction, so the license usage
            // mode is checked as well. Either check skips image loading in the designer.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
            {
                return;
            }

            if (!this.DesignMode)
            {
                m_btnFirst.Image = VaultImages.GetImage(VaultImages.ImageIds16.EnumVIEWFIRSTDIFF);
                m_btnPrev.Image = VaultImages.GetImage(VaultImages.ImageIds16.EnumVIEWPREVDIFF);
                m_btnNext.Image = VaultImages.GetImage(VaultImages.ImageIds16.EnumVIEWNEXTDIFF);
                m_btnLast.Image = VaultImages.GetImage(VaultImages.ImageIds16.EnumVIEWLASTDIFF);

                // reposition this label after the images are loaded
                m_lblDiffType.Location = new System.Drawing.Point(m_lblDiffType.Location.X, m_lblDiffCount.Location.Y);
            }
        }
    }
}
