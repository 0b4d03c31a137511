/*
 * Implements a wizard page where the user picks an import file type (one of four list entries), a
 * BOM layout for the first two types, and a file path, and stores those choices in the wizard's
 * ImportItemsWizard model. On Load the model's saved format and file name are copied into the
 * controls, and ShowStep prepares the wizard buttons. From then on, the list, radio and text
 * handlers rewrite DataFileFormat, swap the path's extension, and keep Next enabled only while
 * ValidateFile finds an existing file. Pressing Next runs ValidateStep, which reads the file,
 * picks the following page and fills the summary. The handlers share m_importDataModel,
 * m_saveSelectIndexChange and m_justCreatedPage.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Connections;
using Connectivity.Explorer.Framework;
using Connectivity.Common;
using Connectivity.Explorer.Package.ImportExport;
using Connectivity.Explorer.Package.ImportExport.Objects;
using Connectivity.Explorer.Package.ImportExport.Util;
using Connectivity.Services.Item;
using Connectivity.Explorer.Package.ImportExport.Forms;

namespace Connectivity.Explorer.Package.ImportExport.Forms
{
    public class ImportSpecifyFileStep : System.Windows.Forms.UserControl, Connectivity.Explorer.Framework.WizardDialog.IPage
    {
        private System.Windows.Forms.Label m_importSpecifyFileSeleFileLabel;
        private System.Windows.Forms.Label m_importSpecifyFileTilteLabel;
        private System.Windows.Forms.Label m_importSpecifyFileTypeLabel;
        private System.Windows.Forms.Label m_importSpecifyFileNextLabel;
        private System.Windows.Forms.Label m_importSpecifyFileDesLabel;
        private System.Windows.Forms.Button m_importSpecifyFileBrowseButton;
        private System.Windows.Forms.ListBox m_importSpecifyFileListBox;
        private System.Windows.Forms.TextBox m_importSpecifyFilePathTextBox;
        private System.Windows.Forms.GroupBox m_importSpecifyFileBOMGroupBox;
        private System.Windows.Forms.RadioButton m_importSpecifyFileLevelRadioButton;
        private System.Windows.Forms.RadioButton m_importSpecifyFileParentRadioButton;
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Set only by the wizard constructor; every handler reads the wizard's button styles and
        /// SetNextPage through it.
        /// </summary>
        private WizardDialog m_wizard = null;
        /// <summary>
        /// Shared model this page writes the format, file name and summary into; re-read from
        /// m_wizard.DataModel on Load.
        /// </summary>
        private ImportItemsWizard m_importDataModel = null;


        /// <summary>
        /// Chains to the parameterless constructor first, so controls and event hookups exist
        /// before the wizard and model are stored.
        /// </summary>
        public ImportSpecifyFileStep(WizardDialog wizard)
            : this()
        {
            m_wizard = wizard;
            m_importDataModel = m_wizard.DataModel as ImportItemsWizard;
        }

        /// <summary>
        /// List index last handled by the SelectedIndexChanged handler, starting at -1 so the first
        /// real selection is always processed; a repeat event for the same index is skipped.
        /// </summary>
        private int m_saveSelectIndexChange = -1;
        /// <summary>
        /// Stays true until Next or Back is pressed; while true the Layout handler does nothing and
        /// Load/ShowStep alone set up the buttons.
        /// </summary>
        private bool m_justCreatedPage = true;
        public ImportSpecifyFileStep()
        {
            // 该调用是 Windows.Forms 设计器所必需的。
            this.InitializeComponent();

            // The title label is made bold from the system icon title font; if that font is null,
            // the label keeps its resource font.
            Font titlefont = Connectivity.Common.SystemFonts.IconTitleFont;
            if (titlefont != null)
            {
                this.m_importSpecifyFileTilteLabel.Font = FontUtils.CreateDerivativeFont(titlefont,
                    titlefont.Style | System.Drawing.FontStyle.Bold);
            }
            this.Load += new EventHandler(this.ImportSpecifyFileStep_Load);
            this.Layout += new LayoutEventHandler(this.ImportSpecifyFileStep_Layout);
        }

        /// <summary>
        /// Runs on every layout pass once the user has left the page by Next or Back, restoring
        /// Back and Next for a revisited page and re-evaluating whether Next may be enabled.
        /// </summary>
        private void ImportSpecifyFileStep_Layout(object sender, LayoutEventArgs e)
        {
            if (!m_justCreatedPage)
            {
                m_wizard.BackButtonStyle.Visible = true;
                m_wizard.BackButtonStyle.Enabled = true;
                m_wizard.NextButtonStyle.Text = Resource.Button_Next;
                this.UpdateStepView();
            }
        }
        /// <summary>
        /// Gives up quietly if the wizard's model is not an ImportItemsWizard, leaving the page
        /// with its resource defaults.
        /// </summary>
        private void ImportSpecifyFileStep_Load(object sender, EventArgs e)
        {
            m_importDataModel = m_wizard.DataModel as ImportItemsWizard;
            if (m_importDataModel == null)
            {
                return;
            }
            // The radio buttons are set before the list index because assigning SelectedIndex
            // fires the list handler, which derives DataFileFormat from the level radio; setting
            // them afterwards would overwrite a saved parent format with the level one.
            if (m_importDataModel.DataFileFormat == DataFileFormat.TDL_PARENT)
            {
                m_importSpecifyFileLevelRadioButton.Checked = false;
            }
            else if (m_importDataModel.DataFileFormat == DataFileFormat.CSV_PARENT)
            {
                m_importSpecifyFileLevelRadioButton.Checked = false;
            }
            else
            {
                m_importSpecifyFileLevelRadioButton.Checked = true;
            }
            // Maps the saved format to a list row: both CSV formats to 0, both TDL formats to 1,
            // DWF to 2 and XML to 3.
            switch (m_importDataModel.DataFileFormat)
            {
                case DataFileFormat.CSV_LEVEL:
                case DataFileFormat.CSV_PARENT:
                    {
                        m_importSpecifyFileListBox.SelectedIndex = 0;
                        break;
                    }
                case DataFileFormat.TDL_LEVEL:
                case DataFileFormat.TDL_PARENT:
                    {
                        m_importSpecifyFileListBox.SelectedIndex = 1;
                        break;
                    }
                case DataFileFormat.DWF:
                    {
                        m_importSpecifyFileListBox.SelectedIndex = 2;
                        break;
                    }
                case DataFileFormat.XML:
                    {
                        m_importSpecifyFileListBox.SelectedIndex = 3;
                        break;
                    }
                // An unmapped format leaves the selection unchanged; UpdateUI later falls back to
                // row 0 if nothing is selected.
                default:
                    break;
            }
            // Unchecking the level radio above does not check its sibling, so the parent radio is
            // set explicitly to keep exactly one of them checked.
            m_importSpecifyFileParentRadioButton.Checked = !m_importSpecifyFileLevelRadioButton.Checked;
            if (!string.IsNullOrEmpty(m_importDataModel.FileName))
            {
                m_importSpecifyFilePathTextBox.Text = m_importDataModel.FileName;
            }
            // Runs after the path is restored so UpdateStepView can enable Next when the saved
            // file still exists.
            this.ShowStep();
        }

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is released here; the child controls are disposed
            // through base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportSpecifyFileStep));
            this.m_importSpecifyFileTypeLabel = new System.Windows.Forms.Label();
            this.m_importSpecifyFileListBox = new System.Windows.Forms.ListBox();
            this.m_importSpecifyFileBOMGroupBox = new System.Windows.Forms.GroupBox();
            this.m_importSpecifyFileLevelRadioButton = new System.Windows.Forms.RadioButton();
            this.m_importSpecifyFileParentRadioButton = new System.Windows.Forms.RadioButton();
            this.m_importSpecifyFileBrowseButton = new System.Windows.Forms.Button();
            this.m_importSpecifyFilePathTextBox = new System.Windows.Forms.TextBox();
            this.m_importSpecifyFileNextLabel = new System.Windows.Forms.Label();
            this.m_importSpecifyFileSeleFileLabel = new System.Windows.Forms.Label();
            this.m_importSpecifyFileTilteLabel = new System.Windows.Forms.Label();
            this.m_importSpecifyFileDesLabel = new System.Windows.Forms.Label();
            this.m_importSpecifyFileBOMGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_importSpecifyFileTypeLabel
            // 
            resources.ApplyResources(this.m_importSpecifyFileTypeLabel, "m_importSpecifyFileTypeLabel");
            this.m_importSpecifyFileTypeLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_importSpecifyFileTypeLabel.Name = "m_importSpecifyFileTypeLabel";
            // 
            // m_importSpecifyFileListBox
            // 
            resources.ApplyResources(this.m_importSpecifyFileListBox, "m_importSpecifyFileListBox");
            this.m_importSpecifyFileListBox.Items.AddRange(new object[] {
            resources.GetString("m_importSpecifyFileListBox.Items"),
            resources.GetString("m_importSpecifyFileListBox.Items1"),
            resources.GetString("m_importSpecifyFileListBox.Items2"),
            resources.GetString("m_importSpecifyFileListBox.Items3")});
            this.m_importSpecifyFileListBox.Name = "m_importSpecifyFileListBox";
            this.m_importSpecifyFileListBox.SelectedIndexChanged += new System.EventHandler(this.m_importSpecifyFileListBox_SelectedIndexChanged);
            // 
            // m_importSpecifyFileBOMGroupBox
            // 
            resources.ApplyResources(this.m_importSpecifyFileBOMGroupBox, "m_importSpecifyFileBOMGroupBox");
            this.m_importSpecifyFileBOMGroupBox.Controls.Add(this.m_importSpecifyFileLevelRadioButton);
            this.m_importSpecifyFileBOMGroupBox.Controls.Add(this.m_importSpecifyFileParentRadioButton);
            this.m_importSpecifyFileBOMGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_importSpecifyFileBOMGroupBox.Name = "m_importSpecifyFileBOMGroupBox";
            this.m_importSpecifyFileBOMGroupBox.TabStop = false;
            // 
            // m_importSpecifyFileLevelRadioButton
            // 
            resources.ApplyResources(this.m_importSpecifyFileLevelRadioButton, "m_importSpecifyFileLevelRadioButton");
            this.m_importSpecifyFileLevelRadioButton.Checked = true;
            this.m_importSpecifyFileLevelRadioButton.Name = "m_importSpecifyFileLevelRadioButton";
            this.m_importSpecifyFileLevelRadioButton.TabStop = true;
            this.m_importSpecifyFileLevelRadioButton.CheckedChanged += new System.EventHandler(this.m_importSpecifyFileLevelRadioButton_CheckedChanged);
            // 
            // m_importSpecifyFileParentRadioButton
            // 
            resources.ApplyResources(this.m_importSpecifyFileParentRadioButton, "m_importSpecifyFileParentRadioButton");
            this.m_importSpecifyFileParentRadioButton.Name = "m_importSpecifyFileParentRadioButton";
            this.m_importSpecifyFileParentRadioButton.CheckedChanged += new System.EventHandler(this.m_importSpecifyFileParentRadioButton_CheckedChanged);
            // 
            // m_importSpecifyFileBrowseButton
            // 
            resources.ApplyResources(this.m_importSpecifyFileBrowseButton, "m_importSpecifyFileBrowseButton");
            this.m_importSpecifyFileBrowseButton.Name = "m_importSpecifyFileBrowseButton";
            this.m_importSpecifyFileBrowseButton.Click += new System.EventHandler(this.m_importSpecifyFileBrowseButton_Click);
            // 
            // m_importSpecifyFilePathTextBox
            // 
            resources.ApplyResources(this.m_importSpecifyFilePathTextBox, "m_importSpecifyFilePathTextBox");
            this.m_importSpecifyFilePathTextBox.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.m_importSpecifyFilePathTextBox.Name = "m_importSpecifyFilePathTextBox";
            this.m_importSpecifyFilePathTextBox.TextChanged += new System.EventHandler(this.m_importSpecifyFilePathTextBox_TextChanged);
            // 
            // m_importSpecifyFileNextLabel
            // 
            resources.ApplyResources(this.m_importSpecifyFileNextLabel, "m_importSpecifyFileNextLabel");
            this.m_importSpecifyFileNextLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_importSpecifyFileNextLabel.Name = "m_importSpecifyFileNextLabel";
            // 
            // m_importSpecifyFileSeleFileLabel
            // 
            resources.ApplyResources(this.m_importSpecifyFileSeleFileLabel, "m_importSpecifyFileSeleFileLabel");
            this.m_importSpecifyFileSeleFileLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_importSpecifyFileSeleFileLabel.Name = "m_importSpecifyFileSeleFileLabel";
            // 
            // m_importSpecifyFileTilteLabel
            // 
            resources.ApplyResources(this.m_importSpecifyFileTilteLabel, "m_importSpecifyFileTilteLabel");
            this.m_importSpecifyFileTilteLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_importSpecifyFileTilteLabel.Name = "m_importSpecifyFileTilteLabel";
            // 
            // m_importSpecifyFileDesLabel
            // 
            resources.ApplyResources(this.m_importSpecifyFileDesLabel, "m_importSpecifyFileDesLabel");
            this.m_importSpecifyFileDesLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_importSpecifyFileDesLabel.Name = "m_importSpecifyFileDesLabel";
            // 
            // ImportSpecifyFileStep
            // 
            this.Controls.Add(this.m_importSpecifyFileDesLabel);
            this.Controls.Add(this.m_importSpecifyFileTilteLabel);
            this.Controls.Add(this.m_importSpecifyFileBOMGroupBox);
            this.Controls.Add(this.m_importSpecifyFileListBox);
            this.Controls.Add(this.m_importSpecifyFileTypeLabel);
            this.Controls.Add(this.m_importSpecifyFileBrowseButton);
            this.Controls.Add(this.m_importSpecifyFilePathTextBox);
            this.Controls.Add(this.m_importSpecifyFileSeleFileLabel);
            this.Controls.Add(this.m_importSpecifyFileNextLabel);
            this.MinimumSize = new System.Drawing.Size(360, 420);
            this.Name = "ImportSpecifyFileStep";
            resources.ApplyResources(this, "$this");
            this.m_importSpecifyFileBOMGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Prepares the page in order: UpdateUI first disables Next, then UpdateStepView re-enables
        /// it if the path is valid. Any exception, including one from ProcessTempItems, is shown to
        /// the user rather than thrown out of Load.
        /// </summary>
        private void ShowStep()
        {
          
            try
            {
                UpdateUI();
                UpdateStepView();
                // Runs on every Load, after the controls reflect the model.
                m_importDataModel.ProcessTempItems();
                RefreshIndicator();
            }
            catch (Exception e)
            {
                Autodesk.DataManagement.Client.Framework.Forms.Library.ShowError(e, null);
            }
        }

        /// <summary>
        /// Browse needs a selected file type because it picks its dialog filter from the list
        /// index; Next needs a non-empty path that ValidateFile accepts.
        /// </summary>
        private void UpdateStepView()
        {
            if (m_importSpecifyFileListBox.SelectedItem == null)
            {
                m_importSpecifyFileBrowseButton.Enabled = false;
            }
            else
            {
                m_importSpecifyFileBrowseButton.Enabled = true;
            }
            if (m_importSpecifyFilePathTextBox.Text.Length > 0 && ValidateFile(m_importSpecifyFilePathTextBox.Text))
            {
                m_wizard.NextButtonStyle.Enabled = true;
            }
            else
            {
                m_wizard.NextButtonStyle.Enabled = false;
            }
        }

        /// <summary>
        /// Returns false, after showing the error, when reading the file or choosing the next page
        /// throws, so the Next press reports failure.
        /// </summary>
        private bool ValidateStep()
        {
            bool success = true;
            try
            {
                // The text box value is stored as typed, without the extension ValidateFile may
                // have appended when it checked for existence.
                m_importDataModel.FileName = m_importSpecifyFilePathTextBox.Text;
                m_importDataModel.CheckFileAndRead();
                SetPreviousNextSteps();
                InitSummary();
            }
            catch (Exception e)
            {
                // Reset so a failed attempt does not keep the true value SetPreviousNextSteps may
                // have set before the exception.
                m_importDataModel.m_removeTempItems = false;
                success = false;
                Autodesk.DataManagement.Client.Framework.Forms.Library.ShowError(e, null);
            }
            return success;

        }

        /// <summary>
        /// CSV and TDL formats always go to the mapping step. DWF and XML go to mapping only when
        /// the preview reports UDPs for the file and IsUDPExisting is also true; otherwise they go
        /// straight to preview results, and in every DWF or XML case m_removeTempItems is set true.
        /// </summary>
        private void SetPreviousNextSteps()
        {
            if (m_importDataModel.DataFileFormat == Objects.DataFileFormat.CSV_LEVEL
            || m_importDataModel.DataFileFormat == Objects.DataFileFormat.CSV_PARENT
            || m_importDataModel.DataFileFormat == Objects.DataFileFormat.TDL_LEVEL
            || m_importDataModel.DataFileFormat == Objects.DataFileFormat.TDL_PARENT)
            {
                m_wizard.SetNextPage(Resource.ImportSpecifyMappingStep);
            }
            else if (m_importDataModel.DataFileFormat == Objects.DataFileFormat.DWF
                  || m_importDataModel.DataFileFormat == Objects.DataFileFormat.XML)
            {
                if (m_importDataModel.PreviewInfo.IsUDPsExistingForDWFAndXMLFile)
                {
                    if (m_importDataModel.IsUDPExisting)
                    {
                        m_wizard.SetNextPage(Resource.ImportSpecifyMappingStep);
                        m_importDataModel.m_removeTempItems = true;
                    }
                    else
                    {
                        m_wizard.SetNextPage(Resource.ImportPreviewResultsStep);
                        m_importDataModel.m_removeTempItems = true;
                    }
                }
                else
                {
                    m_wizard.SetNextPage(Resource.ImportPreviewResultsStep);
                    m_importDataModel.m_removeTempItems = true;
                }
            }
            else
            {
                // Any other format aborts Next; ValidateStep catches this and shows the error.
                throw new GenericERPException(GenericERPExceptionCode.File_Format_Error);
            }
        }

        /// <summary>
        /// Records the path and a BOM indicator text: the item-number text for both LEVEL formats,
        /// the parent-item text for both PARENT formats, and the null text for DWF, XML or anything
        /// else.
        /// </summary>
        private void InitSummary()
        {
            m_importDataModel.WizardSummary.FilePath = m_importSpecifyFilePathTextBox.Text;
            if (m_importDataModel.DataFileFormat == DataFileFormat.CSV_LEVEL || m_importDataModel.DataFileFormat == DataFileFormat.TDL_LEVEL)
            {
                m_importDataModel.WizardSummary.BOMIndicator = Resource.BOMIndicator_Item_Numbers;
            }
            else if (m_importDataModel.DataFileFormat == DataFileFormat.CSV_PARENT || m_importDataModel.DataFileFormat == DataFileFormat.TDL_PARENT)
            {
                m_importDataModel.WizardSummary.BOMIndicator = Resource.BOMIndicator_Parent_Item;
            }
            else
            {
                m_importDataModel.WizardSummary.BOMIndicator = Resource.BOMIndicator_Null;
            }
        }

        /// <summary>
        /// The dialog filter follows the list index; with no selection (-1) no case matches and the
        /// dialog keeps its default filter, though UpdateStepView keeps Browse disabled then.
        /// </summary>
        private void m_importSpecifyFileBrowseButton_Click(object sender, EventArgs e)
        {
            int fileTypeIndex = m_importSpecifyFileListBox.SelectedIndex;

            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Title = Resource.ImportSpecifyFile_OPENDIALOG_TITLE;
            switch (fileTypeIndex)
            {
                case 0:
                    {
                        openFileDialog.Filter = Resource.ImportExportFile_Filter_CSV;
                        break;
                    }
                case 1:
                    {
                        openFileDialog.Filter = Resource.ImportExportFile_Filter_TXT;
                        break;
                    }
                case 2:
                    {
                        openFileDialog.Filter = Resource.ImportExportFile_Filter_DWF;
                        break;
                    }
                case 3:
                    {
                        openFileDialog.Filter = Resource.ImportExportFile_Filter_Xml;
                        break;
                    }
            }

            // Setting the text fires the TextChanged handler, which already updates Next;
            // UpdateStepView also refreshes Browse.
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                m_importSpecifyFilePathTextBox.Text = openFileDialog.FileName;
                this.UpdateStepView();
            }
        }

        /// <summary>
        /// The level/parent choice only matters for CSV and TDL, so the group and both radios are
        /// disabled for DWF and XML.
        /// </summary>
        private void SelectBOMEnable()
        {
            if (m_importDataModel.DataFileFormat == DataFileFormat.CSV_LEVEL
                || m_importDataModel.DataFileFormat == DataFileFormat.CSV_PARENT
                || m_importDataModel.DataFileFormat == DataFileFormat.TDL_LEVEL
                || m_importDataModel.DataFileFormat == DataFileFormat.TDL_PARENT)
            {
                m_importSpecifyFileBOMGroupBox.Enabled = true;
                m_importSpecifyFileLevelRadioButton.Enabled = true;
                m_importSpecifyFileParentRadioButton.Enabled = true;
            }
            else
            {
                m_importSpecifyFileBOMGroupBox.Enabled = false;
                m_importSpecifyFileLevelRadioButton.Enabled = false;
                m_importSpecifyFileParentRadioButton.Enabled = false;
            }
        }

        /// <summary>
        /// Next is disabled here on purpose; the caller's next step, UpdateStepView, turns it back
        /// on only for a valid file.
        /// </summary>
        private void UpdateUI()
        {
            m_wizard.BackButtonStyle.Visible = true;
            m_wizard.BackButtonStyle.Enabled = true;
            m_wizard.NextButtonStyle.Visible = true;
            m_wizard.NextButtonStyle.Enabled = false;
            m_wizard.NextButtonStyle.Text = Resource.Button_Next;
            m_wizard.CancelButtonStyle.Visible = true;
            // Ensures a file type is always selected; assigning the index fires the list handler,
            // which sets DataFileFormat.
            if(m_importSpecifyFileListBox.SelectedIndex==-1)
            {
                m_importSpecifyFileListBox.SelectedIndex = 0;
            }
     
        }

        /// <summary>
        /// When the file type changes, sets DataFileFormat (level or parent for rows 0 and 1) and
        /// swaps a known extension on the current path for the new type's extension.
        /// </summary>
        private void m_importSpecifyFileListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            FileInfo f = null;
            string fileBasicName = null;
            string file = m_importSpecifyFilePathTextBox.Text.Trim();
            string fileDirectory = null;

            if (file != "")
            {
                f = new FileInfo(file);
                // Directory is everything before the file name, keeping its trailing separator.
                // Example: "C:\in\parts.csv" gives directory "C:\in\" and base name "parts", so
                // choosing row 1 rewrites the path to "C:\in\parts.txt".
                fileDirectory = file.Substring(0, file.Length - f.Name.Length);
                fileBasicName = f.Name;
                fileBasicName = GetFileName(fileBasicName);
            }

            int fileTypeIndex = m_importSpecifyFileListBox.SelectedIndex;
            // Skips the work when the index equals the last one handled, so a repeated event for
            // the same row does not rewrite the path again.
            if (m_saveSelectIndexChange != m_importSpecifyFileListBox.SelectedIndex)
            {
                switch (fileTypeIndex)
                {
                    case 0:
                        {
                            // Every row sets the mapping step as next page here; the final choice
                            // is only made in SetPreviousNextSteps when Next is pressed.
                            m_importDataModel.DataFileFormat = m_importSpecifyFileLevelRadioButton.Checked ? DataFileFormat.CSV_LEVEL : DataFileFormat.CSV_PARENT;
                            m_wizard.SetNextPage(Resource.ImportSpecifyMappingStep);
                            if (f != null)
                            {
                                fileBasicName += ".csv";
                                m_importSpecifyFilePathTextBox.Text = Path.Combine(fileDirectory, fileBasicName);
                            }
                            break;
                        }
                    case 1:
                        {
                            m_importDataModel.DataFileFormat = m_importSpecifyFileLevelRadioButton.Checked ? DataFileFormat.TDL_LEVEL : DataFileFormat.TDL_PARENT;
                            m_wizard.SetNextPage(Resource.ImportSpecifyMappingStep);
                            if (f != null)
                            {
                                fileBasicName += ".txt";
                                m_importSpecifyFilePathTextBox.Text = Path.Combine(fileDirectory, fileBasicName);
                            }
                            break;
                        }
                    case 2:
                        {
                            m_importDataModel.DataFileFormat = DataFileFormat.DWF;
                            m_wizard.SetNextPage(Resource.ImportSpecifyMappingStep);
                            if (f != null)
                            {
                                fileBasicName += ".dwf";
                                m_importSpecifyFilePathTextBox.Text = Path.Combine(fileDirectory, fileBasicName);
                            }
                            break;
                        }
                    case 3:
                        {
                            m_importDataModel.DataFileFormat = DataFileFormat.XML;
                            m_wizard.SetNextPage(Resource.ImportSpecifyMappingStep);
                            if (f != null)
                            {
                                fileBasicName += ".xml";
                                m_importSpecifyFilePathTextBox.Text = Path.Combine(fileDirectory, fileBasicName);
                            }
                            break;
                        }
                }
                // Writing the path above already fired TextChanged; this repeats the Next check
                // for the new extension and moves focus to Browse.
                if (m_importSpecifyFilePathTextBox.Text != string.Empty)
                {
                    if (ValidateFile(m_importSpecifyFilePathTextBox.Text))
                        m_wizard.NextButtonStyle.Enabled = true;
                    else
                        m_wizard.NextButtonStyle.Enabled = false;
                    m_importSpecifyFileBrowseButton.Focus();
                }
                SelectBOMEnable();
                UpdateStepView();
            }
            // Recorded even when the handler skipped its work, so the next event compares against
            // the current row.
            this.m_saveSelectIndexChange = m_importSpecifyFileListBox.SelectedIndex;
        }

        /// <summary>
        /// Checking one radio unchecks the other, so both handlers fire on a switch; only the newly
        /// checked one acts. Rows 2 and 3 leave DWF or XML untouched.
        /// </summary>
        private void m_importSpecifyFileLevelRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (m_importSpecifyFileLevelRadioButton.Checked)
            {
                if (m_importSpecifyFileListBox.SelectedIndex == 0)
                {
                    m_importDataModel.DataFileFormat = DataFileFormat.CSV_LEVEL;
                }
                else if (m_importSpecifyFileListBox.SelectedIndex == 1)
                {
                    m_importDataModel.DataFileFormat = DataFileFormat.TDL_LEVEL;
                }
                UpdateStepView();
            }
        }

        private void m_importSpecifyFileParentRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (m_importSpecifyFileParentRadioButton.Checked)
            {
                if (m_importSpecifyFileListBox.SelectedIndex == 0)
                {
                    m_importDataModel.DataFileFormat = DataFileFormat.CSV_PARENT;
                }
                else if (m_importSpecifyFileListBox.SelectedIndex == 1)
                {
                    m_importDataModel.DataFileFormat = DataFileFormat.TDL_PARENT;
                }
                UpdateStepView();
            }
        }

        /// <summary>
        /// Same Next rule as UpdateStepView, run on every keystroke and on each programmatic path
        /// change.
        /// </summary>
        private void m_importSpecifyFilePathTextBox_TextChanged(object sender, EventArgs e)
        {
            if (m_importSpecifyFilePathTextBox.Text.Length > 0 && ValidateFile(m_importSpecifyFilePathTextBox.Text))
            {
                m_wizard.NextButtonStyle.Enabled = true;
            }
            else
            {
                m_wizard.NextButtonStyle.Enabled = false;
            }
        }

        /// <summary>
        /// Strips only a known extension, case-insensitively: "parts.CSV" gives "parts", while
        /// "parts.dat" and "README" (no dot, so lastName stays "") come back unchanged.
        /// </summary>
        private string GetFileName(string fileName)
        {
            List<string> suffixNames = new List<string>(new string[] { ".txt", ".csv", ".xml", ".dwf" });
            string lastName = "";
            if (fileName.LastIndexOf(".") != -1)
            {
                lastName = fileName.Substring(fileName.LastIndexOf("."));
            }
            if (!suffixNames.Contains(lastName.ToLower()))
                return fileName;
            return fileName.Substring(0, fileName.LastIndexOf("."));
        }

        /// <summary>
        /// Checks existence of the path as it would be imported: the text after the last dot is
        /// compared with the selected type, and if it differs that extension is appended first.
        /// Example with row 0: "C:\in\bom" has no dot, so the whole lowercased path is compared,
        /// differs from "csv", and "C:\in\bom.csv" is tested.
        /// </summary>
        private bool ValidateFile(string fileName)
        {
            if (fileName.Length == 0)
                return false;

            string lastSaveName = fileName.Substring(fileName.LastIndexOf(".") + 1).ToLower();
            switch (m_importSpecifyFileListBox.SelectedIndex)
            {
                case 0:
                    {
                        if (lastSaveName != "csv")
                            fileName = fileName + ".csv";
                        break;
                    }
                case 1:
                    {
                        if (lastSaveName != "txt")
                            fileName = fileName + ".txt";
                        break;
                    }
                case 2:
                    {
                        if (lastSaveName != "dwf")
                            fileName = fileName + ".dwf";
                        break;
                    }
                case 3:
                    {
                        if (lastSaveName != "xml")
                            fileName = fileName + ".xml";
                        break;
                    }
            }
            // A malformed path makes the FileInfo constructor throw; that is treated as an invalid
            // file.
            try
            {
                FileInfo f = new FileInfo(fileName);
                return f.Exists;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Always points the wizard at the mapping step, whatever the current format.
        /// </summary>
        private void RefreshIndicator()
        {
            m_wizard.SetNextPage(Resource.ImportSpecifyMappingStep);
        }

        #region Implementation of IStep

        /// <summary>
        /// Clearing the flag lets the Layout handler refresh the buttons when the page is shown
        /// again.
        /// </summary>
        public bool OnNextButtonPressed(WizardDialog workFlow)
        {
            m_justCreatedPage = false;
            return ValidateStep();
        }

        public bool OnBackButtonPressed(WizardDialog workFlow)
        {
            // The path is saved without validation so it is restored when the user returns to this
            // page.
            this.m_importDataModel.FileName = this.m_importSpecifyFilePathTextBox.Text;

            m_justCreatedPage = false;
            return true;
        }

        #endregion

    }
}
