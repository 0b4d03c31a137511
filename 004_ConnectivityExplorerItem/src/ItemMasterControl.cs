/*
 * Shows the item revisions under one item master in a paged grid and keeps the explorer's
 * selection set in step with the grid's rows. Activate records the master, creates a fresh data
 * manager and calls Populate(true). Populate picks a view-style context, sets the first-page flag
 * and asks the page controller to load; the controller calls back into LoadPage, which builds the
 * search and records each result by master ID in the shared table. When the grid driver reports
 * PopulateComplete, the focused and selected items captured before the reload are found again by
 * master ID and reselected. SetSelection calls that arrive while the first page is loading are
 * held and replayed in OnFirstPageLoaded. Data-change events patch the grid and the table in
 * place, hot cells open attachments or change orders, and Deactivate undoes what Activate
 * subscribed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Connectivity.Application.VaultBase;
using Connectivity.Common;
using Connectivity.Common.Utils;

using Connectivity.Request.Foundation.Currency;
using Connectivity.Services.Item;

using Connectivity.Explorer.Framework;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using GridState = Connectivity.Explorer.Framework.GridState;

namespace Connectivity.Explorer.Item
{
	/// <summary>
	/// The grid page loader interface makes this control the source of page data for m_pager, which
	/// calls LoadPage for each page it needs.
	/// </summary>
	public class ItemMasterControl : System.Windows.Forms.UserControl
        ,IExplorerControl  //the base build in framework class which any add-in explorer class should implement
        ,IExplorerDataProvider //the base build in framework class which any add-in explorer class that wants to deal with files and items together should implement.
        //we are implementing this interface because this master explorer show files and items together
        , IHotCellHandler //besides, you could also enable hot cell here so that users could jump to an add-in driven explorer just by a click!
        , IExplorerControlHelpContextProvider
        , GridPageController.IGridPageLoader
    {
        /// <summary>
        /// Used both as the grid driver's name and as the fallback customizer context in Populate
        /// when no view style applies.
        /// </summary>
        public const string SERVICE_NAME = "Item Master Grid";

        /// <summary>
        /// Active selection captured at the start of each Populate; PopulateComplete looks its
        /// master ID up in the reloaded rows so focus survives a refresh.
        /// </summary>
        private ItemRevisionExplorerObject m_focusedItem;
        /// <summary>
        /// A clone of the selection set's other selections, without the focused item, taken at the
        /// start of Populate and reselected by PopulateComplete.
        /// </summary>
        private System.Collections.ArrayList m_selectedItems;
        /// <summary>
        /// Replaced with a new instance on every Activate, cleared by Refresh and Deactivate, and
        /// set to null by Deactivate; DataModels, DataModel and ExplorerDataModel all hand out this
        /// field.
        /// </summary>
        private ItemDataMgr m_itemDataMgr;
        /// <summary>
        /// Set only by Activate; used as the search location, the title bar text, the drag-drop
        /// target and the view-style lookup key.
        /// </summary>
        private ItemMaster m_itemMaster;
        //we separate selection set from grid's selection(as other framework components like toolbar, menus, depend on selection set.
        private ExplorerSelectionContainer m_itemSelectionSet = new ExplorerSelectionContainer();

        /// <summary>
        /// Keyed by master ID, so a newer revision of an item overwrites the entry for the older
        /// one; filled by LoadPage, SetSelection, OnDataChange and UpdateData, and emptied at the
        /// start of every Populate(true).
        /// </summary>
        private System.Collections.Generic.Dictionary<long, ItemRevisionExplorerObject> m_masterObjectsTable = new System.Collections.Generic.Dictionary<long, ItemRevisionExplorerObject>();

        /// <summary>
        /// Set up once by InitializeQuickSearchManager; the Initialized check there keeps a second
        /// call from subscribing its events twice.
        /// </summary>
        private QuickFindManager m_quickFindManager = new QuickFindManager();

        // an auxiliary Grid object for easy programming,  which is wrapping gridview&page width&columns width all together
        private GridDriver m_itemsGridOptions;
        /// <summary>
        /// Starts empty; Populate adds its one image the first time it runs.
        /// </summary>
        private ImageList m_ImageList;

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Reentrancy guard for OnItemMasterSelectionChanged, which can raise further grid
        /// selection changes while it updates the selection set.
        /// </summary>
        private bool m_bSelecting;
        private TitleBar m_titleBar;
        /// <summary>
        /// Null means no quick find is active; LoadPage starts each page's search from these
        /// parameters when they are set.
        /// </summary>
        private SearchParameters m_quickFindSearchParams;
        private GridPagerControl m_gridPagerControl;
        /// <summary>
        /// Created on the first Activate and kept for the control's lifetime; each Activate and
        /// Deactivate only switches it on and off.
        /// </summary>
        private ObjectCountStatusBarManager m_objectCountStatusManager;
        /// <summary>
        /// Shows the customizer's filter state in the title bar; Populate refreshes it after every
        /// load.
        /// </summary>
        private TitleBarFilterControl m_titleBarFilter = new TitleBarFilterControl();
        private Connectivity.Common.PopupMessageBar m_messageBar;
        private DevExpress.XtraGrid.GridControl m_itemMasterGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView m_itemMasterGridView;
        /// <summary>
        /// Drives paged loading; Initialize in the constructor registers this control as its page
        /// loader.
        /// </summary>
        private GridPageController m_pager = new GridPageController();
        /// <summary>
        /// True from the moment Populate(true) asks for a first page until either FirstPageLoaded
        /// or PageLoadCancelled fires.
        /// </summary>
        private bool m_loadingFirstPage = false; // flag to indicate loading of first page.
        /// <summary>
        /// Holds only the most recent SetSelection request made during a first-page load; earlier
        /// requests in the same load are overwritten.
        /// </summary>
        private IExplorerObject m_cachedSelection;
        private SetSelectionCallback m_cachedSetSelectionCallback;
        /// <summary>
        /// Hit-test result of the last mouse-down on the grid, read by the double-click handler.
        /// </summary>
        private GridHitInfo m_gridHitInfo;
        /// <summary>
        /// Field name of the column under the last mouse-down if it landed inside a row, otherwise
        /// empty.
        /// </summary>
        private string m_selectedColumnFieldName = string.Empty;

		/// <summary>
		/// InitializeComponent must run first, because the grid, message bar and pager control it
		/// creates are used by the driver and pager setup below.
		/// </summary>
		public ItemMasterControl()
        {
            InitializeComponent();//do this to init the ui components.

            // 1. do something when control constructing
            //a.the event which happens between main app and this user control.
            m_itemSelectionSet.DefaultType = typeof(ItemRevisionExplorerObject); 

            //b.create an auxiliary Grid object for easy programming, 
            //  which is wrapping gridview&page width&columns width all together 
            m_itemsGridOptions = new GridDriver(m_itemMasterGrid, SERVICE_NAME);
            m_itemsGridOptions.UseModernUI = true; 
            // The grid's Tag carries the driver, so code that only has the grid control can reach
            // its driver.
            m_itemMasterGrid.Tag = this.m_itemsGridOptions; 
            m_itemsGridOptions.SelectionSet = m_itemSelectionSet;
            // allows this control to handle hot cell clicks
            m_itemsGridOptions.HotCellHandler = this;
            // instructs the driver to update the properties grid when we lose focus.
            m_itemsGridOptions.UpdateDockedPropertiesGrid = true;
            // enable taxonomy capability  
            var customizer = m_itemsGridOptions.Customizer;
            // The customizer may be null, in which case the item-master capability is simply not
            // added.
            if (customizer != null)
            {
                customizer.DefaultCapabilities |= Capability.IsItemMaster;
            }
            // Both handlers are wired once for the control's lifetime, unlike the
            // application-level events that Activate and Deactivate subscribe and remove.
            m_itemsGridOptions.DeleteRequested += new EventHandler(OnItemsGridOptionsDeleteRequested);
            m_itemsGridOptions.FocusChanged += new GridDriver.FocusChangedHandler(OnItemsGridOptionsFocusChanged);

            // Turning off the driver's default double-click command leaves
            // m_itemMasterGrid_DoubleClick as the only double-click behaviour.
            m_itemsGridOptions.ExecuteDefaultCommandOnDblClk = false;//user will decide what to do with dbl-click

            //c.prepare to handle the global mouse down event, because we need to check multi-selection situation later when user drag/drop some items
            this.m_itemMasterGrid.MouseDown += new MouseEventHandler(OnItemMasterMouseDown);
            this.m_itemMasterGrid.DoubleClick += new EventHandler(m_itemMasterGrid_DoubleClick);

            //d.GUI related initialization
            Load += new EventHandler(ItemMasterControl_Load);

            // 2. do somthing about paging when control initialize
            m_pager.Initialize(m_itemsGridOptions, this, m_messageBar);
            // The pager control is bound only after m_pager has been initialized with the driver
            // and this loader.
            m_gridPagerControl.Initialize(m_pager);
            m_pager.PageLoadCancelled += new EventHandler<GridPageController.PageCancelledEventArgs>(m_pager_PageLoadCancelled);
            // FirstPageLoaded replays any SetSelection held while m_loadingFirstPage was set.
            m_pager.FirstPageLoaded += new EventHandler<GridPageController.PageLoadedEventArgs>(OnFirstPageLoaded);

            // PopulateComplete is where selection captured by Populate gets restored against the
            // new rows.
            m_itemsGridOptions.PopulateComplete += new EventHandler(m_itemsGridOptions_PopulateComplete);
        }

        /// <summary>
        /// Drops any held selection so OnFirstPageLoaded will not replay it, and clears the loading
        /// flag so later SetSelection calls act at once instead of being held forever.
        /// </summary>
        void m_pager_PageLoadCancelled(object sender, GridPageController.PageCancelledEventArgs e)
        {
            m_cachedSelection = null;
            m_cachedSetSelectionCallback = null;
            m_loadingFirstPage = false;
            m_itemsGridOptions.CancelPopulate();

            // Only a grid-update cancellation whose error code is "303" is reported here on the
            // message bar and marked handled; every other cancellation is left unhandled for the
            // page controller.
            if (e.Reason == GridPageController.PageCancelledReason.GridUpdateRequired)
            {
                if (Autodesk.DataManagement.Client.Framework.Library.ExceptionParser.GetErrorCode(e.Exception) == "303")
                {
                    m_messageBar.Message = Autodesk.DataManagement.Client.Framework.Library.ExceptionParser.GetMessage(e.Exception);
                    m_messageBar.Image = FrameworkImages.GetImage(FrameworkImages.ImageIds16.WarningMessage);
                    e.Handled = true;
                    m_messageBar.Show();
                }
            }
        }

        /// <summary>
        /// The held values are copied to locals and the fields cleared before calling SetSelection,
        /// so that call sees m_loadingFirstPage as false and selects immediately instead of storing
        /// the request again.
        /// </summary>
        void OnFirstPageLoaded(object sender, GridPageController.PageLoadedEventArgs e)
        {
            // the first page has been loaded, we can now do the set selection that was requested
            var selection = m_cachedSelection;
            var callback = m_cachedSetSelectionCallback;
            m_cachedSelection = null;
            m_cachedSetSelectionCallback = null;
            m_loadingFirstPage = false;
            if (selection != null)
            {
                // Calls the single-object overload, which also adds the object as a row when it is
                // an item revision the first page did not contain.
                IExplorerControl control = this as IExplorerControl;
                control.SetSelection(selection, callback);
            }
        }

        /// <summary>
        /// Quick search is set up here because it inserts a control into the title bar;
        /// PopulateComplete also calls it in case a load finishes before Load fires.
        /// </summary>
        void ItemMasterControl_Load(object sender, System.EventArgs e)
        {
            //very rare special occasion to do something which can only be done after user control is loaded.
            InitializeQuickSearchManager();
        }

        /// <summary>
        /// Quick find is limited to item entities and to the number, title and description
        /// definitions, looked up by system name in the item property provider's cache.
        /// </summary>
        private void InitializeQuickSearchManager()
        {
            if (m_quickFindManager.Initialized == false)
            {
                var itemPropProvider = ExplorerApp.PropertyManager.GetProviderCache(typeof(ItemRevisionExplorerObject));

                List<PropertyDefinition> defsToInclude = new List<PropertyDefinition>();
                defsToInclude.Add(itemPropProvider.Definitions["Number"]);
                defsToInclude.Add(itemPropProvider.Definitions["Title(Item,CO)"]);
                defsToInclude.Add(itemPropProvider.Definitions["Description(Item,CO)"]);

                m_quickFindManager.Options.AllowedPropDefEntityClass = "ITEM";
                m_quickFindManager.Initialize(m_titleBar, m_messageBar, Resource.IDS_ITEMMASTER_QUICKSEARCH_EMPTY, typeof(ItemRevisionExplorerObject), itemPropProvider, defsToInclude);

                m_quickFindManager.SearchStarted += new EventHandler<SearchEventArgs>(m_quickFindManager_SearchStarted);
                m_quickFindManager.SearchCancelled += new EventHandler<EventArgs>(m_quickFindManager_SearchCancelled);

                // Inserting the filter control inside the Initialized check keeps it from being
                // added to the title bar twice.
                m_titleBar.InsertControl(m_titleBarFilter, TitleBar.EControlLocation.Left);
            }

        }

        /// <summary>
        /// Clearing the parameters before Populate(true) makes LoadPage search the whole item
        /// master again.
        /// </summary>
        void m_quickFindManager_SearchCancelled(object sender, EventArgs e)
        {
            m_quickFindSearchParams = null;
            this.Populate(true);
        }

        /// <summary>
        /// The parameters are stored before Populate(true) because LoadPage reads them when the
        /// pager requests the first page.
        /// </summary>
        void m_quickFindManager_SearchStarted(object sender, SearchEventArgs e)
        {
            m_quickFindSearchParams = e.SearchParameters;
            this.Populate(true);
        }

        #region IExplorerControl Members

        public Control Control
        {
            get { return this; }
        }

        /// <summary>
        /// Rebuilds the rows from a copy of the driver's current objects and re-applies the grid
        /// without running a new server search; does nothing when the driver has no object list.
        /// </summary>
        public void RefreshProperties()
        {
            using (new ControlCursorChanger(Cursors.WaitCursor, ExplorerApp.Application.ExplorerForm)) 
            {
                if (m_itemsGridOptions != null && m_itemsGridOptions.GetObjects() != null)
                {
                    ArrayList objects = new ArrayList(m_itemsGridOptions.GetObjects());
                    m_itemsGridOptions.ClearObjects();
                    m_itemsGridOptions.AddObjects(objects);
                    m_itemsGridOptions.Apply();
                }
            }
        }

        /// <summary>
        /// Clears the data manager's caches, reloads the item property definitions and constraints,
        /// and only then runs a full reload, so the new search uses the refreshed definitions.
        /// </summary>
        void IExplorerControl.Refresh()
        {
            using (new ControlCursorChanger(Cursors.WaitCursor, ExplorerApp.Application.ExplorerForm)) 
            {
                if (m_itemDataMgr != null)
                {
                    m_itemDataMgr.Clear();
                }

                var itemPropProvider = ExplorerApp.PropertyManager.GetProviderCache(typeof(ItemRevisionExplorerObject));
                if (itemPropProvider != null)
                {
                    itemPropProvider.ReloadDefinitions();
                }

                PropConstraintMgr.Instance.Refresh();
                this.Populate(true);
            }
        }

        /// <summary>
        /// The activated object is cast with "as" and then used immediately for its display name,
        /// so this control expects to be activated with an item master.
        /// </summary>
        public void Activate(IExplorerObject activatedObject)
        {
            if (m_messageBar.Visible) { m_messageBar.Hide(); }

            m_itemMaster = activatedObject as ItemMaster;
            m_quickFindManager.Options.LocationContext = new LocationContext(m_itemMaster);
            m_titleBar.Title = m_itemMaster.DisplayName;

            m_itemsGridOptions.EnableDragDrop(m_itemMaster, null);

            m_itemDataMgr = new ItemDataMgr();
            if (m_objectCountStatusManager == null)
            {
                m_objectCountStatusManager = new ObjectCountStatusBarManager(ExplorerApp.Application.ExplorerForm.ExplorerStatusBar, m_itemsGridOptions, m_pager);
                m_objectCountStatusManager.ObjectTypeName = Resource.IDS_ITEMS;
            }
            // Called on every Activate, paired with Deactivate, while the manager itself is
            // created only once.
            m_objectCountStatusManager.Activate();

            PropertyProvider itemPropProvider = ExplorerApp.PropertyManager.GetProviderCache(typeof(ItemRevisionExplorerObject));

            // Quick find's view properties are reset from the current item provider so they match
            // any definitions reloaded since the last activation.
            m_quickFindManager.ResetViewProperties(itemPropProvider);

            //reset search context
            m_quickFindManager.ClearSearchCriteria();
            m_quickFindSearchParams = null;

            Populate(true);

            // Subscribed after the first Populate and removed in Deactivate; removal with a new
            // delegate works because C# delegates compare equal by target and method.
            ExplorerApp.Application.DataChange += new EventHandler<DataChangeEventArgs>(OnDataChange);
            ExplorerApp.Application.ExplorerForm.ViewStyleChanged += new EventHandler<ViewStyleChangedEventArgs>(OnViewStyleChanged);
            m_itemsGridOptions.Customizer.ServerFilterChanged += OnServerFilterChanged;
        }

        /// <summary>
        /// Undoes Activate: clears and drops the data manager, switches off the status bar manager,
        /// unsubscribes the three events and empties the selection set.
        /// </summary>
        public void Deactivate()
        {
            if (m_itemDataMgr != null)
            {
                m_itemDataMgr.Clear();
            }
            m_objectCountStatusManager.Deactivate();

            //to clear the vertex api caching data the static object holds. 
            ItemDataMgr.Instance = null;

            ExplorerApp.Application.DataChange -= new EventHandler<DataChangeEventArgs>(OnDataChange);
            ExplorerApp.Application.ExplorerForm.ViewStyleChanged -= new EventHandler<ViewStyleChangedEventArgs>(OnViewStyleChanged);
            m_itemsGridOptions.Customizer.ServerFilterChanged -= OnServerFilterChanged;

            m_itemDataMgr = null;
            ItemDataMgr.Instance = null;
            m_itemSelectionSet.Clear();
        }
        public ExplorerSelectionSet SelectionSet { get { return m_itemSelectionSet; } }
        public ISelectionProvider SelectionProvider {get{return m_itemSelectionSet;}}
        /// <summary>
        /// to set current master explorer's selection set 
        /// </summary>
        /// <param name="selection">currently selected explorer object inside main app, could be anything(e.g. files/folder, items/bom..)</param>
        /// <param name="callback">optional callback delegate to customize some further behavior after the selection set has changed.</param>
        public void SetSelection(IExplorerObject selection, SetSelectionCallback callback)
        {
            if (m_loadingFirstPage)
            {
                m_cachedSelection = selection;
                m_cachedSetSelectionCallback = callback;
                return;
            }

            if (!m_itemsGridOptions.ContainsObject(selection))
            {
                if (selection is ItemRevisionExplorerObject)
                {
                    var item = selection as ItemRevisionExplorerObject;
                    var list = new List<ItemRevisionExplorerObject>();
                    list.Add(item);
                    m_masterObjectsTable[item.ItemRevision.MasterID] = item;
                    m_itemsGridOptions.AddObjects(list);
                    m_itemsGridOptions.Apply();
                }
            }
            m_itemsGridOptions.SetSelection(selection, callback);
        }

        //select a list at the same time
        public bool SetSelection(List<ItemRevisionExplorerObject> selections)
        {
            bool bselected = false;
            int selectFirstRowHandle = -1;
            var rowsToSelect = new List<ItemRevisionExplorerObject>();

            int rowcount = m_itemMasterGridView.DataRowCount;
            // The grid selection is cleared before matching, so an empty or unmatched list leaves
            // nothing selected and returns false.
            m_itemMasterGridView.ClearSelection();
            foreach (ItemRevisionExplorerObject o in selections)
            {
                if (o != null)
                {
                    // Scans every data row for each requested item, so the cost grows with
                    // requested items times rows; null entries in the list are skipped.
                    for (int i = 0; i < rowcount; i++)
                    {
                        ItemRevisionExplorerObject o2 = m_itemsGridOptions.GetRowExplorerObject(i) as ItemRevisionExplorerObject;
                        if (o2 != null && o2.ItemRevision.MasterID == o.ItemRevision.MasterID)
                        {
                            m_itemMasterGridView.SelectRow(i);
                            rowsToSelect.Add(o2);
                            if (selectFirstRowHandle == -1)
                            {
                                selectFirstRowHandle = i;
                            }
                            bselected = true;
                            break;
                        }
                    }
                }
            }

            if (selectFirstRowHandle != -1)
            {
                // Scrolls only when the first selected row is not already fully visible.
                if (m_itemMasterGridView.IsRowVisible(selectFirstRowHandle) != RowVisibleState.Visible)
                {
                    m_itemMasterGridView.MakeRowVisible(selectFirstRowHandle, false);
                }
            }
            return bselected;
        }

        public ICustomizer Customizer { get { return m_itemsGridOptions.Customizer; } }
        public CommandProviderSet CommandProviders { get { return m_itemsGridOptions.DefaultProviderSet; } }

        /// <summary>
        /// Returns a one-element array holding the current data manager, which is null between
        /// Deactivate and the next Activate.
        /// </summary>
        public IExplorerDataModel[] DataModels()
        {
            IExplorerDataModel[] expDataModels = { m_itemDataMgr };
            return expDataModels;
        }
        /// <summary>
        /// be aware that datamodel instance standing for a spicific dll is just 1!
        /// so please always invoke Instance when need to get it.
        /// </summary>
        /// <param name="dataModelType"></param>
        /// <returns></returns>
        public IExplorerDataModel DataModel(Type dataModelType)
        {
            // The type is resolved by its full name and compared with the requested type; any
            // other type gets null.
            if (Type.GetType("Connectivity.Explorer.Item.ItemDataMgr") == dataModelType)
                return m_itemDataMgr;
            else
                return null;
        }
        /// <summary>
        /// inrease the flexibility of host framework/other add-ins to understand/use your datamodel instance
        /// </summary>
        public IExplorerDataModel ExplorerDataModel
        {
            get { return m_itemDataMgr; }
            // The setter casts directly, so assigning a model that is not an ItemDataMgr throws
            // InvalidCastException.
            set { m_itemDataMgr = (ItemDataMgr)value; }
        }

        // a convinient way to get view style in this explorer
        private ViewStyleManager ViewStyleManager
        {
            get { return ExplorerApp.ViewStyleManager; }
        }

        /// <summary>
        /// Captures focus and selection before the reload so PopulateComplete can restore them.
        /// With refreshFiles true it empties the master-ID table, picks a customizer context and
        /// starts a new paged server search; with false it only re-applies the grid to the objects
        /// already loaded. Exceptions are shown in an error dialog rather than rethrown.
        /// </summary>
        public void Populate(bool refreshFiles)
        {
            try
            {
                m_itemMasterGridView.BeginUpdate();
                this.m_focusedItem = m_itemSelectionSet.ActiveSelection as ItemRevisionExplorerObject;
                this.m_selectedItems = m_itemSelectionSet.Selections.Clone() as ArrayList;

                // The focused item is removed from the selected list because PopulateComplete
                // handles it separately, reselecting it and scrolling it into view.
                if (m_focusedItem != null)
                {
                    this.m_selectedItems.Remove(m_focusedItem);
                }

                // An empty image list marks the first Populate, which is also when the title bar
                // image is set.
                if (m_ImageList.Images.Count == 0)
                {
                    m_ImageList.Images.Add(FrameworkImages.GetImage(FrameworkImages.ImageIds16.Module));
                    m_titleBar.Image = FrameworkImages.GetImage(FrameworkImages.ImageIds16.Revisions);
                }

                if (refreshFiles)
                {
                    //there could be situations when we need to fetch data again but selection could have not been
                    //changed, say, user preference, so we need to clear selection set explicitly here.
                    m_masterObjectsTable.Clear();

                    // Context priority: a view style bound to this master's location, then the
                    // active group's default style if that group is for item revisions, otherwise
                    // SERVICE_NAME.
                    LocationContext context = new LocationContext(m_itemMaster);
                    ViewStyleManager.ViewStyleDefinition style = ViewStyleManager.GetLocationStyle(context.URI);
                    if (style != null)
                    {
                        m_itemsGridOptions.Customizer.Context = style.ContextName;
                    }
                    else if (ViewStyleManager.ActiveGroup != null && ViewStyleManager.ActiveGroup.TypeName == typeof(ItemRevisionExplorerObject).FullName)
                    {
                        m_itemsGridOptions.Customizer.Context = ViewStyleManager.ActiveGroup.DefaultStyle.ContextName;
                    }
                    else
                    {
                        m_itemsGridOptions.Customizer.Context = SERVICE_NAME;
                    }
                    PropertyProvider provider = ExplorerApp.PropertyManager.GetProviderCache(typeof(ItemRevisionExplorerObject));
                    // The flag is raised before LoadFirstPage so any SetSelection arriving before
                    // FirstPageLoaded is held rather than applied to a grid that is still filling.
                    m_loadingFirstPage = true;

                    m_pager.LoadFirstPage(provider, null, true);
                }
                else
                {
                    //no need to call server, just populate filters
                    m_itemsGridOptions.Apply();
                }
            }
            catch (System.Exception ex)
            {
                Autodesk.DataManagement.Client.Framework.Forms.Library.ShowError(ex, null);
            }
            finally
            {
                // EndUpdate sits in finally so the grid is never left in update mode when loading
                // throws.
                m_itemMasterGridView.EndUpdate();
            }
            // Runs after the try block, so the title bar filter is refreshed even when an
            // exception was caught and shown.
            m_titleBarFilter.SetFilter(Customizer.State);
        }

        /// <summary>
        /// Finds the rows of the previously focused and selected items by master ID, reselects
        /// them, and collects the row objects now behind them. Only when at least one of those rows
        /// holds a different iteration, or a changed change-order flag for the focused item, is the
        /// selection set replaced with the new objects. Example: focused item at iteration 5
        /// reloads as iteration 6, so the selection set switches to the iteration-6 object.
        /// </summary>
        void m_itemsGridOptions_PopulateComplete(object sender, EventArgs e)
        {
            List<ItemRevisionExplorerObject> originalSelectedItems = new List<ItemRevisionExplorerObject>();
            List<ItemRevisionExplorerObject> newSelectedItems = new List<ItemRevisionExplorerObject>();
            ItemRevisionExplorerObject selectedItem = null;

            if (this.m_focusedItem != null)
            {
                // BeginSelection and EndSelection batch the row selection into a single change.
                m_itemMasterGridView.BeginSelection();
                int row = GetExplorerObjectRowFromMasterId(m_focusedItem);
                // int.MinValue is the not-found value returned by
                // GetExplorerObjectRowFromMasterId.
                if (row != Int32.MinValue)
                {
                    m_itemMasterGridView.SelectRow(row);
                    m_itemMasterGridView.MakeRowVisible(row, false);
                    selectedItem = m_itemsGridOptions.GetRowExplorerObject(row) as ItemRevisionExplorerObject;
                }
                m_itemMasterGridView.EndSelection();

                if (selectedItem != null)
                {
                    newSelectedItems.Add(selectedItem);

                    if (selectedItem.ItemRevision.IterationID != m_focusedItem.ItemRevision.IterationID ||
                        selectedItem.ItemRevision.ControlledByChangeOrder != m_focusedItem.ItemRevision.ControlledByChangeOrder)
                    {
                        originalSelectedItems.Add(selectedItem);
                    }

                    // An object flagged ForceRefresh replaces the active selection even when
                    // nothing else about it changed.
                    if (selectedItem.ForceRefresh == true)
                    {
                        this.m_itemSelectionSet.Add((IExplorerObject)selectedItem, ExplorerSelectionContainer.SelectOption.Replace);
                    }
                }
            }

            if (this.m_selectedItems != null && this.m_selectedItems.Count > 0)
            {
                m_itemMasterGridView.BeginSelection();

                // Each other captured item is reselected by master ID, and its row object is
                // collected once even if it repeats the focused one.
                foreach (ItemRevisionExplorerObject item in this.m_selectedItems)
                {
                    int row = GetExplorerObjectRowFromMasterId(item);
                    if (row != Int32.MinValue)
                    {
                        m_itemMasterGridView.SelectRow(row);
                        selectedItem = m_itemsGridOptions.GetRowExplorerObject(row) as ItemRevisionExplorerObject;
                        if (selectedItem != null && !newSelectedItems.Contains(selectedItem))
                        {
                            newSelectedItems.Add(selectedItem);
                        }
                    }
                    if (selectedItem != null)
                    {
                        if (selectedItem.ItemRevision.IterationID != m_focusedItem.ItemRevision.IterationID)
                        {
                            originalSelectedItems.Add(selectedItem);
                        }
                    }
                }

                m_itemMasterGridView.EndSelection();
            }

            if (originalSelectedItems.Count > 0)
            {
                m_itemSelectionSet.ProcessChanges(newSelectedItems);
            }

            // Covers loads that finish before the Load event has set up quick search.
            if (!m_quickFindManager.Initialized)
            {
                InitializeQuickSearchManager();
            }

            // Tells quick find the search is done after selection has been restored.
            m_quickFindManager.SearchCompleted();
        }

        public GridView CurrentGridView
        {
            get
            {
                return m_itemMasterGridView;
            }
        }

        /// <summary>
        /// A server-side filter change needs a new search, because LoadPage adds the customizer's
        /// server filters to the query.
        /// </summary>
        protected void OnServerFilterChanged(GridState grid)
        {
            Populate(true);
        }

        /// <summary>
        /// Get the row associated with or a specific ItemRevisionExplorerObject
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private int GetExplorerObjectRowFromMasterId(ItemRevisionExplorerObject obj)
        {
            int i = int.MinValue;
            int handle = 0;

            while (true)
            {
                ItemRevisionExplorerObject o = (ItemRevisionExplorerObject)m_itemsGridOptions.GetRowExplorerObject(handle);

                if (o == null) break;

                if (o.ItemRevision.MasterId == obj.ItemRevision.MasterId)
                {
                    i = handle; // return the row handle
                    break;
                }

                handle++;
            }
            return i;
        }

        /// <summary>
        /// Handles only item revisions whose LinkInfo is null. Additions go into the master-ID
        /// table and are added as rows; removals leave the table and are deleted; an update whose
        /// master ID is already known replaces that row in place, otherwise it is added as a new
        /// row. If anything changed, Populate(false) re-applies the grid without a server search.
        /// </summary>
        private void OnDataChange(object sender, DataChangeEventArgs args)
        {
            bool changed = false;
            var addList = new List<ItemRevisionExplorerObject>();
            var removeList = new List<ItemRevisionExplorerObject>();

            foreach (ExplorerChangeList.AddContext addContext in args.ChangeList.Additions)
            {
                ItemRevisionExplorerObject obj = addContext.Object as ItemRevisionExplorerObject;
                if (obj != null && obj.ItemRevision.LinkInfo == null)
                {
                    //recreating a new FileAssociations to avoid refreshing IO's associations from server
                    obj.ItemRevision.FileAssociations = new FileAssociations();
                    m_masterObjectsTable.Add(obj.ItemRevision.MasterID, obj);
                    addList.Add(obj);
                }
            }

            foreach (ExplorerChangeList.RemoveContext removeContext in args.ChangeList.Removals)
            {
                ItemRevisionExplorerObject obj = removeContext.Object as ItemRevisionExplorerObject;
                if (obj != null && obj.ItemRevision.LinkInfo == null)
                {
                    m_masterObjectsTable.Remove(obj.ItemRevision.MasterID);
                    removeList.Add(obj);
                }
            }

            // Replace all the objects that exist in the grid.  
            // For those that don't exist in the grid, add them to m_tableMasterObjects, and later add them to the grid
            foreach (ExplorerChangeList.UpdateContext updateContext in args.ChangeList.Updates)
            {
                ItemRevisionExplorerObject obj2 = updateContext.Object as ItemRevisionExplorerObject;

                if (obj2 != null)
                {
                    //replace the fileAssociationg with a new blank one.
                    //so that we will not retrieve new fileAssociation data from server;
                    obj2.ItemRevision.FileAssociations = new FileAssociations();
                    // A master ID already in the table means an earlier revision of this item is a
                    // row, so the update swaps that row for the new object instead of adding a
                    // duplicate.
                    if (m_masterObjectsTable.ContainsKey(obj2.ItemRevision.MasterID))
                    {
                        ItemRevisionExplorerObject obj = m_masterObjectsTable[obj2.ItemRevision.MasterID];
                        m_masterObjectsTable[obj2.ItemRevision.MasterID] = obj2;

                        m_itemsGridOptions.ReplaceObject(obj, obj2, false);
                        changed = true;
                    }
                    else
                    {
                        m_masterObjectsTable.Add(obj2.ItemRevision.MasterID, obj2);
                        addList.Add(obj2);
                    }
                }
            }

            // New rows are added in one batch after all three change lists have been read.
            if (addList.Count > 0)
            {
                m_itemsGridOptions.AddObjects(addList);
                changed = true;
            }

            // Deletions happen between LockSelection and UnlockSelection, so the selection is
            // handled once around the batch rather than once per deleted row.
            m_itemsGridOptions.LockSelection();

            foreach (ItemRevisionExplorerObject obj in removeList)
            {
                m_itemsGridOptions.DeleteObject(obj);
                changed = true;
            }

            m_itemsGridOptions.UnlockSelection();

            if (changed == true)
            {
                Populate(false);
            }
        }

        /// <summary>
        /// Runs on focus change: the first selected item is synced to its latest server revision,
        /// and if the iteration differs its row and table entry are replaced with the new revision.
        /// The data manager's user-defined property definitions are then cleared whenever a manager
        /// exists, whether or not anything was selected.
        /// </summary>
        void UpdateData()
        {
            if (m_itemsGridOptions.GetSelectedObjects().Count > 0)
            {
                var oldOrFocused = m_itemsGridOptions.GetSelectedObjects()[0] as ItemRevisionExplorerObject;
                if (m_itemDataMgr != null)
                {
                    var newTip = m_itemDataMgr.SyncToServerTip(oldOrFocused.ItemRevision);
                    if (newTip != null && newTip.IterationID != oldOrFocused.ItemRevision.IterationID)
                    {
                        this.m_itemsGridOptions.ReplaceObject(oldOrFocused, new ItemRevisionExplorerObject(newTip), true);
                        m_masterObjectsTable[oldOrFocused.ItemRevision.MasterID] = new ItemRevisionExplorerObject(newTip);
                    }
                }
            }
            if (m_itemDataMgr != null)
            {
                m_itemDataMgr.PropertyManager.ClearUserDefinedPropertyDefinitions();
            }
        }

        /// <summary>
        /// Clears the static data manager, then reloads only if this location has no view style of
        /// its own or if its style is among the changed views.
        /// </summary>
        private void OnViewStyleChanged(object sender, ViewStyleChangedEventArgs e)
        {
            ItemDataMgr.Instance.Clear();
            if (m_itemsGridOptions != null && m_itemMaster != null)
            {
                LocationContext context = new LocationContext(m_itemMaster);
                ViewStyleManager.ViewStyleDefinition style = ViewStyleManager.GetLocationStyle(context.URI);
                if (style == null || e.ChangedViews.Contains(style))
                {
                    this.Populate(true);
                }
            }
        }

        /// <summary>
        /// Copies the grid's selected rows into the selection set, which toolbars and menus read; a
        /// null handle array clears the set. The m_bSelecting guard drops reentrant calls made
        /// while the set is being updated.
        /// </summary>
        private void OnItemMasterSelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            if (m_bSelecting)
                return;

            m_bSelecting = true;

            int[] handles = m_itemMasterGridView.GetSelectedRows();
            if (handles != null)
            {
                List<ItemRevisionExplorerObject> sel = new List<ItemRevisionExplorerObject>();
                for (int i = 0; i < handles.Length; i++)
                {
                    ItemRevisionExplorerObject obj = m_itemMasterGridView.GetRow(handles[i]) as ItemRevisionExplorerObject;
                    sel.Add(obj);
                }
                m_itemSelectionSet.ProcessChanges(sel);
            }
            else
            {
                m_itemSelectionSet.Clear();
            }
            m_bSelecting = false;
        }

        /// <summary>
        /// Deletes only when the "Item.Delete" command is configured and not overridden to be
        /// hidden.
        /// </summary>
        private void OnItemsGridOptionsDeleteRequested(object sender, EventArgs e)
        {
            var deleteCmd = ((ApplicationClass)VaultExplorerAppBase.Instance).CommandConfiguration.FindCommand("Item.Delete");
            if (deleteCmd != null && deleteCmd.Override != CommandConfiguration.Command.EOverrideStyle.Hide)
            {
                var deleteItemCmd = new DeleteItemCommand();
                deleteItemCmd.Execute();
            }
        }

        /// <summary>
        /// Every focus change in the grid triggers the sync to the server's latest revision in
        /// UpdateData.
        /// </summary>
        private void OnItemsGridOptionsFocusChanged(GridDriver sender, Object o)
        {
            UpdateData();
        }
        #endregion

        /// <summary>
        /// Double clicks in the column header panel are ignored; elsewhere the edit command runs
        /// only if there is an active selection.
        /// </summary>
        private void m_itemMasterGrid_DoubleClick(object sender, EventArgs e)
        {
            //Add supports for editEntity Command for the blank area of the grid.
            if (m_gridHitInfo.InColumnPanel)
            {
                return;
            }

            if (m_itemSelectionSet.ActiveSelection != null)
            {
                EditItemCommand command = new EditItemCommand();
                command.Execute();
            }
        }

        /// <summary>
        /// Stores the hit info for the double-click handler, gives the grid focus, and remembers
        /// the clicked column's field name only when the click was inside a row.
        /// </summary>
        private void OnItemMasterMouseDown(object sender, MouseEventArgs e)
        {
            Point point = new Point(e.X, e.Y);
            m_gridHitInfo = m_itemMasterGridView.CalcHitInfo(point);
            m_itemMasterGrid.Focus();
            if (m_gridHitInfo.InRow && (m_gridHitInfo.Column != null))
            {
                m_selectedColumnFieldName = m_gridHitInfo.Column.FieldName;
            }
            else
            {
                m_selectedColumnFieldName = string.Empty;
            }
        }

        /// <summary>
        /// standard form clean up codes
        /// </summary> 
        protected override void Dispose(bool disposing)
        {
            // Only managed disposal releases the designer's component container, which owns the
            // image list.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ItemMasterControl));
            this.m_ImageList = new System.Windows.Forms.ImageList(this.components);
            this.m_titleBar = new Connectivity.Explorer.Framework.TitleBar();
            this.m_gridPagerControl = new Connectivity.Explorer.Framework.GridPagerControl();
            this.m_messageBar = new Connectivity.Common.PopupMessageBar();
            this.m_itemMasterGrid = new DevExpress.XtraGrid.GridControl();
            this.m_itemMasterGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.m_itemMasterGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_itemMasterGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // m_ImageList
            // 
            this.m_ImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            resources.ApplyResources(this.m_ImageList, "m_ImageList");
            this.m_ImageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // m_titleBar
            // 
            this.m_titleBar.Active = false;
            resources.ApplyResources(this.m_titleBar, "m_titleBar");
            this.m_titleBar.Image = null;
            this.m_titleBar.Name = "m_titleBar";
            this.m_titleBar.Title = "";
            this.m_titleBar.ToolTip = "";
            // 
            // m_gridPagerControl
            // 
            resources.ApplyResources(this.m_gridPagerControl, "m_gridPagerControl");
            this.m_gridPagerControl.Name = "m_gridPagerControl";
            // 
            // m_messageBar
            // 
            this.m_messageBar.AllowCloseButton = true;
            this.m_messageBar.BackColor = System.Drawing.SystemColors.Info;
            resources.ApplyResources(this.m_messageBar, "m_messageBar");
            this.m_messageBar.Image = null;
            this.m_messageBar.Message = "message goes here...";
            this.m_messageBar.Name = "m_messageBar";
            this.m_messageBar.ResizeParent = true;
            this.m_messageBar.ToolTip = null;
            // 
            // m_itemMasterGrid
            // 
            resources.ApplyResources(this.m_itemMasterGrid, "m_itemMasterGrid");
            this.m_itemMasterGrid.EmbeddedNavigator.Name = "";
            this.m_itemMasterGrid.MainView = this.m_itemMasterGridView;
            this.m_itemMasterGrid.Name = "m_itemMasterGrid";
            this.m_itemMasterGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.m_itemMasterGridView});
            // 
            // m_itemMasterGridView
            // 
            this.m_itemMasterGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.m_itemMasterGridView.GridControl = this.m_itemMasterGrid;
            resources.ApplyResources(this.m_itemMasterGridView, "m_itemMasterGridView");
            this.m_itemMasterGridView.Name = "m_itemMasterGridView";
            this.m_itemMasterGridView.OptionsMenu.EnableColumnMenu = false;
            this.m_itemMasterGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.m_itemMasterGridView.OptionsSelection.MultiSelect = true;
            this.m_itemMasterGridView.OptionsView.ShowGroupPanel = false;
            // 
            // ItemMasterControl
            // 
            this.Controls.Add(this.m_itemMasterGrid);
            this.Controls.Add(this.m_messageBar);
            this.Controls.Add(this.m_gridPagerControl);
            this.Controls.Add(this.m_titleBar);
            this.Name = "ItemMasterControl";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.m_itemMasterGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_itemMasterGridView)).EndInit();
            this.ResumeLayout(false);

		}

        #endregion

        #region IHotCellHandler Members

        /// <summary>
        /// Appends a second tooltip line only for an attachment count above zero, or for a
        /// change-order flag whose text matches the localized true value.
        /// </summary>
        public string GetHotCellToolTip(IExplorerObject explorerObject, PropertyDefinition propDef, object currentValue, string currentToolTip)
        {
            string returnValue = currentToolTip;
            if (propDef.SystemName == "NumManualAttachments")
            {
                if (currentValue != null && int.Parse(currentValue.ToString()) > 0)
                {
                    returnValue = returnValue + "\n" + Resource.IDS_ATTACHMENT_CTRL_CLICK;
                }
            }
            else if (propDef.SystemName == "ControlledByChangeOrder")
            {
                // The comparison is case-insensitive and trims the resource's true string, so
                // "TRUE" and "true" both match it.
                if ((currentValue != null) && (0 == string.Compare(currentValue.ToString(), Resource.IDS_BOOLVALUE_TRUE.Trim(), true)))
                {
                    returnValue = returnValue + "\n" + Resource.IDS_CONTROLLED_BY_CO_CTRL_CLICK;
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Marks a cell as clickable for an attachment count above zero or a change-order flag
        /// equal to the localized true value. Example: "3" gives true, "0" gives false, and "abc"
        /// throws FormatException, which is caught and gives false. A null property definition
        /// always gives false.
        /// </summary>
        public bool IsHotCell(IExplorerObject row, PropertyDefinition propDef, object currentValue)
        {
            bool isHotCell = false;
            if (propDef == null)
            {
                return isHotCell;
            }

            if (propDef.SystemName == "NumManualAttachments")
            {
                try
                {
                    if (currentValue != null && int.Parse(currentValue.ToString()) > 0)
                    {
                        isHotCell = true;
                    }
                }
                catch
                {
                    isHotCell = false;
                }
            }
            else if (propDef.SystemName == "ControlledByChangeOrder")
            {
                try
                {
                    //to save on navigation when reviewing multiple different changeorders.
                    if ((currentValue != null) && (0 == string.Compare(currentValue.ToString(), Resource.IDS_BOOLVALUE_TRUE.Trim(), true)))
                    {
                        isHotCell = true;
                    }
                }
                catch
                {
                    isHotCell = false;
                }
            }

            return isHotCell;
        }

        /// <summary>
        /// An attachment cell runs the attachments command. A change-order cell builds the
        /// configured context menu and runs its go-to command, so any override in the command
        /// configuration applies; the menu is disposed afterwards by the using block.
        /// </summary>
        public void OnHotCellClicked(IExplorerObject row, PropertyDefinition propDef, object currentValue)
        {
            if (propDef.SystemName == "NumManualAttachments")
            {
                ExplorerCommand cmd = new AttachmentsCommand();
                cmd.Execute();
            }
            else if (propDef.SystemName == "ControlledByChangeOrder")
            {
                using (var cmenu = CommandManager.CreateContextMenu(this, ExplorerApp.Application.CommandConfiguration, "Item.GoToChangeOrderContextMenu"))
                {
                    ExplorerCommand cmd = cmenu.Manager.FindExplorerCommand("CO.GoToCOFromItem");
                    //for goto inside contextmenu where overriden
                    if (cmd != null)
                        cmd.Execute();
                }
            }
        }

        #endregion

        #region IExplorerControlHelpContextProvider Members

        /// <summary>
        /// A fixed help key, independent of which master is active.
        /// </summary>
        public string HelpContext
        {
            get { return "Item Master"; }
        }

        #endregion

        #region IGridLoader Members

        /// <summary>
        /// Builds the search for one page: a new SearchParameters from the quick-find parameters or
        /// an empty one, this master's location, and any server filters from the customizer.
        /// Results come from the item property provider's search provider, and each is recorded in
        /// the master-ID table, overwriting any entry for the same master.
        /// </summary>
        public IList<IExplorerObject> LoadPage(GridPageController.PageContext context, out string resultBookmark, out int totalRowCount, out IndexingStatus indexingStatus, out int numRestrictedObjects)
        {
            SearchParameters prms;

            if (m_quickFindSearchParams != null)
            {
                prms = new SearchParameters(m_quickFindSearchParams);
            }
            else
            {
                prms = new SearchParameters();
            }

            prms.Locations.Add(new LocationContext(m_itemMaster));
            // Server filters are added only when the customizer holds at least one.
            if (m_itemsGridOptions.Customizer.State.ServerFilters.Count != 0)
            {
                prms.AddConditions(m_itemsGridOptions.Customizer.State.ServerFilters, false);
            }

            SearchData sd = new SearchData(prms, null);
            PropertyProvider itemPropProvider = ExplorerApp.PropertyManager.GetProviderCache(typeof(ItemRevisionExplorerObject));
            IList<IExplorerObject> list = itemPropProvider.SearchProvider.Search(sd, context, out resultBookmark, out totalRowCount, out indexingStatus, out numRestrictedObjects);

            // The table is filled page by page, so it knows only the masters of pages loaded so
            // far plus objects added through SetSelection and data changes.
            foreach (ItemRevisionExplorerObject o in list)
            {
                m_masterObjectsTable[o.ItemRevision.MasterID] = o;
            }

            return list;
        }
        #endregion
    }
}
