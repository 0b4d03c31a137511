/*
 * Shows the item revisions of the wizard's assign/update data model in a read-only grid, with how
 * many candidate duplicates each has and which item was chosen to replace it, and lets the user
 * pick that replacement row by row. The page builds its rows when it gets a parent:
 * OnParentChanged subscribes to wizard and model events, relabels the Next button and calls
 * BuildList. The combo box, the two check boxes and the right-click menu then rebuild, refilter or
 * re-point that row list. Each choice lives in the model's SelectedDuplicates dictionary, keyed by
 * source revision, and is mirrored in the row's ReplaceWith. Next asks the model to complete the
 * assignment and maps any restriction errors back onto rows; Cancel or closing the wizard deletes
 * the new and updated item iterations.
 */
using Autodesk.DataManagement.Client.Framework.Currency;
using Connectivity.Common.Utils;
using Connectivity.Explorer.Framework;
using Connectivity.Services.Item;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using FormsLibrary = Autodesk.DataManagement.Client.Framework.Forms.Library;
using FrameworkLibrary = Autodesk.DataManagement.Client.Framework.Library;

namespace Connectivity.Explorer.Item
{
    /// <summary>
    /// Wizard page whose rows are FindDuplicateItemUIObj instances held in GridDataSourceList; all
    /// persistent choices go through m_assignUpdateItemsDataModel, so the grid can be rebuilt at
    /// any time from the model.
    /// </summary>
    public class AssignDuplicatesControl : UserControl, WizardDialog.IPage
    {
        /// <summary>
        /// Obtained with an "as" cast from wizard.DataModel in the constructor, so it is null if
        /// the wizard carries a different model type; nearly every method dereferences it.
        /// </summary>
        private AssignUpdateItemsDataModel m_assignUpdateItemsDataModel;
        /// <summary>
        /// Preference category and keys for the two check boxes; the constructor and
        /// SavePreferences pass the same text as literals rather than through these constants.
        /// </summary>
        private const string PREFERENCE_CATEGORY = "AssignDuplicatesPage";
        private const string PREFERENCE_AUTOSELECTFIRST_CHKBOX = "AssignDuplicatesAutoSelectFirstChkBox";
        private const string PREFERENCE_HIDENODUPLICATES_CHKBOX = "AssignDuplicatesHideNoDuplicatesChkBox";
        private GroupBox m_duplicateItemsGroupBox;
        private GridControl m_gridControl;
        private Label label4;
        private ComboBox m_flatListTypeComboBox;
        private GridView m_gridView;
        private Label label1;
        private Label label3;
        private Label label2;
        private CheckBox m_autoSelectFirstChkBox;
        private CheckBox m_hideNoDuplicates;
        private GroupBox m_optionsGroupBox;
        private PopupMenu m_selectReplContextMenu;
        private BarManager m_findDuplicatesBarManager;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarButtonItem m_selectRelBarItem;
        private IContainer components;
        private WizardDialog m_wizard;
        /// <summary>
        /// Row under the pointer at the last mouse-up in the grid, or null; the "select
        /// replacement" menu item acts on this row.
        /// </summary>
        private AssignDuplicatesControl.FindDuplicateItemUIObj m_selectedItemPF;
        /// <summary>
        /// Full, sorted row list for the current list type; the grid's DataSource is either this
        /// list or a filtered copy made by HideNoDupItem, so unchecking the filter can rebind this
        /// one unchanged.
        /// </summary>
        private AssignDuplicatesControl.GridDataSourceList m_itemRevDupList;
        /// <summary>
        /// Mirrors m_hideNoDuplicates.Checked; BuildList, UpdateView and the auto-select handler
        /// read this flag to decide whether to reapply the filter after they change rows.
        /// </summary>
        private bool m_hideNoDuplicatesChecked;
        /// <summary>
        /// Set by the Back and Next handlers so that OnParentChanged can tell the page is being
        /// left rather than shown.
        /// </summary>
        private bool m_isBackButtonPressed;
        private bool m_isNextButtonPressed;
        /// <summary>
        /// True only while the combo-box handler runs BuildList, so the empty-grid painter shows
        /// the wait text and cursor instead of the empty message.
        /// </summary>
        private bool m_populating;
        /// <summary>
        /// List type to rebuild with when the page is shown again; captured from the combo box when
        /// the page is left, and holds the enum's default until then.
        /// </summary>
        private FlatListType m_flatListType;
        /// <summary>
        /// Next button text saved when the page is shown, so Back can restore it after this page
        /// has replaced it.
        /// </summary>
        private string m_originalWizardNextButtonText;

        /// <summary>
        /// One grid row for one item revision; IDataErrorInfo lets the grid show a per-column error
        /// text taken from m_propertyErrors, which is how restriction failures appear on the
        /// ReplaceWith cell.
        /// </summary>
        internal class FindDuplicateItemUIObj : IDataErrorInfo
        {
            private string m_itemNumber;
            private string m_itemTitle;
            private string m_equivValue;
            private int m_duplicates;
            private string m_replaceWith;
            private Connectivity.Services.Item.ItemRevision.RevisionStatus m_itemStatus;
            private long m_itemRevIteId;
            /// <summary>
            /// Error text per column name; only keys added at construction can ever be set, and the
            /// revision constructor seeds just "ReplaceWith".
            /// </summary>
            private Dictionary<string, string> m_propertyErrors;
            /// <summary>
            /// List this row was last marked as belonging to through GridDataSourceList.SetOwner,
            /// which the error display methods call before setting an error.
            /// </summary>
            private AssignDuplicatesControl.GridDataSourceList m_owner;
            private Connectivity.Services.Item.ItemRevision m_itemRevision;
            /// <summary>
            /// Child iteration ids of this row's revision, fetched lazily and cached by
            /// DisplayBOMCircularRefErrorMessage; null means not fetched yet.
            /// </summary>
            private List<long> m_childrenIIDs;

            public string ItemNumber
            {
                get
                {
                    return this.m_itemNumber;
                }
                set
                {
                    this.m_itemNumber = value;
                }
            }

            public string ItemTitle
            {
                get
                {
                    return this.m_itemTitle;
                }
                set
                {
                    this.m_itemTitle = value;
                }
            }

            public string EquivalenceValue
            {
                get
                {
                    return this.m_equivValue;
                }
                set
                {
                    this.m_equivValue = value;
                }
            }

            /// <summary>
            /// Number of candidates in the DuplicateSet whose main iteration matches this row;
            /// stays 0 when no set matches.
            /// </summary>
            public int Duplicates
            {
                get
                {
                    return this.m_duplicates;
                }
                set
                {
                    this.m_duplicates = value;
                }
            }

            /// <summary>
            /// Item number of the chosen replacement; empty when none is chosen.
            /// </summary>
            public string ReplaceWith
            {
                get
                {
                    return this.m_replaceWith;
                }
                set
                {
                    this.m_replaceWith = value;
                }
            }

            /// <summary>
            /// Iteration id of the source revision; every lookup against the model's duplicate sets
            /// and selections matches on this value.
            /// </summary>
            internal long ItemRevIteId
            {
                get
                {
                    return this.m_itemRevIteId;
                }
            }

            internal Connectivity.Services.Item.ItemRevision.RevisionStatus ItemStatus
            {
                get
                {
                    return this.m_itemStatus;
                }
            }

            internal AssignDuplicatesControl.GridDataSourceList Owner
            {
                get
                {
                    return this.m_owner;
                }
                set
                {
                    this.m_owner = value;
                }
            }

            internal Services.Item.ItemRevision SourceItemRev
            {
                get
                {
                    return this.m_itemRevision;
                }
            }

            public List<long> ChildrenIIDs
            {
                get
                {
                    return this.m_childrenIIDs;
                }
                set
                {
                    this.m_childrenIIDs = value;
                }
            }

            /// <summary>
            /// Resets the ReplaceWith error to an empty string, which the grid reads as no error.
            /// </summary>
            public void ClearErrors()
            {
                this.SetColumnError("ReplaceWith", "");
            }

            /// <summary>
            /// Changes only keys already present, so an unknown column name is ignored without
            /// error; writing the same text again returns early.
            /// </summary>
            public void SetColumnError(string elem, string error)
            {
                if (this.m_propertyErrors.ContainsKey(elem))
                {
                    if (m_propertyErrors[elem] == error)
                        return;
                    this.m_propertyErrors[elem] = error;
                }
            }

            /// <summary>
            /// Returns an empty string for any column with no entry, which the grid treats as no
            /// error.
            /// </summary>
            public string GetColumnError(string elem)
            {
                if (this.m_propertyErrors.ContainsKey(elem))
                    return this.m_propertyErrors[elem];
                return "";
            }


            /// <summary>
            /// Queried by the grid for each cell's error text.
            /// </summary>
            string IDataErrorInfo.this[string columnName]
            {
                get
                {
                    return this.GetColumnError(columnName);
                }
            }


            /// <summary>
            /// Null means no row-level error is reported; only per-column errors are used.
            /// </summary>
            string IDataErrorInfo.Error
            {
                get
                {
                    return null;
                }
            }

            public FindDuplicateItemUIObj()
            {
                this.m_itemNumber = string.Empty;
                this.m_itemTitle = string.Empty;
                this.m_equivValue = string.Empty;
                this.m_replaceWith = string.Empty;
                this.m_itemStatus = Services.Item.ItemRevision.RevisionStatus.InvalidStatus;
                this.m_owner = new AssignDuplicatesControl.GridDataSourceList();
            }

            /// <summary>
            /// Copies number, title, status and iteration id from the revision and keeps the
            /// revision itself for SourceItemRev; ReplaceWith starts empty and Duplicates at 0
            /// until BuildList fills them.
            /// </summary>
            public FindDuplicateItemUIObj(Services.Item.ItemRevision itemRev, string equivValue)
            {
                this.m_replaceWith = string.Empty;
                this.m_itemRevision = itemRev;
                this.m_itemNumber = itemRev.ItemNumber;
                this.m_itemTitle = itemRev.Title;
                this.m_itemStatus = itemRev.Status;
                this.m_itemRevIteId = itemRev.IterationID;
                this.m_equivValue = equivValue;
                this.m_propertyErrors = new Dictionary<string, string>();
                this.m_propertyErrors.Add("ReplaceWith", "");
                this.m_owner = new AssignDuplicatesControl.GridDataSourceList();
            }
        }

        /// <summary>
        /// Row list type bound to the grid; SetOwner records this list as a row's owner.
        /// </summary>
        internal class GridDataSourceList : List<AssignDuplicatesControl.FindDuplicateItemUIObj>
        {
            public void SetOwner(AssignDuplicatesControl.FindDuplicateItemUIObj itemParFd)
            {
                itemParFd.Owner = this;
            }
        }

        /// <summary>
        /// Orders rows by ItemNumber using String.Compare, which is culture-sensitive and
        /// case-sensitive, with a null number sorting first.
        /// </summary>
        internal class FindDuplicateItemUIObjCompare : IComparer<AssignDuplicatesControl.FindDuplicateItemUIObj>
        {
            public int Compare(AssignDuplicatesControl.FindDuplicateItemUIObj x, AssignDuplicatesControl.FindDuplicateItemUIObj y)
            {
                return String.Compare(x.ItemNumber, y.ItemNumber);
            }
        }

        /// <summary>
        /// The three combo entries are added in the order that
        /// m_flatListTypeComboBox_SelectedIndexChanged maps to AllItems, NewItems and UpdatedItems.
        /// Setting SelectedIndex to 0 raises SelectedIndexChanged, so a first BuildList(AllItems)
        /// runs here, before the page has a parent.
        /// </summary>
        public AssignDuplicatesControl(WizardDialog wizard)
        {
            try
            {
                this.m_originalWizardNextButtonText = string.Empty;

                this.m_wizard = wizard;
                this.m_assignUpdateItemsDataModel = wizard.DataModel as AssignUpdateItemsDataModel;
                this.InitializeComponent();
                this.m_flatListTypeComboBox.Items.Add((object)Connectivity.Explorer.Item.Resource.IDS_BOMVIEW_TITLE_ALLITEMS);
                this.m_flatListTypeComboBox.Items.Add((object)Connectivity.Explorer.Item.Resource.IDS_BOMVIEW_TITLE_NEWITEMS);
                this.m_flatListTypeComboBox.Items.Add((object)Connectivity.Explorer.Item.Resource.IDS_BOMVIEW_TITLE_UPDATEDITEMS);
                this.m_flatListTypeComboBox.SelectedIndex = 0;
                // Setting Checked to true from a stored preference raises CheckedChanged, so
                // auto-select and the hide filter are applied to the list just built; a false
                // preference raises nothing.
                this.m_autoSelectFirstChkBox.Checked = FormsLibrary.ApplicationPreferences.Get("AssignDuplicatesPage", "AssignDuplicatesAutoSelectFirstChkBox", false);
                this.m_hideNoDuplicates.Checked = FormsLibrary.ApplicationPreferences.Get("AssignDuplicatesPage", "AssignDuplicatesHideNoDuplicatesChkBox", false);
            }
            catch (Exception ex)
            {
                // When construction fails, the cancel/close cleanup is still subscribed and Next
                // is disabled before the exception is rethrown; normally these subscriptions are
                // made in OnParentChanged.
                this.m_wizard.CancelButtonEvent += new EventHandler(this.m_wizard_CancelButtonEvent);
                this.m_wizard.Closed += new EventHandler(this.m_wizard_CancelButtonEvent);
                this.m_wizard.NextButtonStyle.Enabled = false;
                throw ex;
            }
        }

        /// <summary>
        /// Disables Back, restores the Next text saved on entry, flags the page as left for
        /// OnParentChanged and saves the check-box preferences; returns true unconditionally.
        /// </summary>
        public bool OnBackButtonPressed(WizardDialog workFlow)
        {
            workFlow.BackButtonStyle.Enabled = false;
            workFlow.NextButtonStyle.Text = this.m_originalWizardNextButtonText;
            this.m_isBackButtonPressed = true;
            this.SavePreferences();
            return true;
        }

        /// <summary>
        /// Returns the model's CompleteAssignItems result; the leaving flag and preferences are set
        /// after the call whatever it returns, but not when it throws.
        /// </summary>
        public bool OnNextButtonPressed(WizardDialog workFlow)
        {
            using (new CurrentCursorChanger(Cursors.WaitCursor))
            {
                try
                {
                    bool flag = this.m_assignUpdateItemsDataModel.CompleteAssignItems();
                    this.m_isNextButtonPressed = true;
                    this.SavePreferences();
                    return flag;
                }
                catch (Exception ex)
                {
                    // After the common exception handling, restrictions parsed from the exception
                    // are turned into ReplaceWith cell errors; with no restrictions the page
                    // simply stays. The lifecycle cache is refreshed first so the obsolete state
                    // name used below is current.
                    ItemRestrictionUtility.HandleException(ex, (long)ProductOperations.SelectReplacementItem);
                    IList<ExceptionRestriction> restrictions = FrameworkLibrary.ExceptionParser.GetRestrictions(ex);
                    if (restrictions == null)
                        return false;
                    ItemUI.RefreshLifeCycleCache();
                    foreach (ExceptionRestriction restriction in restrictions)
                    {
                        // The first parameter is treated as an item number; each case decides
                        // whether it is matched against a row's ReplaceWith or its own ItemNumber.
                        string str1 = restriction.Params[0];
                        switch ((ProductRestrictionCodes)restriction.RestrictionCode)
                        {
                            // Matched against ReplaceWith, so the error lands on the row that
                            // chose the obsolete item as its replacement.
                            case ProductRestrictionCodes.ItemIsObsolete:
                                string str2 = ItemUI.ItemStateName(ItemUI.LifeCycleDef_Obsolete_StateId);
                                this.DisplayErrorMessage(str1, string.Format(Connectivity.Explorer.Item.Resource.IDS_ITEM_INOBSOLETEERROR_MESSAGE, str2));
                                break;
                            case ProductRestrictionCodes.ItemLocked:
                                this.DisplayErrorMessage(str1, Connectivity.Explorer.Item.Resource.IDS_ITEM_EDITTINGERROR_MESSAGE);
                                break;
                            // Matched against the row's own ItemNumber rather than its
                            // replacement.
                            case ProductRestrictionCodes.ItemWasDeleted:
                                this.DisplayItemDestinationErrorMessage(str1, Connectivity.Explorer.Item.Resource.IDS_REPLACEDITEM_NOTEXISTS);
                                break;
                            // Here the second parameter is used and matched against row titles,
                            // not numbers.
                            case ProductRestrictionCodes.ItemBOMLinkCircularReference:
                                string columnError = restriction.Params[1];
                                this.DisplayBOMCircularRefErrorMessage(columnError, Connectivity.Explorer.Item.Resource.IDS_ITEM_CIRCULARDEPENDERROR_MESSAGE);
                                break;
                            case ProductRestrictionCodes.ItemDestinationWasSource:
                                this.DisplayItemDestinationErrorMessage(str1, Connectivity.Explorer.Item.Resource.IDS_ITEM_CIRCULARDEPENDERROR_MESSAGE);
                                break;
                            // Any other code shows the circular-dependency text on the row whose
                            // ReplaceWith matches.
                            default:
                                this.DisplayErrorMessage(str1, Connectivity.Explorer.Item.Resource.IDS_ITEM_CIRCULARDEPENDERROR_MESSAGE);
                                break;
                        }
                    }
                    // Needed so the grid re-reads the error texts set above.
                    this.m_gridControl.RefreshDataSource();
                    return false;
                }
            }
        }

        /// <summary>
        /// Replaces m_itemRevDupList with a new list for the given type, fills Duplicates from the
        /// model's duplicate sets and ReplaceWith from its stored selections, sorts by number and
        /// binds it; the hide filter and auto-select are then applied on top.
        /// </summary>
        private void BuildList(FlatListType listType)
        {
            m_itemRevDupList = new AssignDuplicatesControl.GridDataSourceList();

            List<Services.Item.ItemRevision> itemRevList = new List<Services.Item.ItemRevision>();
            if (listType == FlatListType.AllItems)
            {
                itemRevList = this.m_assignUpdateItemsDataModel.AllItemList;
            }
            else if (listType == FlatListType.NewItems)
            {
                itemRevList = this.m_assignUpdateItemsDataModel.GetNewItemRevisions();
            }
            else
            {
                itemRevList = this.m_assignUpdateItemsDataModel.GetUpdatedItemRevisions();
            }

            List<AssignDuplicatesControl.FindDuplicateItemUIObj> _list = this.CreateItemUIObjectsFromItemRevObjects(itemRevList);
            this.m_itemRevDupList.AddRange((IEnumerable<AssignDuplicatesControl.FindDuplicateItemUIObj>)_list);
            foreach (AssignDuplicatesControl.FindDuplicateItemUIObj itemParFd in this.m_itemRevDupList)
            {
                // The first set whose main iteration matches gives the count; a row with no
                // matching set keeps 0.
                foreach (DuplicateSet availableDuplicate in this.m_assignUpdateItemsDataModel.AvailableDuplicates)
                {
                    if (itemParFd.ItemRevIteId == availableDuplicate.MainItemIteration.IterationID)
                    {
                        itemParFd.Duplicates = availableDuplicate.DuplicateItems.Count;
                        break;
                    }
                }
            }
            // Restores earlier choices so that rebuilding, after a list-type change or on
            // returning to the page, keeps ReplaceWith; entries whose value is null are skipped,
            // and each key updates at most the first matching row.
            foreach (Services.Item.ItemRevision key in this.m_assignUpdateItemsDataModel.SelectedDuplicates.Keys)
            {
                Services.Item.ItemRevision itemRevision = this.m_assignUpdateItemsDataModel.SelectedDuplicates[key];
                if (itemRevision != null)
                {
                    foreach (AssignDuplicatesControl.FindDuplicateItemUIObj itemParFd in this.m_itemRevDupList)
                    {
                        if (key.IterationID == itemParFd.ItemRevIteId)
                        {
                            itemParFd.ReplaceWith = itemRevision.ItemNumber;
                            break;
                        }

                    }
                }
            }
            // Sorted only after ReplaceWith is filled, since the restore loops above stop at the
            // first match and do not depend on order.
            m_itemRevDupList.Sort(new FindDuplicateItemUIObjCompare());
            this.m_gridControl.DataSource = (object)this.m_itemRevDupList;

            // Columns are looked up by field name and given captions and order only when there are
            // rows; with an empty list this step is skipped.
            if (this.m_itemRevDupList.Count > 0)
            {
                ((ColumnView)this.m_gridView).Columns["ItemNumber"].Caption = Connectivity.Explorer.Item.Resource.IDS_ITEM_NUMBER_PROPERTY;
                ((ColumnView)this.m_gridView).Columns["ItemTitle"].Caption = Connectivity.Explorer.Item.Resource.IDS_ASSIGNITEMS_FINDDUPLICATES_TITLECOLUMN_CAPTION;
                ((ColumnView)this.m_gridView).Columns["EquivalenceValue"].Caption = Connectivity.Explorer.Item.Resource.IDS_ASSIGNITEMS_FINDDUPLICATES_EQUIVVALCOLUMN_CAPTION;
                ((ColumnView)this.m_gridView).Columns["Duplicates"].Caption = Connectivity.Explorer.Item.Resource.IDS_ASSIGNITEMS_FINDDUPLICATES_DUPLICATESCOLUMN_CAPTION;
                ((ColumnView)this.m_gridView).Columns["ReplaceWith"].Caption = Connectivity.Explorer.Item.Resource.IDS_ASSIGNITEMS_FINDDUPLICATES_REPLACEWITHCOLUMN_CAPTION;
                ((ColumnView)this.m_gridView).Columns["ItemNumber"].VisibleIndex = 0;
                ((ColumnView)this.m_gridView).Columns["ItemTitle"].VisibleIndex = 1;
                ((ColumnView)this.m_gridView).Columns["EquivalenceValue"].VisibleIndex = 2;
                ((ColumnView)this.m_gridView).Columns["Duplicates"].VisibleIndex = 3;
                ((ColumnView)this.m_gridView).Columns["ReplaceWith"].VisibleIndex = 4;
            }
            // Reads the mirrored flag rather than the check box itself.
            if (this.m_hideNoDuplicatesChecked)
                this.HideNoDupItem();
            // Auto-select runs last, so for work-in-progress rows it overwrites any restored
            // choice with the first candidate of the set.
            if (!this.m_autoSelectFirstChkBox.Checked)
                return;
            this.AutoSelectFirstDuplicate();
        }

        /// <summary>
        /// Keeps the input order; a revision with no entry in the model's equivalence map gets an
        /// empty equivalence value.
        /// </summary>
        private List<AssignDuplicatesControl.FindDuplicateItemUIObj> CreateItemUIObjectsFromItemRevObjects(List<Services.Item.ItemRevision> itemRevList)
        {
            List<AssignDuplicatesControl.FindDuplicateItemUIObj> _list = new List<AssignDuplicatesControl.FindDuplicateItemUIObj>();
            Dictionary<long, string> equivalenceValues = this.m_assignUpdateItemsDataModel.GetItemEquivalenceValues();
            foreach (Services.Item.ItemRevision itemRev in itemRevList)
            {
                string equivValue = string.Empty;
                if (equivalenceValues.ContainsKey(itemRev.IterationID))
                {
                    equivValue = equivalenceValues[itemRev.IterationID];
                }
                AssignDuplicatesControl.FindDuplicateItemUIObj findDuplicateItemUiObj = new AssignDuplicatesControl.FindDuplicateItemUIObj(itemRev, equivValue);
                _list.Add(findDuplicateItemUiObj);
            }
            return _list;
        }

        /// <summary>
        /// Sets the error on the first row, in the grid's current data source, whose replacement
        /// equals the given number; later rows using the same replacement are not marked. When the
        /// hide filter is on, only visible rows are searched.
        /// </summary>
        private void DisplayErrorMessage(string itemNumber, string errorMessages)
        {
            AssignDuplicatesControl.GridDataSourceList grid = (this.m_gridControl.DataSource as AssignDuplicatesControl.GridDataSourceList);
            foreach (AssignDuplicatesControl.FindDuplicateItemUIObj _item in grid)
            {
                if (_item.ReplaceWith == itemNumber)
                {
                    grid.SetOwner(_item);
                    _item.ClearErrors();
                    _item.SetColumnError("ReplaceWith", errorMessages);
                    break;
                }
            }
        }

        /// <summary>
        /// Same as DisplayErrorMessage but matches the row's own ItemNumber, so the error appears
        /// on the source row.
        /// </summary>
        private void DisplayItemDestinationErrorMessage(string itemNumber, string errorMessages)
        {
            AssignDuplicatesControl.GridDataSourceList _list = (this.m_gridControl.DataSource as AssignDuplicatesControl.GridDataSourceList);
            foreach (AssignDuplicatesControl.FindDuplicateItemUIObj _item in _list)
            {
                if (_item.ItemNumber == itemNumber)
                {
                    _list.SetOwner(_item);
                    _item.ClearErrors();
                    _item.SetColumnError("ReplaceWith", errorMessages);
                    break;
                }
            }
        }

        /// <summary>
        /// First collects rows whose title equals itemTitle (case-sensitive). Then, for every row
        /// whose ReplaceWith names one of those rows, it loads that row's child iteration ids from
        /// the model once and caches them. A row is flagged when its own iteration id is among
        /// them. Example: row P titled T has children {11, 12}; row C with iteration id 12 and
        /// ReplaceWith equal to P's number is flagged, while a row with id 13 is not.
        /// </summary>
        private void DisplayBOMCircularRefErrorMessage(string itemTitle, string errorMessages)
        {
            AssignDuplicatesControl.GridDataSourceList _list = (this.m_gridControl.DataSource as AssignDuplicatesControl.GridDataSourceList);
            List<AssignDuplicatesControl.FindDuplicateItemUIObj> findDuplicateItemUiObjList = new List<AssignDuplicatesControl.FindDuplicateItemUIObj>();
            foreach (AssignDuplicatesControl.FindDuplicateItemUIObj _item in _list)
            {
                if (String.Compare(_item.ItemTitle, itemTitle, false) == 0)
                    findDuplicateItemUiObjList.Add(_item);
            }
            List<long> longList = new List<long>();
            foreach (AssignDuplicatesControl.FindDuplicateItemUIObj _item in _list)
            {
                foreach (AssignDuplicatesControl.FindDuplicateItemUIObj itemAgainst in findDuplicateItemUiObjList)
                {
                    if (String.Compare(_item.ReplaceWith, itemAgainst.ItemNumber, false) == 0)
                    {
                        if (itemAgainst.ChildrenIIDs == null)
                        {
                            // A new list is passed to GetChildrenIIDs, which fills it in place; it
                            // then becomes the cached ChildrenIIDs of that row.
                            longList = new List<long>();
                            this.m_assignUpdateItemsDataModel.GetChildrenIIDs(itemAgainst.ItemRevIteId, longList);
                            if (longList == null)
                                continue;
                            itemAgainst.ChildrenIIDs = longList;
                        }
                        if (itemAgainst.ChildrenIIDs != null && itemAgainst.ChildrenIIDs.Contains(_item.ItemRevIteId))
                        {
                            _list.SetOwner(_item);
                            _item.ClearErrors();
                            _item.SetColumnError("ReplaceWith", errorMessages);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors one choice into the grid: the row for originalItem gets the replacement's
        /// number, or empty when duplicateItem is null, and loses its error. The full list is then
        /// re-sorted and rebound, and the hide filter reapplied if it is on.
        /// </summary>
        private void UpdateView(Services.Item.ItemRevision originalItem, Services.Item.ItemRevision duplicateItem)
        {
            foreach (AssignDuplicatesControl.FindDuplicateItemUIObj _item in this.m_itemRevDupList)
            {
                if (_item.ItemRevIteId == originalItem.IterationID)
                {
                    _item.ClearErrors();
                    if (duplicateItem == null)
                    {
                        _item.ReplaceWith = String.Empty;
                        break;
                    }
                    {
                        _item.ReplaceWith = duplicateItem.ItemNumber;
                    }
                    break;
                }
            }
            this.m_itemRevDupList.Sort(new FindDuplicateItemUIObjCompare());
            this.m_gridControl.DataSource = (object)this.m_itemRevDupList;
            this.m_gridControl.RefreshDataSource();
            if (!this.m_hideNoDuplicatesChecked)
                return;
            this.HideNoDupItem();
        }

        /// <summary>
        /// Persists both check-box states under the same category and keys the constructor reads.
        /// </summary>
        private void SavePreferences()
        {
            FormsLibrary.ApplicationPreferences.Set("AssignDuplicatesPage", "AssignDuplicatesAutoSelectFirstChkBox",  m_autoSelectFirstChkBox.Checked);
            FormsLibrary.ApplicationPreferences.Set("AssignDuplicatesPage", "AssignDuplicatesHideNoDuplicatesChkBox", m_hideNoDuplicates.Checked);
        }

        /// <summary>
        /// Binds a new list holding only rows whose iteration id is the main iteration of some
        /// duplicate set; m_itemRevDupList itself is left unchanged, so the filter can be undone by
        /// rebinding it.
        /// </summary>
        private void HideNoDupItem()
        {
            AssignDuplicatesControl.GridDataSourceList _list = new AssignDuplicatesControl.GridDataSourceList();
            foreach (AssignDuplicatesControl.FindDuplicateItemUIObj _item in this.m_itemRevDupList)
            {
                foreach (DuplicateSet availableDuplicate in this.m_assignUpdateItemsDataModel.AvailableDuplicates)
                {
                    if (_item.ItemRevIteId == availableDuplicate.MainItemIteration.IterationID)
                        _list.Add(_item);
                }
            }
            this.m_gridControl.DataSource = (object)_list;
            this.m_gridControl.RefreshDataSource();
        }

        /// <summary>
        /// For each duplicate set, assigns the set's first candidate to the matching
        /// work-in-progress row and records it in SelectedDuplicates. Index 0 is read without
        /// checking the count, so every set must hold at least one candidate.
        /// </summary>
        private void AutoSelectFirstDuplicate()
        {
            foreach (DuplicateSet availableDuplicate in this.m_assignUpdateItemsDataModel.AvailableDuplicates)
            {
                Services.Item.ItemRevision duplicateItem = availableDuplicate.DuplicateItems[0];
                if (duplicateItem != null)
                {
                    List<AssignDuplicatesControl.FindDuplicateItemUIObj> _list;
                    // With no rows on the page, rows are built from AllItemList just to find
                    // matches; they are not bound, so only the model's selections change.
                    if (m_itemRevDupList.Count <= 0)
                        _list = CreateItemUIObjectsFromItemRevObjects(m_assignUpdateItemsDataModel.AllItemList);
                    else
                        _list = m_itemRevDupList;
                    foreach (AssignDuplicatesControl.FindDuplicateItemUIObj itemParFd in _list)
                    {
                        // Only work-in-progress rows are filled automatically, the same status the
                        // context menu requires before its items are enabled.
                        if (itemParFd.ItemStatus == Services.Item.ItemRevision.RevisionStatus.Work_In_Progress && itemParFd.ItemRevIteId == availableDuplicate.MainItemIteration.IterationID)
                        {
                            itemParFd.ReplaceWith = duplicateItem.ItemNumber;
                            // Overwrites an existing selection or adds a new one, so the model
                            // holds exactly one choice per source revision.
                            if (this.m_assignUpdateItemsDataModel.SelectedDuplicates.ContainsKey(availableDuplicate.MainItemIteration))
                            {
                                this.m_assignUpdateItemsDataModel.SelectedDuplicates[availableDuplicate.MainItemIteration] = duplicateItem;
                                break;
                            }
                            this.m_assignUpdateItemsDataModel.SelectedDuplicates.Add(availableDuplicate.MainItemIteration, duplicateItem);
                            break;
                        }
                    }
                }
            }
            // Refresh is needed for the changed ReplaceWith values to show.
            this.m_gridControl.RefreshDataSource();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires the handlers: grid mouse-up, cell style and header menu,
        /// combo box, both check boxes and the menu item. The grid view is set non-editable, so
        /// ReplaceWith changes only through code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = (IContainer)new Container();
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(AssignDuplicatesControl));
            this.m_duplicateItemsGroupBox = new GroupBox();
            this.m_gridControl = new GridControl();
            this.m_gridView = new GridView();
            this.label4 = new Label();
            this.m_flatListTypeComboBox = new ComboBox();
            this.label1 = new Label();
            this.label3 = new Label();
            this.label2 = new Label();
            this.m_autoSelectFirstChkBox = new CheckBox();
            this.m_hideNoDuplicates = new CheckBox();
            this.m_optionsGroupBox = new GroupBox();
            this.m_selectReplContextMenu = new PopupMenu(this.components);
            this.m_selectRelBarItem = new BarButtonItem();
            this.m_findDuplicatesBarManager = new BarManager(this.components);
            this.barDockControlTop = new BarDockControl();
            this.barDockControlBottom = new BarDockControl();
            this.barDockControlLeft = new BarDockControl();
            this.barDockControlRight = new BarDockControl();
            this.m_duplicateItemsGroupBox.SuspendLayout();
            ((ISupportInitialize)this.m_gridControl).BeginInit();
            ((ISupportInitialize)this.m_gridView).BeginInit();
            this.m_optionsGroupBox.SuspendLayout();
            ((ISupportInitialize)this.m_selectReplContextMenu).BeginInit();
            ((ISupportInitialize)this.m_findDuplicatesBarManager).BeginInit();
            this.SuspendLayout();
            componentResourceManager.ApplyResources((object)this.m_duplicateItemsGroupBox, "m_duplicateItemsGroupBox");
            this.m_duplicateItemsGroupBox.Controls.Add((Control)this.m_gridControl);
            this.m_duplicateItemsGroupBox.Controls.Add((Control)this.label4);
            this.m_duplicateItemsGroupBox.Controls.Add((Control)this.m_flatListTypeComboBox);
            this.m_duplicateItemsGroupBox.ForeColor = SystemColors.ControlText;
            this.m_duplicateItemsGroupBox.Name = "m_duplicateItemsGroupBox";
            this.m_duplicateItemsGroupBox.TabStop = false;
            componentResourceManager.ApplyResources((object)this.m_gridControl, "m_gridControl");
            this.m_gridControl.MainView = (BaseView)this.m_gridView;
            this.m_gridControl.Name = "m_gridControl";
            this.m_gridControl.ViewCollection.AddRange(new BaseView[1]
      {
        (BaseView) this.m_gridView
      });
            this.m_gridView.Appearance.FocusedCell.BackColor = SystemColors.Highlight;
            this.m_gridView.Appearance.FocusedCell.BackColor2 = SystemColors.InactiveCaption;
            this.m_gridView.Appearance.FocusedCell.ForeColor = SystemColors.HighlightText;
            this.m_gridView.Appearance.FocusedCell.Options.UseBackColor = true;
            this.m_gridView.Appearance.FocusedCell.Options.UseForeColor = true;
            this.m_gridView.Appearance.SelectedRow.BackColor = Color.Gray;
            this.m_gridView.Appearance.SelectedRow.ForeColor = SystemColors.InactiveCaption;
            this.m_gridView.Appearance.SelectedRow.Options.UseBackColor = true;
            this.m_gridView.Appearance.SelectedRow.Options.UseForeColor = true;
            this.m_gridView.FocusRectStyle = DrawFocusRectStyle.CellFocus;
            this.m_gridView.GridControl = this.m_gridControl;
            componentResourceManager.ApplyResources((object)this.m_gridView, "m_gridView");
            this.m_gridView.Name = "m_gridView";
            this.m_gridView.OptionsBehavior.Editable = false;
            this.m_gridView.OptionsCustomization.AllowColumnMoving = false;
            this.m_gridView.OptionsCustomization.AllowGroup = false;
            this.m_gridView.OptionsFilter.AllowFilterEditor = false;
            this.m_gridView.OptionsNavigation.UseTabKey = false;
            this.m_gridView.OptionsView.ShowDetailButtons = false;
            this.m_gridView.OptionsView.ShowGroupPanel = false;
            this.m_gridView.MouseUp += new MouseEventHandler(this.m_gridView_MouseUp);
            this.m_gridView.RowCellStyle += new RowCellStyleEventHandler(this.m_gridView_RowCellStyle);
            this.m_gridView.PopupMenuShowing += new PopupMenuShowingEventHandler(this.m_gridView_PopupMenuShowing);
            componentResourceManager.ApplyResources((object)this.label4, "label4");
            this.label4.ForeColor = SystemColors.ControlText;
            this.label4.Name = "label4";
            this.m_flatListTypeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            componentResourceManager.ApplyResources((object)this.m_flatListTypeComboBox, "m_flatListTypeComboBox");
            this.m_flatListTypeComboBox.Name = "m_flatListTypeComboBox";
            this.m_flatListTypeComboBox.SelectedIndexChanged += new EventHandler(this.m_flatListTypeComboBox_SelectedIndexChanged);
            componentResourceManager.ApplyResources((object)this.label1, "label1");
            this.label1.Name = "label1";
            componentResourceManager.ApplyResources((object)this.label3, "label3");
            this.label3.Name = "label3";
            componentResourceManager.ApplyResources((object)this.label2, "label2");
            this.label2.Name = "label2";
            this.m_autoSelectFirstChkBox.ForeColor = SystemColors.ControlText;
            componentResourceManager.ApplyResources((object)this.m_autoSelectFirstChkBox, "m_autoSelectFirstChkBox");
            this.m_autoSelectFirstChkBox.Name = "m_autoSelectFirstChkBox";
            this.m_autoSelectFirstChkBox.CheckedChanged += new EventHandler(this.m_autoSelectFirstChkBox_CheckedChanged);
            this.m_hideNoDuplicates.ForeColor = SystemColors.ControlText;
            componentResourceManager.ApplyResources((object)this.m_hideNoDuplicates, "m_hideNoDuplicates");
            this.m_hideNoDuplicates.Name = "m_hideNoDuplicates";
            this.m_hideNoDuplicates.CheckedChanged += new EventHandler(this.m_hideNoDuplicates_CheckedChanged);
            componentResourceManager.ApplyResources((object)this.m_optionsGroupBox, "m_optionsGroupBox");
            this.m_optionsGroupBox.Controls.Add((Control)this.m_autoSelectFirstChkBox);
            this.m_optionsGroupBox.Controls.Add((Control)this.m_hideNoDuplicates);
            this.m_optionsGroupBox.ForeColor = SystemColors.ControlText;
            this.m_optionsGroupBox.Name = "m_optionsGroupBox";
            this.m_optionsGroupBox.TabStop = false;
            this.m_selectReplContextMenu.LinksPersistInfo.AddRange(new LinkPersistInfo[1]
      {
        new LinkPersistInfo((BarItem) this.m_selectRelBarItem)
      });
            this.m_selectReplContextMenu.Manager = this.m_findDuplicatesBarManager;
            this.m_selectReplContextMenu.Name = "m_selectReplContextMenu";
            componentResourceManager.ApplyResources((object)this.m_selectRelBarItem, "m_selectRelBarItem");
            this.m_selectRelBarItem.Id = 0;
            this.m_selectRelBarItem.Name = "m_selectRelBarItem";
            this.m_selectRelBarItem.ItemClick += new ItemClickEventHandler(this.m_selectRelBarItem_ItemClick);
            this.m_findDuplicatesBarManager.DockControls.Add(this.barDockControlTop);
            this.m_findDuplicatesBarManager.DockControls.Add(this.barDockControlBottom);
            this.m_findDuplicatesBarManager.DockControls.Add(this.barDockControlLeft);
            this.m_findDuplicatesBarManager.DockControls.Add(this.barDockControlRight);
            this.m_findDuplicatesBarManager.Form = (Control)this;
            this.m_findDuplicatesBarManager.Items.AddRange(new BarItem[1]
      {
        this.m_selectRelBarItem
      });
            this.m_findDuplicatesBarManager.MaxItemId = 1;
            this.Controls.Add((Control)this.m_duplicateItemsGroupBox);
            this.Controls.Add((Control)this.label1);
            this.Controls.Add((Control)this.label3);
            this.Controls.Add((Control)this.m_optionsGroupBox);
            this.Controls.Add((Control)this.label2);
            this.Controls.Add((Control)this.barDockControlLeft);
            this.Controls.Add((Control)this.barDockControlRight);
            this.Controls.Add((Control)this.barDockControlBottom);
            this.Controls.Add((Control)this.barDockControlTop);
            this.MinimumSize = new Size(730, 440);
            this.Name = "AssignDuplicatesControl";
            componentResourceManager.ApplyResources((object)this, "$this");
            this.m_duplicateItemsGroupBox.ResumeLayout(false);
            this.m_duplicateItemsGroupBox.PerformLayout();
            ((ISupportInitialize)this.m_gridControl).EndInit();
            ((ISupportInitialize)this.m_gridView).EndInit();
            this.m_optionsGroupBox.ResumeLayout(false);
            ((ISupportInitialize)this.m_selectReplContextMenu).EndInit();
            ((ISupportInitialize)this.m_findDuplicatesBarManager).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Maps combo index to list type in the order the constructor added the entries; any other
        /// index, such as -1, rebuilds nothing. m_populating brackets the rebuild for the
        /// empty-grid painter.
        /// </summary>
        private void m_flatListTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.m_populating = true;
            switch (this.m_flatListTypeComboBox.SelectedIndex)
            {
                case 0:
                    this.BuildList(FlatListType.AllItems);
                    break;
                case 1:
                    this.BuildList(FlatListType.NewItems);
                    break;
                case 2:
                    this.BuildList(FlatListType.UpdatedItems);
                    break;
            }
            this.m_populating = false;
        }

        /// <summary>
        /// Records the row under the pointer on every mouse-up, including left clicks, and opens
        /// the replacement menu only on a right-click inside a cell whose column caption equals the
        /// ReplaceWith caption set by BuildList.
        /// </summary>
        private void m_gridView_MouseUp(object sender, MouseEventArgs e)
        {
            GridHitInfo gridHitInfo = this.m_gridView.CalcHitInfo(new Point(e.X, e.Y));
            this.m_selectedItemPF = (this.m_gridView.GetRow(gridHitInfo.RowHandle) as AssignDuplicatesControl.FindDuplicateItemUIObj);
            if (this.m_selectedItemPF == null || e.Button != MouseButtons.Right || (!gridHitInfo.InRowCell || !gridHitInfo.Column.Caption.Equals(Connectivity.Explorer.Item.Resource.IDS_ASSIGNITEMS_FINDDUPLICATES_REPLACEWITHCOLUMN_CAPTION)))
                return;
            List<BarItem> barItemList = new List<BarItem>();
            BarItemLinkCollection itemLinks = this.m_selectReplContextMenu.ItemLinks;
            for (int index = 0; index < itemLinks.Count; ++index)
            {
                BarItemLink barItemLink = itemLinks[index];
                if (barItemLink != null)
                {
                    BarItem barItem = barItemLink.Item;
                    barItemList.Add(barItem);
                }
            }
            // All menu items are enabled for work-in-progress rows and disabled for any other
            // status, so the menu still opens but cannot be used.
            if (this.m_selectedItemPF.ItemStatus != Services.Item.ItemRevision.RevisionStatus.Work_In_Progress)
            {
                foreach (BarItem barItem in barItemList)
                    barItem.Enabled = false;
            }
            else
            {
                foreach (BarItem barItem in barItemList)
                    barItem.Enabled = true;
            }
            this.m_selectReplContextMenu.ShowPopup(Cursor.Position);
        }

        /// <summary>
        /// Opens the duplicate picker seeded with the selected row's duplicate set and its current
        /// choice, both null when not found. On OK, stores, replaces or removes the choice in
        /// SelectedDuplicates and updates the row through UpdateView.
        /// </summary>
        private void m_selectRelBarItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            SelectDuplicatesForm selectDuplicatesForm = new SelectDuplicatesForm();
            // With no selected row or no model the dialog opens without candidates.
            if (this.m_selectedItemPF != null && this.m_assignUpdateItemsDataModel != null)
            {
                DuplicateSet currentDuplicateSet = null;
                foreach (DuplicateSet availableDuplicate in this.m_assignUpdateItemsDataModel.AvailableDuplicates)
                {
                    if (availableDuplicate.MainItemIteration.IterationID == this.m_selectedItemPF.ItemRevIteId)
                    {
                        currentDuplicateSet = availableDuplicate;
                        break;
                    }
                }
                Services.Item.ItemRevision selectedDuplicate = null;
                foreach (KeyValuePair<Services.Item.ItemRevision, Services.Item.ItemRevision> keyValuePair in this.m_assignUpdateItemsDataModel.SelectedDuplicates)
                {
                    Services.Item.ItemRevision key = keyValuePair.Key;
                    Services.Item.ItemRevision itemRevision = keyValuePair.Value;
                    if (key != null && itemRevision != null && this.m_selectedItemPF.ItemRevIteId == key.IterationID)
                    {
                        selectedDuplicate = itemRevision;
                        break;
                    }
                }
                selectDuplicatesForm.SetPossibleDuplicates(currentDuplicateSet, selectedDuplicate);
            }
            if (selectDuplicatesForm.ShowDialog() == DialogResult.OK)
            {
                Services.Item.ItemRevision sourceItem = null;
                // The source revision comes from the dialog's set when it has one; otherwise the
                // row's own revision is used. With neither, nothing is stored.
                if (selectDuplicatesForm.CurrentDuplicateSet != null)
                    sourceItem = selectDuplicatesForm.CurrentDuplicateSet.MainItemIteration;
                else
                    sourceItem = this.m_selectedItemPF.SourceItemRev;
                Services.Item.ItemRevision selectedDuplicate1 = selectDuplicatesForm.SelectedDuplicate;
                if (sourceItem == null)
                    return;
                // A null pick clears the choice; otherwise it is added or overwritten, keeping one
                // entry per source revision.
                if (selectedDuplicate1 == null)
                {
                    if (this.m_assignUpdateItemsDataModel.SelectedDuplicates.ContainsKey(sourceItem))
                        this.m_assignUpdateItemsDataModel.SelectedDuplicates.Remove(sourceItem);
                }
                else if (!this.m_assignUpdateItemsDataModel.SelectedDuplicates.ContainsKey(sourceItem))
                    this.m_assignUpdateItemsDataModel.SelectedDuplicates.Add(sourceItem, selectedDuplicate1);
                else
                    this.m_assignUpdateItemsDataModel.SelectedDuplicates[sourceItem] = selectedDuplicate1;
                this.UpdateView(sourceItem, selectedDuplicate1);
            }
        }

        /// <summary>
        /// Checked binds the filtered list; unchecked rebinds the full m_itemRevDupList. The flag
        /// is kept in step for the other methods that reapply the filter.
        /// </summary>
        private void m_hideNoDuplicates_CheckedChanged(object sender, EventArgs e)
        {
            if (this.m_hideNoDuplicates.Checked)
            {
                this.m_hideNoDuplicatesChecked = true;
                this.HideNoDupItem();
            }
            else
            {
                this.m_gridControl.DataSource = (object)this.m_itemRevDupList;
                this.m_gridControl.RefreshDataSource();
                this.m_hideNoDuplicatesChecked = false;
            }
        }

        /// <summary>
        /// Checking assigns first candidates. Unchecking clears every entry in SelectedDuplicates,
        /// manual choices included, and sets ReplaceWith to null and clears errors on each row of
        /// the currently bound list. The filter is then reapplied if it is on.
        /// </summary>
        private void m_autoSelectFirstChkBox_CheckedChanged(object sender, EventArgs e)
        {
            if (this.m_autoSelectFirstChkBox.Checked)
            {
                this.AutoSelectFirstDuplicate();
            }
            else
            {
                this.m_assignUpdateItemsDataModel.SelectedDuplicates.Clear();
                for (int rowHandle = 0; rowHandle < this.m_gridView.RowCount; ++rowHandle)
                {
                    this.m_gridView.SetRowCellValue(rowHandle, this.m_gridView.Columns["ReplaceWith"], (object)null);
                    AssignDuplicatesControl.FindDuplicateItemUIObj duplicateItemUiObj = this.m_gridView.GetRow(rowHandle) as AssignDuplicatesControl.FindDuplicateItemUIObj;
                    duplicateItemUiObj.ClearErrors();
                }
            }
            if (!this.m_hideNoDuplicatesChecked)
                return;
            this.HideNoDupItem();
        }

        /// <summary>
        /// Runs on both Cancel and wizard close, so the CancelFailed flag stops a second attempt
        /// after one has failed. It deletes the iterations of all new and updated revisions through
        /// the model's data manager, and any error is shown and recorded in CancelFailed.
        /// </summary>
        private void m_wizard_CancelButtonEvent(object sender, EventArgs e)
        {
            try
            {
                if (this.m_assignUpdateItemsDataModel != null && this.m_assignUpdateItemsDataModel.CancelFailed)
                    return;
                ItemDataMgr dataMgr = this.m_assignUpdateItemsDataModel.DataMgr;
                List<Services.Item.ItemRevision> _list = this.m_assignUpdateItemsDataModel.GetNewItemRevisions();
                // A null list of new revisions is replaced with an empty one so the updated
                // revisions can still be appended and deleted.
                if (_list == null)
                {
                    _list = new List<Services.Item.ItemRevision>();
                }
                {
                    foreach (Services.Item.ItemRevision itemRev in this.m_assignUpdateItemsDataModel.GetUpdatedItemRevisions())
                    {
                        _list.Add(itemRev);
                    }
                }
                if (_list == null)
                    return;
                dataMgr.DeleteItemIterations(_list);
            }
            catch (Exception ex)
            {
                FormsLibrary.ShowError(ex, (string)null);
                if (this.m_assignUpdateItemsDataModel == null)
                    return;
                this.m_assignUpdateItemsDataModel.CancelFailed = true;
            }
        }

        /// <summary>
        /// Greys the text of released and obsolete rows, except for selected rows, which keep the
        /// selection colours.
        /// </summary>
        private void m_gridView_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            AssignDuplicatesControl.FindDuplicateItemUIObj duplicateItemUiObj = this.m_gridView.GetRow(e.RowHandle) as AssignDuplicatesControl.FindDuplicateItemUIObj;
            if (duplicateItemUiObj == null || duplicateItemUiObj.ItemStatus != Services.Item.ItemRevision.RevisionStatus.Released && duplicateItemUiObj.ItemStatus != Services.Item.ItemRevision.RevisionStatus.Obsolete || this.m_gridView.IsRowSelected(e.RowHandle))
                return;
            e.Appearance.ForeColor = Color.Gray;
        }

        /// <summary>
        /// Handles both leaving and entering the page. When Back or Next set a flag, the page is
        /// being left: the cancel/close handlers are removed, the flags reset and the list type
        /// saved. Otherwise the page is being shown: handlers are attached, the Next text is saved
        /// and replaced, and the list is rebuilt with the saved type.
        /// </summary>
        protected override void OnParentChanged(EventArgs e)
        {
            if (this.m_isBackButtonPressed || this.m_isNextButtonPressed)
            {
                this.m_wizard.CancelButtonEvent -= new EventHandler(this.m_wizard_CancelButtonEvent);
                this.m_wizard.Closed -= new EventHandler(this.m_wizard_CancelButtonEvent);
                this.m_isBackButtonPressed = false;
                this.m_isNextButtonPressed = false;
                switch (this.m_flatListTypeComboBox.SelectedIndex)
                {
                    case 0:
                        this.m_flatListType = FlatListType.AllItems;
                        break;
                    case 1:
                        this.m_flatListType = FlatListType.NewItems;
                        break;
                    case 2:
                        this.m_flatListType = FlatListType.UpdatedItems;
                        break;
                }
            }
            else
            {
                this.m_assignUpdateItemsDataModel.OnItemPropertyValueChanged += new AssignUpdateItemsDataModel.PromoteWizardDataChangedHandler(this.OnItemPropertyValueChanged);
                this.m_wizard.CancelButtonEvent += new EventHandler(this.m_wizard_CancelButtonEvent);
                this.m_wizard.Closed += new EventHandler(this.m_wizard_CancelButtonEvent);
                this.m_gridView.CustomDrawEmptyForeground += new CustomDrawEventHandler(this.OnCustomDrawEmptyForeground);
                this.m_originalWizardNextButtonText = this.m_wizard.NextButtonStyle.Text;
                this.m_wizard.NextButtonStyle.Text = Connectivity.Explorer.Item.Resource.IDS_ASSIGNITEMS_WIZARD_FINDDUPLICATES_NEXTBUTTON_TEXT;
                BuildList(m_flatListType);
            }
            base.OnParentChanged(e);
        }

        /// <summary>
        /// Keys are item numbers matched case-insensitively against rows, and values are the new
        /// number or title depending on changedDataType. Only the first matching row per key
        /// changes. Example: {"ab-1": "AB-2"} with ItemNumber renames row "AB-1" to "AB-2". The
        /// dictionary is copied before iterating.
        /// </summary>
        private void OnItemPropertyValueChanged(Dictionary<string, string> changedData, ChangedDataType changedDataType)
        {
            Dictionary<string, string> dictionary = new Dictionary<string, string>(changedData);
            if (this.m_itemRevDupList == null)
                return;
            foreach (string str1 in dictionary.Keys)
            {
                foreach (AssignDuplicatesControl.FindDuplicateItemUIObj _item in this.m_itemRevDupList)
                {
                    if (_item.ItemNumber.ToUpper() == str1.ToUpper())
                    {
                        if (changedDataType == ChangedDataType.ItemNumber)
                            _item.ItemNumber = dictionary[str1];
                        else
                            _item.ItemTitle = dictionary[str1];
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Paints the wait or empty text when the grid has no rows, centred horizontally and 5
        /// pixels below the top. Any exception is swallowed but still marks the event handled, so
        /// the default empty painting is skipped.
        /// </summary>
        private void OnCustomDrawEmptyForeground(object sender, CustomDrawEventArgs e)
        {
            try
            {
                string str;
                if (this.m_populating)
                {
                    str = Connectivity.Explorer.Item.Resource.IDS_POPULATEWAIT_MESSAGE;
                    this.m_gridControl.Cursor = Cursors.WaitCursor;
                }
                else
                {
                    str = Connectivity.Explorer.Item.Resource.IDS_EMPTYGRID_MESSAGE;
                    this.m_gridControl.Cursor = Cursors.Default;
                }
                Font font = this.m_gridControl.Parent.Font;
                Brush brush = (Brush)new SolidBrush(Color.Black);
                // Measured with the grid width as the wrap limit; ToSize truncates fractions, so
                // one pixel is added to keep the last character from wrapping. Example: width 400
                // and text of 119.6 gives 119, then 120, so x = left + 140.
                Size size = e.Graphics.MeasureString(str, font, e.Bounds.Width).ToSize();
                ++size.Width;
                int x = e.Bounds.Left + (e.Bounds.Width - size.Width) / 2;
                int y = e.Bounds.Top + 5;
                Rectangle layoutRectangle = new Rectangle(new Point(x, y), size);
                e.Graphics.DrawString(str, font, brush, (RectangleF)layoutRectangle);
                e.Handled = true;
                brush.Dispose();
            }
            catch (Exception)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// For column-header menus, removes the entries at positions 6, 5, 4 and 3, going from
        /// highest to lowest so each removal leaves the earlier indices unshifted. The menu must
        /// therefore have at least seven entries; nothing is removed when no columns are visible.
        /// </summary>
        private void m_gridView_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            if (this.m_gridView.VisibleColumns.Count <= 0)
                return;
            if (e.MenuType == GridMenuType.Column)
            {
                ((CollectionBase)((DXSubMenuItem)e.Menu).Items).RemoveAt(6);
                ((CollectionBase)((DXSubMenuItem)e.Menu).Items).RemoveAt(5);
                ((CollectionBase)((DXSubMenuItem)e.Menu).Items).RemoveAt(4);
                ((CollectionBase)((DXSubMenuItem)e.Menu).Items).RemoveAt(3);
            }
        }
    }
}
