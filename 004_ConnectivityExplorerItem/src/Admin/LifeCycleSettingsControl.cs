/*
 * Hosts three buttons, each opening a modal dialog for item lifecycle administration. The settings
 * button builds a lifecycle controller and dialog under a wait cursor. The display-names button
 * pairs a names controller with its form and pushes edits to the server only after the user
 * confirms. The security button opens its dialog with no controller. Every handler catches
 * exceptions and shows them in the framework error dialog, so a failure never escapes the click
 * event.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Autodesk.Connectivity.WebServices;

using Connectivity.Application.VaultBase;

using Connectivity.Application;


namespace Connectivity.Explorer.Item.Admin.Controls
{
	/// <summary>
	/// Summary description for LifeCycleSettingsControl.
	/// </summary>
	public class LifeCycleSettingsControl : System.Windows.Forms.UserControl,
		Connectivity.Explorer.Admin.IAdminInitializer
	{
		private System.Windows.Forms.Button m_settingsButton;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.PictureBox m_pictureBox;
		private Connectivity.Common.HeaderLabelControl m_headerLabelControl;
		private System.Windows.Forms.Button m_displayNames;
		private System.Windows.Forms.Button m_securityBtn;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public LifeCycleSettingsControl()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Returns true for every rights type without looking at it, so rights never block this
		/// control.
		/// </summary>
		public bool Initialize(Connectivity.Explorer.Admin.AdminToolRightsTypeEnum rightsType)
		{
			return true;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are released only on explicit disposal, not from the finalizer
			// path.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LifeCycleSettingsControl));
			this.m_settingsButton = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.m_pictureBox = new System.Windows.Forms.PictureBox();
			this.m_headerLabelControl = new Connectivity.Common.HeaderLabelControl();
			this.m_displayNames = new System.Windows.Forms.Button();
			this.m_securityBtn = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.m_pictureBox)).BeginInit();
			this.SuspendLayout();
			// 
			// m_settingsButton
			// 
			resources.ApplyResources(this.m_settingsButton, "m_settingsButton");
			this.m_settingsButton.Name = "m_settingsButton";
			this.m_settingsButton.Click += new System.EventHandler(this.m_settingsButton_Click);
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// m_pictureBox
			// 
			resources.ApplyResources(this.m_pictureBox, "m_pictureBox");
			this.m_pictureBox.Name = "m_pictureBox";
			this.m_pictureBox.TabStop = false;
			// 
			// m_headerLabelControl
			// 
			resources.ApplyResources(this.m_headerLabelControl, "m_headerLabelControl");
			this.m_headerLabelControl.Name = "m_headerLabelControl";
			this.m_headerLabelControl.TabStop = false;
			// 
			// m_displayNames
			// 
			resources.ApplyResources(this.m_displayNames, "m_displayNames");
			this.m_displayNames.Name = "m_displayNames";
			this.m_displayNames.Click += new System.EventHandler(this.m_displayNames_Click);
			// 
			// m_securityBtn
			// 
			resources.ApplyResources(this.m_securityBtn, "m_securityBtn");
			this.m_securityBtn.Name = "m_securityBtn";
			this.m_securityBtn.Click += new System.EventHandler(this.m_securityBtn_Click);
			// 
			// LifeCycleSettingsControl
			// 
			this.Controls.Add(this.m_securityBtn);
			this.Controls.Add(this.m_displayNames);
			this.Controls.Add(this.m_headerLabelControl);
			this.Controls.Add(this.m_pictureBox);
			this.Controls.Add(this.m_settingsButton);
			this.Controls.Add(this.label2);
			this.Name = "LifeCycleSettingsControl";
			resources.ApplyResources(this, "$this");
			((System.ComponentModel.ISupportInitialize)(this.m_pictureBox)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void m_settingsButton_Click(object sender, System.EventArgs e)
		{
			ItemLifeCycleController itemLifeCycleController;
			// Show the waiting cursor since this can take a while.
			using ( Connectivity.Common.Utils.CurrentCursorChanger cursorChanger =
				new Connectivity.Common.Utils.CurrentCursorChanger( System.Windows.Forms.Cursors.WaitCursor ) )
			{
				// The catch sits inside the using block, so an error is shown while the wait
				// cursor is still active, and the cursor changer is disposed only after that.
				try
				{
					itemLifeCycleController = new ItemLifeCycleController();
					LifecycleDialog lifecycleDialog = new LifecycleDialog( itemLifeCycleController );
					lifecycleDialog.ShowDialog();
				}
				catch( Exception ex )
				{

					Autodesk.DataManagement.Client.Framework.Forms.Library.ShowError( ex, null );
				}
			}
		}

		private void m_displayNames_Click(object sender, System.EventArgs e)
		{
			try
			{
				ItemLifeCycleNamesController lifeCycleNamesController = 
					new ItemLifeCycleNamesController();
				ConfigureLifeCycleDisplayNames displayNamesForm = new ConfigureLifeCycleDisplayNames(lifeCycleNamesController);
				// Changes reach the server only on OK; on cancel the controller and its edits go
				// out of scope unsent.
				if (displayNamesForm.ShowDialog() == DialogResult.OK)
				{
					lifeCycleNamesController.SyncToServer();
				}
			}
			catch(Exception ex)
			{
				Autodesk.DataManagement.Client.Framework.Forms.Library.ShowError( ex, null );
			}
	
		}

		private void m_securityBtn_Click(object sender, System.EventArgs e)
		{
			try
			{
				ConfigureLifeCycleSecurity securityForm = new ConfigureLifeCycleSecurity();
				// The dialog result is ignored here.
				securityForm.ShowDialog();
			}
			catch(Exception ex)
			{
				Autodesk.DataManagement.Client.Framework.Forms.Library.ShowError( ex, null );
			}
		}
	}
}
