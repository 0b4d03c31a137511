/*
 * Pack-and-go settings dialog that maps its radio buttons and check box to file, visualization and
 * related-file options through read-write properties. The visualization group is enabled only
 * while all files are selected and the dialog was not built for a visualization package. That
 * state is recomputed on Load and whenever the linked-files radio button changes.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using Connectivity.Explorer.Framework;

namespace Connectivity.Explorer.Item
{
    public class PackAndGoItemSettingsDialog : ExplorerDialog
    {
        private System.ComponentModel.Container components;
        private GroupBox m_visualizationFilterOptions;
        private RadioButton m_onlyVisualizationFiles;
        private RadioButton m_excludeVisualizationFiles;
        private RadioButton m_includeVisualizationFiles;
        private GroupBox m_relationsGroup;
        private Button m_helpButton;
        private Button m_cancelButton;
        private RadioButton m_allFilesRadio;
        private RadioButton m_linkedFilesOnlyRadio;
        private CheckBox m_includeFileRelations;
        private Button m_okButton;

        /// <summary>
        /// Set by the one-argument constructor after InitializeComponent, and read only when the
        /// enable state is recomputed, which happens at Load or later.
        /// </summary>
        private bool m_isVisualizationPackage;

        public PackAndGoItemSettingsDialog(bool isVisualizationPackage)
            : this()
        {
            m_isVisualizationPackage = isVisualizationPackage;
        }

        public PackAndGoItemSettingsDialog() : base()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        public PackAndGoFileOptions FileOption
        {
            get
            {                
                // Any state other than all-files checked, including neither button checked, reads
                // as LinkedFiles.
                return m_allFilesRadio.Checked ? PackAndGoFileOptions.AllFiles : PackAndGoFileOptions.LinkedFiles;
            }
            set
            {
                // Every value other than AllFiles checks the linked-files button.
                if (PackAndGoFileOptions.AllFiles == value)
                {
                    m_allFilesRadio.Checked = true;
                }
                else
                {
                    m_linkedFilesOnlyRadio.Checked = true;
                }
            }
        }

        public PackAndGoVisualizationOptions VisualizationOption
        {
            get
            {
                // Falls through to Only when neither Include nor Exclude is checked, even if no
                // button in the group is checked.
                if (m_includeVisualizationFiles.Checked)
                {
                    return PackAndGoVisualizationOptions.Include;
                }
                else if (m_excludeVisualizationFiles.Checked)
                {
                    return PackAndGoVisualizationOptions.Exclude;
                }
                else
                {
                    return PackAndGoVisualizationOptions.Only;
                }
            }
            set
            {
                if (PackAndGoVisualizationOptions.Include == value)
                {
                    m_includeVisualizationFiles.Checked = true;
                }
                else if (PackAndGoVisualizationOptions.Exclude == value)
                {
                    m_excludeVisualizationFiles.Checked = true;
                }
                else
                {
                    m_onlyVisualizationFiles.Checked = true;
                }
            }
        }

        public bool IncludeRelatedFiles
        {
            get
            {
                return m_includeFileRelations.Checked;
            }
            set
            {
                m_includeFileRelations.Checked = value;
            }
        }

        /// <summary>
        /// Layout and text come from resources. OK and Cancel carry DialogResult values and serve
        /// as the Accept and Cancel buttons, so Enter and Escape close the dialog with that result
        /// without click handlers.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Connectivity.Explorer.Item.PackAndGoItemSettingsDialog));
            this.m_visualizationFilterOptions = new System.Windows.Forms.GroupBox();
            this.m_onlyVisualizationFiles = new System.Windows.Forms.RadioButton();
            this.m_excludeVisualizationFiles = new System.Windows.Forms.RadioButton();
            this.m_includeVisualizationFiles = new System.Windows.Forms.RadioButton();
            this.m_relationsGroup = new System.Windows.Forms.GroupBox();
            this.m_allFilesRadio = new System.Windows.Forms.RadioButton();
            this.m_linkedFilesOnlyRadio = new System.Windows.Forms.RadioButton();
            this.m_helpButton = new System.Windows.Forms.Button();
            this.m_cancelButton = new System.Windows.Forms.Button();
            this.m_okButton = new System.Windows.Forms.Button();
            this.m_includeFileRelations = new System.Windows.Forms.CheckBox();
            this.m_visualizationFilterOptions.SuspendLayout();
            this.m_relationsGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_visualizationFilterOptions
            // 
            this.m_visualizationFilterOptions.Controls.Add(this.m_onlyVisualizationFiles);
            this.m_visualizationFilterOptions.Controls.Add(this.m_excludeVisualizationFiles);
            this.m_visualizationFilterOptions.Controls.Add(this.m_includeVisualizationFiles);
            resources.ApplyResources(this.m_visualizationFilterOptions, "m_visualizationFilterOptions");
            this.m_visualizationFilterOptions.Name = "m_visualizationFilterOptions";
            this.m_helpProviderDialog.SetShowHelp(this.m_visualizationFilterOptions, ((bool)(resources.GetObject("m_visualizationFilterOptions.ShowHelp"))));
            this.m_visualizationFilterOptions.TabStop = false;
            // 
            // m_onlyVisualizationFiles
            // 
            resources.ApplyResources(this.m_onlyVisualizationFiles, "m_onlyVisualizationFiles");
            this.m_onlyVisualizationFiles.Name = "m_onlyVisualizationFiles";
            this.m_helpProviderDialog.SetShowHelp(this.m_onlyVisualizationFiles, ((bool)(resources.GetObject("m_onlyVisualizationFiles.ShowHelp"))));
            // 
            // m_excludeVisualizationFiles
            // 
            resources.ApplyResources(this.m_excludeVisualizationFiles, "m_excludeVisualizationFiles");
            this.m_excludeVisualizationFiles.Name = "m_excludeVisualizationFiles";
            this.m_helpProviderDialog.SetShowHelp(this.m_excludeVisualizationFiles, ((bool)(resources.GetObject("m_excludeVisualizationFiles.ShowHelp"))));
            // 
            // m_includeVisualizationFiles
            // 
            resources.ApplyResources(this.m_includeVisualizationFiles, "m_includeVisualizationFiles");
            this.m_includeVisualizationFiles.Name = "m_includeVisualizationFiles";
            this.m_helpProviderDialog.SetShowHelp(this.m_includeVisualizationFiles, ((bool)(resources.GetObject("m_includeVisualizationFiles.ShowHelp"))));
            // 
            // m_relationsGroup
            // 
            this.m_relationsGroup.Controls.Add(this.m_includeFileRelations);
            this.m_relationsGroup.Controls.Add(this.m_allFilesRadio);
            this.m_relationsGroup.Controls.Add(this.m_linkedFilesOnlyRadio);
            resources.ApplyResources(this.m_relationsGroup, "m_relationsGroup");
            this.m_relationsGroup.Name = "m_relationsGroup";
            this.m_helpProviderDialog.SetShowHelp(this.m_relationsGroup, ((bool)(resources.GetObject("m_relationsGroup.ShowHelp"))));
            this.m_relationsGroup.TabStop = false;
            // 
            // m_allFilesRadio
            // 
            resources.ApplyResources(this.m_allFilesRadio, "m_allFilesRadio");
            this.m_allFilesRadio.Name = "m_allFilesRadio";
            this.m_helpProviderDialog.SetShowHelp(this.m_allFilesRadio, ((bool)(resources.GetObject("m_allFilesRadio.ShowHelp"))));
            this.m_allFilesRadio.TabStop = true;
            // 
            // m_linkedFilesOnlyRadio
            // 
            resources.ApplyResources(this.m_linkedFilesOnlyRadio, "m_linkedFilesOnlyRadio");
            this.m_linkedFilesOnlyRadio.Name = "m_linkedFilesOnlyRadio";
            this.m_helpProviderDialog.SetShowHelp(this.m_linkedFilesOnlyRadio, ((bool)(resources.GetObject("m_linkedFilesOnlyRadio.ShowHelp"))));
            this.m_linkedFilesOnlyRadio.TabStop = true;
            this.m_linkedFilesOnlyRadio.CheckedChanged += new System.EventHandler(this.m_linkedFilesOnlyRadio_CheckedChanged);
            // 
            // m_helpButton
            // 
            resources.ApplyResources(this.m_helpButton, "m_helpButton");
            this.m_helpButton.Name = "m_helpButton";
            this.m_helpProviderDialog.SetShowHelp(this.m_helpButton, ((bool)(resources.GetObject("m_helpButton.ShowHelp"))));
            this.m_helpButton.Click += new System.EventHandler(this.m_helpButton_Click);
            // 
            // m_cancelButton
            // 
            resources.ApplyResources(this.m_cancelButton, "m_cancelButton");
            this.m_cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_cancelButton.Name = "m_cancelButton";
            this.m_helpProviderDialog.SetShowHelp(this.m_cancelButton, ((bool)(resources.GetObject("m_cancelButton.ShowHelp"))));
            // 
            // m_okButton
            // 
            resources.ApplyResources(this.m_okButton, "m_okButton");
            this.m_okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_okButton.Name = "m_okButton";
            this.m_helpProviderDialog.SetShowHelp(this.m_okButton, ((bool)(resources.GetObject("m_okButton.ShowHelp"))));
            // 
            // m_includeFileRelations
            // 
            resources.ApplyResources(this.m_includeFileRelations, "m_includeFileRelations");
            this.m_includeFileRelations.Name = "m_includeFileRelations";
            this.m_includeFileRelations.UseVisualStyleBackColor = true;
            // 
            // PackAndGoItemSettingsDialog
            // 
            this.AcceptButton = this.m_okButton;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.m_cancelButton;
            this.Controls.Add(this.m_helpButton);
            this.Controls.Add(this.m_cancelButton);
            this.Controls.Add(this.m_okButton);
            this.Controls.Add(this.m_visualizationFilterOptions);
            this.Controls.Add(this.m_relationsGroup);
            this.m_helpProviderDialog.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.HelpKeyword = "ID_exppngsettingsref.htm";
            this.m_helpProviderDialog.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.Name = "PackAndGoItemSettingsDialog";
            this.m_helpProviderDialog.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.Load += new System.EventHandler(this.PackAndGoItemSettingsDialog_Load);
            this.m_visualizationFilterOptions.ResumeLayout(false);
            this.m_relationsGroup.ResumeLayout(false);
            this.m_relationsGroup.PerformLayout();
            this.ResumeLayout(false);

        }

        private void m_helpButton_Click(object sender, EventArgs e)
        {
            ShowHelp();            
        }

        /// <summary>
        /// Radio buttons in the same group uncheck each other, so this handler also fires when
        /// all-files becomes checked, and this one handler covers both choices.
        /// </summary>
        private void m_linkedFilesOnlyRadio_CheckedChanged(object sender, EventArgs e)
        {
            SetDwfOptionGroupEnableState();
        }

        private void PackAndGoItemSettingsDialog_Load(object sender, EventArgs e)
        {
            SetDwfOptionGroupEnableState();
        }

        private void SetDwfOptionGroupEnableState()
        {
            // For example, selecting linked files disables the group, and all files in a
            // visualization-package dialog disables it too; only all files in a normal dialog
            // enables it.
            m_visualizationFilterOptions.Enabled = FileOption == PackAndGoFileOptions.AllFiles && !m_isVisualizationPackage;
        }
    }
}
