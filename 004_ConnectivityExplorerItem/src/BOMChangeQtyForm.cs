/*
 * Shows a modal dialog in which the user types a new non-negative quantity for a BOM row,
 * optionally prefilled with the old value. OK parses and checks the text, keeps the number and
 * closes with DialogResult.OK, while invalid text shows a warning and leaves the dialog open.
 * Callers read the value with GetNewQty once the dialog has returned OK. The window icon is built
 * from a framework bitmap, and Dispose frees its native handle.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Connectivity.Explorer.Framework;

namespace Connectivity.Explorer.Item
{
	/// <summary>
	/// Dialog used to enter a new quantity for a BOM row.
	/// </summary>
	public class BOMChangeQtyForm : Connectivity.Explorer.Framework.ExplorerDialog
	{
		//constructors and destructors
		#region constructors and destructors
		public BOMChangeQtyForm()
		{
			InitializeComponent();

			Bitmap bitmap = FrameworkImages.GetImage(FrameworkImages.ImageIds32.ImageIds32_ExtendedSupporetd) as Bitmap;
			// Icon.FromHandle does not take ownership of the HICON that GetHicon creates, which is
			// why Dispose passes this handle to DestroyIcon.
			this.Icon = System.Drawing.Icon.FromHandle(bitmap.GetHicon());

			m_btnOK.Click += new EventHandler(m_btnOK_Click);
			m_btnCancel.Click += new EventHandler(m_btnCancel_Click);
			m_btnHelp.Click += new EventHandler(m_btnHelp_Click);
			m_textBoxQty.Text = string.Empty;
		}

		public BOMChangeQtyForm(double oldQty)
		{
			InitializeComponent();
			Bitmap bitmap = FrameworkImages.GetImage(FrameworkImages.ImageIds32.ImageIds32_ExtendedSupporetd) as Bitmap;
			this.Icon = System.Drawing.Icon.FromHandle(bitmap.GetHicon());

			m_btnOK.Click += new EventHandler(m_btnOK_Click);
			m_btnCancel.Click += new EventHandler(m_btnCancel_Click);
			m_btnHelp.Click += new EventHandler(m_btnHelp_Click);
			m_textBoxQty.Text = oldQty.ToString();
		}

		/// <summary>
		/// Stays 0 until OK succeeds, so GetNewQty returns 0 after Cancel.
		/// </summary>
		private double m_newQty;
		#endregion constructors and destructors

		public double GetNewQty()
		{
			return m_newQty;
		}

		private bool IsValidQty(string qtyString)
		{
			double qty = -1;
			try
			{
				qty = Convert.ToDouble(qtyString);
			}
			catch
			{	
				return false;
			}

			if(qty < 0)
				return false;

			return true;
		}
		private void m_btnOK_Click(object sender, System.EventArgs e)
		{
			//validate input
			if(!IsValidQty(m_textBoxQty.Text))
			{
				string warningMessage = Resource.IDS_INVALID_BOM_QTY_MSG;
				string warningCaption = Resource.IDS_INVALID_BOM_QTY_CAPTION;
				MessageBox.Show(this,
					warningMessage,
					warningCaption,
					MessageBoxButtons.OK,
					MessageBoxIcon.Hand);
				return;
			}

			// Parses a second time because IsValidQty returns only a bool and keeps no value.
			m_newQty = Convert.ToDouble(m_textBoxQty.Text);

			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void m_btnCancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		private void m_btnHelp_Click(object sender, System.EventArgs e)
		{
			ShowHelp();
		}

		// dispose
		#region dispose
		private System.Windows.Forms.Label m_labelPrompt;
		private System.Windows.Forms.TextBox m_textBoxQty;
		private System.Windows.Forms.Button m_btnOK;
		private System.Windows.Forms.Button m_btnCancel;
		private System.Windows.Forms.Button m_btnHelp;
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
				PInvoke.DestroyIcon(this.Icon.Handle);
			}
			base.Dispose(disposing);
		}
		#endregion dispose

		// auto gen code
		#region Auto generated code
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BOMChangeQtyForm));
			this.m_labelPrompt = new System.Windows.Forms.Label();
			this.m_textBoxQty = new System.Windows.Forms.TextBox();
			this.m_btnOK = new System.Windows.Forms.Button();
			this.m_btnCancel = new System.Windows.Forms.Button();
			this.m_btnHelp = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// m_labelPrompt
			// 
			this.m_labelPrompt.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.m_labelPrompt, "m_labelPrompt");
			this.m_labelPrompt.Name = "m_labelPrompt";
			this.m_helpProviderDialog.SetShowHelp(this.m_labelPrompt, ((bool)(resources.GetObject("m_labelPrompt.ShowHelp"))));
			// 
			// m_textBoxQty
			// 
			resources.ApplyResources(this.m_textBoxQty, "m_textBoxQty");
			this.m_textBoxQty.Name = "m_textBoxQty";
			this.m_helpProviderDialog.SetShowHelp(this.m_textBoxQty, ((bool)(resources.GetObject("m_textBoxQty.ShowHelp"))));
			// 
			// m_btnOK
			// 
			resources.ApplyResources(this.m_btnOK, "m_btnOK");
			this.m_btnOK.Name = "m_btnOK";
			this.m_helpProviderDialog.SetShowHelp(this.m_btnOK, ((bool)(resources.GetObject("m_btnOK.ShowHelp"))));
			// 
			// m_btnCancel
			// 
			this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.m_btnCancel, "m_btnCancel");
			this.m_btnCancel.Name = "m_btnCancel";
			this.m_helpProviderDialog.SetShowHelp(this.m_btnCancel, ((bool)(resources.GetObject("m_btnCancel.ShowHelp"))));
			// 
			// m_btnHelp
			// 
			resources.ApplyResources(this.m_btnHelp, "m_btnHelp");
			this.m_btnHelp.Name = "m_btnHelp";
			this.m_helpProviderDialog.SetShowHelp(this.m_btnHelp, ((bool)(resources.GetObject("m_btnHelp.ShowHelp"))));
			this.m_btnHelp.Click += new System.EventHandler(this.m_btnHelp_Click_1);
			// 
			// BOMChangeQtyForm
			// 
			this.AcceptButton = this.m_btnOK;
			resources.ApplyResources(this, "$this");
			this.BackColor = System.Drawing.SystemColors.Control;
			this.CancelButton = this.m_btnCancel;
			this.Controls.Add(this.m_btnHelp);
			this.Controls.Add(this.m_btnCancel);
			this.Controls.Add(this.m_btnOK);
			this.Controls.Add(this.m_textBoxQty);
			this.Controls.Add(this.m_labelPrompt);
			this.HelpKeyword = "ID_pschangebomquantityref.htm";
			this.m_helpProviderDialog.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
			this.m_helpProviderDialog.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
			this.Name = "BOMChangeQtyForm";
			this.m_helpProviderDialog.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion Auto generated code

		private void m_btnHelp_Click_1(object sender, System.EventArgs e)
		{
			ShowHelp();
        }
	}


}
