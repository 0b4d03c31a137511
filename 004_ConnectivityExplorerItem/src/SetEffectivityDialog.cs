/*
 * Shows a modal dialog in which the user sets a begin date and an optional end effectivity date
 * for the selections held by an ISetEffectivityController, with one row per item shown in a
 * DevExpress grid. The constructor hooks up the grid and date-editor events and reads the
 * enableEffectivityEndDate app setting. It then asks the controller to initialize, fills the grid
 * and takes the window title from the controller. On OK, the date-editor texts are pushed to the
 * controller for all selections, grid column errors are checked, and the controller validates
 * before the dialog closes with OK. Cancel resets the controller's effectivity unless
 * SaveChangeOrNot is true.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Connectivity.Explorer.Framework;
using Connectivity.Services.LifeCyclesAndRevisions;
using DevExpress.XtraEditors;

using Autodesk.DataManagement.Client.Framework.Forms;
using DevExpress.XtraGrid.Columns;

namespace Connectivity.Explorer.Item
{
    public class SetEffectivityDialog : ExplorerDialog
    {
        private Button m_okButton;
        private Button m_cancelButton;
        private Button m_helpButton;

        private DevExpress.XtraGrid.Views.Grid.GridView m_setItemEffectGridView;
        private DevExpress.XtraGrid.GridControl m_setItemEffectGridControl;
        private DevExpress.XtraEditors.DateEdit m_beginDateEdit;
        private DevExpress.XtraEditors.DateEdit m_endDateEdit;
        /// <summary>
        /// Set through SaveChangeOrNot; while false, Cancel calls ResetEffectivity on the
        /// controller.
        /// </summary>
        private bool m_saveChangeOrNot;

        private ISetEffectivityController m_controller;
        /// <summary>
        /// Placeholder texts, null until the Load handler runs; SetDatesSelected compares the
        /// editor texts with them, case-insensitively, to tell whether the user picked anything.
        /// </summary>
        private string m_selectDate;
        private string m_none;
        private Label m_lblBeginDate;
        private Label m_lblEndDate;
        private System.ComponentModel.Container components;
        /// <summary>
        /// True only when the app setting is exactly "1"; it decides whether the expire column and
        /// end-date controls are shown and whether an end date is sent to the controller.
        /// </summary>
        private bool m_displayEndEffectivity;
        private Button m_btnNeverExpire;

        public SetEffectivityDialog(ISetEffectivityController controller)
            : base()
        {
            // Must run first, because the event hookups below use controls it creates.
            InitializeComponent();

            // Read the configuration to know if the end effectivity functionality 
            // has to be displayed or not
            m_displayEndEffectivity = ReadEffectivityEndConfiguration();

            m_controller = controller;

            if (m_setItemEffectGridView != null)
            {
                // CellValueChanging clears column errors and InvalidValueException sets one; the
                // OK handler reads these errors to decide whether the dialog may close.
                this.m_setItemEffectGridView.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.m_setItemEffectGridView_CellValueChanging);
                this.m_setItemEffectGridView.InvalidValueException += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(this.m_setItemEffectGridView_InvalidValueException);
            }

            this.m_beginDateEdit.Closed += new DevExpress.XtraEditors.Controls.ClosedEventHandler(this.m_beginDateEdit_Closed);
            this.m_endDateEdit.Closed += new DevExpress.XtraEditors.Controls.ClosedEventHandler(this.m_endDateEdit_Closed);
            this.Load += new EventHandler(SetEffectivityDialog_Load);

            // Initialization comes before Populate so that GetEffectivityGridData returns prepared
            // data.
            m_controller.InitializeEffectivity();
            Populate();
            this.Text = m_controller.GetTitle();
        }

        private void SetEffectivityDialog_Load(object sender, EventArgs e)
        {
            // The editors start out showing the select-date placeholder, which SetDatesSelected
            // treats as "no date chosen".
            m_selectDate = Resource.IDS_SELECT_DATE;
            m_none = Resource.IDS_NONE;
            this.m_beginDateEdit.Text = m_selectDate;
            this.m_endDateEdit.Text = m_selectDate;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetEffectivityDialog));
            this.m_okButton = new System.Windows.Forms.Button();
            this.m_cancelButton = new System.Windows.Forms.Button();
            this.m_helpButton = new System.Windows.Forms.Button();
            this.m_setItemEffectGridControl = new DevExpress.XtraGrid.GridControl();
            this.m_setItemEffectGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.m_beginDateEdit = new DevExpress.XtraEditors.DateEdit();
            this.m_endDateEdit = new DevExpress.XtraEditors.DateEdit();
            this.m_lblBeginDate = new System.Windows.Forms.Label();
            this.m_lblEndDate = new System.Windows.Forms.Label();
            this.m_btnNeverExpire = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.m_setItemEffectGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_setItemEffectGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_beginDateEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_endDateEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // m_okButton
            //
            resources.ApplyResources(this.m_okButton, "m_okButton");
            this.m_okButton.BackColor = System.Drawing.SystemColors.Control;
            this.m_okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_okButton.Name = "m_okButton";
            this.m_helpProviderDialog.SetShowHelp(this.m_okButton, ((bool)(resources.GetObject("m_okButton.ShowHelp"))));
            this.m_okButton.UseVisualStyleBackColor = false;
            this.m_okButton.Click += new System.EventHandler(this.m_okButton_Click);
            // 
            // m_cancelButton
            //
            resources.ApplyResources(this.m_cancelButton, "m_cancelButton");
            this.m_cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_cancelButton.Name = "m_cancelButton";
            this.m_helpProviderDialog.SetShowHelp(this.m_cancelButton, ((bool)(resources.GetObject("m_cancelButton.ShowHelp"))));
            this.m_cancelButton.Click += new System.EventHandler(this.m_cancelButton_Click);
            // 
            // m_helpButton
            //
            resources.ApplyResources(this.m_helpButton, "m_helpButton");
            this.m_helpButton.BackColor = System.Drawing.SystemColors.Control;
            this.m_helpButton.Name = "m_helpButton";
            this.m_helpProviderDialog.SetShowHelp(this.m_helpButton, ((bool)(resources.GetObject("m_helpButton.ShowHelp"))));
            this.m_helpButton.UseVisualStyleBackColor = false;
            this.m_helpButton.Click += new System.EventHandler(this.m_helpButton_Click);
            // 
            // m_setItemEffectGridControl
            //
            resources.ApplyResources(this.m_setItemEffectGridControl, "m_setItemEffectGridControl");
            this.m_setItemEffectGridControl.EmbeddedNavigator.Name = "";
            this.m_setItemEffectGridControl.MainView = this.m_setItemEffectGridView;
            this.m_setItemEffectGridControl.Name = "m_setItemEffectGridControl";
            this.m_helpProviderDialog.SetShowHelp(this.m_setItemEffectGridControl, ((bool)(resources.GetObject("m_setItemEffectGridControl.ShowHelp"))));
            this.m_setItemEffectGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.m_setItemEffectGridView});
            // 
            // m_setItemEffectGridView
            // 
            this.m_setItemEffectGridView.ChildGridLevelName = null;
            this.m_setItemEffectGridView.GridControl = this.m_setItemEffectGridControl;
            this.m_setItemEffectGridView.GroupFormat = null;
            this.m_setItemEffectGridView.GroupPanelText = null;
            this.m_setItemEffectGridView.Name = "m_setItemEffectGridView";
            this.m_setItemEffectGridView.OptionsMenu.EnableColumnMenu = false;
            this.m_setItemEffectGridView.OptionsMenu.EnableFooterMenu = false;
            this.m_setItemEffectGridView.OptionsMenu.EnableGroupPanelMenu = false;
            this.m_setItemEffectGridView.OptionsNavigation.UseTabKey = false;
            this.m_setItemEffectGridView.OptionsView.ShowGroupPanel = false;
            this.m_setItemEffectGridView.ViewCaption = null;
            // 
            // m_beginDateEdit
            // 
            resources.ApplyResources(this.m_beginDateEdit, "m_beginDateEdit");
            this.m_beginDateEdit.Name = "m_beginDateEdit";
            this.m_beginDateEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_helpProviderDialog.SetShowHelp(this.m_beginDateEdit, ((bool)(resources.GetObject("m_beginDateEdit.ShowHelp"))));
            // 
            // m_endDateEdit
            //
            resources.ApplyResources(this.m_endDateEdit, "m_endDateEdit");
            this.m_endDateEdit.Name = "m_endDateEdit";
            this.m_endDateEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_helpProviderDialog.SetShowHelp(this.m_endDateEdit, ((bool)(resources.GetObject("m_endDateEdit.ShowHelp"))));
            // 
            // m_lblBeginDate
            //
            resources.ApplyResources(this.m_lblBeginDate, "m_lblBeginDate");
            this.m_lblBeginDate.Name = "m_lblBeginDate";
            // 
            // m_lblEndDate
            //
            resources.ApplyResources(this.m_lblEndDate, "m_lblEndDate");
            this.m_lblEndDate.Name = "m_lblEndDate";
            // 
            // m_btnNeverExpire
            //
            resources.ApplyResources(this.m_btnNeverExpire, "m_btnNeverExpire");
            this.m_btnNeverExpire.BackColor = System.Drawing.SystemColors.Control;
            this.m_btnNeverExpire.Name = "m_btnNeverExpire";
            this.m_helpProviderDialog.SetShowHelp(this.m_btnNeverExpire, ((bool)(resources.GetObject("m_btnNeverExpire.ShowHelp"))));
            this.m_btnNeverExpire.UseVisualStyleBackColor = false;
            this.m_btnNeverExpire.Click += new System.EventHandler(this.m_btnNeverExpire_Click);
            // 
            // SetEffectivityDialog
            //
            this.AcceptButton = this.m_okButton;
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.SystemColors.Control;
            this.CancelButton = this.m_cancelButton;
            this.Controls.Add(this.m_helpButton);
            this.Controls.Add(this.m_btnNeverExpire);
            this.Controls.Add(this.m_setItemEffectGridControl);
            this.Controls.Add(this.m_cancelButton);
            this.Controls.Add(this.m_endDateEdit);
            this.Controls.Add(this.m_okButton);
            this.Controls.Add(this.m_lblEndDate);
            this.Controls.Add(this.m_lblBeginDate);
            this.Controls.Add(this.m_beginDateEdit);
            this.m_helpProviderDialog.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.HelpKeyword = "ID_psseteffectivityref.htm";
            this.m_helpProviderDialog.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.Name = "SetEffectivityDialog";
            this.m_helpProviderDialog.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            ((System.ComponentModel.ISupportInitialize)(this.m_setItemEffectGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_setItemEffectGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_beginDateEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_endDateEdit.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        public bool SaveChangeOrNot
        {
            get
            {
                return m_saveChangeOrNot;
            }
            set
            {
                m_saveChangeOrNot = value;
            }
        }

        public void Populate()
        {
            // Cleared first, so the grid stays empty rather than keeping old rows when the
            // controller returns something other than a LifeCycleControlledCollection.
            this.m_setItemEffectGridControl.DataSource = null;
            LifeCycleControlledCollection coll = m_controller.GetEffectivityGridData() as LifeCycleControlledCollection;

            if (coll != null)
            {
                this.m_setItemEffectGridView.BeginDataUpdate();
                this.m_setItemEffectGridControl.DataSource = coll;
                this.m_setItemEffectGridView.EndDataUpdate();

                // Runs after binding because the grid's columns come from the bound collection.
                SetGridColumnOptions();
            }
        }

        /// <summary>
        /// Makes every column 100 wide and orders the visible ones as ItemNumber 0, EffectiveDate
        /// 1, ExpireDate 2, hiding all others; the shown columns are read-only, so dates change
        /// only through the editors above the grid.
        /// </summary>
        private void SetGridColumnOptions()
        {
            DevExpress.XtraGrid.Columns.GridColumnCollection cols = this.m_setItemEffectGridView.Columns;

            this.m_setItemEffectGridView.RowHeight = 18;
            this.m_setItemEffectGridView.ShowEditor();

            foreach (DevExpress.XtraGrid.Columns.GridColumn col in cols)
            {
                col.MinWidth = 100;
                col.Width = 100;
                col.OptionsFilter.AllowFilter = true;

                col.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
                col.OptionsColumn.AllowMove = true;
                col.OptionsColumn.AllowSize = true;
                col.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;

                // Field names are matched case-sensitively against the SetEffectivityGridColumns
                // captions.
                if (String.Compare(col.FieldName, SetEffectivityGridColumns.ItemNumber_ColumnCaption) == 0)
                {
                    col.VisibleIndex = 0;
                    col.OptionsColumn.ReadOnly = true;
                    col.OptionsColumn.AllowEdit = false;
                }
                else if (String.Compare(col.FieldName, SetEffectivityGridColumns.EffectiveDate_ColumnCaption) == 0)
                {
                    col.VisibleIndex = 1;
                    col.OptionsColumn.ReadOnly = true;
                    col.OptionsColumn.AllowEdit = false;
                }
                else if (String.Compare(col.FieldName, SetEffectivityGridColumns.ExpireDate_ColumnCaption) == 0)
                {
                    // If the column is visible then perform this operation..
                    if (col.VisibleIndex != -1)
                    {
                        // When the end date is turned off, the column and the three end-date
                        // controls are hidden and the dialog shrinks; for example, a 500 by 300
                        // dialog becomes 400 by 276.
                        if (!m_displayEndEffectivity)
                        {
                            col.VisibleIndex = -1;
                            this.m_endDateEdit.Visible = false;
                            this.m_lblEndDate.Visible = false;
                            this.m_btnNeverExpire.Visible = false;
                            // We are deleting a column which is 100 wide hence we will decrement width
                            this.Width = this.Width - 100;
                            // 24 is the height of blank row below the items, subtract it
                            // as below it is overlapping with the command buttons.
                            this.Height = this.Height - 24;
                        }
                        else
                        {
                            col.VisibleIndex = 2;
                        }
                        // Do not replace above two statements under else part, that will not
                        // execute (i.e, do not execute when m_displayEndEffectivity is true)
                        // other statements as they are displayed always for Expire End Date column..   
                        col.OptionsColumn.ReadOnly = true;
                        col.OptionsColumn.AllowEdit = false;
                    }
                }
                else
                {
                    // hide all other columns
                    col.VisibleIndex = -1;
                }
            }
        }

        void m_setItemEffectGridView_CellValueChanging(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            // Clears the mark as soon as the user edits, so an earlier invalid entry no longer
            // blocks OK.
            this.m_setItemEffectGridView.ClearColumnErrors();
        }

        void m_setItemEffectGridView_InvalidValueException(object sender, DevExpress.XtraEditors.Controls.InvalidValueExceptionEventArgs e)
        {
            GridColumn column = this.m_setItemEffectGridView.FocusedColumn;

            // NoAction suppresses the grid's own error handling; the column error is set instead,
            // and the OK handler checks it.
            e.ExceptionMode = DevExpress.XtraEditors.Controls.ExceptionMode.NoAction;
            this.m_setItemEffectGridView.SetColumnError(column, Resource.IDS_EFFECTIVITY_CELLERROR);
        }

        void m_okButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The designer gives m_okButton DialogResult.OK, so None is set first to keep the
                // dialog open on every path that returns early or fails.
                this.DialogResult = DialogResult.None;
                // Pushes the editor dates to the controller; DateTime.Parse there throws
                // FormatException for text that is not a date, which the catch below turns into a
                // message.
                bool areDatesSelected = SetDatesSelected();

                if (areDatesSelected)
                {
                    string errorInfo = string.Empty;
                    string errorMessage = string.Empty;
                    long[] itemMasterId = null;
                    DateTime[] Effectivity = null;
                    DateTime[] EndEffectivity = null;

                    #region Search through all columns that are invalid

                    //sometimes invalid date entered in celss, user goes from cell to cell after entering an invalid date in that case we canot
                    //allow ok or apply
                    //Initialize all this data so we are able to search the cells.
                    string cellError = Resource.IDS_EFFECTIVITY_CELLERROR;
                    // Columns are taken by collection index, not visible index; each error text is
                    // compared with the same resource string that SetColumnError uses.
                    string cellErrorCol1 = this.m_setItemEffectGridView.GetColumnError(this.m_setItemEffectGridView.Columns[1]);
                    string cellErrorCol2 = this.m_setItemEffectGridView.GetColumnError(this.m_setItemEffectGridView.Columns[2]);

                    if ((cellErrorCol1 != null && cellErrorCol1.Equals(cellError)) || (cellErrorCol2 != null && cellErrorCol2.Equals(cellError)))
                    {
                        // DialogResult is still None here, so the dialog stays open with no
                        // message.
                        return;
                    }

                    #endregion

                    // Only the two message outputs are used here; the item ids and date arrays are
                    // ignored.
                    if (m_controller.ValidateEffectivity(out errorMessage, out errorInfo, out itemMasterId, out Effectivity, out EndEffectivity))
                    {
                        this.DialogResult = DialogResult.OK;
                        this.Close();
                    }
                    else
                    {
                        Library.ShowError(errorInfo, errorMessage);
                    }
                }
                else
                {
                    // With no date chosen, the dialog closes with OK and no validation.
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
            }
            catch (FormatException formatErr)
            {
                // Text in a date editor that is not a date keeps the dialog open with a message.
                MessageBox.Show(this, formatErr.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception err)
            {
                // Any exception other than FormatException reaches the caller of the click
                // handler.
                throw err;
            }
        }

        void m_helpButton_Click(object sender, EventArgs e)
        {
            this.ShowHelp();
        }

        void m_cancelButton_Click(object sender, EventArgs e)
        {
            if (!m_saveChangeOrNot)
            {
                // Undoes controller changes made while the dialog was open, unless the caller
                // asked for them to be kept.
                m_controller.ResetEffectivity();
            }
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Method to determine that user has entered something. If not, reset to the select-date text.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_endDateEdit_Closed(object sender, DevExpress.XtraEditors.Controls.ClosedEventArgs e)
        {
            DateEdit dateEdit = sender as DateEdit;
            // Focus moves to the grid before the check; empty text left after the popup closes is
            // replaced by the placeholder, so SetDatesSelected treats it as "no date chosen".
            m_setItemEffectGridControl.Focus();

            if (dateEdit.Text.Length == 0)
            {
                dateEdit.SelectionLength = 0;
                dateEdit.Text = m_selectDate;
            }
        }

        /// <summary>
        /// Method to determine that user has entered something. If not, reset to the select-date text.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_beginDateEdit_Closed(object sender, DevExpress.XtraEditors.Controls.ClosedEventArgs e)
        {
            DateEdit dateEdit = sender as DateEdit;
            // Same handling as the end-date editor: empty text is put back to the placeholder.
            m_setItemEffectGridControl.Focus();

            if (dateEdit.Text.Length == 0)
            {
                dateEdit.SelectionLength = 0;
                dateEdit.Text = m_selectDate;
            }
        }

        /// <summary>
        /// Returns true if at least one date was sent to the controller. For example, if the begin
        /// editor still shows the placeholder and the end editor shows m_none with the end date
        /// turned on, DateTime.MinValue is sent as the end date and the result is true.
        /// </summary>
        private bool SetDatesSelected()
        {
            bool setDates = false;
            string selectedBeginDateEdit = m_beginDateEdit.Text;
            string selectedEndDateEdit = m_endDateEdit.Text;

            // Any text other than the placeholder is parsed with the current culture, so
            // unparsable text throws FormatException here, before any end date is set.
            if (String.Compare(selectedBeginDateEdit, m_selectDate, true) != 0)
            {
                m_controller.SetAllSelectionsEffectivityStartDate(DateTime.Parse(selectedBeginDateEdit));
                setDates = true;
            }

            // Display end effectivity only when the configuration is made...
            if (m_displayEndEffectivity && String.Compare(selectedEndDateEdit, m_none, true) == 0)
            {
                // DateTime.MinValue is the value sent when the editor holds the m_none text set by
                // m_btnNeverExpire_Click.
                m_controller.SetAllSelectionsEffectivityEndDate(DateTime.MinValue);
                setDates = true;
            }
            else if (m_displayEndEffectivity && String.Compare(selectedEndDateEdit, m_selectDate, true) != 0)
            {
                m_controller.SetAllSelectionsEffectivityEndDate(DateTime.Parse(selectedEndDateEdit));
                setDates = true;
            }

            return setDates;
        }

        /// <summary>
        /// Method to Read the configuration for Effectivity functionality...
        /// </summary>
        /// <returns></returns>
        private bool ReadEffectivityEndConfiguration()
        {
            string configValue = "0";
            bool isEndDateEnabled = false;

            // Read the configuration
            configValue =
               System.Configuration.ConfigurationManager.AppSettings[
                  "enableEffectivityEndDate"];
            // Only an exact "1" turns the end date on; a missing key, "0", "true", " 1" and any
            // other value all turn it off.
            if (configValue == null)
            {
                isEndDateEnabled = false;
            }
            else if (configValue == "0")
            {
                isEndDateEnabled = false;
            }
            else if (configValue == "1")
            {
                isEndDateEnabled = true;
            }
            else
            {
                isEndDateEnabled = false;
            }

            return isEndDateEnabled;
        }

        private void m_btnNeverExpire_Click(object sender, EventArgs e)
        {
            // The m_none text set here is matched by SetDatesSelected, which sends
            // DateTime.MinValue as the end date.
            m_setItemEffectGridControl.Focus();
            m_endDateEdit.Text = m_none;
        }
    }
}
