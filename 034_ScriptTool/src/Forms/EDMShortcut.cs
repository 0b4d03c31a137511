/*
 * A wizard step that shows one checkbox and Back, Next and Cancel buttons. Each button sets the
 * inherited ui field to choose the next step, sets DialogResult and closes. On load the checkbox
 * mirrors the stored VAULTSHOWS value, and Next writes its state back as 0 or 1.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Security.Permissions;
using System.Windows.Forms;
using TalnoVel;

#endregion

namespace ScriptTool.Forms
{
	public class EDMShortcut : EDMUI
	{
		private Label lbMsg2;

		private GroupBox groupBox1;

		private Button btBack;

		private Button btNext;

		private Button btCancel;

		private TalnoVel.Controls.BannerImage Banner;

		private CheckBox ckBox;

		private Container components;

		public EDMShortcut()
		{
			InitializeComponent();
			// Stays Cancel until a button handler sets another result.
			base.DialogResult = DialogResult.Cancel;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this.components != null)
				{
					this.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ResourceManager resources = new ResourceManager(typeof(EDMShortcut));
			this.lbMsg2 = new Label();
			this.groupBox1 = new GroupBox();
			this.btBack = new Button();
			this.btNext = new Button();
			this.btCancel = new Button();
			this.Banner = new TalnoVel.Controls.BannerImage();
			this.ckBox = new CheckBox();
			base.SuspendLayout();
			this.lbMsg2.AccessibleDescription = resources.GetString("lbMsg2.AccessibleDescription");
			this.lbMsg2.AccessibleName = resources.GetString("lbMsg2.AccessibleName");
			this.lbMsg2.Anchor = (AnchorStyles)resources.GetObject("lbMsg2.Anchor");
			this.lbMsg2.AutoSize = (bool)resources.GetObject("lbMsg2.AutoSize");
			this.lbMsg2.Dock = (DockStyle)resources.GetObject("lbMsg2.Dock");
			this.lbMsg2.Enabled = (bool)resources.GetObject("lbMsg2.Enabled");
			this.lbMsg2.Font = (Font)resources.GetObject("lbMsg2.Font");
			this.lbMsg2.Image = (Image)resources.GetObject("lbMsg2.Image");
			this.lbMsg2.ImageAlign = (ContentAlignment)resources.GetObject("lbMsg2.ImageAlign");
			this.lbMsg2.ImageIndex = (int)resources.GetObject("lbMsg2.ImageIndex");
			this.lbMsg2.ImeMode = (ImeMode)resources.GetObject("lbMsg2.ImeMode");
			this.lbMsg2.Location = (Point)resources.GetObject("lbMsg2.Location");
			this.lbMsg2.Name = "lbMsg2";
			this.lbMsg2.RightToLeft = (RightToLeft)resources.GetObject("lbMsg2.RightToLeft");
			this.lbMsg2.Size = (Size)resources.GetObject("lbMsg2.Size");
			this.lbMsg2.TabIndex = (int)resources.GetObject("lbMsg2.TabIndex");
			this.lbMsg2.Text = resources.GetString("lbMsg2.Text");
			this.lbMsg2.TextAlign = (ContentAlignment)resources.GetObject("lbMsg2.TextAlign");
			this.lbMsg2.Visible = (bool)resources.GetObject("lbMsg2.Visible");
			this.groupBox1.AccessibleDescription = resources.GetString("groupBox1.AccessibleDescription");
			this.groupBox1.AccessibleName = resources.GetString("groupBox1.AccessibleName");
			this.groupBox1.Anchor = (AnchorStyles)resources.GetObject("groupBox1.Anchor");
			this.groupBox1.BackgroundImage = (Image)resources.GetObject("groupBox1.BackgroundImage");
			this.groupBox1.Dock = (DockStyle)resources.GetObject("groupBox1.Dock");
			this.groupBox1.Enabled = (bool)resources.GetObject("groupBox1.Enabled");
			this.groupBox1.Font = (Font)resources.GetObject("groupBox1.Font");
			this.groupBox1.ImeMode = (ImeMode)resources.GetObject("groupBox1.ImeMode");
			this.groupBox1.Location = (Point)resources.GetObject("groupBox1.Location");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.RightToLeft = (RightToLeft)resources.GetObject("groupBox1.RightToLeft");
			this.groupBox1.Size = (Size)resources.GetObject("groupBox1.Size");
			this.groupBox1.TabIndex = (int)resources.GetObject("groupBox1.TabIndex");
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = resources.GetString("groupBox1.Text");
			this.groupBox1.Visible = (bool)resources.GetObject("groupBox1.Visible");
			this.btBack.AccessibleDescription = resources.GetString("btBack.AccessibleDescription");
			this.btBack.AccessibleName = resources.GetString("btBack.AccessibleName");
			this.btBack.Anchor = (AnchorStyles)resources.GetObject("btBack.Anchor");
			this.btBack.BackgroundImage = (Image)resources.GetObject("btBack.BackgroundImage");
			this.btBack.Dock = (DockStyle)resources.GetObject("btBack.Dock");
			this.btBack.Enabled = (bool)resources.GetObject("btBack.Enabled");
			this.btBack.FlatStyle = (FlatStyle)resources.GetObject("btBack.FlatStyle");
			this.btBack.Font = (Font)resources.GetObject("btBack.Font");
			this.btBack.Image = (Image)resources.GetObject("btBack.Image");
			this.btBack.ImageAlign = (ContentAlignment)resources.GetObject("btBack.ImageAlign");
			this.btBack.ImageIndex = (int)resources.GetObject("btBack.ImageIndex");
			this.btBack.ImeMode = (ImeMode)resources.GetObject("btBack.ImeMode");
			this.btBack.Location = (Point)resources.GetObject("btBack.Location");
			this.btBack.Name = "btBack";
			this.btBack.RightToLeft = (RightToLeft)resources.GetObject("btBack.RightToLeft");
			this.btBack.Size = (Size)resources.GetObject("btBack.Size");
			this.btBack.TabIndex = (int)resources.GetObject("btBack.TabIndex");
			this.btBack.Text = resources.GetString("btBack.Text");
			this.btBack.TextAlign = (ContentAlignment)resources.GetObject("btBack.TextAlign");
			this.btBack.Visible = (bool)resources.GetObject("btBack.Visible");
			this.btBack.Click += new EventHandler(btBack_Click);
			this.btNext.AccessibleDescription = resources.GetString("btNext.AccessibleDescription");
			this.btNext.AccessibleName = resources.GetString("btNext.AccessibleName");
			this.btNext.Anchor = (AnchorStyles)resources.GetObject("btNext.Anchor");
			this.btNext.BackgroundImage = (Image)resources.GetObject("btNext.BackgroundImage");
			this.btNext.Dock = (DockStyle)resources.GetObject("btNext.Dock");
			this.btNext.Enabled = (bool)resources.GetObject("btNext.Enabled");
			this.btNext.FlatStyle = (FlatStyle)resources.GetObject("btNext.FlatStyle");
			this.btNext.Font = (Font)resources.GetObject("btNext.Font");
			this.btNext.Image = (Image)resources.GetObject("btNext.Image");
			this.btNext.ImageAlign = (ContentAlignment)resources.GetObject("btNext.ImageAlign");
			this.btNext.ImageIndex = (int)resources.GetObject("btNext.ImageIndex");
			this.btNext.ImeMode = (ImeMode)resources.GetObject("btNext.ImeMode");
			this.btNext.Location = (Point)resources.GetObject("btNext.Location");
			this.btNext.Name = "btNext";
			this.btNext.RightToLeft = (RightToLeft)resources.GetObject("btNext.RightToLeft");
			this.btNext.Size = (Size)resources.GetObject("btNext.Size");
			this.btNext.TabIndex = (int)resources.GetObject("btNext.TabIndex");
			this.btNext.Text = resources.GetString("btNext.Text");
			this.btNext.TextAlign = (ContentAlignment)resources.GetObject("btNext.TextAlign");
			this.btNext.Visible = (bool)resources.GetObject("btNext.Visible");
			this.btNext.Click += new EventHandler(btNext_Click);
			this.btCancel.AccessibleDescription = resources.GetString("btCancel.AccessibleDescription");
			this.btCancel.AccessibleName = resources.GetString("btCancel.AccessibleName");
			this.btCancel.Anchor = (AnchorStyles)resources.GetObject("btCancel.Anchor");
			this.btCancel.BackgroundImage = (Image)resources.GetObject("btCancel.BackgroundImage");
			this.btCancel.Dock = (DockStyle)resources.GetObject("btCancel.Dock");
			this.btCancel.Enabled = (bool)resources.GetObject("btCancel.Enabled");
			this.btCancel.FlatStyle = (FlatStyle)resources.GetObject("btCancel.FlatStyle");
			this.btCancel.Font = (Font)resources.GetObject("btCancel.Font");
			this.btCancel.Image = (Image)resources.GetObject("btCancel.Image");
			this.btCancel.ImageAlign = (ContentAlignment)resources.GetObject("btCancel.ImageAlign");
			this.btCancel.ImageIndex = (int)resources.GetObject("btCancel.ImageIndex");
			this.btCancel.ImeMode = (ImeMode)resources.GetObject("btCancel.ImeMode");
			this.btCancel.Location = (Point)resources.GetObject("btCancel.Location");
			this.btCancel.Name = "btCancel";
			this.btCancel.RightToLeft = (RightToLeft)resources.GetObject("btCancel.RightToLeft");
			this.btCancel.Size = (Size)resources.GetObject("btCancel.Size");
			this.btCancel.TabIndex = (int)resources.GetObject("btCancel.TabIndex");
			this.btCancel.Text = resources.GetString("btCancel.Text");
			this.btCancel.TextAlign = (ContentAlignment)resources.GetObject("btCancel.TextAlign");
			this.btCancel.Visible = (bool)resources.GetObject("btCancel.Visible");
			this.btCancel.Click += new EventHandler(btCancel_Click);
			this.Banner.AccessibleDescription = resources.GetString("Banner.AccessibleDescription");
			this.Banner.AccessibleName = resources.GetString("Banner.AccessibleName");
			this.Banner.Anchor = (AnchorStyles)resources.GetObject("Banner.Anchor");
			this.Banner.AutoScroll = (bool)resources.GetObject("Banner.AutoScroll");
			this.Banner.AutoScrollMargin = (Size)resources.GetObject("Banner.AutoScrollMargin");
			this.Banner.AutoScrollMinSize = (Size)resources.GetObject("Banner.AutoScrollMinSize");
			this.Banner.BackgroundImage = (Image)resources.GetObject("Banner.BackgroundImage");
			this.Banner.Dock = (DockStyle)resources.GetObject("Banner.Dock");
			this.Banner.Enabled = (bool)resources.GetObject("Banner.Enabled");
			this.Banner.Font = (Font)resources.GetObject("Banner.Font");
			this.Banner.ImeMode = (ImeMode)resources.GetObject("Banner.ImeMode");
			this.Banner.Location = (Point)resources.GetObject("Banner.Location");
			this.Banner.Name = "Banner";
			this.Banner.RightToLeft = (RightToLeft)resources.GetObject("Banner.RightToLeft");
			this.Banner.Size = (Size)resources.GetObject("Banner.Size");
			this.Banner.TabIndex = (int)resources.GetObject("Banner.TabIndex");
			this.Banner.Visible = (bool)resources.GetObject("Banner.Visible");
			this.ckBox.AccessibleDescription = resources.GetString("ckBox.AccessibleDescription");
			this.ckBox.AccessibleName = resources.GetString("ckBox.AccessibleName");
			this.ckBox.Anchor = (AnchorStyles)resources.GetObject("ckBox.Anchor");
			this.ckBox.Appearance = (Appearance)resources.GetObject("ckBox.Appearance");
			this.ckBox.BackgroundImage = (Image)resources.GetObject("ckBox.BackgroundImage");
			this.ckBox.CheckAlign = (ContentAlignment)resources.GetObject("ckBox.CheckAlign");
			this.ckBox.Dock = (DockStyle)resources.GetObject("ckBox.Dock");
			this.ckBox.Enabled = (bool)resources.GetObject("ckBox.Enabled");
			this.ckBox.FlatStyle = (FlatStyle)resources.GetObject("ckBox.FlatStyle");
			this.ckBox.Font = (Font)resources.GetObject("ckBox.Font");
			this.ckBox.Image = (Image)resources.GetObject("ckBox.Image");
			this.ckBox.ImageAlign = (ContentAlignment)resources.GetObject("ckBox.ImageAlign");
			this.ckBox.ImageIndex = (int)resources.GetObject("ckBox.ImageIndex");
			this.ckBox.ImeMode = (ImeMode)resources.GetObject("ckBox.ImeMode");
			this.ckBox.Location = (Point)resources.GetObject("ckBox.Location");
			this.ckBox.Name = "ckBox";
			this.ckBox.RightToLeft = (RightToLeft)resources.GetObject("ckBox.RightToLeft");
			this.ckBox.Size = (Size)resources.GetObject("ckBox.Size");
			this.ckBox.TabIndex = (int)resources.GetObject("ckBox.TabIndex");
			this.ckBox.Text = resources.GetString("ckBox.Text");
			this.ckBox.TextAlign = (ContentAlignment)resources.GetObject("ckBox.TextAlign");
			this.ckBox.Visible = (bool)resources.GetObject("ckBox.Visible");
			base.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			base.AccessibleName = resources.GetString("$this.AccessibleName");
			base.AutoScaleBaseSize = (Size)resources.GetObject("$this.AutoScaleBaseSize");
			base.AutoScroll = (bool)resources.GetObject("$this.AutoScroll");
			base.AutoScrollMargin = (Size)resources.GetObject("$this.AutoScrollMargin");
			base.AutoScrollMinSize = (Size)resources.GetObject("$this.AutoScrollMinSize");
			base.BackgroundImage = (Image)resources.GetObject("$this.BackgroundImage");
			base.ClientSize = (Size)resources.GetObject("$this.ClientSize");
			base.Controls.Add(this.ckBox);
			base.Controls.Add(this.Banner);
			base.Controls.Add(this.btCancel);
			base.Controls.Add(this.btNext);
			base.Controls.Add(this.btBack);
			base.Controls.Add(this.groupBox1);
			base.Controls.Add(this.lbMsg2);
			base.Enabled = (bool)resources.GetObject("$this.Enabled");
			base.Font = (Font)resources.GetObject("$this.Font");
			base.Icon = (Icon)resources.GetObject("$this.Icon");
			base.ImeMode = (ImeMode)resources.GetObject("$this.ImeMode");
			base.Location = (Point)resources.GetObject("$this.Location");
			base.MaximizeBox = false;
			base.MaximumSize = (Size)resources.GetObject("$this.MaximumSize");
			base.MinimumSize = (Size)resources.GetObject("$this.MinimumSize");
			base.Name = "EDMShortcut";
			base.RightToLeft = (RightToLeft)resources.GetObject("$this.RightToLeft");
			base.StartPosition = (FormStartPosition)resources.GetObject("$this.StartPosition");
			Text = resources.GetString("$this.Text");
			base.Load += new EventHandler(Shortcut_Load);
			base.ResumeLayout(false);
		}

		private void btNext_Click(object sender, EventArgs e)
		{
			// Case-insensitive substring test, so "YES" or "Yes please" both skip to Reboot
			// instead of Vault.
			if (Arguments.Instance.GetValue("SETUP", "EDM_SKIPCHECKS").ToLower().IndexOf("yes") > -1)
			{
				base.ui = DiagUI.Reboot;
			}
			else
			{
				base.ui = DiagUI.Vault;
			}
			if (ckBox.Checked)
			{
				Arguments.Instance.SetValue("VAULTSHOWS", "VAULTSHOWS=1");
			}
			else
			{
				Arguments.Instance.SetValue("VAULTSHOWS", "VAULTSHOWS=0");
			}
			base.DialogResult = DialogResult.OK;
			Close();
		}

		private void btBack_Click(object sender, EventArgs e)
		{
			base.ui = DiagUI.Perm;
			base.DialogResult = DialogResult.Retry;
			Close();
		}

		private void btCancel_Click(object sender, EventArgs e)
		{
			base.ui = DiagUI.Reboot;
			base.DialogResult = DialogResult.Cancel;
			Close();
		}

		private void Shortcut_Load(object sender, EventArgs e)
		{
			Text = Arguments.Instance.GetValue(string.Empty, "SETUP_PRODUCT_NAME") + " " + Resources.GetString("SETUP");
			string value = Arguments.Instance.GetValue(null, "VAULTSHOWS");
			// Any "0" in the value, as in "VAULTSHOWS=0", unticks the box. Anything else ticks it
			// and stores 1, so the default holds even if Next is never pressed.
			if (value.IndexOf("0") > -1)
			{
				ckBox.Checked = false;
			}
			else
			{
				ckBox.Checked = true;
				Arguments.Instance.SetValue("VAULTSHOWS", "VAULTSHOWS=1");
			}
		}
	}
}
