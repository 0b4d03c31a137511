/*
 * A user control that pairs a drop-down list with a track bar, so that choosing an entry in either
 * control moves the other to the matching item and raises SelectItemChanged. Callers fill Items,
 * then call InitializeGeneralSliderControl to load the list and set the track range. The track
 * runs in reverse: its maximum position maps to TrackItems[0]. A shared lock flag stops each
 * handler's update of the other control from re-entering the other handler.
 */
using System;
using System.Windows.Forms;
using Connectivity.Common;

namespace Connectivity.Explorer.Item
{
    public class GeneralSlider : UserControl
    {
        #region Members
        private TrackBar m_track;
        private ComboBox m_combo;
        private System.ComponentModel.Container components;

        /// <summary>
        /// While true, both change handlers return at once, so a programmatic update of one control
        /// does not bounce back through the other.
        /// </summary>
        private bool m_eventLock;
        private GeneralSliderItemCollection m_items = new GeneralSliderItemCollection();
        /// <summary>
        /// When true and a previous choice exists, InitializeGeneralSliderControl restores that
        /// choice instead of resetting to the latest revision.
        /// </summary>
        private bool m_mode;
        /// <summary>
        /// Display name of the last item picked through either control.
        /// </summary>
        private string m_previousSelected = string.Empty;
        #endregion

        #region Constructor & Destructor
        public GeneralSlider()
        {
            InitializeComponent();

            m_combo.SelectedValueChanged += new EventHandler(m_combo_SelectedValueChanged);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GeneralSlider));
            this.m_track = new System.Windows.Forms.TrackBar();
            this.m_combo = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)this.m_track).BeginInit();
            this.SuspendLayout();
            // 
            // m_track
            // 
            resources.ApplyResources(this.m_track, "m_track");
            this.m_track.LargeChange = 1;
            this.m_track.Maximum = 1;
            this.m_track.Name = "m_track";
            this.m_track.ValueChanged += new System.EventHandler(this.m_track_ValueChanged);
            // 
            // m_combo
            // 
            this.m_combo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.m_combo, "m_combo");
            this.m_combo.Name = "m_combo";
            // 
            // GeneralSlider
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_combo);
            this.Controls.Add(this.m_track);
            this.Name = "GeneralSlider";
            ((System.ComponentModel.ISupportInitialize)(this.m_track)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region Common
        public event SelectItemChangeHandler SelectItemChanged;
        public int SelectedIndex
        {
            get { return m_combo.SelectedIndex; }
        }

        public GeneralSliderItemCollection Items
        {
            get { return m_items; }
        }
        #endregion

        public bool Mode
        {
            set
            {
                this.m_mode = value;
            }
        }

        public void InitializeGeneralSliderControl()
        {
            this.m_combo.Items.Clear();
            this.m_combo.BeginUpdate();
            foreach (GeneralSliderItem item in this.m_items)
            {
                this.m_combo.Items.Add(item);
            }
            this.m_combo.EndUpdate();
            this.m_track.Minimum = 0;
            // With 5 track items, the positions run from 0 to 4.
            this.m_track.Maximum = this.Items.TrackItems.Count - 1;
            if (this.m_combo.Items.Count > 0)
            {
                if (m_mode && this.m_previousSelected != string.Empty)
                {
                    // This assignment is not locked, so if it changes the selection, the combo
                    // handler moves the track and raises SelectItemChanged.
                    this.m_combo.Text = this.m_previousSelected;
                }
                else
                {
                    // The lock keeps this reset to the latest revision and maximum track position
                    // from raising SelectItemChanged.
                    LockEvent();
                    this.m_combo.Text = Resource.IDS_BOM_REVISION_LATEST;
                    this.m_track.Value = this.m_track.Maximum;
                    UnlockEvent();
                }
            }
        }

        public void selectRev(string itemRevName)
        {
            // A null or empty name clears the selection; index -1 makes the combo handler return
            // early.
            if (StringUtils.IsNullOrEmpty(itemRevName))
            {
                this.m_combo.SelectedIndex = -1;
                this.m_combo.Text = string.Empty;
                return;
            }

            foreach (GeneralSliderItem item in this.m_items)
            {
                // Matching ignores case, and a name with no match leaves the selection unchanged.
                if (string.Compare(item.DisplayName, itemRevName, true) == 0)
                {
                    this.m_combo.Text = itemRevName;
                    break;
                }
            }
        }

        #region TrackBar
        private void LockEvent()
        {
            m_eventLock = true;
        }

        private void UnlockEvent()
        {
            m_eventLock = false;
        }

        private bool IsEventLocked()
        {
            return m_eventLock;
        }

        private void m_track_ValueChanged(object sender, EventArgs e)
        {
            if (IsEventLocked()) { return; }
            LockEvent();
            // The track position is inverted into a list index: with Maximum 4, Value 4 gives
            // TrackItems[0] and Value 0 gives TrackItems[4].
            GeneralSliderItem item = this.Items.TrackItems[this.m_track.Maximum - this.m_track.Value];
            this.m_combo.Text = item.DisplayName;
            this.m_previousSelected = item.DisplayName;
            if (SelectItemChanged != null)
            {
                SelectItemChanged(this, item);
            }
            UnlockEvent();
        }
        #endregion

        #region ComboBox
        private void m_combo_SelectedValueChanged(object sender, EventArgs e)
        {
            if (IsEventLocked()) { return; }
            if (this.m_combo.SelectedIndex < 0) { return; }

            LockEvent();
            this.m_previousSelected = this.m_combo.Text;
            int index = -1;
            GeneralSliderItem item = this.m_combo.SelectedItem as GeneralSliderItem;
            // Counts the position of the selected item in TrackItems by Value; if nothing matches,
            // index ends at Count - 1.
            foreach (GeneralSliderItem selectItem in this.Items.TrackItems)
            {
                index++;
                if (selectItem.Value == item.Value) { break; }
            }

            // This is the inverse of the track handler's mapping: index 0 gives Maximum, and index
            // Count - 1 gives 0.
            this.m_track.Value = this.m_track.Maximum - index;

            if (SelectItemChanged != null)
            {
                SelectItemChanged(this, item);
            }
            UnlockEvent();
        }
        #endregion
    }
}
