/*
 * Shows a set of item revisions and their dependency links in an ItemRevBomControl so the user can
 * confirm a promote or an update. The constructor attaches the control's selection events, builds
 * the title from the revision list, configures the control, fills the item counts and registers a
 * control object with the application's active control manager, which Dispose removes again.
 * Selection events track which BOM rows are InWork, and that decides whether the
 * change-item-number menu button is enabled. getFinalList hands back the control's final revision
 * list.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;

using Autodesk.DataManagement.Client.Framework.Forms;

using Autodesk.Connectivity.WebServices;

using Autodesk.DataManagement.Client.Framework;

using Connectivity.Services.Item;

using Connectivity.Common;
using Connectivity.Explorer.Framework;
using Connectivity.Request.Runtime;
using Connectivity.Application.VaultBase;

using DevExpress.XtraBars;

using Connectivity.Services.LifeCyclesAndRevisions;

namespace Connectivity.Explorer.Item
{
	/// <summary>
	/// The Promote form.
	/// </summary>
	public class PromoteForm : ExplorerDialog, IContextMenuProvider
	{
		#region Nested Classes

		/// <summary>
		/// The active control object for promote.
		/// </summary>
		internal class PromoteFormControlObject : ActiveControlObject
		{
			private PromoteForm m_PromoteForm;
			private Control m_control;

            private ItemRevBomControl m_bomCtrl;
			protected CommandProviderSet m_commandProviders = new CommandProviderSet ();

            /// <summary>
            /// Adapts the form for the active control manager; the form's constructor passes the
            /// same ItemRevBomControl as both ctrl and bomCtrl.
            /// </summary>
            public PromoteFormControlObject(				
                    PromoteForm promoteForm,
                    Control ctrl, 
                    ItemRevBomControl bomCtrl)
            {
                this.m_PromoteForm = promoteForm;
                this.m_control = ctrl;
				this.m_bomCtrl = bomCtrl;
            }

            public Control Control
            {
                get { return this.m_control; }
            }

            public ICustomizer Customizer
            {
				// The customizer comes from the BOM control, not from the form.
				get { return this.m_bomCtrl.Customizer; }
            }

            public ExplorerSelectionSet SelectionSet
            {
                // Always null, so the manager gets no selection from this object.
                get { return null; }
            }

			public CommandProviderSet CommandProviders
			{
				// Starts as an empty set; nothing in this file adds providers to it.
				get { return this.m_commandProviders;  }
			}
		}

		#endregion // Nested Classes

		#region Enums

		/// <summary>
		/// PromoteFormMode.
		/// </summary>
		public enum PromoteFormMode
		{
            /// <summary>
            /// The promote mode.
            /// </summary>
			PROMOTE_MODE = 1,

			/// <summary>
			/// The update mode.
			/// </summary>
			UPDATE_MODE = 2
		};

		#endregion // Enums

		#region Initialization

        /// <summary>
        /// Registered at the end of the constructor and removed in Dispose.
        /// </summary>
        private ActiveControlObject m_activeControlObject = null;
        private Button m_okButton;
        private Button m_cancelButton;

		private ItemRevBomControl m_itemRevBomCtrl;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
		private Label m_labelAllItems;
		private Label m_labelNewItems;

		private ItemDataMgr m_itemDataMgr;
        private DevExpress.XtraBars.BarManager m_barManager;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.PopupMenu m_popupMenu;
        private BarButtonItem m_btnChangeItemNumber;
        private GroupBox ShowOptionsGroupBox;
		private Button m_btnHelp;

		/// <summary>
		/// Holds the single-row selection only while that row has the InWork status bit; otherwise
		/// it is null.
		/// </summary>
		private BomSelectionContext m_BomSelectionContext;
        private Label m_labelTotalItems;
        private Label m_labelNItems;
        /// <summary>
        /// The latest multi-row selection; it decides whether the change-item-number button is
        /// enabled.
        /// </summary>
        private List<BomSelectionContext> m_bomSelectionSet;

		public PromoteForm(ItemDataMgr itemDataMgr,
			  List<ItemRevision> itemRevisionsList, 
			  List<ItemIterationDependency> links,
			  PromoteFormMode mode)
		{
			InitializeComponent();

			ShowOptionsGroupBox.Enabled = true;

			// Set the title bar icon.
			Bitmap bmp = FrameworkImages.GetImage (
				 FrameworkImages.ImageIds32.apptitle_26_32) as Bitmap;
			// Icon.FromHandle does not own the GDI handle, which is why Dispose calls DestroyIcon
			// on it.
			this.Icon = Icon.FromHandle (bmp.GetHicon ());

			m_itemDataMgr = itemDataMgr;
			// The BOM control asks this form for its context menu through IContextMenuProvider.
			m_itemRevBomCtrl.ContextMenuProvider = this;

			m_itemRevBomCtrl.ViewSelection += new ViewSelectionEventHandler(ViewSelectHandler);
      		m_itemRevBomCtrl.BomSelection += new BomSelectionEventHandler(m_itemRevBomCtrl_BomSelection);
			m_itemRevBomCtrl.BomSelectionChanged += new BomSelectionChangedEventHandler(m_itemRevBomCtrl_BomSelectionChanged);
            m_btnChangeItemNumber.ItemClick += new ItemClickEventHandler(this.m_btnChangeItemNumber_ItemClick);
			
			string title = string.Empty;		
			// With no data manager, the rest of the constructor is skipped: the control is not
			// configured, the labels keep their designer text and no control object is registered.
			// The event handlers stay attached.
			if (itemDataMgr == null) return;
			// check to see if there are any attached documents
			if (itemRevisionsList.Count > 1) 
				title = Resource.IDS_MULTIPLE_FILES;
			else
			{
				// One revision: title is its name only if it has actual file associations, else
				// empty (the title then ends in " - "). An empty list makes index 0 throw, the
				// error is shown and the title stays empty.
				try
				{
					ItemRevision rev = itemRevisionsList[0];
					List<FileAssociation> fileAssoList=null;
					fileAssoList = rev.GetFileAssociations(ConnectionManager.Instance.Connection,FileAssociation.AssociationType.Actual);
					if (fileAssoList != null && 0 < fileAssoList.Count)
					{
						title = rev.Name;
					}
				}
				catch (Exception exp)
				{
					Autodesk.DataManagement.Client.Framework.Forms.Library.ShowError(exp, null);
				}
			}

			// These four settings are made before TotalItems and NewItems are read below.
			m_itemRevBomCtrl.ExplorerDataModel = itemDataMgr;
			m_itemRevBomCtrl.Mode = ComponentMode.ITEM_STATE_DEP_MODE;
			m_itemRevBomCtrl.Links = links;
			m_itemRevBomCtrl.ItemRevisionList = itemRevisionsList;

			// Any other mode value leaves Text as loaded from resources.
			if (mode == PromoteFormMode.PROMOTE_MODE)
			{
				this.Text = Resource.IDS_PROMOTE_TITLE + " - " + title;
			}
			else if (mode == PromoteFormMode.UPDATE_MODE)
			{
				// Replaces the promote help keyword set in InitializeComponent.
				this.HelpKeyword = "ID_psupdateref.htm";
				this.Text = Resource.IDS_UPDATE_TITLE + " - " + title;				
			}

			int total_items = m_itemRevBomCtrl.TotalItems;
			m_labelAllItems.Text = total_items.ToString ();

			int new_items = m_itemRevBomCtrl.NewItems;
			m_labelNewItems.Text = new_items.ToString ();

			// Registration happens only after the control is fully configured.
			m_activeControlObject = new PromoteFormControlObject (this, m_itemRevBomCtrl, m_itemRevBomCtrl);
			ExplorerApp.Application.ActiveControlManager.AddControl (m_activeControlObject);
		}

		private void ViewSelectHandler(object sender, ViewSelectionEventArgs args)
		{
			// The show-options group is disabled while the tree view is selected and enabled for
			// any other view type.
			if(args.ViewSelectionType == ViewSelectionEventArgs.ViewSelectType.TreeView)
			{
				ShowOptionsGroupBox.Enabled = false;
			}
			else
			{
				ShowOptionsGroupBox.Enabled= true;
			}
		}

		public List<ItemRevision> getFinalList()
		{
			return m_itemRevBomCtrl.getFinalList();
		}

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if( components != null )
                    components.Dispose();

				// Frees the handle created by GetHicon in the constructor.
				PInvoke.DestroyIcon (this.Icon.Handle);
            }
			
            base.Dispose( disposing );
            // Runs for both values of disposing, after the base dispose.
            ExplorerApp.Application.ActiveControlManager.RemoveControl (m_activeControlObject);
        }

		#region Windows Form Designer generated code

        /// <summary>
        /// The change-item-number button starts disabled and has the Ctrl+H shortcut; it is the
        /// only entry in the popup menu.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PromoteForm));
            this.m_okButton = new System.Windows.Forms.Button();
            this.m_cancelButton = new System.Windows.Forms.Button();
            this.m_itemRevBomCtrl = new ItemRevBomControl();
            this.ShowOptionsGroupBox = new System.Windows.Forms.GroupBox();
            this.m_labelNItems = new System.Windows.Forms.Label();
            this.m_labelTotalItems = new System.Windows.Forms.Label();
            this.m_labelNewItems = new System.Windows.Forms.Label();
            this.m_labelAllItems = new System.Windows.Forms.Label();
            this.m_barManager = new DevExpress.XtraBars.BarManager();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.m_btnChangeItemNumber = new DevExpress.XtraBars.BarButtonItem();
            this.m_popupMenu = new DevExpress.XtraBars.PopupMenu();
            this.m_btnHelp = new System.Windows.Forms.Button();
            this.ShowOptionsGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_popupMenu)).BeginInit();
            this.SuspendLayout();
            // 
            // m_okButton
            // 
            resources.ApplyResources(this.m_okButton, "m_okButton");
            this.m_okButton.Name = "m_okButton";
            this.m_helpProviderDialog.SetShowHelp(this.m_okButton, ((bool)(resources.GetObject("m_okButton.ShowHelp"))));
            this.m_okButton.Click += new System.EventHandler(this.OnOK);
            // 
            // m_cancelButton
            // 
            resources.ApplyResources(this.m_cancelButton, "m_cancelButton");
            this.m_cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_cancelButton.Name = "m_cancelButton";
            this.m_helpProviderDialog.SetShowHelp(this.m_cancelButton, ((bool)(resources.GetObject("m_cancelButton.ShowHelp"))));
            this.m_cancelButton.Click += new System.EventHandler(this.OnCancel);
            // 
            // m_itemRevBomCtrl
            // 
            resources.ApplyResources(this.m_itemRevBomCtrl, "m_itemRevBomCtrl");
            this.m_itemRevBomCtrl.CompareMode = false;
            this.m_itemRevBomCtrl.Context = null;
            this.m_itemRevBomCtrl.ContextMenuProvider = null;
            this.m_itemRevBomCtrl.DisplayStatus = false;
            this.m_itemRevBomCtrl.EditError = false;
            this.m_itemRevBomCtrl.ExplorerDataModel = null;
            this.m_itemRevBomCtrl.IsDirty = false;
            this.m_itemRevBomCtrl.IsReordered = false;
            this.m_itemRevBomCtrl.IsRestoredOrder = false;
            this.m_itemRevBomCtrl.ItemRevision = null;
            this.m_itemRevBomCtrl.Name = "m_itemRevBomCtrl";
            this.m_itemRevBomCtrl.Parent = null;
            this.m_helpProviderDialog.SetShowHelp(this.m_itemRevBomCtrl, ((bool)(resources.GetObject("m_itemRevBomCtrl.ShowHelp"))));
            // 
            // ShowOptionsGroupBox
            // 
            resources.ApplyResources(this.ShowOptionsGroupBox, "ShowOptionsGroupBox");
            this.ShowOptionsGroupBox.Controls.Add(this.m_labelNItems);
            this.ShowOptionsGroupBox.Controls.Add(this.m_labelTotalItems);
            this.ShowOptionsGroupBox.Controls.Add(this.m_labelNewItems);
            this.ShowOptionsGroupBox.Controls.Add(this.m_labelAllItems);
            this.ShowOptionsGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ShowOptionsGroupBox.Name = "ShowOptionsGroupBox";
            this.m_helpProviderDialog.SetShowHelp(this.ShowOptionsGroupBox, ((bool)(resources.GetObject("ShowOptionsGroupBox.ShowHelp"))));
            this.ShowOptionsGroupBox.TabStop = false;
            // 
            // m_labelNItems
            // 
            resources.ApplyResources(this.m_labelNItems, "m_labelNItems");
            this.m_labelNItems.Name = "m_labelNItems";
            this.m_helpProviderDialog.SetShowHelp(this.m_labelNItems, ((bool)(resources.GetObject("m_labelNItems.ShowHelp"))));
            // 
            // m_labelTotalItems
            // 
            resources.ApplyResources(this.m_labelTotalItems, "m_labelTotalItems");
            this.m_labelTotalItems.Name = "m_labelTotalItems";
            this.m_helpProviderDialog.SetShowHelp(this.m_labelTotalItems, ((bool)(resources.GetObject("m_labelTotalItems.ShowHelp"))));
            // 
            // m_labelNewItems
            // 
            this.m_labelNewItems.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.m_labelNewItems, "m_labelNewItems");
            this.m_labelNewItems.Name = "m_labelNewItems";
            this.m_helpProviderDialog.SetShowHelp(this.m_labelNewItems, ((bool)(resources.GetObject("m_labelNewItems.ShowHelp"))));
            // 
            // m_labelAllItems
            // 
            this.m_labelAllItems.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.m_labelAllItems, "m_labelAllItems");
            this.m_labelAllItems.Name = "m_labelAllItems";
            this.m_helpProviderDialog.SetShowHelp(this.m_labelAllItems, ((bool)(resources.GetObject("m_labelAllItems.ShowHelp"))));
            // 
            // m_barManager
            // 
            this.m_barManager.DockControls.Add(this.barDockControlTop);
            this.m_barManager.DockControls.Add(this.barDockControlBottom);
            this.m_barManager.DockControls.Add(this.barDockControlLeft);
            this.m_barManager.DockControls.Add(this.barDockControlRight);
            this.m_barManager.Form = this;
            this.m_barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.m_btnChangeItemNumber});
            this.m_barManager.MaxItemId = 1;
            this.m_helpProviderDialog.SetShowHelp(this.barDockControlTop, ((bool)(resources.GetObject("barDockControlTop.ShowHelp"))));
            this.m_helpProviderDialog.SetShowHelp(this.barDockControlBottom, ((bool)(resources.GetObject("barDockControlBottom.ShowHelp"))));
            this.m_helpProviderDialog.SetShowHelp(this.barDockControlLeft, ((bool)(resources.GetObject("barDockControlLeft.ShowHelp"))));
            this.m_helpProviderDialog.SetShowHelp(this.barDockControlRight, ((bool)(resources.GetObject("barDockControlRight.ShowHelp"))));
            // 
            // m_btnChangeItemNumber
            // 
            resources.ApplyResources(this.m_btnChangeItemNumber, "m_btnChangeItemNumber");
            this.m_btnChangeItemNumber.Enabled = false;
            this.m_btnChangeItemNumber.Id = 0;
            this.m_btnChangeItemNumber.ItemShortcut = new DevExpress.XtraBars.BarShortcut(((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.H))));
            this.m_btnChangeItemNumber.Name = "m_btnChangeItemNumber";
            // 
            // m_popupMenu
            // 
            this.m_popupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.m_btnChangeItemNumber)});
            this.m_popupMenu.Manager = this.m_barManager;
            this.m_popupMenu.Name = "m_popupMenu";
            // 
            // m_btnHelp
            // 
            resources.ApplyResources(this.m_btnHelp, "m_btnHelp");
            this.m_btnHelp.Name = "m_btnHelp";
            this.m_helpProviderDialog.SetShowHelp(this.m_btnHelp, ((bool)(resources.GetObject("m_btnHelp.ShowHelp"))));
            this.m_btnHelp.Click += new System.EventHandler(this.m_btnHelp_Click);
            // 
            // PromoteForm
            // 
            this.AcceptButton = this.m_okButton;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.m_cancelButton;
            this.Controls.Add(this.m_btnHelp);
            this.Controls.Add(this.ShowOptionsGroupBox);
            this.Controls.Add(this.m_cancelButton);
            this.Controls.Add(this.m_okButton);
            this.Controls.Add(this.m_itemRevBomCtrl);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.m_helpProviderDialog.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.HelpKeyword = "ID_pspromoteref.htm";
            this.m_helpProviderDialog.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.Name = "PromoteForm";
            this.PersistLocation = true;
            this.m_helpProviderDialog.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.ShowOptionsGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_popupMenu)).EndInit();
            this.ResumeLayout(false);

        }

		#endregion

		#endregion // Initialization

		#region ButtonClick

		private void OnCancel(object sender, System.EventArgs e)
		{
			// Sets the result explicitly before closing, so the caller sees Cancel whichever way
			// the handler is reached.
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void OnOK(object sender, System.EventArgs e)
		{	
			DialogResult = DialogResult.OK;			
			Close();
		}
		#endregion // ButtonClick

		private void m_btnSettings_Click(object sender, System.EventArgs e)
		{
			
		}

		#region IExplorerBaseCtl implementation

		/// <summary>
		/// item rev bom Control bom selecttion handler
		/// this function get all the bom selected when change bom node 
		/// </summary>
		private void m_itemRevBomCtrl_BomSelection(object sender, BomSelectionEventArgs e)
		{
			// Cleared first, so a null context or a row without the InWork bit drops any earlier
			// selection.
			m_BomSelectionContext = null;
			if (e.Context != null)
			{
				ItemRevision.RevisionStatus status = ItemRevision.RevisionStatus.InWork;
				// Bitwise test: a status that includes the InWork bit passes even if other bits
				// are also set.
				if (e.Context.Selection != null && (status & e.Context.Selection.Status) != 0)
				{
					this.m_BomSelectionContext = e.Context;
				}
			}
		}

        void m_btnChangeItemNumber_ItemClick(object sender, ItemClickEventArgs e)
        {
            IBomEditor viewBase = this.m_itemRevBomCtrl.BomEditor;
            // Runs the change-number command with no arguments; the BOM editor fetched above is
            // not passed to it.
            ChangeItemNumberInPromoteUpdate click = new ChangeItemNumberInPromoteUpdate();
            if (click != null)
            {
                click.Execute();
            }

        }

        #endregion IExplorerBaseCtl implementation

        #region IContextMenuProvider Implementation

        /// <summary>
        /// Get the context menu if any for this control.
        /// </summary>
        public PopupMenu GetContextMenu()
        {
            // The same menu instance is returned on every call; its only item is the
            // change-item-number button.
            return m_popupMenu;
        }

        /// <summary>
        /// Occurrs when the  control's context menu is inquired
        /// </summary>
        public void ShowPopupContextMenu(object sender, MouseEventArgs e)
        {
            // Only a right click shows the menu, at the current cursor position rather than at e's
            // coordinates.
            if (e.Button == MouseButtons.Right)
            {
                if (m_popupMenu != null)
                    m_popupMenu.ShowPopup(Cursor.Position);
            }
        }

        #endregion

		private void m_btnHelp_Click(object sender, System.EventArgs e)
		{
			ShowHelp();
		}

        private void m_itemRevBomCtrl_BomSelectionChanged(object sender, BomSelectionChangedEventArgs e)
        {
            m_bomSelectionSet = e.Selection;
            // Disabled first, so an empty or all-released selection leaves it off.
            m_btnChangeItemNumber.Enabled = false;
            if (m_bomSelectionSet == null)
                return;
            
                foreach (BomSelectionContext context in m_bomSelectionSet)
                {
                    // Exact equality here, unlike the bitwise test in BomSelection. For statuses
                    // [Released, InWork], the loop enables the button at the second row and stops.
                    if (context.Selection.Status == ItemRevision.RevisionStatus.InWork)
                    {
                        m_btnChangeItemNumber.Enabled = true;
                        break;
                    }
                }
        }
    }
}
