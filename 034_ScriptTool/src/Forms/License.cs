/*
 * Shows the license step of a setup wizard. On load it reads an INI file of license sections,
 * fills a sorted country list, and picks a country from the thread culture's LCID or from a
 * previously stored EULA file name. It then loads that country's file into a read-only rich text
 * box. Choices are kept in the shared Arguments.Instance store under EULA, EULA_COUNTRY, EULA_PATH
 * and RD_AGREE. Changing the country reloads the text, and the two radios enable or disable Next.
 * The form closes with OK for Next, Retry for Back and Cancel otherwise, and sets ui to ui_EULA or
 * ui_Intro.
 */
namespace ScriptTool.Forms
{
    #region Using directives

    using System;
    using System.Drawing;
    using System.Threading;
    using System.Collections;
    using System.Globalization;
    using System.ComponentModel;
    using System.Windows.Forms;
    using TalnoVel;
    using System.IO;
    using TalnoVel.Controls;

    #endregion

    public class License : EDMUI
    {
        #region "control variable definition"

        private Label lbCountry;
        private ComboBox cbCountry;
        private Label lbMsg1;
        private RadioButton rdAccept;
        private RadioButton rdDisagree;
        private GroupBox groupBox1;
        private Button btPrint;
        private Button btBack;
        private Button btNext;
        private Button btCancel;
        private RichTextBox richEdit;
        private BannerImage Banner;
        /// <summary>
        /// Maps each Country value from the INI to a two-element array: [0] the LicenseFile name,
        /// [1] the LCID text; only the first section naming a country is stored.
        /// </summary>
        private Hashtable m_hash = new Hashtable();
        /// <summary>
        /// Folder holding the license files, taken from the INI object; file names read from the
        /// EULA key are appended to it directly.
        /// </summary>
        private string m_EULA_Path = string.Empty;
        /// <summary>
        /// Reused: holds the stored country name while Load selects it, then the full path of the
        /// displayed license file, which Print passes on.
        /// </summary>
        private string m_EULA = string.Empty;
        private Container components;
        #endregion

        #region "Instance"

        public License()
        {
            InitializeComponent();
            // Starts as Cancel so that closing the window without Next or Back reports Cancel.
            DialogResult = DialogResult.Cancel;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        #endregion

        /// <summary>
        /// Layout and text come from the form's resources; the settings that matter to the logic
        /// are fixed here: the country list is a sorted drop-down list, the text box is read-only,
        /// and Next and Cancel carry OK and Cancel as dialog results.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(License));
            this.lbCountry = new System.Windows.Forms.Label();
            this.cbCountry = new System.Windows.Forms.ComboBox();
            this.lbMsg1 = new System.Windows.Forms.Label();
            this.rdAccept = new System.Windows.Forms.RadioButton();
            this.rdDisagree = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btPrint = new System.Windows.Forms.Button();
            this.btBack = new System.Windows.Forms.Button();
            this.btNext = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.richEdit = new System.Windows.Forms.RichTextBox();
            this.Banner = new TalnoVel.Controls.BannerImage();
            this.SuspendLayout();
            // 
            // lbCountry
            // 
            this.lbCountry.AccessibleDescription = resources.GetString("lbCountry.AccessibleDescription");
            this.lbCountry.AccessibleName = resources.GetString("lbCountry.AccessibleName");
            this.lbCountry.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbCountry.Anchor")));
            this.lbCountry.AutoSize = ((bool)(resources.GetObject("lbCountry.AutoSize")));
            this.lbCountry.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbCountry.Dock")));
            this.lbCountry.Enabled = ((bool)(resources.GetObject("lbCountry.Enabled")));
            this.lbCountry.Font = ((System.Drawing.Font)(resources.GetObject("lbCountry.Font")));
            this.lbCountry.Image = ((System.Drawing.Image)(resources.GetObject("lbCountry.Image")));
            this.lbCountry.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbCountry.ImageAlign")));
            this.lbCountry.ImageIndex = ((int)(resources.GetObject("lbCountry.ImageIndex")));
            this.lbCountry.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbCountry.ImeMode")));
            this.lbCountry.Location = ((System.Drawing.Point)(resources.GetObject("lbCountry.Location")));
            this.lbCountry.Name = "lbCountry";
            this.lbCountry.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbCountry.RightToLeft")));
            this.lbCountry.Size = ((System.Drawing.Size)(resources.GetObject("lbCountry.Size")));
            this.lbCountry.TabIndex = ((int)(resources.GetObject("lbCountry.TabIndex")));
            this.lbCountry.Text = resources.GetString("lbCountry.Text");
            this.lbCountry.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbCountry.TextAlign")));
            this.lbCountry.Visible = ((bool)(resources.GetObject("lbCountry.Visible")));
            // 
            // cbCountry
            // 
            this.cbCountry.AccessibleDescription = resources.GetString("cbCountry.AccessibleDescription");
            this.cbCountry.AccessibleName = resources.GetString("cbCountry.AccessibleName");
            this.cbCountry.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cbCountry.Anchor")));
            this.cbCountry.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cbCountry.BackgroundImage")));
            this.cbCountry.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cbCountry.Dock")));
            this.cbCountry.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCountry.Enabled = ((bool)(resources.GetObject("cbCountry.Enabled")));
            this.cbCountry.Font = ((System.Drawing.Font)(resources.GetObject("cbCountry.Font")));
            this.cbCountry.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cbCountry.ImeMode")));
            this.cbCountry.IntegralHeight = ((bool)(resources.GetObject("cbCountry.IntegralHeight")));
            this.cbCountry.ItemHeight = ((int)(resources.GetObject("cbCountry.ItemHeight")));
            this.cbCountry.Location = ((System.Drawing.Point)(resources.GetObject("cbCountry.Location")));
            this.cbCountry.MaxDropDownItems = ((int)(resources.GetObject("cbCountry.MaxDropDownItems")));
            this.cbCountry.MaxLength = ((int)(resources.GetObject("cbCountry.MaxLength")));
            this.cbCountry.Name = "cbCountry";
            this.cbCountry.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cbCountry.RightToLeft")));
            this.cbCountry.Size = ((System.Drawing.Size)(resources.GetObject("cbCountry.Size")));
            this.cbCountry.Sorted = true;
            this.cbCountry.TabIndex = ((int)(resources.GetObject("cbCountry.TabIndex")));
            this.cbCountry.Text = resources.GetString("cbCountry.Text");
            this.cbCountry.Visible = ((bool)(resources.GetObject("cbCountry.Visible")));
            this.cbCountry.SelectedIndexChanged += new System.EventHandler(this.cbCountry_SelectedIndexChanged);
            // 
            // lbMsg1
            // 
            this.lbMsg1.AccessibleDescription = resources.GetString("lbMsg1.AccessibleDescription");
            this.lbMsg1.AccessibleName = resources.GetString("lbMsg1.AccessibleName");
            this.lbMsg1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbMsg1.Anchor")));
            this.lbMsg1.AutoSize = ((bool)(resources.GetObject("lbMsg1.AutoSize")));
            this.lbMsg1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbMsg1.Dock")));
            this.lbMsg1.Enabled = ((bool)(resources.GetObject("lbMsg1.Enabled")));
            this.lbMsg1.Font = ((System.Drawing.Font)(resources.GetObject("lbMsg1.Font")));
            this.lbMsg1.Image = ((System.Drawing.Image)(resources.GetObject("lbMsg1.Image")));
            this.lbMsg1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbMsg1.ImageAlign")));
            this.lbMsg1.ImageIndex = ((int)(resources.GetObject("lbMsg1.ImageIndex")));
            this.lbMsg1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbMsg1.ImeMode")));
            this.lbMsg1.Location = ((System.Drawing.Point)(resources.GetObject("lbMsg1.Location")));
            this.lbMsg1.Name = "lbMsg1";
            this.lbMsg1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbMsg1.RightToLeft")));
            this.lbMsg1.Size = ((System.Drawing.Size)(resources.GetObject("lbMsg1.Size")));
            this.lbMsg1.TabIndex = ((int)(resources.GetObject("lbMsg1.TabIndex")));
            this.lbMsg1.Text = resources.GetString("lbMsg1.Text");
            this.lbMsg1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbMsg1.TextAlign")));
            this.lbMsg1.Visible = ((bool)(resources.GetObject("lbMsg1.Visible")));
            // 
            // rdAccept
            // 
            this.rdAccept.AccessibleDescription = resources.GetString("rdAccept.AccessibleDescription");
            this.rdAccept.AccessibleName = resources.GetString("rdAccept.AccessibleName");
            this.rdAccept.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rdAccept.Anchor")));
            this.rdAccept.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rdAccept.Appearance")));
            this.rdAccept.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rdAccept.BackgroundImage")));
            this.rdAccept.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rdAccept.CheckAlign")));
            this.rdAccept.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rdAccept.Dock")));
            this.rdAccept.Enabled = ((bool)(resources.GetObject("rdAccept.Enabled")));
            this.rdAccept.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rdAccept.FlatStyle")));
            this.rdAccept.Font = ((System.Drawing.Font)(resources.GetObject("rdAccept.Font")));
            this.rdAccept.Image = ((System.Drawing.Image)(resources.GetObject("rdAccept.Image")));
            this.rdAccept.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rdAccept.ImageAlign")));
            this.rdAccept.ImageIndex = ((int)(resources.GetObject("rdAccept.ImageIndex")));
            this.rdAccept.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rdAccept.ImeMode")));
            this.rdAccept.Location = ((System.Drawing.Point)(resources.GetObject("rdAccept.Location")));
            this.rdAccept.Name = "rdAccept";
            this.rdAccept.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rdAccept.RightToLeft")));
            this.rdAccept.Size = ((System.Drawing.Size)(resources.GetObject("rdAccept.Size")));
            this.rdAccept.TabIndex = ((int)(resources.GetObject("rdAccept.TabIndex")));
            this.rdAccept.Text = resources.GetString("rdAccept.Text");
            this.rdAccept.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rdAccept.TextAlign")));
            this.rdAccept.Visible = ((bool)(resources.GetObject("rdAccept.Visible")));
            this.rdAccept.CheckedChanged += new System.EventHandler(this.rdAccept_CheckedChanged);
            // 
            // rdDisagree
            // 
            this.rdDisagree.AccessibleDescription = resources.GetString("rdDisagree.AccessibleDescription");
            this.rdDisagree.AccessibleName = resources.GetString("rdDisagree.AccessibleName");
            this.rdDisagree.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rdDisagree.Anchor")));
            this.rdDisagree.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rdDisagree.Appearance")));
            this.rdDisagree.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rdDisagree.BackgroundImage")));
            this.rdDisagree.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rdDisagree.CheckAlign")));
            this.rdDisagree.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rdDisagree.Dock")));
            this.rdDisagree.Enabled = ((bool)(resources.GetObject("rdDisagree.Enabled")));
            this.rdDisagree.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rdDisagree.FlatStyle")));
            this.rdDisagree.Font = ((System.Drawing.Font)(resources.GetObject("rdDisagree.Font")));
            this.rdDisagree.Image = ((System.Drawing.Image)(resources.GetObject("rdDisagree.Image")));
            this.rdDisagree.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rdDisagree.ImageAlign")));
            this.rdDisagree.ImageIndex = ((int)(resources.GetObject("rdDisagree.ImageIndex")));
            this.rdDisagree.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rdDisagree.ImeMode")));
            this.rdDisagree.Location = ((System.Drawing.Point)(resources.GetObject("rdDisagree.Location")));
            this.rdDisagree.Name = "rdDisagree";
            this.rdDisagree.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rdDisagree.RightToLeft")));
            this.rdDisagree.Size = ((System.Drawing.Size)(resources.GetObject("rdDisagree.Size")));
            this.rdDisagree.TabIndex = ((int)(resources.GetObject("rdDisagree.TabIndex")));
            this.rdDisagree.Text = resources.GetString("rdDisagree.Text");
            this.rdDisagree.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rdDisagree.TextAlign")));
            this.rdDisagree.Visible = ((bool)(resources.GetObject("rdDisagree.Visible")));
            this.rdDisagree.CheckedChanged += new System.EventHandler(this.rdDisagree_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.AccessibleDescription = resources.GetString("groupBox1.AccessibleDescription");
            this.groupBox1.AccessibleName = resources.GetString("groupBox1.AccessibleName");
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBox1.Anchor")));
            this.groupBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBox1.BackgroundImage")));
            this.groupBox1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBox1.Dock")));
            this.groupBox1.Enabled = ((bool)(resources.GetObject("groupBox1.Enabled")));
            this.groupBox1.Font = ((System.Drawing.Font)(resources.GetObject("groupBox1.Font")));
            this.groupBox1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBox1.ImeMode")));
            this.groupBox1.Location = ((System.Drawing.Point)(resources.GetObject("groupBox1.Location")));
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBox1.RightToLeft")));
            this.groupBox1.Size = ((System.Drawing.Size)(resources.GetObject("groupBox1.Size")));
            this.groupBox1.TabIndex = ((int)(resources.GetObject("groupBox1.TabIndex")));
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = resources.GetString("groupBox1.Text");
            this.groupBox1.Visible = ((bool)(resources.GetObject("groupBox1.Visible")));
            // 
            // btPrint
            // 
            this.btPrint.AccessibleDescription = resources.GetString("btPrint.AccessibleDescription");
            this.btPrint.AccessibleName = resources.GetString("btPrint.AccessibleName");
            this.btPrint.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btPrint.Anchor")));
            this.btPrint.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btPrint.BackgroundImage")));
            this.btPrint.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btPrint.Dock")));
            this.btPrint.Enabled = ((bool)(resources.GetObject("btPrint.Enabled")));
            this.btPrint.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btPrint.FlatStyle")));
            this.btPrint.Font = ((System.Drawing.Font)(resources.GetObject("btPrint.Font")));
            this.btPrint.Image = ((System.Drawing.Image)(resources.GetObject("btPrint.Image")));
            this.btPrint.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btPrint.ImageAlign")));
            this.btPrint.ImageIndex = ((int)(resources.GetObject("btPrint.ImageIndex")));
            this.btPrint.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btPrint.ImeMode")));
            this.btPrint.Location = ((System.Drawing.Point)(resources.GetObject("btPrint.Location")));
            this.btPrint.Name = "btPrint";
            this.btPrint.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btPrint.RightToLeft")));
            this.btPrint.Size = ((System.Drawing.Size)(resources.GetObject("btPrint.Size")));
            this.btPrint.TabIndex = ((int)(resources.GetObject("btPrint.TabIndex")));
            this.btPrint.Text = resources.GetString("btPrint.Text");
            this.btPrint.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btPrint.TextAlign")));
            this.btPrint.Visible = ((bool)(resources.GetObject("btPrint.Visible")));
            this.btPrint.Click += new System.EventHandler(this.btPrint_Click);
            // 
            // btBack
            // 
            this.btBack.AccessibleDescription = resources.GetString("btBack.AccessibleDescription");
            this.btBack.AccessibleName = resources.GetString("btBack.AccessibleName");
            this.btBack.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btBack.Anchor")));
            this.btBack.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btBack.BackgroundImage")));
            this.btBack.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btBack.Dock")));
            this.btBack.Enabled = ((bool)(resources.GetObject("btBack.Enabled")));
            this.btBack.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btBack.FlatStyle")));
            this.btBack.Font = ((System.Drawing.Font)(resources.GetObject("btBack.Font")));
            this.btBack.Image = ((System.Drawing.Image)(resources.GetObject("btBack.Image")));
            this.btBack.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btBack.ImageAlign")));
            this.btBack.ImageIndex = ((int)(resources.GetObject("btBack.ImageIndex")));
            this.btBack.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btBack.ImeMode")));
            this.btBack.Location = ((System.Drawing.Point)(resources.GetObject("btBack.Location")));
            this.btBack.Name = "btBack";
            this.btBack.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btBack.RightToLeft")));
            this.btBack.Size = ((System.Drawing.Size)(resources.GetObject("btBack.Size")));
            this.btBack.TabIndex = ((int)(resources.GetObject("btBack.TabIndex")));
            this.btBack.Text = resources.GetString("btBack.Text");
            this.btBack.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btBack.TextAlign")));
            this.btBack.Visible = ((bool)(resources.GetObject("btBack.Visible")));
            this.btBack.Click += new System.EventHandler(this.btBack_Click);
            // 
            // btNext
            // 
            this.btNext.AccessibleDescription = resources.GetString("btNext.AccessibleDescription");
            this.btNext.AccessibleName = resources.GetString("btNext.AccessibleName");
            this.btNext.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btNext.Anchor")));
            this.btNext.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btNext.BackgroundImage")));
            this.btNext.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btNext.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btNext.Dock")));
            this.btNext.Enabled = ((bool)(resources.GetObject("btNext.Enabled")));
            this.btNext.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btNext.FlatStyle")));
            this.btNext.Font = ((System.Drawing.Font)(resources.GetObject("btNext.Font")));
            this.btNext.Image = ((System.Drawing.Image)(resources.GetObject("btNext.Image")));
            this.btNext.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btNext.ImageAlign")));
            this.btNext.ImageIndex = ((int)(resources.GetObject("btNext.ImageIndex")));
            this.btNext.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btNext.ImeMode")));
            this.btNext.Location = ((System.Drawing.Point)(resources.GetObject("btNext.Location")));
            this.btNext.Name = "btNext";
            this.btNext.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btNext.RightToLeft")));
            this.btNext.Size = ((System.Drawing.Size)(resources.GetObject("btNext.Size")));
            this.btNext.TabIndex = ((int)(resources.GetObject("btNext.TabIndex")));
            this.btNext.Text = resources.GetString("btNext.Text");
            this.btNext.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btNext.TextAlign")));
            this.btNext.Visible = ((bool)(resources.GetObject("btNext.Visible")));
            this.btNext.Click += new System.EventHandler(this.btNext_Click);
            // 
            // btCancel
            // 
            this.btCancel.AccessibleDescription = resources.GetString("btCancel.AccessibleDescription");
            this.btCancel.AccessibleName = resources.GetString("btCancel.AccessibleName");
            this.btCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btCancel.Anchor")));
            this.btCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btCancel.BackgroundImage")));
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btCancel.Dock")));
            this.btCancel.Enabled = ((bool)(resources.GetObject("btCancel.Enabled")));
            this.btCancel.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btCancel.FlatStyle")));
            this.btCancel.Font = ((System.Drawing.Font)(resources.GetObject("btCancel.Font")));
            this.btCancel.Image = ((System.Drawing.Image)(resources.GetObject("btCancel.Image")));
            this.btCancel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btCancel.ImageAlign")));
            this.btCancel.ImageIndex = ((int)(resources.GetObject("btCancel.ImageIndex")));
            this.btCancel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btCancel.ImeMode")));
            this.btCancel.Location = ((System.Drawing.Point)(resources.GetObject("btCancel.Location")));
            this.btCancel.Name = "btCancel";
            this.btCancel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btCancel.RightToLeft")));
            this.btCancel.Size = ((System.Drawing.Size)(resources.GetObject("btCancel.Size")));
            this.btCancel.TabIndex = ((int)(resources.GetObject("btCancel.TabIndex")));
            this.btCancel.Text = resources.GetString("btCancel.Text");
            this.btCancel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btCancel.TextAlign")));
            this.btCancel.Visible = ((bool)(resources.GetObject("btCancel.Visible")));
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // richEdit
            // 
            this.richEdit.AccessibleDescription = resources.GetString("richEdit.AccessibleDescription");
            this.richEdit.AccessibleName = resources.GetString("richEdit.AccessibleName");
            this.richEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("richEdit.Anchor")));
            this.richEdit.AutoSize = ((bool)(resources.GetObject("richEdit.AutoSize")));
            this.richEdit.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("richEdit.BackgroundImage")));
            this.richEdit.BulletIndent = ((int)(resources.GetObject("richEdit.BulletIndent")));
            this.richEdit.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("richEdit.Dock")));
            this.richEdit.Enabled = ((bool)(resources.GetObject("richEdit.Enabled")));
            this.richEdit.Font = ((System.Drawing.Font)(resources.GetObject("richEdit.Font")));
            this.richEdit.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("richEdit.ImeMode")));
            this.richEdit.Location = ((System.Drawing.Point)(resources.GetObject("richEdit.Location")));
            this.richEdit.MaxLength = ((int)(resources.GetObject("richEdit.MaxLength")));
            this.richEdit.Multiline = ((bool)(resources.GetObject("richEdit.Multiline")));
            this.richEdit.Name = "richEdit";
            this.richEdit.ReadOnly = true;
            this.richEdit.RightMargin = ((int)(resources.GetObject("richEdit.RightMargin")));
            this.richEdit.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("richEdit.RightToLeft")));
            this.richEdit.ScrollBars = ((System.Windows.Forms.RichTextBoxScrollBars)(resources.GetObject("richEdit.ScrollBars")));
            this.richEdit.Size = ((System.Drawing.Size)(resources.GetObject("richEdit.Size")));
            this.richEdit.TabIndex = ((int)(resources.GetObject("richEdit.TabIndex")));
            this.richEdit.Text = resources.GetString("richEdit.Text");
            this.richEdit.Visible = ((bool)(resources.GetObject("richEdit.Visible")));
            this.richEdit.WordWrap = ((bool)(resources.GetObject("richEdit.WordWrap")));
            this.richEdit.ZoomFactor = ((System.Single)(resources.GetObject("richEdit.ZoomFactor")));
            // 
            // Banner
            // 
            this.Banner.AccessibleDescription = resources.GetString("Banner.AccessibleDescription");
            this.Banner.AccessibleName = resources.GetString("Banner.AccessibleName");
            this.Banner.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("Banner.Anchor")));
            this.Banner.AutoScroll = ((bool)(resources.GetObject("Banner.AutoScroll")));
            this.Banner.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("Banner.AutoScrollMargin")));
            this.Banner.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("Banner.AutoScrollMinSize")));
            this.Banner.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Banner.BackgroundImage")));
            this.Banner.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("Banner.Dock")));
            this.Banner.Enabled = ((bool)(resources.GetObject("Banner.Enabled")));
            this.Banner.Font = ((System.Drawing.Font)(resources.GetObject("Banner.Font")));
            this.Banner.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("Banner.ImeMode")));
            this.Banner.Location = ((System.Drawing.Point)(resources.GetObject("Banner.Location")));
            this.Banner.Name = "Banner";
            this.Banner.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("Banner.RightToLeft")));
            this.Banner.Size = ((System.Drawing.Size)(resources.GetObject("Banner.Size")));
            this.Banner.TabIndex = ((int)(resources.GetObject("Banner.TabIndex")));
            this.Banner.Visible = ((bool)(resources.GetObject("Banner.Visible")));
            // 
            // License
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
            this.Controls.Add(this.Banner);
            this.Controls.Add(this.richEdit);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btNext);
            this.Controls.Add(this.btBack);
            this.Controls.Add(this.btPrint);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.rdDisagree);
            this.Controls.Add(this.rdAccept);
            this.Controls.Add(this.lbMsg1);
            this.Controls.Add(this.cbCountry);
            this.Controls.Add(this.lbCountry);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.MaximizeBox = false;
            this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
            this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
            this.Name = "License";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.Load += new System.EventHandler(this.License_Load);
            this.ResumeLayout(false);

        }

        #region "Implements"
        private void License_Load(object sender, EventArgs e)
        {
            this.Text = Arguments.Instance.GetValue(string.Empty, "SETUP_PRODUCT_NAME") + " " + Resources.GetString("SETUP");

            this.ui = DiagUI.ui_EULA;

            // The table is empty only on the first Load; a later Load on the same instance keeps
            // the list and selection and only resets the title and ui.
            if (this.m_hash.Count > 0)
                return;
            // accept is true when RD_AGREE holds no '1', which checks Disagree and disables Next;
            // e.g. RD_AGREE '1' checks Accept and enables Next.
            bool accept = true;
            if (Arguments.Instance.GetValue(string.Empty, "RD_AGREE").IndexOf("1") > -1)
            {
                accept = false;
            }

            this.rdDisagree.Checked = accept;
            this.btNext.Enabled = !accept;
            this.rdAccept.Checked = !accept;

            try
            {
                string filename = "eula\\JalranixLicense.ini";
                IniFile file = new IniFile(filename);
                file.IniEULA("JalranixLicense.ini");
                this.m_EULA_Path = file.m_iniPath;
                // Stores the folder with a trailing backslash: 'C:\setup\eula' is stored as
                // 'C:\setup\eula\'; an empty path gives -1 on both sides and is stored empty.
                // m_EULA_Path itself keeps the raw value.
                if (this.m_EULA_Path.LastIndexOf("\\") == (this.m_EULA_Path.Length - 1))
                {
                    Arguments.Instance.SetValue("EULA_PATH", this.m_EULA_Path);
                }
                else
                {
                    Arguments.Instance.SetValue("EULA_PATH", this.m_EULA_Path + "\\");
                }
                string[] sectors = file.ReadSectorNames();
                // Each INI section is one license; a country repeated in a later section still
                // adds another list entry but keeps the first section's file and LCID.
                for (int i = 0; i < sectors.Length; i++)
                {
                    string[] args = new string[2];
                    args[0] = file.ReadData(sectors[i], "LicenseFile");
                    args[1] = file.ReadData(sectors[i], "LCID");
                    string str2 = file.ReadData(sectors[i], "Country");
                    if (this.m_hash[str2] == null)
                    {
                        this.m_hash.Add(str2, args);
                    }
                    this.cbCountry.Items.Add(str2);
                }
                // With no sections, nothing is selected or loaded.
                if (this.cbCountry.Items.Count > 0)
                {
                    this.FindCountry();
                    this.m_EULA = Arguments.Instance.GetValue(string.Empty, "EULA_COUNTRY");
                    // If the stored country is not in the list, no item gets selected and
                    // SelectedItem.ToString throws; the catch then falls back to the first,
                    // alphabetically lowest entry. Every selection change also runs
                    // cbCountry_SelectedIndexChanged.
                    try
                    {
                        this.cbCountry.SelectedItem = this.m_EULA;
                        if (this.cbCountry.SelectedItem.ToString().Length < 1)
                        {
                            this.cbCountry.SelectedIndex = 0;
                            Arguments.Instance.SetValue("EULA_COUNTRY", (string)this.cbCountry.SelectedItem);
                            string[] args = (string[])this.m_hash[this.cbCountry.SelectedItem];
                            Arguments.Instance.SetValue("EULA", args[0]);
                        }
                    }
                    catch
                    {
                        this.cbCountry.SelectedIndex = 0;
                        Arguments.Instance.SetValue("EULA_COUNTRY", (string)this.cbCountry.SelectedItem);
                        string[] args = (string[])this.m_hash[this.cbCountry.SelectedItem];
                        Arguments.Instance.SetValue("EULA", args[0]);
                    }
                    // A missing file shows Error_EULA formatted with the full path and cancels the
                    // dialog; LoadFile with a path reads the file as RTF and throws on content it
                    // cannot parse.
                    this.m_EULA = this.m_EULA_Path + Arguments.Instance.GetValue(null, "EULA");
                    FileInfo info = new FileInfo(this.m_EULA);
                    if (!info.Exists)
                    {
                        string msg = Resources.GetString("Error_EULA");
                        string str2 = string.Format(msg, this.m_EULA);
                        MessageBox.Show(str2);
                        this.DialogResult = DialogResult.Cancel;
                        this.Close();
                    }
                    else
                    {
                        this.richEdit.LoadFile(this.m_EULA);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure while reading the INI or loading the text shows its message and
                // cancels the dialog.
                MessageBox.Show(ex.Message.ToString());
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
        }

        /// <summary>
        /// Sets EULA_COUNTRY in two passes and stops at the first hit. Hashtable order is
        /// unspecified, so when several entries match, which one wins is not fixed. If neither pass
        /// matches, EULA_COUNTRY keeps its earlier value.
        /// </summary>
        private void FindCountry()
        {
            CultureInfo currentCulture = Thread.CurrentThread.CurrentCulture;
            string lcid = Convert.ToString(currentCulture.LCID);
            foreach (string key in this.m_hash.Keys)
            {
                string[] args = (string[])this.m_hash[key];
                string str3 = args[1].Trim().ToLower();
                // Substring search: en-US gives LCID '1033', which matches an LCID entry such as
                // '1033,2057'.
                if (str3.IndexOf(lcid) > -1)
                {
                    Arguments.Instance.SetValue("EULA_COUNTRY", key);
                    return;
                }
            }
            // Second pass: a country whose LicenseFile equals the stored EULA name, ignoring case
            // and surrounding spaces.
            string strEULA = Arguments.Instance.GetValue(string.Empty, "EULA").ToLower().Trim();
            foreach (string key in this.m_hash.Keys)
            {
                string[] args = (string[])this.m_hash[key];
                string str2 = args[0].Trim().ToLower();
                if (str2.CompareTo(strEULA) == 0)
                {
                    Arguments.Instance.SetValue("EULA_COUNTRY", key);
                    return;
                }
            }
        }
        #endregion

        /// <summary>
        /// Records the chosen country and its file name, then shows the file or cancels the dialog
        /// just as Load does.
        /// </summary>
        private void cbCountry_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cbCountry.Items.Count > 0)
            {
                try
                {
                    string[] args = (string[])this.m_hash[this.cbCountry.SelectedItem];
                    Arguments.Instance.SetValue("EULA", args[0]);
                    Arguments.Instance.SetValue("EULA_COUNTRY", this.cbCountry.SelectedItem.ToString());
                    this.m_EULA = this.m_EULA_Path + Arguments.Instance.GetValue(null, "EULA");
                    FileInfo info = new FileInfo(this.m_EULA);
                    if (!info.Exists)
                    {
                        string msg = Resources.GetString("Error_EULA");
                        string str = string.Format(msg, this.m_EULA);
                        MessageBox.Show(str);
                        this.DialogResult = DialogResult.Cancel;
                        this.Close();
                    }
                    else
                    {
                        this.richEdit.LoadFile(this.m_EULA);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message.ToString());
                    this.DialogResult = DialogResult.Cancel;
                    this.Close();
                }
            }
        }

        private void btNext_Click(object sender, EventArgs e)
        {
            // Saves the folder exactly as read from the INI, replacing the backslash-terminated
            // value Load stored.
            Arguments.Instance.SetValue("EULA_PATH", this.m_EULA_Path);
            this.ui = DiagUI.ui_EULA;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void btBack_Click(object sender, EventArgs e)
        {
            // Back reports Retry, with ui pointing at the intro page, so it can be told apart from
            // Next (OK) and Cancel.
            this.ui = DiagUI.ui_Intro;
            DialogResult = DialogResult.Retry;
            Close();
        }

        /// <summary>
        /// The test reads Enabled, so while this radio is enabled every change of its check state,
        /// on or off, enables Next and stores RD_AGREE '1'.
        /// </summary>
        private void rdAccept_CheckedChanged(object sender, EventArgs e)
        {
            if (rdAccept.Enabled)
            {
                btNext.Enabled = true;
            }
            else
            {
                btNext.Enabled = false;
            }
            if (rdAccept.Enabled)
            {
                Arguments.Instance.SetValue("RD_AGREE", "1");
            }
            else
            {
                Arguments.Instance.SetValue("RD_AGREE", "0");
            }
        }

        /// <summary>
        /// While this radio is enabled, any check change disables Next and stores '0'. Checking one
        /// radio unchecks the other, so both handlers run and the later one decides.
        /// </summary>
        private void rdDisagree_CheckedChanged(object sender, EventArgs e)
        {
            if (rdDisagree.Enabled)
            {
                btNext.Enabled = false;
            }
            else
            {
                btNext.Enabled = true;
            }
            if (!rdDisagree.Enabled)
            {
                Arguments.Instance.SetValue("RD_AGREE", "1");
            }
            else
            {
                Arguments.Instance.SetValue("RD_AGREE", "0");
            }
        }

        private void btPrint_Click(object sender, EventArgs e)
        {
            // Hands the path of the license now shown, with write.exe, to runReadme.
            runReadme("write.exe", m_EULA);
        }
    }
}
