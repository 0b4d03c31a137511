/*
 * Lists the vault's units of measure and lets the user add units or unit families through
 * sub-dialogs and delete the selected unit. Every change goes through metricMgr. After a
 * successful add or any delete attempt, the list is rebuilt from the server, so the rows always
 * match the last successful read. The Delete button follows the selection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Connectivity.Explorer.Framework;
using Connectivity.Services.Item;
using Autodesk.DataManagement.Client.Framework.Forms;

namespace Connectivity.Explorer.Item.Admin
{
    /// <summary>
    /// Lists the vault's units of measure (name, symbol, factor to the base unit, base unit) and
    /// adds and deletes them; the add dialogs reach the units through metricMgr.
    /// </summary>
    public class ManageUnitsDialog : ExplorerDialog
    {
        /// <summary>
        /// The field is public so AddUnitDialog and AddFamilyDialog, which receive this dialog, can
        /// use the same manager. ShowAndReload clears it before each reload that follows an add.
        /// </summary>
        public MetricMgr metricMgr = new MetricMgr();

        private ListView m_unitsListView = new ListView();
        private Button m_newButton = new Button();
        private Button m_newFamilyButton = new Button();
        private Button m_deleteButton = new Button();
        private Button m_closeButton = new Button();

        public ManageUnitsDialog()
        {
            Text = Resource.IDS_MANAGEUINTSDIALOG_FORM_TITLE;
            HelpKeyword = "ID_psadminmanageunitsref.htm";
            ClientSize = new Size(560, 340);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = false;

            m_unitsListView.View = View.Details;
            m_unitsListView.FullRowSelect = true;
            m_unitsListView.MultiSelect = false;
            m_unitsListView.Location = new Point(12, 12);
            m_unitsListView.Size = new Size(420, 316);
            m_unitsListView.Columns.Add(Resource.IDS_MANAGEUNITSDIALOG_NAME_GRIDCOLUMN_CAPTION, 140);
            m_unitsListView.Columns.Add(Resource.IDS_MANAGEUNITSDIALOG_SYMBOL_GRIDCOLUMN_CAPTION, 70);
            m_unitsListView.Columns.Add(Resource.IDS_MANAGEUINTSDIALOG_FACTOR_GRIDCOLUMN_CAPTION, 90);
            m_unitsListView.Columns.Add(Resource.IDS_MANAGEUINTSDIALOG_BASEUOFMID_GRIDCOLUMN_CAPTION, 100);
            // Each change of selection re-runs UpdateButtons.
            m_unitsListView.SelectedIndexChanged += delegate { UpdateButtons(); };

            AddButton(m_newButton, Resource.IDS_MANAGEUNITDIALOG_BUTTON_NEW, 12);
            AddButton(m_newFamilyButton, "New Family...", 42);
            AddButton(m_deleteButton, "Delete", 72);
            AddButton(m_closeButton, "Close", 304);
            // Close returns OK and also answers Escape, and this dialog holds no unsaved changes
            // when it closes.
            m_closeButton.DialogResult = DialogResult.OK;
            CancelButton = m_closeButton;
            Controls.Add(m_unitsListView);

            m_newButton.Click += delegate { ShowAndReload(new AddUnitDialog(this)); };
            m_newFamilyButton.Click += delegate { ShowAndReload(new AddFamilyDialog(this)); };
            m_deleteButton.Click += new EventHandler(m_deleteButton_Click);

            // The list is filled on Load rather than in the constructor, so it is filled when the
            // dialog first opens.
            Load += delegate { LoadUnits(); };
        }

        /// <summary>The unit selected in the list, or null.</summary>
        public UnitOfMeasure SelectedUnit
        {
            get
            {
                // MultiSelect is off, so Count is 0 or 1. With no selection, or a row whose Tag is
                // not a UnitOfMeasure, the result is null.
                return m_unitsListView.SelectedItems.Count == 1 ? m_unitsListView.SelectedItems[0].Tag as UnitOfMeasure : null;
            }
        }

        private void AddButton(Button button, string text, int top)
        {
            button.Text = text;
            button.Location = new Point(444, top);
            button.Size = new Size(104, 23);
            Controls.Add(button);
        }

        private void ShowAndReload(ExplorerDialog dialog)
        {
            // The dialog passed in is disposed here whatever it returns. Only OK clears metricMgr
            // and reloads the list.
            using (dialog)
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    metricMgr.Clear();
                    LoadUnits();
                }
            }
        }

        private void LoadUnits()
        {
            try
            {
                // Units are indexed by Id first so that each row can name its base unit. Example:
                // a unit whose BaseUnitOfMeasureId is 3 shows the name of unit 3, or an empty cell
                // when no unit has that Id.
                Dictionary<long, UnitOfMeasure> byId = new Dictionary<long, UnitOfMeasure>();
                List<UnitOfMeasure> units = metricMgr.GetAllUnitsOfMeasure();
                foreach (UnitOfMeasure unit in units)
                {
                    // The indexer overwrites, so when Ids repeat, the last unit with that Id is
                    // used.
                    byId[unit.Id] = unit;
                }
                // The rows are cleared only after the fetch succeeds, so a failed load leaves the
                // old rows on screen.
                m_unitsListView.Items.Clear();
                foreach (UnitOfMeasure unit in units)
                {
                    UnitOfMeasure baseUnit;
                    byId.TryGetValue(unit.BaseUnitOfMeasureId, out baseUnit);
                    ListViewItem item = new ListViewItem(new string[] {
                        unit.UnitName, unit.Abbreviation, unit.ConversionFactor.ToString(), baseUnit == null ? string.Empty : baseUnit.UnitName });
                    // Tag keeps the unit so that SelectedUnit can return it.
                    item.Tag = unit;
                    m_unitsListView.Items.Add(item);
                }
            }
            catch (Exception ex)
            {
                Library.ShowError(ex, Resource.IDS_ALLUNITSOFMEASURE_EXCEPTION);
            }
            // This runs outside the try, so the Delete button is reset even when loading fails.
            UpdateButtons();
        }

        private void UpdateButtons()
        {
            m_deleteButton.Enabled = SelectedUnit != null;
        }

        /// <summary>Deletes the selected unit after asking; the server refuses a base unit other units use.</summary>
        private void m_deleteButton_Click(object sender, EventArgs e)
        {
            UnitOfMeasure unit = SelectedUnit;
            if (unit == null)
            {
                return;
            }
            // Any answer other than Yes leaves the unit in place.
            if (Library.ShowMessage(string.Format(Resource.IDS_MANAGEUINTSDIALOG_DELETEUNIT_MESSAGE, unit.UnitName),
                Resource.IDS_MANAGEUINTSDIALOG_DELETEUNIT_MESSAGE_TITLE,
                Autodesk.DataManagement.Client.Framework.Forms.Currency.ButtonConfiguration.YesNo) != DialogResult.Yes)
            {
                return;
            }
            try
            {
                metricMgr.DeleteUnitOfMeasure(unit.Id);
            }
            catch (Exception ex)
            {
                // A failed delete is reported, and the list reloads either way to show what the
                // server now holds.
                Library.ShowError(ex, Resource.IDS_MANAGEUINTSDIALOG_DELETEUNITRES_MESSAGE_TITLE);
            }
            LoadUnits();
        }
    }
}
