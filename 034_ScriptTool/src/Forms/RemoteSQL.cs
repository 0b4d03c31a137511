/*
 * Chooses between a local and a remote SQL server. The box follows REMOTESQL, the server field can
 * be edited only while the box is ticked, and unticking it fills in this machine's name. Next
 * stores "yes" or "no" and the trimmed name, then moves to the confirm page; Back returns to the
 * shortcut page with Retry.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TalnoVel;

namespace ScriptTool.Forms
{
    /// <summary>
    /// Wizard page for the SQL server: this machine or a remote one (REMOTESQL, SQLSERVERNAME).
    /// </summary>
    public class RemoteSQL : EDMUI
    {
        private CheckBox ckRemote;
        private Label lbServer;
        private TextBox tbServer;
        private Button btBack;
        private Button btNext;
        private Button btCancel;

        public RemoteSQL()
        {
            InitializeComponent();
            DialogResult = DialogResult.Cancel;
        }

        private void InitializeComponent()
        {
            this.ckRemote = new CheckBox();
            this.lbServer = new Label();
            this.tbServer = new TextBox();
            this.btBack = new Button();
            this.btNext = new Button();
            this.btCancel = new Button();
            this.SuspendLayout();
            this.ckRemote.Name = "ckRemote";
            this.ckRemote.Location = new Point(16, 16);
            this.ckRemote.Size = new Size(448, 24);
            this.ckRemote.Text = Resources.GetString("RemoteSQLMessage");
            this.ckRemote.CheckedChanged += new EventHandler(this.ckRemote_CheckedChanged);
            this.lbServer.Name = "lbServer";
            this.lbServer.Location = new Point(16, 56);
            this.lbServer.Size = new Size(120, 20);
            this.lbServer.Text = Resources.GetString("SQLServerName");
            this.tbServer.Name = "tbServer";
            this.tbServer.Location = new Point(144, 54);
            this.tbServer.Size = new Size(320, 20);
            this.btBack.Name = "btBack";
            this.btBack.Location = new Point(224, 120);
            this.btBack.Size = new Size(75, 23);
            this.btBack.Text = Resources.GetString("Back");
            this.btBack.Click += new EventHandler(this.btBack_Click);
            this.btNext.Name = "btNext";
            this.btNext.Location = new Point(305, 120);
            this.btNext.Size = new Size(75, 23);
            this.btNext.Text = Resources.GetString("Next");
            this.btNext.Click += new EventHandler(this.btNext_Click);
            this.btCancel.Name = "btCancel";
            this.btCancel.Location = new Point(389, 120);
            this.btCancel.Size = new Size(75, 23);
            this.btCancel.Text = Resources.GetString("Cancel");
            this.btCancel.DialogResult = DialogResult.Cancel;
            this.ClientSize = new Size(480, 158);
            this.Controls.AddRange(new Control[] { this.ckRemote, this.lbServer, this.tbServer, this.btBack, this.btNext, this.btCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Load += new EventHandler(this.RemoteSQL_Load);
            this.ResumeLayout(false);
        }

        private void RemoteSQL_Load(object sender, EventArgs e)
        {
            Text = Arguments.Instance.GetValue(string.Empty, "SETUP_PRODUCT_NAME") + " " + Resources.GetString("SETUP");
            tbServer.Text = Arguments.Instance.GetValue(string.Empty, "SQLSERVERNAME");
            // CheckedChanged fires only when the value changes. If REMOTESQL holds no "yes", the
            // box stays unticked, no event fires, and the stored SQLSERVERNAME stays shown in a
            // disabled field.
            ckRemote.Checked = Arguments.Instance.GetValue(string.Empty, "REMOTESQL").ToLower().IndexOf("yes") > -1;
            tbServer.Enabled = ckRemote.Checked;
        }

        private void ckRemote_CheckedChanged(object sender, EventArgs e)
        {
            tbServer.Enabled = ckRemote.Checked;
            // Ticking the box again keeps the machine name for the user to replace.
            if (!ckRemote.Checked)
                tbServer.Text = Environment.MachineName;
        }

        private void btNext_Click(object sender, EventArgs e)
        {
            Arguments.Instance.SetValue("REMOTESQL", ckRemote.Checked ? "yes" : "no");
            Arguments.Instance.SetValue("SQLSERVERNAME", tbServer.Text.Trim());
            ui = DiagUI.Confirm;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btBack_Click(object sender, EventArgs e)
        {
            ui = DiagUI.Shortcut;
            DialogResult = DialogResult.Retry;
            Close();
        }
    }
}
