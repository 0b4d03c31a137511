/*
 * A fixed-size dialog whose whole layout, texts and images are read from its resource set at
 * construction. On load it builds the caption and title from the SETUP_PRODUCT_NAME argument and
 * localized strings. Next sets the inherited ui to Progress and closes with OK, and Cancel closes
 * with Cancel.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

#endregion

namespace ScriptTool.Forms
{
    public class Welcome : EDMUI
    {
        /// <summary>
        ///     設計工具所需的變數。
        /// </summary>
        private Container components;

        private Button btCancel;
        private Button btNext;
        private Label lbMsg1;
        private Label lbMsg2;
        private Label lbMsg3;
        private Label lbMsg4;
        private Label lbTitle;
        private Panel panel1;
        private PictureBox pictureBox1;

        public Welcome()
        {
            //
            // Windows Form 設計器支援的必要專案
            //
            InitializeComponent();

            // The Cancel default means closing by any route other than Next, such as the window's
            // close box, reports Cancel to the caller.
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        ///     清除任何使用中的資源。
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

        #region Windows Form 設計器產生的成員

        /// <summary>
        ///     此為必須提供之 Designer 支援的方法
        ///     請勿使用程式碼編輯器修改此方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            ResourceManager resources = new ResourceManager(typeof (Welcome));
            this.pictureBox1 = new PictureBox();
            this.panel1 = new Panel();
            this.lbMsg4 = new Label();
            this.lbMsg3 = new Label();
            this.lbMsg2 = new Label();
            this.lbMsg1 = new Label();
            this.lbTitle = new Label();
            this.btNext = new Button();
            this.btCancel = new Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            //
            // pictureBox1
            //
            this.pictureBox1.AccessibleDescription = resources.GetString("pictureBox1.AccessibleDescription");
            this.pictureBox1.AccessibleName = resources.GetString("pictureBox1.AccessibleName");
            this.pictureBox1.Anchor = ((AnchorStyles) (resources.GetObject("pictureBox1.Anchor")));
            this.pictureBox1.BackgroundImage = ((Image) (resources.GetObject("pictureBox1.BackgroundImage")));
            this.pictureBox1.Dock = ((DockStyle) (resources.GetObject("pictureBox1.Dock")));
            this.pictureBox1.Enabled = ((bool) (resources.GetObject("pictureBox1.Enabled")));
            this.pictureBox1.Font = ((Font) (resources.GetObject("pictureBox1.Font")));
            this.pictureBox1.Image = ((Image) (resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.ImeMode = ((ImeMode) (resources.GetObject("pictureBox1.ImeMode")));
            this.pictureBox1.Location = ((Point) (resources.GetObject("pictureBox1.Location")));
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.RightToLeft = ((RightToLeft) (resources.GetObject("pictureBox1.RightToLeft")));
            this.pictureBox1.Size = ((Size) (resources.GetObject("pictureBox1.Size")));
            this.pictureBox1.SizeMode = ((PictureBoxSizeMode) (resources.GetObject("pictureBox1.SizeMode")));
            this.pictureBox1.TabIndex = ((int) (resources.GetObject("pictureBox1.TabIndex")));
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Text = resources.GetString("pictureBox1.Text");
            this.pictureBox1.Visible = ((bool) (resources.GetObject("pictureBox1.Visible")));
            //
            // panel1
            //
            this.panel1.AccessibleDescription = resources.GetString("panel1.AccessibleDescription");
            this.panel1.AccessibleName = resources.GetString("panel1.AccessibleName");
            this.panel1.Anchor = ((AnchorStyles) (resources.GetObject("panel1.Anchor")));
            this.panel1.AutoScroll = ((bool) (resources.GetObject("panel1.AutoScroll")));
            this.panel1.AutoScrollMargin = ((Size) (resources.GetObject("panel1.AutoScrollMargin")));
            this.panel1.AutoScrollMinSize = ((Size) (resources.GetObject("panel1.AutoScrollMinSize")));
            this.panel1.BackColor = SystemColors.Control;
            this.panel1.BackgroundImage = ((Image) (resources.GetObject("panel1.BackgroundImage")));
            this.panel1.Controls.Add(this.lbMsg4);
            this.panel1.Controls.Add(this.lbMsg3);
            this.panel1.Controls.Add(this.lbMsg2);
            this.panel1.Controls.Add(this.lbMsg1);
            this.panel1.Controls.Add(this.lbTitle);
            this.panel1.Dock = ((DockStyle) (resources.GetObject("panel1.Dock")));
            this.panel1.Enabled = ((bool) (resources.GetObject("panel1.Enabled")));
            this.panel1.Font = ((Font) (resources.GetObject("panel1.Font")));
            this.panel1.ImeMode = ((ImeMode) (resources.GetObject("panel1.ImeMode")));
            this.panel1.Location = ((Point) (resources.GetObject("panel1.Location")));
            this.panel1.Name = "panel1";
            this.panel1.RightToLeft = ((RightToLeft) (resources.GetObject("panel1.RightToLeft")));
            this.panel1.Size = ((Size) (resources.GetObject("panel1.Size")));
            this.panel1.TabIndex = ((int) (resources.GetObject("panel1.TabIndex")));
            this.panel1.Text = resources.GetString("panel1.Text");
            this.panel1.Visible = ((bool) (resources.GetObject("panel1.Visible")));
            //
            // lbMsg4
            //
            this.lbMsg4.AccessibleDescription = resources.GetString("lbMsg4.AccessibleDescription");
            this.lbMsg4.AccessibleName = resources.GetString("lbMsg4.AccessibleName");
            this.lbMsg4.Anchor = ((AnchorStyles) (resources.GetObject("lbMsg4.Anchor")));
            this.lbMsg4.AutoSize = ((bool) (resources.GetObject("lbMsg4.AutoSize")));
            this.lbMsg4.Dock = ((DockStyle) (resources.GetObject("lbMsg4.Dock")));
            this.lbMsg4.Enabled = ((bool) (resources.GetObject("lbMsg4.Enabled")));
            this.lbMsg4.Font = ((Font) (resources.GetObject("lbMsg4.Font")));
            this.lbMsg4.Image = ((Image) (resources.GetObject("lbMsg4.Image")));
            this.lbMsg4.ImageAlign = ((ContentAlignment) (resources.GetObject("lbMsg4.ImageAlign")));
            this.lbMsg4.ImageIndex = ((int) (resources.GetObject("lbMsg4.ImageIndex")));
            this.lbMsg4.ImeMode = ((ImeMode) (resources.GetObject("lbMsg4.ImeMode")));
            this.lbMsg4.Location = ((Point) (resources.GetObject("lbMsg4.Location")));
            this.lbMsg4.Name = "lbMsg4";
            this.lbMsg4.RightToLeft = ((RightToLeft) (resources.GetObject("lbMsg4.RightToLeft")));
            this.lbMsg4.Size = ((Size) (resources.GetObject("lbMsg4.Size")));
            this.lbMsg4.TabIndex = ((int) (resources.GetObject("lbMsg4.TabIndex")));
            this.lbMsg4.Text = resources.GetString("lbMsg4.Text");
            this.lbMsg4.TextAlign = ((ContentAlignment) (resources.GetObject("lbMsg4.TextAlign")));
            this.lbMsg4.Visible = ((bool) (resources.GetObject("lbMsg4.Visible")));
            //
            // lbMsg3
            //
            this.lbMsg3.AccessibleDescription = resources.GetString("lbMsg3.AccessibleDescription");
            this.lbMsg3.AccessibleName = resources.GetString("lbMsg3.AccessibleName");
            this.lbMsg3.Anchor = ((AnchorStyles) (resources.GetObject("lbMsg3.Anchor")));
            this.lbMsg3.AutoSize = ((bool) (resources.GetObject("lbMsg3.AutoSize")));
            this.lbMsg3.Dock = ((DockStyle) (resources.GetObject("lbMsg3.Dock")));
            this.lbMsg3.Enabled = ((bool) (resources.GetObject("lbMsg3.Enabled")));
            this.lbMsg3.Font = ((Font) (resources.GetObject("lbMsg3.Font")));
            this.lbMsg3.Image = ((Image) (resources.GetObject("lbMsg3.Image")));
            this.lbMsg3.ImageAlign = ((ContentAlignment) (resources.GetObject("lbMsg3.ImageAlign")));
            this.lbMsg3.ImageIndex = ((int) (resources.GetObject("lbMsg3.ImageIndex")));
            this.lbMsg3.ImeMode = ((ImeMode) (resources.GetObject("lbMsg3.ImeMode")));
            this.lbMsg3.Location = ((Point) (resources.GetObject("lbMsg3.Location")));
            this.lbMsg3.Name = "lbMsg3";
            this.lbMsg3.RightToLeft = ((RightToLeft) (resources.GetObject("lbMsg3.RightToLeft")));
            this.lbMsg3.Size = ((Size) (resources.GetObject("lbMsg3.Size")));
            this.lbMsg3.TabIndex = ((int) (resources.GetObject("lbMsg3.TabIndex")));
            this.lbMsg3.Text = resources.GetString("lbMsg3.Text");
            this.lbMsg3.TextAlign = ((ContentAlignment) (resources.GetObject("lbMsg3.TextAlign")));
            this.lbMsg3.Visible = ((bool) (resources.GetObject("lbMsg3.Visible")));
            //
            // lbMsg2
            //
            this.lbMsg2.AccessibleDescription = resources.GetString("lbMsg2.AccessibleDescription");
            this.lbMsg2.AccessibleName = resources.GetString("lbMsg2.AccessibleName");
            this.lbMsg2.Anchor = ((AnchorStyles) (resources.GetObject("lbMsg2.Anchor")));
            this.lbMsg2.AutoSize = ((bool) (resources.GetObject("lbMsg2.AutoSize")));
            this.lbMsg2.Dock = ((DockStyle) (resources.GetObject("lbMsg2.Dock")));
            this.lbMsg2.Enabled = ((bool) (resources.GetObject("lbMsg2.Enabled")));
            this.lbMsg2.Font = ((Font) (resources.GetObject("lbMsg2.Font")));
            this.lbMsg2.Image = ((Image) (resources.GetObject("lbMsg2.Image")));
            this.lbMsg2.ImageAlign = ((ContentAlignment) (resources.GetObject("lbMsg2.ImageAlign")));
            this.lbMsg2.ImageIndex = ((int) (resources.GetObject("lbMsg2.ImageIndex")));
            this.lbMsg2.ImeMode = ((ImeMode) (resources.GetObject("lbMsg2.ImeMode")));
            this.lbMsg2.Location = ((Point) (resources.GetObject("lbMsg2.Location")));
            this.lbMsg2.Name = "lbMsg2";
            this.lbMsg2.RightToLeft = ((RightToLeft) (resources.GetObject("lbMsg2.RightToLeft")));
            this.lbMsg2.Size = ((Size) (resources.GetObject("lbMsg2.Size")));
            this.lbMsg2.TabIndex = ((int) (resources.GetObject("lbMsg2.TabIndex")));
            this.lbMsg2.Text = resources.GetString("lbMsg2.Text");
            this.lbMsg2.TextAlign = ((ContentAlignment) (resources.GetObject("lbMsg2.TextAlign")));
            this.lbMsg2.Visible = ((bool) (resources.GetObject("lbMsg2.Visible")));
            //
            // lbMsg1
            //
            this.lbMsg1.AccessibleDescription = resources.GetString("lbMsg1.AccessibleDescription");
            this.lbMsg1.AccessibleName = resources.GetString("lbMsg1.AccessibleName");
            this.lbMsg1.Anchor = ((AnchorStyles) (resources.GetObject("lbMsg1.Anchor")));
            this.lbMsg1.AutoSize = ((bool) (resources.GetObject("lbMsg1.AutoSize")));
            this.lbMsg1.Dock = ((DockStyle) (resources.GetObject("lbMsg1.Dock")));
            this.lbMsg1.Enabled = ((bool) (resources.GetObject("lbMsg1.Enabled")));
            this.lbMsg1.Font = ((Font) (resources.GetObject("lbMsg1.Font")));
            this.lbMsg1.Image = ((Image) (resources.GetObject("lbMsg1.Image")));
            this.lbMsg1.ImageAlign = ((ContentAlignment) (resources.GetObject("lbMsg1.ImageAlign")));
            this.lbMsg1.ImageIndex = ((int) (resources.GetObject("lbMsg1.ImageIndex")));
            this.lbMsg1.ImeMode = ((ImeMode) (resources.GetObject("lbMsg1.ImeMode")));
            this.lbMsg1.Location = ((Point) (resources.GetObject("lbMsg1.Location")));
            this.lbMsg1.Name = "lbMsg1";
            this.lbMsg1.RightToLeft = ((RightToLeft) (resources.GetObject("lbMsg1.RightToLeft")));
            this.lbMsg1.Size = ((Size) (resources.GetObject("lbMsg1.Size")));
            this.lbMsg1.TabIndex = ((int) (resources.GetObject("lbMsg1.TabIndex")));
            this.lbMsg1.Text = resources.GetString("lbMsg1.Text");
            this.lbMsg1.TextAlign = ((ContentAlignment) (resources.GetObject("lbMsg1.TextAlign")));
            this.lbMsg1.Visible = ((bool) (resources.GetObject("lbMsg1.Visible")));
            //
            // lbTitle
            //
            this.lbTitle.AccessibleDescription = resources.GetString("lbTitle.AccessibleDescription");
            this.lbTitle.AccessibleName = resources.GetString("lbTitle.AccessibleName");
            this.lbTitle.Anchor = ((AnchorStyles) (resources.GetObject("lbTitle.Anchor")));
            this.lbTitle.AutoSize = ((bool) (resources.GetObject("lbTitle.AutoSize")));
            this.lbTitle.BackColor = SystemColors.Control;
            this.lbTitle.Dock = ((DockStyle) (resources.GetObject("lbTitle.Dock")));
            this.lbTitle.Enabled = ((bool) (resources.GetObject("lbTitle.Enabled")));
            this.lbTitle.Font = ((Font) (resources.GetObject("lbTitle.Font")));
            this.lbTitle.Image = ((Image) (resources.GetObject("lbTitle.Image")));
            this.lbTitle.ImageAlign = ((ContentAlignment) (resources.GetObject("lbTitle.ImageAlign")));
            this.lbTitle.ImageIndex = ((int) (resources.GetObject("lbTitle.ImageIndex")));
            this.lbTitle.ImeMode = ((ImeMode) (resources.GetObject("lbTitle.ImeMode")));
            this.lbTitle.Location = ((Point) (resources.GetObject("lbTitle.Location")));
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.RightToLeft = ((RightToLeft) (resources.GetObject("lbTitle.RightToLeft")));
            this.lbTitle.Size = ((Size) (resources.GetObject("lbTitle.Size")));
            this.lbTitle.TabIndex = ((int) (resources.GetObject("lbTitle.TabIndex")));
            this.lbTitle.Text = resources.GetString("lbTitle.Text");
            this.lbTitle.TextAlign = ((ContentAlignment) (resources.GetObject("lbTitle.TextAlign")));
            this.lbTitle.Visible = ((bool) (resources.GetObject("lbTitle.Visible")));
            //
            // btNext
            //
            this.btNext.AccessibleDescription = resources.GetString("btNext.AccessibleDescription");
            this.btNext.AccessibleName = resources.GetString("btNext.AccessibleName");
            this.btNext.Anchor = ((AnchorStyles) (resources.GetObject("btNext.Anchor")));
            this.btNext.BackgroundImage = ((Image) (resources.GetObject("btNext.BackgroundImage")));
            this.btNext.DialogResult = DialogResult.OK;
            this.btNext.Dock = ((DockStyle) (resources.GetObject("btNext.Dock")));
            this.btNext.Enabled = ((bool) (resources.GetObject("btNext.Enabled")));
            this.btNext.FlatStyle = ((FlatStyle) (resources.GetObject("btNext.FlatStyle")));
            this.btNext.Font = ((Font) (resources.GetObject("btNext.Font")));
            this.btNext.Image = ((Image) (resources.GetObject("btNext.Image")));
            this.btNext.ImageAlign = ((ContentAlignment) (resources.GetObject("btNext.ImageAlign")));
            this.btNext.ImageIndex = ((int) (resources.GetObject("btNext.ImageIndex")));
            this.btNext.ImeMode = ((ImeMode) (resources.GetObject("btNext.ImeMode")));
            this.btNext.Location = ((Point) (resources.GetObject("btNext.Location")));
            this.btNext.Name = "btNext";
            this.btNext.RightToLeft = ((RightToLeft) (resources.GetObject("btNext.RightToLeft")));
            this.btNext.Size = ((Size) (resources.GetObject("btNext.Size")));
            this.btNext.TabIndex = ((int) (resources.GetObject("btNext.TabIndex")));
            this.btNext.Text = resources.GetString("btNext.Text");
            this.btNext.TextAlign = ((ContentAlignment) (resources.GetObject("btNext.TextAlign")));
            this.btNext.Visible = ((bool) (resources.GetObject("btNext.Visible")));
            this.btNext.Click += new System.EventHandler(this.btNext_Click);
            //
            // btCancel
            //
            this.btCancel.AccessibleDescription = resources.GetString("btCancel.AccessibleDescription");
            this.btCancel.AccessibleName = resources.GetString("btCancel.AccessibleName");
            this.btCancel.Anchor = ((AnchorStyles) (resources.GetObject("btCancel.Anchor")));
            this.btCancel.BackgroundImage = ((Image) (resources.GetObject("btCancel.BackgroundImage")));
            this.btCancel.DialogResult = DialogResult.Cancel;
            this.btCancel.Dock = ((DockStyle) (resources.GetObject("btCancel.Dock")));
            this.btCancel.Enabled = ((bool) (resources.GetObject("btCancel.Enabled")));
            this.btCancel.FlatStyle = ((FlatStyle) (resources.GetObject("btCancel.FlatStyle")));
            this.btCancel.Font = ((Font) (resources.GetObject("btCancel.Font")));
            this.btCancel.Image = ((Image) (resources.GetObject("btCancel.Image")));
            this.btCancel.ImageAlign = ((ContentAlignment) (resources.GetObject("btCancel.ImageAlign")));
            this.btCancel.ImageIndex = ((int) (resources.GetObject("btCancel.ImageIndex")));
            this.btCancel.ImeMode = ((ImeMode) (resources.GetObject("btCancel.ImeMode")));
            this.btCancel.Location = ((Point) (resources.GetObject("btCancel.Location")));
            this.btCancel.Name = "btCancel";
            this.btCancel.RightToLeft = ((RightToLeft) (resources.GetObject("btCancel.RightToLeft")));
            this.btCancel.Size = ((Size) (resources.GetObject("btCancel.Size")));
            this.btCancel.TabIndex = ((int) (resources.GetObject("btCancel.TabIndex")));
            this.btCancel.Text = resources.GetString("btCancel.Text");
            this.btCancel.TextAlign = ((ContentAlignment) (resources.GetObject("btCancel.TextAlign")));
            this.btCancel.Visible = ((bool) (resources.GetObject("btCancel.Visible")));
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            //
            // $this
            //
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScaleBaseSize = ((Size) (resources.GetObject("$this.AutoScaleBaseSize")));
            this.AutoScroll = ((bool) (resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((Size) (resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((Size) (resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((Image) (resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = ((Size) (resources.GetObject("$this.ClientSize")));
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btNext);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pictureBox1);
            this.Enabled = ((bool) (resources.GetObject("$this.Enabled")));
            this.Font = ((Font) (resources.GetObject("$this.Font")));
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = ((Icon) (resources.GetObject("$this.Icon")));
            this.ImeMode = ((ImeMode) (resources.GetObject("$this.ImeMode")));
            this.Location = ((Point) (resources.GetObject("$this.Location")));
            this.MaximizeBox = false;
            this.MaximumSize = ((Size) (resources.GetObject("$this.MaximumSize")));
            this.MinimumSize = ((Size) (resources.GetObject("$this.MinimumSize")));
            this.Name = "Welcome";
            this.RightToLeft = ((RightToLeft) (resources.GetObject("$this.RightToLeft")));
            this.StartPosition = ((FormStartPosition) (resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.Load += new System.EventHandler(this.Welcome_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private void btNext_Click(object sender, EventArgs e)
        {
            // Load already sets the same value, so ui reads Progress whether or not Next is
            // pressed.
            ui = TalnoVel.DiagUI.Progress;
            DialogResult = DialogResult.OK;
            Close();
        }


        private void Welcome_Load(object sender, EventArgs e)
        {
            ui = TalnoVel.DiagUI.Progress;
            // Caption is the product name, a space, then the localized SETUP string.
            Text = TalnoVel.Arguments.Instance.GetValue(string.Empty, "SETUP_PRODUCT_NAME") + " "
                   + Resources.GetString("SETUP");

            string welcomeStr = Resources.GetString("WelcomeTitle");
            // WelcomeTitle is a format string whose {0} receives the product name.
            welcomeStr = string.Format(welcomeStr, TalnoVel.Arguments.Instance.GetValue(string.Empty, "SETUP_PRODUCT_NAME"));
            lbTitle.Text = welcomeStr;
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
