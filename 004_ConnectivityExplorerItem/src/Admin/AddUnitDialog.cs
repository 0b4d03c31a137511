/*
 * Collects a new unit of measure's name and symbol, plus either a base unit and multiplier or a
 * choice to start a new family, and stores it through the owning ManageUnitsDialog's metricMgr.
 * LoadUnits pulls the base and full unit lists from that manager. The base list fills the
 * drop-down, and the full list backs the duplicate checks. Pressing OK builds an empty
 * UnitOfMeasure and lets CheckInputValue validate the fields and copy them into it. It calls
 * CreateUnitOfMeasure and closes only when validation passes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Autodesk.DataManagement.Client.Framework.Forms;
using Autodesk.Connectivity.WebServices;
using Connectivity.Common;
using Connectivity.Services.Item;
using Connectivity.Explorer.Framework;


namespace Connectivity.Explorer.Item.Admin
{
    /// <summary>
    /// Summary description for AddUnitDialog.
    /// </summary>
    
    public class AddUnitDialog : ExplorerDialog
    {
        #region Declare Variables
        
        private Label m_labelName;
        private Label m_labelSymbol;
        private Label m_labelBaseUnit;
        private Label m_labelMultiplier;
        private System.ComponentModel.IContainer components;
        private ErrorProvider m_errProv;
        private Button m_btnOk;
        private Button m_btnCancel;
        private Button m_btnHelp;
        private ManageUnitsDialog m_explorerDlg;
        private CheckBox m_addUnitNewFamilyCheckBox;
        private ComboBox m_addUintSelectBaseUnitComboBox;
        private TextBox m_txtName;
        private TextBox m_txtSymbol;
        private TextBox m_txtMultiplier;

        /// <summary>
        /// Every existing unit, as reloaded by LoadUnits; the name and symbol duplicate checks scan
        /// this list.
        /// </summary>
        List<UnitOfMeasure> m_allUnitsList = new List<UnitOfMeasure>();
        /// <summary>
        /// Only base units; their abbreviations fill the drop-down and are matched back to find the
        /// chosen base unit's Id.
        /// </summary>
        List<UnitOfMeasure> m_baseUnitList = new List<UnitOfMeasure>();

        #endregion

        #region Constructor/Load Event
        
        /// <summary>
        /// Stays ADD_MODE unless the second constructor sets it; only ADD_MODE makes OK create a
        /// unit.
        /// </summary>
        private OpenMode m_mode = OpenMode.ADD_MODE;
        public AddUnitDialog( ExplorerDialog explorerDlg )
        {
            // The as cast gives null for any other dialog type, and LoadUnits then throws when it
            // calls through it; its own catch shows that error.
            m_explorerDlg = explorerDlg as ManageUnitsDialog;

            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Only this constructor loads the lists up front; the other one relies on the
            // Activated handler, which also reloads them on every activation.
            LoadUnits();
        }

        public AddUnitDialog( ExplorerDialog explorerDlg, OpenMode mode )
        {
            m_mode = mode;
            m_explorerDlg = explorerDlg as ManageUnitsDialog;

            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }
        
        #endregion

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();

						System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddUnitDialog));
            this.m_errProv = new System.Windows.Forms.ErrorProvider( this.components );
            this.m_labelName = new System.Windows.Forms.Label();
            this.m_labelSymbol = new System.Windows.Forms.Label();
            this.m_labelBaseUnit = new System.Windows.Forms.Label();
            this.m_labelMultiplier = new System.Windows.Forms.Label();
            this.m_btnOk = new System.Windows.Forms.Button();
            this.m_btnCancel = new System.Windows.Forms.Button();
            this.m_btnHelp = new System.Windows.Forms.Button();
            this.m_addUnitNewFamilyCheckBox = new System.Windows.Forms.CheckBox();
            this.m_addUintSelectBaseUnitComboBox = new System.Windows.Forms.ComboBox();
            this.m_txtName = new System.Windows.Forms.TextBox();
            this.m_txtSymbol = new System.Windows.Forms.TextBox();
            this.m_txtMultiplier = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.m_errProv)).BeginInit();
            this.SuspendLayout();
            // 
            // m_errProv
            // 
            this.m_errProv.ContainerControl = this;
						resources.ApplyResources(this.m_errProv, "m_errProv");
            // 
            // m_labelName
            // 
            this.m_labelName.BackColor = System.Drawing.SystemColors.Control;
            this.m_labelName.FlatStyle = System.Windows.Forms.FlatStyle.System;
						resources.ApplyResources(this.m_labelName, "m_labelName");
            this.m_labelName.Name = "m_labelName";
            this.m_helpProviderDialog.SetShowHelp(this.m_labelName, ((bool)(resources.GetObject("m_labelName.ShowHelp"))));
            // 
            // m_labelSymbol
            // 
            this.m_labelSymbol.BackColor = System.Drawing.SystemColors.Control;
            this.m_labelSymbol.FlatStyle = System.Windows.Forms.FlatStyle.System;
						resources.ApplyResources(this.m_labelSymbol, "m_labelSymbol");
            this.m_labelSymbol.Name = "m_labelSymbol";
            this.m_helpProviderDialog.SetShowHelp(this.m_labelSymbol, ((bool)(resources.GetObject("m_labelSymbol.ShowHelp"))));
            // 
            // m_labelBaseUnit
            // 
            this.m_labelBaseUnit.BackColor = System.Drawing.SystemColors.Control;
            this.m_labelBaseUnit.FlatStyle = System.Windows.Forms.FlatStyle.System;
						resources.ApplyResources(this.m_labelBaseUnit, "m_labelBaseUnit");
            this.m_labelBaseUnit.Name = "m_labelBaseUnit";
            this.m_helpProviderDialog.SetShowHelp(this.m_labelBaseUnit, ((bool)(resources.GetObject("m_labelBaseUnit.ShowHelp"))));
            // 
            // m_labelMultiplier
            // 
            this.m_labelMultiplier.BackColor = System.Drawing.SystemColors.Control;
            this.m_labelMultiplier.FlatStyle = System.Windows.Forms.FlatStyle.System;
						resources.ApplyResources(this.m_labelMultiplier, "m_labelMultiplier");
            this.m_labelMultiplier.Name = "m_labelMultiplier";
            this.m_helpProviderDialog.SetShowHelp(this.m_labelMultiplier, ((bool)(resources.GetObject("m_labelMultiplier.ShowHelp"))));
            // 
            // m_btnOk
            // 
            this.m_btnOk.BackColor = System.Drawing.SystemColors.Control;
						resources.ApplyResources(this.m_btnOk, "m_btnOk");
            this.m_btnOk.Name = "m_btnOk";
            this.m_helpProviderDialog.SetShowHelp(this.m_btnOk, ((bool)(resources.GetObject("m_btnOk.ShowHelp"))));
            this.m_btnOk.UseVisualStyleBackColor = false;
            this.m_btnOk.Click += new System.EventHandler(this.m_btnOk_Click);
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.BackColor = System.Drawing.SystemColors.Control;
            this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
						resources.ApplyResources(this.m_btnCancel, "m_btnCancel");
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_helpProviderDialog.SetShowHelp(this.m_btnCancel, ((bool)(resources.GetObject("m_btnCancel.ShowHelp"))));
            this.m_btnCancel.UseVisualStyleBackColor = false;
            // 
            // m_btnHelp
            // 
            this.m_btnHelp.BackColor = System.Drawing.SystemColors.Control;
						resources.ApplyResources(this.m_btnHelp, "m_btnHelp");
            this.m_btnHelp.Name = "m_btnHelp";
            this.m_helpProviderDialog.SetShowHelp(this.m_btnHelp, ((bool)(resources.GetObject("m_btnHelp.ShowHelp"))));
            this.m_btnHelp.UseVisualStyleBackColor = false;
            this.m_btnHelp.Click += new System.EventHandler(this.m_btnHelp_Click);
            // 
            // m_addUnitNewFamilyCheckBox
            // 
						resources.ApplyResources(this.m_addUnitNewFamilyCheckBox, "m_addUnitNewFamilyCheckBox");
            this.m_addUnitNewFamilyCheckBox.Name = "m_addUnitNewFamilyCheckBox";
            this.m_helpProviderDialog.SetShowHelp(this.m_addUnitNewFamilyCheckBox, ((bool)(resources.GetObject("m_addUnitNewFamilyCheckBox.ShowHelp"))));
            this.m_addUnitNewFamilyCheckBox.CheckedChanged += new System.EventHandler(this.m_addUnitNewFamilyCheckBox_CheckedChanged);
            // 
            // m_addUintSelectBaseUnitComboBox
            // 
            this.m_addUintSelectBaseUnitComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
						resources.ApplyResources(this.m_addUintSelectBaseUnitComboBox, "m_addUintSelectBaseUnitComboBox");
            this.m_addUintSelectBaseUnitComboBox.Name = "m_addUintSelectBaseUnitComboBox";
            this.m_helpProviderDialog.SetShowHelp(this.m_addUintSelectBaseUnitComboBox, ((bool)(resources.GetObject("m_addUintSelectBaseUnitComboBox.ShowHelp"))));
            this.m_addUintSelectBaseUnitComboBox.Sorted = true;
            // 
            // m_txtName
            // 
						resources.ApplyResources(this.m_txtName, "m_txtName");
            this.m_txtName.Name = "m_txtName";
            this.m_helpProviderDialog.SetShowHelp(this.m_txtName, ((bool)(resources.GetObject("m_txtName.ShowHelp"))));
            // 
            // m_txtSymbol
            // 
						resources.ApplyResources(this.m_txtSymbol, "m_txtSymbol");
            this.m_txtSymbol.Name = "m_txtSymbol";
            this.m_helpProviderDialog.SetShowHelp(this.m_txtSymbol, ((bool)(resources.GetObject("m_txtSymbol.ShowHelp"))));
            // 
            // m_txtMultiplier
            // 
						resources.ApplyResources(this.m_txtMultiplier, "m_txtMultiplier");
            this.m_txtMultiplier.Name = "m_txtMultiplier";
            this.m_helpProviderDialog.SetShowHelp(this.m_txtMultiplier, ((bool)(resources.GetObject("m_txtMultiplier.ShowHelp"))));
            // 
            // AddUnitDialog
            // 
            this.AcceptButton = this.m_btnOk;
						resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.SystemColors.Control;
            this.CancelButton = this.m_btnCancel;
            this.Controls.Add(this.m_txtMultiplier);
            this.Controls.Add(this.m_txtSymbol);
            this.Controls.Add(this.m_txtName);
            this.Controls.Add(this.m_addUintSelectBaseUnitComboBox);
            this.Controls.Add(this.m_addUnitNewFamilyCheckBox);
            this.Controls.Add(this.m_btnHelp);
            this.Controls.Add(this.m_btnCancel);
            this.Controls.Add(this.m_btnOk);
            this.Controls.Add(this.m_labelMultiplier);
            this.Controls.Add(this.m_labelBaseUnit);
            this.Controls.Add(this.m_labelSymbol);
            this.Controls.Add(this.m_labelName);
						this.HelpKeyword = "ID_psadminaddunitref.htm";
						this.m_helpProviderDialog.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
						this.m_helpProviderDialog.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.Name = "AddUnitDialog";
            this.m_helpProviderDialog.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.Activated += new System.EventHandler(this.AddUnitDialog_Activated);
            ((System.ComponentModel.ISupportInitialize)(this.m_errProv)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region Disposition

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // components owns the ErrorProvider, so disposing it releases that provider as well.
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Load Units Of Measure
        /// </summary>        
        private void LoadUnits()
        {
            try
            {
                m_baseUnitList.Clear();
                m_allUnitsList.Clear();

                // Both fields are replaced with the manager's lists, so the Clear calls above only
                // empty the lists being discarded.
                m_baseUnitList = m_explorerDlg.metricMgr.GetBaseUnitsOfMeasure();
                m_allUnitsList = m_explorerDlg.metricMgr.GetAllUnitsOfMeasure();

                if (m_addUintSelectBaseUnitComboBox.Items != null)
                    m_addUintSelectBaseUnitComboBox.Items.Clear();

                foreach (UnitOfMeasure uofm in m_baseUnitList)
                {
                    m_addUintSelectBaseUnitComboBox.Items.Add(uofm.Abbreviation);
                }
                // The combo is Sorted, so index 0 is the alphabetically first abbreviation; with
                // no base units this assignment throws and the catch below reports it.
                m_addUintSelectBaseUnitComboBox.SelectedIndex = 0;
            }
            catch ( Exception ex )
            {
                Library.ShowError( ex, null );
            }
        }


        /// <summary>
        /// Validates the input and fills the given unit of measure from it
        /// </summary>
        /// <param name="uofM"></param>
        /// <returns></returns>
        private bool CheckInputValue(UnitOfMeasure uofM)
        {
            bool verified = true;

            try
            {
                string errString = string.Empty;
                // Only leading whitespace is stripped; trailing spaces stay in the text boxes and
                // in the saved name and symbol.
                string sPattern = @"^\s+";
                System.Text.RegularExpressions.Regex re = new System.Text.RegularExpressions.Regex(sPattern);
                m_txtName.Text = re.Replace(m_txtName.Text, string.Empty);
                if (m_txtName.Text.Length <= 0)
                {
                    verified = false;
                    errString = Resource.IDS_ADDUNITDIALOG_TEXTERR_TIP_INFO_1;
                }
                else
                {
                    m_errProv.SetError(m_txtName, string.Empty);
                    //check it isn't a duplicate name
                    for (int i = 0; i < m_allUnitsList.Count; i++)
                    {
                        UnitOfMeasure uOfM = m_allUnitsList[i];
                        // Names match case-insensitively with both sides trimmed, so "Meter "
                        // collides with "meter".
                        if (uOfM.UnitName.Trim().ToUpper().CompareTo(m_txtName.Text.Trim().ToUpper()) == 0)
                        {
                            verified = false;
                            errString = Resource.IDS_ADDUNITDIALOG_TEXTERR_TIP_INFO_2;
                            break;
                        }
                    }
                }


                if (!verified)
                {
                    // Name is the first field checked, so it takes focus whenever it fails; later
                    // fields take focus only if nothing before them failed.
                    SetErrorProperties(m_txtName);
					m_txtName.Focus(); 
                }
                // errString is still empty when the name passes, which clears any earlier error
                // icon on that box.
                m_errProv.SetError(m_txtName, errString); 


                m_txtSymbol.Text = re.Replace(m_txtSymbol.Text, string.Empty);
                if (m_txtSymbol.Text.Length <= 0)
                {
                    m_errProv.SetError(m_txtSymbol, Resource.IDS_ADDUNITDIALOG_SYMBOLERR_TIP_INFO);
                    if (verified)
                    {
						m_txtSymbol.Focus(); 
                        verified = false;
                    }
                }
                else
                {
                    m_errProv.SetError(m_txtSymbol, string.Empty);
                    //check it isn't a duplicate symbol
                    bool duplicate = false;
                    for (int i = 0; i < m_allUnitsList.Count; i++)
                    {
                        UnitOfMeasure uOfM = m_allUnitsList[i];
                        // Symbols are compared as typed, with no trimming or case folding, so "KG"
                        // does not collide with "kg".
                        if (uOfM.Abbreviation.CompareTo(m_txtSymbol.Text.ToString()) == 0)
                        {
                            duplicate = true;
                            break;
                        }
                    }
                    if (duplicate)
                    {
                        m_errProv.SetError(m_txtSymbol, Resource.IDS_ADDUNITDIALOG_SYMBOLERR_TIP_INFO_2);
                        if (verified)
                        {
                            verified = false;
							m_txtSymbol.Focus(); 
                        }
                    }
                } 


                // The unit is filled even when validation has failed; the OK handler then discards
                // it.
                uofM.UnitName = m_txtName.Text.ToString();
                uofM.Abbreviation = m_txtSymbol.Text.ToString();

                if (m_addUnitNewFamilyCheckBox.Checked)
                {
                    // A new family gets base id 0, plus conversion 1 and its own symbol as base
                    // symbol further down.
                    uofM.BaseUnitOfMeasureId = 0;
                }
                else
                {
                    foreach (UnitOfMeasure uOfM in m_baseUnitList)
                    {
                        // The first base unit whose abbreviation equals the drop-down text
                        // supplies the id; if none matches, BaseUnitOfMeasureId keeps whatever the
                        // new object started with.
                        if (uOfM.Abbreviation.CompareTo(m_addUintSelectBaseUnitComboBox.Text.ToString()) == 0)
                        {
                            uofM.BaseUnitOfMeasureId = uOfM.Id;
                            break;
                        }
                    }
                }

                try
                {
                    m_errProv.SetError(m_txtMultiplier, "");
                    bool errorMsg = false;
                    // Text longer than 38 characters is rejected with the out-of-range message
                    // before any parse is tried.
                    if (m_txtMultiplier.Text.Length > 38)
                    {
                        m_errProv.SetError(m_txtMultiplier, Resource.IDS_ADDUNIT_OUTOFRANGE);
                        m_txtMultiplier.Focus();
                        verified = false;
                    }
                    else
                    {
                        if (!m_addUnitNewFamilyCheckBox.Checked)
                        {
                            if (float.Parse(m_txtMultiplier.Text.ToString()) == 0)
                            {
                                errorMsg = true;
                            }
                            else
                            {
                                // Conversion stores the reciprocal of the entered multiplier: 1000
                                // gives 0.001, and 0.5 gives 2.
                                uofM.Conversion = (float)(1 / float.Parse(m_txtMultiplier.Text.ToString()));
                            }
                            // A zero multiplier, a multiplier of exactly 1 (conversion 1) or a
                            // negative one all get the format error.
                            if ((errorMsg) || (uofM.Conversion == 1)||(uofM.Conversion < 0))
                            {
                                m_errProv.SetError(m_txtMultiplier, Resource.IDS_ADDUNITDIALOG_FORMATERR_TIP_INFO);
                                if (verified)
                                {
                                    m_txtMultiplier.Focus();
                                    verified = false;
                                }
                            }
                        }
                        else
                        {
                            //if we're a new family
                            uofM.Conversion = 1.0f;
                            // set the unit above as its own base unit symbol.
                            uofM.BaseUofMSymbol = m_txtSymbol.Text.ToString();
                        }
                    }
                }
                catch
                {
                    // float.Parse failures, such as empty or non-numeric text, land here with the
                    // same format error as a rejected value.
                    m_errProv.SetError(m_txtMultiplier, Resource.IDS_ADDUNITDIALOG_FORMATERR_TIP_INFO);
                    if (verified)
                    {
                        m_txtMultiplier.Focus();
                        verified = false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any other failure is shown and counts as invalid, so OK leaves the dialog open.
                Library.ShowError(ex, null);
                verified = false;
            }
            return verified;
        }

        #endregion


        private void m_btnOk_Click( object sender, EventArgs e )
        {
            try
            {
                // Only ADD_MODE does any work; any other mode goes straight to closing with OK.
                switch( m_mode )
                {
                    case OpenMode.ADD_MODE:
                        {

                            UnitOfMeasure uOfM = new UnitOfMeasure();

                            bool verified = CheckInputValue(uOfM);
                            // Returning here keeps the dialog open, with the error icons that
                            // CheckInputValue set.
                            if (!verified)
                                return;

                            // If creation throws, the catch shows the error, and the dialog stays
                            // open because DialogResult is never set.
                            m_explorerDlg.metricMgr.CreateUnitOfMeasure(uOfM);
                        }
                        break;
                }

                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch ( Exception ex )
            {
                Library.ShowError( ex, null );
            }
        }

        /// <summary>
        /// Resets the box's error text and places its icon at the middle right with no padding. It
        /// sets a 250 ms blink that only plays when a different error replaces one already shown.
        /// CheckInputValue sets the actual message right after this call.
        /// </summary>
        private void SetErrorProperties(TextBox textEdit)
        {
            m_errProv.SetError( textEdit, null );
            m_errProv.SetIconAlignment( textEdit, ErrorIconAlignment.MiddleRight );
            m_errProv.SetIconPadding( textEdit, 0 );
            m_errProv.BlinkRate = 250;
            m_errProv.BlinkStyle = ErrorBlinkStyle.BlinkIfDifferentError;
        }

        private void m_btnHelp_Click(object sender, EventArgs e)
        {
            ShowHelp();
        }

        private void AddUnitDialog_Activated( object sender, EventArgs e )
        {
            try
            {
                // Runs on every activation, refreshing both lists and keeping the base unit
                // choice when it is still in the list.
                string selectedBaseUnit = m_addUintSelectBaseUnitComboBox.Text;
                LoadUnits();
                if (m_addUintSelectBaseUnitComboBox.Items.Contains(selectedBaseUnit))
                    m_addUintSelectBaseUnitComboBox.SelectedItem = selectedBaseUnit;
                Unit uomDetail = ( Unit )( ( AddUnitDialog )sender ).Tag;
            }
            catch( Exception ex )
            {
                Library.ShowError( ex, null );
            }
        }
        private void m_addUnitNewFamilyCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Checking the box disables the base unit and multiplier inputs, which CheckInputValue
            // ignores in that case in favour of base id 0 and conversion 1.
            if (m_addUnitNewFamilyCheckBox.Checked)
            {
                m_addUintSelectBaseUnitComboBox.Enabled = false;
                m_txtMultiplier.Enabled = false;
                m_labelBaseUnit.Enabled = false;
                m_labelMultiplier.Enabled = false;
            }
            else
            {
                m_addUintSelectBaseUnitComboBox.Enabled = true;
                m_txtMultiplier.Enabled = true;
                m_labelBaseUnit.Enabled = true;
                m_labelMultiplier.Enabled = true;
            }
        }
    }
}
