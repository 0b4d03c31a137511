/*
 * A Windows Forms user control that shows an item revision's bill of materials in one of three
 * views: a multi-level DevExpress tree, a single-level list or a parts-only list, chosen in a
 * combo box whose items hold BaseBomView objects. The BOM data lives in a BomUIMgr, which the Mode
 * setter creates, and a tree or grid driver turns it into rows. Changes reported by BomUIMgr
 * through DataChangedListener drive repopulation and in-place updates of quantity, order, number,
 * deletion and addition. The control also handles comparison against another revision, with diff
 * navigation and tooltips, reference designator display, add-from-change-order check toggling, and
 * export to a string array for the clipboard. ExplorerDataModel and Mode must be set before
 * ItemRevision, because the ItemRevision setter calls the data manager and the drivers that Mode
 * creates; the Load handler then builds the views.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Web.Services.Protocols;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

using Connectivity.Application.VaultBase;
using Connectivity.Explorer.Document;
using Connectivity.Explorer.Foundation;
using Connectivity.Explorer.Framework;
using Connectivity.Request.Foundation.Currency;
using Connectivity.Services.Item;
using GridState = Connectivity.Explorer.Framework.GridState;

namespace Connectivity.Explorer.Item
{
	/// <summary>
	/// BOM control for item revisions.
	/// </summary>
	public class ItemRevBomControl
        : UserControl, IExportable, IPropertyEditor, IExplorerControl
    {
        #region constants
        /// <summary>
        /// Context names for the tree and grid customizers and data models. PersistentKeyTree,
        /// PersistentKeyGrid, UpdateCustomizer and OnViewStyleChanged choose among them based on
        /// the mode, the reference designator checkbox and the current view style.
        /// </summary>
        public const string PROMOTE_TREE_SERVICE_NAME = "BOMTPromoteTree";
        public const string PROMOTE_GRID_SERVICE_NAME = "BOMPromoteGrid";
        public const string MECHANICAL_BOM_TREE_SERVICE_NAME = "MechanicalBOMTree";
        public const string MECHANICAL_BOM_GRID_SERVICE_NAME = "MechanicalBOMGrid";
        public const string ELECTRICAL_BOM_TREE_SERVICE_NAME = "ElectricalBOMTree";
        public const string ELECTRICAL_BOM_GRID_SERVICE_NAME = "ElectricalBOMGrid";
        public const string SHOWREFDES_BOM_TREE_SERVICE_NAME = "ShowRefDesBOMTree";
        public const string SHOWREFDES_BOM_GRID_SERVICE_NAME = "ShowRefDesBOMGrid";
        public const string ADD_BOM_FROM_CO_TREE_SERVICE_NAME = "AddBOMFromCOTree";
        public const string ADD_BOM_FROM_CO_GRID_SERVICE_NAME = "AddBOMFromCOGrid";
        /// <summary>
        /// Error code compared, after trimming, with the code that the framework parses from an
        /// exception thrown when the date picker reactivates the view. Only this code is shown to
        /// the user and rolls the picker back; any other code is rethrown.
        /// </summary>
        public const string NO_EFFCTIVE_EXCEPTION_CODE = "1417";
        #endregion

		#region Fields

        private System.Windows.Forms.ImageList m_ImageList;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ImageList m_structureImageList;
        /// <summary>
        /// Starts as the time the control was created. SetCompareToItemRev replaces it, and
        /// BaseBomView.Activate passes it back when it reapplies a comparison after regenerating a
        /// view.
        /// </summary>
        private DateTime m_compareDate = DateTime.Now;
        /// <summary>
        /// The revision the displayed BOM is compared with. It is kept so a view that is
        /// regenerated while CompareMode is on can rerun SetCompareToItemRev with the same
        /// revision, date and type.
        /// </summary>
        private ItemRevision m_currentCompareToItemRev;
        private BOMLinkAndRevisions.BOMType m_compareType;

        /// <summary>
        /// Set when BomUIMgr reports a quantity, order, delete or add change. RefreshData clears
        /// it, and it can be read or overwritten through IsDirty.
        /// </summary>
        private bool m_blnDirty;

        /// <summary>
        /// Comes from the ExplorerDataModel setter and is pushed into both data models. Deactivate
        /// sets it back to null, and Activate uses that null as its signal to subscribe to data
        /// changes.
        /// </summary>
        private ItemDataMgr m_itemDataMgr;
        /// <summary>
        /// Owns the BOM structure the views display. The Mode setter creates it once and
        /// RefreshData replaces it. Views reach it through BaseBomView.BomUIMgr, and its
        /// DataChangedListener events drive most UI updates.
        /// </summary>
        protected BomUIMgr m_bomUIMgr;
        
        /// <summary>
        /// Null until a list view first binds. ListBomView.ApplyOptions then replaces it with the
        /// grid driver's own row-to-object map. Diff navigation, diff handle rebuilding and grid
        /// tooltips use it to go from a grid DataRow back to its ItemUIObject.
        /// </summary>
        private Dictionary<DataRow, IExplorerObject> m_rowToItemUIObjLookupTable; // key = data row, value = ItemUIObject   
        /// <summary>
        /// The reverse of the row map. The grid driver also supplies it on each bind, and ClearGrid
        /// empties both maps together.
        /// </summary>
        private Dictionary<IExplorerObject, object> m_itemUIObjToRowLookupTable;

        /// <summary>
        /// Rebuilt on every PopulateTree. It maps an item revision's Id to every tree node that
        /// shows that revision. Each value is a list because the same revision can appear under
        /// several parents in a multi-level BOM.
        /// </summary>
        private Dictionary<long, List<TreeListNode>> m_treeNodeLookupTable = new Dictionary<long, List<TreeListNode>>(); // NOTE: this is a home grown table to save the treeListNode with its iterationID for UIObject update.)

        /// <summary>
        /// Backs CompareMode. While it is true, drag and drop stays off, selection contexts are
        /// null, columns cannot be sorted and the diff tooltip replaces the default tooltips.
        /// </summary>
        private bool m_bComparing = false;
        /// <summary>
        /// Recomputed by the ItemRevision setter. It gates drag and drop, deletion, editability,
        /// grid and tree selection in edit mode, and whether right-click menus build a context for
        /// the clicked node. OnDataChange only reacts while it is true.
        /// </summary>
        private bool m_bIsLatestRev = false;
		
		private ComponentMode m_mode;
		
		/// <summary>
		/// Declared for subclasses through OnViewSelect; no code shown here raises it directly.
		/// </summary>
		public event ViewSelectionEventHandler ViewSelection;
		/// <summary>
		/// Raised with the single-item selection context, which can be null, after grid or tree
		/// selection changes and after a quantity change updates the selected item.
		/// </summary>
		public event BomSelectionEventHandler BomSelection;
		/// <summary>
		/// Raised with the full SelectionSet list after each grid or tree selection change.
		/// SelectionSet is null in compare mode or when nothing is selected.
		/// </summary>
		public event BomSelectionChangedEventHandler BomSelectionChanged;
		/// <summary>
		/// Raised after a SETITEMREV or SETCOMPARETO repopulation, with the number of diffs found
		/// and a starting position of -1, so a navigator can size itself.
		/// </summary>
		public event BomNavigationSetupHandler BomNavigationSetup;
		/// <summary>
		/// Raised when diff navigation moves to a row or node, carrying that item's diff state.
		/// </summary>
		public event BomNavigationMessageHandler BomNavigationMessage;
		/// <summary>
		/// The single selected item with its parent, root, index among siblings and quantity. It is
		/// null whenever the selection is empty, multiple or invalid, or the control is comparing.
		/// Deletion, quantity and order edits and context menus read it.
		/// </summary>
		private BomSelectionContext m_bomSelectionContext;
		
		private IContextMenuProvider m_contextMenuProvider;

		/// <summary>
		/// Re-entry guard for the tree cell-change handler. That handler writes cell values back
		/// with node.SetValue, which can raise the same event again.
		/// </summary>
		protected bool m_bTreeCellChanging = false;
		
		/// <summary>
		/// Per-row indentation depths, with row 0 as the header. DataArrayFromTreeList caches it
		/// and IndentionList returns it.
		/// </summary>
		private int[] m_iIndentionList;

		/// <summary>
		/// Tree nodes that carry a diff, in diff index order. PopulateTree resolves them from
		/// m_treeDiffKeysList after the driver creates the nodes, and RebuildDiffNodesList reorders
		/// them to match on-screen order.
		/// </summary>
		private List<TreeListNode> m_treeDiffNodesList = new List<TreeListNode>(); // NOTE: this is a home grown table to save the treeListNode with Diff (add/delete/prop/*)
		private List<string> m_treeDiffKeysList = new List<string>(); // NOTE: this is a home grown table to save the treeListNode key with Diff (add/delete/prop/*)
        /// <summary>
        /// Zero-based positions of the currently focused diff, where -1 means none.
        /// SetGridDiffIndex and SetTreeDiffIndex take a one-based index and subtract one.
        /// </summary>
        private int m_treeDiffIndex = -1;
        private int m_gridDiffIndex = -1;
        /// <summary>
        /// The last change type received from BomUIMgr. The grid's PopulateComplete handler only
        /// rebuilds diff handles when this is SETCOMPARETO.
        /// </summary>
        private DataChangedEventArgs.DataChangedType m_dataChangeType = DataChangedEventArgs.DataChangedType.SETITEMREV;

        /// <summary>
        /// The object to reselect after OnDataChange triggers a repopulation. The next
        /// PopulateComplete handler consumes it once and then clears it.
        /// </summary>
        private IExplorerObject m_prevSelection = null;
        /// <summary>
        /// The column under the last right-click on a grid or tree header. It is recorded when the
        /// click opens no context menu.
        /// </summary>
        private GridColumn m_currGridColumn = null;
		private TreeListColumn m_currTreeColumn = null;

		/// <summary>
		/// The grid and tree drivers. The Mode setter creates each once, wires their events, and
		/// gives both the shared m_itemSelectionSet.
		/// </summary>
		protected BomGridDriver m_itemsGridOptions;
		protected BomTreeDriver m_itemsTreeListOptions;

        /// <summary>
        /// One selection container shared by both drivers. It is also exposed as SelectionProvider,
        /// so consumers see the same selection whichever view is active.
        /// </summary>
        private ExplorerSelectionContainer m_itemSelectionSet = new ExplorerSelectionContainer();
        /// <summary>
        /// Looked up from the ExplorerTypeManager by ItemUIObject type. The tree model's Context is
        /// set to PersistentKeyTree and the grid model's Context to PersistentKeyGrid. PopulateTree
        /// and ApplyOptions look them up again so a changed key takes effect.
        /// </summary>
        private ItemBomObjectType m_dataModelTree;
		private ItemBomObjectType m_dataModelGrid;

        /// <summary>
        /// Created on Load and shared by the tree and the grid. Its GetActiveObjectInfo handler
        /// computes diff messages.
        /// </summary>
        private DevExpress.Utils.ToolTipController m_bomDiffToolTipController;

	    /// <summary>
	    /// Set when a quantity edit is rejected and cleared when a later quantity validates. It is
	    /// exposed through EditError.
	    /// </summary>
	    private bool m_bEditError;
	    /// <summary>
	    /// Flags for whether child order changed. They are set by drag-drop, header clicks and
	    /// deletions that change position, and reset by RefreshData. IsRestoredOrder is always the
	    /// opposite of the last reorder flag these handlers set.
	    /// </summary>
	    private bool m_isReordered =false;
	    private bool m_isRestoredOrder;
	    /// <summary>
	    /// Iteration IDs of the first visible node's children, in tree order. SaveChildIIDsOrder
	    /// replaces them after population, deletion and addition, and deletion compares against
	    /// them.
	    /// </summary>
	    private List<long> m_savedChildIIDsOrder = new List<long>();

        /// <summary>
        /// The view currently shown. Initialize makes the tree view active first, and the combo
        /// box, SelectActiveView and OnViewStyleChanged switch it.
        /// </summary>
        protected BaseBomView m_activeView;
        /// <summary>
        /// Filled by Initialize in a fixed order: tree, single-level list, parts-only list.
        /// UpdateBomViewCombo's image indices and OnViewStyleChanged's use of combo item 2 depend
        /// on that order.
        /// </summary>
        protected List<BaseBomView> m_bomViews = new List<BaseBomView>();
        /// <summary>
        /// Makes the first combo selection change skip ItemDataMgr.ClearOccurrences. Every later
        /// view switch clears them.
        /// </summary>
        private bool m_ignoreClearOccurrence = true;
        protected PromoteStage m_wizardStage;

        private System.Windows.Forms.Panel panel1;
        protected System.Windows.Forms.Label m_structureLabel;
        protected DevExpress.XtraEditors.ImageComboBoxEdit m_structureComboBox;
        protected System.Windows.Forms.CheckBox m_showRefDesCheckBox;
        private System.Windows.Forms.Panel m_statusPanel;
        private System.Windows.Forms.Label m_statusLabel;
        protected DevExpress.XtraGrid.GridControl m_ItemRevBomGridControl;
        protected DevExpress.XtraGrid.Views.Grid.GridView m_ItemRevBomGridView;
        protected DevExpress.XtraTreeList.TreeList m_ItemRevBomTreeList;
        private DevExpress.XtraEditors.StyleController m_styleController;
        private System.Windows.Forms.Label m_addChildrenFromCOLbl;
        private System.Windows.Forms.Label m_labelDate;
        private DevExpress.XtraEditors.DateEdit m_datePicker;
		
		#endregion
		
		#region Constructors
		
		/// <summary>
		/// Default Constructor
		/// </summary>
		public ItemRevBomControl()
		{
			// InitializeComponent creates the designer controls, including m_styleController, so
			// it must run before SetFormFont. Drivers, data models and views are not created here:
			// the Mode setter and the Load handler create them.
			InitializeComponent();
            SetFormFont();
		}

		#endregion					

        #region Properties
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DateTime DateOfInterest
        {
            get
            {
                // Forwards to the tree data model. That model is only created by the Mode setter,
                // so Mode must be set before this property is used.
                return m_dataModelTree.DateOfInterest;
            }
            set
            {
                m_dataModelTree.DateOfInterest = value;
            }
        }

	    private bool m_tipDisplayed = true;

        public bool TipBomDisplayed
        {
            get
            {
                return m_tipDisplayed;
            }
            set
            {
                // The value is kept locally even before the tree data model exists, because
                // CurrentlySelectedBOMDate uses it to decide whether to show the "today" text. It
                // is forwarded to the model only when the model is present.
                m_tipDisplayed = value;
                if (null != m_dataModelTree)
                {
                    m_dataModelTree.TipBomDisplayed = value;
                }
            }
        }

        public IExplorerDataModel ExplorerDataModel
        {
            get { return m_itemDataMgr; }
            set
            {
                // Null is ignored. Any other value must be an ItemDataMgr, because the cast throws
                // for other implementations. The manager is passed to whichever data models
                // already exist.
                if ( value != null )
                {
                    m_itemDataMgr = ( ItemDataMgr )value;
                    if ( null != m_dataModelTree )
                    {
                        m_dataModelTree.SetDataMgr( m_itemDataMgr );
                    }
                    if ( null != m_dataModelGrid )
                    {
                        m_dataModelGrid.SetDataMgr( m_itemDataMgr );
                    }
                }
            }
        }

        private bool m_displayStatus;
        public bool DisplayStatus
        {
            get
            {
                return m_displayStatus;
            }
            set
            {
                m_displayStatus = value;
                // When the status bar is hidden, the tree takes the freed height down to the
                // control's bottom edge and the grid is given the same size. For example, a
                // control 400 high with the tree at Y 60 gives both views a height of 340. Showing
                // the bar again only makes it visible.
                if (!m_displayStatus)
                {
                    m_statusPanel.Visible = false;
                    m_statusLabel.Visible = false;
                    System.Drawing.Size isize = m_ItemRevBomTreeList.Size;
                    isize.Height = (this.Size.Height - m_ItemRevBomTreeList.Location.Y);
                    m_ItemRevBomTreeList.Size = isize;
                    m_ItemRevBomGridControl.Size = isize;
                }
                else
                {
                    m_statusPanel.Visible = true;
                    m_statusLabel.Visible = true;
                }
            }
        }

	    private ItemRevision m_rev;

		public ItemRevision ItemRevision
		{	
			get { return m_rev; }
			set
			{
			    // Property definitions are reloaded before the new revision is applied, so the
			    // columns built for it reflect current definitions.
			    if ( ( m_dataModelTree != null ) && ( m_dataModelTree.PropertyProvider != null ) )
			    {
			        m_dataModelTree.PropertyProvider.ReloadDefinitions();
			    }

			    if ( ( m_dataModelGrid != null ) && ( m_dataModelGrid.PropertyProvider != null ) )
			    {
			        m_dataModelGrid.PropertyProvider.ReloadDefinitions();
			    }

			    // Holds one revision, or none when value is null. An empty list passed to
			    // ItemRevisionList gives BomUIMgr no roots.
			    List<ItemRevision> irList = new List<ItemRevision>();
				m_rev = value;
				//
				// Determine if this item revision is the latest
				//
				if ( m_rev != null )
				{
					// Requires ExplorerDataModel and Mode to be set, since it uses the data
					// manager and both drivers. The latest-revision flag is copied to the drivers
					// so they can enforce read-only behaviour themselves.
					m_bIsLatestRev = m_itemDataMgr.IsLatestVersion( m_rev );
					m_itemsGridOptions.IsLatestRev = m_bIsLatestRev;
					m_itemsTreeListOptions.IsLatestRev = m_bIsLatestRev;
					irList.Add( value );
				}
				if (m_activeView != null)
				{
					// Resetting clears the active view's activated flag, so SelectActiveView,
					// called through ItemRevisionList, activates it again for the new revision.
					m_activeView.Reset();
				}
				ItemRevisionList = irList;
				// In add-from-change-order mode the first root is collapsed after loading.
				if (m_mode == ComponentMode.ADD_FROM_CO_MODE)
				{
					if (m_ItemRevBomTreeList != null && m_ItemRevBomTreeList.Nodes != null && m_ItemRevBomTreeList.Nodes.FirstNode != null)
				    {
				        m_ItemRevBomTreeList.Nodes.FirstNode.Expanded = false;
				    }
				}

                if (m_itemsTreeListOptions == null)
                {
                    return;
                }

                // check whether need to disable or enable drag and drop based on conditions
                if (!m_bIsLatestRev)
                {
                    m_itemsTreeListOptions.DisableDragDrop();
                }
                else if (m_showRefDesCheckBox.Checked ||
                    m_mode == ComponentMode.OPEN_READONLY_MODE ||
                    m_mode == ComponentMode.PREVIEW_MODE ||
                    m_mode == ComponentMode.ITEM_STATE_DEP_MODE ||
                    CompareMode)
                {
                    m_itemsTreeListOptions.DisableDragDrop();
                }
                else if (m_mode == ComponentMode.EDIT_MODE || m_mode == ComponentMode.NEW_MODE)
                {
                    m_itemsTreeListOptions.EnableDragDrop();
                }
			}
		}
		
		public List< ItemRevision> ItemRevisionList
        {
            set
            {
                // BOMHelper is given the data manager before roots are set, so helper calls made
                // during the rebuild use the current manager.
                if ( m_itemDataMgr != null )
                {
                    BOMHelper.SetItemDataMgr(m_itemDataMgr);
                }

                if (m_bomUIMgr != null)
                {
                    // BomUIMgr is told whether the tree view is active, so it builds roots for the
                    // tree form or the flat form.
                    if (m_activeView is TreeBomView)
                    {
                        m_bomUIMgr.SetRootItemRevisionList(value, true);
                    }
					else
					{
						m_bomUIMgr.SetRootItemRevisionList(value, false);
					}
                    // SelectActiveView activates the view reset by the ItemRevision setter.
                    // UpdateStatus then refreshes the counts in the status label.
                    SelectActiveView();
                    UpdateStatus();
                }
            }
        }
		
		public BomSelectionContext Context
		{
			get { return m_bomSelectionContext; }
			set { m_bomSelectionContext = value; }
		}
		
		public List< BomSelectionContext> SelectionSet
		{
			get 
            {
                //no selection in compare mode
                if (CompareMode)
                {
                    return null;
                }
                //! IList contains m_bomUIObjs, in turn contain itemrevision
                IList objs;
                if (m_activeView is ListBomView)
                {
                    objs = m_itemsGridOptions.GetSelectedObjects();
                }
                else
                {
                    objs = m_itemsTreeListOptions.GetSelectedObjects() as IList;
                }

                if (objs == null || objs.Count == 0)
                {
                    return null;
                }

                // Unlike tree selection contexts, these entries carry only the revision and its
                // BaseQty: parent and root are null and the index is -1. Every selected object
                // must be an ItemUIObject, or the foreach cast throws.
                List<BomSelectionContext> bomSelectionContextList = new List<BomSelectionContext>(objs.Count);
                //put the ItemRevision within the Node to the list
                foreach (ItemUIObject bomUIObj in objs)
                {
                    BomSelectionContext bomItem = new BomSelectionContext();
                    bomItem.Selection = bomUIObj.ItemRevision.ItemRevision;
                    bomItem.SelectionParent = null;
                    bomItem.Root = null;
                    bomItem.SelectionIndex = -1;

                    bomItem.SelectedItemQty = bomUIObj.BaseQty;
                    bomSelectionContextList.Add(bomItem);
                }

                return bomSelectionContextList;
			}
		}
		
		public CommandProviderSet DefaultProviderSet
		{
			get
			{
				// Any active view that is not a list, including none, falls to the tree driver. A
				// missing driver gives null.
				if (m_activeView is ListBomView)
				{
					if (m_itemsGridOptions != null)
					{
						return m_itemsGridOptions.DefaultProviderSet;
					}
				}
				else
				{
					if (m_itemsTreeListOptions != null)
					{
						return m_itemsTreeListOptions.DefaultProviderSet;
					}
				}
				return null;
			}
		}

		public bool IsTreeDisplayed
		{
			get
			{
				if (m_activeView is TreeBomView) 
				{
					return true;
				}
				return false;
			}
		}

		public TreeList TreeList
		{
			get
			{
				return m_ItemRevBomTreeList;
			}
		}

		public bool CompareMode
		{
			get
			{
				return m_bComparing;
			}
			set
			{
				m_bComparing = value;
				if (null != m_itemsTreeListOptions)
				{
					// Default tooltips are switched off while comparing, so the diff messages set
					// by the tooltip controller handler are what the user sees.
					m_itemsTreeListOptions.DefaultToolTips = !( value );
				}
				if (null != m_itemsGridOptions)
				{
					m_itemsGridOptions.DefaultToolTips = !( value );
				}
			}
		}
       
        public IList GetSelectedObjects()
        {
            // Any view that is not the tree view, including none, reads from the grid driver.
            if (m_activeView is TreeBomView)
            {
                return m_itemsTreeListOptions.GetSelectedObjects();
            }
            else
            {
                return m_itemsGridOptions.GetSelectedObjects();    
            }
        }

        public bool IsLatetestRevisionDisplayed
        {
            get { return m_bIsLatestRev; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ComponentMode Mode
        {
            get { return m_mode; }
            set
            {
                // The mode drives the labels, the date picker, the lazy creation of models,
                // BomUIMgr and both drivers, drag and drop, layout and docked properties. The
                // objects created here are built only on the first call, with the mode and data
                // manager current at that time.
                m_mode = value;

                // The add-from-change-order label only appears in that mode, and the reference
                // designator checkbox is hidden there.
                if (m_mode == ComponentMode.ADD_FROM_CO_MODE)
                {
                    m_addChildrenFromCOLbl.Visible = true;
                    m_showRefDesCheckBox.Visible = false;
                }
                else
                {
                    m_addChildrenFromCOLbl.Visible = false;
                }

                // The BOM date can be picked in every mode except new mode.
                m_datePicker.Enabled = !(Mode == ComponentMode.NEW_MODE);

                // Each data model is created only once. Its Context is taken from
                // PersistentKeyTree or PersistentKeyGrid at this moment, and those keys depend on
                // the mode just stored.
                if ( null == m_dataModelTree )
                {
                    m_dataModelTree = ExplorerApp.Application.ExplorerTypeManager[ typeof( ItemUIObject ) ] as ItemBomObjectType;
                    m_dataModelTree.Context = PersistentKeyTree;
                    if ( null != m_itemDataMgr )
                    {
                        m_dataModelTree.SetDataMgr( m_itemDataMgr );
                    }
                }

                if ( null == m_dataModelGrid )
                {
                    m_dataModelGrid = ExplorerApp.Application.ExplorerTypeManager[ typeof( ItemUIObject ) ] as ItemBomObjectType;
                    m_dataModelGrid.Context = PersistentKeyGrid;
                    if ( null != m_itemDataMgr )
                    {
                        m_dataModelGrid.SetDataMgr( m_itemDataMgr );
                    }
                }

                if ( null == m_bomUIMgr )
                {
                    // BomUIMgr receives the current data manager and mode only once. Later Mode
                    // assignments do not reach it, because this block is skipped once it exists.
                    m_bomUIMgr = new BomUIMgr(m_itemDataMgr, m_dataModelTree, m_mode);
                    m_bomUIMgr.Parent = this;
                    // Almost all UI updates after edits, comparisons and revision changes arrive
                    // through this listener.
                    m_bomUIMgr.DataChangedListener += new DataChangedEventHandler(m_bomUIMgr_DataChangedListener);
                }

                if (m_itemsTreeListOptions == null)
                {
                    // The tree driver uses the tree data model's property provider and shares the
                    // selection container with the grid. Its cell-change handler is not wired in
                    // item-state-dependency mode, so edits there never reach BomUIMgr.
                    m_itemsTreeListOptions = new BomTreeDriver(m_ItemRevBomTreeList, PersistentKeyTree, m_dataModelTree.PropertyProvider, m_mode);
                    m_itemsTreeListOptions.Customizer.PinStyle = EPinStyle.Column;
                    m_itemsTreeListOptions.SelectionSet = m_itemSelectionSet;
                    
                    // create event handlers
                    if (m_mode != ComponentMode.ITEM_STATE_DEP_MODE)
                    {
                        m_itemsTreeListOptions.CellValueChanged += new BomTreeDriver.CellValueChangedHandler(m_itemsTreeListOptions_CellValueChanged);
                    }
                    
                    m_itemsTreeListOptions.KeyDown += new BomTreeDriver.BomTreeKeyEventHandler(m_itemsTreeListOptions_KeyDown);
                    m_itemsTreeListOptions.SelectionChanged += new BomTreeDriver.SelectionChangedEventHandler(m_itemsTreeListOptions_SelectionChanged);
                    m_itemsTreeListOptions.MouseUp += new BomTreeDriver.MouseUpEventHandler(m_itemsTreeListOptions_MouseUp);
                    m_itemsTreeListOptions.PopulateComplete += new EventHandler(m_itemsTreeListOptions_PopulateComplete);
                }

                if (m_itemsGridOptions == null)
                {
                    // The grid driver is wired like the tree driver. It also takes the first image
                    // of m_ImageList as its error icon, and it gets a MouseDown handler so MouseUp
                    // can ignore clicks that started on the group panel.
                    m_itemsGridOptions = new BomGridDriver(m_ItemRevBomGridControl, PersistentKeyGrid, m_dataModelGrid.PropertyProvider, m_mode);
                    m_itemsGridOptions.Customizer.PinStyle = EPinStyle.Column;
                    m_itemsGridOptions.SelectionSet = m_itemSelectionSet;
                    m_itemsGridOptions.ErrorIcon = m_ImageList.Images[0];

                    // create event handlers
                    if (m_mode != ComponentMode.ITEM_STATE_DEP_MODE)
                    {
                        m_itemsGridOptions.CellValueChanged += new BomGridDriver.CellValueChangedHandler(m_itemsGridOptions_CellValueChanged);
                    }
                    
                    m_itemsGridOptions.SelectionChanged += new EventHandler<GridDriver.SelectionChangedEventArgs>(m_itemsGridOptions_SelectionChanged);
                    m_itemsGridOptions.MouseDown += new BomGridDriver.MouseDownEventHandler(m_itemsGridOptions_MouseDown);
                    m_itemsGridOptions.MouseUp += new BomGridDriver.MouseUpEventHandler(m_itemsGridOptions_MouseUp);
                    m_itemsGridOptions.PopulateComplete += new EventHandler(m_itemsGridOptions_PopulateComplete);
                }

                // This repeats the ItemRevision setter's drag and drop rule without the
                // latest-revision check, because the revision may not be known yet.
                if (m_showRefDesCheckBox.Checked ||
                    m_mode == ComponentMode.OPEN_READONLY_MODE ||
                    m_mode == ComponentMode.PREVIEW_MODE ||
                    m_mode == ComponentMode.ITEM_STATE_DEP_MODE ||
                    CompareMode)
                {
                    m_itemsTreeListOptions.DisableDragDrop();
                }
                else if (m_mode == ComponentMode.EDIT_MODE || m_mode == ComponentMode.NEW_MODE)
                {
                    m_itemsTreeListOptions.EnableDragDrop();
                }

                // In item-state-dependency mode the structure selector is hidden, and both views
                // move up and grow by the combo box height. For example, a combo 20 high and a
                // tree at Y 40 with height 300 gives Y 20 and height 320. Default tooltips are
                // also turned off.
                if (m_mode == ComponentMode.ITEM_STATE_DEP_MODE)
                {
                    m_structureComboBox.Visible = false;
                    m_showRefDesCheckBox.Visible = false;
                    m_structureLabel.Visible = false;
                    
                    // move the BOM controls up to fill the space of the hidden combo and ref des controls
                    System.Drawing.Size sizeCombobox = m_structureComboBox.Size;
                    System.Drawing.Point movePoint = m_ItemRevBomTreeList.Location;
                    System.Drawing.Size resizeBomSize = m_ItemRevBomTreeList.Size;
                    System.Drawing.Point moveBomPoint = m_ItemRevBomGridControl.Location;
                    System.Drawing.Size resizeBomGridSize = m_ItemRevBomGridControl.Size;
                    movePoint.Y = movePoint.Y - sizeCombobox.Height;
                    moveBomPoint.Y = moveBomPoint.Y - sizeCombobox.Height;
                    
                    m_ItemRevBomTreeList.Location = movePoint;
                    m_ItemRevBomGridControl.Location = moveBomPoint;
                    
                    resizeBomSize.Height = resizeBomSize.Height + sizeCombobox.Height;
                    resizeBomGridSize.Height = resizeBomGridSize.Height + sizeCombobox.Height;
                    m_ItemRevBomTreeList.Size = resizeBomSize;
                    m_ItemRevBomGridControl.Size = resizeBomGridSize;
                    if (m_itemsTreeListOptions != null)
                    {
                        m_itemsTreeListOptions.DefaultToolTips = false;
                    }
                    if (m_itemsGridOptions != null)
                    {
                        m_itemsGridOptions.DefaultToolTips = false;
                    }
                }
                // The docked properties grid follows the selection only in preview mode.
                m_itemsTreeListOptions.UpdateDockedPropertiesGrid = (ComponentMode.PREVIEW_MODE == m_mode);
                m_itemsGridOptions.UpdateDockedPropertiesGrid = (ComponentMode.PREVIEW_MODE == m_mode);
            }
        }

        public List< ItemIterationDependency> Links
        {
			set
			{
				// Requires the BomUIMgr that the Mode setter creates.
				m_bomUIMgr.Links = value;
			}
		}
		
		public IContextMenuProvider ContextMenuProvider
		{
			get
			{
				return m_contextMenuProvider;
			}
			set
			{
				// The provider is stored even before the drivers exist, because both mouse-up
				// handlers also test it, including whether it is an EditCreateForm, to choose a
				// context menu.
				m_contextMenuProvider = value;
			    if ( null != m_itemsGridOptions )
			    {
			        m_itemsGridOptions.ContextMenu = value;
			    }

			    if ( null != m_itemsTreeListOptions )
			    {
			        m_itemsTreeListOptions.ContextMenu = value;
			    }
			}
		}

		public ICustomizer Customizer
		{
			get
			{
				if ( m_activeView is ListBomView )
				{
					if ( null != m_itemsGridOptions )
					{
						return m_itemsGridOptions.Customizer;
					}
				}
				else
				{
					if ( null != m_itemsTreeListOptions )
					{
						return m_itemsTreeListOptions.Customizer;
					}
				}
				return null;
			}
		}
		
		public bool ShowRefDesChecked
		{
			get
			{
				return m_showRefDesCheckBox.Checked;
			}
		}
		
		public List< ItemRevision> getFinalList()
		{
            if (m_bomUIMgr == null)
            {
                return null;
            }

            List< ItemRevision> itemRevs;
            // The tree view asks BomUIMgr for non-obsolete entries with the tree flag set. Each
            // dictionary entry contributes the revision of its first UI object, so a revision used
            // several times appears once per key. Entries with a null or empty list are skipped.
            if (m_activeView is TreeBomView)
            {
                Dictionary<string, List<IExplorerObject>> finalTreeData = m_bomUIMgr.GetGridDataSource(ItemRevision.RevisionStatus.AnyButObsolete, true);
                if (finalTreeData == null)
                {
                    return null;
                }
                
                itemRevs = new List<ItemRevision>();
                foreach (KeyValuePair<string, List<IExplorerObject>> kvp in finalTreeData)
                {
                    ItemUIObject itemUIObj = null;
                    List<IExplorerObject> itemUIObjList = kvp.Value;
                    if (itemUIObjList != null && itemUIObjList.Count > 0)
                    {
                        itemUIObj = itemUIObjList[0] as ItemUIObject;
                    }
                    if (itemUIObj != null)
                    {
                        itemRevs.Add(itemUIObj.ItemRevision.ItemRevision);
                    }
                }
                return itemRevs;
            }
			else if ( m_activeView is ListBomView )
            {
                // The list branch reads the first object of every entry without the empty check
                // used above. An active view of any other type gives null.
                Dictionary<string, List<IExplorerObject>> finalFlatlistData = m_bomUIMgr.GetGridDataSource(ItemRevision.RevisionStatus.AnyButObsolete, false);
                if (finalFlatlistData == null)
                {
                    return null;
                }
                
                itemRevs = new List<ItemRevision>();
                foreach (KeyValuePair<string, List<IExplorerObject>> kvp in finalFlatlistData)
                {
                    ItemUIObject itemUIObj = kvp.Value[0] as ItemUIObject;
                    if (itemUIObj != null)
                    {
                        itemRevs.Add(itemUIObj.ItemRevision.ItemRevision);
                    }
                }
                return itemRevs;
            }
			return null;
		}
		
		public List<ItemRevisionAndUsage> GetFinalIRUList()
        {
	        if (m_bomUIMgr == null)
	        {
	            return null;
	        }
	
			// Returns BomUIMgr's child revisions with their usages, or null before BomUIMgr
			// exists.
			return m_bomUIMgr.GetChildItemRevsAndUsages();
		}

		public List<ItemRevision> GetFullItemRevisionList()
		{
			List<ItemRevision> itemRevList = new List<ItemRevision>();			

			if ( m_bomUIMgr == null )
			{
				return itemRevList;
			}
			
			List< ItemIterationDependency > linkList = m_bomUIMgr.Links;
			if ( linkList == null )
			{
				return itemRevList;
			}

			// Every link adds both its parent and child iteration IDs, and each distinct ID is
			// looked up once through the ItemDataMgr singleton. For example, links A→B and A→C
			// cause three lookups: A, B and C. The order follows the dictionary's values.
			Dictionary< long, ItemRevision > itemRevLookup = new Dictionary< long, ItemRevision >();
			foreach ( ItemIterationDependency link in linkList )
			{
				if ( !itemRevLookup.ContainsKey( link.ParentItemIterationID ) )
				{
					itemRevLookup[ link.ParentItemIterationID ] = ItemDataMgr.Instance.GetItemRevisionByIterationID( link.ParentItemIterationID );
				}

				if ( !itemRevLookup.ContainsKey( link.ChildItemIterationID ) )
				{
					itemRevLookup[ link.ChildItemIterationID ] = ItemDataMgr.Instance.GetItemRevisionByIterationID( link.ChildItemIterationID );
				}
			}

			itemRevList = new List< ItemRevision >( itemRevLookup.Values );

			return itemRevList;
		}

		/// <summary>
		/// Total number of items
		/// </summary>
		public int TotalItems
		{
			get
			{
				// Counts dictionary keys, not UI objects, so an item used in several places counts
				// once. Requires BomUIMgr to exist.
				Dictionary<string, List<IExplorerObject>> finalFlatlistData = m_bomUIMgr.GetGridDataSource(ItemRevision.RevisionStatus.AnyButObsolete, true);
				return finalFlatlistData.Count;
			}
		}

		/// <summary>
		/// Total number of new items
		/// </summary>
		public int NewItems
		{
			get
			{
				// Same counting as TotalItems, restricted to entries whose status is New.
				Dictionary<string, List<IExplorerObject>> finalFlatlistData = m_bomUIMgr.GetGridDataSource(ItemRevision.RevisionStatus.New, true);
				return finalFlatlistData.Count;
			}
		}

		#endregion

		#region Methods
		public void ClearGrid()
		{
			// After a bind these maps are the grid driver's own tables, so clearing them also
			// empties the driver's maps. The grid's DataTable is emptied only when the grid is
			// bound to one.
			m_itemUIObjToRowLookupTable.Clear();
			m_rowToItemUIObjLookupTable.Clear();

            if (this.m_ItemRevBomGridControl.DataSource is DataTable)
			{
				DataTable dt = (DataTable)this.m_ItemRevBomGridControl.DataSource;
				dt.Rows.Clear();
			}
		}

        public void Synchronize()
        {
            try
            {
                // Reset followed by Populate redraws from the data BomUIMgr already holds, without
                // the regeneration that Activate performs. Failures are shown to the user and not
                // rethrown.
                m_activeView.Reset();
                m_activeView.Populate();
            }
            catch (Exception ex)
            {
                Autodesk.DataManagement.Client.Framework.Forms.Library.ShowError(ex, null);
            }
        }

        public IBomEditor BomEditor
        {
            get
            {
                return m_bomUIMgr;
            }
        }

	    private object m_parent;

		public object Parent
		{
			get{ return m_parent;}
			set{ m_parent = value;}
		}
		public DateTime CurrentlySelectedCompareDate
		{
			get { return m_compareDate;}
		}
		public BOMLinkAndRevisions.BOMType CurrentlySelectedCompareType
		{
			get { return m_compareType;}
		}

		public bool IsDirty
		{
			get{ return m_blnDirty;}
			set{ m_blnDirty = value;}
		}

		public bool IsReordered
		{
			get{ return m_isReordered;}
			set{ m_isReordered = value;}
		}

		public ViewStyleManager.ViewStyleDefinition BomTreeViewStyle
		{
			get { return m_bomTreeViewStyle; }
		}

        public void ClearSorting()
        {
            // The grid's and the tree's live sorting are cleared, along with the sorted columns
            // stored in their customizer states. Apply then makes the saved state match.
            m_ItemRevBomGridView.ClearSorting();
            if ( m_itemsGridOptions != null )
            {
                m_itemsGridOptions.Customizer.State.SortedColumns.Clear();
                m_itemsGridOptions.Customizer.Apply();
            }

            m_ItemRevBomTreeList.ClearSorting();
            if ( m_itemsTreeListOptions != null )
            {
                m_itemsTreeListOptions.Customizer.State.SortedColumns.Clear();
                m_itemsTreeListOptions.Customizer.Apply();
            }
        }

        public void SetCompareToItemRev( ItemRevision itemRev, DateTime compareDate, BOMLinkAndRevisions.BOMType compareType )
        {
            // A non-null revision turns comparison on, stores the compare parameters for later
            // reactivation, and locks drag and drop.
            if ( itemRev != null )
            {
                CompareMode = true;
                m_currentCompareToItemRev = itemRev;
                m_compareDate = compareDate;
                m_compareType = compareType;
                m_itemsTreeListOptions.DisableDragDrop();
            }
            else
            {
                CompareMode = false;
                // Turning comparison off re-enables drag and drop only in edit or new mode without
                // reference designators. The latest-revision check is not repeated here.
                if ( ( m_mode == ComponentMode.EDIT_MODE || m_mode == ComponentMode.NEW_MODE ) && !m_showRefDesCheckBox.Checked )
                {
                    m_itemsTreeListOptions.EnableDragDrop();
                }
                else
                {
                    m_itemsTreeListOptions.DisableDragDrop();
                }
            }

            // Both drivers learn the compare state, and the tree's current sorting is dropped.
            m_itemsGridOptions.IsComparing = CompareMode;
            m_itemsTreeListOptions.IsComparing = CompareMode;
            m_ItemRevBomTreeList.ClearSorting();

            // no sorting while comparing
            foreach ( GridState.GridColumnData column in State.Columns )
            {
                GridState.ColumnMetaData metaData = State.ColumnSetupInfo[ column.PropertyKey ] as GridState.ColumnMetaData;
                if ( null == metaData )
                {
                    metaData = new GridState.ColumnMetaData();
                }
                metaData.CanBeSorted = !CompareMode;
            }

            if ( m_bomUIMgr != null )
            {
                // When comparison is off, BomUIMgr receives the null revision and no property
                // list, and the method returns before renumbering diffs.
                if ( !CompareMode )
                {
                    if ( m_activeView is TreeBomView )
                    {
                        m_bomUIMgr.SetCompareToItemRev( itemRev, m_compareDate, m_compareType, null, true );
                    }
                    else
                    {
                        m_bomUIMgr.SetCompareToItemRev( itemRev, m_compareDate, m_compareType, null, false );
                    }
                    return;
                }

                if ( m_activeView is TreeBomView )
                {
                    // The IDs of the visible columns are passed, so BomUIMgr compares only the
                    // properties shown. The tree's diff nodes are then renumbered in display
                    // order.
                    m_bomUIMgr.SetCompareToItemRev( itemRev, m_compareDate, m_compareType, GetVisibleProperties(), true );
                }
                else
                {
                    m_bomUIMgr.SetCompareToItemRev( itemRev, m_compareDate, m_compareType, GetVisibleProperties(), false );
                }
                RebuildDiffNodesList();
            }
        }

        /// <summary>
        /// The index is one-based, as used by the navigator. A value of zero or less clears the
        /// diff focus in the active view's driver.
        /// </summary>
        public void SetDiffIndex( int index )
        {
            if ( m_activeView is TreeBomView )
            {
                SetTreeDiffIndex( index );
            }
            else
            {
                SetGridDiffIndex( index );
            }
        }

        /// <summary>
        /// Combo item whose Value is the view itself, so the selection handler can switch views by
        /// casting Value. The constructor without an image index leaves that index to
        /// UpdateBomViewCombo.
        /// </summary>
        private class BomViewImageComboBoxItem : ImageComboBoxItem
        {
            public BomViewImageComboBoxItem(BaseBomView bomView, int imageIndex)
            {
                Value = bomView;
                Description = bomView.DisplayName;
                ImageIndex = imageIndex;
            }

            public BomViewImageComboBoxItem(BaseBomView bomView)
            {
                Value = bomView;
                Description = bomView.DisplayName;
            }
        }

        /// <summary>
        /// Selects the status filter ListBomView.GetGridDataSource passes to BomUIMgr.
        /// </summary>
        protected enum BomViewType { AllItems, NewItems, UpdatedItems }

        /// <summary>
        /// A view works in two phases. Activate regenerates data in BomUIMgr through DoActivate.
        /// Populate fills the visible control through DoPopulate and marks the view activated.
        /// Reset clears that mark, so the next SelectActiveView or combo change activates the view
        /// again.
        /// </summary>
        protected abstract class BaseBomView
        {
            public BaseBomView(ItemRevBomControl control)
            {
                m_control = control;
            }

            public string DisplayName
            {
                get
                {
                    return m_displayName;
                }
                set
                {
                    m_displayName = value;
                }
            }

            public BomViewType ViewType
            {
                get
                {
                    return m_viewType;
                }
                set
                {
                    m_viewType = value;
                }
            }

            public BomUIMgr BomUIMgr
            {
                get
                {
                    if (m_control == null)
                    {
                        return null;
                    }
                    return m_control.m_bomUIMgr;
                }
            }

            public bool IsActivated
            {
                // True only after Populate has run. Activate on its own does not set it.
                get { return m_activated; }
            }

            public override string ToString()
            {
                return DisplayName;
            }

            public void Activate()
            {
                if (m_control == null)
                {
                    return;
                }
                // The wait cursor covers both the regeneration and any comparison rerun.
                using (new Connectivity.Common.Utils.CurrentCursorChanger(Cursors.WaitCursor))
                {
                    DoActivate();

                    //Handle compare mode
                    if (m_control.CompareMode)
                    {
                        // The stored comparison is applied again, so the regenerated structure is
                        // compared with the same revision, date and type.
                        m_control.SetCompareToItemRev(m_control.m_currentCompareToItemRev, m_control.m_compareDate, m_control.m_compareType);
                    }
                }
            }

            public void Populate()
            {
                // The flag is set before DoPopulate, so code reached during population already
                // sees the view as activated.
                m_activated = true;
                DoPopulate();

                // check whether need to disable or enable drag and drop based on conditions
	            if (m_control.m_showRefDesCheckBox.Checked ||
	                m_control.m_mode == ComponentMode.OPEN_READONLY_MODE ||
	                m_control.m_mode == ComponentMode.PREVIEW_MODE ||
	                m_control.m_mode == ComponentMode.ITEM_STATE_DEP_MODE ||
	                m_control.CompareMode)
	            {
	                m_control.m_itemsTreeListOptions.DisableDragDrop();
	            }
	            else if (m_control.m_mode == ComponentMode.EDIT_MODE || m_control.m_mode == ComponentMode.NEW_MODE)
	            {
	                m_control.m_itemsTreeListOptions.EnableDragDrop();
	            }
            }

            protected virtual void DoPopulate()
            {
            }

            public void Reset()
            {
                m_activated = false;
            }

            protected virtual void DoActivate()
            {
            }

            public System.Drawing.Image Image
            {
                get { return m_image; }
                set { m_image = value; }
            }


		    private BomViewType m_viewType;
            protected ItemRevBomControl m_control;
            private bool m_activated;

            private System.Drawing.Image m_image;
            private string m_displayName = string.Empty;
        }

        protected class TreeBomView
            : BaseBomView
        {
            public TreeBomView(ItemRevBomControl control)
                : base(control)
            {
                // The tree view always shows all items. Its display name comes from resources.
                ViewType = BomViewType.AllItems;
                DisplayName = Resource.IDS_MULTI_LEVEL_NAME;
            }

            protected override void DoActivate()
            {
                if (m_control != null && BomUIMgr != null)
                {
                    // Reference designators are switched off before the tree is generated, because
                    // the tree view never shows them.
                    BomUIMgr.ShowRefDes = false;
                    BomUIMgr.GenerateTree();
                }
            }

            protected override void DoPopulate()
            {
                if (m_control != null && BomUIMgr != null)
                {
                    // PopulateTree rebuilds the nodes from BomUIMgr.GetTreeData. UpdateUI then
                    // swaps which control is visible.
                    m_control.PopulateTree();
                }
                UpdateUI();
            }

            private void UpdateUI()
            {
                // The tree is hidden and then shown again before being enabled. The grid is hidden
                // and disabled. Unchecking the reference designator box raises its CheckedChanged
                // handler when it was checked, which rebuilds the combo and reselects a view.
                m_control.TreeList.Visible = false; m_control.TreeList.Visible = true;
                m_control.TreeList.Enabled = true;
                m_control.m_ItemRevBomGridControl.Visible = false;
                m_control.m_ItemRevBomGridControl.Enabled = false;
                m_control.m_showRefDesCheckBox.Enabled = false;
                m_control.m_showRefDesCheckBox.Checked = false;
            }
        }

        protected class ListBomView
            : BaseBomView
        {
            public ListBomView(ItemRevBomControl control)
                : base(control)
            {
            }

            /// <summary>
            /// The filter follows ViewType: AllItems uses AnyButObsolete, UpdatedItems uses Changed
            /// and NewItems uses New. The dictionary's lists are flattened in dictionary order; for
            /// example, {A:[a1], B:[b1, b2]} gives [a1, b1, b2].
            /// </summary>
            protected List<IExplorerObject> GetGridDataSource()
            {
                Dictionary<string, List<IExplorerObject>> gridDataSources = null;
                if (m_control != null && BomUIMgr != null)
                {
                    switch (ViewType)
                    {
                        case BomViewType.AllItems:
							//	Show deleted items without strike-through
                            gridDataSources = BomUIMgr.GetGridDataSource(ItemRevision.RevisionStatus.AnyButObsolete, false);
                            break;
                        case BomViewType.UpdatedItems:
                            gridDataSources = BomUIMgr.GetGridDataSource(ItemRevision.RevisionStatus.Changed, false);
                            break;
                        case BomViewType.NewItems:
                            gridDataSources = BomUIMgr.GetGridDataSource(ItemRevision.RevisionStatus.New, false);
                            break;
                    }
                }
                List<IExplorerObject> retList = new List<IExplorerObject>(gridDataSources.Count);
                foreach (List<IExplorerObject> explorerObjects in gridDataSources.Values)
                {
                    retList.AddRange(explorerObjects);
                }
                return retList;
            }

            protected void ApplyOptions()
            {
                BomGridDriver gridDriver = m_control.m_itemsGridOptions;

                // The grid data model is fetched again with the current PersistentKeyGrid, because
                // that key changes when the reference designator box is toggled.
                m_control.m_dataModelGrid = ExplorerApp.Application.ExplorerTypeManager[typeof(ItemUIObject)] as ItemBomObjectType;
                m_control.m_dataModelGrid.Context = m_control.PersistentKeyGrid;
                PropertyProvider propDefProvider = m_control.m_dataModelGrid.PropertyProvider;
                if ((gridDriver != null) && (propDefProvider != null))
                {
                    // The driver's context is set, its old objects cleared, the new list added and
                    // applied. Only then are the row maps taken from the driver, because the bind
                    // creates them.
                    gridDriver.SetContext(propDefProvider, null, true);
                    List<IExplorerObject> dataToBind = GetGridDataSource();
                    gridDriver.ClearObjects();
                    gridDriver.AddObjects(dataToBind);
                    gridDriver.Apply();
                    m_control.m_rowToItemUIObjLookupTable = gridDriver.RowsToExplorerObjects;
                    m_control.m_itemUIObjToRowLookupTable = gridDriver.ExplorerObjectsToRows;
                }
                UpdateUI();
            }

            private void UpdateUI()
            {
                if (m_control.m_itemDataMgr != null)
                {
                    // The reference designator option is enabled only when the data manager
                    // reports it is available. It is forced off when it is not available.
                    m_control.m_showRefDesCheckBox.Enabled = m_control.m_itemDataMgr.RefDesAvailable;
                    if (!m_control.m_itemDataMgr.RefDesAvailable)
                    {
                        m_control.m_showRefDesCheckBox.Checked = false;
                    }
                }
                // List views hide and disable the tree and show the grid.
                m_control.TreeList.Visible = false;
                m_control.TreeList.Enabled = false;
                m_control.m_ItemRevBomGridControl.Visible = true;
                m_control.m_ItemRevBomGridControl.Enabled = true;
            }
        }

        protected class SingleListBomView
            : ListBomView
        {
            public SingleListBomView(ItemRevBomControl control)
                : base(control)
            {
                ViewType = BomViewType.AllItems;
                DisplayName = Resource.IDS_SINGLE_LEVEL_NAME;
            }

            protected override void DoActivate()
            {
                if (m_control != null && BomUIMgr != null)
                {
                    // The single-level list copies the checkbox into BomUIMgr and asks for a flat
                    // list with ShowSingleLevel on.
                    BomUIMgr.ShowRefDes = m_control.m_showRefDesCheckBox.Checked;
                    BomUIMgr.ShowSingleLevel = true;
                    BomUIMgr.GenerateFlatlist();
                }
            }

            protected override void DoPopulate()
            {
                ApplyOptions();
            }
        }

        protected class PartsOnlyListBomView
            : ListBomView
        {
            public PartsOnlyListBomView(ItemRevBomControl control)
                : base(control)
            {
                ViewType = BomViewType.AllItems;
                DisplayName = Resource.IDS_PARTS_LIST_NAME;
            }

            protected override void DoActivate()
            {
                if (m_control != null && this.BomUIMgr != null)
                {
                    // The parts-only list differs from the single-level list only by
                    // ShowSingleLevel being false.
                    BomUIMgr.ShowRefDes = m_control.m_showRefDesCheckBox.Checked;
                    BomUIMgr.ShowSingleLevel = false;
                    BomUIMgr.GenerateFlatlist();
                }
            }

            protected override void DoPopulate()
            {
                ApplyOptions();
            }
        }
        #endregion

        #region initialize methods
        private void Initialize()
        {
            // The list is cleared first, so running Initialize again on another Load does not
            // duplicate the views.
            m_bomViews.Clear();
            m_structureComboBox.Properties.SmallImages = m_structureImageList;
            BaseBomView bomView = null;
            
            // setup the tree bom view
            bomView = new TreeBomView(this);
            bomView.Image = FrameworkImages.GetImage(FrameworkImages.ImageIds16.ExpandAll);
            m_bomViews.Add(bomView);
            // The tree view starts active, which matches the Load handler showing the tree and
            // hiding the grid.
            m_activeView = bomView;

            bomView = new SingleListBomView(this);
            bomView.Image = FrameworkImages.GetImage(FrameworkImages.ImageIds16.FileList);
            m_bomViews.Add(bomView);

            bomView = new PartsOnlyListBomView(this);
            bomView.Image = FrameworkImages.GetImage(FrameworkImages.ImageIds16.List);
            m_bomViews.Add(bomView);

            // setup the bom combo
            UpdateBomViewCombo();
        }
        
        protected void UpdateBomViewCombo()
        {
            //reset list so operations are updated
            ResetViews();
            
            // Items and images are rebuilt together, so an item's image index points to the image
            // added for it.
            m_structureComboBox.Properties.Items.Clear();
            m_structureImageList.Images.Clear();

            for (int i = 0; i < m_bomViews.Count; i++)
            {
                BaseBomView bv = m_bomViews[i];
                // the tree view is not offered while reference designators are shown
                if (!m_showRefDesCheckBox.Checked || (bv as TreeBomView) == null)
                {
                    BomViewImageComboBoxItem bvi = new BomViewImageComboBoxItem(bv);
                    m_structureImageList.Images.Add(bv.Image);
                    if (m_showRefDesCheckBox.Checked)				
                    {
                        bvi.ImageIndex = i - 1;
                    }
                    else
                    {
                        bvi.ImageIndex = i;	
                    }
                
                    m_structureComboBox.Properties.Items.Add(bvi);
                }
            }
        }


        protected void ResetViews()
        {
            // Used before rebuilding the combo, so every view regenerates the next time it is
            // selected.
            foreach (BaseBomView view in m_bomViews)
            { 
                view.Reset();
            }
        }

        #endregion

        #region update ui methods
        private void UpdateStateFromGrid()
        {
            // Copies the grid's column layout and sorting into the tree driver. UpdateState uses
            // this before switching away from a list view.
            m_itemsTreeListOptions.Customizer.State = m_itemsGridOptions.Customizer.State;
        }
		
		private void UpdateStatus()
		{
			if(!m_displayStatus)
			{
				return;
			}
			int newItems, updatedItems, unchanged;
			// Counts come from the tree or the flat structure, depending on the active view. The
			// resource format receives the unchanged, new and updated counts as placeholders 0, 1
			// and 2.
			m_bomUIMgr.GetItemCounts((m_activeView is TreeBomView), out newItems, out updatedItems, out unchanged);

            string message = Resource.IDS_ASSIGN_UPDATE_ITEM_STATUS;

			m_statusLabel.Text = String.Format(message, unchanged, newItems, updatedItems);
		}
        
        private void SetFormFont()
        {
            // Both the editors and their drop-downs use the system icon title font through the
            // shared style controller.
            System.Drawing.Font font = Connectivity.Common.SystemFonts.IconTitleFont;
            m_styleController.Appearance.Font = font;
            m_styleController.AppearanceDropDown.Font = font;
        }
        #endregion

        #region other helper methods
        private void BuildSelectionContextFromGrid()
        {
			//the selection only be valid when one item is selected
            ItemUIObject itemRevisionUI = m_itemsGridOptions.GetFocusedObject() as ItemUIObject;
            if ( itemRevisionUI != null && !CompareMode )
            {
                m_bomSelectionContext = new BomSelectionContext();
                m_bomSelectionContext.Selection = itemRevisionUI.ItemRevision.ItemRevision;
                m_bomSelectionContext.SelectionParent = null;
                m_bomSelectionContext.Root = null;
                m_bomSelectionContext.SelectionIndex = -1;

                m_bomSelectionContext.SelectedItemQty = itemRevisionUI.BaseQty;
            }
        }
        #endregion

        #region event handlers

        private void m_itemsGridOptions_SelectionChanged( object sender, GridDriver.SelectionChangedEventArgs e )
        {
            // The selection is dropped in compare mode, for a non-latest revision in edit mode, or
            // when anything other than exactly one row is selected. Both selection events are then
            // raised, whatever the result.
            int[] selectedRows = m_ItemRevBomGridView.GetSelectedRows();
            // invalidSelection is true when the selection must be dropped: a
            // non-latest revision in edit mode, or not exactly one selected row.
            bool invalidSelection = ( ( !m_bIsLatestRev && m_mode == ComponentMode.EDIT_MODE ) ||
                                    ( selectedRows == null || selectedRows.Length != 1 ) );

            //determine whether something is selected, and set the context appropriately
            if ( CompareMode || invalidSelection )
            {
                m_bomSelectionContext = null;
            }
            else
            {
                BuildSelectionContextFromGrid();
            }

            if ( BomSelection != null )
            {
                BomSelection( this, new BomSelectionEventArgs( m_bomSelectionContext ) );
            }

            if ( BomSelectionChanged != null )
            {
                BomSelectionChanged( this, new BomSelectionChangedEventArgs( SelectionSet ) );
            }
        }

        private void m_itemsGridOptions_CellValueChanged( BomGridDriver sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e )
        {
            // The edited field name and new value go to BomUIMgr unchanged. Unlike the tree
            // handler, the grid applies no quantity validation here.
            ItemUIObject itemUIData = m_itemsGridOptions.GetRowExplorerObject( e.RowHandle ) as ItemUIObject;
            string columnFieldName = e.Column.FieldName;
            if ( itemUIData != null )
            {
                m_bomUIMgr.SetPropertyForUIObj( columnFieldName, itemUIData, e.Value );
            }
        }

        private bool m_ignoreMouseUp = false;
        private void m_itemsGridOptions_MouseDown( object sender, MouseEventArgs e )
        {
            // Records whether the press landed on a group column or the group panel. MouseUp then
            // ignores the matching release instead of opening a menu.
            Point mousePosition = new Point( e.X, e.Y );
            GridHitInfo hitInfo = m_ItemRevBomGridView.CalcHitInfo( mousePosition );
            m_ignoreMouseUp = hitInfo.InGroupColumn || hitInfo.InGroupPanel;
        }

        private void m_itemsGridOptions_MouseUp( object sender, MouseEventArgs e )
        {
            if ( m_ignoreMouseUp )
            {
                return;
            }

            // Item-state-dependency mode shows no grid menus and no check toggling.
            if ( m_mode == ComponentMode.ITEM_STATE_DEP_MODE )
            {
                return;
            }

            Point menuPoint = new Point( e.X, e.Y );
            GridHitInfo gridHitInfo = null;
            gridHitInfo = m_ItemRevBomGridView.CalcHitInfo( menuPoint );

            //mouse up click left button
            #region handle mouse up left button
            if ( m_mode == ComponentMode.ADD_FROM_CO_MODE
                    && e.Button == MouseButtons.Left
                    && gridHitInfo.Column != null
                    && gridHitInfo.Column.FieldName.Equals( "EntityIcon" ) )
            {
                // In add-from-change-order mode a left click on the icon column toggles the
                // focused row's AddToCO between Checked and Unchecked. Any other value, such as
                // Disabled, is left alone. Replacing the object with itself and applying redraws
                // the row.
                ItemUIObject itemUIObject = m_itemsGridOptions.GetRowExplorerObject( m_ItemRevBomGridView.FocusedRowHandle ) as ItemUIObject;

                if ( itemUIObject != null )
                {
                    if ( itemUIObject.ItemRevision.ItemRevision.AddToCO == ItemRevision.AddToCOTypes.Unchecked )
                    {
                        itemUIObject.ItemRevision.ItemRevision.AddToCO = ItemRevision.AddToCOTypes.Checked;
                    }
                    else if ( itemUIObject.ItemRevision.ItemRevision.AddToCO == ItemRevision.AddToCOTypes.Checked )
                    {
                        itemUIObject.ItemRevision.ItemRevision.AddToCO = ItemRevision.AddToCOTypes.Unchecked;
                    }

                    m_itemsGridOptions.ReplaceObject( itemUIObject, itemUIObject, false );
                    m_itemsGridOptions.Apply();
                }
                return;
            }
            #endregion
            //mouse up click right button
            #region handle mouse up right button
            else if ( e.Button == MouseButtons.Right )
            {
                // A right-click on a header or on the empty area outside compare mode only focuses
                // the grid, syncs column state and remembers the column. No menu opens.
                menuPoint = m_ItemRevBomGridControl.PointToScreen( menuPoint );
                if ( gridHitInfo.InColumn || gridHitInfo.HitTest == GridHitTest.EmptyRow )
                {
                    if ( !CompareMode )
                    {
                        m_ItemRevBomGridControl.Focus();
                        UpdateState();
                        m_currGridColumn = gridHitInfo.Column;
                        return;
                    }
                }

                if ( gridHitInfo.InRow )
                {
                    // Menus are chosen in order. With no provider and reference designators shown,
                    // the go-to-folder menu is used. With a provider and a selection context, the
                    // revision menu is used, but only for an EditCreateForm provider. Otherwise
                    // the revision menu is used outside add-from-change-order mode. In
                    // add-from-change-order mode, a menu that is still null falls back to that
                    // mode's grid menu.
                    ExplorerContextMenu menu = null;
                    if ( m_contextMenuProvider == null && ShowRefDesChecked )
                    {
                        menu = CommandManager.CreateContextMenu( this, ExplorerApp.Application.CommandConfiguration, "Item.GoToFolderContextMenu" );
                    }
                    else if ( m_contextMenuProvider != null && null != m_bomSelectionContext )
                    {
                        if ( m_contextMenuProvider is EditCreateForm )
                        {
                            menu = CommandManager.CreateContextMenu( this, ExplorerApp.Application.CommandConfiguration, "Item.BomRevisionContextMenu" );
                        }
                    }
                    else if ( Mode != ComponentMode.ADD_FROM_CO_MODE )
                    {
                        //NOTE: all right-clicks are allowed ie. also preview mode, unless it is add from change order
                        menu = CommandManager.CreateContextMenu( this, ExplorerApp.Application.CommandConfiguration, "Item.BomRevisionContextMenu" );
                    }

                    if ( menu == null && Mode == ComponentMode.ADD_FROM_CO_MODE )
                    {
                        menu = CommandManager.CreateContextMenu( this, ExplorerApp.Application.CommandConfiguration, "ItemForCO.AddRelatedItemGridViewMenu" );
                    }

                    if ( menu != null )
                    {
                        // The menu is shown at the cursor. Its CloseUp handler resets the focus
                        // and selection overrides the menu may have set.
                        menu.ShowPopup( Cursor.Position );
                        menu.CloseUp += new EventHandler( GridViewMenu_CloseUp );
                        menu.Dispose();
                    }
                }
            }
            #endregion
        }

        private void GridViewMenu_CloseUp( object sender, EventArgs e )
        {
            // int.MinValue tells the driver that no row focus override is in effect.
            m_itemsGridOptions.OverrideFocusRowHandle = int.MinValue; 
            if ( m_itemsGridOptions.SelectionSet != null )
            {
                m_itemsGridOptions.SelectionSet.OverrideSelection = null;
            }
        }

        private void m_itemsGridOptions_PopulateComplete( object sender, EventArgs e )
        {
            // After a comparison is set up, diff handles are renumbered in the grid's current row
            // order, so navigation follows what the user sees.
            if ( CompareMode && m_dataChangeType == DataChangedEventArgs.DataChangedType.SETCOMPARETO )
            {
                RebuildDiffHandleList();
            }

            IExplorerObject selectedObj = null;
            // A selection saved by OnDataChange takes priority over the focused object. It is used
            // once and then cleared.
            if ( m_prevSelection != null )
            {
                selectedObj = m_prevSelection;
                m_prevSelection = null;
            }
            else
            {
                selectedObj = m_itemsGridOptions.GetFocusedObject();
            }

            if ( null != selectedObj )
            {
                m_itemsGridOptions.SetSelection( selectedObj, null );
            }
        }
        #endregion

        #region methods associated with presentation

        private void UpdateStateFromTree()
        {
            // The reverse of UpdateStateFromGrid: the tree's column state is copied into the grid
            // driver.
            m_itemsGridOptions.Customizer.State = m_itemsTreeListOptions.Customizer.State;
        }

        /// <summary>
        /// Maps each driver key returned by AddObject to its ItemUIObject. It is rebuilt by
        /// PopulateTree and used after Apply, once nodes exist, to fill m_treeNodeLookupTable.
        /// </summary>
        private Dictionary<string, ItemUIObject> m_keyToItemUIObjLookupTable;

        private void PopulateTree()
        {
            // Driver objects and both lookup tables are replaced before the new tree data is
            // added, so nothing from the previous structure remains reachable.
            m_itemsTreeListOptions.ClearObjects();
            m_treeNodeLookupTable = new Dictionary<long, List<TreeListNode>>();
            m_keyToItemUIObjLookupTable = new Dictionary<string, ItemUIObject>();
            List<ItemUIObject> treeData = m_bomUIMgr.GetTreeData();
            
			// The tree data model is fetched again with the current PersistentKeyTree, and the
			// driver's context is set from its property provider before any object is added.
			m_dataModelTree = ExplorerApp.Application.ExplorerTypeManager[ typeof( ItemUIObject ) ] as ItemBomObjectType;	
			m_dataModelTree.Context = PersistentKeyTree;
            
			m_itemsTreeListOptions.SetContext(m_dataModelTree.PropertyProvider, null, true);

            //populate new items
            string topCookie = null;
            m_treeDiffKeysList.Clear();

            foreach (ItemUIObject rootItemUIData in treeData)
            {
                // Each root is added without a parent key, then its whole subtree is added
                // depth-first by RecursivelyBuildTree.
                string itemKey = m_itemsTreeListOptions.AddObject(rootItemUIData, null, rootItemUIData.GetImage());
                m_keyToItemUIObjLookupTable.Add(itemKey, rootItemUIData);
                if (null == topCookie)
                {
                    topCookie = itemKey;
                }
                RecursivelyBuildTree(itemKey, rootItemUIData);
            }
            if (m_itemsTreeListOptions != null)
            {
                // Apply creates the TreeListNodes. The node lookups below only work after this
                // call.
                m_itemsTreeListOptions.Apply();
            }

            foreach (KeyValuePair<string, ItemUIObject> kvp in m_keyToItemUIObjLookupTable)
            {
                string cookie = kvp.Key;
                ItemUIObject itemUIObject = kvp.Value;
                ItemRevision itemRev = itemUIObject.ItemRevision.ItemRevision;
                // Every node is stored under its revision's Id, so one revision appearing under
                // several parents gathers several nodes.
                AddNodeToLookupTable(m_itemsTreeListOptions.GetTreeNodeFromKey(cookie), itemRev.Id);

            }
			m_treeDiffNodesList = new List<TreeListNode>();
            
			// Diff keys collected during the build are converted to nodes in the same order,
			// giving the initial diff navigation list.
			for (int itr = 0; itr < m_treeDiffKeysList.Count; itr++)
            {
                m_treeDiffNodesList.Add(m_itemsTreeListOptions.GetTreeNodeFromKey(m_treeDiffKeysList[itr]));
            }

			// The child order is recorded only in edit or new mode outside comparison, where
			// reordering and deletion compare against it.
			if ((ComponentMode.EDIT_MODE == m_mode) || (ComponentMode.NEW_MODE == m_mode))
            {
                if (!CompareMode)
                {
                    SaveChildIIDsOrder();
                }
            }
        }

        private void RecursivelyBuildTree(string cookie, ItemUIObject currItem)
        {
            if (currItem == null)
            {
                return;
            }

            // A null item or a null child list ends this branch of the recursion.
            List<ItemUIObject> itemUIObjects = currItem.GetChildren();
            if (itemUIObjects == null)
            {
                return;
            }
            
            foreach (ItemUIObject childData in itemUIObjects)
            {
				//Add each child data to the tree
                string childCookie = m_itemsTreeListOptions.AddObject(childData, cookie, childData.GetImage());
                m_keyToItemUIObjLookupTable.Add(childCookie, childData);
                if (CompareMode && childData.DiffIndex >= 0)
                {
                    //NOTE: the tree nodes are not created yet, so save the keys in diff index order to resolve the nodes later
                    if (m_treeDiffKeysList.Count <= childData.DiffIndex || null == m_treeDiffKeysList[childData.DiffIndex])
                    {
                        m_treeDiffKeysList.Add(childCookie);
                    }
                }
                RecursivelyBuildTree(childCookie, childData);
            }
        }
		private object[] CreateTreeObject(ItemUIObject currItemUIObject)
        {
            object[] obj = new object[m_ItemRevBomTreeList.Columns.Count];
            int i = 0;
            foreach (TreeListColumn currTreeListColumn in m_ItemRevBomTreeList.Columns)
            {
                string currColumn = currTreeListColumn.FieldName;
                object value = m_bomUIMgr.GetPropertyForUIObj(currColumn, currItemUIObject);
                obj[i] = value;
                ++i;
            }
            return obj;
        }

        private void AddNodeToLookupTable(TreeListNode node, long key)
        {
            // Appends to an existing list for the key, or starts a new one-element list.
            if (m_treeNodeLookupTable.ContainsKey(key))
            {
                List<TreeListNode> nodeList = m_treeNodeLookupTable[key];
                nodeList.Add(node);
                return;
            }

            List<TreeListNode> nodes = new List<TreeListNode>();
            nodes.Add(node);
            m_treeNodeLookupTable.Add(key, nodes);
        }

        #endregion

	    private bool IsValidQty( string qtyString )
	    {
	        // Null or empty text is invalid.
	        if ( string.IsNullOrEmpty( qtyString ) )
	        {
	            return false;
	        }
	        
	        double qty = (double) -1;
	        try
	        {
	            qty = Convert.ToDouble( qtyString );
	        }
	        catch
	        {
	            return false;
	        }

	        if ( qty < 0 )
	        {
	            return false;
	        }
	        
	        return true;
	    }

		#region diff navigation

		private void SetGridDiffIndex( int index )
		{
		    // The one-based index becomes zero-based, so 3 becomes 2. The driver is told the index
		    // even when it is -1, so a cleared position also clears its highlight.
		    m_gridDiffIndex = index - 1;
		    m_itemsGridOptions.DiffIndex = m_gridDiffIndex;
		    if ( m_gridDiffIndex >= 0 )
		    {
		        List<ItemUIObject> diffHandleList = m_bomUIMgr.DiffRowList;
		        // There must be at least index entries in DiffRowList; for example, index 3 needs
		        // three diff rows.
		        if ( diffHandleList.Count < index )
		        {
		            return;
		        }

		        // Rows are scanned in display order. The first row whose DiffIndex matches and
		        // that is listed in DiffRowList gets focus, and its diff state is announced.
		        for ( int rowHandle = 0; rowHandle < m_ItemRevBomGridView.DataRowCount; rowHandle++ )
		        {
		            DataRowView dv = m_ItemRevBomGridView.GetRow( rowHandle ) as DataRowView;
		            ItemUIObject currItemUIData = m_rowToItemUIObjLookupTable[ dv.Row ] as ItemUIObject;
		            if ( currItemUIData.DiffIndex == m_gridDiffIndex && diffHandleList.Contains( currItemUIData ) )
		            {
		                m_itemsGridOptions.SetFocus( currItemUIData );
		                if ( currItemUIData != null )
		                {
		                    if ( BomNavigationMessage != null )
		                    {
		                        ItemUIObject.ItemUIDiffStates state = currItemUIData.DiffState;
		                        BomNavigationMessage( this, new BomNavigationMessageArgs( state ) );
		                    }
		                }
		                break;
		            }
		        }
		    }

		    // The grid and its data source are refreshed after every call, including when the
		    // index was cleared.
		    m_ItemRevBomGridControl.Refresh();
		    m_ItemRevBomGridControl.RefreshDataSource();
		}

		private void SetTreeDiffIndex( int index )
		{
		    // Works like SetGridDiffIndex but indexes m_treeDiffNodesList directly. That list's
		    // order is set by PopulateTree or RebuildDiffNodesList.
		    m_treeDiffIndex = index - 1;
		    m_itemsTreeListOptions.DiffIndex = m_treeDiffIndex;
		    if ( m_treeDiffIndex >= 0 )
		    {
		        TreeListNode diffNode = m_treeDiffNodesList[ m_treeDiffIndex ];
		        if ( diffNode != null )
		        {
		            m_itemsTreeListOptions.SetFocus( diffNode );
		            // The announced state comes from the ItemUIObject stored in the node's Tag.
		            ItemUIObject diffItemUIData = diffNode.Tag as ItemUIObject;
		            if ( diffItemUIData != null && BomNavigationMessage != null )
		            {
		                ItemUIObject.ItemUIDiffStates state = diffItemUIData.DiffState;
		                BomNavigationMessage( this, new BomNavigationMessageArgs( state ) );
		            }
		        }
		    }

		    m_ItemRevBomTreeList.Refresh();
		}

		//NOTE: rebuild the diff handle list from the current grid row order
		public void RebuildDiffHandleList()
		{
		    int newDiffIndex = 0;

		    List<ItemUIObject> newDiffHandleList = new List<ItemUIObject>();
		    // A row counts as a diff when its revision's full name joined with its RefDesId
		    // appears in BomUIMgr.DiffItemNumList.
		    List<string> diffItemNumList = m_bomUIMgr.DiffItemNumList;
		    // add item rev numbers with diffs to item rev numbers diff handle list
		    for ( int rowHandle = 0; rowHandle < m_ItemRevBomGridView.DataRowCount; rowHandle++ )
		    {
		        DataRowView dv = m_ItemRevBomGridView.GetRow( rowHandle ) as DataRowView;

		        ItemUIObject currItemUIData = m_rowToItemUIObjLookupTable[ dv.Row ] as ItemUIObject;

		        if ( diffItemNumList.Contains( currItemUIData.ItemRevision.ItemRevision.FullName + currItemUIData.RefDesId.ToString() ) )
		        {
		            // DiffIndex values are renumbered from 0 in row order. For example, rows R1
		            // (no diff), R2 and R3 (diffs) give R2 0 and R3 1.
		            currItemUIData.DiffIndex = newDiffIndex;
		            newDiffHandleList.Add( currItemUIData );
		            newDiffIndex++;
		        }
		    }

		    // The new list becomes BomUIMgr.DiffRowList, which SetGridDiffIndex and
		    // BomNavigationSetup read.
		    m_bomUIMgr.DiffRowList = newDiffHandleList;
		}

		//NOTE: rebuild the diff node list in the current tree node order
		public void RebuildDiffNodesList()
		{
			int newDiffIndex = 0;

			List<TreeListNode> newDiffNodesList = new List<TreeListNode>();

			int shownCount = 0;

			if ( m_ItemRevBomTreeList.Nodes.Count > 0 )
			{
			    // NodeCount counts every descendant of the first root, not the root itself. For a
			    // root with two children, one of which has three children, it gives 5.
			    NodeCount( m_ItemRevBomTreeList.Nodes[ 0 ], ref shownCount );
			    // MoveFirst and MoveNext move the tree's focus. The loop steps past the first
			    // node, checks the next shownCount nodes in display order against the old diff
			    // list, and renumbers the matches from 0.
			    TreeListNode treeNode = m_ItemRevBomTreeList.MoveFirst();

			    // add item rev numbers with diffs to item rev numbers diff handle list
			    if ( m_treeDiffNodesList.Count > 0 )
			    {
			        for ( int shownCounter = 0; shownCounter < shownCount; shownCounter++ )
			        {
			            treeNode = m_ItemRevBomTreeList.MoveNext();

			            if ( m_treeDiffNodesList.Contains( treeNode ) )
			            {
			                ItemUIObject refItemUIObject = treeNode.Tag as ItemUIObject;
			                refItemUIObject.DiffIndex = newDiffIndex;
			                newDiffNodesList.Add( treeNode );
			                newDiffIndex++;
			            }
			        }
			    }
			}
			// The reordered list replaces the old one, so tree navigation follows the current node
			// order.
			m_treeDiffNodesList = newDiffNodesList;
		}

		private void NodeCount( TreeListNode node, ref int nodeCount )
		{
		    // Children are recursed into first, then this node's own child count is added. For
		    // example, a root with children A (3 children) and B (none) adds 3 and then 2.
		    foreach ( TreeListNode refNode in node.Nodes )
		    {
		        if ( refNode.Nodes.Count > 0 )
		        {
		            NodeCount( refNode, ref nodeCount );
		        }
		    }
		    nodeCount += node.Nodes.Count;
		}

        #endregion

        #region TreeList event handlers

        #region methods associated with event handlers

        /// <summary>
        /// Builds the selection context from the right-clicked node, or from the selected node in the tree list.
        /// </summary>
        private void BuildSelectionContextFromTree()
        {
            TreeListNode node = null;
			// A node recorded by a right-click takes precedence over the first selected node, so
			// menu commands act on the clicked node.
			if ( m_overrideTreeListNode == null )
			{
				TreeListMultiSelection treeSelection = m_ItemRevBomTreeList.Selection as TreeListMultiSelection;
				node = treeSelection[ 0 ];
			}
			else
			{
				node = m_overrideTreeListNode;
			}

            if (node == null)
            {
                return;
            }

            ItemUIObject itemRevisionUI = node.Tag as ItemUIObject;
            if (itemRevisionUI == null)
            {
                return;
            }

			ItemRevision selection = itemRevisionUI.ItemRevision.ItemRevision;

            TreeListNode parentNode = node.ParentNode;
            ItemRevision selectionParent = null;
            // A node at the top level has no parent node, so SelectionParent stays null and its
            // index stays 0.
            if (parentNode != null)
            {
                ItemUIObject currParent = parentNode.Tag as ItemUIObject;
                selectionParent = currParent.ItemRevision.ItemRevision;
            }

            ItemRevision root = null;
            TreeListNode rootNode = node.RootNode;
            if (rootNode != null)
            {
                ItemUIObject currRoot = rootNode.Tag as ItemUIObject;
                root = currRoot.ItemRevision.ItemRevision;
            }

            int index = 0;
            if (parentNode != null)
            {
                TreeListNodes myChildren = parentNode.Nodes;
                // The index is the node's position among its siblings, which BomUIMgr uses
                // together with the parent for order and quantity changes.
                index = myChildren.IndexOf(node);
            }

            m_bomSelectionContext = new BomSelectionContext();
            m_bomSelectionContext.Selection = selection; 
            m_bomSelectionContext.SelectionParent = selectionParent;
            m_bomSelectionContext.Root = root; 
            m_bomSelectionContext.SelectionIndex = index;

            // The quantity is read from the UI object. If it is already a double it is used
            // directly, otherwise its text is parsed with Double.Parse. A null quantity leaves the
            // context's default.
            object qtyObj = m_bomUIMgr.GetPropertyForUIObj("ItemQty{Internal}", itemRevisionUI);
            if (qtyObj == null)
            {
                return;
            }
            if (qtyObj.GetType() == Type.GetType("System.Double"))
            {
                m_bomSelectionContext.SelectedItemQty = (Double)qtyObj;
            }
            else
            {
                m_bomSelectionContext.SelectedItemQty = Double.Parse(qtyObj.ToString());
            }
        }
        #endregion

        #region event handlers

        private void m_itemsTreeListOptions_KeyDown( BomTreeDriver sender, System.Windows.Forms.KeyEventArgs e )
	    {
			//only allow deletion if the current rev is latest
            if ( e.KeyCode.Equals( System.Windows.Forms.Keys.Delete ) && Mode == ComponentMode.EDIT_MODE &&
                   m_bomSelectionContext != null && !CompareMode && m_bIsLatestRev )
            {
                TreeListMultiSelection treeSelection = m_ItemRevBomTreeList.Selection;
                TreeListNode firstNode = treeSelection[ 0 ];
                ItemRevision parentItemRev = m_bomSelectionContext.SelectionParent;
                ItemRevision rootItemRev = m_bomSelectionContext.Root;
                ItemRevision itemRev = m_bomSelectionContext.Selection;
                if ( parentItemRev != null && rootItemRev != null && itemRev != null )
                {
                    //parent and root items are the same,i.e. the item is from root=1 level
                    if ( parentItemRev.Id == rootItemRev.Id )
                    {
                        m_bomUIMgr.DeleteItem( m_bomSelectionContext );
                    }
                }
            }
        }

		/// <summary>
		/// The node under the last tree right-click that opened a menu. The context builder, the
		/// data change handler, GetSelectedTreeListNodes and SelectedTreeListNode all prefer it
		/// over the selection. TreeViewMenu_CloseUp clears it.
		/// </summary>
		private TreeListNode m_overrideTreeListNode;
    
        private void m_ItemRevBomTreeList_MouseDown( object sender, MouseEventArgs e )
        {
            Point menuPoint = new Point( e.X, e.Y );

            TreeListHitInfo hitInfo = m_ItemRevBomTreeList.CalcHitInfo( menuPoint );

            if ( m_mode == ComponentMode.ADD_FROM_CO_MODE )
            {
                TreeListHitInfo info = m_ItemRevBomTreeList.CalcHitInfo( new Point( e.X, e.Y ) );

                // In add-from-change-order mode a left click on a node's state image toggles
                // AddToCO between Checked and Unchecked and clears the selection. Every press in
                // this mode returns here.
                if ( e.Button == MouseButtons.Left && info.HitInfoType == HitInfoType.StateImage )
                {
                    TreeListNode treeListNode = info.Node;
                    if ( treeListNode != null )
                    {
                        ItemUIObject itemUIObject = treeListNode.Tag as ItemUIObject;

                        if ( itemUIObject != null )
                        {
                            if ( itemUIObject.ItemRevision.ItemRevision.AddToCO == ItemRevision.AddToCOTypes.Unchecked )
                            {
									itemUIObject.ItemRevision.ItemRevision.AddToCO = ItemRevision.AddToCOTypes.Checked;
                            }
                            else if ( itemUIObject.ItemRevision.ItemRevision.AddToCO == ItemRevision.AddToCOTypes.Checked )
                            {
                                itemUIObject.ItemRevision.ItemRevision.AddToCO = ItemRevision.AddToCOTypes.Unchecked;
                            }

                            this.m_ItemRevBomTreeList.Selection.Clear();
                        }
                    }
                }

                return;
            }
            else
            {
                TreeListMultiSelection selection = m_ItemRevBomTreeList.Selection as TreeListMultiSelection;
                // With several nodes selected, a left click on a cell or row indicator without
                // Control held as the only modifier clears the selection, so the click starts a
                // new single selection.
                if ( selection.Count > 1 )
                {
                    if ( System.Windows.Forms.Control.ModifierKeys != System.Windows.Forms.Keys.Control )
                    {
                        if ( e.Button == MouseButtons.Left )
                        {
                            if ( hitInfo.HitInfoType == HitInfoType.Cell ||
                                hitInfo.HitInfoType == HitInfoType.RowIndicator )
                            {
                                this.m_ItemRevBomTreeList.Selection.Clear();
                            }
                        }
                    }
                }
            }
        }
		
		private void m_itemsTreeListOptions_SelectionChanged( object sender, EventArgs e )
        {
            TreeListMultiSelection selections = m_ItemRevBomTreeList.Selection as TreeListMultiSelection;

            //determine whether something is selected, and set the context appropriately
            if ( CompareMode || (( !m_bIsLatestRev && m_mode == ComponentMode.EDIT_MODE ) ||
                                    ( selections == null || selections.Count != 1 )) )
            {
                m_bomSelectionContext = null;
            }
            else
            {
                BuildSelectionContextFromTree();
            }

            if ( BomSelection != null )
            {
                BomSelection( this, new BomSelectionEventArgs( m_bomSelectionContext ) );
            }

            if ( BomSelectionChanged != null )
            {
                BomSelectionChanged( this, new BomSelectionChangedEventArgs( SelectionSet ) );
            }
        }

		private void m_ItemRevBomTreeList_DragDrop( object sender, DragEventArgs e )
        {
            Point p = m_ItemRevBomTreeList.PointToClient( new Point(e.X, e.Y) );
            TreeListHitInfo hits = m_ItemRevBomTreeList.CalcHitInfo( p );
            IDataObject iData = e.Data;
            // The dragged node is read from the standard DevExpress data format. Dropping onto a
            // different node, or onto empty space where dropNode is null, marks the children as
            // reordered.
            TreeListNode dragNode = ( TreeListNode )iData.GetData( "DevExpress.XtraTreeList.Nodes.TreeListNode" );
            TreeListNode dropNode = hits.Node;
            if( !dragNode.Equals( dropNode ) )
            {
                m_isReordered           = true; 
                this.m_isRestoredOrder  = false;
            }
        }

        private void m_itemsTreeListOptions_CellValueChanged( BomTreeDriver sender, CellValueChangedEventArgs e )
        {
            try
            {
                if ( m_bTreeCellChanging )
                {
                    return;
                }
                // The guard is set before any write back into the node, so a nested
                // CellValueChanged returns at once.
                m_bTreeCellChanging = true;

                TreeListNode node = e.Node;
                string currColumn = e.Column.FieldName;
                object currData = node.GetValue( currColumn );
                ItemUIObject itemUIData = node.Tag as ItemUIObject;

                if ( itemUIData == null )
                {
                    return;
                }

                // Quantity and BOM order have their own handling. Every other column goes to
                // BomUIMgr as a plain property value.
                if ( !currColumn.Equals( "ItemQty{Internal}" ) && !currColumn.Equals( "ItemBomOrder{Internal}" ) )
                {
                    this.m_bomUIMgr.SetPropertyForUIObj( currColumn, itemUIData, currData as object );
                }
                else if ( currColumn.Equals( "ItemQty{Internal}" ) )
                {
                    // The edited value must be a string. An invalid quantity writes the UI
                    // object's stored value back into the cell and flags the edit error. A valid
                    // one is parsed and applied through the current selection context, which must
                    // describe the edited node.
                    bool valid = IsValidQty( (string)currData );
                    if ( !valid )
                    {
                        m_bEditError = true;
                        node.SetValue( currColumn, itemUIData.GetValueForProperty( currColumn ) );
                    }
                    else
                    {
                        double quantity = double.Parse( currData.ToString() );
                        m_bomUIMgr.SetQuantity( m_bomSelectionContext, quantity );
                    }
                }
                else if ( currColumn.Equals( "ItemBomOrder{Internal}" ) )
                {
                    // The BOM order text is parsed as an integer position and applied through the
                    // selection context.
                    int pos = int.Parse( (string)currData );
                    m_bomUIMgr.SetBOMOrder( m_bomSelectionContext, pos );
                }
                m_bTreeCellChanging = false;
            }
            finally
            {
                m_bTreeCellChanging = false;
            }
        }

        private void m_itemsTreeListOptions_MouseUp( object sender, MouseEventArgs e )
        {
            // When the driver shows explorer object menus itself, this handler does nothing.
            if ( m_itemsTreeListOptions.EnableExplorerObjectMenus )  
            {
                return;
            }
             
            Point menuPoint = new Point( e.X, e.Y );
            TreeListHitInfo hitInfo = m_ItemRevBomTreeList.CalcHitInfo( menuPoint );

            if ( e.Button == MouseButtons.Right )
            {
                menuPoint = m_ItemRevBomTreeList.PointToScreen( menuPoint );
                // Right-clicks on a header, behind the headers or on empty space outside
                // comparison only record the column (null unless a header was hit) and sync column
                // state. No menu opens.
                if ( hitInfo.HitInfoType == HitInfoType.Column || hitInfo.HitInfoType == HitInfoType.BehindColumn ||
                        hitInfo.HitInfoType == HitInfoType.Empty )
                {
                    if ( !CompareMode )
                    {
                        if ( hitInfo.HitInfoType == HitInfoType.Column )
                        {
                            m_currTreeColumn = hitInfo.Column;
                        }
                        else
                        {
                            m_currTreeColumn = null;
                        }
						
						//sets the selected columns in the tree list
                        UpdateState();
                        return;
                    }
                }

                if ( hitInfo.HitInfoType == HitInfoType.Cell || hitInfo.HitInfoType == HitInfoType.RowIndicator )
                {
                    ExplorerContextMenu menu = null;
                    TreeListColumn column = hitInfo.Column;
                    // The quantity menu needs all of these: a row indicator hit over the quantity
                    // column, edit or new mode, an EditCreateForm provider, and the latest
                    // revision.
                    if ( hitInfo.HitInfoType == HitInfoType.RowIndicator &&
                            ( m_mode == ComponentMode.EDIT_MODE || m_mode == ComponentMode.NEW_MODE ) &&
                            column != null && column.FieldName.Equals( "ItemQty{Internal}" ) &&
                            m_contextMenuProvider != null &&
                            ( m_contextMenuProvider is EditCreateForm ) &&
                            m_bIsLatestRev )
                    {
                        menu = CommandManager.CreateContextMenu( this, ExplorerApp.Application.CommandConfiguration, "Item.BomQuantityContextMenu" );
                    }
                    else if ( m_bomSelectionContext != null && m_contextMenuProvider != null )
                    {
                        if ( m_contextMenuProvider is EditCreateForm )
                        {
                            menu = CommandManager.CreateContextMenu( this, ExplorerApp.Application.CommandConfiguration, "Item.BomRevisionContextMenu" );
                        }
                    }
                    else if ( Mode != ComponentMode.ADD_FROM_CO_MODE && m_mode != ComponentMode.ITEM_STATE_DEP_MODE )
                    {
                        menu = CommandManager.CreateContextMenu( this, ExplorerApp.Application.CommandConfiguration, "Item.BomRevisionContextMenu" );
                    }

                    if ( ( menu == null ) && ( this.Mode == ComponentMode.ADD_FROM_CO_MODE ) )
                    {
                        menu = CommandManager.CreateContextMenu( this, ExplorerApp.Application.CommandConfiguration, "ItemForCO.AddRelatedItemTreeViewMenu" );
                    }

                    // The node that was hit and the tree are passed to TreeContextMenuUtils, which
                    // may replace or adjust the menu before it is shown.
                    menu = TreeContextMenuUtils.UpdateDynamicContext( hitInfo.Node, m_ItemRevBomTreeList, menu );

                    if ( menu != null )
                    {
                        // On the latest revision the clicked node becomes the override, and the
                        // context is rebuilt for it, so commands act on the node under the cursor
                        // even when it is not selected.
                        if ( m_bIsLatestRev )
                        {
                            this.m_overrideTreeListNode = hitInfo.Node;
                            BuildSelectionContextFromTree();
                        }
                        menu.ShowPopup( Cursor.Position );
                        menu.CloseUp += new EventHandler( TreeViewMenu_CloseUp );
                        menu.Dispose();
                    }
                }
            }
            else if ( hitInfo.HitInfoType == HitInfoType.Column )
            {
                m_isReordered = true;
                m_isRestoredOrder = false;
            }
        }

        private void TreeViewMenu_CloseUp( object sender, EventArgs e )
        {
            if ( m_bIsLatestRev )
            {
                // Once the menu closes, the override is dropped and the context is rebuilt from
                // the real selection.
                this.m_overrideTreeListNode = null;
                BuildSelectionContextFromTree();
            }

            m_itemsTreeListOptions.OverrideFocusedNode = null;
            if ( m_itemsTreeListOptions.SelectionSet != null )
            {
                m_itemsTreeListOptions.SelectionSet.OverrideSelection = null;
            }
        }

        private void m_itemsTreeListOptions_PopulateComplete( object sender, EventArgs e )
        {
            // An existing selection is kept, so repopulation does not move it.
            if ( m_ItemRevBomTreeList.Selection.Count > 0 )
            {
                return;
            }

            IExplorerObject obj = null;
            if ( m_prevSelection != null )
            {
                obj = m_prevSelection;
                m_prevSelection = null;
            }
            else
            {
                obj = m_itemsTreeListOptions.GetFocusedObject() as IExplorerObject;
            }

            if ( obj != null )
            {
                // An object can appear at several places in the tree. The first node found for it
                // is selected and focused.
                List<string> keys = m_itemsTreeListOptions.GetTreeKeysFromExplorerObject( obj );
                if ( keys != null && keys.Count > 0 )
                {
                    TreeListNode node = m_itemsTreeListOptions.GetTreeNodeFromKey( keys[ 0 ] );
                    this.m_ItemRevBomTreeList.Selection.Clear();
                    this.m_ItemRevBomTreeList.Selection.Add( node );
                    this.m_ItemRevBomTreeList.FocusedNode = node;
                }
            }
        }
        #endregion

        private void m_structureComboBox_SelectedIndexChanged( object sender, EventArgs e )
        {
            try
            {
                ImageComboBoxItem selectedItem = this.m_structureComboBox.SelectedItem as ImageComboBoxItem;
                if (null == selectedItem)
                {
                    return;
                }

                // Occurrences are kept on the first selection change and cleared on every later
                // one.
                if (m_ignoreClearOccurrence)
                {
                    m_ignoreClearOccurrence = false;
                }
                else
                {
                    ItemDataMgr.Instance.ClearOccurrences();
                }

                // Choosing the view that is already active does nothing. Otherwise an activated
                // view's column state is copied to the other driver and the view is reset before
                // the new one is activated.
                if (selectedItem.Value != null && m_activeView != (selectedItem.Value as BaseBomView))   //if SelectedIndex is not -1
                {
                    if (m_activeView.IsActivated)
                    {
                        UpdateState();
                        m_activeView.Reset();
                    }
                    m_activeView = selectedItem.Value as BaseBomView;
                    m_activeView.Activate();
                }
            }
            catch ( SoapException ex )
            {
                // A SOAP failure during activation is reported with the BOM compare operation.
                // Comparison is then switched off here and, when this control's own Parent
                // property holds an ItemPreviewTabControl, in that preview's diff navigator too.
                ItemRestrictionUtility.HandleException( ex, (int)ProductOperations.BOMCompare );

                this.SetCompareToItemRev( null, m_compareDate, m_compareType );
                // Parent here is the object property declared in this class, not the Windows Forms
                // parent control.
                ItemPreviewTabControl itemPreview = this.Parent as ItemPreviewTabControl;
                if ( itemPreview != null )
                {
                    itemPreview.BomDiffNavigator.SetCompareToItemRev( null );
					itemPreview.SetBomDiffNavVisibility(false);
                }

            }
            catch ( Exception ex )
            {
                Autodesk.DataManagement.Client.Framework.Forms.Library.ShowError( ex, null );
            }
        }
        
        protected virtual void SelectActiveView()
        {
            int index = -1;
            bool matchFound = false;
            // The loop leaves index at the position of the active view's combo item.
            if (m_activeView != null)
            {
                foreach (ImageComboBoxItem item in m_structureComboBox.Properties.Items)
                {
                    index++;
                    if (item.Value == m_activeView)
                    {
                        matchFound = true;
                        break;
                    }
                }
            }

            //If index not updated during our match, set to zero (user either comes in or switches to refdes)
            if (!matchFound && m_structureComboBox.Properties.Items.Count > 0)
            {
                m_structureComboBox.SelectedIndex = 0;
                m_activeView = (m_structureComboBox.Properties.Items[0] as ImageComboBoxItem).Value as BaseBomView;
            }
            
            // Setting SelectedIndex can raise the combo's selection handler, which may itself
            // activate a view. The final check activates the active view only if it is not already
            // activated.
            m_structureComboBox.SelectedIndex = index;
            if (!m_activeView.IsActivated)
            {
                m_activeView.Activate();
            }
        }

        private void m_showRefDesCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // The order matters. Customizer contexts change first, the combo is rebuilt with or
            // without the tree view, a view is reselected, and then column state is synced.
            UpdateCustomizer();
            UpdateBomViewCombo();
            SelectActiveView();
            UpdateState();
        }

        private void UpdateCustomizer()
        {
            // With reference designators on, only the grid context changes, because the tree view
            // is not offered then.
            if ( m_showRefDesCheckBox.Checked )
            {
                m_itemsGridOptions.Customizer.Context = SHOWREFDES_BOM_GRID_SERVICE_NAME;
            }
            else if ( m_bomGridViewStyle != null && m_bomTreeViewStyle != null )
            {
                m_itemsGridOptions.Customizer.Context = m_bomGridViewStyle.ContextName;
                m_itemsTreeListOptions.Customizer.Context = m_bomTreeViewStyle.ContextName;
            }
            else
            {
                m_itemsGridOptions.Customizer.Context = MECHANICAL_BOM_GRID_SERVICE_NAME;
                m_itemsTreeListOptions.Customizer.Context = MECHANICAL_BOM_TREE_SERVICE_NAME;
            }
        }

        protected virtual void OnViewSelect(ViewSelectionEventArgs e)
        {
            if (ViewSelection != null)
            {
                ViewSelection(this, e);
            }
        }
        
        #endregion

        private void SaveChildIIDsOrder() 
        {
            if ( null != m_ItemRevBomTreeList )
            {
                m_savedChildIIDsOrder.Clear();
                // The first visible node is taken as the root. Its direct children's iteration IDs
                // are stored in their current order, replacing the previous snapshot.
                TreeListNode root = m_ItemRevBomTreeList.GetNodeByVisibleIndex( 0 );
                if ( root == null )
                {
                    return;
                }
                TreeListNodes childNodes = root.Nodes;
                if ( childNodes == null )
                {
                    return;
                }
                int childCount = childNodes.Count;

                foreach ( TreeListNode child in childNodes )
                {
                    ItemUIObject itemUIObject = child.Tag as ItemUIObject;
                    if ( itemUIObject != null )
                    {
                        m_savedChildIIDsOrder.Add( itemUIObject.ItemRevision.ItemRevision.IterationID );
                    }
                }
            }
        }

        private void m_bomUIMgr_DataChangedListener( object sender, DataChangedEventArgs e )
        {
            if ( e.ChangeType == DataChangedEventArgs.DataChangedType.SETITEMREV ||
                    e.ChangeType == DataChangedEventArgs.DataChangedType.SETCOMPARETO )
            {
                // A new revision or comparison resets both diff positions. The active view is
                // repopulated, and the diff count for the active view type is announced, starting
                // at position -1.
                m_treeDiffIndex = -1;
                m_gridDiffIndex = -1;
                m_itemsTreeListOptions.DiffIndex = m_treeDiffIndex;
                m_itemsGridOptions.DiffIndex = m_gridDiffIndex;
                m_activeView.Populate();

                if ( BomNavigationSetup != null )
                {
                    if ( m_activeView is TreeBomView )
                    {
                        BomNavigationSetup( this, new BomNavigationSetupArgs( m_treeDiffNodesList.Count, -1 ) );
                    }
                    else
                    {
                        BomNavigationSetup( this, new BomNavigationSetupArgs( m_bomUIMgr.DiffRowList.Count, -1 ) );
                    }
                }
            }
            else if ( e.ChangeType == DataChangedEventArgs.DataChangedType.CHANGEQTY )
            {
                List<ItemUIObject> refObjs = e.AddedItems;
                if ( refObjs.Count == 0 )
                {
                    return;
                }

                // Only the first reported object is used. It replaces the Tag of the override node
                // or of the first selected node.
                ItemUIObject currItem = refObjs[ 0 ];
                TreeListNode node = ( m_overrideTreeListNode == null ) ? m_ItemRevBomTreeList.Selection[ 0 ] : m_overrideTreeListNode;

                // When the node already holds this object, its Tag is cleared first, so the
                // assignment below always sets it anew.
                if ( currItem.Equals( node.Tag ) )
                {
                    node.Tag = null;
                }
                node.Tag = currItem;
                // The quantity cell is written from the object, and the context's quantity is
                // refreshed from BaseQty before BomSelection is raised again.
                node.SetValue( "ItemQty{Internal}", currItem.GetValueForProperty( "ItemQty{Internal}" ) );

                if ( null != m_bomSelectionContext )
                {
                    //need to do this to get its base qty updated
                    m_bomSelectionContext.SelectedItemQty = currItem.BaseQty;
                    if ( BomSelection != null )
                    {
                        BomSelection( this, new BomSelectionEventArgs( m_bomSelectionContext ) );
                    }
                }
                m_blnDirty = true;
            }
            else if ( e.ChangeType == DataChangedEventArgs.DataChangedType.CHANGEBOMORDER )
            {
                // A changed BOM order regenerates the active view.
                m_activeView.Activate();
                m_blnDirty = true;
            }
            else if ( e.ChangeType == DataChangedEventArgs.DataChangedType.CHANGEITEMNUM && m_mode != ComponentMode.ITEM_STATE_DEP_MODE )
            {
                // Item number changes are written into the Number column of every selected tree
                // node or grid row. In item-state-dependency mode they are skipped.
                if ( m_activeView is TreeBomView )
                {
                    TreeListMultiSelection selection = this.m_ItemRevBomTreeList.Selection;
                    foreach ( TreeListNode node in selection )
                    {
                        string propName = "Number";
                        node.SetValue( propName, ( node.Tag as ItemUIObject ).ItemRevision.ItemRevision.ItemNumber );
                    }
                }
                else
                {
                    int[] selectedRows = m_ItemRevBomGridView.GetSelectedRows();

                    for ( int i = 0; i < selectedRows.Length; i++ )
                    {
                        DataRow refRow = m_ItemRevBomGridView.GetDataRow( selectedRows[ i ] );
                        if ( null != refRow )
                        {
                            object itemNumber = refRow.ItemArray[ 1 ];
                            ItemUIObject refObj = m_itemsGridOptions.GetRowExplorerObject( selectedRows[ i ] ) as ItemUIObject;

                            if ( refObj != null )
                            {
                                m_ItemRevBomGridView.SetRowCellValue( selectedRows[ i ], m_ItemRevBomGridView.Columns[ "Number" ],
                                    refObj.ItemRevision.ItemRevision.ItemNumber );
                            }
                        }
                    }
                }
            }
            else if ( e.ChangeType == DataChangedEventArgs.DataChangedType.DELETEITEM )
            {
                TreeListNode node;
                // Without an override, focus moves to the next sibling, or to the parent when the
                // deleted node was last. For example, with children A, B, C, deleting A focuses B
                // and deleting C focuses the parent. A top-level node has no parent, so nextNode
                // stays null.
                if ( m_overrideTreeListNode == null )
                {
                    node = m_ItemRevBomTreeList.Selection[ 0 ];

                    TreeListNode parent = node.ParentNode;
                    TreeListNode nextNode = null;
                    int index = 0;
                    if ( parent != null )
                    {
                        TreeListNodes myChildren = parent.Nodes;
                        index = myChildren.IndexOf( node );

                        if ( index == ( myChildren.Count - 1 ) )
                        {
                            nextNode = parent;
                        }
                        else
                        {
                            nextNode = myChildren[ index + 1 ];
                        }
                    }

                    //refresh the focus
                    m_itemsTreeListOptions.SetFocus( nextNode );
                    m_ItemRevBomTreeList.Selection.Clear();
                    m_ItemRevBomTreeList.Selection.Add( nextNode );
                    m_activeView.Reset();
                }
                else
                {
                    node = m_overrideTreeListNode;
                }

				// An exception from DeleteObject is discarded, and m_blnDirty then stays
				// unchanged.
				try
				{
					m_itemsTreeListOptions.DeleteObject( node );
					m_blnDirty = true;
				}
				catch (Exception)
				{}
                
                ItemUIObject itemUIData = node.Tag as ItemUIObject;
                // When the deleted child was in the saved order and its BOMOrder differs from the
                // snapshot's count, the remaining children have shifted. For example, with three
                // saved children, deleting the one with order 3 leaves the order intact, while
                // deleting order 1 marks the children reordered.
                if (m_savedChildIIDsOrder.Contains(itemUIData.ItemRevision.ItemRevision.IterationID)  && m_savedChildIIDsOrder.Count != itemUIData.BOMOrder ) 
				{
					m_isReordered = true;
					m_isRestoredOrder = false;
					
				}
				SaveChildIIDsOrder();
            }
            else if ( e.ChangeType == DataChangedEventArgs.DataChangedType.ADDITEM )
            {
                List<ItemUIObject> refObjs = e.AddedItems;
                if ( refObjs.Count == 0 )
                {
                    return;
                }

                // New items are placed under the root of the override or first selected node.
                TreeListNode node = ( m_overrideTreeListNode == null ) ? m_ItemRevBomTreeList.Selection[ 0 ] : m_overrideTreeListNode;
                TreeListNode root = node.RootNode;

                string rootCookie = m_itemsTreeListOptions.GetTreeKeyFromNode( root );

                TreeListNodes rootChildren = root.Nodes;
                for ( int i = 0; i < refObjs.Count; i++ )
                {
                    ItemUIObject currObj = refObjs[ i ];
                    bool exists = false;
                    TreeListNode currNode = null;
                    if ( null != rootChildren )
                    {
                        // Objects that are already direct children of that root, by reference, are
                        // skipped. Each new one is added with its whole subtree.
                        for ( int j = 0; j < rootChildren.Count; j++ )
                        {
                            currNode = rootChildren[ j ];
                            ItemUIObject currChildObj = currNode.Tag as ItemUIObject;
                            if ( currObj == currChildObj )
                            {
                                exists = true;
                                break;
                            }
                        }
                    }
                    if ( !exists )
                    {
                        string cookie = m_itemsTreeListOptions.AddObject( currObj, rootCookie, currObj.GetImage() );
                        RecursivelyBuildTree( cookie, currObj );
                        m_blnDirty = true;
                    }
                }
                // Apply runs only when m_blnDirty is set, which can also be left over from an
                // earlier change.
                if ( m_blnDirty )
                {
                    m_itemsTreeListOptions.Apply();
                }
                root.Expanded = true;
               
				m_activeView.Reset();
                SaveChildIIDsOrder();
            }
            // Stored after every change so the grid's PopulateComplete handler can tell a
            // comparison setup from other changes.
            m_dataChangeType = e.ChangeType;
        }

        public void RefreshData(ItemRevision itemRev)
        {
            // Only an existing BomUIMgr is replaced. The fresh one gets the same parent and
            // listener, and the ItemRevision setter then rebuilds the display. The reorder and
            // dirty flags are reset whether or not a manager existed.
            if ( m_bomUIMgr != null )
            {
                m_bomUIMgr = new BomUIMgr(m_itemDataMgr, m_dataModelTree, m_mode);
                m_bomUIMgr.Parent = this;
                m_bomUIMgr.DataChangedListener += new DataChangedEventHandler(m_bomUIMgr_DataChangedListener);
                ItemRevision = itemRev;
            }
            m_isReordered = false;
            m_isRestoredOrder = true;
            m_blnDirty = false;
        }

        protected override void Dispose(bool disposing)
        {
            #region reset the state data before dispose
            // Before disposal every column's metadata is made sortable again, undoing the
            // restriction SetCompareToItemRev applies while comparing.
            if (State != null)
            {
                GridState.GridColumns refColumns = State.Columns;
                if (refColumns != null)
                {
                    foreach (GridState.GridColumnData currCol in refColumns)
                    {
                        GridState.ColumnMetaData metaData = State.ColumnSetupInfo[currCol.PropertyKey] as GridState.ColumnMetaData;
                        if(null==metaData)
						{
							metaData=new GridState.ColumnMetaData();
						}
                        
                        metaData.CanBeSorted = true;
                    }
                }
            }            
            #endregion

            if ( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region design time generated code
        /// <summary>
        /// Designer layout. The combo, checkbox, date picker, column change and Load events are
        /// wired here; the remaining tree and grid events are wired in the Load handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ItemRevBomControl));
            this.m_ImageList = new System.Windows.Forms.ImageList(this.components);
            this.m_structureImageList = new System.Windows.Forms.ImageList(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.m_labelDate = new System.Windows.Forms.Label();
            this.m_datePicker = new DevExpress.XtraEditors.DateEdit();
            this.m_addChildrenFromCOLbl = new System.Windows.Forms.Label();
            this.m_structureLabel = new System.Windows.Forms.Label();
            this.m_structureComboBox = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.m_styleController = new DevExpress.XtraEditors.StyleController(this.components);
            this.m_showRefDesCheckBox = new System.Windows.Forms.CheckBox();
            this.m_statusPanel = new System.Windows.Forms.Panel();
            this.m_statusLabel = new System.Windows.Forms.Label();
            this.m_ItemRevBomGridControl = new DevExpress.XtraGrid.GridControl();
            this.m_ItemRevBomGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.m_ItemRevBomTreeList = new DevExpress.XtraTreeList.TreeList();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_datePicker.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_datePicker.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_structureComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_styleController)).BeginInit();
            this.m_statusPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_ItemRevBomGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ItemRevBomGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ItemRevBomTreeList)).BeginInit();
            this.SuspendLayout();
            // 
            // m_ImageList
            // 
            this.m_ImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_ImageList.ImageStream")));
            this.m_ImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.m_ImageList.Images.SetKeyName(0, "");
            // 
            // m_structureImageList
            // 
            this.m_structureImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            resources.ApplyResources(this.m_structureImageList, "m_structureImageList");
            this.m_structureImageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.m_labelDate);
            this.panel1.Controls.Add(this.m_datePicker);
            this.panel1.Controls.Add(this.m_addChildrenFromCOLbl);
            this.panel1.Controls.Add(this.m_structureLabel);
            this.panel1.Controls.Add(this.m_structureComboBox);
            this.panel1.Controls.Add(this.m_showRefDesCheckBox);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // m_labelDate
            // 
            resources.ApplyResources(this.m_labelDate, "m_labelDate");
            this.m_labelDate.Name = "m_labelDate";
            // 
            // m_datePicker
            // 
            resources.ApplyResources(this.m_datePicker, "m_datePicker");
            this.m_datePicker.Name = "m_datePicker";
            this.m_datePicker.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.m_datePicker.Properties.Appearance.Options.UseFont = true;
            this.m_datePicker.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("m_datePicker.Properties.Buttons"))))});
            this.m_datePicker.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("m_datePicker.Properties.Mask.MaskType")));
            this.m_datePicker.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.m_datePicker.EditValueChanged += new System.EventHandler(this.m_datePicker_EditValueChanged);
            this.m_datePicker.Leave += new System.EventHandler(this.m_datePicker_Leave);
            // 
            // m_addChildrenFromCOLbl
            // 
            resources.ApplyResources(this.m_addChildrenFromCOLbl, "m_addChildrenFromCOLbl");
            this.m_addChildrenFromCOLbl.Name = "m_addChildrenFromCOLbl";
            // 
            // m_structureLabel
            // 
            resources.ApplyResources(this.m_structureLabel, "m_structureLabel");
            this.m_structureLabel.Name = "m_structureLabel";
            // 
            // m_structureComboBox
            // 
            resources.ApplyResources(this.m_structureComboBox, "m_structureComboBox");
            this.m_structureComboBox.Name = "m_structureComboBox";
            this.m_structureComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("m_structureComboBox.Properties.Buttons"))))});
            this.m_structureComboBox.StyleController = this.m_styleController;
            this.m_structureComboBox.SelectedIndexChanged += new System.EventHandler(this.m_structureComboBox_SelectedIndexChanged);
            // 
            // m_showRefDesCheckBox
            // 
            resources.ApplyResources(this.m_showRefDesCheckBox, "m_showRefDesCheckBox");
            this.m_showRefDesCheckBox.Name = "m_showRefDesCheckBox";
            this.m_showRefDesCheckBox.CheckedChanged += new System.EventHandler(this.m_showRefDesCheckBox_CheckedChanged);
            // 
            // m_statusPanel
            // 
            this.m_statusPanel.Controls.Add(this.m_statusLabel);
            resources.ApplyResources(this.m_statusPanel, "m_statusPanel");
            this.m_statusPanel.Name = "m_statusPanel";
            // 
            // m_statusLabel
            // 
            resources.ApplyResources(this.m_statusLabel, "m_statusLabel");
            this.m_statusLabel.Name = "m_statusLabel";
            // 
            // m_ItemRevBomGridControl
            // 
            resources.ApplyResources(this.m_ItemRevBomGridControl, "m_ItemRevBomGridControl");
            this.m_ItemRevBomGridControl.MainView = this.m_ItemRevBomGridView;
            this.m_ItemRevBomGridControl.Name = "m_ItemRevBomGridControl";
            this.m_ItemRevBomGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.m_ItemRevBomGridView});
            // 
            // m_ItemRevBomGridView
            // 
            this.m_ItemRevBomGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.CellFocus;
            this.m_ItemRevBomGridView.GridControl = this.m_ItemRevBomGridControl;
            this.m_ItemRevBomGridView.Name = "m_ItemRevBomGridView";
            this.m_ItemRevBomGridView.OptionsNavigation.UseTabKey = false;
            this.m_ItemRevBomGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.m_ItemRevBomGridView.OptionsSelection.MultiSelect = true;
            this.m_ItemRevBomGridView.OptionsView.ShowGroupPanel = false;
            // 
            // m_ItemRevBomTreeList
            // 
            resources.ApplyResources(this.m_ItemRevBomTreeList, "m_ItemRevBomTreeList");
            this.m_ItemRevBomTreeList.Name = "m_ItemRevBomTreeList";
            this.m_ItemRevBomTreeList.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.m_ItemRevBomTreeList.OptionsSelection.MultiSelect = true;
            this.m_ItemRevBomTreeList.OptionsView.ShowFocusedFrame = false;
            this.m_ItemRevBomTreeList.SelectImageList = this.m_ImageList;
            this.m_ItemRevBomTreeList.ColumnChanged += new DevExpress.XtraTreeList.ColumnChangedEventHandler(this.m_ItemRevBomTreeList_ColumnChanged);
            // 
            // ItemRevBomControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_ItemRevBomTreeList);
            this.Controls.Add(this.m_ItemRevBomGridControl);
            this.Controls.Add(this.m_statusPanel);
            this.Controls.Add(this.panel1);
            this.MinimumSize = new System.Drawing.Size(495, 312);
            this.Name = "ItemRevBomControl";
            this.Load += new System.EventHandler(this.ItemRevBomControl_Load);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_datePicker.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_datePicker.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_structureComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_styleController)).EndInit();
            this.m_statusPanel.ResumeLayout(false);
            this.m_statusPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_ItemRevBomGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ItemRevBomGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ItemRevBomTreeList)).EndInit();
            this.ResumeLayout(false);

        }

        private void ItemRevBomControl_Load( object sender, EventArgs e )
        {
            // In the designer nothing beyond the layout is set up.
            if( this.DesignMode )
            {
                return;
            }

            // The tree is shown first, matching the tree view that Initialize makes active.
            m_ItemRevBomGridControl.Visible = false;
            m_ItemRevBomTreeList.Visible = true;

            // One tooltip controller serves both views. Tips appear after 100 ms, reappear after
            // 100 ms and close after 5000 ms, and their text comes from the diff handler.
            m_bomDiffToolTipController = new DevExpress.Utils.ToolTipController();
            m_ItemRevBomGridControl.ToolTipController = m_bomDiffToolTipController;
            m_ItemRevBomTreeList.ToolTipController = m_bomDiffToolTipController;
            m_bomDiffToolTipController.AutoPopDelay = 5000;
            m_bomDiffToolTipController.InitialDelay = 100;
            m_bomDiffToolTipController.ReshowDelay = 100;
            m_bomDiffToolTipController.GetActiveObjectInfo += m_bomDiffToolTipController_GetActiveObjectInfo;
            m_ItemRevBomTreeList.CompareNodeValues += new DevExpress.XtraTreeList.CompareNodeValuesEventHandler( this.m_ItemRevBomTreeList_CompareNodeValues );
            m_ItemRevBomTreeList.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler( this.m_ItemRevBomTreeList_ValidatingEditor );
            this.m_ItemRevBomGridView.CustomColumnSort += new DevExpress.XtraGrid.Views.Base.CustomColumnSortEventHandler( this.m_ItemRevBomGridView_CustomColumnSort );
            m_ItemRevBomTreeList.DragDrop += new DragEventHandler( this.m_ItemRevBomTreeList_DragDrop );
            m_ItemRevBomTreeList.MouseDown += new MouseEventHandler( this.m_ItemRevBomTreeList_MouseDown );

            // These images are appended after the image loaded from resources, so index 0, which
            // the grid driver uses as its error icon, is unchanged.
            this.m_ImageList.Images.Add(VaultImages.GetImage(VaultImages.ImageIds16.User));
            this.m_ImageList.Images.Add(FrameworkImages.GetImage(FrameworkImages.ImageIds16.Calendar));
            this.m_ImageList.Images.Add(VaultImages.GetImage(VaultImages.ImageIds16.Item));
            this.m_ImageList.Images.Add(VaultImages.GetImage(VaultImages.ImageIds16.Library));
            this.m_ImageList.Images.Add(VaultImages.GetImage(VaultImages.ImageIds16.Document));

            // Views and the combo are built last, after the event handlers they can trigger are
            // wired.
            Initialize();
        }
        #endregion
        #region bom diff functions
        public string GetBomDiffMessage(ItemUIObject.ItemUIDiffStates state, ItemRevision compareToItemRev, ItemRevision baseItemRev, ItemUIObject itemUIObj)
        {
            string diffMessage = null;
            try
            {
                // Without both revisions there is no message, and null is returned.
                if (compareToItemRev == null || compareToItemRev.Equals(string.Empty))
                {
                    return diffMessage;
                }

                if (baseItemRev == null || baseItemRev.Equals(string.Empty))
                {
                    return diffMessage;
                }

                // Added and deleted items use the same structural format with the revisions'
                // arguments swapped: added gives base revision and number first, deleted gives the
                // compared revision first.
                if (state == ItemUIObject.ItemUIDiffStates.ADDED)
                {
                    object[] prms = new object[4];
                    prms[0] = baseItemRev.Revision;
                    prms[1] = baseItemRev.ItemNumber;
                    prms[2] = compareToItemRev.Revision;
                    prms[3] = compareToItemRev.ItemNumber;
                    diffMessage = string.Format( Resource.IDS_BOMDIFF_STRUCTURAL, prms );
                }
                else if (state == ItemUIObject.ItemUIDiffStates.DELETED)
                {
                    object[] prms = new object[4];
                    prms[0] = compareToItemRev.Revision;
                    prms[1] = compareToItemRev.ItemNumber;
                    prms[2] = baseItemRev.Revision;
                    prms[3] = baseItemRev.ItemNumber;
                    diffMessage = string.Format(Resource.IDS_BOMDIFF_STRUCTURAL, prms);
                }
                else if (state == ItemUIObject.ItemUIDiffStates.PROPCHANGED)
                {
                    // For property changes without a UI object a generic data message is used.
                    // Otherwise each visible column except the icon that holds a DataDifference
                    // adds a line with the property's display name and the formatted old and new
                    // values, joined by newlines. For example, two differing columns give two
                    // lines.
                    if (itemUIObj == null)
                    {
                        diffMessage = Resource.IDS_BOMDIFF_DATA;
                    }
                    else
                    {
                        diffMessage = string.Empty;
                        bool bprevMsgAvailable = false;
                        foreach (GridState.GridColumnData refColInfo in State.Columns)
                        {
                            if (refColInfo.Index >= 0 && (refColInfo.PropertyKey != "EntityIcon"))
                            {
                                DataDifference diff = itemUIObj.GetCompareToValue(refColInfo.PropertyKey) as DataDifference;
                                if (diff != null)
                                {

                                    PropertyDefinition pDef = m_dataModelTree.PropertyProvider.Definitions[refColInfo.PropertyKey] as PropertyDefinition;
                                    if (pDef != null)
                                    {
                                        string displayName = string.Format(Resource.IDS_DIFF_FOR_PROPERTY_MSG, pDef.DisplayName);
                                        string val1 = null;
                                        if (diff.Value1 != null)
                                        {
                                            val1 = diff.Value1.ToString();
                                        }

                                        string val2 = null;
                                        if (diff.Value2 != null)
                                        {
                                            val2 = diff.Value2.ToString();
                                        }
                                        string compareToValue;
                                        compareToValue = string.Format(Resource.IDS_COMPARED_TO_STRING, val1, val2);

                                        if (bprevMsgAvailable)
                                        {
                                            diffMessage = diffMessage + "\n" + displayName + " " + compareToValue;
                                        }
                                        else
                                        {
                                            diffMessage = displayName + " " + compareToValue;
                                        }
                                        bprevMsgAvailable = true;
                                    }
                                    
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Any other diff state gives an empty message, which the tooltip handler
                    // treats as no tooltip.
                    diffMessage = string.Empty;
                }
            }
            catch (Exception)
            {
                throw;
            }
            return diffMessage;
        }
        private void m_bomDiffToolTipController_GetActiveObjectInfo( object sender, ToolTipControllerGetActiveObjectInfoEventArgs e )
        {
            // Diff tooltips apply only while comparing or in item-state-dependency mode.
            if( !CompareMode && m_mode != ComponentMode.ITEM_STATE_DEP_MODE ) 
            {
                return;
            }

            ToolTipControlInfo info = null;

            if( e.SelectedControl == m_ItemRevBomGridControl )
            {
                try
                {
                    GridView view = m_ItemRevBomGridControl.GetViewAt( e.ControlMousePosition ) as GridView;

                    if( null == view )
                    {
                        return;
                    }

                    GridHitInfo hitInfo = view.CalcHitInfo( e.ControlMousePosition );
                    if( hitInfo != null )
                    {
                        if( hitInfo.InRow )
                        {
                            int rowHandle = hitInfo.RowHandle;
                            // The compared revision comes from BomUIMgr. The base revision is the
                            // context's root, or else the first root of the tree data.
                            ItemRevision itemRev1 = m_bomUIMgr.GetCompareToItemRev();
                            ItemRevision itemRev2 = null;

                            if( m_bomSelectionContext == null ||
                                m_bomSelectionContext.Root == null )
                            {
                                List<ItemUIObject > refRootitemUIs = m_bomUIMgr.GetTreeData();
                                if( refRootitemUIs.Count > 0 )
                                {
                                    itemRev2 = refRootitemUIs[ 0 ].ItemRevision.ItemRevision;
                                }
                            }
                            else
                            {
                                itemRev2 = m_bomSelectionContext.Root;
                            }

                            string bomDiffMessage = null;
                            DataRowView dv = view.GetRow( rowHandle ) as DataRowView;
                            if( dv != null )
                            {
                                ItemUIObject itemRevisionUI = m_rowToItemUIObjLookupTable[ dv.Row ] as ItemUIObject;
                                if( ( null != itemRevisionUI ) && ( null != itemRev1 ) && ( null != itemRev2 ) )
                                {
                                    ItemUIObject.ItemUIDiffStates state = itemRevisionUI.DiffState;
                                    bomDiffMessage = GetBomDiffMessage( state, itemRev1, itemRev2, itemRevisionUI );
                                    if( ( null != bomDiffMessage ) && ( !bomDiffMessage.Equals( string.Empty ) ) )
                                    {
                                        m_itemsGridOptions.ToolTip = bomDiffMessage;
                                    }
                                    else
                                    {
                                        m_itemsGridOptions.ToolTip = null;
                                    }
                                }
                            }
                        }
                    }
                }
                finally
                {
                    // Info is always left null, so the controller shows nothing itself. The
                    // message is handed to the driver's ToolTip property instead.
                    e.Info = info;
                }
            }
            else
            {
                string bomDiffMessage = null;
                try
                {
                    TreeListHitInfo hitInfo = m_ItemRevBomTreeList.CalcHitInfo( e.ControlMousePosition );
                    if( hitInfo != null )
                    {
                        // In the tree only hits on a state image or row indicator produce a
                        // message. Any other position clears the tree driver's tooltip in the
                        // finally block.
                        if( ( hitInfo.HitInfoType == HitInfoType.StateImage ) ||
                                ( hitInfo.HitInfoType == HitInfoType.RowIndicator ) )
                        {
                            ItemRevision itemRev1 = m_bomUIMgr.GetCompareToItemRev();
                            ItemRevision itemRev2 = null;

                            if( m_bomSelectionContext == null ||
                                m_bomSelectionContext.Root == null )
                            {
                                List<ItemUIObject > refRootitemUIs = m_bomUIMgr.GetTreeData();
                                if( refRootitemUIs.Count > 0 )
                                {
                                    itemRev2 = refRootitemUIs[ 0 ].ItemRevision.ItemRevision;
                                }
                            }
                            else
                            {
                                itemRev2 = m_bomSelectionContext.Root;
                            }

                            TreeListNode node = hitInfo.Node;
                            if( node == null )
                            {
                                return;
                            }
                            ItemUIObject itemRevisionUI = node.Tag as ItemUIObject;

                            if( ( null != itemRevisionUI ) && ( null != itemRev1 ) && ( null != itemRev2 ) )
                            {
                                bomDiffMessage = GetBomDiffMessage( itemRevisionUI.DiffState, itemRev1, itemRev2, itemRevisionUI );
                            }
                        }
                    }
                }
                finally
                {
                    e.Info = info;
                    if( ( null != bomDiffMessage ) && ( !bomDiffMessage.Equals( string.Empty ) ) )
                    {
                        m_itemsTreeListOptions.ToolTip = bomDiffMessage;
                    }
                    else
                    {
                        m_itemsTreeListOptions.ToolTip = null;
                    }
                }
            }
        }

        private void m_ItemRevBomTreeList_ValidatingEditor( object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e )
        {
            TreeListNode node = m_ItemRevBomTreeList.FocusedNode;
            if (node == null)
            {
                return;
            }

            // Only quantity edits are validated, and only when the cell has a value and the new
            // value differs from it.
            if (0 == string.Compare(m_ItemRevBomTreeList.FocusedColumn.FieldName, "ItemQty{Internal}"))
            {
                object valueObj = node.GetValue("ItemQty{Internal}");
                if (null == valueObj)
                {
                    return;
                }

                if (!valueObj.Equals(e.Value))
                {
                    // The editor value is expected to be a string. An invalid quantity such as
                    // "-3" rejects the edit with the resource message and flags the error on both
                    // the driver and this control. A valid one clears both flags.
                    bool valid = IsValidQty((string)e.Value);
                    
                    if (!valid)
                    {
                        e.Valid = false;
                        e.ErrorText = Resource.IDS_INVALID_BOM_QTY_MSG;
                        m_itemsTreeListOptions.HasValidateError = true;
                        m_bEditError = true;
                    }
                    else
                    {
                        m_itemsTreeListOptions.HasValidateError = false;
                        m_bEditError = false;
                    }
                }
            }
        }

        private void m_ItemRevBomGridView_CustomColumnSort( object sender, DevExpress.XtraGrid.Views.Base.CustomColumnSortEventArgs e )
        {
            try
            {
                if ( 0 == string.Compare( e.Column.FieldName, "ItemQty{Internal}" ) || 0 == string.Compare( e.Column.FieldName, "ItemBomOrder{Internal}" ) )
                {
                    // In item-state-dependency mode all quantity and order values compare equal,
                    // so these columns keep their current order.
                    if ( Mode == ComponentMode.ITEM_STATE_DEP_MODE )
                    {
                        e.Result = 0;
                    }
                    else
                    {
                        double tmpResult = 0;
                        // Values compare numerically. Null or "-" on either side counts as equal.
                        // For example, 10 against 9 gives 1, so 10 sorts after 9, where a text
                        // sort would put it first.
                        if ( e.Value1 != null && e.Value2 != null && e.Value1.ToString() != "-" && e.Value2.ToString() != "-" )
                        {
                            tmpResult = Convert.ToDouble( e.Value1 ) - Convert.ToDouble( e.Value2 );
                        }
                        if ( tmpResult == 0 )
                        {
                            e.Result = 0;
                        }
                        else if ( tmpResult < 0 )
                        {
                            e.Result = -1;
                        }
                        else
                        {
                            e.Result = 1;
                        }
                    }
                    // Handled tells the grid to use the result set here instead of its default
                    // comparison.
                    e.Handled = true;

                }
                else if ( 0 == string.Compare( e.Column.FieldName, "ItemDetailId{Internal}" ) )
                {
                    long tmpResult = ( long )0;
                    // Detail IDs sort by length first, then by text. For digit strings without
                    // leading zeros this gives numeric order: "99" comes before "100".
                    if ( e.Value1 != null && e.Value2 != null && e.Value1.ToString() != "-" && e.Value2.ToString() != "-" )
                    {
                        if ( e.Value1.ToString().Length < e.Value2.ToString().Length )
                        {
                            tmpResult = -1;
                        }
                        else if ( e.Value1.ToString().Length > e.Value2.ToString().Length )
                        {
                            tmpResult = 1;
                        }
                        else
                        {
                            tmpResult = ( long )string.Compare( e.Value1.ToString(), e.Value2.ToString() );
                        }


                    }
                    if ( tmpResult == 0 )
                    {
                        e.Result = 0;
                    }
                    else if ( tmpResult < 0 )
                    {
                        e.Result = -1;
                    }
                    else
                    {
                        e.Result = 1;
                    }
                    e.Handled = true;
                }
            }
            catch
            {
                throw;
            }
        }

        private void m_ItemRevBomTreeList_CompareNodeValues( object sender, DevExpress.XtraTreeList.CompareNodeValuesEventArgs e )
        {
            try
            {
                // The tree uses the same numeric and length-then-text comparisons as the grid sort
                // handler, without the item-state-dependency special case.
                if ( 0 == string.Compare( e.Column.FieldName, "ItemQty{Internal}" ) ||
                        0 == string.Compare( e.Column.FieldName, "ItemBomOrder{Internal}" ) )
                {
                    double tmpResult = 0;
                    if ( e.NodeValue1 != null && e.NodeValue2 != null && e.NodeValue1.ToString() != "-" && e.NodeValue2.ToString() != "-" )
                    {
                        tmpResult = Convert.ToDouble( e.NodeValue1 ) - Convert.ToDouble( e.NodeValue2 );
                    }
                    if ( tmpResult == 0 )
                    {
                        e.Result = 0;
                    }
                    else if ( tmpResult < 0 )
                    {
                        e.Result = -1;
                    }
                    else
                    {
                        e.Result = 1;
                    }
                }
                else if ( 0 == string.Compare( e.Column.FieldName, "ItemDetailId{Internal}" ) )
                {
                    long tmpResult = ( long )0;
                    if ( e.NodeValue1 != null && e.NodeValue2 != null && e.NodeValue1.ToString() != "-" && e.NodeValue2.ToString() != "-" )
                    {
                        if ( e.NodeValue1.ToString().Length < e.NodeValue2.ToString().Length )
                        {
                            tmpResult = -1;
                        }
                        else if ( e.NodeValue1.ToString().Length > e.NodeValue2.ToString().Length )
                        {
                            tmpResult = 1;
                        }
                        else
                        {
                            tmpResult = ( long )string.Compare( e.NodeValue1.ToString(), e.NodeValue2.ToString() );
                        }
                    }
                    if ( tmpResult == 0 )
                    {
                        e.Result = 0;
                    }
                    else if ( tmpResult < 0 )
                    {
                        e.Result = -1;
                    }
                    else
                    {
                        e.Result = 1;
                    }
                }
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Framework Methods

        public void OnDataChange( object sender, DataChangeEventArgs args )
        {
            // With the tip BOM shown, the date of interest moves to now before changes are
            // applied.
            if (this.TipBomDisplayed)
            {
                this.DateOfInterest = DateTime.Now;
            }

            bool updateRequired = false;
            List<ItemRevision> rootItemRevs = new List<ItemRevision>();

            // Changes are only merged while the latest revision is displayed.
            if ( m_bIsLatestRev )
            {
                Dictionary<long, ItemUIObject> masterLookupTable = new Dictionary<long, ItemUIObject>();
                ICollection uiObjs = null;

                if (m_activeView is ListBomView)
                {
                    uiObjs = m_itemsGridOptions.GetObjects();
                }
                else
                {
                    uiObjs = m_itemsTreeListOptions.GetObjects();
                }

                // Each master ID maps to the first UI object found for it, so only that occurrence
                // is updated below.
                foreach (ItemUIObject itemUIObj in uiObjs)
                {
                    if (!masterLookupTable.ContainsKey(itemUIObj.ItemRevision.ItemRevision.MasterID))
                    {
                        masterLookupTable.Add(itemUIObj.ItemRevision.ItemRevision.MasterID, itemUIObj);
                    }
                }

                // handle objects that are explicitly updated
                foreach (ExplorerChangeList.UpdateContext context in args.ChangeList.Updates)
                {
                    ItemRevisionExplorerObject nativeObject = context.Object as ItemRevisionExplorerObject;
                    if (nativeObject != null)
                    {
                        if (masterLookupTable.ContainsKey(nativeObject.ItemRevision.MasterID))
                        {
                            ItemUIObject itemUIObj = masterLookupTable[nativeObject.ItemRevision.MasterID];

                            // An updated revision replaces the UI object's explorer object and is
                            // added to the data manager's cache. Updated roots are collected so
                            // BomUIMgr can rebuild from them.
                            itemUIObj.ItemRevision = nativeObject;
                            List<ItemRevision> itemRevs = new List<ItemRevision>(1);
                            itemRevs.Add(nativeObject.ItemRevision);
                            if (m_itemDataMgr != null)
                            {
                                m_itemDataMgr.AddItemRevisionsToCache(itemRevs, true);
                            }

                            updateRequired = true;

                            if (itemUIObj.IsRootObject)
                            {
                                rootItemRevs.Add(itemUIObj.ItemRevision.ItemRevision);
                            }
                        }
                    }
                }
                
				// handle objects that are explicitly removed
                foreach (ExplorerChangeList.RemoveContext context in args.ChangeList.Removals)
                {
                    ItemRevisionExplorerObject nativeObject = context.Object as ItemRevisionExplorerObject;
                    if (nativeObject != null)
                    {
                        if (masterLookupTable.ContainsKey(nativeObject.ItemRevision.MasterID))
                        {
                            ItemUIObject itemUIObj = masterLookupTable[nativeObject.ItemRevision.MasterID];
                            // A removed object that is a tree root, or any removed grid object,
                            // cancels the refresh and stops the loop. A removed object deeper in
                            // the tree requests one. Either result overrides what the update loop
                            // decided.
                            if (itemUIObj.IsTreeObject && itemUIObj.IsRootObject ||
								!itemUIObj.IsTreeObject)
                            {
                                updateRequired = false;
                                break;
                            }
                            else
                            {
                                updateRequired = true;
                            }
                        }
                    }
                }

                if (updateRequired)
                {
                    // Before regenerating, the BOM type is reset and the current selection is
                    // saved for the PopulateComplete handler to restore. Roots are set again only
                    // when a root was updated.
                    CurrentlySelectedBOMType = BOMLinkAndRevisions.BOMType.None;
                    if (m_activeView is ListBomView)
                    {
                        m_prevSelection = m_itemsGridOptions.GetFocusedObject() as ItemUIObject;
                        if (m_bomUIMgr != null && rootItemRevs.Count > 0)
                        {
                            m_bomUIMgr.SetRootItemRevisionList(rootItemRevs, false);
                        }
                    }
                    else
                    {
                        TreeListMultiSelection selections = m_ItemRevBomTreeList.Selection;
                        if (selections != null && selections.Count > 0)
                        {
                            m_prevSelection = selections[0].Tag as IExplorerObject;
                        }
                        if ( m_bomUIMgr != null && rootItemRevs.Count > 0 )
                        {
                            m_bomUIMgr.SetRootItemRevisionList( rootItemRevs, true );
                        }
                    }
                    // After activation the selection context is rebuilt from the active view.
                    m_activeView.Activate();
                    if (m_activeView is ListBomView)
                    {
                        BuildSelectionContextFromGrid();
                    }
                    else
                    {
                        BuildSelectionContextFromTree();
                    }
                }
            }
        }
        #endregion

        #region smart clipboard methods

        public string[,] DataArray
        {
            get
            { 
                //in list mode the grid data is used, otherwise the tree list data in order
				if(m_activeView is ListBomView)
				{
                    // List views export the grid's rows. Every other view exports the tree in node
                    // order with a level column.
                    return DataArrayFromGridView();
                }
				return DataArrayFromTreeList();
            }
        }

        public int[] IndentionList
        {
            get
            {
                // The tree indentation is computed on demand when nothing is cached. List views
                // have no indentation and return null.
                if ( m_activeView is TreeBomView && m_iIndentionList == null )
                {
                    DataArrayFromTreeList();
                }
                else if(m_activeView is ListBomView)
                {
                    return null;
                }
                return m_iIndentionList;
            }
        }

        private string[,] DataArrayFromGridView()
        {
            int filterCount = 0;

            //calculate columns that are not copied to the smart clipboard
            foreach(GridColumn col in m_ItemRevBomGridView.Columns.View.VisibleColumns)
            {
                // Columns whose type is not string, int, float, DateTime, double or bool, and the
                // icon column, are counted so the array's width excludes them.
                if ( !( ( col.ColumnType == typeof( string ) )
                        || ( col.ColumnType == typeof( int ) )
                        || ( col.ColumnType == typeof( float ) )
                        || ( col.ColumnType == typeof( DateTime ) )
                        || ( col.ColumnType == typeof( double ) )
                        || ( col.ColumnType == typeof( bool ) ) )
                     || col.FieldName == "EntityIcon" )
				{
                    filterCount++;
				}
            }
			
			//create new string array with the appropriate size
			string[,] dataArr = new string[this.m_ItemRevBomGridView.RowCount+1, this.m_ItemRevBomGridView.Columns.View.VisibleColumns.Count - filterCount];

            //build the headers
            int headerCounter=0;
            PropertyDefinition refPropDef;
            
            foreach(GridColumn col in m_ItemRevBomGridView.Columns.View.VisibleColumns)
            {
                if ( ( col.ColumnType == typeof( string ) )
                        || ( col.ColumnType == typeof( int ) )
                        || ( col.ColumnType == typeof( float ) )
                        || ( col.ColumnType == typeof( DateTime ) )
                        || ( col.ColumnType == typeof( double ) )
                        || ( col.ColumnType == typeof( bool ) ) )
				{
                        if (col.FieldName == "EntityIcon")
                        {
                            continue;
                        }

						// Headers use the property's display name, or an empty string when the
						// column has no definition.
						refPropDef = this.m_itemsGridOptions.Customizer.PropertyProvider.Definitions[col.FieldName];
						if(refPropDef != null)
						{
							dataArr[0,headerCounter] = refPropDef.DisplayName;
						}
						else
						{
							dataArr[0,headerCounter] = string.Empty;
						}
						headerCounter++;
				}
            }

            //now loop through each row, for each row look at each column
            for (int rowCounter=1; rowCounter < (this.m_ItemRevBomGridView.RowCount+1); rowCounter++)
            {
				int colCounter = 0;
                foreach (GridColumn col in this.m_ItemRevBomGridView.Columns.View.VisibleColumns)
                {
                    if (((col.ColumnType == typeof(string)) || (col.ColumnType == typeof(int)) || (col.ColumnType == typeof(float)) || (col.ColumnType == typeof(DateTime)) || (col.ColumnType == typeof(double)) || (col.ColumnType == typeof(bool))))
                    {
                        if (col.FieldName == "EntityIcon")
                        {
                            continue;
                        }

                        // Cells are read by visible row position. Null becomes empty text and the
                        // item number column is wrapped in double quotes.
                        object value = m_ItemRevBomGridView.GetRowCellValue(rowCounter - 1, col);

                        string strVal;
                        if (null == value)
                        {
                            strVal = string.Empty;
                        }
						else if(col.Caption == Resource.IDS_ITEM_NUMBER_COLUMN_HEADER)
						{
							strVal = "\"" + value.ToString() + "\"";
						}
						else
						{
							strVal = value.ToString();
						}
                        dataArr[rowCounter, colCounter] = strVal;

						colCounter++;
				   }
                }
            }
            return dataArr;
        }

        private string[,] DataArrayFromTreeList()
        {
            #region calculate display count
            int displayCounter=0;
			int visibleColumnCount = 0;
			PropertyDefinition refPropDef;
			
			for(int treeCounter=0;treeCounter<this.m_ItemRevBomTreeList.Columns.Count;treeCounter++)
			{
				// Binary blob columns are left out of the column count and, below, out of the
				// headers and rows.
				refPropDef = this.m_itemsTreeListOptions.Customizer.PropertyProvider.Definitions[this.m_ItemRevBomTreeList.Columns[treeCounter].FieldName];
				
				if(refPropDef != null && refPropDef.DataType == PropertyDefinition.EDataType.Blob && 
					FoundationRequestWrapper.ConvertPropertyDefinitionDataTypeToManaged(refPropDef.DataType) == typeof(byte[]))
				{
					continue;
                }
                if (this.m_ItemRevBomTreeList.Columns[treeCounter].VisibleIndex >= 0)
				{
					visibleColumnCount++;
				}
				
			}

            #endregion
			
			// Column 0 holds the outline level, so the width is the visible column count plus one.
			// Row 0 is the header, and each tree node takes one row after it.
			string[,] dataArr = new string[this.m_ItemRevBomTreeList.AllNodesCount + 1,visibleColumnCount+1];
			int[] indentionList = new int[this.m_ItemRevBomTreeList.AllNodesCount + 1];
			indentionList[0] = 0;

			dataArr[0,0] = Resource.IDS_BOM_LEVEL_COLUMN_HEADER;
            int columnCounter=1;

            PropertyDefinition propDef;
			//create headers
            foreach (TreeListColumn currCol in m_ItemRevBomTreeList.Columns)
            {
                if (currCol.VisibleIndex >= 0)
				{
					propDef = m_itemsTreeListOptions.Customizer.PropertyProvider.Definitions[currCol.FieldName];
					if(propDef != null)
					{
						if(propDef != null && propDef.DataType == PropertyDefinition.EDataType.Blob && 
                                FoundationRequestWrapper.ConvertPropertyDefinitionDataTypeToManaged(propDef.DataType) == typeof(byte[]))
						{
							continue;
						}
						dataArr[0,columnCounter] = propDef.DisplayName;
					}
					else
					{
						dataArr[0,columnCounter] = string.Empty;
					}
                    columnCounter++;
				}
            }
            #region loop through each and recurse the tree and populate fields

            string strCounter = string.Empty;
            // The shared counter starts at 0 and is incremented before each node's row is written,
            // so nodes fill rows 1 onward in depth-first order.
            SetValuesAndIndentions(strCounter, 0, m_ItemRevBomTreeList.Nodes, m_ItemRevBomTreeList, dataArr, indentionList, ref displayCounter);
            m_iIndentionList = indentionList;
            #endregion
            
            return dataArr;
        }
        
		private void SetValuesAndIndentions( string strCounter, int iIndentValue,
												TreeListNodes list, TreeList treeList, string[,] objData,
												int[] objIndentionIndex, ref int iNodesTraversed
                                            )
        {
            // Nodes are numbered by their position among siblings with the parent's number as a
            // prefix. Top-level nodes give "1" and "2"; children of the second give "2.1" and
            // "2.2"; their indent is one more than their parent's.
            int counter = 1;
            for ( int i = 0; i < list.Count; i++ )//each node
            {
                iNodesTraversed++;
                objData[ iNodesTraversed, 0] = strCounter + counter.ToString();
                counter++;
                int columnCounter=1;
                PropertyDefinition propDef;
				
				foreach ( TreeListColumn current in treeList.Columns )//each column in node
                {
                    propDef = m_itemsTreeListOptions.Customizer.PropertyProvider.Definitions[current.FieldName];

					if(propDef != null && propDef.DataType == PropertyDefinition.EDataType.Blob &&
                            FoundationRequestWrapper.ConvertPropertyDefinitionDataTypeToManaged(propDef.DataType) == typeof(byte[]))
					{
						continue;
					}
                    
					if ( current.VisibleIndex >= 0 )
                    {
                        // Values are read by the column's absolute index. Null becomes empty text
                        // and the item number is quoted, as in the grid export.
                        if ( list[i].GetValue(current.AbsoluteIndex) == null )
                        {
                            objData[ iNodesTraversed, columnCounter ] = string.Empty;
                        }
                        else if (current.Caption == Resource.IDS_ITEM_NUMBER_COLUMN_HEADER)
                        {
                            //need to quote item number
                            objData[iNodesTraversed, columnCounter] = "\"" + list[i].GetValue(current.AbsoluteIndex).ToString() + "\"";
                        }
                        else
                        {
                            objData[iNodesTraversed, columnCounter] = (list[i].GetValue(current.AbsoluteIndex)).ToString();
                        }

                        objIndentionIndex[iNodesTraversed] = iIndentValue;
                        columnCounter++;
                    }
                }
                // A node's children are written right after it, before its next sibling.
                if ( list[ i ].HasChildren )
                {
                    int newIndentValue = iIndentValue + 1;
                    int strCounterTemp = counter - 1;
                    string newstrCounter = strCounter + strCounterTemp.ToString() + ".";
                   
                    SetValuesAndIndentions( newstrCounter, newIndentValue, list[ i ].Nodes, treeList, objData, objIndentionIndex, ref iNodesTraversed );
                }
            }
        }

    #endregion

        private GridState State
        {
            get
            {
                // Returns the customizer state of the active view's driver, or null when that
                // driver is missing.
                if (m_activeView is ListBomView)
                {
                    if (m_itemsGridOptions != null)
                    {
                        return m_itemsGridOptions.Customizer.State;
                    }
                }
                else
                {
                    if (m_itemsTreeListOptions != null)
                    {
                        return m_itemsTreeListOptions.Customizer.State;
                    }
                }
                return null;
            }
        }

        protected void UpdateState()
        {
            // Copies the active view's column state into the other driver, so switching views
            // keeps the layout.
            if (m_activeView is ListBomView)
            {
                UpdateStateFromGrid();
            }
            else
            {
                UpdateStateFromTree();
            }
        }

        #region driver populators
        private string PersistentKeyTree
        {
            get
            {
                // Precedence is add-from-change-order, then item-state-dependency, then reference
                // designators, then the view style's electrical tree name. Anything else falls
                // back to mechanical. The tree style is read whenever the grid style is non-null,
                // and OnViewStyleChanged always sets both together.
                if ( m_mode == ComponentMode.ADD_FROM_CO_MODE )
                {
                    return ADD_BOM_FROM_CO_TREE_SERVICE_NAME;
                }
                else if ( m_mode == ComponentMode.ITEM_STATE_DEP_MODE )
                {
                    return PROMOTE_TREE_SERVICE_NAME;
                }

                if ( null != m_bomGridViewStyle )
                {
                    if ( m_showRefDesCheckBox.Checked )
                    {
                        return SHOWREFDES_BOM_TREE_SERVICE_NAME;
                    }
                    if ( m_bomTreeViewStyle.ContextName == MECHANICAL_BOM_TREE_SERVICE_NAME )
                    {
                        return MECHANICAL_BOM_TREE_SERVICE_NAME;
                    }
                    else if ( m_bomTreeViewStyle.ContextName == ELECTRICAL_BOM_TREE_SERVICE_NAME )
                    {
                        return ELECTRICAL_BOM_TREE_SERVICE_NAME;
                    }
                    else
                    {
                        return MECHANICAL_BOM_TREE_SERVICE_NAME;
                    }
                }
                else
                {
                    if ( m_showRefDesCheckBox.Checked )
                    {
                        return SHOWREFDES_BOM_TREE_SERVICE_NAME;
                    }
                    else
                    {
                        return MECHANICAL_BOM_TREE_SERVICE_NAME;
                    }
                }
            }
        }

        private string PersistentKeyGrid
        {
            get
            {
				//Based on the ref des checkbox show the drivers
                if ( m_mode == ComponentMode.ADD_FROM_CO_MODE )
                {
                    return ADD_BOM_FROM_CO_GRID_SERVICE_NAME;
                }
                else if ( m_mode == ComponentMode.ITEM_STATE_DEP_MODE )
                {
                    return PROMOTE_GRID_SERVICE_NAME;
                }

                if ( null != m_bomGridViewStyle )
                {
                    if ( m_showRefDesCheckBox.Checked )
                    {
                        return SHOWREFDES_BOM_GRID_SERVICE_NAME;
                    }
                    if ( m_bomGridViewStyle.ContextName == MECHANICAL_BOM_GRID_SERVICE_NAME )
                    {
                        return MECHANICAL_BOM_GRID_SERVICE_NAME;
                    }
                    else if ( m_bomGridViewStyle.ContextName == ELECTRICAL_BOM_GRID_SERVICE_NAME )
                    {
                        return ELECTRICAL_BOM_GRID_SERVICE_NAME;
                    }
                    else
                    {
                        return MECHANICAL_BOM_GRID_SERVICE_NAME;
                    }
                }
                else
                {
                    if ( m_showRefDesCheckBox.Checked )
                    {
                        return SHOWREFDES_BOM_GRID_SERVICE_NAME;
                    }
                    else
                    {
                        return MECHANICAL_BOM_GRID_SERVICE_NAME;
                    }
                }
            }
        }
        #endregion

		private List<long> GetVisibleProperties()
		{
			if (State == null)
			{
				return null;
			}

			List<long> columnPropertyIDs = new List<long>();
            
            foreach (GridState.GridColumnData refInfo in State.Columns)
			{
                // Visible columns other than the icon are converted to property IDs for BomUIMgr's
                // comparison. Without a column state the result is null.
                if (refInfo.Index >= 0 && (refInfo.PropertyKey != "EntityIcon"))
				{
					columnPropertyIDs.Add(ItemBomObjectType.GetIDForKey(refInfo.PropertyKey));
				}
			}
			return columnPropertyIDs;
		}

        #region IPropertyEditor Members

        public bool IsPropertyEditable(IExplorerObject explorerObject, PropertyDefinition propDef)
        {
			// In item-state-dependency mode only revisions whose status includes New or Changed
			// are editable.
			if (ComponentMode.ITEM_STATE_DEP_MODE == m_mode)
			{
				ItemUIObject uiObject = explorerObject as ItemUIObject;

				if (uiObject != null)
				{
					ItemRevision.RevisionStatus itemLockError = ItemRevision.RevisionStatus.New | ItemRevision.RevisionStatus.Changed;

					if (0 != (itemLockError & uiObject.ItemRevision.ItemRevision.Status))
					{
						return true;
					}
				}
			}
			else if(ComponentMode.EDIT_MODE == m_mode || ComponentMode.NEW_MODE == m_mode)
            {
                // In edit and new modes everything is editable on the latest revision outside
                // comparison. Otherwise only the focused tree node's first-level children remain
                // editable. All other modes give false.
                if (!CompareMode && m_bIsLatestRev)
                {
                    return true;
                }
                
                TreeListNode focusedNode = m_ItemRevBomTreeList.FocusedNode;
                if (null != focusedNode && 1 == focusedNode.Level)
                {
                    return true;
                }
            }
            return false;
        }

        public bool ValidatePropertyEdit( IExplorerObject explorerObject, PropertyDefinition propDef, object editValue, ref string errorText )
        {
			// Preview and read-only modes reject every edit. errorText is never set.
			if( ComponentMode.PREVIEW_MODE == m_mode || ComponentMode.OPEN_READONLY_MODE == m_mode)
			{
				return false;
			}
            return true;
        }

        public void InitializePropertyEdit( IExplorerObject explorerObject, PropertyDefinition propDef, DevExpress.XtraEditors.BaseEdit editor )
        {
        }

        #endregion

        public System.Collections.IList GetSelectedTreeListNodes()
        {
            if ( ( m_activeView is TreeBomView ) )
            {
                // A right-clicked node is returned alone while its menu is open. List views give
                // null.
                if ( m_overrideTreeListNode == null )
                {
                    return this.m_ItemRevBomTreeList.Selection;
                }
                else
                {
                    return new List< TreeListNode >() { m_overrideTreeListNode };
                }
            }

            return null;
        }

        public void UpdateDataSourceAfterChangeCheckType( System.Collections.Generic.IList<IExplorerObject> updatedExplorerObjects )
        {
            //NOTE: only add from change order mode refreshes the UI here
            if ( Mode != ComponentMode.ADD_FROM_CO_MODE )
            {
                return;
            }
            
            if ( m_activeView is TreeBomView )
            {
                // The tree clears its selection and reapplies. The grid replaces each updated
                // object with itself and applies once, only when at least one object was replaced.
                m_ItemRevBomTreeList.Selection.Clear();
                m_itemsTreeListOptions.Apply();
            }
            else
            {
                if ( updatedExplorerObjects != null )
                {
                    bool doUpdate = false;
                    foreach ( IExplorerObject explorerObject in updatedExplorerObjects )
                    {
                        ItemUIObject itemUIObject = explorerObject as ItemUIObject;

                        if ( itemUIObject != null )
                        {
                            m_itemsGridOptions.ReplaceObject( itemUIObject, itemUIObject, false );
                            doUpdate = true;
                        }
                    }
                    if ( doUpdate )
                    {
                        m_itemsGridOptions.Apply();
                    }
                }
            }
        }
        
        public void QueryItemUIObjectCheckState( IExplorerObject explorerObject, ref bool hasChecked, ref bool hasUnchecked )
        {
            ItemUIObject itemUIObject = explorerObject as ItemUIObject;
            if ( null != itemUIObject )
            {
                // The flags are only ever set to true. The caller initializes them and calls once
                // per object; for example, over Checked, Disabled and Unchecked objects both end
                // up true.
                if ( itemUIObject.ItemRevision.ItemRevision.AddToCO == ItemRevision.AddToCOTypes.Checked )
                {
                    hasChecked = true;
                }
                else if ( itemUIObject.ItemRevision.ItemRevision.AddToCO == ItemRevision.AddToCOTypes.Unchecked )
                {
                    hasUnchecked = true;
                }
            }
        }

        public bool ChangeItemUIObjectCheckState( IExplorerObject explorerObject, ItemRevision.AddToCOTypes addToCOType )
        {
            ItemUIObject itemUIObject = explorerObject as ItemUIObject;
            if ( null != itemUIObject )
            {
                // Disabled items never change, and setting the current value again does nothing.
                // True is returned only when AddToCO actually changed.
                if ( ( itemUIObject.ItemRevision.ItemRevision.AddToCO != ItemRevision.AddToCOTypes.Disabled ) && 
                     ( itemUIObject.ItemRevision.ItemRevision.AddToCO != addToCOType ))
                {
                    itemUIObject.ItemRevision.ItemRevision.AddToCO = addToCOType;
                    return true;   
                }
            }

            return false;
        }

        #region IExplorerControl members

        ExplorerSelectionSet IExplorerControl.SelectionSet
        {
            get 
            {
                if (m_activeView is ListBomView)
                {
                    if (m_itemsGridOptions != null)
                    {
                        return m_itemsGridOptions.SelectionSet;                       
                    }
                }
                else
                {
                    if (m_itemsTreeListOptions != null)
                    {
                        return m_itemsTreeListOptions.SelectionSet;
                    }
                }
                return null;
            }
        }

        public System.Windows.Forms.Control Control
        {
            get { return this; }
        }

        public void SetSelection( IExplorerObject selection, SetSelectionCallback callback )
        {
            // Programmatic selection only works in list views. The tree reports failure through
            // the callback.
            if ( m_activeView is ListBomView )
            {
                m_itemsGridOptions.SetSelection( selection, callback );
            }
            else
            {
                if ( callback != null )
                {
                    callback( false );
                }
            }
        }

        public void Deactivate()
        {
            // Dropping the data manager also re-arms Activate, which subscribes only while the
            // manager is null.
            m_itemDataMgr = null;
            ExplorerApp.Application.DataChange -= OnDataChange;
        }

        public ISelectionProvider SelectionProvider
        {
            get { return m_itemSelectionSet; }
        }

        public void Activate( IExplorerObject activatedObject )
        {
            // Subscribes to data changes only while m_itemDataMgr is null, which Deactivate
            // ensures.
            if ( null == m_itemDataMgr )
            {
                ExplorerApp.Application.DataChange += OnDataChange;
            }
        }

        void IExplorerControl.Refresh()
        {

        }

        public CommandProviderSet CommandProviders
        {
            get
            {
                if ( m_activeView is ListBomView )
                {
                    return m_itemsGridOptions.DefaultProviderSet;
                }
                else
                {
                    return m_itemsTreeListOptions.DefaultProviderSet;
                }
            }
        }

        #endregion

        private void m_ItemRevBomTreeList_ColumnChanged(object sender, ColumnChangedEventArgs e)
        {
            foreach ( TreeListColumn col in m_ItemRevBomTreeList.Columns )
            {
                // Whenever columns change, the Number column is moved back to the first visible
                // position.
                if ( col.FieldName.Equals( "Number" ) )
                {
                    if (col.VisibleIndex != 0)
                    {
                        col.VisibleIndex = 0;
                    }
                }
            }
        }

        private void m_datePicker_EditValueChanged(object sender, System.EventArgs e)
        {
            // Set while the picker is changed by code, so programmatic date changes do not
            // reactivate the view.
            if (m_lockEvent)
            {
                return;
            }

            try
            {
                // Reactivating regenerates the view for the new date. The date is recorded as the
                // last valid one only after that succeeds.
                m_activeView.Activate();
                if (m_datePicker.EditValue is DateTime)
                {
                    currentSelectedValidatedDate = ( DateTime )m_datePicker.EditValue;
                }
            }
            catch (Exception ex)
            {
                if (Autodesk.DataManagement.Client.Framework.Library.ExceptionParser.GetErrorCode(ex).Trim().Equals(NO_EFFCTIVE_EXCEPTION_CODE))
                {
                    // For the specific no-effective-date error the user sees the message, and the
                    // picker returns to the last valid date under the lock, so no second
                    // activation runs.
                    Autodesk.DataManagement.Client.Framework.Forms.Library.ShowError(ex, null);
                    m_lockEvent = true;
                    m_datePicker.EditValue = currentSelectedValidatedDate;
                    m_lockEvent = false;
                }
                else
                {
                    throw;
                }
            }
        }

	    private void m_datePicker_Leave( object sender, System.EventArgs e )
        {
            // Leaving the picker with text that IsValidDate rejects shows the invalid date message
            // and restores the last valid date.
            if ( !IsValidDate() )
            {
                string caption = Resource.IDS_INVALID_DATE;
                string message = Resource.IDS_INVALID_DATE_MESSAGE;
                Autodesk.DataManagement.Client.Framework.Forms.Library.ShowError( message, caption );

                m_datePicker.EditValue = this.currentSelectedValidatedDate;
            }
        }

        private bool IsValidDate()
        {
            try
            {
                // The localized "today" text is accepted regardless of case. Anything else must
                // convert to a DateTime.
                if ( m_datePicker.Text.Trim().ToUpper() == Resource.IDS_BOM_DATE_TODAY.ToUpper() )
                {
                    return true;
                }
                
                System.Convert.ToDateTime( m_datePicker.EditValue );
                return true;
            }

            catch ( Exception )
            {
                return false;
            }
        }

        #region ViewStyleManager members

        private ViewStyleManager.ViewStyleDefinition m_bomGridViewStyle = null;
        private ViewStyleManager.ViewStyleDefinition m_bomTreeViewStyle = null;
        public void OnViewStyleChanged( ViewStyleChangedEventArgs eventArgs, ViewStyleManager.ViewStyleDefinition style )
        {
            // The style defines a pair of grid and tree contexts. A name ending in Grid has that
            // suffix replaced with Tree for the tree; a name ending in Tree is mapped back the
            // other way. For example, ElectricalBOMGrid pairs with ElectricalBOMTree. A name
            // ending in neither is used for both.
            m_bomGridViewStyle = new ViewStyleManager.ViewStyleDefinition();
            m_bomTreeViewStyle = new ViewStyleManager.ViewStyleDefinition();
            //NOTE: sets the characteristics of the grid style based on what originated the style change
            if ( style.ContextName.EndsWith( "Grid" ) )
            {
                m_bomGridViewStyle.ContextName = style.ContextName;
                m_bomTreeViewStyle.ContextName = style.ContextName.Replace( "Grid", "Tree" );
            }
            else if ( style.ContextName.EndsWith( "Tree" ) )
            {
                m_bomGridViewStyle.ContextName = style.ContextName.Replace( "Tree", "Grid" );
                m_bomTreeViewStyle.ContextName = style.ContextName;
            }
            else 
            {
                m_bomTreeViewStyle.ContextName = style.ContextName; 
                m_bomGridViewStyle.ContextName = style.ContextName; 
            }
            m_bomTreeViewStyle.DisplayName = style.DisplayName; 
            m_bomGridViewStyle.DisplayName = style.DisplayName; 
            
            // The style is only applied when both drivers exist. The names are still stored for
            // PersistentKeyTree, PersistentKeyGrid and UpdateCustomizer.
            if ( ( m_itemsGridOptions != null ) && ( m_itemsTreeListOptions != null ) )
            {
                m_itemsGridOptions.Customizer.Context = m_bomGridViewStyle.ContextName;
                m_itemsTreeListOptions.Customizer.Context = m_bomTreeViewStyle.ContextName;

                // An electrical grid style with reference designators available moves a tree view
                // to combo item 2 and checks the reference designator box, which raises its
                // CheckedChanged handler.
                if (m_bomGridViewStyle.ContextName == ELECTRICAL_BOM_GRID_SERVICE_NAME && m_itemDataMgr != null && m_itemDataMgr.RefDesAvailable)
                {
                    if ( m_activeView is TreeBomView )
                    {
                        m_activeView = (m_structureComboBox.Properties.Items[2] as ImageComboBoxItem).Value as
                                                    BaseBomView;
                    }
                    m_showRefDesCheckBox.Checked = true;
                }

                UpdateCustomizer();

                // A view that has not been activated is regenerated. One that is already activated
                // is only repopulated with the new contexts.
                if (!m_activeView.IsActivated)
                {
                    m_activeView.Activate();
                }
                else
                {
                    m_activeView.Populate();
                }
            }
        }

        #endregion

	    public bool EditError
	    {
	        get { return this.m_bEditError; }
	        set { m_bEditError = value; }
	    }

	    #region undo bom
		
		public List<long> SavedChildIIDsOrderList
		{
			get
			{
				// Returns the live snapshot list itself, so later snapshots are visible to the
				// caller.
				return m_savedChildIIDsOrder;
			}
		}
		public bool IsRestoredOrder
		{
			set{ m_isRestoredOrder = value; }
			get{ return m_isRestoredOrder; }
		}
		
		public TreeListNode SelectedTreeListNode
		{
			get 
			{ 
				// The right-clicked node wins while its menu is open. Otherwise the first selected
				// node is returned.
				if (m_overrideTreeListNode != null)
				{
					return m_overrideTreeListNode;
				}
				return m_ItemRevBomTreeList.Selection[0]; 
			}
		}
		
		public bool ShowDateControls
		{
			set
			{
				m_datePicker.Visible = value;
				m_labelDate.Visible = value;
			}
		}

	    private bool m_lockEvent = false;
        public DateTime CurrentlySelectedBOMDate
        {
            get
            {
                return m_datePicker.DateTime;
            }
            set
            {
                // The lock keeps EditValueChanged from reactivating the view. With the tip BOM
                // shown, the picker displays the "today" text instead of the date, but value is
                // still stored as the last valid date.
                m_lockEvent = true;
                if (this.m_tipDisplayed)
                {
                    m_datePicker.Text = Resource.IDS_BOM_DATE_TODAY;
                }
                else
                {
                    m_datePicker.DateTime = value;
                }
                m_lockEvent = false;
                currentSelectedValidatedDate = value;
            }
	    }

        /// <summary>
        /// The last date the user entered that passed validation. Invalid input and failed
        /// activations restore it.
        /// </summary>
        private DateTime currentSelectedValidatedDate = DateTime.Now;  //indicate a valid date fill in previously by user
        
        #region implement IExportable
        /// <summary>
        /// OnDataChange resets this to None before regenerating.
        /// </summary>
        private BOMLinkAndRevisions.BOMType m_bomType = BOMLinkAndRevisions.BOMType.None;
        public BOMLinkAndRevisions.BOMType CurrentlySelectedBOMType
        {
            get
            {
                return m_bomType;
            }
            set
            {
                m_bomType = value;
            }
        }
        #endregion
	    #endregion
    }
}
