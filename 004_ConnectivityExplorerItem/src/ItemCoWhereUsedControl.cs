/*
 * Shows, in a grid, the change orders that reference the current item revision, and opens a
 * change-order context menu on right-click. The Load handler creates the GridDriver that
 * ItemRevision, Mode, Populate and the command properties use without a null check, so Load has to
 * run before they are used. Assigning ItemRevision resets a per-iteration cache and calls
 * Populate; Activate and Refresh call Populate too, and Refresh clears the cache first. Populate
 * fetches the change orders through GetChangeOrdersByItemRevision, caches them by IterationID, and
 * hands wrapped objects to the driver. A fetch error with code "303" goes to a popup bar, whose
 * click shows the message again, and any other error goes to the framework error dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Connectivity.Explorer.Framework;
using Connectivity.Services.ChangeOrder;
using Connectivity.Application.VaultBase;

using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.Utils.Menu;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Connections;
using Autodesk.DataManagement.Client.Framework.Library;
using Autodesk.DataManagement.Client.Framework.Forms;

using Connectivity.Explorer.ChangeOrderObjects;
using Connectivity.Common;
using Connectivity.Common.Utils;


// ----------------------------------------------------------------------
// File    ItemCoWhereUsedControl.cs
// Project ItemExplorer
// Contains the ItemCoWhereUsedControl class.
// ----------------------------------------------------------------------
namespace Connectivity.Explorer.Item
{
	/// <summary>
	/// The ItemCoWhereUsedControl.
	/// </summary>
	public class ItemCoWhereUsedControl : UserControl, IExplorerControl
	{

		#region members
		
		/// <summary>
		/// Passed as the name when the GridDriver is created in the Load handler.
		/// </summary>
		public const string SERVICE_NAME = "Item CoWhereUsed Grid";

        System.Windows.Forms.Label coListLabel;
        System.Windows.Forms.Panel topPanel;
        private System.ComponentModel.IContainer components;

		private System.Windows.Forms.ImageList m_ImageList;
        private ItemDataMgr m_itemDataMgr;

        ItemRevisionExplorerObject m_itemRevision;
		/// <summary>
		/// NEW_MODE makes Populate skip fetching; PREVIEW_MODE enables docked properties grid
		/// updates.
		/// </summary>
		private ComponentMode m_mode;
     

		// maintain the option boundaries
        GridDriver m_changeOrdersGridOptions;
        private DevExpress.XtraGrid.GridControl coWhereUsedGridControl;
        private System.Windows.Forms.Panel coWhereUsedGridPanel;
        DevExpress.XtraGrid.Views.Grid.GridView coWhereUsedGridView;
		
		/// <summary>
		/// Given to the GridDriver as its selection set, exposed as SelectionProvider and cleared
		/// by Deactivate.
		/// </summary>
		ExplorerSelectionContainer m_coSelectionSet = new ExplorerSelectionContainer();
		/// <summary>
		/// Passed to the context menu as its selection set when a change order is right-clicked.
		/// </summary>
		protected ExplorerSelectionContainer m_selectionSet = new ExplorerSelectionContainer();

		/// <summary>
		/// To hold the grid hit info.
		/// </summary>
		GridHitInfo m_gridHitInfo;

        /// <summary>
        /// Cached change orders, keyed by item IterationID. The ItemRevision setter replaces the
        /// dictionary and Refresh clears it, so entries last only until the next revision is
        /// assigned or the control is refreshed. A failed fetch is
        /// never cached, because Add runs only after the fetch returns.
        /// </summary>
        private Dictionary<Int64, List<ChangeOrder>> m_hashChangeOrder = new Dictionary<Int64, List<ChangeOrder>>();

        private PopupMessageBar m_popupMessageBar;
        /// <summary>
        /// Kept after the bar is hidden so a click on the bar can show the message in a dialog.
        /// </summary>
        private string m_error303Message = String.Empty;
		#endregion members
		
		#region methods

        /// <summary>
        /// The error bar starts hidden with ResizeParent off, and only a "303" error in Populate
        /// shows it; MouseUp drives the right-click menu.
        /// </summary>
        public ItemCoWhereUsedControl()
            : base()
        {
            InitializeComponent();

            m_popupMessageBar = new PopupMessageBar(this);
            m_popupMessageBar.Image = FrameworkImages.GetImage(FrameworkImages.ImageIds16.ERROR);
            m_popupMessageBar.Click += new EventHandler(this.PopupMessageBarControl_Click);
            m_popupMessageBar.ResizeParent = false;
            m_popupMessageBar.Hide();

            coWhereUsedGridView.MouseUp += new MouseEventHandler(coWhereUsedGridView_MouseUp);
        }

        /// <summary>
        /// Dispose the unmanaged resources
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ItemCoWhereUsedControl));
            this.coListLabel = new System.Windows.Forms.Label();
            this.topPanel = new System.Windows.Forms.Panel();
            this.coWhereUsedGridPanel = new System.Windows.Forms.Panel();
            this.coWhereUsedGridControl = new DevExpress.XtraGrid.GridControl();
            this.coWhereUsedGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.m_ImageList = new System.Windows.Forms.ImageList(this.components);
            this.topPanel.SuspendLayout();
            this.coWhereUsedGridPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.coWhereUsedGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.coWhereUsedGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // coListLabel
            // 
            resources.ApplyResources(this.coListLabel, "coListLabel");
            this.coListLabel.Name = "coListLabel";
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.coListLabel);
            resources.ApplyResources(this.topPanel, "topPanel");
            this.topPanel.Name = "topPanel";
            // 
            // coWhereUsedGridPanel
            // 
            this.coWhereUsedGridPanel.Controls.Add(this.coWhereUsedGridControl);
            resources.ApplyResources(this.coWhereUsedGridPanel, "coWhereUsedGridPanel");
            this.coWhereUsedGridPanel.Name = "coWhereUsedGridPanel";
            // 
            // coWhereUsedGridControl
            // 
            resources.ApplyResources(this.coWhereUsedGridControl, "coWhereUsedGridControl");
            // 
            // coWhereUsedGridControl.EmbeddedNavigator
            // 
            this.coWhereUsedGridControl.EmbeddedNavigator.Name = "";
            this.coWhereUsedGridControl.MainView = this.coWhereUsedGridView;
            this.coWhereUsedGridControl.Name = "coWhereUsedGridControl";
            this.coWhereUsedGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.coWhereUsedGridView});
            // 
            // coWhereUsedGridView
            // 
            this.coWhereUsedGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.coWhereUsedGridView.GridControl = this.coWhereUsedGridControl;
            resources.ApplyResources(this.coWhereUsedGridView, "coWhereUsedGridView");
            this.coWhereUsedGridView.Name = "coWhereUsedGridView";
            this.coWhereUsedGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.coWhereUsedGridView.OptionsSelection.MultiSelect = true;
            // 
            // m_ImageList
            // 
            this.m_ImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            resources.ApplyResources(this.m_ImageList, "m_ImageList");
            this.m_ImageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.coWhereUsedGridPanel);
            this.Controls.Add(this.topPanel);
            this.Name = "ItemCoWhereUsedControl";
            this.Load += new System.EventHandler(this.ItemCoWhereUsedControl_Load);
            this.topPanel.ResumeLayout(false);
            this.coWhereUsedGridPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.coWhereUsedGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.coWhereUsedGridView)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Null until the Load handler has created the grid driver.
        /// </summary>
        public ICustomizer Customizer
        {
            get
            {
                return (m_changeOrdersGridOptions != null) ? m_changeOrdersGridOptions.Customizer : null;
            }
        }

		#endregion methods

        #region properties

		public CommandProviderSet DefaultProviderSet
		{
			get
			{
				return this.m_changeOrdersGridOptions.DefaultProviderSet;
			}
		}

		public ItemRevisionExplorerObject ItemRevision
		{
			set
			{
                // The cache is replaced before the new value is stored, so entries for the
                // previous revision are dropped even when the value is null.
                this.m_hashChangeOrder = new Dictionary<Int64, List<ChangeOrder>>();

				this.m_itemRevision = value;

				// A null revision triggers no reload, so the grid keeps the rows it already shows.
				if (this.m_itemRevision != null)
				{
					this.m_changeOrdersGridOptions.LockSelection();
					this.Populate();
					this.m_changeOrdersGridOptions.UnlockSelection();
				}
			}
		}

		public ComponentMode Mode
		{
			set
			{
				this.m_mode = value;
				// True only at run time in preview mode.
				this.m_changeOrdersGridOptions.UpdateDockedPropertiesGrid = (!this.DesignMode && m_mode == ComponentMode.PREVIEW_MODE) ? true : false;
			}
		}

        #endregion properties

		#region methods

        /// <summary>
        /// A cache hit avoids any service call; on a failed fetch the list stays empty, and in
        /// every case the grid is given the resulting list.
        /// </summary>
        private void Populate()
        {
            if (m_popupMessageBar != null && m_popupMessageBar.Visible)
            {
                m_popupMessageBar.Hide();
            }

            List<ChangeOrder> cos = new List<ChangeOrder>();
            try
            {
                if (m_mode != ComponentMode.NEW_MODE)
                {
                    // The cache is keyed by IterationID while the fetch is driven by the revision
                    // and master IDs.
                    if (m_hashChangeOrder.ContainsKey(this.m_itemRevision.ItemRevision.IterationID))
                    {
                        cos = m_hashChangeOrder[this.m_itemRevision.ItemRevision.IterationID];
                    }
                    else
                    {
                        cos = GetChangeOrdersByItemRevision(this.m_itemRevision.ItemRevision.RevisionID, this.m_itemRevision.ItemRevision.MasterID);
                        m_hashChangeOrder.Add(this.m_itemRevision.ItemRevision.IterationID, cos);
                    }
                }
            }
            catch (System.Exception ex)
            {
                string errorCode = ExceptionParser.GetErrorCode(ex);
                // Code "303" gets the popup bar; every other error goes to the modal error dialog.
                if (errorCode == "303")
                {
                    m_error303Message = ExceptionParser.GetMessage(ex);
                    m_popupMessageBar.Message = m_error303Message;
                    m_popupMessageBar.Show();
                }
                else
                {
                    Autodesk.DataManagement.Client.Framework.Forms.Library.ShowError(ex, null);
                }
            }

            List<ChangeOrderExplorerObject> explorerObjects = new List<ChangeOrderExplorerObject>(cos.Count);

            foreach (ChangeOrder co in cos)
            {
                explorerObjects.Add(new ChangeOrderExplorerObject(co));
            }
            
            {
                // A fresh copy of the ChangeOrderExplorerObject property provider sets the grid
                // context; BeginUpdate and EndUpdate wrap Apply so the grid repaints once.
                PropertyProvider pp = ExplorerApp.PropertyManager.GetProviderCopy(typeof(ChangeOrderExplorerObject));
                m_changeOrdersGridOptions.SetContext(pp, null, true);
                m_changeOrdersGridOptions.AddObjects(explorerObjects);
                m_changeOrdersGridOptions.EnableExplorerObjectMenus = false;
                coWhereUsedGridControl.BeginUpdate();
                m_changeOrdersGridOptions.Apply();
                coWhereUsedGridControl.EndUpdate();
            }
        }

        /// <summary>
        /// Makes one service call for the item's change-order links, then one call per link for the
        /// full change-order record. Example: links returned as CO1, CO2, CO3 come back as CO3,
        /// CO2, CO1 after the reverse.
        /// </summary>
        private List<ChangeOrder> GetChangeOrdersByItemRevision(long revisionID, long itemMasterID)
        {
            List<ChangeOrder> cos = new List<ChangeOrder>();

            // Need the ChangeOrders in reverse order, so get ChangeOrderItemRevisions first.
            List<ChangeOrderItemRevision> coItms =
                COServices.Instance.GetChangeOrderItemRevisionsByItemId(ConnectionManager.Instance.Connection, itemMasterID);
            
            ChangeOrder tmpCO;
            foreach (ChangeOrderItemRevision coItm in coItms)
            {
                tmpCO = coItm.ChangeOrder;

                // need the full record.
                tmpCO =
                    COServices.Instance.GetChangeOrderGroupById(ConnectionManager.Instance.Connection, tmpCO.Id);
                
                cos.Add(tmpCO);
            }

            // make the reverse order
            cos.Reverse();
            return cos;
        }

        /// <summary>
        /// In the designer the handler returns before creating the driver, so the grid has no
        /// driver at design time.
        /// </summary>
        private void ItemCoWhereUsedControl_Load(object sender, EventArgs e)
        {
			//return if it's design time
			if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
			{
				return;
			}

            m_changeOrdersGridOptions = new GridDriver(coWhereUsedGridControl, SERVICE_NAME);
            coWhereUsedGridControl.Tag = m_changeOrdersGridOptions;
			this.m_changeOrdersGridOptions.SelectionSet = m_coSelectionSet;
			this.m_changeOrdersGridOptions.EnableExplorerObjectMenus = false;
			// Double-clicking a row does not run the default command.
			this.m_changeOrdersGridOptions.ExecuteDefaultCommandOnDblClk = false;
        }

		/// <summary>
		/// The hit info is stored in a field on every mouse-up, but only a right-click inside a row
		/// goes further. The clicked row becomes the only selected row. The change order is then
		/// looked up again by its number, and the menu appears only if that lookup returns one;
		/// rows with no number get no menu. The menu is disposed once ShowPopup returns.
		/// </summary>
		private void coWhereUsedGridView_MouseUp(object sender, MouseEventArgs e)
		{
			Point gridPoint = new Point(e.X, e.Y);
			//Get the coordinates of the clicked point within the grid
			m_gridHitInfo = this.coWhereUsedGridView.CalcHitInfo(gridPoint);

			//Check if right click on the grid
			if ((e.Button == MouseButtons.Right) && m_gridHitInfo.InRow)
			{
				this.coWhereUsedGridControl.Focus();
				this.coWhereUsedGridView.ClearSelection();
				this.coWhereUsedGridView.SelectRow(m_gridHitInfo.RowHandle);

				ExplorerObjectBase eo = this.m_changeOrdersGridOptions.GetRowExplorerObject(m_gridHitInfo.RowHandle) as ExplorerObjectBase;

				ChangeOrderExplorerObject eoco = eo as ChangeOrderExplorerObject;
				if (eoco == null || StringUtils.IsNullOrEmpty(eoco.ChangeOrder.Number))
				{
					return;
				}

                ChangeOrder cotmp = ChangeOrderMgr.Instance.GetChangeOrderByNumber(eoco.ChangeOrder.Number);

                if (cotmp != null)
                {
                    using (ExplorerContextMenu ecm = CommandManager.CreateContextMenu(this, ExplorerApp.Application.CommandConfiguration, "Item.GoToChangeOrderContextMenu"))
                    {
                        ecm.ShowPopup(Cursor.Position, this.m_selectionSet, new ChangeOrderExplorerObject(cotmp));
                    }
                }
			}
		}

        /// <summary>
        /// Shows the last "303" message again in a dialog titled with the application title; an
        /// empty message shows nothing.
        /// </summary>
        void PopupMessageBarControl_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(m_error303Message))
            {
                Autodesk.DataManagement.Client.Framework.Forms.Library.ShowMessage(m_error303Message, ExplorerApp.Application.Title, Autodesk.DataManagement.Client.Framework.Forms.Currency.ButtonConfiguration.OK);
            }
        }

        #endregion methods

        #region IExplorerControl interface implementation
        
        /// <summary>
        /// Implements the IExplorerControl.SelectionSet property
        /// </summary>
        public ExplorerSelectionSet SelectionSet
        {
            // When nothing is selected in this grid and the explorer's view control is an
            // ItemMasterControl, that control's selection is returned instead; otherwise this
            // grid's selection set is returned, even if it is empty.
            get
            {
                if (this.m_changeOrdersGridOptions.SelectionSet.Selections.Count == 0)
                {
                    IExplorerControl viewControl = ExplorerApp.Application.ExplorerForm.ViewControl as ItemMasterControl;
                    if (viewControl != null)
                    {
                        return viewControl.SelectionSet;
                    }
                }
                return this.m_changeOrdersGridOptions.SelectionSet;
            }
        }

        /// <summary>
        /// Implements the IExplorerControl.Control property
        /// </summary>
        public Control Control
        {
            get { return this; }
        }
        /// <summary>
        /// Implements the IExplorerControl.SetSelection method.
        /// </summary>
        public void SetSelection(IExplorerObject selection, SetSelectionCallback callback)
        {
            m_changeOrdersGridOptions.SetSelection(selection, callback);
        }

        /// <summary>
        /// Clears the data manager, resets the shared ItemDataMgr.Instance to null and empties the
        /// change-order selection.
        /// </summary>
        public void Deactivate()
        {
            if (m_itemDataMgr != null)
            {
                m_itemDataMgr.Clear();
            }

            m_itemDataMgr = null;
            ItemDataMgr.Instance = null;
            m_coSelectionSet.Clear();
        }
        public ISelectionProvider SelectionProvider
        {
            get { return this.m_coSelectionSet; }
        }
        /// <summary>
        /// The activated object is not used; the current revision is repopulated, so a cached fetch
        /// is reused.
        /// </summary>
        public void Activate(IExplorerObject activatedObject)
        {
            this.Populate();
        }

        /// <summary>
        /// The cache is cleared first so Populate has to fetch again; before Load has created the
        /// driver only the cache is cleared, and the wait cursor shows for the duration.
        /// </summary>
        void IExplorerControl.Refresh()
        {
            using (new ControlCursorChanger(Cursors.WaitCursor, ExplorerApp.Application.ExplorerForm))
            {
                this.m_hashChangeOrder.Clear();
                if (this.m_changeOrdersGridOptions != null)
                    this.Populate();
            }
        }

        #endregion // IExplorerControl interface implementation

        /// <summary>
        /// Returns the same set as DefaultProviderSet.
        /// </summary>
        public CommandProviderSet CommandProviders
        {
            get { return this.m_changeOrdersGridOptions.DefaultProviderSet;  }
        }
    }
}
