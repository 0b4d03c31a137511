/*
 * Titles the page with the product name and shows the readme box only when EDM_FINAL_README is
 * set. Finish opens that file with write.exe when the box is ticked, then ends the wizard with OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TalnoVel;

namespace ScriptTool.Forms
{
    /// <summary>
    /// Last wizard page, shown after a successful run; it can open the readme (EDM_FINAL_README).
    /// </summary>
    public class Final : EDMUI
    {
        private Label lbTitle;
        private Label lbMsg1;
        private CheckBox ckReadme;
        private Button btFinish;

        public Final()
        {
            InitializeComponent();
            // Closing the window by its frame leaves Cancel, not OK.
            DialogResult = DialogResult.Cancel;
        }

        private void InitializeComponent()
        {
            this.lbTitle = new Label();
            this.lbMsg1 = new Label();
            this.ckReadme = new CheckBox();
            this.btFinish = new Button();
            this.SuspendLayout();
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Font = new Font(this.Font.FontFamily, 12f, FontStyle.Bold);
            this.lbTitle.Location = new Point(16, 16);
            this.lbTitle.Size = new Size(448, 24);
            this.lbMsg1.Name = "lbMsg1";
            this.lbMsg1.Location = new Point(16, 48);
            this.lbMsg1.Size = new Size(448, 40);
            this.lbMsg1.Text = Resources.GetString("FinalMessage");
            this.ckReadme.Name = "ckReadme";
            this.ckReadme.Location = new Point(16, 92);
            this.ckReadme.Size = new Size(448, 24);
            this.ckReadme.Text = Resources.GetString("ViewReadme");
            this.btFinish.Name = "btFinish";
            this.btFinish.Location = new Point(389, 128);
            this.btFinish.Size = new Size(75, 23);
            this.btFinish.Text = Resources.GetString("Finish");
            this.btFinish.Click += new EventHandler(this.btFinish_Click);
            this.AcceptButton = this.btFinish;
            this.ClientSize = new Size(480, 166);
            this.Controls.AddRange(new Control[] { this.lbTitle, this.lbMsg1, this.ckReadme, this.btFinish });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Load += new EventHandler(this.Final_Load);
            this.ResumeLayout(false);
        }

        private void Final_Load(object sender, EventArgs e)
        {
            string product = Arguments.Instance.GetValue(string.Empty, "SETUP_PRODUCT_NAME");
            Text = product + " " + Resources.GetString("SETUP");
            lbTitle.Text = string.Format(Resources.GetString("FinalTitle"), product);
            // An empty setting hides the box, and Finish ignores a hidden box.
            ckReadme.Visible = Arguments.Instance.GetValue(string.Empty, "EDM_FINAL_README").Length > 0;
        }

        private void btFinish_Click(object sender, EventArgs e)
        {
            if (ckReadme.Visible && ckReadme.Checked)
                runReadme("write.exe", Arguments.Instance.GetValue(string.Empty, "EDM_FINAL_README"));
            // Finish has no page after it, so the wizard ends here.
            ui = DiagUI.Finish;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
