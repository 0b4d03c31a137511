/*
 * A wizard page where the user picks an export format from a four-entry list, a BOM layout with
 * two radio buttons, and a target path. List index 0 to 3 selects CSV, TDL, DWF or XML in
 * m_fileFormat; the radio flags pick the LEVEL or PARENT variant of CSV and TDL. Changing the list
 * sets the Next button text and rewrites the path's extension. Pressing Next runs ValidateStep,
 * whose FileNameCheck normalises the name and writes the format and full path into the shared
 * ExportItemsWizard model. DWF and XML with IsUDPExisting false are exported right there inside a
 * progress dialog, and the wizard is routed to the results page.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.IO;

using Connectivity.Explorer.Package.ImportExport.Util;
using Connectivity.Explorer.Package.ImportExport.Objects;
using Connectivity.Explorer.Package.ImportExport.Server;
using Connectivity.Explorer.Framework;
using VDF = Autodesk.DataManagement.Client.Framework;
using VDFF = Autodesk.DataManagement.Client.Framework.Forms;



namespace Connectivity.Explorer.Package.ImportExport.Forms
{
    /// <summary>
    /// Summary description for ExportSpecifyFileSetpage.
    /// </summary>
    public class ExportSpecifyFileStep : UserControl, WizardDialog.IPage
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The wizard's shared model cast to ExportItemsWizard, or null when DataModel is another
        /// type; it is read again on Load and receives the format, full path and summary values.
        /// </summary>
        private ExportItemsWizard m_exportDataModel = null;
        /// <summary>
        /// Set only by the WizardDialog constructor; every handler uses it to drive the wizard's
        /// buttons and next page.
        /// </summary>
        private WizardDialog m_wizard;

        /// <summary>
        /// Mirror the Checked state of the two radio buttons; the starting values match the
        /// designer, where the Level button is checked. FileNameCheck reads these flags, not the
        /// radio buttons, to choose the LEVEL or PARENT variant.
        /// </summary>
        private bool m_bNumberLevel = true;
        private bool m_bParentLevel = false;
        /// <summary>
        /// When true, FileNameCheck asks before overwriting an existing file. Picking a path with
        /// the save dialog clears it, and leaving the text box or changing the list sets it again.
        /// </summary>
        private bool m_bGiveRepMessage;

        private System.Windows.Forms.Label exportSpecifyFileTypeLabel;
        private System.Windows.Forms.Label exportSpecifyFileFileSeleFileLabel;
        private System.Windows.Forms.Label exportSpecifyFileNextLabel;
        private System.Windows.Forms.Label exportSpecifyFileTitleLabel;
        private System.Windows.Forms.Label exportSpecifyFileDesLabel;
        private System.Windows.Forms.ListBox exportSpecifyFileListBox;
        private System.Windows.Forms.GroupBox exportSpecifyFileBOMGroupBox;
        private System.Windows.Forms.TextBox exportSpecifyFileFilePathTextBox;
        private System.Windows.Forms.Button exportSpecifyFileBrowseButton;
        private System.Windows.Forms.RadioButton exportSpecifyFileLevelRadioButton;
        private System.Windows.Forms.RadioButton exportSpecifyFileParentRadioButton;

        /// <summary>
        /// Chains to the parameterless constructor so the controls exist and Load and Layout are
        /// hooked before the wizard and its model are captured.
        /// </summary>
        public ExportSpecifyFileStep(WizardDialog wizard)
            : this()
        {
            m_wizard = wizard;
            m_exportDataModel = m_wizard.DataModel as ExportItemsWizard;
        }


        #region Constructor
        public ExportSpecifyFileStep()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();
            Load += new EventHandler(ExportSpecifyFileStep_Load);
            Layout += new LayoutEventHandler(ExportSpecifyFileStep_Layout);
        } //ExportSpecifyFileStep()
        #endregion Constructor

        /// <summary>
        /// The format chosen on this page; it reaches the model only through FileNameCheck. The
        /// CSV_LEVEL default matches list index 0 with the Level button checked.
        /// </summary>
        private Connectivity.Explorer.Package.ImportExport.Objects.DataFileFormat m_fileFormat = Connectivity.Explorer.Package.ImportExport.Objects.DataFileFormat.CSV_LEVEL;
        /// <summary>
        /// Keeps Layout from calling ShowStep until Next or Back has been pressed once; Load
        /// handles the first display.
        /// </summary>
        private bool m_pageJustCreated = true;

        /// <summary>
        /// Once the page has been left, each layout pass re-runs ShowStep, so coming back to this
        /// page restores its button text and next page.
        /// </summary>
        private void ExportSpecifyFileStep_Layout(object sender, LayoutEventArgs e)
        {
            if (m_pageJustCreated == false)
            {
                ShowStep();
            }
        } //ExportSpecifyFileStep_Layout()

        /// <summary>
        /// The model is fetched again here, and the method stops when it is missing, because
        /// UpdateStepView reads IsUDPExisting for DWF and XML.
        /// </summary>
        private void ExportSpecifyFileStep_Load(object sender, EventArgs e)
        {
            m_exportDataModel = m_wizard.DataModel as ExportItemsWizard;
            if (m_exportDataModel == null)
                return;

            Font titleFont = Connectivity.Common.SystemFonts.IconTitleFont;
            if (titleFont != null)
            {
                // The title keeps the system icon-title font with bold added.
                exportSpecifyFileTitleLabel.Font = Connectivity.Common.FontUtils.CreateDerivativeFont(titleFont, titleFont.Style | FontStyle.Bold);
            }
            ShowStep();
        } // ExportSpecifyFileStep_Load()

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region IPage Members

        /// <summary>
        /// The wizard gets ValidateStep's result, which is false when the path is rejected or the
        /// overwrite is declined.
        /// </summary>
        public bool OnNextButtonPressed(WizardDialog workFlow)
        {
            m_pageJustCreated = false;
            return ValidateStep();
        }

        public bool OnBackButtonPressed(WizardDialog workFlow)
        {
            m_pageJustCreated = false;
            return true;
        }

        #endregion

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportSpecifyFileStep));
            this.exportSpecifyFileTypeLabel = new System.Windows.Forms.Label();
            this.exportSpecifyFileFileSeleFileLabel = new System.Windows.Forms.Label();
            this.exportSpecifyFileNextLabel = new System.Windows.Forms.Label();
            this.exportSpecifyFileListBox = new System.Windows.Forms.ListBox();
            this.exportSpecifyFileBOMGroupBox = new System.Windows.Forms.GroupBox();
            this.exportSpecifyFileLevelRadioButton = new System.Windows.Forms.RadioButton();
            this.exportSpecifyFileParentRadioButton = new System.Windows.Forms.RadioButton();
            this.exportSpecifyFileFilePathTextBox = new System.Windows.Forms.TextBox();
            this.exportSpecifyFileBrowseButton = new System.Windows.Forms.Button();
            this.exportSpecifyFileTitleLabel = new System.Windows.Forms.Label();
            this.exportSpecifyFileDesLabel = new System.Windows.Forms.Label();
            this.exportSpecifyFileBOMGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_exportSpecifyFileTypeLabel
            // 
            this.exportSpecifyFileTypeLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.exportSpecifyFileTypeLabel, "m_exportSpecifyFileTypeLabel");
            this.exportSpecifyFileTypeLabel.Name = "m_exportSpecifyFileTypeLabel";
            // 
            // m_exportSpecifyFileFileSeleFileLabel
            // 
            resources.ApplyResources(this.exportSpecifyFileFileSeleFileLabel, "m_exportSpecifyFileFileSeleFileLabel");
            this.exportSpecifyFileFileSeleFileLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.exportSpecifyFileFileSeleFileLabel.Name = "m_exportSpecifyFileFileSeleFileLabel";
            // 
            // m_exportSpecifyFileNextLabel
            // 
            resources.ApplyResources(this.exportSpecifyFileNextLabel, "m_exportSpecifyFileNextLabel");
            this.exportSpecifyFileNextLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.exportSpecifyFileNextLabel.Name = "m_exportSpecifyFileNextLabel";
            // 
            // m_exportSpecifyFileListBox
            // 
            resources.ApplyResources(this.exportSpecifyFileListBox, "m_exportSpecifyFileListBox");
            this.exportSpecifyFileListBox.Items.AddRange(new object[] {
                    resources.GetString("m_exportSpecifyFileListBox.Items"),
                    resources.GetString("m_exportSpecifyFileListBox.Items1"),
                    resources.GetString("m_exportSpecifyFileListBox.Items2"),
                    resources.GetString("m_exportSpecifyFileListBox.Items3")});
            this.exportSpecifyFileListBox.Name = "m_exportSpecifyFileListBox";
            this.exportSpecifyFileListBox.SelectedIndexChanged += new System.EventHandler(this.exportSpecifyFileListBox_SelectedIndexChanged);
            // 
            // m_exportSpecifyFileBOMGroupBox
            // 
            resources.ApplyResources(this.exportSpecifyFileBOMGroupBox, "m_exportSpecifyFileBOMGroupBox");
            this.exportSpecifyFileBOMGroupBox.Controls.Add(this.exportSpecifyFileLevelRadioButton);
            this.exportSpecifyFileBOMGroupBox.Controls.Add(this.exportSpecifyFileParentRadioButton);
            this.exportSpecifyFileBOMGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.exportSpecifyFileBOMGroupBox.Name = "m_exportSpecifyFileBOMGroupBox";
            this.exportSpecifyFileBOMGroupBox.TabStop = false;
            // 
            // m_exportSpecifyFileLevelRadioButton
            // 
            resources.ApplyResources(this.exportSpecifyFileLevelRadioButton, "m_exportSpecifyFileLevelRadioButton");
            this.exportSpecifyFileLevelRadioButton.Checked = true;
            this.exportSpecifyFileLevelRadioButton.Name = "m_exportSpecifyFileLevelRadioButton";
            this.exportSpecifyFileLevelRadioButton.TabStop = true;
            this.exportSpecifyFileLevelRadioButton.CheckedChanged += new System.EventHandler(this.exportSpecifyFileLevelRadioButton_CheckedChanged);
            // 
            // m_exportSpecifyFileParentRadioButton
            // 
            resources.ApplyResources(this.exportSpecifyFileParentRadioButton, "m_exportSpecifyFileParentRadioButton");
            this.exportSpecifyFileParentRadioButton.Name = "m_exportSpecifyFileParentRadioButton";
            this.exportSpecifyFileParentRadioButton.CheckedChanged += new System.EventHandler(this.exportSpecifyFileParentRadioButton_CheckedChanged);
            // 
            // m_exportSpecifyFileFilePathTextBox
            // 
            resources.ApplyResources(this.exportSpecifyFileFilePathTextBox, "m_exportSpecifyFileFilePathTextBox");
            this.exportSpecifyFileFilePathTextBox.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.exportSpecifyFileFilePathTextBox.Name = "m_exportSpecifyFileFilePathTextBox";
            this.exportSpecifyFileFilePathTextBox.Validated += new System.EventHandler(this.m_exportSpecifyFileFilePathTextBox_Validated);
            this.exportSpecifyFileFilePathTextBox.TextChanged += new System.EventHandler(this.exportSpecifyFileFilePathTextBox_TextChanged);
            // 
            // m_exportSpecifyFileBrowseButton
            // 
            resources.ApplyResources(this.exportSpecifyFileBrowseButton, "m_exportSpecifyFileBrowseButton");
            this.exportSpecifyFileBrowseButton.Name = "m_exportSpecifyFileBrowseButton";
            this.exportSpecifyFileBrowseButton.Click += new System.EventHandler(this.exportSpecifyFileBrowseButton_Click);
            // 
            // m_exportSpecifyFileTitleLabel
            // 
            resources.ApplyResources(this.exportSpecifyFileTitleLabel, "m_exportSpecifyFileTitleLabel");
            this.exportSpecifyFileTitleLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.exportSpecifyFileTitleLabel.Name = "m_exportSpecifyFileTitleLabel";
            // 
            // m_exportSpecifyFileDesLabel
            // 
            resources.ApplyResources(this.exportSpecifyFileDesLabel, "m_exportSpecifyFileDesLabel");
            this.exportSpecifyFileDesLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.exportSpecifyFileDesLabel.Name = "m_exportSpecifyFileDesLabel";
            // 
            // ExportSpecifyFileStep
            // 
            this.Controls.Add(this.exportSpecifyFileDesLabel);
            this.Controls.Add(this.exportSpecifyFileTitleLabel);
            this.Controls.Add(this.exportSpecifyFileBrowseButton);
            this.Controls.Add(this.exportSpecifyFileFilePathTextBox);
            this.Controls.Add(this.exportSpecifyFileBOMGroupBox);
            this.Controls.Add(this.exportSpecifyFileListBox);
            this.Controls.Add(this.exportSpecifyFileNextLabel);
            this.Controls.Add(this.exportSpecifyFileFileSeleFileLabel);
            this.Controls.Add(this.exportSpecifyFileTypeLabel);
            this.MinimumSize = new System.Drawing.Size(360, 408);
            this.Name = "ExportSpecifyFileStep";
            resources.ApplyResources(this, "$this");
            this.exportSpecifyFileBOMGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// All three wizard buttons are shown. With nothing selected yet, selecting index 0 raises
        /// SelectedIndexChanged, which sets the format and the next page. For DWF and XML the
        /// Finish text set here is replaced when ShowStep calls UpdateStepView next.
        /// </summary>
        private void UpdateUI()
        {
            this.m_wizard.BackButtonStyle.Visible = true;
            this.m_wizard.NextButtonStyle.Visible = true;
            this.m_wizard.CancelButtonStyle.Visible = true;

            if (exportSpecifyFileListBox.SelectedIndex == -1)
            {
                exportSpecifyFileListBox.SelectedIndex = 0;
            }
            else if (exportSpecifyFileListBox.SelectedIndex == 2 || exportSpecifyFileListBox.SelectedIndex == 3)
            {
                this.m_wizard.NextButtonStyle.Text = Resource.Button_Finish;
                this.m_wizard.SetNextPage(Resource.ExportSpecifyAttributsStep);
            }
            else
            {
                this.m_wizard.SetNextPage(Resource.ExportSpecifyAttributsStep);
            }
        }

        private void exportSpecifyFileBrowseButton_Click(object sender, System.EventArgs e)
        {
            // The list index picks the dialog filter: 0 CSV, 1 TXT, 2 DWF, 3 XML. With no
            // selection (-1) no filter is set.
            int fileformatIndex = this.exportSpecifyFileListBox.SelectedIndex;
            SaveFileDialog lsaveOpenDlg = new SaveFileDialog();
            lsaveOpenDlg.Title = Resource.ImportSpecifyFile_OPENDIALOG_TITLE;

            switch (fileformatIndex)
            {
                case 0:
                    lsaveOpenDlg.Filter = Resource.ImportExportFile_Filter_CSV;
                    break;
                case 1:
                    lsaveOpenDlg.Filter = Resource.ImportExportFile_Filter_TXT;
                    break;
                case 2:
                    lsaveOpenDlg.Filter = Resource.ImportExportFile_Filter_DWF;
                    break;
                case 3:
                    lsaveOpenDlg.Filter = Resource.ImportExportFile_Filter_Xml;
                    break;
                default:
                    break;
            }
            if (lsaveOpenDlg.ShowDialog() == DialogResult.OK)
            {
                // The overwrite prompt is left to the SaveFileDialog, which asks by default, so
                // FileNameCheck will not ask again for this name.
                m_bGiveRepMessage = false;
                this.exportSpecifyFileFilePathTextBox.Text = lsaveOpenDlg.FileName;          
                // The list's Text is the selected entry's text, so an empty value means no format
                // is chosen and the view is left as it is.
                if (exportSpecifyFileListBox.Text.Trim() != "")
                {
                    UpdateStepView();
                }
            }
        }

        /// <summary>
        /// Refreshes buttons and format for display; an exception is shown in an error dialog and
        /// not passed back to the Load or Layout event.
        /// </summary>
        private void ShowStep()
        {
            try
            {
                this.UpdateUI();
                this.UpdateStepView();
            }
            catch (Exception exc)
            {
                VDF.Forms.Library.ShowError(exc, (string)null);
            }
        }
        private bool ValidateStep()
        {
            bool isValid = true;
            try
            {
                // The next page is reset on every check, because an earlier direct DWF or XML
                // export may have switched it to the results page.
                this.m_wizard.SetNextPage(Resource.ExportSpecifyAttributsStep);
                isValid = FileNameCheck();

                // Record the export file Name and the bom type in m_exportDataModel
                // Get the export file Name and bom type
                m_exportDataModel.WizardSummary.FilePath = m_exportDataModel.ExportFileFullName;

                // A direct export runs only for a name that passed, and only for DWF or XML when
                // IsUDPExisting is false. Otherwise the wizard moves on to the attributes step.
                if (isValid)
                {
                    if (m_exportDataModel.ExportFileFormat == Connectivity.Explorer.Package.ImportExport.Objects.DataFileFormat.DWF ||
                        m_exportDataModel.ExportFileFormat == Connectivity.Explorer.Package.ImportExport.Objects.DataFileFormat.XML)
                    {
                        if (m_exportDataModel.IsUDPExisting == false)
                        {
                            this.ExportDwfOrXmlToERP();
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                VDF.Forms.Library.ShowError(exc, (string)null);
            }

            return isValid;
        }

        // Determine whether select BOM is enabled
        private void selectBOMEnable()
        {
            // The BOM layout group is usable only for the four CSV and TDL formats; DWF, XML and
            // any other format disable it.
            if (m_fileFormat == Connectivity.Explorer.Package.ImportExport.Objects.DataFileFormat.CSV_LEVEL)
            {
                this.exportSpecifyFileBOMGroupBox.Enabled = true;
                this.exportSpecifyFileLevelRadioButton.Enabled = true;
                this.exportSpecifyFileParentRadioButton.Enabled = true;
            }
            else if (m_fileFormat == Connectivity.Explorer.Package.ImportExport.Objects.DataFileFormat.CSV_PARENT)
            {
                this.exportSpecifyFileBOMGroupBox.Enabled = true;
                this.exportSpecifyFileLevelRadioButton.Enabled = true;
                this.exportSpecifyFileParentRadioButton.Enabled = true;
            }
            else if (m_fileFormat == Connectivity.Explorer.Package.ImportExport.Objects.DataFileFormat.TDL_LEVEL)
            {
                this.exportSpecifyFileBOMGroupBox.Enabled = true;
                this.exportSpecifyFileLevelRadioButton.Enabled = true;
                this.exportSpecifyFileParentRadioButton.Enabled = true;
            }
            else if (m_fileFormat == Connectivity.Explorer.Package.ImportExport.Objects.DataFileFormat.TDL_PARENT)
            {
                this.exportSpecifyFileBOMGroupBox.Enabled = true;
                this.exportSpecifyFileLevelRadioButton.Enabled = true;
                this.exportSpecifyFileParentRadioButton.Enabled = true;
            }
            else
            {
                this.exportSpecifyFileBOMGroupBox.Enabled = false;
                this.exportSpecifyFileLevelRadioButton.Enabled = false;
                this.exportSpecifyFileParentRadioButton.Enabled = false;
            }
        }

        /// <summary>
        /// When the selection changes, it sets the Next text, the label, the next page and
        /// m_fileFormat, and swaps the path's extension for the new format. For example,
        /// "C:\out\bom.csv" with index 3 chosen becomes "C:\out\bom.xml".
        /// </summary>
        private void exportSpecifyFileListBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                FileInfo ExportFileInfo = null;
                string ExportFileName = null;
                string fullFileName = this.exportSpecifyFileFilePathTextBox.Text.Trim();
                string fileFolderPath = null;
                if (fullFileName != "")
                {
                    ExportFileInfo = new FileInfo(fullFileName);
                    // Cutting the file name off the end keeps the trailing separator:
                    // "C:\out\bom.csv" minus "bom.csv" gives "C:\out\". A path ending in a
                    // separator has an empty Name, so the rewritten path is just the folder plus
                    // the extension, which FileNameCheck rejects because the name starts with '.'.
                    fileFolderPath = fullFileName.Substring(0, (fullFileName.Length - ExportFileInfo.Name.Length));
                    ExportFileName = ExportFileInfo.Name;
                    // Only the four known extensions are stripped, so "bom.dat" becomes
                    // "bom.dat.csv" at index 0.
                    ExportFileName = GetFileName(ExportFileName);
                    // The extension is rewritten below, so the save dialog never saw this name.
                    m_bGiveRepMessage = true;
                }

                // Index 0 is CSV and index 1 is TDL, each with a variant chosen by the checked
                // radio button; 2 is DWF and 3 is XML.
                int i = this.exportSpecifyFileListBox.SelectedIndex;
                switch (i)
                {
                    case 0:
                        this.m_wizard.NextButtonStyle.Text = Resource.Button_Next;
                        this.exportSpecifyFileNextLabel.Text = Resource.ExportTargetNextLabelNext;
                        this.m_wizard.SetNextPage(Resource.ExportSpecifyAttributsStep);
                        if (this.exportSpecifyFileLevelRadioButton.Checked == true)
                        {
                            this.m_fileFormat = Connectivity.Explorer.Package.ImportExport.Objects.DataFileFormat.CSV_LEVEL;
                        }
                        if (this.exportSpecifyFileParentRadioButton.Checked == true)
                        {
                            this.m_fileFormat = Connectivity.Explorer.Package.ImportExport.Objects.DataFileFormat.CSV_PARENT;
                        }
                        if (ExportFileInfo != null)
                        {
                            ExportFileName += ".csv";
                            // Assigning Text raises TextChanged, which sets whether Next is
                            // enabled.
                            this.exportSpecifyFileFilePathTextBox.Text = System.IO.Path.Combine(fileFolderPath, ExportFileName);
                        }
                        break;
                    case 1:
                        this.m_wizard.NextButtonStyle.Text = Resource.Button_Next;
                        this.exportSpecifyFileNextLabel.Text = Resource.ExportTargetNextLabelNext;
                        this.m_wizard.SetNextPage(Resource.ExportSpecifyAttributsStep);
                        if (this.exportSpecifyFileLevelRadioButton.Checked == true)
                        {
                            this.m_fileFormat = Connectivity.Explorer.Package.ImportExport.Objects.DataFileFormat.TDL_LEVEL;
                        }
                        if (this.exportSpecifyFileParentRadioButton.Checked == true)
                        {
                            this.m_fileFormat = Connectivity.Explorer.Package.ImportExport.Objects.DataFileFormat.TDL_PARENT;
                        }						
                        if (ExportFileInfo != null)
                        {
                            ExportFileName += ".txt";
                            this.exportSpecifyFileFilePathTextBox.Text = System.IO.Path.Combine(fileFolderPath, ExportFileName);
                        }
                        break;
                    case 2:
                        this.m_fileFormat = Connectivity.Explorer.Package.ImportExport.Objects.DataFileFormat.DWF;
                        this.m_wizard.SetNextPage(Resource.ExportSpecifyAttributsStep);
                        this.m_wizard.NextButtonStyle.Text = Resource.Button_Export;
                        if (ExportFileInfo != null)
                        {
                            ExportFileName += ".dwf";
                            this.exportSpecifyFileFilePathTextBox.Text = System.IO.Path.Combine(fileFolderPath, ExportFileName);
                        }
                        // With UDPs, Next leads to the attributes step. Without them, Next exports
                        // at once in ValidateStep, so the button and label say Export.
                        if (m_exportDataModel.IsUDPExisting == true)
                        {
                            this.m_wizard.NextButtonStyle.Text = Resource.Button_Next;
                            this.exportSpecifyFileNextLabel.Text = Resource.ExportTargetNextLabelNext;
                        }
                        else
                        {
                            this.m_wizard.NextButtonStyle.Text = Resource.Button_Export;
                            this.exportSpecifyFileNextLabel.Text = Resource.ExportTargetNextLabelExport;
                        }
                        break;
                    case 3:
                        this.m_fileFormat = Connectivity.Explorer.Package.ImportExport.Objects.DataFileFormat.XML;
                        this.m_wizard.SetNextPage(Resource.ExportSpecifyAttributsStep);
                        this.m_wizard.NextButtonStyle.Text = Resource.Button_Export;
                        if (ExportFileInfo != null)
                        {
                            ExportFileName += ".xml";
                            this.exportSpecifyFileFilePathTextBox.Text = System.IO.Path.Combine(fileFolderPath, ExportFileName);
                        }
                        if (m_exportDataModel.IsUDPExisting == true)
                        {
                            this.m_wizard.NextButtonStyle.Text = Resource.Button_Next;
                            this.exportSpecifyFileNextLabel.Text = Resource.ExportTargetNextLabelNext;
                        }
                        else
                        {
                            this.m_wizard.NextButtonStyle.Text = Resource.Button_Export;
                            this.exportSpecifyFileNextLabel.Text = Resource.ExportTargetNextLabelExport;
                        }
                        break;
                    default:
                        break;
                }

                // Enabling is decided again here, because the path text may not have changed and
                // so TextChanged may not have fired.
                if (this.exportSpecifyFileFilePathTextBox.Text == "")
                {
                    this.m_wizard.NextButtonStyle.Enabled = false;
                }
                else
                {
                    this.m_wizard.NextButtonStyle.Enabled = true;
                }

                // select bom is enabled
                this.selectBOMEnable();
            }
            catch (Exception exc)
            {
                // A malformed path makes FileInfo throw; the text is selected and focused so it
                // can be corrected.
                VDF.Forms.Library.ShowError(exc, (string)null);
                this.exportSpecifyFileFilePathTextBox.SelectAll();
                this.exportSpecifyFileFilePathTextBox.Focus();
            }
        } // exportSpecifyFileListBox_SelectedIndexChanged()

        /// <summary>
        /// Applies the same index-to-format and button mapping as the list handler, but leaves the
        /// path text and the label alone. ShowStep calls it, and so does Browse after a file is
        /// picked.
        /// </summary>
        private void UpdateStepView()
        {
            int i = exportSpecifyFileListBox.SelectedIndex;

            switch (i)
            {
                case 0:
                    this.m_wizard.NextButtonStyle.Text = Resource.Button_Next;
                    this.m_wizard.SetNextPage(Resource.ExportSpecifyAttributsStep);
                    if (this.exportSpecifyFileLevelRadioButton.Checked == true)
                    {
                        this.m_fileFormat = Connectivity.Explorer.Package.ImportExport.Objects.DataFileFormat.CSV_LEVEL;
                    }
                    if (this.exportSpecifyFileParentRadioButton.Checked == true)
                    {
                        this.m_fileFormat = Connectivity.Explorer.Package.ImportExport.Objects.DataFileFormat.CSV_PARENT;
                    }
                    break;
                case 1:
                    this.m_wizard.NextButtonStyle.Text = Resource.Button_Next;
                    this.m_wizard.SetNextPage(Resource.ExportSpecifyAttributsStep);
                    if (this.exportSpecifyFileLevelRadioButton.Checked == true)
                    {
                        this.m_fileFormat = Connectivity.Explorer.Package.ImportExport.Objects.DataFileFormat.TDL_LEVEL;
                    }
                    if (this.exportSpecifyFileParentRadioButton.Checked == true)
                    {
                        this.m_fileFormat = Connectivity.Explorer.Package.ImportExport.Objects.DataFileFormat.TDL_PARENT;
                    }
                    break;
                case 2:
                    this.m_fileFormat = Connectivity.Explorer.Package.ImportExport.Objects.DataFileFormat.DWF;
                    this.m_wizard.SetNextPage(Resource.ExportSpecifyAttributsStep);
                    // Without UDPs the DWF and XML export happens in ValidateStep, so Next reads
                    // Export.
                    if (m_exportDataModel.IsUDPExisting == true)
                    {
                        this.m_wizard.NextButtonStyle.Text = Resource.Button_Next;
                    }
                    else
                    {
                        this.m_wizard.NextButtonStyle.Text = Resource.Button_Export;
                    }
                    break;
                case 3:
                    this.m_fileFormat = Connectivity.Explorer.Package.ImportExport.Objects.DataFileFormat.XML;
                    this.m_wizard.SetNextPage(Resource.ExportSpecifyAttributsStep);
                    if (m_exportDataModel.IsUDPExisting == true)
                    {
                        this.m_wizard.NextButtonStyle.Text = Resource.Button_Next;
                    }
                    else
                    {
                        this.m_wizard.NextButtonStyle.Text = Resource.Button_Export;
                    }
                    break;
                default:
                    break;
            }

            if (this.exportSpecifyFileFilePathTextBox.Text == "")
            {
                this.m_wizard.NextButtonStyle.Enabled = false;
            }
            else
            {
                this.m_wizard.NextButtonStyle.Enabled = true;
            }
        }

        /// <summary>
        /// Both radio handlers fire when the choice moves, since the two buttons share a group box.
        /// m_fileFormat may still hold the other variant, but FileNameCheck settles it from these
        /// flags.
        /// </summary>
        private void exportSpecifyFileLevelRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            this.m_bNumberLevel = exportSpecifyFileLevelRadioButton.Checked;
        }

        private void exportSpecifyFileParentRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            this.m_bParentLevel = this.exportSpecifyFileParentRadioButton.Checked;
        }

        /// <summary>
        /// DoWork handler of the progress dialog. It reads the items, BOM, format and full path
        /// from the model, so FileNameCheck must have filled them first. A missing argument or
        /// reporter cancels the work, and a failure is stored in itemData for ExportDwfOrXmlToERP
        /// to report.
        /// </summary>
        private void DoExportWork(object sender, DoWorkEventArgs e)
        {
            Connectivity.Explorer.Package.ImportExport.Util.ImportExportItemsData itemData = e.Argument as Connectivity.Explorer.Package.ImportExport.Util.ImportExportItemsData;
            if (itemData == null || itemData.ProgressBarReporter == null)
            {
                e.Cancel = true;
                return;
            }

            try
            {
                ERP.DownloadPackage(m_exportDataModel.ItemsList, m_exportDataModel.BOM , m_exportDataModel.ExportFileFormat, null, m_exportDataModel.ExportFileFullName);
            }
            catch (Exception ex)
            {
                itemData.Exception = ex;
            }
        }

        /// <summary>
        /// Checks the path and works out the final format and file name, writing them into the
        /// model. Returns false, with the text box focused, on a missing name, a missing folder, a
        /// declined overwrite or any exception.
        /// </summary>
        private bool FileNameCheck()
        {
            try
            {
                string fileName = this.exportSpecifyFileFilePathTextBox.Text.Trim();
                FileInfo ExportFileInfo = new FileInfo(fileName);
                // A name such as ".csv" counts as missing, because nothing comes before the
                // extension.
                if (ExportFileInfo.Name == null || ExportFileInfo.Name.Equals(string.Empty) || ExportFileInfo.Name.StartsWith(".")) {
                    VDF.Forms.Library.ShowError(Resource.Message_Notification_FileNameMissing, Resource.Dialog_FilePath_Title);
                    this.exportSpecifyFileFilePathTextBox.SelectAll();
                    this.exportSpecifyFileFilePathTextBox.Focus();
                    return false;
                }
                // A bare name such as "bom.csv" leaves an empty folder string, which
                // Directory.Exists rejects, so a folder is required.
                string fileFolderPath = fileName.Substring(0, (fileName.Length - ExportFileInfo.Name.Length));
                string fileExtension = "";
                string filNameNoExt = ExportFileInfo.Name;
                if (ExportFileInfo.Extension != "")
                {
                    fileExtension = ExportFileInfo.Extension;
                }
                filNameNoExt = GetFileName(filNameNoExt);
                if (Directory.Exists(fileFolderPath) == false)
                {
                    VDF.Forms.Library.ShowError(Resource.Message_Notification_FilePathNOtExists, Resource.Dialog_FilePath_Title);
                    this.exportSpecifyFileFilePathTextBox.SelectAll();
                    this.exportSpecifyFileFilePathTextBox.Focus();
                    return false;
                }

				// The parent flag is tested first, and either CSV variant counts, because the
				// radio buttons can change after m_fileFormat was set.
				if (m_bParentLevel
				    && (this.m_fileFormat == Connectivity.Explorer.Package.ImportExport.Objects.DataFileFormat.CSV_LEVEL
				    || m_fileFormat == Connectivity.Explorer.Package.ImportExport.Objects.DataFileFormat.CSV_PARENT))
				{
                    this.m_exportDataModel.ExportFileFormat = Connectivity.Explorer.Package.ImportExport.Objects.DataFileFormat.CSV_PARENT;
                    // A CSV export keeps ".txt" or ".csv", whatever its case, and any other
                    // extension becomes ".csv". For example, "out.dat" is kept whole by
                    // GetFileName, ".dat" is replaced, and the result is "out.dat.csv".
                    if (String.Compare(".txt", fileExtension.ToLower(), StringComparison.Ordinal) != 0)
                    {
                        fileExtension = CheckFileExtension(fileExtension, ".csv");
                    }
                    filNameNoExt += fileExtension;

                    // DirectoryName is the absolute folder, so the stored name is a full path.
                    this.m_exportDataModel.ExportFileFullName = System.IO.Path.Combine(ExportFileInfo.DirectoryName, filNameNoExt);

                    this.m_exportDataModel.WizardSummary.BOMIndicator = Resource.BOMIndicator_Parent_Item;
				}
				else if (m_bNumberLevel
					&& (this.m_fileFormat == Connectivity.Explorer.Package.ImportExport.Objects.DataFileFormat.CSV_LEVEL
					|| m_fileFormat == Connectivity.Explorer.Package.ImportExport.Objects.DataFileFormat.CSV_PARENT))
				{
                    this.m_exportDataModel.ExportFileFormat = Connectivity.Explorer.Package.ImportExport.Objects.DataFileFormat.CSV_LEVEL;
                    if (String.Compare(".txt", fileExtension.ToLower(), StringComparison.Ordinal) != 0)
                    {
                        fileExtension = CheckFileExtension(fileExtension, ".csv");
                    }
                    filNameNoExt += fileExtension;

                    this.m_exportDataModel.ExportFileFullName = System.IO.Path.Combine(ExportFileInfo.DirectoryName, filNameNoExt);
                    this.m_exportDataModel.WizardSummary.BOMIndicator = Resource.BOMIndicator_Item_Numbers;
                } 
                else if (m_bParentLevel
					&& (this.m_fileFormat == Connectivity.Explorer.Package.ImportExport.Objects.DataFileFormat.TDL_LEVEL
					|| m_fileFormat == Connectivity.Explorer.Package.ImportExport.Objects.DataFileFormat.TDL_PARENT))
				{
                    this.m_exportDataModel.ExportFileFormat = Connectivity.Explorer.Package.ImportExport.Objects.DataFileFormat.TDL_PARENT;
                    // A TDL export always ends up with a ".txt" extension that ignores case, while
                    // an existing ".TXT" keeps its case.
                    fileExtension = CheckFileExtension(fileExtension, ".txt");
                    filNameNoExt += fileExtension;

                    this.m_exportDataModel.ExportFileFullName = System.IO.Path.Combine(ExportFileInfo.DirectoryName, filNameNoExt);
                    this.m_exportDataModel.WizardSummary.BOMIndicator = Resource.BOMIndicator_Parent_Item;
                }
                else if (m_bNumberLevel
                    && (this.m_fileFormat == Connectivity.Explorer.Package.ImportExport.Objects.DataFileFormat.TDL_LEVEL
                    || m_fileFormat == Connectivity.Explorer.Package.ImportExport.Objects.DataFileFormat.TDL_PARENT))
				{
                    this.m_exportDataModel.ExportFileFormat = Connectivity.Explorer.Package.ImportExport.Objects.DataFileFormat.TDL_LEVEL;
                    fileExtension = CheckFileExtension(fileExtension, ".txt");
                    filNameNoExt += fileExtension;

                    this.m_exportDataModel.ExportFileFullName = System.IO.Path.Combine(ExportFileInfo.DirectoryName, filNameNoExt);
                    this.m_exportDataModel.WizardSummary.BOMIndicator = Resource.BOMIndicator_Item_Numbers;
                }
                else
                {
                    // DWF and XML are taken as they are and get their own extension. Any other
                    // format leaves ExportFileFullName at its earlier value.
                    this.m_exportDataModel.ExportFileFormat = m_fileFormat;

                    if (m_fileFormat == Connectivity.Explorer.Package.ImportExport.Objects.DataFileFormat.DWF)
                    {
                        fileExtension = CheckFileExtension(fileExtension, ".dwf");
                        filNameNoExt += fileExtension;

                        this.m_exportDataModel.ExportFileFullName = System.IO.Path.Combine(ExportFileInfo.DirectoryName, filNameNoExt);
                    }
                    else if (m_fileFormat == Connectivity.Explorer.Package.ImportExport.Objects.DataFileFormat.XML)
                    {
                        fileExtension = CheckFileExtension(fileExtension, ".xml");
                        filNameNoExt += fileExtension;

                        this.m_exportDataModel.ExportFileFullName = System.IO.Path.Combine(ExportFileInfo.DirectoryName, filNameNoExt);
                    }
                }

                // Only the Yes answer continues. No or Cancel puts the normalised name into the
                // text box, so the user sees the actual file name in question.
                if (File.Exists(this.m_exportDataModel.ExportFileFullName) && m_bGiveRepMessage)
                {
                    DialogResult confirmResult = VDF.Forms.Library.ShowMessage(Resource.Message_FileExist_Notification, Resource.Dialog_OverWrites_Title, VDFF.Currency.ButtonConfiguration.YesNoCancel);
                    if (confirmResult == DialogResult.No || confirmResult == DialogResult.Cancel)
                    {
                        this.exportSpecifyFileFilePathTextBox.Text = this.m_exportDataModel.ExportFileFullName;
                        this.exportSpecifyFileFilePathTextBox.SelectAll();
                        this.exportSpecifyFileFilePathTextBox.Focus();
                        return false;
                    }
                }
            }
            catch
            {
                // Every exception in the check is reported with the invalid-character message.
                // This includes a path of only spaces, which trims to an empty string that
                // FileInfo will not accept.
                VDF.Forms.Library.ShowError(Resource.Message_FileExist_InvalidCharacter, Resource.Dialog_FilePath_Title);
                this.exportSpecifyFileFilePathTextBox.SelectAll();
                this.exportSpecifyFileFilePathTextBox.Focus();
                return false;
            }

            return true;
        }

        /// <summary>
        /// The Next button is enabled whenever the text is non-empty, spaces included;
        /// FileNameCheck rejects unusable text later.
        /// </summary>
        private void exportSpecifyFileFilePathTextBox_TextChanged(object sender, System.EventArgs e)
        {
            if (this.exportSpecifyFileFilePathTextBox.Text.Length == 0)
            {
                this.m_wizard.NextButtonStyle.Enabled = false;
            }
            else
            {
                this.m_wizard.NextButtonStyle.Enabled = true;
            }
        }

        /// <summary>
        /// Sends the wizard to the results page and runs DoExportWork inside a modal progress
        /// dialog that cannot be cancelled. On failure the user can retry, which runs ValidateStep
        /// again (its result is not used here), or accept, which sets IsExportError. The BOM
        /// indicator is then set to the null value, since DWF and XML have no BOM layout.
        /// </summary>
        private void ExportDwfOrXmlToERP()
        {
            this.m_wizard.SetNextPage(Resource.ViewResultsStep);

            Connectivity.Explorer.Package.ImportExport.Util.ImportExportItemsData exportItemData = new Connectivity.Explorer.Package.ImportExport.Util.ImportExportItemsData();
            exportItemData.Exception = null;

            string descriptionText = Resource.ProgressBarText;
            // The using block disposes of the progress dialog once ShowDialog returns, before the
            // stored exception is checked.
            using (Connectivity.Common.CommonProgressDlg ProgressBar = new Connectivity.Common.CommonProgressDlg(Resource.ProgressBarTitle, descriptionText, true))
            {
                ProgressBar.AllowCancel = false;
                exportItemData.ProgressBarReporter = ProgressBar;

                ProgressBar.DoWork += new DoWorkEventHandler(DoExportWork);
                ProgressBar.Argument = exportItemData;
                ProgressBar.ShowDialog();
            }

            if (exportItemData.Exception != null)
            {
                if (VDF.Forms.Library.ShowMessage(exportItemData.Exception.Message, null, VDFF.Currency.ButtonConfiguration.RetryCancel) == DialogResult.Retry)
                {
                    ValidateStep();
                }
                else
                    m_exportDataModel.IsExportError = true;
            }
            m_exportDataModel.WizardSummary.BOMIndicator = Resource.BOMIndicator_Null;
        }

        private void m_exportSpecifyFileFilePathTextBox_Validated(object sender, EventArgs e)
        {
            // Editing the path by hand turns the overwrite prompt back on.
            this.m_bGiveRepMessage = true;
        }


        /// <summary>
        /// Removes the last extension only when it is .txt, .csv, .xml or .dwf, in any case. For
        /// example, "Bom.XML" gives "Bom", "bom.v2" stays "bom.v2", and "bom" with no dot stays
        /// "bom".
        /// </summary>
        private string GetFileName(string fileName)
        {
            List<String> extensions = new List<string>(new string[] { ".txt", ".csv", ".xml", ".dwf" });

            string theExtension = "";

            if (fileName.LastIndexOf(".") != -1)
            {
                theExtension = fileName.Substring(fileName.LastIndexOf("."));
            }

            if (!extensions.Contains(theExtension.ToLower()))
            {
                return fileName;
            }

            return fileName.Substring(0, fileName.LastIndexOf("."));
        }

        /// <summary>
        /// A case-insensitive match keeps the user's spelling, so ".CSV" against ".csv" returns
        /// ".CSV". Any other extension, empty included, returns the specified one.
        /// </summary>
        private string CheckFileExtension(string fileExtension, string specifiedFileExtension)
        {
            if (String.Compare(fileExtension, specifiedFileExtension, true) == 0)
            {
                return fileExtension;
            }
            return specifiedFileExtension;
        }
    }
}
