/*
 * Shows the product name and four stored settings read-only before installing. Install sets OK and
 * points the wizard to the progress page. Back sets Retry and points it to the SQL server page.
 * Cancel or closing the window leaves the result at Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TalnoVel;

namespace ScriptTool.Forms
{
    /// <summary>
    /// Wizard page that lists the chosen settings before the setup runs.
    /// </summary>
    public class Confirm : EDMUI
    {
        private Label lbMsg1;
        private TextBox tbSettings;
        private Button btBack;
        private Button btNext;
        private Button btCancel;

        public Confirm()
        {
            InitializeComponent();
            // Cancel is the default, so closing the window by its frame counts as cancelling.
            DialogResult = DialogResult.Cancel;
        }

        private void InitializeComponent()
        {
            this.lbMsg1 = new Label();
            this.tbSettings = new TextBox();
            this.btBack = new Button();
            this.btNext = new Button();
            this.btCancel = new Button();
            this.SuspendLayout();
            this.lbMsg1.Name = "lbMsg1";
            this.lbMsg1.Location = new Point(16, 16);
            this.lbMsg1.Size = new Size(448, 20);
            this.lbMsg1.Text = Resources.GetString("ConfirmMessage");
            this.tbSettings.Name = "tbSettings";
            this.tbSettings.Location = new Point(16, 40);
            this.tbSettings.Multiline = true;
            this.tbSettings.ReadOnly = true;
            this.tbSettings.Size = new Size(448, 120);
            this.btBack.Name = "btBack";
            this.btBack.Location = new Point(224, 176);
            this.btBack.Size = new Size(75, 23);
            this.btBack.Text = Resources.GetString("Back");
            this.btBack.Click += new EventHandler(this.btBack_Click);
            this.btNext.Name = "btNext";
            this.btNext.Location = new Point(305, 176);
            this.btNext.Size = new Size(75, 23);
            this.btNext.Text = Resources.GetString("Install");
            this.btNext.Click += new EventHandler(this.btNext_Click);
            this.btCancel.Name = "btCancel";
            this.btCancel.Location = new Point(389, 176);
            this.btCancel.Size = new Size(75, 23);
            this.btCancel.Text = Resources.GetString("Cancel");
            this.btCancel.DialogResult = DialogResult.Cancel;
            this.ClientSize = new Size(480, 214);
            this.Controls.AddRange(new Control[] { this.lbMsg1, this.tbSettings, this.btBack, this.btNext, this.btCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Load += new EventHandler(this.Confirm_Load);
            this.ResumeLayout(false);
        }

        private void Confirm_Load(object sender, EventArgs e)
        {
            Text = Arguments.Instance.GetValue(string.Empty, "SETUP_PRODUCT_NAME") + " " + Resources.GetString("SETUP");
            // Each line reads "KEY = value", showing the values stored by the earlier pages.
            string[] keys = { "EDM_ROOTDIR", "SQLSERVERNAME", "IISWEBSITENAME", "IISPORTNUMBER" };
            string text = string.Empty;
            foreach (string key in keys)
                text += key + " = " + Arguments.Instance.GetValue(string.Empty, key) + Environment.NewLine;
            tbSettings.Text = text;
        }

        private void btNext_Click(object sender, EventArgs e)
        {
            ui = DiagUI.Progress;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btBack_Click(object sender, EventArgs e)
        {
            ui = DiagUI.RemoteSQL;
            DialogResult = DialogResult.Retry;
            Close();
        }
    }
}
