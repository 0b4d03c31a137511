namespace TalnoVel
{
    partial class CheckForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.HelpProvider m_helpProvider;
        private System.Windows.Forms.ImageList ToolbarImageList;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanel;
        private System.Windows.Forms.PictureBox m_pictureBox;
        private System.Windows.Forms.Panel m_contextBarpanel;
        private System.Windows.Forms.Panel m_navigantionBarPanel;
        private System.Windows.Forms.Panel panelRightMain;
        private System.Windows.Forms.Panel pnlUserControl;
        private System.Windows.Forms.Label lblSystemTests;
        private System.Windows.Forms.Label lblReview;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.PictureBox pctPass;
        private System.Windows.Forms.PictureBox pctFail;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.Label lblTestReadiness;
        private System.Windows.Forms.Label ProgressLbl;
        private System.Windows.Forms.ProgressBar ProgressBar;
        private TalnoVel.Controls.CheckView m_CheckView;
        private System.Windows.Forms.Button btnViewLog;
        private System.Windows.Forms.Button btnReTest;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Button NextBtn;
        private System.Windows.Forms.Button BackBtn;
        private System.Windows.Forms.Button CancelBtn;
        private System.Windows.Forms.LinkLabel lnkDocumentation;
        private System.Windows.Forms.LinkLabel lnkSupport;
        private System.Windows.Forms.Label labelSeperator;
        private System.Windows.Forms.Label m_preCheckLabel;
        private System.Windows.Forms.Panel m_logoPanel;
        private System.Windows.Forms.PictureBox m_logoPictureBox;
        private System.Windows.Forms.LinkLabel m_sytemRequireLinkLabel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnHelp;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CheckForm));
            this.ToolbarImageList = new System.Windows.Forms.ImageList(this.components);
            this.m_helpProvider = new System.Windows.Forms.HelpProvider();
            this.panelRightMain = new System.Windows.Forms.Panel();
            this.pnlUserControl = new System.Windows.Forms.Panel();
            this.btnViewLog = new System.Windows.Forms.Button();
            this.btnReTest = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.lblSystemTests = new System.Windows.Forms.Label();
            this.lblReview = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.pctPass = new System.Windows.Forms.PictureBox();
            this.pctFail = new System.Windows.Forms.PictureBox();
            this.lblDescription = new System.Windows.Forms.Label();
            this.lblTestReadiness = new System.Windows.Forms.Label();
            this.ProgressLbl = new System.Windows.Forms.Label();
            this.ProgressBar = new System.Windows.Forms.ProgressBar();
            this.m_CheckView = new TalnoVel.Controls.CheckView();
            this.btnHelp = new System.Windows.Forms.Button();
            this.NextBtn = new System.Windows.Forms.Button();
            this.BackBtn = new System.Windows.Forms.Button();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.lnkDocumentation = new System.Windows.Forms.LinkLabel();
            this.lnkSupport = new System.Windows.Forms.LinkLabel();
            this.labelSeperator = new System.Windows.Forms.Label();
            this.m_tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.m_contextBarpanel = new System.Windows.Forms.Panel();
            this.m_preCheckLabel = new System.Windows.Forms.Label();
            this.m_navigantionBarPanel = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.m_sytemRequireLinkLabel = new System.Windows.Forms.LinkLabel();
            this.m_logoPanel = new System.Windows.Forms.Panel();
            this.m_logoPictureBox = new System.Windows.Forms.PictureBox();
            this.m_pictureBox = new System.Windows.Forms.PictureBox();
            this.panelRightMain.SuspendLayout();
            this.pnlUserControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pctPass)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pctFail)).BeginInit();
            this.m_tableLayoutPanel.SuspendLayout();
            this.m_contextBarpanel.SuspendLayout();
            this.m_navigantionBarPanel.SuspendLayout();
            this.m_logoPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_logoPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // ToolbarImageList
            // 
            this.ToolbarImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ToolbarImageList.ImageStream")));
            this.ToolbarImageList.TransparentColor = System.Drawing.Color.White;
            this.ToolbarImageList.Images.SetKeyName(0, "");
            // 
            // m_helpProvider
            // 
            resources.ApplyResources(this.m_helpProvider, "m_helpProvider");
            // 
            // panelRightMain
            // 
            this.panelRightMain.BackColor = System.Drawing.Color.FromArgb(200, 202, 204);
            this.panelRightMain.Controls.Add(this.pnlUserControl);
            resources.ApplyResources(this.panelRightMain, "panelRightMain");
            this.panelRightMain.ForeColor = System.Drawing.SystemColors.ControlText;
            this.panelRightMain.Name = "panelRightMain";
            this.m_helpProvider.SetShowHelp(this.panelRightMain, ((bool)(resources.GetObject("panelRightMain.ShowHelp"))));
            // 
            // pnlUserControl
            // 
            resources.ApplyResources(this.pnlUserControl, "pnlUserControl");
            this.pnlUserControl.BackColor = System.Drawing.Color.FromArgb(200, 202, 204);
            this.pnlUserControl.Controls.Add(this.btnViewLog);
            this.pnlUserControl.Controls.Add(this.btnReTest);
            this.pnlUserControl.Controls.Add(this.btnPrint);
            this.pnlUserControl.Controls.Add(this.lblSystemTests);
            this.pnlUserControl.Controls.Add(this.lblReview);
            this.pnlUserControl.Controls.Add(this.lblStatus);
            this.pnlUserControl.Controls.Add(this.pctPass);
            this.pnlUserControl.Controls.Add(this.pctFail);
            this.pnlUserControl.Controls.Add(this.lblDescription);
            this.pnlUserControl.Controls.Add(this.lblTestReadiness);
            this.pnlUserControl.Controls.Add(this.ProgressLbl);
            this.pnlUserControl.Controls.Add(this.ProgressBar);
            this.pnlUserControl.Controls.Add(this.m_CheckView);
            this.pnlUserControl.Controls.Add(this.btnHelp);
            this.pnlUserControl.Name = "pnlUserControl";
            this.m_helpProvider.SetShowHelp(this.pnlUserControl, ((bool)(resources.GetObject("pnlUserControl.ShowHelp"))));
            // 
            // btnViewLog
            // 
            resources.ApplyResources(this.btnViewLog, "btnViewLog");
            this.btnViewLog.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnViewLog.Name = "btnViewLog";
            this.m_helpProvider.SetShowHelp(this.btnViewLog, ((bool)(resources.GetObject("btnViewLog.ShowHelp"))));
            this.btnViewLog.UseVisualStyleBackColor = false;
            this.btnViewLog.Click += new System.EventHandler(this.btnViewLog_Click);
            // 
            // btnReTest
            // 
            resources.ApplyResources(this.btnReTest, "btnReTest");
            this.btnReTest.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnReTest.Name = "btnReTest";
            this.m_helpProvider.SetShowHelp(this.btnReTest, ((bool)(resources.GetObject("btnReTest.ShowHelp"))));
            this.btnReTest.UseVisualStyleBackColor = false;
            this.btnReTest.Click += new System.EventHandler(this.btnReTest_Click);
            // 
            // btnPrint
            // 
            resources.ApplyResources(this.btnPrint, "btnPrint");
            this.btnPrint.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnPrint.Name = "btnPrint";
            this.m_helpProvider.SetShowHelp(this.btnPrint, ((bool)(resources.GetObject("btnPrint.ShowHelp"))));
            this.btnPrint.UseVisualStyleBackColor = false;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // lblSystemTests
            // 
            resources.ApplyResources(this.lblSystemTests, "lblSystemTests");
            this.lblSystemTests.BackColor = System.Drawing.Color.FromArgb(200, 202, 204);
            this.lblSystemTests.Name = "lblSystemTests";
            this.m_helpProvider.SetShowHelp(this.lblSystemTests, ((bool)(resources.GetObject("lblSystemTests.ShowHelp"))));
            // 
            // lblReview
            // 
            resources.ApplyResources(this.lblReview, "lblReview");
            this.lblReview.BackColor = System.Drawing.Color.FromArgb(200, 202, 204);
            this.lblReview.Name = "lblReview";
            this.m_helpProvider.SetShowHelp(this.lblReview, ((bool)(resources.GetObject("lblReview.ShowHelp"))));
            // 
            // lblStatus
            // 
            resources.ApplyResources(this.lblStatus, "lblStatus");
            this.lblStatus.BackColor = System.Drawing.Color.FromArgb(200, 202, 204);
            this.lblStatus.Name = "lblStatus";
            this.m_helpProvider.SetShowHelp(this.lblStatus, ((bool)(resources.GetObject("lblStatus.ShowHelp"))));
            // 
            // pctPass
            // 
            this.pctPass.BackColor = System.Drawing.Color.FromArgb(200, 202, 204);
            resources.ApplyResources(this.pctPass, "pctPass");
            this.pctPass.Name = "pctPass";
            this.m_helpProvider.SetShowHelp(this.pctPass, ((bool)(resources.GetObject("pctPass.ShowHelp"))));
            this.pctPass.TabStop = false;
            // 
            // pctFail
            // 
            this.pctFail.BackColor = System.Drawing.Color.FromArgb(200, 202, 204);
            resources.ApplyResources(this.pctFail, "pctFail");
            this.pctFail.Name = "pctFail";
            this.m_helpProvider.SetShowHelp(this.pctFail, ((bool)(resources.GetObject("pctFail.ShowHelp"))));
            this.pctFail.TabStop = false;
            // 
            // lblDescription
            // 
            this.lblDescription.BackColor = System.Drawing.Color.FromArgb(200, 202, 204);
            resources.ApplyResources(this.lblDescription, "lblDescription");
            this.lblDescription.Name = "lblDescription";
            this.m_helpProvider.SetShowHelp(this.lblDescription, ((bool)(resources.GetObject("lblDescription.ShowHelp"))));
            // 
            // lblTestReadiness
            // 
            resources.ApplyResources(this.lblTestReadiness, "lblTestReadiness");
            this.lblTestReadiness.BackColor = System.Drawing.Color.FromArgb(200, 202, 204);
            this.lblTestReadiness.Name = "lblTestReadiness";
            this.m_helpProvider.SetShowHelp(this.lblTestReadiness, ((bool)(resources.GetObject("lblTestReadiness.ShowHelp"))));
            // 
            // ProgressLbl
            // 
            resources.ApplyResources(this.ProgressLbl, "ProgressLbl");
            this.ProgressLbl.BackColor = System.Drawing.Color.FromArgb(200, 202, 204);
            this.ProgressLbl.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.ProgressLbl.Name = "ProgressLbl";
            this.m_helpProvider.SetShowHelp(this.ProgressLbl, ((bool)(resources.GetObject("ProgressLbl.ShowHelp"))));
            // 
            // ProgressBar
            // 
            resources.ApplyResources(this.ProgressBar, "ProgressBar");
            this.ProgressBar.Name = "ProgressBar";
            this.m_helpProvider.SetShowHelp(this.ProgressBar, ((bool)(resources.GetObject("ProgressBar.ShowHelp"))));
            // 
            // m_CheckView
            // 
            resources.ApplyResources(this.m_CheckView, "m_CheckView");
            this.m_CheckView.BackColor = System.Drawing.SystemColors.Window;
            this.m_CheckView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_CheckView.Name = "m_CheckView";
            this.m_helpProvider.SetShowHelp(this.m_CheckView, ((bool)(resources.GetObject("m_CheckView.ShowHelp"))));
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnHelp.Name = "btnHelp";
            this.m_helpProvider.SetShowHelp(this.btnHelp, ((bool)(resources.GetObject("btnHelp.ShowHelp"))));
            this.btnHelp.UseVisualStyleBackColor = false;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // NextBtn
            // 
            resources.ApplyResources(this.NextBtn, "NextBtn");
            this.NextBtn.BackColor = System.Drawing.Color.DimGray;
            this.NextBtn.ForeColor = System.Drawing.Color.White;
            this.NextBtn.Name = "NextBtn";
            this.m_helpProvider.SetShowHelp(this.NextBtn, ((bool)(resources.GetObject("NextBtn.ShowHelp"))));
            this.NextBtn.UseVisualStyleBackColor = false;
            this.NextBtn.Click += new System.EventHandler(this.NextBtn_Click);
            // 
            // BackBtn
            // 
            resources.ApplyResources(this.BackBtn, "BackBtn");
            this.BackBtn.BackColor = System.Drawing.Color.DimGray;
            this.BackBtn.ForeColor = System.Drawing.Color.White;
            this.BackBtn.Name = "BackBtn";
            this.m_helpProvider.SetShowHelp(this.BackBtn, ((bool)(resources.GetObject("BackBtn.ShowHelp"))));
            this.BackBtn.UseVisualStyleBackColor = false;
            this.BackBtn.Click += new System.EventHandler(this.BackBtn_Click);
            // 
            // CancelBtn
            // 
            resources.ApplyResources(this.CancelBtn, "CancelBtn");
            this.CancelBtn.BackColor = System.Drawing.Color.DimGray;
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.ForeColor = System.Drawing.Color.White;
            this.CancelBtn.Name = "CancelBtn";
            this.m_helpProvider.SetShowHelp(this.CancelBtn, ((bool)(resources.GetObject("CancelBtn.ShowHelp"))));
            this.CancelBtn.UseVisualStyleBackColor = false;
            this.CancelBtn.Click += new System.EventHandler(this.CancelBtn_Click);
            // 
            // lnkDocumentation
            // 
            this.lnkDocumentation.ActiveLinkColor = System.Drawing.SystemColors.ActiveCaptionText;
            resources.ApplyResources(this.lnkDocumentation, "lnkDocumentation");
            this.lnkDocumentation.BackColor = System.Drawing.Color.Transparent;
            this.lnkDocumentation.ForeColor = System.Drawing.Color.White;
            this.lnkDocumentation.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lnkDocumentation.LinkColor = System.Drawing.Color.FromArgb(140, 138, 138);
            this.lnkDocumentation.Name = "lnkDocumentation";
            this.m_helpProvider.SetShowHelp(this.lnkDocumentation, ((bool)(resources.GetObject("lnkDocumentation.ShowHelp"))));
            this.lnkDocumentation.TabStop = true;
            this.lnkDocumentation.VisitedLinkColor = System.Drawing.Color.White;
            this.lnkDocumentation.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkDocumentation_LinkClicked);
            // 
            // lnkSupport
            // 
            this.lnkSupport.ActiveLinkColor = System.Drawing.SystemColors.ActiveCaptionText;
            resources.ApplyResources(this.lnkSupport, "lnkSupport");
            this.lnkSupport.BackColor = System.Drawing.Color.Transparent;
            this.lnkSupport.ForeColor = System.Drawing.Color.White;
            this.lnkSupport.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lnkSupport.LinkColor = System.Drawing.Color.FromArgb(140, 138, 138);
            this.lnkSupport.Name = "lnkSupport";
            this.m_helpProvider.SetShowHelp(this.lnkSupport, ((bool)(resources.GetObject("lnkSupport.ShowHelp"))));
            this.lnkSupport.TabStop = true;
            this.lnkSupport.VisitedLinkColor = System.Drawing.Color.White;
            this.lnkSupport.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkSupport_LinkClicked);
            // 
            // labelSeperator
            // 
            resources.ApplyResources(this.labelSeperator, "labelSeperator");
            this.labelSeperator.BackColor = System.Drawing.Color.Transparent;
            this.labelSeperator.ForeColor = System.Drawing.Color.FromArgb(140, 138, 140);
            this.labelSeperator.Name = "labelSeperator";
            this.m_helpProvider.SetShowHelp(this.labelSeperator, ((bool)(resources.GetObject("labelSeperator.ShowHelp"))));
            // 
            // m_tableLayoutPanel
            // 
            resources.ApplyResources(this.m_tableLayoutPanel, "m_tableLayoutPanel");
            this.m_tableLayoutPanel.Controls.Add(this.m_contextBarpanel, 0, 1);
            this.m_tableLayoutPanel.Controls.Add(this.panelRightMain, 0, 2);
            this.m_tableLayoutPanel.Controls.Add(this.m_navigantionBarPanel, 0, 3);
            this.m_tableLayoutPanel.Controls.Add(this.m_logoPanel, 0, 0);
            this.m_tableLayoutPanel.Name = "m_tableLayoutPanel";
            this.m_helpProvider.SetShowHelp(this.m_tableLayoutPanel, ((bool)(resources.GetObject("m_tableLayoutPanel.ShowHelp"))));
            // 
            // m_contextBarpanel
            // 
            this.m_contextBarpanel.BackgroundImage = Resource.ContextBk;
            this.m_contextBarpanel.Controls.Add(this.m_preCheckLabel);
            resources.ApplyResources(this.m_contextBarpanel, "m_contextBarpanel");
            this.m_contextBarpanel.Name = "m_contextBarpanel";
            this.m_helpProvider.SetShowHelp(this.m_contextBarpanel, ((bool)(resources.GetObject("m_contextBarpanel.ShowHelp"))));
            // 
            // m_preCheckLabel
            // 
            resources.ApplyResources(this.m_preCheckLabel, "m_preCheckLabel");
            this.m_preCheckLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_preCheckLabel.ForeColor = System.Drawing.Color.White;
            this.m_preCheckLabel.Name = "m_preCheckLabel";
            this.m_helpProvider.SetShowHelp(this.m_preCheckLabel, ((bool)(resources.GetObject("m_preCheckLabel.ShowHelp"))));
            // 
            // m_navigantionBarPanel
            // 
            this.m_navigantionBarPanel.BackgroundImage = Resource.NavigationBk;
            this.m_navigantionBarPanel.Controls.Add(this.label1);
            this.m_navigantionBarPanel.Controls.Add(this.m_sytemRequireLinkLabel);
            this.m_navigantionBarPanel.Controls.Add(this.lnkDocumentation);
            this.m_navigantionBarPanel.Controls.Add(this.lnkSupport);
            this.m_navigantionBarPanel.Controls.Add(this.labelSeperator);
            this.m_navigantionBarPanel.Controls.Add(this.NextBtn);
            this.m_navigantionBarPanel.Controls.Add(this.BackBtn);
            this.m_navigantionBarPanel.Controls.Add(this.CancelBtn);
            resources.ApplyResources(this.m_navigantionBarPanel, "m_navigantionBarPanel");
            this.m_navigantionBarPanel.Name = "m_navigantionBarPanel";
            this.m_helpProvider.SetShowHelp(this.m_navigantionBarPanel, ((bool)(resources.GetObject("m_navigantionBarPanel.ShowHelp"))));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.ForeColor = System.Drawing.Color.FromArgb(140, 138, 140);
            this.label1.Name = "label1";
            this.m_helpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            // 
            // m_sytemRequireLinkLabel
            // 
            this.m_sytemRequireLinkLabel.ActiveLinkColor = System.Drawing.SystemColors.ActiveCaptionText;
            resources.ApplyResources(this.m_sytemRequireLinkLabel, "m_sytemRequireLinkLabel");
            this.m_sytemRequireLinkLabel.BackColor = System.Drawing.Color.Transparent;
            this.m_sytemRequireLinkLabel.ForeColor = System.Drawing.Color.White;
            this.m_sytemRequireLinkLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.m_sytemRequireLinkLabel.LinkColor = System.Drawing.Color.FromArgb(140, 138, 138);
            this.m_sytemRequireLinkLabel.Name = "m_sytemRequireLinkLabel";
            this.m_helpProvider.SetShowHelp(this.m_sytemRequireLinkLabel, ((bool)(resources.GetObject("m_sytemRequireLinkLabel.ShowHelp"))));
            this.m_sytemRequireLinkLabel.TabStop = true;
            this.m_sytemRequireLinkLabel.VisitedLinkColor = System.Drawing.Color.White;
            this.m_sytemRequireLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.m_sytemRequireLinkLabel_LinkClicked);
            // 
            // m_logoPanel
            // 
            this.m_logoPanel.BackColor = System.Drawing.Color.Black;
            this.m_logoPanel.Controls.Add(this.m_logoPictureBox);
            this.m_logoPanel.Controls.Add(this.m_pictureBox);
            resources.ApplyResources(this.m_logoPanel, "m_logoPanel");
            this.m_logoPanel.Name = "m_logoPanel";
            this.m_helpProvider.SetShowHelp(this.m_logoPanel, ((bool)(resources.GetObject("m_logoPanel.ShowHelp"))));
            // 
            // m_logoPictureBox
            // 
            this.m_logoPictureBox.BackColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.m_logoPictureBox, "m_logoPictureBox");
            this.m_logoPictureBox.Image = Resource.AutodeskLogo;
            this.m_logoPictureBox.Name = "m_logoPictureBox";
            this.m_helpProvider.SetShowHelp(this.m_logoPictureBox, ((bool)(resources.GetObject("m_logoPictureBox.ShowHelp"))));
            this.m_logoPictureBox.TabStop = false;
            // 
            // m_pictureBox
            // 
            this.m_pictureBox.BackColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.m_pictureBox, "m_pictureBox");
            this.m_pictureBox.Image = Resource.VP_TopBanner;
            this.m_pictureBox.Name = "m_pictureBox";
            this.m_helpProvider.SetShowHelp(this.m_pictureBox, ((bool)(resources.GetObject("m_pictureBox.ShowHelp"))));
            this.m_pictureBox.TabStop = false;
            // 
            // CheckForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.m_tableLayoutPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "CheckForm";
            this.m_helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.Closing += new System.ComponentModel.CancelEventHandler(this.CheckForm_Closing);
            this.Load += new System.EventHandler(this.CheckForm_Load);
            this.panelRightMain.ResumeLayout(false);
            this.pnlUserControl.ResumeLayout(false);
            this.pnlUserControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pctPass)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pctFail)).EndInit();
            this.m_tableLayoutPanel.ResumeLayout(false);
            this.m_contextBarpanel.ResumeLayout(false);
            this.m_contextBarpanel.PerformLayout();
            this.m_navigantionBarPanel.ResumeLayout(false);
            this.m_navigantionBarPanel.PerformLayout();
            this.m_logoPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_logoPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pictureBox)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
