/*
 * Runs each BSInstall in Installations in list order when the form is first shown, filling one
 * list row per component and repainting by hand between steps. A failure that is not ignored, or a
 * user exit, ends the loop, while a reboot request is remembered and the loop goes on.
 * ReturnStatus starts as SUCCESSFUL and changes only on one of these outcomes. The buttons are
 * unlocked only after the loop.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace TalnoVel
{
	/// <summary>
	/// Installs the components one after another and shows the state of each. Next closes the
	/// dialog once all are done (at once in passive mode); ReturnStatus tells how the run ended.
	/// </summary>
	public class InstallComponentsForm : Form
	{
		private ListView lvComponents;
		private ColumnHeader colName;
		private ColumnHeader colStatus;
		private Label lblStatus;
		private Button btnNext;
		private Button btnCancel;

		private ArrayList m_installs = new ArrayList();
		private ErrorCodes m_status = ErrorCodes.SUCCESSFUL;

		public InstallComponentsForm()
		{
			InitializeComponent();
			Text = Arguments.Instance.GetValue(IniUtil.Section.SETUP, IniUtil.Keyword.SETUP_TITLE);
		}

		public ArrayList Installations { get { return m_installs; } set { m_installs = value; } }
		public ErrorCodes ReturnStatus { get { return m_status; } set { m_status = value; } }

		private void InitializeComponent()
		{
			this.lvComponents = new ListView();
			this.colName = new ColumnHeader();
			this.colStatus = new ColumnHeader();
			this.lblStatus = new Label();
			this.btnNext = new Button();
			this.btnCancel = new Button();
			this.SuspendLayout();
			// 
			// lvComponents
			// 
			this.lvComponents.Columns.AddRange(new ColumnHeader[] { this.colName, this.colStatus });
			this.lvComponents.Name = "lvComponents";
			this.lvComponents.FullRowSelect = true;
			this.lvComponents.HeaderStyle = ColumnHeaderStyle.Nonclickable;
			this.lvComponents.Location = new Point(12, 36);
			this.lvComponents.Size = new Size(456, 200);
			this.lvComponents.View = View.Details;
			this.colName.Text = Utility.ResourceFile.GetString("ComponentColumn");
			this.colName.Name = "colName";
			this.colName.Width = 300;
			this.colStatus.Text = Utility.ResourceFile.GetString("StatusColumn");
			this.colStatus.Name = "colStatus";
			this.colStatus.Width = 150;
			// 
			// lblStatus
			// 
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Location = new Point(12, 12);
			this.lblStatus.Size = new Size(456, 20);
			this.lblStatus.Text = Utility.ResourceFile.GetString("Installing");
			// 
			// btnNext
			// 
			this.btnNext.Name = "btnNext";
			this.btnNext.Enabled = false;
			this.btnNext.Location = new Point(312, 248);
			this.btnNext.Size = new Size(75, 23);
			this.btnNext.Text = Utility.ResourceFile.GetString("NextButtonText");
			this.btnNext.Click += new EventHandler(this.btnNext_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Enabled = false;
			this.btnCancel.Location = new Point(393, 248);
			this.btnCancel.Size = new Size(75, 23);
			this.btnCancel.Text = Utility.ResourceFile.GetString("CancelButtonText");
			this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
			// 
			// InstallComponentsForm
			// 
			this.ClientSize = new Size(480, 283);
			this.Controls.Add(this.lvComponents);
			this.Controls.Add(this.lblStatus);
			this.Controls.Add(this.btnNext);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Shown += new EventHandler(this.InstallComponentsForm_Shown);
			this.ResumeLayout(false);
		}

		private void InstallComponentsForm_Shown(object sender, EventArgs e)
		{
			foreach (BSInstall component in m_installs)
			{
				lvComponents.Items.Add(new ListViewItem(new string[] { component.DisplayName, string.Empty }));
			}
			// All rows are added before any install starts, so Items[i] matches m_installs[i].
			// Refresh is needed because the install loop below blocks the message loop, and
			// nothing would be painted otherwise.
			Refresh();

			for (int i = 0; i < m_installs.Count; i++)
			{
				BSInstall component = m_installs[i] as BSInstall;
				ListViewItem item = lvComponents.Items[i];
				item.SubItems[1].Text = Utility.ResourceFile.GetString("Installing");
				Refresh();

				component.Log.Name = component.DisplayName;
				component.Log.Command = component.Command;
				// The arguments go through AsterisksOutList before they are written to the log.
				component.Log.Arguments = Arguments.Instance.AsterisksOutArgs(component.Args, component.AsterisksOutList);

				// Run checks the component itself and returns CHECKING when it is not needed.
				ErrorCodes code = component.Run();
				component.Log.Result = Utility.ConvertObjectToResString(code);
				item.SubItems[1].Text = component.Log.Result;
				// A skipped component (CHECKING) still shows its status text in its row but writes
				// no log entry.
				if (code != ErrorCodes.CHECKING)
				{
					LogUtil.Instance.WriteMessage(component.Log);
				}

				// With IgnoreFailure set, a FAILURE is logged and shown and the loop continues
				// with ReturnStatus unchanged. Otherwise the exit code is logged as an error and
				// the remaining rows keep an empty status.
				if (code == ErrorCodes.FAILURE && !component.IgnoreFailure)
				{
					ErrorLogItem error = new ErrorLogItem();
					error.Title = Utility.ResourceFile.GetString("LOG_InstallError");
					error.Message = component.ExitCode.ToString();
					LogUtil.Instance.WriteMessage(error);
					m_status = ErrorCodes.FAILURE;
					break;
				}
				if (code == ErrorCodes.USER_EXITED)
				{
					m_status = code;
					break;
				}
				// Example: A returns REBOOT_REQUIRED and B returns SUCCESSFUL, which leaves
				// REBOOT_REQUIRED. A failure in a later component overwrites that with FAILURE.
				if (code == ErrorCodes.REBOOT_REQUIRED || (code == ErrorCodes.SUCCESSFUL && component.ForceReboot))
				{
					m_status = ErrorCodes.REBOOT_REQUIRED;
				}
			}

			lblStatus.Text = Utility.ConvertObjectToResString(m_status);
			btnNext.Enabled = true;
			btnCancel.Enabled = true;
			// In passive mode the dialog closes itself with OK straight after the loop, whatever
			// ReturnStatus is.
			if (Utility.PassiveMode())
			{
				btnNext.PerformClick();
			}
		}

		private void btnNext_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.OK;
			Close();
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}
	}
}
