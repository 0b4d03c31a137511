/*
 * Provides a dialog where the user builds an ordered list of up to three watermark entries, each
 * either an item or file property definition or a piece of free text. The constructor reads the
 * stored selection from the parameter object's proxy as parallel arrays. It splits every known
 * property definition into those already chosen, which are shown in the owner-drawn list box, and
 * those still available, which fill the image combo box under group header rows. Add and delete
 * move definitions between the available lists and the list box and keep the combo box in step,
 * while move up and move down only reorder the list box. UpdateAllButtonsEnabled runs after most
 * changes to enforce the entry limit and input rules. The OK handler writes the list back to the
 * proxy and builds a joined display text.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using Connectivity.Explorer.Framework;

namespace Connectivity.Explorer.Item.Admin
{
    using WatermarkPropDefList = List<WatermarkPropDef>;
    using ILongArray = List<long>;

    /// <summary>
    /// Provides a dialog to create and modify watermarks containing property
    /// values and free text entries.
    /// </summary>
    public partial class WatermarkTextEntryDialog : ExplorerDialog
    {
        /// <summary>
        /// The list of item properties not yet chosen for watermarking.
        /// </summary>
        WatermarkPropDefList m_availableItemWatermarkPropDefs = null;

        /// <summary>
        /// The list of file properties not yet chosen for watermarking.
        /// </summary>
        WatermarkPropDefList m_availableFileWatermarkPropDefs = null;

        /// <summary>
        /// The list of available item properties with property ids.
        /// </summary>
        WatermarkPropDefList m_allItemWatermarkPropDefs = null;

        /// <summary>
        /// The list of available file properties with property ids.
        /// </summary>
        WatermarkPropDefList m_allFileWatermarkPropDefs = null;

        /// <summary>
        /// Interface to the watermarking parameter explorer object.
        /// </summary>
        WatermarkingParameterExplorerObject m_wtParaExpObj = null;

        /// <summary>
        /// Maximum number of characters watermark dialog can accept.
        /// </summary>
        private int m_maxLength;

        /// <summary>
        /// Initializes a new instance of the WatermarkTextEntryDialog class.
        /// </summary>
        /// <param name="wtParaExpObj">Watermarking parameter explorer object.</param>
        /// <param name="maxLength">Maximum number of characters watermark dialog can accept.</param>
        public WatermarkTextEntryDialog(WatermarkingParameterExplorerObject wtParaExpObj, int maxLength)
        {
            // InitializeComponent must come first because it creates every control and wires the
            // handlers. Checking the property radio button therefore already raises
            // OnRadioButtonCheckedChanged, which enables the combo box and disables the free-text
            // box.
            InitializeComponent();
            this.m_propertyRadioButton.Checked = true;
            this.m_wtParaExpObj = wtParaExpObj;
            this.m_maxLength = maxLength;
            // The parameter object's State is appended to the caption loaded from resources.
            Text += m_wtParaExpObj.State;
            // Each "all" list must be filled before InitializeWatermarkDisplayListBox runs,
            // because that method looks up the stored ids in these lists. Each "available" list is
            // the same definitions minus those already stored in the proxy.
            this.m_allItemWatermarkPropDefs = WatermarkUtils.GetWatermarkPropDefs("ITEM");
            this.m_availableItemWatermarkPropDefs = GetAvailableWatermarkPropDefs("ITEM", m_allItemWatermarkPropDefs);
            this.m_allFileWatermarkPropDefs = WatermarkUtils.GetWatermarkPropDefs("FILE");
            this.m_availableFileWatermarkPropDefs = GetAvailableWatermarkPropDefs("FILE", m_allFileWatermarkPropDefs);
            // The images must be loaded before the combo box is populated and before the button
            // image indexes are set. The list box row height is taken from the combo box, so the
            // combo box comes before the list box setup.
            InitializeImageList();
            PopulateImageComboBox();
            InitializeWatermarkDisplayListBox();
            SetToolTip();
            // Button states are computed last, once both the list box and the combo box hold their
            // initial contents.
            this.UpdateAllButtonsEnabled();
        }

        #region Private methods

        /// <summary>
        /// Gets the list of watermark property definitions that are not chosen for watermarking.
        /// </summary>
        /// <param name="entityClassId">Class id of the entity.</param>
        /// <param name="wmPropDefs">List of watermarked property definitions.</param>
        /// <returns>The list of watermark property definitions that are not chosen for watermarking.</returns>
        private WatermarkPropDefList GetAvailableWatermarkPropDefs(string entityClassId, WatermarkPropDefList wmPropDefs)
        {
            // A null source list yields null rather than an empty list.
            if (wmPropDefs == null)
            {
                return null;
            }

            // The proxy keeps the chosen properties as two parallel arrays: entry i pairs
            // propDefIds[i] with entClassIds[i].
            long[] propDefIds = m_wtParaExpObj.GetProxy().PropertyDefId;
            string[] entClassIds = m_wtParaExpObj.GetProxy().EntClassIdArray;

            WatermarkPropDefList availableWaterMarkPropDefs = 
                new WatermarkPropDefList();

            bool bProceed = false;

            // for each watermark property definition that has a valid property id
            foreach (WatermarkPropDef wmPropDef in wmPropDefs)
            {
                // Definitions whose id is zero or negative are never offered as available.
                if (wmPropDef.VaultPropDef.Id > 0)
                {
                    bProceed = true;

                    // If either array is missing or their lengths differ, nothing counts as
                    // stored, so every definition with a positive id stays available.
                    if (propDefIds != null && entClassIds != null && (propDefIds.Length == entClassIds.Length))
                    {
                        for (int i = 0; i < propDefIds.Length; i++)
                        {
                            // A match needs both the id and the class id. For example, with stored
                            // ids {12, 40} and classes {"ITEM", "FILE"}, the ITEM definition 12 is
                            // excluded, while an ITEM definition with id 40 stays available.
                            if (wmPropDef.VaultPropDef.Id == propDefIds[i] && entClassIds[i] == entityClassId)
                            {
                                bProceed = false;
                                break;
                            }
                        }
                    }

                    if (bProceed)
                    {
                        availableWaterMarkPropDefs.Add(wmPropDef);
                    }
                }
            }

            // The result is a new list that keeps the order of wmPropDefs. Later adds and deletes
            // change this list without touching the "all" list.
            return availableWaterMarkPropDefs;
        }

        /// <summary>
        /// Gets the watermark property definition with the specified property id.
        /// </summary>
        /// <param name="propDefId">Property definition id.</param>
        /// <param name="entityClassId">Class id of the entity.</param>
        /// <returns>Watermark property definition with the specified property
        /// id and entity class id; otherwise, null.</returns>
        private WatermarkPropDef GetWatermarkTextPropertyDefinition(long propDefId, string entityClassId)
        {
            // The lookup searches the full definition list for the class, so it also finds
            // definitions that were already chosen.
            WatermarkPropDef wmPropDef = null;

            // The class id is compared exactly, and any class id other than "ITEM" or "FILE" gives
            // null. Within a class, the first definition whose id matches wins.
            if (entityClassId == "ITEM")
            {
                foreach (WatermarkPropDef itemWatermarkPropDef in m_allItemWatermarkPropDefs)
                {
                    if (propDefId == itemWatermarkPropDef.VaultPropDef.Id)
                    {
                        wmPropDef = itemWatermarkPropDef;
                        break;
                    }
                }
            }
            else if (entityClassId == "FILE")
            {
                foreach (WatermarkPropDef fileWatermarkPropDef in m_allFileWatermarkPropDefs)
                {
                    if (propDefId == fileWatermarkPropDef.VaultPropDef.Id)
                    {
                        wmPropDef = fileWatermarkPropDef;
                        break;
                    }
                }
            }

            return wmPropDef;
        }

        /// <summary>
        /// Initialize the watermark display list box.
        /// </summary>
        private void InitializeWatermarkDisplayListBox()
        {
            // Owner drawing lets OnWatermarkTextDisplayDrawItem paint each row with a property
            // icon. Rows are made two pixels shorter than the combo box.
            this.m_watermarkTextDisplayListBox.DrawMode = DrawMode.OwnerDrawFixed;
            this.m_watermarkTextDisplayListBox.ItemHeight = this.m_propertyImageComboBoxEdit.Height - 2;
            // The list box is rebuilt from the proxy state, so anything already in it is
            // discarded.
            this.m_watermarkTextDisplayListBox.Items.Clear();

            // add the chosen property values to watermark display list box
            long[] propDefIds = m_wtParaExpObj.GetProxy().PropertyDefId;
            string[] entClassIds = m_wtParaExpObj.GetProxy().EntClassIdArray;
            // The stored properties are added first, in stored order. An id that no longer
            // resolves to a definition is skipped silently.
            if (propDefIds != null && entClassIds != null && (entClassIds.Length == propDefIds.Length))
            {
                for (int i = 0; i < propDefIds.Length; i++)
                {
                    WatermarkPropDef wmPropDef = GetWatermarkTextPropertyDefinition(propDefIds[i], entClassIds[i]);
                    if (wmPropDef != null)
                    {
                        this.m_watermarkTextDisplayListBox.Items.Add(wmPropDef);
                    }
                }
            }

            // add the free text entries to watermark display list box
            string[] freeTextEntries = m_wtParaExpObj.GetProxy().FreeTextArray;
            // Free-text entries and their ranks are parallel arrays. A rank is the entry's
            // position in the whole combined list, as recorded by the OK handler.
            int[] freeTextRanks = m_wtParaExpObj.GetProxy().FreeTextRankArray;
            if (freeTextEntries != null && freeTextRanks != null)
            {
                // The ranks were recorded in ascending order, so inserting them in array order
                // rebuilds the original interleaving. For example, a saved list [A, "Draft", B]
                // stores properties A and B and the text "Draft" with rank 1. Reloading adds A and
                // B, then inserts "Draft" at index 1, which gives [A, "Draft", B].
                for (int i = 0; i < freeTextEntries.Length; i++)
                {
                    string txt = freeTextEntries[i];
                    // Empty free-text strings are not shown.
                    if (txt != string.Empty)
                    {
                        m_watermarkTextDisplayListBox.Items.Insert(freeTextRanks[i], txt);
                    }
                }
            }
        }

        /// <summary>
        /// Initializes the image list.
        /// </summary>
        private void InitializeImageList()
        {
            // The order of these images fixes their indexes. Index 0 is the system-property icon
            // and 1 the user-defined icon, both used by the draw handler. Indexes 2 to 5 are
            // assigned to the buttons below.
            this.m_waterMarkImageList.Images.Add(Resource.PropertyTypeSystem_16);
            this.m_waterMarkImageList.Images.Add(Resource.PropertyTypeUserDefined_16);
            this.m_waterMarkImageList.Images.Add(FrameworkImages.GetImage(FrameworkImages.ImageIds16.ArrowUp));
            this.m_waterMarkImageList.Images.Add(FrameworkImages.GetImage(FrameworkImages.ImageIds16.ArrowDown));
            this.m_waterMarkImageList.Images.Add(Resource.RemoveWaterMarkItem_16);
            this.m_waterMarkImageList.Images.Add(Resource.AddWaterMarkItem_16);

            this.m_moveUpButton.ImageIndex = 2;
            this.m_moveDownButton.ImageIndex = 3;
            this.m_deleteButton.ImageIndex = 4;
            this.m_addButton.ImageIndex = 5;
        }

        /// <summary>
        /// Sets the tool tip for buttons.
        /// </summary>
        private void SetToolTip()
        {
            // Each of the four image-only buttons gets its text from resources as a tooltip.
            string moveUp = Resource.IDS_ITEMLIFECYCLEWATERMARKTEXTDIALOG_BUTTON_TOOLTIP_MOVEUP;
            this.m_watermarkToolTip.SetToolTip(this.m_moveUpButton, moveUp);

            string moveDown = Resource.IDS_ITEMLIFECYCLEWATERMARKTEXTDIALOG_BUTTON_TOOLTIP_MOVEDOWN;
            this.m_watermarkToolTip.SetToolTip(this.m_moveDownButton, moveDown);

            string deleteButtonTip = Resource.IDS_ITEMLIFECYCLEWATERMARKTEXTDIALOG_BUTTON_TOOLTIP_DELETE;
            this.m_watermarkToolTip.SetToolTip(this.m_deleteButton, deleteButtonTip);

            string addButtonTip = Resource.IDS_ITEMLIFECYCLEWATERMARKTEXTDIALOG_BUTTON_TOOLTIP_ADD;
            this.m_watermarkToolTip.SetToolTip(this.m_addButton, addButtonTip);
        }

        /// <summary>
        /// Populates the image combo box with item and file properties
        /// that are not yet chosen for watermarking.
        /// </summary>
        private void PopulateImageComboBox()
        {
            // store the currently selected item
            string fileString = "-- " + Resource.IDS_ITEMLIFECYCLEWATERMARKTEXTDIALOG_FILEPROPERTIES + " --";
            // The current selection is remembered so that the same entry can be reselected after
            // the rebuild. Nothing is remembered when the first row, which is a header row, is
            // selected or when there is at most one row.
            DevExpress.XtraEditors.Controls.ImageComboBoxItem oldSelectedItem = null;
            if (this.m_propertyImageComboBoxEdit.Properties.Items != null &&
                this.m_propertyImageComboBoxEdit.Properties.Items.Count > 1 && this.m_propertyImageComboBoxEdit.SelectedIndex != 0)
            {
                oldSelectedItem = this.m_propertyImageComboBoxEdit.SelectedItem as DevExpress.XtraEditors.Controls.ImageComboBoxItem;
            }

            // The capacity allows for two header rows plus one row per available definition. For
            // example, 3 item and 2 file definitions give 7.
            int capacity = 2 + m_availableItemWatermarkPropDefs.Count
                + m_availableFileWatermarkPropDefs.Count;
            List<DevExpress.XtraEditors.Controls.ImageComboBoxItem> items =
                new List<DevExpress.XtraEditors.Controls.ImageComboBoxItem>(capacity);

            // A header row is added only when its group has definitions. A header's value is its
            // own string, not a WatermarkPropDef, so selecting a header leaves the Add button
            // disabled.
            if (m_availableItemWatermarkPropDefs.Count > 0)
            {
                string itemString = "-- " + Resource.IDS_ITEMLIFECYCLEWATERMARKTEXTDIALOG_ITEMPROPERTIES + " --";
                DevExpress.XtraEditors.Controls.ImageComboBoxItem item = new DevExpress.XtraEditors.Controls.ImageComboBoxItem(itemString, itemString);
                items.Add(item);
                WatermarkUtils.AddWatermarkPropDefsToComboBox(ref items, m_availableItemWatermarkPropDefs, this.m_waterMarkImageList);
            }

            if (m_availableFileWatermarkPropDefs.Count > 0)
            {
                DevExpress.XtraEditors.Controls.ImageComboBoxItem fileItem =
                    new DevExpress.XtraEditors.Controls.ImageComboBoxItem(fileString, fileString);
                items.Add(fileItem);
                WatermarkUtils.AddWatermarkPropDefsToComboBox(ref items, m_availableFileWatermarkPropDefs, this.m_waterMarkImageList);
            }

            // update the items in the property image combo box
            this.m_propertyImageComboBoxEdit.Properties.Items.BeginUpdate();
            // Clearing and refilling happen between BeginUpdate and EndUpdate. Index 0 is then
            // selected as the default, which is a header row whenever any definition is available.
            this.m_propertyImageComboBoxEdit.Properties.Items.Clear();
            this.m_propertyImageComboBoxEdit.Properties.Items.AddRange(items);
            this.m_propertyImageComboBoxEdit.SelectedIndex = 0;
            this.m_propertyImageComboBoxEdit.Properties.Items.EndUpdate();

            // set the same selected item as before
            if (oldSelectedItem != null)
            {
                DevExpress.XtraEditors.Controls.ImageComboBoxItem matcheditem = null;
                // Rows are matched by Description. The file header matches on its text alone. A
                // property row must also have the same EntityClassId, ignoring case, so an item
                // and a file property with the same description stay distinct.
                foreach (DevExpress.XtraEditors.Controls.ImageComboBoxItem comboboxitem in this.m_propertyImageComboBoxEdit.Properties.Items)
                {
                    if (comboboxitem != null && string.Compare(comboboxitem.Description, oldSelectedItem.Description) == 0)
                    {
                        if (string.Compare(oldSelectedItem.Description, fileString) == 0)
                        {
                            matcheditem = comboboxitem;
                            break;
                        }
                        else
                        {
                            WatermarkPropDef comboboxpropdef = comboboxitem.Value as WatermarkPropDef;
                            WatermarkPropDef oldselectedpropdef = oldSelectedItem.Value as WatermarkPropDef;
                            if (comboboxpropdef != null && oldselectedpropdef != null &&
                                string.Compare(comboboxpropdef.EntityClassId, oldselectedpropdef.EntityClassId, true) == 0)
                            {
                                matcheditem = comboboxitem;
                                break;
                            }
                        }
                    }
                }

                // match found
                if (matcheditem != null)
                {
                    this.m_propertyImageComboBoxEdit.SelectedItem = matcheditem;
                }
            }
        }

        /// <summary>
        /// Updates the state of all buttons in the dialog.
        /// </summary>
        private void UpdateAllButtonsEnabled()
        {
            // Moving down needs at least two rows, exactly one selected row, and that row must not
            // be the last. For example, with 3 rows and index 2 selected, the button is disabled.
            this.m_moveDownButton.Enabled = this.m_watermarkTextDisplayListBox.Items.Count > 1 &&
                this.m_watermarkTextDisplayListBox.SelectedIndex != (this.m_watermarkTextDisplayListBox.Items.Count - 1) &&
                this.m_watermarkTextDisplayListBox.SelectedItems.Count == 1;

            // The check on SelectedItems.Count also covers the case where nothing is selected and
            // SelectedIndex is -1.
            this.m_moveUpButton.Enabled = (this.m_watermarkTextDisplayListBox.SelectedIndex != 0) && this.m_watermarkTextDisplayListBox.SelectedItems.Count == 1;
            this.m_deleteButton.Enabled = this.m_watermarkTextDisplayListBox.SelectedItems.Count == 1;

            // The list holds at most three entries, so Add is enabled only while the count is
            // below 3. In property mode, Add also needs a real definition selected, not a header
            // row.
            if (this.m_propertyRadioButton.Checked)
            {
                WatermarkPropDef watermarkPropDef = this.m_propertyImageComboBoxEdit.EditValue as WatermarkPropDef;
                if (watermarkPropDef == null)
                {
                    this.m_addButton.Enabled = false;
                }
                else
                {
                    this.m_addButton.Enabled = this.m_watermarkTextDisplayListBox.Items.Count < 3;
                }
            }
            else
            {
                // In free-text mode, the text must be non-empty and no longer than m_maxLength.
                // This matches the check in m_freeTextTextBox_TextChanged.
                if ((this.m_freeTextTextBox.Text == string.Empty) || this.m_freeTextTextBox.Text.Length > this.m_maxLength)
                {
                    this.m_addButton.Enabled = false;
                }
                else
                {
                    this.m_addButton.Enabled = this.m_watermarkTextDisplayListBox.Items.Count < 3;
                }
            }

            // OK needs at least one entry.
            this.m_okButton.Enabled = this.m_watermarkTextDisplayListBox.Items.Count > 0;
        }

        /// <summary>
        /// Occurs when the checked state of a radio button changes.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">The event data.</param>
        private void OnRadioButtonCheckedChanged(object sender, EventArgs e)
        {
            // Both radio buttons share this handler. The result depends only on the property
            // button's state, so getting two events when the user switches buttons is harmless.
            if (this.m_propertyRadioButton.Checked)
            {
                this.m_propertyImageComboBoxEdit.Enabled = true;
                this.m_freeTextTextBox.Enabled = false;
            }
            else
            {
                this.m_propertyImageComboBoxEdit.Enabled = false;
                this.m_freeTextTextBox.Enabled = true;
            }
        }

        /// <summary>
        /// Occurs when the OK button is clicked.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">The event data.</param>
        private void m_okButton_Click(object sender, EventArgs e)
        {
            // All four lists are filled in list-box order. Property ids and class ids are kept
            // parallel, and free texts and ranks are kept parallel.
            ILongArray propDefIds = new ILongArray();
            List<string> freeTextEntries = new List<string>();
            List<string> txtClassIdEntries = new List<string>();
            List<int> freeTextRanks = new List<int>();

            int count = this.m_watermarkTextDisplayListBox.Items.Count;
            string txtDisplay = string.Empty;
            // Entries are joined with " . ", and property names are wrapped in square brackets.
            string middle = ".";
            string middleWithBlank = " ";
            string left = "[";
            string right = "]";

            // For example, the list [Title property, "Draft", Rev property] stores both property
            // ids with their class ids, the free text {"Draft"} with ranks {1}, and the display
            // text "[Title] . Draft . [Rev]".
            for (int i = 0; i < count; i++)
            {
                WatermarkPropDef wtPropDef = m_watermarkTextDisplayListBox.Items[i] as WatermarkPropDef;
                // watermark text is a property value
                if (wtPropDef != null)
                {
                    propDefIds.Add(wtPropDef.VaultPropDef.Id);
                    txtClassIdEntries.Add(wtPropDef.EntityClassId);
                    if (txtDisplay == string.Empty)
                    {
                        txtDisplay = left + wtPropDef.VaultPropDef.DisplayName + right;
                    }
                    else
                    {
                        txtDisplay += middleWithBlank + middle + middleWithBlank
                            + left + wtPropDef.VaultPropDef.DisplayName + right;
                    }
                }
                else if (m_watermarkTextDisplayListBox.Items[i].ToString() != string.Empty)
                {
                    freeTextEntries.Add(m_watermarkTextDisplayListBox.Items[i].ToString());
                    // The rank is the index in the whole list, not among the free-text entries
                    // only. This is the position InitializeWatermarkDisplayListBox inserts the
                    // text back at.
                    freeTextRanks.Add(i);
                    if (txtDisplay == string.Empty)
                    {
                        txtDisplay = m_watermarkTextDisplayListBox.Items[i].ToString();
                    }
                    else
                    {
                        txtDisplay += middleWithBlank + middle + middleWithBlank + m_watermarkTextDisplayListBox.Items[i].ToString();
                    }
                }
            }

            // All four proxy arrays are replaced together, so the parallel pairs always come from
            // the same list.
            m_wtParaExpObj.GetProxy().FreeTextArray = freeTextEntries.ToArray();
            m_wtParaExpObj.GetProxy().PropertyDefId = propDefIds.ToArray();
            m_wtParaExpObj.GetProxy().EntClassIdArray = txtClassIdEntries.ToArray();
            m_wtParaExpObj.GetProxy().FreeTextRankArray = freeTextRanks.ToArray();

            // modify the display text of the watermark
            if (txtDisplay != string.Empty)
            {
                // With an empty list, the existing Text is kept. The OK button's DialogResult, set
                // in InitializeComponent, closes the dialog after this handler.
                m_wtParaExpObj.Text = txtDisplay;
            }
        }

        /// <summary>
        /// Occurs when the add button is clicked.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">The event data.</param>
        private void m_addButton_Click(object sender, EventArgs e)
        {
            if (this.m_propertyRadioButton.Checked)
            {
                // A header row gives null here, so nothing is added.
                WatermarkPropDef watermarkPropDef = this.m_propertyImageComboBoxEdit.EditValue as WatermarkPropDef;
                if (watermarkPropDef != null)
                {
                    // The same definition object is moved into the list box and removed by
                    // reference from its available list. Its combo row is removed through the
                    // current selected index, which avoids a full rebuild.
                    this.m_watermarkTextDisplayListBox.Items.Add(watermarkPropDef);
                    this.m_propertyImageComboBoxEdit.Properties.Items.BeginUpdate();
                    if (watermarkPropDef.EntityClassId == "ITEM")
                    {
                        this.m_availableItemWatermarkPropDefs.Remove(watermarkPropDef);
                    }
                    else
                    {
                        this.m_availableFileWatermarkPropDefs.Remove(watermarkPropDef);
                    }
                    this.m_propertyImageComboBoxEdit.Properties.Items.RemoveAt(this.m_propertyImageComboBoxEdit.SelectedIndex);
                    this.m_propertyImageComboBoxEdit.Properties.Items.EndUpdate();
                    // After the removal, the selection returns to the first row.
                    this.m_propertyImageComboBoxEdit.SelectedIndex = 0;
                }
            }
            else
            {
                // Free text is stored as a plain string, so the same text can be added more than
                // once. Free text leaves the combo box and the available lists untouched.
                string freeTextEntry = this.m_freeTextTextBox.Text;
                if (freeTextEntry != string.Empty)
                {
                    this.m_watermarkTextDisplayListBox.Items.Add(freeTextEntry);
                }
            }

            // Adding may reach the three-entry limit, so the button states are recomputed.
            this.UpdateAllButtonsEnabled();
        }

        /// <summary>
        /// Occurs when the delete button is clicked.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">The event data.</param>
        private void m_deleteButton_Click(object sender, EventArgs e)
        {
            // The selected item is read before RemoveAt, because the selection changes once the
            // row is removed.
            int selectedIndex = this.m_watermarkTextDisplayListBox.SelectedIndex;
            if (selectedIndex != -1)
            {
                WatermarkPropDef watermarkPropDef = this.m_watermarkTextDisplayListBox.SelectedItem as WatermarkPropDef;
                this.m_watermarkTextDisplayListBox.Items.RemoveAt(selectedIndex);
                // A deleted property goes back to the end of its available list, and the combo box
                // is rebuilt while keeping its current selection. A deleted free-text entry is
                // simply dropped.
                if (watermarkPropDef != null)
                {
                    // if the property was chosen before, make it available again
                    if (watermarkPropDef.EntityClassId == "ITEM")
                    {
                        this.m_availableItemWatermarkPropDefs.Add(watermarkPropDef);
                    }
                    else
                    {
                        this.m_availableFileWatermarkPropDefs.Add(watermarkPropDef);
                    }
                    this.PopulateImageComboBox();
                }
                this.UpdateAllButtonsEnabled();
            }
        }

        /// <summary>
        /// Occurs when the move up button is clicked.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">The event data.</param>
        private void m_moveUpButton_Click(object sender, EventArgs e)
        {
            int selectedIndex = this.m_watermarkTextDisplayListBox.SelectedIndex;
            // The first row cannot move up, and no selection (-1) does nothing.
            if (selectedIndex != -1 && selectedIndex != 0)
            {
                // The entry is removed and reinserted one row earlier. A free-text entry is
                // reinserted as its ToString string.
                WatermarkPropDef watermarkPropDef = this.m_watermarkTextDisplayListBox.SelectedItem as WatermarkPropDef;
                if (watermarkPropDef != null)
                {
                    this.m_watermarkTextDisplayListBox.Items.RemoveAt(selectedIndex);
                    this.m_watermarkTextDisplayListBox.Items.Insert(selectedIndex - 1, watermarkPropDef);
                }
                else
                {
                    string freeTextItem = this.m_watermarkTextDisplayListBox.SelectedItem.ToString();
                    this.m_watermarkTextDisplayListBox.Items.RemoveAt(selectedIndex);
                    this.m_watermarkTextDisplayListBox.Items.Insert(selectedIndex - 1, freeTextItem);                    
                }

                // Reselecting keeps the moved entry selected. The selection change raises
                // SelectedIndexChanged, which recomputes the button states.
                this.m_watermarkTextDisplayListBox.SelectedIndex = selectedIndex - 1;
            }
        }

        /// <summary>
        /// Occurs when the move down button is clicked.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">The event data.</param>
        private void m_moveDownButton_Click(object sender, EventArgs e)
        {
            int selectedIndex = this.m_watermarkTextDisplayListBox.SelectedIndex;
            // The last row cannot move down. Otherwise, this mirrors the move-up handler,
            // inserting one row later.
            if (selectedIndex != -1 && selectedIndex != this.m_watermarkTextDisplayListBox.Items.Count - 1)
            {
                WatermarkPropDef watermarkPropDef = this.m_watermarkTextDisplayListBox.SelectedItem as WatermarkPropDef;
                if (watermarkPropDef != null)
                {
                    this.m_watermarkTextDisplayListBox.Items.RemoveAt(selectedIndex);
                    this.m_watermarkTextDisplayListBox.Items.Insert(selectedIndex + 1, watermarkPropDef);
                }
                else
                {
                    string freeTextItem = this.m_watermarkTextDisplayListBox.SelectedItem.ToString();
                    this.m_watermarkTextDisplayListBox.Items.RemoveAt(selectedIndex);
                    this.m_watermarkTextDisplayListBox.Items.Insert(selectedIndex + 1, freeTextItem);
                }

                // Reselecting keeps the moved entry selected and, through SelectedIndexChanged,
                // updates the move buttons.
                this.m_watermarkTextDisplayListBox.SelectedIndex = selectedIndex + 1;
            }
        }

        /// <summary>
        /// Draws the watermark text display list box items.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">The event data.</param>
        private void OnWatermarkTextDisplayDrawItem(object sender, DrawItemEventArgs e)
        {
            // An exception while drawing a row is caught and discarded, so the row keeps whatever
            // was drawn before it.
            try
            {
                e.DrawBackground();

                Rectangle boundries = e.Bounds;

                WatermarkPropDef propDef = null;
                // e.Index is the row being painted. A definition row gets an icon, while a
                // free-text row is plain text.
                propDef = m_watermarkTextDisplayListBox.Items[e.Index] as WatermarkPropDef;

                if (propDef != null)
                {
                    Size imageSize = m_waterMarkImageList.ImageSize;
                    int imageIndex = 0;
                    // Image index 0 is drawn for system properties and index 1 for user-defined
                    // ones. The text is then offset to the right by the image width.
                    if (!propDef.VaultPropDef.IsSystem)
                    {
                        imageIndex = 1;
                    }
                    m_waterMarkImageList.Draw(e.Graphics, boundries.Left, boundries.Top, imageIndex);
                    e.Graphics.DrawString(propDef.ToString(), e.Font, new SolidBrush(e.ForeColor),
                        boundries.Left + imageSize.Width, boundries.Top);
                    e.DrawFocusRectangle();
                }
                else
                {
                    // Free text is drawn from the left edge with no icon. An empty string draws
                    // only the background.
                    string txt = m_watermarkTextDisplayListBox.Items[e.Index].ToString();
                    if (txt != string.Empty)
                    {
                        e.Graphics.DrawString(txt, e.Font, new SolidBrush(e.ForeColor), boundries.Left, boundries.Top);
                        e.DrawFocusRectangle();
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Occurs when the selected index in the watermark text display list box changes.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">The event data.</param>
        private void OnWatermarkTextDisplaySelectedIndexChanged(object sender, EventArgs e)
        {
            // The buttons are recomputed only when exactly one row is selected.
            if (this.m_watermarkTextDisplayListBox.SelectedItems.Count == 1)
            {
                this.UpdateAllButtonsEnabled();
            }
        }

        /// <summary>
        /// Occurs when the free text changes.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">The event data.</param>
        private void m_freeTextTextBox_TextChanged(object sender, EventArgs e)
        {
            // The error is cleared first, so it disappears as soon as the text is back within the
            // limit.
            this.m_freeTextErrorProvider.SetError(m_freeTextTextBox, null);
            bool bValue = false;

            // For example, with m_maxLength 20, typing a 21st character shows a blinking error
            // icon whose message includes the limit, and Add is disabled.
            if (m_freeTextTextBox.Text.Length > this.m_maxLength)
            {
                this.m_freeTextErrorProvider.SetIconAlignment(m_freeTextTextBox, ErrorIconAlignment.MiddleRight);
                this.m_freeTextErrorProvider.SetIconPadding(m_freeTextTextBox, 2);
                this.m_freeTextErrorProvider.BlinkRate = 250;
                this.m_freeTextErrorProvider.BlinkStyle = ErrorBlinkStyle.BlinkIfDifferentError;
                string errormsg = Resource.IDS_CUSTOMIZEWATERMARKDIALOG_ERROR_TEXTLIMIT + "\r\n" 
                    + Resource.IDS_CUSTOMIZEWATERMARKDIALOG_ERROR_TEXTMAXLEN + " " + m_maxLength.ToString() 
                    + " " + Resource.IDS_CUSTOMIZEWATERMARKDIALOG_ERROR_TEXTCHA;
                this.m_freeTextErrorProvider.SetError(m_freeTextTextBox, errormsg);
                bValue = true;
            }
            // Add is enabled only for non-empty text within the limit while fewer than three
            // entries exist. This is the same rule as the free-text branch of
            // UpdateAllButtonsEnabled.
            if (!bValue && (m_freeTextTextBox.Text.Length > 0))
            {
                this.m_addButton.Enabled = m_watermarkTextDisplayListBox.Items.Count < 3;
            }
            else
            {
                this.m_addButton.Enabled = false;
            }
        }

        /// <summary>
        /// Occurs when the selected index changes in the property image combo box.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">The event data.</param>
        private void m_propertyImageComboBoxEdit_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Selecting a header row versus a definition changes whether Add is allowed, so every
            // selection change recomputes the button states.
            this.UpdateAllButtonsEnabled();
        }

        /// <summary>
        /// Occurs when the help button is clicked.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">The event data.</param>
        private void m_helpButton_Click(object sender, EventArgs e)
        {
            this.ShowHelp();
        }

        #endregion
    }
}
