/*
 * Wizard page that lists the data systems available for import, highlights the default one and
 * stores the user's choice on the shared ImportItemsWizard model. On Load, GetSourceSystem fetches
 * the system list once and caches it on the model, fills an owner-drawn list box and picks a
 * selection: the model's earlier choice, else the default system, else the first entry. Each
 * selection change, including one made in code, sets the model's SelectedSystem and routes the
 * wizard. MSMQ systems go to the job step, file-based systems go to the file step, and TCP/IP or
 * BizTalk systems cause an error to be shown. On Next the page records whether user-defined
 * properties exist, which the job step uses to decide whether the mapping page is needed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.DataManagement.Client.Framework.Forms;
using Connectivity.Common;
using Connectivity.Explorer.Framework;
using Connectivity.Explorer.Package.ImportExport.Objects;
using Connectivity.Explorer.Package.ImportExport.Server;
using static Connectivity.Explorer.Package.ImportExport.Objects.Summary;
using Connectivity.Explorer.Package.ImportExport.Util;
using Connectivity.Request.Foundation.Currency;
using Connectivity.Request.Vault;

namespace Connectivity.Explorer.Package.ImportExport.Forms
{
    /// <summary>
    /// ImportSpecifySourceStep.
    /// </summary>
    public class ImportSpecifySourceStep : UserControl, WizardDialog.IPage
    {
        #region CTORS

        /// <summary>
        /// Initializes a new instance of the <see cref="ImportSpecifySourceStep"/>
        /// class, based on the given wizard.
        /// </summary>
        /// <param name="wizard">The wizard.</param>
        public ImportSpecifySourceStep(WizardDialog wizard)
            : this()
        {
            m_wizard = wizard;
            // The "as" cast gives null for a model of another type; the Load handler reads it
            // again and skips the page setup if it is null.
            m_importDataModel = m_wizard.DataModel as ImportItemsWizard;
        }   // CTORS

        /// <summary>
        /// Create an instance of <see cref="ImportSpecifySourceStep"/> class.
        /// </summary>
        public ImportSpecifySourceStep()
        {
            InitializeComponent();
            Font iconTitleFont = Connectivity.Common.SystemFonts.IconTitleFont;
            // The title label gets a bold copy of the icon title font when one is available.
            if (iconTitleFont != null)
                m_importSpecifySourceTitleLabel.Font = FontUtils.CreateDerivativeFont(iconTitleFont, (iconTitleFont.Style | FontStyle.Bold));
            Load += new EventHandler(ImportSpecifySourceStep_Load);
            Layout += new LayoutEventHandler(ImportSpecifySourceStep_Layout);
        }   // ImportSpecifySourceStep CTOR
        #endregion
        private Label m_importSpecifySourceNextLabel;
        private Label m_importSpecifySourceTitleLabel;
        private Label m_importSpecifySourceDesLabel;
        #region FIELDS
        private IContainer components = null;

        private ImportItemsWizard m_importDataModel;

        private WizardDialog m_wizard;

        private ListBox m_importSpecifySourceSelesystemListBox;
        /// <summary>
        /// foreground color
        /// </summary>
        private SolidBrush m_foreColorBrush;
        /// <summary>
        /// Index of the system flagged as default, used both to pick the initial selection and to
        /// draw that entry in dark blue; -1 means none was found.
        /// </summary>
        private int m_indexOfDefaultSystem = -1;

        /// <summary>
        /// Set false by Next or Back, after which layout passes reapply the button states.
        /// </summary>
        private bool m_justCreatedPage = true;

        #endregion
        private void ImportSpecifySourceStep_Layout(Object sender, LayoutEventArgs e)
        {
            if (!m_justCreatedPage)
                UpdateUI();
        }  // ImportSpecifySourceStep_Layout

        #region EVENTS
        private void ImportSpecifySourceStep_Load(object sender, EventArgs e)
        {
            m_importDataModel = m_wizard.DataModel as ImportItemsWizard;
            if (m_importDataModel == null)
                return;

            ShowStep();
        }   // ImportSpecifySourceStep_Load
        #endregion

        #region METHODS
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True - disposing.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }   // Dispose

        /// <summary>
        /// Initializes UI
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ImportSpecifySourceStep));
            this.m_importSpecifySourceNextLabel = new System.Windows.Forms.Label();
            this.m_importSpecifySourceTitleLabel = new System.Windows.Forms.Label();
            this.m_importSpecifySourceDesLabel = new System.Windows.Forms.Label();
            this.m_importSpecifySourceSelesystemListBox = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // m_importSpecifySourceNextLabel
            // 
            resources.ApplyResources(this.m_importSpecifySourceNextLabel, "m_importSpecifySourceNextLabel");
            this.m_importSpecifySourceNextLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_importSpecifySourceNextLabel.Name = "m_importSpecifySourceNextLabel";
            // 
            // m_importSpecifySourceTitleLabel
            // 
            resources.ApplyResources(this.m_importSpecifySourceTitleLabel, "m_importSpecifySourceTitleLabel");
            this.m_importSpecifySourceTitleLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_importSpecifySourceTitleLabel.Name = "m_importSpecifySourceTitleLabel";
            // 
            // m_importSpecifySourceDesLabel
            // 
            resources.ApplyResources(this.m_importSpecifySourceDesLabel, "m_importSpecifySourceDesLabel");
            this.m_importSpecifySourceDesLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_importSpecifySourceDesLabel.Name = "m_importSpecifySourceDesLabel";
            // 
            // m_importSpecifySourceSelesystemListBox
            // 
            resources.ApplyResources(this.m_importSpecifySourceSelesystemListBox, "m_importSpecifySourceSelesystemListBox");
            this.m_importSpecifySourceSelesystemListBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.m_importSpecifySourceSelesystemListBox.Name = "m_importSpecifySourceSelesystemListBox";
            this.m_importSpecifySourceSelesystemListBox.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.m_importSpecifySourceSelesystemListBox_DrawItem);
            this.m_importSpecifySourceSelesystemListBox.SelectedIndexChanged += new EventHandler(m_importSpecifySourceSelesystemListBox_SelectedIndexChanged);

            // 
            // ImportSpecifySourceStep
            // 
            this.Controls.Add(this.m_importSpecifySourceSelesystemListBox);
            this.Controls.Add(this.m_importSpecifySourceDesLabel);
            this.Controls.Add(this.m_importSpecifySourceTitleLabel);
            this.Controls.Add(this.m_importSpecifySourceNextLabel);
            this.MinimumSize = new System.Drawing.Size(392, 234);
            this.Name = "ImportSpecifySourceStep";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);

        }   // InitializeComponent

        /// <summary>
        /// Show the ui.
        /// </summary>
        private void ShowStep()
        {
            try
            {

                // The list is filled before UpdateUI, so Next is enabled only after a selection
                // exists. If the fetch or the selection throws, UpdateStepView disables Next when
                // nothing valid is selected, and the error is shown.
                GetSourceSystem();
                UpdateUI();
            }
            catch (Exception ex)
            {
                UpdateStepView();
                Library.ShowError(ex, null);

            }
        }   // ShowStep

        /// <summary>
        /// Occurs when the user press the next button in the wizard dialog and before update the UI.
        /// </summary>
        /// <param name="workFlow">The wizard dialog.</param>
        /// <returns>True - update dialog.</returns>
        public bool OnNextButtonPressed(WizardDialog workFlow)
        {
            m_justCreatedPage = false;

            // Next always advances; the next page was already set by the selection handler, and
            // this step only records the UDP check on the model.
            ValidateStep();
            return true;
        }   // OnNextButtonPressed

        /// <summary>
        /// Occurs when the user press the back button in the wizard dialog and before update the UI.
        /// </summary>
        /// <param name="workFlow">The Wizard dialog.</param>
        /// <returns>True - update dialog.</returns>
        public bool OnBackButtonPressed(WizardDialog workFlow)
        {
            m_justCreatedPage = false;
            return true;
        }   // OnBackButtonPressed

        /// <summary>
        /// Validate current step.
        /// 1. validate the UDP;
        /// </summary>
        private void ValidateStep()
        {
            // Read later by the job step, together with the package's own UDP flag.
            m_importDataModel.IsUDPExisting = IsUDPExisting();



        }   // ValidateStep

        /// <summary>
        /// Update UI.
        /// </summary>
        private void UpdateUI()
        {
            m_wizard.BackButtonStyle.Visible = true;
            m_wizard.BackButtonStyle.Enabled = false;
            m_wizard.NextButtonStyle.Visible = true;
            m_wizard.NextButtonStyle.Text = Connectivity.Explorer.Package.ImportExport.Resource.Button_Next;
            // Next is enabled unconditionally here; only UpdateStepView disables it.
            m_wizard.NextButtonStyle.Enabled = true;
            m_wizard.CancelButtonStyle.Visible = true;
            
        }   // UpdateUI

        /// <summary>
        /// Get a name list of DataSystem.
        /// </summary>
        private void GetSourceSystem()
        {
            // The list is fetched only when the model has none, so returning to this page reuses
            // the earlier list.
            if (m_importDataModel.DataSystems == null)
                m_importDataModel.DataSystems = ERP.GetAllImportSystems();

            m_importSpecifySourceSelesystemListBox.Items.Clear();
            for (int i = 0; i < m_importDataModel.DataSystems.Count; i++)
            {
                m_importSpecifySourceSelesystemListBox.Items.Add(m_importDataModel.DataSystems[i].Title);
                // If several systems are flagged as default, the last one wins.
                if (m_importDataModel.DataSystems[i].IsDefaultSystem)
                    m_indexOfDefaultSystem = i;
            }

            SetDefaultDataSystem();
        }   // GetSourceSystem


        /// <summary>
        /// Set default DataSystem.
        /// </summary>
        private void SetDefaultDataSystem()
        {
            // Example: with no earlier choice and system 2 flagged as default, both the model and
            // the list select 2; with no default, 0 is selected. With an earlier choice of 1 and
            // three entries, 1 is selected again. Each change of SelectedIndex runs the selection
            // handler, which routes the wizard.
            if (m_importDataModel.DataSystemIDSelected == -1 && m_importSpecifySourceSelesystemListBox.SelectedIndex == -1)
            {

                if (m_indexOfDefaultSystem != -1)
                {
                    m_importDataModel.DataSystemIDSelected = m_indexOfDefaultSystem;
                    m_importSpecifySourceSelesystemListBox.SelectedIndex = m_indexOfDefaultSystem;
                }
                else
                {
                    m_importDataModel.DataSystemIDSelected = 0;
                    m_importSpecifySourceSelesystemListBox.SelectedIndex = 0;
                }
            }
            else if (m_importDataModel.DataSystemIDSelected < m_importSpecifySourceSelesystemListBox.Items.Count)
                m_importSpecifySourceSelesystemListBox.SelectedIndex = m_importDataModel.DataSystemIDSelected;

            // The model is synced from the list; SelectedSystem is set only for an index inside
            // DataSystems.
            m_importDataModel.DataSystemIDSelected = m_importSpecifySourceSelesystemListBox.SelectedIndex;
            if (m_importDataModel.DataSystemIDSelected < m_importDataModel.DataSystems.Count && m_importDataModel.DataSystemIDSelected > -1)
            {
                m_importDataModel.SelectedSystem = m_importDataModel.DataSystems[m_importDataModel.DataSystemIDSelected];
            }
        }

        private void GetSelectedDataSystem()
        {
            // The list index is taken only while the model's current index is in range; otherwise
            // the model falls back to system 0.
            if (m_importDataModel.DataSystemIDSelected < m_importDataModel.DataSystems.Count && m_importDataModel.DataSystemIDSelected > -1)
            {
                m_importDataModel.DataSystemIDSelected = m_importSpecifySourceSelesystemListBox.SelectedIndex;
                m_importDataModel.SelectedSystem = m_importDataModel.DataSystems[m_importDataModel.DataSystemIDSelected];
            }
            else
            {
                m_importDataModel.DataSystemIDSelected = 0;
                m_importDataModel.SelectedSystem = m_importDataModel.DataSystems[0];
            }

        }   // GetSelectedDataSystem

        /// <summary>
        /// Update the view according the given inputs.
        /// </summary>
        private void UpdateStepView()
        {
            // This only ever disables Next, when there are no systems, the list is empty or
            // nothing is selected.
            if (m_importDataModel.DataSystems == null || m_importSpecifySourceSelesystemListBox.Items.Count == 0 || m_importSpecifySourceSelesystemListBox.SelectedIndex < 0)
            {
                m_wizard.NextButtonStyle.Enabled = false;
            }
        }   // UpdateStepView


        /// <summary>
        /// Check the UDP is existing.
        /// </summary>
        /// <returns></returns>
        private bool IsUDPExisting()
        {
            bool result = false;
            System.Collections.Generic.IList<PropertyDefinition> items = PSEnumNames.UserDefinedProperties;
            // True when at least one user-defined property definition exists.
            if (items != null && items.Count > 0)
            {
                result = true;
            }
            else
            {
                return result;
            }
            return result;
        }   // IsUDPExisting
        #endregion

        private void m_importSpecifySourceSelesystemListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The next page and summary are set for each selection. MSMQ also fixes the data
                // file format to DWF and records the system title as the ERP name.
                GetSelectedDataSystem();
                switch (m_importDataModel.SelectedSystem.MessagingSystemType)
                {
                    case MessagingSystemType.MSMQ:
                        m_wizard.SetNextPage(Connectivity.Explorer.Package.ImportExport.Resource.ImportSpecifyJobStep);
                        m_importDataModel.WizardSummary.DataSystemType = DataSystemTypeEnum.ERP;
                        m_importDataModel.WizardSummary.ERPSystemName = m_importDataModel.DataSystems[m_importDataModel.DataSystemIDSelected].Title;
                        m_importDataModel.DataFileFormat = DataFileFormat.DWF;
                        break;
                    case MessagingSystemType.FILE_BASED:
                        m_wizard.SetNextPage(Connectivity.Explorer.Package.ImportExport.Resource.ImportSpecifyFileStep);
                        m_importDataModel.WizardSummary.DataSystemType = DataSystemTypeEnum.OTHER;
                        break;
                    case MessagingSystemType.TCP_IP:
                    case MessagingSystemType.BIZ_TALK:
                        // The error is caught below and shown, and the next page stays as the last
                        // supported selection set it.
                        throw new GenericERPException(GenericERPExceptionCode.UnSupportedMessagingSystemType);
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                Library.ShowError(ex, null);
            }
        }

        /// <summary>
        /// This function refresh the message and modify the select status
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_importSpecifySourceSelesystemListBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            // An index of -1 can reach the handler when there are no items to draw, so nothing is
            // painted then.
            if (e.Index < 0)
                return;
            // Row height is twice the font size, truncated. Example: an 8.25 pt font gives 16.5,
            // so rows are 16 pixels high.
            m_importSpecifySourceSelesystemListBox.ItemHeight = (int)(e.Font.Size * 2F);
            m_importSpecifySourceSelesystemListBox.DrawMode = DrawMode.OwnerDrawFixed;
            e.DrawBackground();
            // The old brush is disposed before a new one is made, so at most one cached brush is
            // alive.
            if (m_foreColorBrush == null)
            {
                m_foreColorBrush = new SolidBrush(e.ForeColor);
            }
            else if (m_foreColorBrush.Color != e.ForeColor)
            {
                m_foreColorBrush.Dispose();
                m_foreColorBrush = new SolidBrush(e.ForeColor);
            }
            Brush drawBrush;
            // Selected rows use the highlight text color even for the default system; unselected
            // default rows are dark blue.
            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                drawBrush = SystemBrushes.HighlightText;
            }
            else if (m_indexOfDefaultSystem == e.Index)
            {
                drawBrush = Brushes.DarkBlue;
            }
            else
            {
                drawBrush = m_foreColorBrush;
            }
            //Draws the text
            e.Graphics.DrawString(m_importSpecifySourceSelesystemListBox.Items[e.Index].ToString(), e.Font, drawBrush, e.Bounds, StringFormat.GenericDefault);
            e.DrawFocusRectangle();
        }
    }   // ImportSpecifySourceStep
}
