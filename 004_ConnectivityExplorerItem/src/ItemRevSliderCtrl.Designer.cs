using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Connectivity.Explorer.Item
{
    public class ItemRevSliderCtrl : UserControl
    {
		TrackBar m_trackBarVersion;
		ComboBox m_comboBoxVersionNum;
		bool m_selecting;
        private System.Collections.Generic.List<string> m_strRevisionLabels;
        private System.ComponentModel.Container components;
        int m_numRevisions = 1;
        System.Collections.ArrayList m_ItemRevs = new System.Collections.ArrayList();
        #region Events
        /// <summary>
        /// Event that clients can add an event handler to.
        /// </summary>
        public event SelectedRevChangedHandler SelectedRevChanged;
        #endregion

        public ItemRevSliderCtrl()
        {
            InitializeComponent();
            this.m_trackBarVersion.TickFrequency = 1;
            this.m_trackBarVersion.LargeChange = 1;
            this.m_trackBarVersion.SmallChange = 1;
            this.m_trackBarVersion.ValueChanged+=new EventHandler(OnTrackBarVersionValueChanged);
            this.m_comboBoxVersionNum.SelectedIndexChanged+=new EventHandler(OnComboBoxSelectedIndexChanged);
        }
        public ArrayList Revisions
        {
            get
            {
                return m_ItemRevs;
            }
            set
            {
                this.m_ItemRevs = value;
                if (m_ItemRevs.Count == 0)
                {
                    this.m_comboBoxVersionNum.Enabled = false;
                    this.m_trackBarVersion.Enabled = false;
                }
                else
                {
                    this.m_comboBoxVersionNum.Enabled = true;
                    this.m_trackBarVersion.Enabled = true;
                    this.m_comboBoxVersionNum.Items.Clear();
                    for (int i = 0; i < m_ItemRevs.Count; i++)
                    {
                        Connectivity.Services.Item. ItemRevision revision = this.m_ItemRevs[i] as Connectivity.Services.Item.ItemRevision;
                        this.m_comboBoxVersionNum.Items.Add(revision.Revision);
                    }
                    this.m_trackBarVersion.Maximum = m_ItemRevs.Count;
                    this.m_trackBarVersion.Minimum = 1;
                    m_selecting = true;
                    this.m_comboBoxVersionNum.SelectedIndex = 0;
                    this.m_trackBarVersion.Value = m_ItemRevs.Count;
                    m_selecting = false;
                }
            }
        }
        public bool DisableNotification
        {
            get { return m_selecting; }
            set { m_selecting = value; }
        }
        public Connectivity.Services.Item.ItemRevision CurrentRevision
        {
            get
            {
                int indx = m_ItemRevs.Count;
                if (indx == 0)
                {
                    return null;
                }
                return m_ItemRevs[indx - this.m_trackBarVersion.Value] as Connectivity.Services.Item.ItemRevision;
            }
            set
            {
                if (value != null)
                {
                    this.m_selecting = true;
                    int revindx = this.m_ItemRevs.IndexOf(value);
                    if (this.m_comboBoxVersionNum.Items.Count != 0)
                        this.m_comboBoxVersionNum.SelectedIndex = revindx;
                    this.m_trackBarVersion.Value = m_ItemRevs.Count - revindx;
                    this.m_selecting = false;
                }
            }
        }

        public System.Collections.Generic.List<string> RevisionLabels
        {
            get { return m_strRevisionLabels; }
            set { m_strRevisionLabels = value; }
        }
        public int NumRevisions
        {
            get
            {
                return this.m_numRevisions;
            }

            set
            {
                this.m_numRevisions = value;
                // Make sure 0 is the lowest number of VersionIterations we can get
                if ( m_numRevisions < 0 )
                {
                    m_numRevisions = 0;
                }

                this.m_comboBoxVersionNum.Items.Clear();

                if (this.m_numRevisions == 0)
                {
                    this.m_comboBoxVersionNum.Enabled = false;
                    this.m_trackBarVersion.Enabled = false;
                }
                else
                {
                    this.m_comboBoxVersionNum.Enabled = true;
                    this.m_trackBarVersion.Enabled = true;
                    this.m_comboBoxVersionNum.Items.Clear();

                    if (this.RevisionLabels != null)
                    {

                        // Access the FileVers in reverse so that 2 is before 1
                        foreach (String revLabel in m_strRevisionLabels)
                        {
                            this.m_comboBoxVersionNum.Items.Insert(0, revLabel);
                        }

                        this.m_trackBarVersion.Maximum = m_numRevisions;
                        this.m_trackBarVersion.Minimum = 1;

                        m_selecting = true;
                        this.m_comboBoxVersionNum.SelectedIndex = 0;
                        this.m_trackBarVersion.Value = m_numRevisions;

                        m_selecting = false;
                    }
                }
            }
        }

        void OnComboBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_selecting)
            {
                this.m_selecting = true;
                this.m_trackBarVersion.Value = m_ItemRevs.Count - this.m_comboBoxVersionNum.SelectedIndex;
                NotifySelectionChange();
                this.m_selecting = false;
            }
        }

        void OnTrackBarVersionValueChanged(object sender, EventArgs e)
        {
            if (!m_selecting)
            {
                m_selecting = true;
                int val = this.m_trackBarVersion.Value;
                this.m_comboBoxVersionNum.SelectedIndex = this.m_comboBoxVersionNum.Items.Count - val;
                NotifySelectionChange();
                m_selecting = false;
            }
        }
        private void NotifySelectionChange()
        {
            // Notify any event handlers
            if (this.SelectedRevChanged != null && this.m_comboBoxVersionNum.SelectedIndex < this.m_ItemRevs.Count)
            {
                Connectivity.Services.Item.ItemRevision revision = this.m_ItemRevs[this.m_comboBoxVersionNum.SelectedIndex] as Connectivity.Services.Item.ItemRevision;

                this.SelectedRevChanged(this, revision);
            }
        } // END OF private void NotifySelectionChange()

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ItemRevSliderCtrl));
            this.m_trackBarVersion = new System.Windows.Forms.TrackBar();
            this.m_comboBoxVersionNum = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.m_trackBarVersion)).BeginInit();
            this.SuspendLayout();
            // 
            // m_trackBarVersion
            // 
            resources.ApplyResources(this.m_trackBarVersion, "m_trackBarVersion");
            this.m_trackBarVersion.BackColor = System.Drawing.SystemColors.Control;
            this.m_trackBarVersion.Maximum = 1;
            this.m_trackBarVersion.Name = "m_trackBarVersion";
            this.m_trackBarVersion.TabStop = false;
            // 
            // m_comboBoxVersionNum
            // 
            this.m_comboBoxVersionNum.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.m_comboBoxVersionNum, "m_comboBoxVersionNum");
            this.m_comboBoxVersionNum.Name = "m_comboBoxVersionNum";
            // 
            // ItemRevSliderCtrl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.m_comboBoxVersionNum);
            this.Controls.Add(this.m_trackBarVersion);
            this.Name = "ItemRevSliderCtrl";
            ((System.ComponentModel.ISupportInitialize)(this.m_trackBarVersion)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
