/*
 * Dialog that creates a new unit of measure from a typed unit name and symbol, through the
 * metricMgr of its owning ManageUnitsDialog. At construction it loads the base-unit and all-unit
 * lists once. The OK handler builds a UnitOfMeasure with a conversion factor of 1.0, and
 * CheckInputValue fills it and flags empty or already used names and symbols on the error
 * provider. The unit is created, and the dialog closed with OK, only when that check passes;
 * Cancel closes it with Cancel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using Connectivity.Explorer.Item;
using Connectivity.Explorer.Framework;
using Autodesk.DataManagement.Client.Framework.Forms;
using Connectivity.Services.Item;

namespace Connectivity.Explorer.Item.Admin
{
    public class AddFamilyDialog : ExplorerDialog
    {
        private Button m_okButton;
        private Button m_cancelButton;
        private Button m_helpButton;

        private TextBox m_baseUnitNameTextBox;
        private Label m_baseUnitNameLable;
        private TextBox m_baseSymbolNameTextBox;
        private Label m_baseSymbolNameLable;
        private Label m_familyNameLable;
        private TextBox m_familyNameTextBox;
        /// <summary>
        /// Shows an error icon and tooltip per field; CheckInputValue sets or clears the text for
        /// both text boxes on every check.
        /// </summary>
        private Connectivity.Common.ExtendedErrorProvider m_errProv;
        private System.ComponentModel.Container components;

        /// <summary>
        /// Both lists are snapshots taken once in Init, so units created elsewhere while the dialog
        /// is open are not seen by the duplicate checks.
        /// </summary>
        List<UnitOfMeasure> m_allUnitsList;
        /// <summary>
        /// Searched by abbreviation to choose the BaseUnitOfMeasureId of the new unit.
        /// </summary>
        List<UnitOfMeasure> m_baseUnitList;


        ManageUnitsDialog m_explorer;

        /// <summary>
        /// Init runs after InitializeComponent and reads metricMgr from the owner cast to
        /// ManageUnitsDialog, so the dialog needs such an owner.
        /// </summary>
        public AddFamilyDialog(Framework.ExplorerDialog explorerDlg)
        {
            m_explorer = explorerDlg as ManageUnitsDialog;
            InitializeComponent();
            Init();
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

        /// <summary>
        /// Applies layout and text from the form's resources, wires click handlers for the OK,
        /// Cancel and Help buttons, and binds the error provider to this form.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Connectivity.Explorer.Item.Admin.AddFamilyDialog));
            this.m_familyNameLable = new System.Windows.Forms.Label();
            this.m_familyNameTextBox = new System.Windows.Forms.TextBox();
            this.m_okButton = new System.Windows.Forms.Button();
            this.m_cancelButton = new System.Windows.Forms.Button();
            this.m_helpButton = new System.Windows.Forms.Button();
            this.m_baseUnitNameTextBox = new System.Windows.Forms.TextBox();
            this.m_baseUnitNameLable = new System.Windows.Forms.Label();
            this.m_baseSymbolNameTextBox = new System.Windows.Forms.TextBox();
            this.m_baseSymbolNameLable = new System.Windows.Forms.Label();
            this.m_errProv = new Connectivity.Common.ExtendedErrorProvider();
            ((System.ComponentModel.ISupportInitialize)(this.m_errProv)).BeginInit();
            this.SuspendLayout();
            // 
            // m_familyNameLable
            // 
            resources.ApplyResources(this.m_familyNameLable, "m_familyNameLable");
            this.m_familyNameLable.Name = "m_familyNameLable";
            this.m_helpProviderDialog.SetShowHelp(this.m_familyNameLable, ((bool)(resources.GetObject("m_familyNameLable.ShowHelp"))));
            // 
            // m_familyNameTextBox
            // 
            resources.ApplyResources(this.m_familyNameTextBox, "m_familyNameTextBox");
            this.m_familyNameTextBox.Name = "m_familyNameTextBox";
            this.m_helpProviderDialog.SetShowHelp(this.m_familyNameTextBox, ((bool)(resources.GetObject("m_familyNameTextBox.ShowHelp"))));
            // 
            // m_okButton
            // 
            resources.ApplyResources(this.m_okButton, "m_okButton");
            this.m_okButton.Name = "m_okButton";
            this.m_helpProviderDialog.SetShowHelp(this.m_okButton, ((bool)(resources.GetObject("m_okButton.ShowHelp"))));
            this.m_okButton.Click += new System.EventHandler(this.m_btnOk_Click);
            // 
            // m_cancelButton
            // 
            resources.ApplyResources(this.m_cancelButton, "m_cancelButton");
            this.m_cancelButton.Name = "m_cancelButton";
            this.m_helpProviderDialog.SetShowHelp(this.m_cancelButton, ((bool)(resources.GetObject("m_cancelButton.ShowHelp"))));
            this.m_cancelButton.Click += new System.EventHandler(this.m_btnCancel_Click);
            // 
            // m_helpButton
            // 
            resources.ApplyResources(this.m_helpButton, "m_helpButton");
            this.m_helpButton.Name = "m_helpButton";
            this.m_helpProviderDialog.SetShowHelp(this.m_helpButton, ((bool)(resources.GetObject("m_helpButton.ShowHelp"))));
            this.m_helpButton.Click += new System.EventHandler(this.m_btnHelp_Click);
            // 
            // m_baseUnitNameTextBox
            // 
            resources.ApplyResources(this.m_baseUnitNameTextBox, "m_baseUnitNameTextBox");
            this.m_baseUnitNameTextBox.Name = "m_baseUnitNameTextBox";
            this.m_helpProviderDialog.SetShowHelp(this.m_baseUnitNameTextBox, ((bool)(resources.GetObject("m_baseUnitNameTextBox.ShowHelp"))));
            // 
            // m_baseUnitNameLable
            // 
            resources.ApplyResources(this.m_baseUnitNameLable, "m_baseUnitNameLable");
            this.m_baseUnitNameLable.Name = "m_baseUnitNameLable";
            this.m_helpProviderDialog.SetShowHelp(this.m_baseUnitNameLable, ((bool)(resources.GetObject("m_baseUnitNameLable.ShowHelp"))));
            // 
            // m_baseSymbolNameTextBox
            // 
            resources.ApplyResources(this.m_baseSymbolNameTextBox, "m_baseSymbolNameTextBox");
            this.m_baseSymbolNameTextBox.Name = "m_baseSymbolNameTextBox";
            this.m_helpProviderDialog.SetShowHelp(this.m_baseSymbolNameTextBox, ((bool)(resources.GetObject("m_baseSymbolNameTextBox.ShowHelp"))));
            // 
            // m_baseSymbolNameLable
            // 
            resources.ApplyResources(this.m_baseSymbolNameLable, "m_baseSymbolNameLable");
            this.m_baseSymbolNameLable.Name = "m_baseSymbolNameLable";
            this.m_helpProviderDialog.SetShowHelp(this.m_baseSymbolNameLable, ((bool)(resources.GetObject("m_baseSymbolNameLable.ShowHelp"))));
            // 
            // m_errProv
            // 
            this.m_errProv.ContainerControl = this;
            resources.ApplyResources(this.m_errProv, "m_errProv");
            // 
            // AddFamilyDialog
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.m_baseSymbolNameTextBox);
            this.Controls.Add(this.m_baseUnitNameTextBox);
            this.Controls.Add(this.m_familyNameTextBox);
            this.Controls.Add(this.m_baseSymbolNameLable);
            this.Controls.Add(this.m_baseUnitNameLable);
            this.Controls.Add(this.m_helpButton);
            this.Controls.Add(this.m_cancelButton);
            this.Controls.Add(this.m_okButton);
            this.Controls.Add(this.m_familyNameLable);
            this.HelpKeyword = "ID_addFamily.htm";
            this.m_helpProviderDialog.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.m_helpProviderDialog.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.Name = "AddFamilyDialog";
            this.m_helpProviderDialog.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            ((System.ComponentModel.ISupportInitialize)(this.m_errProv)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private void Init()
        {
            m_baseUnitList = m_explorer.metricMgr.GetBaseUnitsOfMeasure();
            m_allUnitsList = m_explorer.metricMgr.GetAllUnitsOfMeasure();
        }

        private void m_btnCancel_Click(object sender, EventArgs e)
        {
            //Perform Cancel click event functionality
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void m_btnHelp_Click(object sender, EventArgs e)
        {
            //Perform help button click event functionality
            ShowHelp();
        }

        /// <summary>
        /// Checks the unit name against the loaded units, then lets CheckInputValue validate and
        /// fill a new UnitOfMeasure. When that check fails, the handler returns and the dialog
        /// stays open with the errors shown.
        /// </summary>
        private void m_btnOk_Click(object sender, EventArgs e)
        {
            bool bUnitNameExists = false;
            string strTemp = m_baseUnitNameTextBox.Text;
            if (strTemp.Length >= 0)
            {
                for (int iLoop = 0; iLoop < m_allUnitsList.Count; iLoop++)
                {
                    UnitOfMeasure tempUofM = m_allUnitsList[iLoop];
                    if (tempUofM.UnitName.CompareTo(strTemp.ToString()) == 0)
                    {
                        bUnitNameExists = true;
                        break;
                    }
                    else
                    {
                        bUnitNameExists = false;
                        break;
                    }
                }
                if (!bUnitNameExists)
                {
                    try
                    {
                        UnitOfMeasure tempUofM = new UnitOfMeasure();
                        
                        // Every unit created here gets a conversion factor of 1.0.
                        float fFactor = 1.0f;
                        
                        bool bCreateAllowed = CheckInputValue(tempUofM, fFactor);
                        
                        if (!bCreateAllowed)
                        {
                            return;
                        }
                        // A creation error is caught below and shown, and the dialog stays open so
                        // the input can be corrected.
                        m_explorer.metricMgr.CreateUnitOfMeasure(tempUofM);
                        this.DialogResult = DialogResult.OK;
                        this.Close();
                    }
                    catch (Exception exp)
                    {
                        Library.ShowError(exp, null);
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only when the name and symbol are both non-empty and match no loaded unit's
        /// name or abbreviation. It still writes name, symbol, base unit id and Factor into uofM.
        /// Any exception is shown and counts as invalid.
        /// </summary>
        private bool CheckInputValue(UnitOfMeasure uofM, float Factor)
        {
            bool bDataValid = true;
            try
            {
                string strToolTipMsg = string.Empty;

                // An empty name gets the first tip message; otherwise the old error is cleared,
                // and a duplicate name gets the second message.
                if (m_baseUnitNameTextBox.Text.Length <= 0)
                {
                    bDataValid = false;
                    strToolTipMsg = Resource.IDS_ADDUNITDIALOG_TEXTERR_TIP_INFO_1;
                }
                else
                {
                    m_errProv.SetError(m_baseUnitNameTextBox, string.Empty);
                    for (int iLoop = 0; iLoop < m_allUnitsList.Count; iLoop++)
                    {
                        UnitOfMeasure tempUofM = m_allUnitsList[iLoop];
                        if (tempUofM.UnitName.CompareTo(m_baseUnitNameTextBox.Text.ToString()) == 0)
                        {
                            bDataValid = false;
                            strToolTipMsg = Resource.IDS_ADDUNITDIALOG_TEXTERR_TIP_INFO_2;
                            break;
                        }
                    }
                }
                if (!bDataValid)
                {
                    SetErrorProperties(m_baseUnitNameTextBox);
                    m_baseUnitNameTextBox.Focus();
                }
                // Runs on both outcomes, so an empty message clears the icon when the name is
                // valid.
                m_errProv.SetError(m_baseUnitNameTextBox, strToolTipMsg);

                if (m_baseSymbolNameTextBox.Text.Length <= 0)
                {
                    SetErrorProperties(m_baseSymbolNameTextBox);
                    m_errProv.SetError(m_baseSymbolNameTextBox, Resource.IDS_ADDUNITDIALOG_SYMBOLERR_TIP_INFO);
                    // Focus moves to the symbol box only when the name passed, so focus lands on
                    // the first invalid field.
                    if (bDataValid)
                    {
                        m_baseSymbolNameTextBox.Focus();
                        bDataValid = false;
                    }
                }
                else
                {
                    m_errProv.SetError(m_baseSymbolNameTextBox, string.Empty);

                    bool bFound = false;
                    for (int iLoop = 0; iLoop < m_allUnitsList.Count; iLoop++)
                    {
                        UnitOfMeasure tempUofM = m_allUnitsList[iLoop];
                        // string.CompareTo is case-sensitive and culture-aware, so for example
                        // "mm" and "MM" count as different symbols.
                        if (tempUofM.Abbreviation.CompareTo(m_baseSymbolNameTextBox.Text.ToString()) == 0)
                        {
                            bFound = true;
                            break;
                        }
                    }

                    if (bFound)
                    {
                        SetErrorProperties(m_baseSymbolNameTextBox);
                        m_errProv.SetError(m_baseSymbolNameTextBox, Resource.IDS_ADDUNITDIALOG_SYMBOLERR_TIP_INFO_2);
                        if (bDataValid)
                        {
                            bDataValid = false;
                            m_baseSymbolNameTextBox.Focus();

                        }
                    }
                }
                
                // These assignments run even when validation failed; the OK handler then discards
                // uofM.
                uofM.UnitName = m_baseUnitNameTextBox.Text.ToString();
                uofM.Abbreviation = m_baseSymbolNameTextBox.Text.ToString();

                // Takes the id of the first base unit whose abbreviation equals the typed symbol.
                // With no match, BaseUnitOfMeasureId keeps the value the new UnitOfMeasure started
                // with.
                foreach (UnitOfMeasure strTempUofM in m_baseUnitList)
                {
                    if (strTempUofM.Abbreviation.CompareTo(m_baseSymbolNameTextBox.Text.ToString()) == 0)
                    {
                        uofM.BaseUnitOfMeasureId = strTempUofM.Id;
                        break;
                    }
                }

                uofM.Conversion = Factor;
            }
            catch (Exception exp)
            {
                Library.ShowError(exp, null);
                bDataValid = false;
            }
            return bDataValid;
        }

        /// <summary>
        /// Clears the field's error text, places the icon at middle right with 2 pixels of padding,
        /// and makes it blink every 250 ms when the error text changes; callers set the message
        /// afterwards.
        /// </summary>
        private void SetErrorProperties(TextBox textbox)
        {
            m_errProv.SetError(textbox, null);
            m_errProv.SetIconAlignment(textbox, ErrorIconAlignment.MiddleRight);
            m_errProv.SetIconPadding(textbox, 2);
            m_errProv.BlinkRate = 250;
            m_errProv.BlinkStyle = ErrorBlinkStyle.BlinkIfDifferentError;
        }
    }
}
