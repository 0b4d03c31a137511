/*
 * Shows the stored EDM_ROOTDIR and lets the user type a folder or pick one with a browser. Next
 * stores the trimmed text and moves to the shortcut page with OK. Back returns to the license page
 * with Retry, and Cancel stores nothing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TalnoVel;

namespace ScriptTool.Forms
{
    /// <summary>
    /// Wizard page for the install folder (EDM_ROOTDIR).
    /// </summary>
    public class FindPath : EDMUI
    {
        private Label lbMsg1;
        private TextBox tbPath;
        private Button btBrowse;
        private Button btBack;
        private Button btNext;
        private Button btCancel;

        public FindPath()
        {
            InitializeComponent();
            DialogResult = DialogResult.Cancel;
        }

        private void InitializeComponent()
        {
            this.lbMsg1 = new Label();
            this.tbPath = new TextBox();
            this.btBrowse = new Button();
            this.btBack = new Button();
            this.btNext = new Button();
            this.btCancel = new Button();
            this.SuspendLayout();
            this.lbMsg1.Name = "lbMsg1";
            this.lbMsg1.Location = new Point(16, 16);
            this.lbMsg1.Size = new Size(448, 32);
            this.lbMsg1.Text = Resources.GetString("FindPathMessage");
            this.tbPath.Name = "tbPath";
            this.tbPath.Location = new Point(16, 56);
            this.tbPath.Size = new Size(360, 20);
            this.btBrowse.Name = "btBrowse";
            this.btBrowse.Location = new Point(384, 54);
            this.btBrowse.Size = new Size(80, 23);
            this.btBrowse.Text = Resources.GetString("Browse");
            this.btBrowse.Click += new EventHandler(this.btBrowse_Click);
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
            this.Controls.AddRange(new Control[] { this.lbMsg1, this.tbPath, this.btBrowse, this.btBack, this.btNext, this.btCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Load += new EventHandler(this.FindPath_Load);
            this.ResumeLayout(false);
        }

        private void FindPath_Load(object sender, EventArgs e)
        {
            Text = Arguments.Instance.GetValue(string.Empty, "SETUP_PRODUCT_NAME") + " " + Resources.GetString("SETUP");
            tbPath.Text = Arguments.Instance.GetValue(string.Empty, "EDM_ROOTDIR");
        }

        private void btBrowse_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog dialog = new FolderBrowserDialog();
            // The browser opens at the typed path, and cancelling it keeps the text as it was.
            dialog.SelectedPath = tbPath.Text;
            if (dialog.ShowDialog(this) == DialogResult.OK)
                tbPath.Text = dialog.SelectedPath;
        }

        private void btNext_Click(object sender, EventArgs e)
        {
            // Only spaces at the ends are removed; the text is not otherwise tested here, so an
            // empty path still moves on.
            Arguments.Instance.SetValue("EDM_ROOTDIR", tbPath.Text.Trim());
            ui = DiagUI.Shortcut;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btBack_Click(object sender, EventArgs e)
        {
            ui = DiagUI.License;
            DialogResult = DialogResult.Retry;
            Close();
        }
    }
}
