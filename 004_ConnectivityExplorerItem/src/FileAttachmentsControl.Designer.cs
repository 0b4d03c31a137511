using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using Connectivity.Explorer.Framework;

namespace Connectivity.Explorer.Item
{
	partial class FileAttachmentsControl
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			ExplorerApp.Application.ActiveControlManager.RemoveControl(this);
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileAttachmentsControl));
            this.m_btnAttach = new System.Windows.Forms.Button();
            this.m_btnDetach = new System.Windows.Forms.Button();
            this.m_gridPanel = new System.Windows.Forms.Panel();
            this.m_chkShowAllIterations = new System.Windows.Forms.CheckBox();
            this.m_attachmentsGridCtrl = new DevExpress.XtraGrid.GridControl();
            this.m_attachmentsGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.m_comboEditor = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.m_checkEditor = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.m_lblAttachedFiles = new System.Windows.Forms.Label();
            this.m_sliderPanel = new System.Windows.Forms.Panel();
            this.m_sliderControl = new ItemRevSliderCtrl();
            this.m_lblVersion = new System.Windows.Forms.Label();
            this.m_gridPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_attachmentsGridCtrl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_attachmentsGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_comboEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditor)).BeginInit();
            this.m_sliderPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_btnAttach
            // 
            resources.ApplyResources(this.m_btnAttach, "m_btnAttach");
            this.m_btnAttach.Name = "m_btnAttach";
            this.m_btnAttach.Click += new System.EventHandler(this.m_btnAttach_Click);
            // 
            // m_btnDetach
            // 
            resources.ApplyResources(this.m_btnDetach, "m_btnDetach");
            this.m_btnDetach.Name = "m_btnDetach";
            this.m_btnDetach.Click += new System.EventHandler(this.m_btnDetach_Click);
            // 
            // m_gridPanel
            // 
            resources.ApplyResources(this.m_gridPanel, "m_gridPanel");
            this.m_gridPanel.Controls.Add(this.m_chkShowAllIterations);
            this.m_gridPanel.Controls.Add(this.m_attachmentsGridCtrl);
            this.m_gridPanel.Controls.Add(this.m_lblAttachedFiles);
            this.m_gridPanel.Controls.Add(this.m_btnAttach);
            this.m_gridPanel.Controls.Add(this.m_btnDetach);
            this.m_gridPanel.Name = "m_gridPanel";
            // 
            // m_chkShowAllIterations
            // 
            resources.ApplyResources(this.m_chkShowAllIterations, "m_chkShowAllIterations");
            this.m_chkShowAllIterations.Name = "m_chkShowAllIterations";
            this.m_chkShowAllIterations.CheckedChanged += new System.EventHandler(this.m_chkShowAllIterations_CheckedChanged);
            // 
            // m_attachmentsGridCtrl
            // 
            resources.ApplyResources(this.m_attachmentsGridCtrl, "m_attachmentsGridCtrl");
            this.m_attachmentsGridCtrl.EmbeddedNavigator.Name = "";
            this.m_attachmentsGridCtrl.MainView = this.m_attachmentsGridView;
            this.m_attachmentsGridCtrl.Name = "m_attachmentsGridCtrl";
            this.m_attachmentsGridCtrl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.m_comboEditor,
            this.m_checkEditor});
            this.m_attachmentsGridCtrl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.m_attachmentsGridView});
            // 
            // m_attachmentsGridView
            // 
            this.m_attachmentsGridView.GridControl = this.m_attachmentsGridCtrl;
            resources.ApplyResources(this.m_attachmentsGridView, "m_attachmentsGridView");
            this.m_attachmentsGridView.Name = "m_attachmentsGridView";
            this.m_attachmentsGridView.OptionsSelection.MultiSelect = true;
            this.m_attachmentsGridView.OptionsView.ShowGroupPanel = false;
            // 
            // m_comboEditor
            // 
            resources.ApplyResources(this.m_comboEditor, "m_comboEditor");
            this.m_comboEditor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_comboEditor.Mask.EditMask = null;
            this.m_comboEditor.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("m_comboEditor.Mask.IgnoreMaskBlank")));
            this.m_comboEditor.Mask.SaveLiteral = ((bool)(resources.GetObject("m_comboEditor.Mask.SaveLiteral")));
            this.m_comboEditor.Name = "m_comboEditor";
            // 
            // m_checkEditor
            // 
            resources.ApplyResources(this.m_checkEditor, "m_checkEditor");
            this.m_checkEditor.Name = "m_checkEditor";
            // 
            // m_lblAttachedFiles
            // 
            this.m_lblAttachedFiles.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.m_lblAttachedFiles, "m_lblAttachedFiles");
            this.m_lblAttachedFiles.Name = "m_lblAttachedFiles";
            // 
            // m_sliderPanel
            // 
            resources.ApplyResources(this.m_sliderPanel, "m_sliderPanel");
            this.m_sliderPanel.Controls.Add(this.m_sliderControl);
            this.m_sliderPanel.Controls.Add(this.m_lblVersion);
            this.m_sliderPanel.Name = "m_sliderPanel";
            // 
            // m_sliderControl
            // 
            resources.ApplyResources(this.m_sliderControl, "m_sliderControl");
            this.m_sliderControl.CurrentRevision = null;
            this.m_sliderControl.DisableNotification = false;
            this.m_sliderControl.Name = "m_sliderControl";
            this.m_sliderControl.NumRevisions = 1;
            this.m_sliderControl.RevisionLabels = null;
            this.m_sliderControl.Revisions = ((System.Collections.ArrayList)(resources.GetObject("m_sliderControl.Revisions")));
            // 
            // m_lblVersion
            // 
            this.m_lblVersion.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.m_lblVersion, "m_lblVersion");
            this.m_lblVersion.Name = "m_lblVersion";
            // 
            // FileAttachmentsControl
            // 
            this.Controls.Add(this.m_gridPanel);
            this.Controls.Add(this.m_sliderPanel);
            this.Name = "FileAttachmentsControl";
            resources.ApplyResources(this, "$this");
            this.Load += new System.EventHandler(this.FileAttachmentsControl_Load);
            this.m_gridPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_attachmentsGridCtrl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_attachmentsGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_comboEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditor)).EndInit();
            this.m_sliderPanel.ResumeLayout(false);
            this.ResumeLayout(false);

		}
        #endregion

        private System.Windows.Forms.Button m_btnAttach;
        private System.Windows.Forms.Button m_btnDetach;
        private System.Windows.Forms.Panel m_gridPanel;
        private System.Windows.Forms.Label m_lblAttachedFiles;
        private System.Windows.Forms.Label m_lblVersion;
        private System.Windows.Forms.Panel m_sliderPanel;
        private DevExpress.XtraGrid.GridControl m_attachmentsGridCtrl;
        private DevExpress.XtraGrid.Views.Grid.GridView m_attachmentsGridView;
        private System.Windows.Forms.CheckBox m_chkShowAllIterations;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox m_comboEditor;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit m_checkEditor;
        private ItemRevSliderCtrl m_sliderControl;
    }
}
