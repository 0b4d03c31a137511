using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Connectivity.Common;

using AD = Autodesk.DataManagement.Client.Framework.Forms;

namespace Connectivity.Explorer.Package.ImportExport.Forms
{
	/// <summary>
	/// Represents a step that allows user to specify target system
	/// </summary>
	public class ExportSpecifyTargetStep : UserControl, Explorer.Framework.WizardDialog.IPage
	{
		private System.ComponentModel.IContainer components;
		private Explorer.Framework.WizardDialog m_wizard;
		private ExportItemsWizard m_exportDataModel;
		private System.Windows.Forms.Label m_exportSpecifyTargetNextLabel;
		private System.Windows.Forms.Label m_exportSpecifyTargetSelesystemTitleLabel;
		private System.Windows.Forms.Label m_exportSpecifyTargetSelesystemDesLabel;
		private bool m_bDisableProcess;
		private System.Windows.Forms.ListBox m_exportSpecifyTargetSelesystemListBox;
		private System.Drawing.SolidBrush m_foreColorBrush;

		public ExportSpecifyTargetStep(Explorer.Framework.WizardDialog wizard) :
			this()
		{
			m_wizard = wizard;
			m_exportDataModel = m_wizard.DataModel as ExportItemsWizard;
		}
        private int m_indexOfDefaultSystem = -1;
        private bool m_pageJustCreated = true;


	    public ExportSpecifyTargetStep()
	    {
	        InitializeComponent();

            Load +=new EventHandler(ExportSpecifyTargetStep_Load);
            Layout += new LayoutEventHandler(ExportSpecifyTargetStep_Layout);
        }

        private void ExportSpecifyTargetStep_Layout(object sender, LayoutEventArgs e)
        {
            if (!m_pageJustCreated)
            {
                RefreshSelectedSystemType();
                UpdateUI();
            }

            
        }

        private void ExportSpecifyTargetStep_Load(object sender, EventArgs e)
        {
            m_exportDataModel = m_wizard.DataModel as ExportItemsWizard;
            if (m_exportDataModel == null) { return; }
            
            System.Drawing.Font fontIconTitle = Connectivity.Common.SystemFonts.IconTitleFont;
            if (fontIconTitle != null)
            {
                m_exportSpecifyTargetSelesystemTitleLabel.Font = FontUtils.CreateDerivativeFont(fontIconTitle, fontIconTitle.Style | System.Drawing.FontStyle.Bold);
            }

            ShowStep();
        }
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

	    #region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportSpecifyTargetStep));
            this.m_exportSpecifyTargetNextLabel = new System.Windows.Forms.Label();
            this.m_exportSpecifyTargetSelesystemTitleLabel = new System.Windows.Forms.Label();
            this.m_exportSpecifyTargetSelesystemDesLabel = new System.Windows.Forms.Label();
            this.m_exportSpecifyTargetSelesystemListBox = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // m_exportSpecifyTargetNextLabel
            // 
            resources.ApplyResources(this.m_exportSpecifyTargetNextLabel, "m_exportSpecifyTargetNextLabel");
            this.m_exportSpecifyTargetNextLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_exportSpecifyTargetNextLabel.Name = "m_exportSpecifyTargetNextLabel";
            // 
            // m_exportSpecifyTargetSelesystemTitleLabel
            // 
            this.m_exportSpecifyTargetSelesystemTitleLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.m_exportSpecifyTargetSelesystemTitleLabel, "m_exportSpecifyTargetSelesystemTitleLabel");
            this.m_exportSpecifyTargetSelesystemTitleLabel.Name = "m_exportSpecifyTargetSelesystemTitleLabel";
            // 
            // m_exportSpecifyTargetSelesystemDesLabel
            // 
            resources.ApplyResources(this.m_exportSpecifyTargetSelesystemDesLabel, "m_exportSpecifyTargetSelesystemDesLabel");
            this.m_exportSpecifyTargetSelesystemDesLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_exportSpecifyTargetSelesystemDesLabel.Name = "m_exportSpecifyTargetSelesystemDesLabel";
            // 
            // m_exportSpecifyTargetSelesystemListBox
            // 
            resources.ApplyResources(this.m_exportSpecifyTargetSelesystemListBox, "m_exportSpecifyTargetSelesystemListBox");
            this.m_exportSpecifyTargetSelesystemListBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.m_exportSpecifyTargetSelesystemListBox.Name = "m_exportSpecifyTargetSelesystemListBox";
            this.m_exportSpecifyTargetSelesystemListBox.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.m_exportSpecifyTargetSelesystemListBox_DrawItem);
            this.m_exportSpecifyTargetSelesystemListBox.SelectedIndexChanged += new System.EventHandler(this.m_exportSpecifyTargetSelesystemListBox_SelectedIndexChanged);
            // 
            // ExportSpecifyTargetStep
            // 
            this.Controls.Add(this.m_exportSpecifyTargetSelesystemListBox);
            this.Controls.Add(this.m_exportSpecifyTargetSelesystemDesLabel);
            this.Controls.Add(this.m_exportSpecifyTargetSelesystemTitleLabel);
            this.Controls.Add(this.m_exportSpecifyTargetNextLabel);
            this.Name = "ExportSpecifyTargetStep";
            resources.ApplyResources(this, "$this");
            this.Controls.SetChildIndex(this.m_exportSpecifyTargetNextLabel, 0);
            this.Controls.SetChildIndex(this.m_exportSpecifyTargetSelesystemTitleLabel, 0);
            this.Controls.SetChildIndex(this.m_exportSpecifyTargetSelesystemDesLabel, 0);
            this.Controls.SetChildIndex(this.m_exportSpecifyTargetSelesystemListBox, 0);
            this.ResumeLayout(false);

		}

		#endregion

		private void UpdateUI()
		{
			m_wizard.BackButtonStyle.Visible = true;
			m_wizard.BackButtonStyle.Enabled = true;

			m_wizard.NextButtonStyle.Visible = true;
            m_wizard.NextButtonStyle.Enabled = !m_bDisableProcess;

            m_wizard.CancelButtonStyle.Visible = true;
		}

		private void ShowStep()
		{
            GetTargetSystem();
            RefreshSelectedSystemType();
            UpdateUI();
        }


        private void ValidateStep()
		{
			m_exportDataModel.WizardSummary.ServerName = Connectivity.Application.VaultBase.ConnectionManager.Instance.Connection.Server;

            int CurIndex = m_exportDataModel.DataSystemIDSelected;
            Objects.MessagingSystemType MessageType = m_exportDataModel.DataSystems[CurIndex].MessagingSystemType;

            //ERP SYSTEM
            switch (MessageType)
            {
                case Objects.MessagingSystemType.MSMQ:
                    //Exporting directly. export the data and set next page to viewresult step
                    if (m_exportDataModel.IsUDPExisting == false)
                    {
                        Util.ImportExportItemsData data = new Util.ImportExportItemsData();
                        data.Exception = null;
                        m_wizard.SetNextPage(Resource.ViewResultsStep);
                        using (CommonProgressDlg progressDlg = new CommonProgressDlg(Resource.ProgressBarTitle, Resource.ProgressBarText, true))
                        {
                            progressDlg.AllowCancel = false;
                            data.ProgressBarReporter = progressDlg;
                            progressDlg.DoWork += new System.ComponentModel.DoWorkEventHandler(DoExportWork);
                            progressDlg.Argument = data;
                            progressDlg.ShowDialog();
                        }

                        if (data.Exception != null)
                        {
                            if (Autodesk.DataManagement.Client.Framework.Forms.Library.ShowMessage(data.Exception.Message, null, AD.Currency.ButtonConfiguration.AbortRetryIgnore) == DialogResult.Retry)
                            {
                                //retry
                                ValidateStep();
                            }
                            else
                            {
                                //ignore
                                m_exportDataModel.IsExportError = true;
                            }
                        }
                    }
                    else
                    {
                        m_wizard.SetNextPage(Resource.ExportSpecifyAttributsStep);
                        
                    }
                    m_exportDataModel.WizardSummary.DataSystemType = Objects.Summary.DataSystemTypeEnum.ERP;
                    break;
                case Objects.MessagingSystemType.FILE_BASED:
                    //file based system
                    m_exportDataModel.WizardSummary.DataSystemType = Objects.Summary.DataSystemTypeEnum.OTHER;
                    m_exportDataModel.WizardSummary.ERPSystemName = m_exportDataModel.DataSystems[m_exportDataModel.DataSystemIDSelected].Title;
                    break;

                case Objects.MessagingSystemType.TCP_IP:
                case Objects.MessagingSystemType.BIZ_TALK:
                    throw new Exception(Resource.ExportSpecify_Message_ERROR_NotSupportSystem);                    
            }
		}

        private void GetTargetSystem()
        {
            try
            {
                if (m_exportDataModel.DataSystems == null)
                {
                    m_exportDataModel.DataSystems = Server.ERP.GetAllExportSystems();
                }

                m_exportSpecifyTargetSelesystemListBox.Items.Clear();
                for (int i = 0; i < m_exportDataModel.DataSystems.Count; i++)
                {
                    m_exportSpecifyTargetSelesystemListBox.Items.Add(m_exportDataModel.DataSystems[i].Title);
                    if (m_exportDataModel.DataSystems[i].IsDefaultSystem)
                    {
                        m_indexOfDefaultSystem = i;
                    }
                }

                if (m_exportDataModel.DataSystemIDSelected == -1 && m_exportSpecifyTargetSelesystemListBox.SelectedIndex == -1)
                {
                    if (m_indexOfDefaultSystem != -1)
                    {
                        m_exportSpecifyTargetSelesystemListBox.SelectedIndex = m_indexOfDefaultSystem;
                    }
                    else
                    {
                        m_exportSpecifyTargetSelesystemListBox.SelectedIndex = 0;
                    }
                }
                else if (m_exportDataModel.DataSystemIDSelected < m_exportSpecifyTargetSelesystemListBox.Items.Count)
                {
                    m_exportSpecifyTargetSelesystemListBox.SelectedIndex = m_exportDataModel.DataSystemIDSelected;       
                }
                m_exportDataModel.DataSystemIDSelected = m_exportSpecifyTargetSelesystemListBox.SelectedIndex;
                
            }
            catch (Exception exp)
            {
                m_bDisableProcess = true;
                Autodesk.DataManagement.Client.Framework.Forms.Library.ShowError(exp.Message);
            }            
        }

        private void DoExportWork(object sender, DoWorkEventArgs e)
        {
            Util.ImportExportItemsData data = e.Argument as Util.ImportExportItemsData;

            //if user cancel this operation.
            if (data == null || data.ProgressBarReporter == null)
            {
                e.Cancel = true;
                return;
            }

            try
            {

                Server.ERP.ExportItemsAndBOM(m_exportDataModel.ItemsList, m_exportDataModel.BOM, m_exportDataModel.DataSystems[m_exportDataModel.DataSystemIDSelected], null);
            }
            catch (Exception ex)
            {
                data.Exception = ex;
            }
        }


        /// <summary>
        /// when exported fail, set the exported flag to false
        /// </summary>
        /// <param name="rootBomInfo"></param>
        public void ExportedFailDisposal(Connectivity.Explorer.Package.ImportExport.Objects.BOMItemInfo  rootBomInfo)
        {
            foreach (Connectivity.Explorer.Package.ImportExport.Objects.BOMItemInfo bomInfo in rootBomInfo.BOM)
            {
                if (bomInfo.Succeed == true)
                {
                    bomInfo.Succeed = false;
                    bomInfo.RestrictionStatus = Objects.RestrictionStatus.ExportFatalError;
                }
                ExportedFailDisposal(bomInfo);
            }

        }

        private void RefreshSelectedSystemType()
        {

            int CurIndex = m_exportSpecifyTargetSelesystemListBox.SelectedIndex;
            if (CurIndex != -1)
            {
                m_exportDataModel.DataSystemIDSelected = CurIndex;
                Objects.MessagingSystemType MessageType = m_exportDataModel.DataSystems[CurIndex].MessagingSystemType;
             
                m_wizard.SetNextPage(Resource.ExportSpecifyFileStep);
                switch (MessageType)
                {
                    case Objects.MessagingSystemType.MSMQ:
                        m_wizard.SetNextPage(Resource.ExportSpecifyAttributsStep);
                        if (m_exportDataModel.IsUDPExisting == false)
                        {
                            m_wizard.NextButtonStyle.Text = Resource.Button_Export;
                        }
                        else
                        {
                            m_wizard.NextButtonStyle.Text = Resource.Button_Next;
                        }
                        m_exportSpecifyTargetNextLabel.Text = Resource.ExportTargetNextLabelExport;
                        break;
                    case Objects.MessagingSystemType.FILE_BASED:
                        m_wizard.NextButtonStyle.Text = Resource.Button_Next;
                        m_exportSpecifyTargetNextLabel.Text = Resource.ExportTargetNextLabelNext;
                        break;
                    case Objects.MessagingSystemType.TCP_IP:
                    case Objects.MessagingSystemType.BIZ_TALK:
                        throw new Exception(Resource.ExportSpecify_Message_ERROR_NotSupportSystem);
                }

                m_wizard.NextButtonStyle.Enabled = !m_bDisableProcess;
            }

        }



        private void m_exportSpecifyTargetSelesystemListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            RefreshSelectedSystemType();
        }

        private void m_exportSpecifyTargetSelesystemListBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            m_exportSpecifyTargetSelesystemListBox.ItemHeight = (int)(e.Font.Size * 2.0F);
            m_exportSpecifyTargetSelesystemListBox.DrawMode = DrawMode.OwnerDrawFixed;
            e.DrawBackground();
            if (e.Index < 0)
            {
                return;
            }

            if (m_foreColorBrush == null)
            {
                m_foreColorBrush = new SolidBrush(e.ForeColor);
            }
            else if (m_foreColorBrush.Color != e.ForeColor)
            {
                m_foreColorBrush.Dispose();
                m_foreColorBrush = new SolidBrush(e.ForeColor);
            }

            System.Drawing.Brush brush;
            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                brush = SystemBrushes.HighlightText;
            }
            else if (m_indexOfDefaultSystem == e.Index)
            {
                brush = Brushes.DarkBlue;
            }
            else
            {
                brush = m_foreColorBrush;
            }

            e.Graphics.DrawString(m_exportSpecifyTargetSelesystemListBox.Items[e.Index].ToString(), e.Font, brush, e.Bounds, StringFormat.GenericDefault);
            e.DrawFocusRectangle();
        }

        #region IPage Members

        public bool OnNextButtonPressed(Explorer.Framework.WizardDialog workFlow)
        {
            ValidateStep();
            m_pageJustCreated = false;
            return true;
        }

        public bool OnBackButtonPressed(Explorer.Framework.WizardDialog workFlow)
        {
            m_pageJustCreated = false;
            return true;
        }

        #endregion
    }
}
