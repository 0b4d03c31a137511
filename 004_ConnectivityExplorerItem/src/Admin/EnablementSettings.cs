/*
 * A Windows Forms admin dialog for viewing and changing the Item and CO enablement flags and their
 * override options. The constructor refreshes the shared enablement cache and keeps its current
 * object as a snapshot. The Load handler copies that snapshot into the radio buttons and
 * checkboxes. Radio and item-override changes run UpdateUI, which keeps the CO controls consistent
 * with the Item choice. When the close button is clicked, the controls are collected into a new
 * object, which is sent to ItemCOUIEnablementUtils.Update only if it differs from the snapshot.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using Autodesk.DataManagement.Client.Framework.Forms;
using Connectivity.Explorer.Framework;
using Connectivity.Explorer.DocumentPS;
using Connectivity.Explorer.Document.Admin;

namespace Connectivity.Explorer.Item.Admin
{
    /// <summary>
    /// Dialog interface offering an admin with the ability to manage
    /// the current configuration of Item CO.
    /// </summary>
    public class EnablementSettings : ExplorerDialog
    {
        /// <summary>
        /// The snapshot has two jobs: it fills the controls on Load, and it is the baseline that
        /// closeButton_Click compares against to decide whether an update is needed.
        /// </summary>
        private Document.ItemCOUIEnablement m_itemCOUIEnablement;
        
        /// <summary>
        /// Simple Ctor for the dialog object.
        /// </summary>
        public EnablementSettings()
        {
            InitializeComponent();

            // Query the server, get latest ItemCO state.
            // Refresh the cache, if a refresh handler is set.
            if (Document.ItemCOUIEnablementCache.Instance.RefreshCache != null)
            {
                // When the cache has a refresh handler, that handler is used. Otherwise the server
                // state is fetched directly. Either way, the refresh must finish before the cache
                // is read below.
                Document.ItemCOUIEnablementCache.Instance.RefreshCache(false);
            }
            else
            {
                ItemCOUIEnablementUtils.GetServerState(false);
            }

            // This is read after the refresh so the dialog starts from the newest state the cache
            // holds.
            m_itemCOUIEnablement = Document.ItemCOUIEnablementCache.Instance.ItemCOUIEnablement;

            // The controls are filled on Load, after the handle exists, rather than here in the
            // constructor.
            this.Load += new EventHandler(EnablementSettings_Load);
        }

        private void EnablementSettings_Load(object sender, EventArgs e)
        {
            // Display the current state.
            itemYesRadioButton.Checked = m_itemCOUIEnablement.ItemEnabled;
            // Each Checked assignment on a radio button raises CheckedChanged, which runs
            // UpdateUI. For example, a stored Item yes with CO no is shown as CO yes, because
            // UpdateUI forces coYes back on after the CO lines run.
            itemNoRadioButton.Checked = !m_itemCOUIEnablement.ItemEnabled;
            itemOverrideCheckBox.Checked = m_itemCOUIEnablement.AllowItemOverride;

            coYesRadioButton.Checked = m_itemCOUIEnablement.COEnabled;
            coNoRadioButton.Checked = !m_itemCOUIEnablement.COEnabled;
            // coOverrideCheckBox has no CheckedChanged handler, so this stored value is assigned
            // last and is not revisited by UpdateUI.
            coOverrideCheckBox.Checked = m_itemCOUIEnablement.AllowCOOverride;
        }

        /// <summary>
        /// This button is both AcceptButton and CancelButton and carries DialogResult.Cancel.
        /// Pressing Enter or Escape therefore goes through this same save path.
        /// </summary>
        private void closeButton_Click(object sender, EventArgs e)
        {
            try
            {
                Document.ItemCOUIEnablement result = CollectResult();

                // Only update if user changed anything.
                if (result.Equals(m_itemCOUIEnablement) == false )
                {
                    ItemCOUIEnablementUtils.Update(result);
                }
            }
            catch (Exception exp)
            {
                // Errors from collecting or updating are shown to the user rather than thrown.
                Library.ShowError(exp, null);
            }
        }

        private Document.ItemCOUIEnablement CollectResult()
        {
            // Only the Yes radio buttons are read, because each No button is the complement within
            // its panel.
            return new Document.ItemCOUIEnablement()
            {
                ItemEnabled = itemYesRadioButton.Checked,
                AllowItemOverride = itemOverrideCheckBox.Checked,
                COEnabled = coYesRadioButton.Checked,
                AllowCOOverride = coOverrideCheckBox.Checked
            };
        }

        private void RadioButton_CheckedChanged(object sender, EventArgs e)
        {
            UpdateUI();
        }

        private void itemOverrideCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            UpdateUI();
        }

        /// <summary>
        /// This enforces the dependency rules. Item enabled forces CO enabled. Item enabled without
        /// item override forces CO override off. Item disabled with item override on and CO
        /// disabled forces CO override on.
        /// </summary>
        private void UpdateUI()
        {
            if (itemYesRadioButton.Checked)
            {
                // If items is enabled, CO must be too.
                coYesRadioButton.Checked = true;
                // This locks CO at yes for as long as Item stays enabled.
                coNoRadioButton.Enabled = false;

                if (itemOverrideCheckBox.Checked)
                {
                    // Override allowed, user choice allowed.
                    coOverrideCheckBox.Enabled = true;
                }
                else
                {
                    // Override forbidden, user cannot override item value.
                    coOverrideCheckBox.Enabled = false;
                    // The box is cleared as well as disabled, so CollectResult reports false here.
                    coOverrideCheckBox.Checked = false;
                }
            }
            else
            {
                // If item is disabled, CO may or may not be enabled.
                coNoRadioButton.Enabled = true;

                if (itemOverrideCheckBox.Checked)
                {
                    if (coYesRadioButton.Checked)
                    {
                        coOverrideCheckBox.Enabled = true;
                    }
                    else
                    {
                        // For example, with Item no, item override on and CO no, CO override
                        // becomes checked and locked.
                        coOverrideCheckBox.Checked = true;
                        coOverrideCheckBox.Enabled = false;
                    }
                }
                else
                {
                    // Item override forbidden, CO override left to the admin.
                    coOverrideCheckBox.Enabled = true;
                }
            }
        
        }
        /// <summary>
        /// The help topic comes from the HelpKeyword and help provider settings in
        /// InitializeComponent.
        /// </summary>
        private void helpButton_Click(object sender, EventArgs e)
        {
            ShowHelp();
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so it stays null and only the base
            // dispose runs.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(EnablementSettings));
            this.closeButton = new System.Windows.Forms.Button();
            this.helpButton = new System.Windows.Forms.Button();
            this.m_itemPanel = new System.Windows.Forms.Panel();
            this.itemNoRadioButton = new System.Windows.Forms.RadioButton();
            this.itemOverrideCheckBox = new System.Windows.Forms.CheckBox();
            this.itemYesRadioButton = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.headerLabelControl1 = new Connectivity.Common.HeaderLabelControl();
            this.m_coPanel = new System.Windows.Forms.Panel();
            this.coNoRadioButton = new System.Windows.Forms.RadioButton();
            this.coOverrideCheckBox = new System.Windows.Forms.CheckBox();
            this.coYesRadioButton = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.headerLabelControl2 = new Connectivity.Common.HeaderLabelControl();
            this.m_pictureBox1 = new System.Windows.Forms.PictureBox();
            this.m_pictureBox2 = new System.Windows.Forms.PictureBox();
            this.m_itemPanel.SuspendLayout();
            this.m_coPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // closeButton
            // 
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.closeButton, "closeButton");
            this.closeButton.Name = "closeButton";
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // helpButton
            // 
            resources.ApplyResources(this.helpButton, "helpButton");
            this.helpButton.Name = "helpButton";
            this.helpButton.UseVisualStyleBackColor = true;
            this.helpButton.Click += new System.EventHandler(this.helpButton_Click);
            // 
            // m_itemPanel
            // 
            this.m_itemPanel.Controls.Add(this.itemNoRadioButton);
            this.m_itemPanel.Controls.Add(this.itemOverrideCheckBox);
            this.m_itemPanel.Controls.Add(this.itemYesRadioButton);
            this.m_itemPanel.Controls.Add(this.label1);
            this.m_itemPanel.Controls.Add(this.headerLabelControl1);
            resources.ApplyResources(this.m_itemPanel, "m_itemPanel");
            this.m_itemPanel.Name = "m_itemPanel";
            // 
            // itemNoRadioButton
            // 
            resources.ApplyResources(this.itemNoRadioButton, "itemNoRadioButton");
            this.itemNoRadioButton.Name = "itemNoRadioButton";
            this.m_helpProviderDialog.SetShowHelp(this.itemNoRadioButton, ((bool)(resources.GetObject("itemNoRadioButton.ShowHelp"))));
            this.itemNoRadioButton.TabStop = true;
            this.itemNoRadioButton.UseVisualStyleBackColor = true;
            this.itemNoRadioButton.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // itemOverrideCheckBox
            // 
            resources.ApplyResources(this.itemOverrideCheckBox, "itemOverrideCheckBox");
            this.itemOverrideCheckBox.Name = "itemOverrideCheckBox";
            this.m_helpProviderDialog.SetShowHelp(this.itemOverrideCheckBox, ((bool)(resources.GetObject("itemOverrideCheckBox.ShowHelp"))));
            this.itemOverrideCheckBox.UseVisualStyleBackColor = true;
            this.itemOverrideCheckBox.CheckedChanged += new System.EventHandler(this.itemOverrideCheckBox_CheckedChanged);
            // 
            // itemYesRadioButton
            // 
            resources.ApplyResources(this.itemYesRadioButton, "itemYesRadioButton");
            this.itemYesRadioButton.Name = "itemYesRadioButton";
            this.m_helpProviderDialog.SetShowHelp(this.itemYesRadioButton, ((bool)(resources.GetObject("itemYesRadioButton.ShowHelp"))));
            this.itemYesRadioButton.TabStop = true;
            this.itemYesRadioButton.UseVisualStyleBackColor = true;
            this.itemYesRadioButton.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.m_helpProviderDialog.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            // 
            // headerLabelControl1
            // 
            resources.ApplyResources(this.headerLabelControl1, "headerLabelControl1");
            this.headerLabelControl1.Name = "headerLabelControl1";
            this.m_helpProviderDialog.SetShowHelp(this.headerLabelControl1, ((bool)(resources.GetObject("headerLabelControl1.ShowHelp"))));
            // 
            // m_coPanel
            // 
            this.m_coPanel.Controls.Add(this.coNoRadioButton);
            this.m_coPanel.Controls.Add(this.coOverrideCheckBox);
            this.m_coPanel.Controls.Add(this.coYesRadioButton);
            this.m_coPanel.Controls.Add(this.label2);
            this.m_coPanel.Controls.Add(this.headerLabelControl2);
            resources.ApplyResources(this.m_coPanel, "m_coPanel");
            this.m_coPanel.Name = "m_coPanel";
            // 
            // coNoRadioButton
            // 
            resources.ApplyResources(this.coNoRadioButton, "coNoRadioButton");
            this.coNoRadioButton.Name = "coNoRadioButton";
            this.m_helpProviderDialog.SetShowHelp(this.coNoRadioButton, ((bool)(resources.GetObject("coNoRadioButton.ShowHelp"))));
            this.coNoRadioButton.TabStop = true;
            this.coNoRadioButton.UseVisualStyleBackColor = true;
            this.coNoRadioButton.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // coOverrideCheckBox
            // 
            resources.ApplyResources(this.coOverrideCheckBox, "coOverrideCheckBox");
            this.coOverrideCheckBox.Name = "coOverrideCheckBox";
            this.m_helpProviderDialog.SetShowHelp(this.coOverrideCheckBox, ((bool)(resources.GetObject("coOverrideCheckBox.ShowHelp"))));
            this.coOverrideCheckBox.UseVisualStyleBackColor = true;
            // 
            // coYesRadioButton
            // 
            resources.ApplyResources(this.coYesRadioButton, "coYesRadioButton");
            this.coYesRadioButton.Name = "coYesRadioButton";
            this.m_helpProviderDialog.SetShowHelp(this.coYesRadioButton, ((bool)(resources.GetObject("coYesRadioButton.ShowHelp"))));
            this.coYesRadioButton.TabStop = true;
            this.coYesRadioButton.UseVisualStyleBackColor = true;
            this.coYesRadioButton.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.m_helpProviderDialog.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
            // 
            // headerLabelControl2
            // 
            resources.ApplyResources(this.headerLabelControl2, "headerLabelControl2");
            this.headerLabelControl2.Name = "headerLabelControl2";
            this.m_helpProviderDialog.SetShowHelp(this.headerLabelControl2, ((bool)(resources.GetObject("headerLabelControl2.ShowHelp"))));
            // 
            // m_pictureBox1
            // 
            this.m_pictureBox1.Image = global::Connectivity.Explorer.Item.Resource.Item_Vis_32;
            resources.ApplyResources(this.m_pictureBox1, "m_pictureBox1");
            this.m_pictureBox1.Name = "m_pictureBox1";
            this.m_pictureBox1.TabStop = false;
            // 
            // m_pictureBox2
            // 
            this.m_pictureBox2.Image = global::Connectivity.Explorer.Item.Resource.ChangeOrder_Vis_32;
            resources.ApplyResources(this.m_pictureBox2, "m_pictureBox2");
            this.m_pictureBox2.Name = "m_pictureBox2";
            this.m_helpProviderDialog.SetShowHelp(this.m_pictureBox2, ((bool)(resources.GetObject("m_pictureBox2.ShowHelp"))));
            this.m_pictureBox2.TabStop = false;
            // 
            // EnablementSettings
            // 
            this.AcceptButton = this.closeButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.closeButton;
            this.Controls.Add(this.m_pictureBox2);
            this.Controls.Add(this.m_pictureBox1);
            this.Controls.Add(this.m_coPanel);
            this.Controls.Add(this.m_itemPanel);
            this.Controls.Add(this.helpButton);
            this.Controls.Add(this.closeButton);
            this.HelpKeyword = "ID_ITEM_CO_ENABLEMENT.htm";
            this.m_helpProviderDialog.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.m_helpProviderDialog.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.Name = "EnablementSettings";
            this.m_helpProviderDialog.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.m_itemPanel.ResumeLayout(false);
            this.m_itemPanel.PerformLayout();
            this.m_coPanel.ResumeLayout(false);
            this.m_coPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pictureBox2)).EndInit();
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button closeButton;
        private System.Windows.Forms.Button helpButton;
        private System.Windows.Forms.Panel m_itemPanel;
        private System.Windows.Forms.RadioButton itemNoRadioButton;
        private System.Windows.Forms.CheckBox itemOverrideCheckBox;
        private System.Windows.Forms.RadioButton itemYesRadioButton;
        private System.Windows.Forms.Label label1;
        private Connectivity.Common.HeaderLabelControl headerLabelControl1;
        private System.Windows.Forms.Panel m_coPanel;
        private System.Windows.Forms.RadioButton coNoRadioButton;
        private System.Windows.Forms.CheckBox coOverrideCheckBox;
        private System.Windows.Forms.RadioButton coYesRadioButton;
        private System.Windows.Forms.Label label2;
        private Connectivity.Common.HeaderLabelControl headerLabelControl2;
        private System.Windows.Forms.PictureBox m_pictureBox1;
        private System.Windows.Forms.PictureBox m_pictureBox2;
        #endregion
    }
}
