/*
 * A fixed Yes/No dialog with localized texts and the setup title, where both the accept and the
 * cancel button are No, so Escape returns DialogResult.No.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TalnoVel
{
	/// <summary>
	/// Asks whether to go on when no IIS web server is found: Yes goes on, No stops the setup.
	/// </summary>
	public class IISServerQuestionForm : Form
	{
		private Label lblQuestion;
		private Button btnYes;
		private Button btnNo;

		public IISServerQuestionForm()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.lblQuestion = new Label();
			this.btnYes = new Button();
			this.btnNo = new Button();
			this.SuspendLayout();
			// 
			// lblQuestion
			// 
			this.lblQuestion.Name = "lblQuestion";
			this.lblQuestion.Location = new Point(12, 12);
			this.lblQuestion.Size = new Size(376, 60);
			this.lblQuestion.Text = Utility.ResourceFile.GetString("NoIISQuestion");
			// 
			// btnYes
			// 
			this.btnYes.Name = "btnYes";
			this.btnYes.DialogResult = DialogResult.Yes;
			this.btnYes.Location = new Point(232, 80);
			this.btnYes.Size = new Size(75, 23);
			this.btnYes.Text = Utility.ResourceFile.GetString("YesButtonText");
			// 
			// btnNo
			// 
			this.btnNo.Name = "btnNo";
			this.btnNo.DialogResult = DialogResult.No;
			this.btnNo.Location = new Point(313, 80);
			this.btnNo.Size = new Size(75, 23);
			this.btnNo.Text = Utility.ResourceFile.GetString("NoButtonText");
			// 
			// IISServerQuestionForm
			// 
			this.AcceptButton = this.btnNo;
			this.CancelButton = this.btnNo;
			this.ClientSize = new Size(400, 115);
			this.Controls.Add(this.lblQuestion);
			this.Controls.Add(this.btnYes);
			this.Controls.Add(this.btnNo);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = Arguments.Instance.GetValue(IniUtil.Section.SETUP, IniUtil.Keyword.SETUP_TITLE);
			this.ResumeLayout(false);
		}
	}
}
