/*
 * A WinForms user control that shows one item revision across six fixed tabs (general, revision
 * history, BOM, where-used, change-order where-used, and files/view), followed by any plugin tabs
 * registered for item revisions. Setting ItemRevision or calling Refresh clears the per-tab flags
 * and loads only the selected tab, and each later tab change loads the newly selected one, so
 * server requests follow what the user looks at. The IExplorerControl members (customizer,
 * commands, selection) forward to whichever child control sits on the selected tab index. The Load
 * handler wires the slider and tab events and appends plugin tabs, so both exist only after Load
 * has run. Setting a revision also points a static watermark callback at this instance, which
 * looks up watermarks for the current revision.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Autodesk.Connectivity.WebServices;
using Connectivity.Common;
using Connectivity.Explorer.Framework;
using Connectivity.Common.Utils;
using Connectivity.Explorer.Document;
using Connectivity.Explorer.Document.ViewModel;
using Connectivity.Explorer.Item;
using Connectivity.Application.VaultBase;
using Autodesk.DataManagement.Client.Framework.Forms.Currency;
using Connectivity.Services.Item;
using static Connectivity.Services.Item.BOMLinkAndRevisions;
using Connectivity.Services.Document;
using Autodesk.DataManagement.Client.Framework.Forms.Services;
using File = Connectivity.Services.Document.File;
using View = Connectivity.Explorer.Document.Views.View;

namespace Connectivity.Explorer.Item
{
    #region delegates
    /// <summary>
    /// tab selection event handler
    /// </summary>
	public delegate void TabSelectionEventHandler(object sender, TabSelectionEventArgs e);
    #endregion

    /// <summary>
    /// Summary description for ItemPreviewTabControl.
    /// </summary>
    public class ItemPreviewTabControl : UserControl, IExplorerControl, IExplorerControlHelpContextProvider
	{
        #region delegates and events

        /// <summary>
        /// Event is fired when selected tab is changed
        /// </summary>
		public event TabSelectionEventHandler TabSelection;

        #endregion

        #region private members

        /// <summary>
        /// Number of tabs built in InitializeComponent. Indices 0 to 5 are the fixed tabs, and
        /// plugin tabs start at index 6. PopulateVisibleTab subtracts this count from a tab index
        /// to find the plugin control, and the value also sizes m_bIsTabInitialized.
        /// </summary>
        private const int PRE_DEFINED_TAB_COUNT = 6;

		/// <summary>
		/// Service name handed to the files/view control each time LoadViewTabAttachments
		/// configures it.
		/// </summary>
		private const string SERVICE_NAME = "Item Preview";
		
		/// <summary>
		/// Preference section and key for the selected tab index. The index is written on each tab
		/// change in preview mode and read back when Mode is set to preview.
		/// </summary>
		private const string BOM_VIEW = "Bom View";
		private const string ACTIVE_TAB = "Active Tab";
		
		private TabPage m_BomPage;
		private TabPage m_WhereUsedPage;
		private TabControl m_tabControl;
		private TabPage m_RevHistoryPage;
		private ItemRevHistoryControl m_ItemRevHistoryCtrl;
		/// <summary>
		/// Revision shown on every tab. Tab loading, the view-tab file lookup and the watermark
		/// callback all read it at the time they run.
		/// </summary>
		private ItemRevisionExplorerObject m_ItemRevision;

		/// <summary>
		/// One flag per fixed tab. The flags are cleared when the revision changes or Refresh runs,
		/// and set when PopulateVisibleTab loads that tab. Plugin tab indices fall outside the
		/// array and get no flag.
		/// </summary>
		private bool[] m_bIsTabInitialized = new bool[PRE_DEFINED_TAB_COUNT];

		/// <summary>
		/// Cached data manager, resolved lazily by the ExplorerDataModel getter. Deactivate sets it
		/// to null so the next access resolves it again from the view control.
		/// </summary>
		private ItemDataMgr m_itemDataMgr;
		private ItemBomSliderControl m_itemRevSliderCtrl;
		/// <summary>
		/// Navigator shown below the BOM grid. SetBomDiffNavVisibility shows or hides it and
		/// resizes the grid in step.
		/// </summary>
		private BomDiffNavigator m_bomDiffNavigator;

		/// <summary>
		/// Starts in preview mode. In NEW_MODE the revision sliders are disabled and no revision
		/// history or released revisions are fetched.
		/// </summary>
		private ComponentMode m_mode = ComponentMode.PREVIEW_MODE;

		private TabPage m_CoWhereUsedPage;
		private ItemCoWhereUsedControl m_itemCoWhereUsedControl;
        
        private TabPage m_ViewPage;
        private FileAttachmentAndViewMarkupControl m_fileAttachmentAndViewMarkupControl;
        /// <summary>
        /// Set when the control is hosted in an EditCreateForm. While set, that dialog's message
        /// bar is used for cloaked-file notices instead of m_popupMsgControl.
        /// </summary>
        private ExplorerDialog m_parentDialog = null;
        /// <summary>
        /// Own cloaked-file message bar, created in PopulateVisibleTab only while no parent dialog
        /// is known.
        /// </summary>
        private PopupMessageBar m_popupMsgControl;
        /// <summary>
        /// True when LoadViewTabAttachments met at least one cloaked primary or attachment
        /// association. The view tab reads it to decide whether to show a message bar.
        /// </summary>
        private bool m_viewTabFileCloaked;
		/// <summary>
		/// Plugin tab controls, in the same order as their tab pages after the fixed tabs, so list
		/// index = tab index - PRE_DEFINED_TAB_COUNT. Assigned in CreateExtensionTabs during Load.
		/// </summary>
		private List<CommandExtensionItemTabPageControl> m_extensionTabControls;
        /// <summary>
        /// Iteration ID of the last uncloaked master or drawing-primary association found, or -1
        /// when there is none. The view tab uses it to pick the default file version.
        /// </summary>
        private long m_primaryFileVersionID = -1;
        
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

        #region properties

        /// <summary>
        /// control
        /// </summary>
        public Control Control
        {
            // The control hosts itself; no inner wrapper control is exposed.
            get { return this; }
        }

        #endregion

		/// <summary>
		/// Released revisions of the current item master. The collection is fetched again whenever
		/// the BOM or where-used tab loads outside NEW_MODE, and it feeds the slider of that tab.
		/// </summary>
		private Connectivity.Services.Item.EffectiveRevisionCollection m_effectiveRevisionCollection;
		private ItemBomSliderControl m_WhereUsedItemRevSliderCtrl;
		private ItemRevWhereUsedControl m_ItemRevWhereUsedCtrl;
		private ItemRevBomControl m_ItemRevBomCtrl;
		private TabPage m_GeneralPage;
		private TableLayoutPanel tableLayoutPanel1;
		private GeneralControl m_GeneralControl;
		/// <summary>
		/// Slider on the general tab. It is filled with the revision history, newest first, and its
		/// selection event reloads the general control.
		/// </summary>
		private ItemRevSliderCtrl m_GeneralItemRevSliderCtrl;
		private TableLayoutPanel tableLayoutPanel2;
		private TableLayoutPanel tableLayoutPanel3;
		private TableLayoutPanel tableLayoutPanel4;

		#endregion
        #region constructor
        /// <summary>
        /// constructor
        /// </summary>
		public ItemPreviewTabControl()
		{
			// Every child control used below is created here, so this call must come first.
			InitializeComponent();
            // The decorator instance is not kept; only its constructor runs against the tab
            // control.
            new TabDecorator(m_tabControl);
			m_ItemRevBomCtrl.Parent = this;
			m_ItemRevBomCtrl.ShowDateControls = true;
			
		}
        #endregion
        #region operations

        #region IExplorerControl Members

        
        /// <summary>
        /// Clears every fixed-tab flag and reloads only the selected tab. The other tabs load when
        /// they are next selected.
        /// </summary>
        void IExplorerControl.Refresh()
		{
            for (int i = 0; i < PRE_DEFINED_TAB_COUNT; i++)
			{
				m_bIsTabInitialized[i] = false;
			}

			PopulateVisibleTab(m_tabControl.SelectedIndex);
		}


        /// <summary>
        /// activates an object
        /// </summary>
        /// <param name="activatedObject"></param>
		public void Activate(IExplorerObject activatedObject)
		{
			// An object of any other type becomes null through the as-cast and is stored as the
			// revision. IsItemRevisionExist then returns false from its catch, so no tab content
			// is loaded.
			ItemRevisionExplorerObject itemRevisionExplorerObject = activatedObject as ItemRevisionExplorerObject;
			
			ItemRevision = itemRevisionExplorerObject;
		}

        /// <summary>
        /// deactivates an object
        /// </summary>
        public void Deactivate()
        {
            // The data manager is nulled first; the three child controls that hold revision data
            // are then deactivated.
            m_itemDataMgr = null;
            m_ItemRevBomCtrl.Deactivate();
            m_ItemRevWhereUsedCtrl.Deactivate();
            m_fileAttachmentAndViewMarkupControl.Deactivate();
        }
        /// <summary>
        /// selection set
        /// </summary>
        public ExplorerSelectionSet SelectionSet
		{
			get
			{
				// Resolves through the application's preview control rather than this instance.
				// The cast throws InvalidCastException if that control is not an
				// ItemPreviewTabControl.
				Control control = ExplorerApp.Application.ExplorerForm.PreviewControl.Control;
				IExplorerControl currentControl = ((ItemPreviewTabControl)control).VisibleControl as IExplorerControl;
				// A plugin tab makes VisibleControl return null, so the selection set then comes
				// from the main view control when that is an ItemMasterControl.
				if (null == currentControl)
					currentControl = ExplorerApp.Application.ExplorerForm.ViewControl as ItemMasterControl;
				if (null != currentControl)
				{
					return currentControl.SelectionSet;
				}
				return null;
			}
		}
        /// <summary>
        /// selection provider
        /// </summary>
		public ISelectionProvider SelectionProvider
		{
			get
			{
				Control control = ExplorerApp.Application.ExplorerForm.PreviewControl.Control;
				// Unlike SelectionSet, there is no fallback here: a plugin tab yields a null
				// provider.
				IExplorerControl currentControl = ((ItemPreviewTabControl)control).VisibleControl as IExplorerControl;
				if (null != currentControl)
				{
					return currentControl.SelectionProvider;
				}
				return null;
			}
		}
        /// <summary>
        /// sets selection
        /// </summary>
        /// <param name="selection"></param>
        /// <param name="callback"></param>
		public void SetSelection(IExplorerObject selection, SetSelectionCallback callback)
		{
			// The selection is not applied; the callback, when given, is told false.
			if (null != callback)
				callback(false);
		}
        /// <summary>
        /// customizer
        /// </summary>
        public ICustomizer Customizer
        {
            get
            {
                // The general tab (index 0) and plugin tabs fall through the switch and yield a
                // null customizer.
                int tabIndex = m_tabControl.SelectedIndex;
                ICustomizer customizer = null;
                switch (tabIndex)
                {
                    case 1:
                        customizer = m_ItemRevHistoryCtrl.Customizer;
                        break;
                    case 2:
                        customizer = m_ItemRevBomCtrl.Customizer;
                        break;
                    case 3:
                        customizer = m_ItemRevWhereUsedCtrl.Customizer;
                        break;
                    case 4:
                        customizer = m_itemCoWhereUsedControl.Customizer;
                        break;
                    case 5:
                        customizer = m_fileAttachmentAndViewMarkupControl.Customizer;
                        break;
                }
                return customizer;
            }
        }
        /// <summary>
        /// command provider set
        /// </summary>
        public CommandProviderSet CommandProviders
		{
			get
			{
				// Uses the same index-to-control mapping as VisibleControl. Plugin tabs return
				// null.
				switch (m_tabControl.SelectedIndex)
                {
                    case 0:
                        return m_GeneralControl.DefaultProviderSet;
					case 1://rev history
						return m_ItemRevHistoryCtrl.DefaultProviderSet;
					case 2://bom
						return m_ItemRevBomCtrl.DefaultProviderSet;
					case 3://where used
						return m_ItemRevWhereUsedCtrl.DefaultProviderSet;
					case 4://co where used
						return m_itemCoWhereUsedControl.DefaultProviderSet;
                    case 5://file attachments
                        return m_fileAttachmentAndViewMarkupControl.DefaultProviderSet;
				}
                return null;
			}
		}
        /// <summary>
        /// explorer data model
        /// </summary>
        public IExplorerDataModel ExplorerDataModel
		{
			get
			{
				// On first use, the main view control is asked for an ItemDataMgr if it provides
				// data models; otherwise a new manager is created. The result is cached until
				// Deactivate or the setter replaces it.
				if (m_itemDataMgr == null)
				{
					IExplorerDataProvider provider = ExplorerApp.Application.ExplorerForm.ViewControl as IExplorerDataProvider;
					m_itemDataMgr = provider != null ? provider.DataModel(typeof(ItemDataMgr)) as ItemDataMgr : null;
					if (m_itemDataMgr == null)
					{
						m_itemDataMgr = new ItemDataMgr();
					}
				}

				return m_itemDataMgr;
			}

			set
			{
				// A value that is not an ItemDataMgr throws InvalidCastException; null is accepted
				// and makes the getter resolve a manager again.
				m_itemDataMgr = (ItemDataMgr)value;
			}
		}

        /// <summary>
        /// item revision
        /// </summary>
        public ItemRevisionExplorerObject ItemRevision
		{
			set
			{
                //ensure any current "views" do not interfere
                Clear();

				m_ItemRevision = value;

				// Both general-control flags are reset for the new revision before any tab is
				// loaded. Load and the general slider handler also assign Initialed.
				m_GeneralControl.Initialed = false;
                m_GeneralControl.IsResetItemRevision = false;

                // Every fixed tab counts as not loaded for the new revision; only the selected one
                // is loaded just below.
                for (int i = 0; i < PRE_DEFINED_TAB_COUNT; i++)
				{
					m_bIsTabInitialized[i] = false;
				}

                // The watermark callback is a static on DWFUtils, so the instance that most
                // recently received a revision answers every later watermark request.
                SetupDWFWatermarkDelegate();

				PopulateVisibleTab(m_tabControl.SelectedIndex);
			}
		}
        /// <summary>
        /// component mode
        /// </summary>
        public ComponentMode Mode
		{
			set
			{
				// The stored tab is restored only in preview mode. The default -1 means nothing is
				// stored, which leaves the selection alone and raises no event.
				m_mode = value;
				if(m_mode == ComponentMode.PREVIEW_MODE)
				{
					int selectedIndex = AppPreferences.Get(BOM_VIEW, ACTIVE_TAB,-1);
					if(selectedIndex >= 0)
					{
                        // Example with 6 fixed and 2 plugin tabs: a stored 7 selects the second
                        // plugin tab, while a stored 9 keeps the current tab but still raises
                        // TabSelection. After Load, a real index change also runs
                        // m_tabControl_SelectedIndexChanged, which loads the tab.
                        if (selectedIndex > -1 && selectedIndex < m_tabControl.TabPages.Count)
                        {
                            m_tabControl.SelectedIndex = selectedIndex;
                        }
						FireTabSelection();
					}
				}
			}
		}
        /// <summary>
        /// context menu
        /// </summary>
        public IContextMenuProvider ContextMenuProvider
		{
			set
			{
				// Only the BOM control receives the context menu provider.
				m_ItemRevBomCtrl.ContextMenuProvider = value;
			}
		}

		public List<ItemRevisionAndUsage> GetFinalIRUList()
		{
			// The list comes straight from the BOM control's current state.
			return m_ItemRevBomCtrl.GetFinalIRUList();
		}
        /// <summary>
        /// tip bom
        /// </summary>
        public ItemRevBomControl BomControl
        {
            get { return m_ItemRevBomCtrl; }
        }
        /// <summary>
        /// diff navigator
        /// </summary>
        public BomDiffNavigator BomDiffNavigator
        {
            get { return m_bomDiffNavigator; }
        }
        /// <summary>
        /// bom diff navigator visibility
        /// </summary>
        /// <param name="bVisible"></param>
        public void SetBomDiffNavVisibility(bool bVisible)
        {
            // The visibility checks keep the height changes paired, so repeated calls never shrink
            // or grow the grid twice. Example: with a 40-pixel navigator, a 400-pixel grid becomes
            // 360 when shown and returns to 400 when hidden.
            if (bVisible && !m_bomDiffNavigator.Visible)
            {
                m_ItemRevBomCtrl.Height -= m_bomDiffNavigator.Height;
                m_bomDiffNavigator.Visible = bVisible;

            }
            else if (!bVisible && m_bomDiffNavigator.Visible)
            {
                m_bomDiffNavigator.Visible = false;
                m_ItemRevBomCtrl.Height += m_bomDiffNavigator.Height;
            }
        }
        /// <summary>
        /// active control
        /// </summary>
        public ContainerControl VisibleControl
		{
			get
			{
				// Plugin tabs return null here, which SelectionSet and SelectionProvider handle.
				switch (m_tabControl.SelectedIndex)
				{
                    case 0:
                        return m_GeneralControl;
					case 1:
						return m_ItemRevHistoryCtrl;
					case 2:
						return m_ItemRevBomCtrl;
					case 3:
						return m_ItemRevWhereUsedCtrl;
					case 4:
						return m_itemCoWhereUsedControl;
                    case 5:
                        return m_fileAttachmentAndViewMarkupControl;
				}

				return null;
			}
		}
        /// <summary>
        /// gives back General Control
        /// </summary>
        public GeneralControl GeneralControl
        {
            get { return m_GeneralControl; }
        }

        #endregion
        #region helper methods
        /// <summary>
        /// file cloaked
        /// </summary>
        /// <returns></returns>
        public bool FileCloaked()
		{
			// Cloaked state is judged only by the general control for its current revision.
			return m_GeneralControl.FileCloaked();
		}

        /// <summary>
        /// is dirty
        /// </summary>
        /// <returns></returns>
        public bool IsDirty()
        {
            // Only unsaved general edits or BOM edits count as dirty; the other tabs are not
            // checked.
            return m_GeneralControl.IsDirty() || m_ItemRevBomCtrl.IsDirty;
        }
        /// <summary>
        /// reload attachments
        /// </summary>
        public void ReloadAttachments()
		{
			// The general control reloads its attachments first, and the view-tab data is then
			// rebuilt from the server whether or not that tab is selected.
			m_GeneralControl.ReloadAttachments();

            LoadViewTabAttachments();

            //update the view control to reflect any changes
            if (m_tabControl.SelectedTab == m_ViewPage)
            {
                // A selected view tab is refreshed in place. Otherwise the control is cleared and
                // rebuilt the next time PopulateVisibleTab loads index 5.
                m_fileAttachmentAndViewMarkupControl.RePopulate();
            }
            else
            {
                m_fileAttachmentAndViewMarkupControl.Clear();
            }

            return;
		}

        /// <summary>
        /// Clear out any cached "views" on contained controls.
        /// </summary>
        private void Clear()
        {

            // The files/view control is the only child whose cached content is dropped before a
            // revision change.
            m_fileAttachmentAndViewMarkupControl.Clear();
        }

		/// <summary>
		/// Gathers the primary and then the attachment associations of the current revision.
		/// Cloaked associations are only recorded as seen, while uncloaked ones have their file
		/// versions fetched and their master IDs collected. Everything is then handed to the
		/// files/view control. Up to four server calls run per invocation.
		/// </summary>
		private void LoadViewTabAttachments()
		{
			List<Int64> associatedFileIdList = new List<Int64>();
			List<FileAssociation> allFileAssociationList = new List<FileAssociation>();
			List<FileVersion> allVersionsList = new List<FileVersion>();

            // Both view-tab results are reset on every call, so stale values from a previous
            // revision never carry over.
            m_viewTabFileCloaked = false;

			List<FileAssociation> primaryFileAssociationList = 
				m_ItemRevision.ItemRevision.GetFileAssociations(ConnectionManager.Instance.Connection, FileAssociation.AssociationType.PRIMARY);

            m_primaryFileVersionID = -1;
            if (primaryFileAssociationList.Count > 0)
            {
                List<long> fileVersionIds = new List<long>();
                foreach (FileAssociation fileAssoc in primaryFileAssociationList)
                {
                    if (!fileAssoc.FileCloaked)
                    {
                        fileVersionIds.Add(fileAssoc.FileIterationID);

                        // When several associations qualify, the last one in list order sets the
                        // default file version.
                        if (fileAssoc.FileLinkType == ItemFileLinkType.ITEM_FILE_LINK_TYPE_MASTER ||
                            fileAssoc.FileLinkType == ItemFileLinkType.ITEM_FILE_LINK_TYPE_DRAWING_PRIMARY)
                        {
                            m_primaryFileVersionID = fileAssoc.FileIterationID;
                        }

                    }
                    else
                    {
                        m_viewTabFileCloaked = true;
                    }
                }
                List<FileVersion> fileVersions = new List<FileVersion>();
                // Versions are fetched only when at least one association is uncloaked; otherwise
                // fileVersions stays empty.
                if (fileVersionIds != null && fileVersionIds.Count > 0)
                {
                    fileVersions = FileAssociationManager.Instance.GetFileVersionsByIDs(ConnectionManager.Instance.Connection, fileVersionIds);
                    foreach (FileVersion fv in fileVersions)
                    {
                        associatedFileIdList.Add(fv.MasterId);
                    }
                }
                // Cloaked associations are still added here, but GetPinnedFilesByFileIds matches
                // associations only against fetched versions, so cloaked ones produce no file
                // entry.
                allFileAssociationList.AddRange(primaryFileAssociationList);
                allVersionsList.AddRange(fileVersions);
            }
       
            List<FileAssociation> attachmentFileAssociationList =
				m_ItemRevision.ItemRevision.GetFileAssociations(ConnectionManager.Instance.Connection, FileAssociation.AssociationType.ATTACH);

			if (attachmentFileAssociationList.Count > 0)
			{
                List<long> fileVersionIds = new List<long>();
                foreach (FileAssociation fileAssoc in attachmentFileAssociationList)
				{
                    if (!fileAssoc.FileCloaked)
                    {
                        fileVersionIds.Add(fileAssoc.FileIterationID);
                    }
                    else
                    {
                        m_viewTabFileCloaked = true;
                    }
				}
                List<FileVersion> fileVersions = new List<FileVersion>();
                if (fileVersionIds != null && fileVersionIds.Count > 0)
                {
                    fileVersions = FileAssociationManager.Instance.GetFileVersionsByIDs(ConnectionManager.Instance.Connection, fileVersionIds);
                    foreach (FileVersion fv in fileVersions)
                    {
                        associatedFileIdList.Add(fv.MasterId);
                    }
                }
				allFileAssociationList.AddRange(attachmentFileAssociationList);
				allVersionsList.AddRange(fileVersions);
			}

			//Now we have all the required information for populating the 
			//attachments and view contros.
			m_fileAttachmentAndViewMarkupControl.EnableExplorerObjectMenus = false;
			m_fileAttachmentAndViewMarkupControl.EnableCustomizedContextMenu = true;
			m_fileAttachmentAndViewMarkupControl.ServiceName = SERVICE_NAME;
			m_fileAttachmentAndViewMarkupControl.EnableAddFilesAndPinning(false, false, true);

            // GetPinnedFilesByFileIds always adds the "default" key, so the indexer two lines
            // below cannot throw KeyNotFoundException, even with no files.
            Dictionary<string, Dictionary<File, bool>> filesByVault = GetPinnedFilesByFileIds(allFileAssociationList, allVersionsList);
            m_fileAttachmentAndViewMarkupControl.SetFiles(filesByVault);
            
            // The property provider is built from the same default file map that was just passed
            // to SetFiles, and it is marked read-only.
            m_fileAttachmentAndViewMarkupControl.PropertyProvider = new ItemFileAttachmentViewTypePropertyProvider(filesByVault["default"], true) { ReadOnly = true };
			m_fileAttachmentAndViewMarkupControl.AssociatedFileIdList = new List<long>(associatedFileIdList);

            // The watermark switch is read from the server on every load rather than cached.
            bool bEnableDWFWatermarking = ItemServices.Instance.GetEnableDWFWatermarking(ConnectionManager.Instance.Connection);
            m_fileAttachmentAndViewMarkupControl.SetShowWatermark(bEnableDWFWatermarking);
		}

		//populate only the visible tab to minimize number of requests to the server
		private void PopulateVisibleTab(int tabIndex)
		{
			// Shows the wait cursor on the explorer form. The using block restores the cursor on
			// normal exit, on the early return and after a caught exception.
			using (ControlCursorChanger changer = new ControlCursorChanger(Cursors.WaitCursor, ExplorerApp.Application.ExplorerForm))
			{
				try
				{
                    // Plugin tab indices are 6 or higher and would overrun the flag array, so they
                    // are skipped.
                    if (tabIndex < PRE_DEFINED_TAB_COUNT)
                    {
                        m_bIsTabInitialized[tabIndex] = true;
                    }
					List<ItemRevision> AllRevHistory = null;
					List<ItemRevision> revHistory = null;

                    // The parent dialog is captured the first time a ParentForm exists. If that
                    // form is not an EditCreateForm, the as-cast yields null and the capture is
                    // tried again on the next call.
                    if ((this.ParentForm != null) && (m_parentDialog == null))
					{
						m_parentDialog = this.ParentForm as EditCreateForm;
					}

					// The own message bar is created once, hidden, and only while no parent dialog
					// is known.
					if ((m_parentDialog == null) &&
                        (m_popupMsgControl == null))
					{
                        m_popupMsgControl = new PopupMessageBar(this);
                        m_popupMsgControl.Image = FrameworkImages.GetImage(FrameworkImages.ImageIds16.INFO);
                        m_popupMsgControl.Message = Resource.IDS_PERMISSIONS_CLOAKED_FILES_SHORT;
                        m_popupMsgControl.Click += new EventHandler(m_popupMsgControl_Click);
						//explorer does not support resize being handled this control
						m_popupMsgControl.ResizeParent = false;
						//initialize in the hidden state
						m_popupMsgControl.Hide();
					}

					//reset popup message bar
					if (m_parentDialog != null)
					{
						m_parentDialog.PopupMessageBarControl.Hide();
					}
					else if (null != m_popupMsgControl)
					{
						HidePopupMsgControl();
					}

                    // A revision that can no longer be found, or whose lookup fails, loads
                    // nothing. The flag above is already set at this point.
                    if (!IsItemRevisionExist())
                        return;
					switch (tabIndex)
                    {
                        case 0:
                            // Reading ExplorerDataModel here, and earlier in IsItemRevisionExist,
                            // ensures m_itemDataMgr is non-null before it is used directly below.
                            m_GeneralControl.Mode = m_mode;
                            m_GeneralControl.ExplorerDataModel = ExplorerDataModel;
		                    m_GeneralControl.ItemRevision = m_ItemRevision;
			                if (ComponentMode.NEW_MODE != m_mode)
				            {
					            AllRevHistory = m_itemDataMgr.GetItemRevisionHistory(m_ItemRevision.ItemRevision);
					            //sort in descending order
					            revHistory = new List<ItemRevision>(AllRevHistory);
					            revHistory.Reverse();
					            m_GeneralItemRevSliderCtrl.Revisions = new ArrayList(revHistory);
				            }
					        m_GeneralItemRevSliderCtrl.Enabled = (ComponentMode.NEW_MODE != m_mode);
				            // The bar is shown when the general control reports a cloaked file.
				            if(null != m_parentDialog && m_GeneralControl.FileCloaked())
				            {
					            m_parentDialog.PopupMessageBarControl.Show();
				            }
				            else if (null != m_popupMsgControl && m_GeneralControl.FileCloaked())
				            {
					            ShowPopupMsgControl();
				            }
                        break;

						case 1://rev hist
							m_ItemRevHistoryCtrl.Mode = m_mode;
							m_ItemRevHistoryCtrl.ExplorerDataModel = ExplorerDataModel;
							m_ItemRevHistoryCtrl.ItemRevision = m_ItemRevision;
						break;
						case 2://bom
							// The BOM control is activated with the explorer object before its
							// data model and BOM type are set.
							m_ItemRevBomCtrl.Activate(m_ItemRevision);
							m_ItemRevBomCtrl.ExplorerDataModel = ExplorerDataModel;
							m_ItemRevBomCtrl.CurrentlySelectedBOMType = BOMType.BOM_TYPE_TIP_REVISION;
							if (ComponentMode.NEW_MODE != m_mode)
							{
                                //get all the released revision.
                                m_effectiveRevisionCollection = m_itemDataMgr.GetReleasedRevisionsByItemMasterId(m_ItemRevision.ItemRevision.MasterID);
                                // Adds an entry for the current iteration dated now, passed to the
                                // slider as the latest revision next to the released ones.
                                BOMEffectiveRevision latestRevision = new BOMEffectiveRevision();
                                latestRevision.EffectiveDate = DateTime.Now;
                                latestRevision.ItemIterationId = m_ItemRevision.ItemRevision.IterationID;
                                latestRevision.RevisionDisplay = m_ItemRevision.ItemRevision.Revision;

                                m_itemRevSliderCtrl.LatestRevision = latestRevision;
                                m_itemRevSliderCtrl.EffectiveRevCollection = m_effectiveRevisionCollection;
                                // The slider's mode follows the BOM control's compare mode.
                                m_itemRevSliderCtrl.Mode = m_ItemRevBomCtrl.CompareMode;
                                m_itemRevSliderCtrl.Populate();
                            }

                            // In compare mode the BOM content and the slider's enabled state are
                            // left as they are. Otherwise the grid is reset to the tip BOM of the
                            // current revision and the diff navigator is given the same base
                            // revision.
                            if (!m_ItemRevBomCtrl.CompareMode)
                            {
                                m_itemRevSliderCtrl.Enabled = (ComponentMode.NEW_MODE != m_mode);
                                m_ItemRevBomCtrl.Mode = m_mode;
                                m_ItemRevBomCtrl.TipBomDisplayed = true;
                                m_ItemRevBomCtrl.ItemRevision = m_ItemRevision.ItemRevision;
                                m_bomDiffNavigator.BaseItemRevision = m_ItemRevision.ItemRevision;
                            }
                            break;
						case 3://where used
							// The where-used view starts on the tip revision as of now; the slider
							// below can later change both.
							m_ItemRevWhereUsedCtrl.Activate(m_ItemRevision);
							m_ItemRevWhereUsedCtrl.ExplorerDataModel = ExplorerDataModel;
							
							//initialize date control and ItemRevisionControl
			                m_ItemRevWhereUsedCtrl.CurrentlySelectedType = BOMType.BOM_TYPE_TIP_REVISION;
							m_ItemRevWhereUsedCtrl.CurrentlySelectedDate = DateTime.Now;

							if (ComponentMode.NEW_MODE != m_mode)
							{
                                //get all the released revision.
                                m_effectiveRevisionCollection = m_itemDataMgr.GetReleasedRevisionsByItemMasterId(m_ItemRevision.ItemRevision.MasterID);
                                BOMEffectiveRevision latestRevision = new BOMEffectiveRevision();
                                latestRevision.EffectiveDate = DateTime.Now;
                                latestRevision.ItemIterationId = m_ItemRevision.ItemRevision.IterationID;
                                latestRevision.RevisionDisplay = m_ItemRevision.ItemRevision.Revision;

                                m_WhereUsedItemRevSliderCtrl.LatestRevision = latestRevision;
                                m_WhereUsedItemRevSliderCtrl.EffectiveRevCollection = m_effectiveRevisionCollection;
                                // Unlike the BOM slider, this slider's mode is always false.
                                m_WhereUsedItemRevSliderCtrl.Mode = false;
                                m_WhereUsedItemRevSliderCtrl.Populate();
							}
							m_WhereUsedItemRevSliderCtrl.Enabled = (ComponentMode.NEW_MODE != m_mode);
							
                            m_ItemRevWhereUsedCtrl.Mode = m_mode;
							m_ItemRevWhereUsedCtrl.LatestItemRevision = m_ItemRevision;
						break;
						case 4://co where used
							m_itemCoWhereUsedControl.Mode = m_mode;
							// The change-order tab needs only the mode and the revision.
							m_itemCoWhereUsedControl.ItemRevision = m_ItemRevision;
						break;
                        case 5:
                            // LoadViewTabAttachments also sets m_viewTabFileCloaked and
                            // m_primaryFileVersionID, which the checks below read, so it must run
                            // before them.
                            m_fileAttachmentAndViewMarkupControl.Activate();
                            LoadViewTabAttachments();
                            m_fileAttachmentAndViewMarkupControl.Populate();
							//disable default Open command on double-click
							m_fileAttachmentAndViewMarkupControl.SetExecuteDefaultCmdOnDblClk(false);
                            
                            if (m_parentDialog != null && m_viewTabFileCloaked)
                            {
                                m_parentDialog.PopupMessageBarControl.Show();
                            }
                            else if ((m_popupMsgControl != null) && m_viewTabFileCloaked)
                            {
                                ShowPopupMsgControl();
                            }

                            // A default file version is chosen only when an uncloaked master or
                            // drawing-primary association was found.
                            if (m_primaryFileVersionID != -1)
                            {
                                m_fileAttachmentAndViewMarkupControl.FileAttachmentControl.SetDefaultFileVersion(m_primaryFileVersionID);
                            }
                            
							break;
						default:
                            // Example: tab index 7 gives intIndex 1, the second plugin control.
                            // Indices outside the list are ignored.
                            int numExtensionTabs = m_extensionTabControls.Count;
                            int intIndex = tabIndex - PRE_DEFINED_TAB_COUNT;
							//we have a selected tab from a plug-in
                            if (intIndex >= 0 && intIndex < numExtensionTabs)
							{
								CommandExtensionItemTabPageControl itemTab = m_extensionTabControls[intIndex];
								itemTab.Populate(m_ItemRevision);
								
							}
							
						break;
					}
				}
				catch (Exception e)
				{
					// Any failure while loading is shown as an error dialog instead of
					// propagating. The wait cursor is still restored by the using block.
					Autodesk.DataManagement.Client.Framework.Forms.Library.ShowError(e, null);
				}
			}
		}

		#endregion

		#region component startup
		/// <summary>
		/// Dispose method
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose( bool disposing )
		{
			// Only the designer component container is disposed here; base.Dispose handles the
			// child controls.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		/// <summary>
		/// Event handler for loading of the control
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ItemPreviewTabControl_Load(object sender, System.EventArgs e)
		{
			// In the designer, none of the runtime event wiring or plugin tab creation happens.
			if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
				return;

			// The navigator starts hidden, which gives its height back to the BOM grid.
			SetBomDiffNavVisibility(false);
			m_GeneralItemRevSliderCtrl.SelectedRevChanged += new SelectedRevChangedHandler(m_GeneralItemRevSliderCtrl_SelectedRevChanged);
			// The tab change handler is attached only here, so selection changes before Load
			// neither save preferences nor load tabs.
			m_tabControl.SelectedIndexChanged += new EventHandler(m_tabControl_SelectedIndexChanged);
            m_itemRevSliderCtrl.SelectedEffRevChanged += new SelectedEffRevChangedHandler(m_itemRevSliderCtrl_SelectedRevChanged);
            m_WhereUsedItemRevSliderCtrl.SelectedEffRevChanged += new SelectedEffRevChangedHandler(m_WhereUsedItemRevSliderCtrl_SelectedRevChanged);
            // The navigator is linked to the BOM grid it steps through.
            m_bomDiffNavigator.BomControl = m_ItemRevBomCtrl;
			m_GeneralControl.Initialed = true;
			// Plugin tabs are appended after the six fixed tabs, giving each the tab index 6 plus
			// its list index.
			CreateExtensionTabs();
		}

		private void CreateExtensionTabs()
		{
			m_extensionTabControls = new List<CommandExtensionItemTabPageControl>();
			// Descriptions whose instance is not a CommandExtensionItemTabPageControl are skipped
			// without adding a page. This keeps the list and the tab indices aligned.
			List<TabPageDescription> tabDescriptions = TabManager.GetTabPages(typeof(ItemRevision));
			if (tabDescriptions!= null)
			{
				foreach (TabPageDescription tabDescription in tabDescriptions)
				{
					CommandExtensionItemTabPageControl itemTabPageControl = tabDescription.CreateInstance() as CommandExtensionItemTabPageControl;
					if (itemTabPageControl != null)
					{
						TabPage tp = new TabPage();
						itemTabPageControl.Dock = DockStyle.Fill;
						tp.BackColor = System.Drawing.SystemColors.Control;
                        
						tp.Text = itemTabPageControl.Label;
						tp.Controls.Add(itemTabPageControl);

						m_tabControl.Controls.Add(tp);
						m_extensionTabControls.Add(itemTabPageControl);
					}
				}
			}
		}

		/// <summary>
		/// Syncs the grid states of the five tab controls that have customizers. The general
		/// control and plugin tabs are not included.
		/// </summary>
		public void SaveSyncPreferences()
		{
			ICustomizer provider = m_ItemRevHistoryCtrl.Customizer;
			if (provider != null)
				provider.SyncGridStates();
			provider = m_ItemRevBomCtrl.Customizer;
			if (provider != null)
				provider.SyncGridStates();
			provider = m_ItemRevWhereUsedCtrl.Customizer;
			if (provider != null)
				provider.SyncGridStates();
			provider = m_itemCoWhereUsedControl.Customizer;
			if (provider != null)
				provider.SyncGridStates();
			provider = m_fileAttachmentAndViewMarkupControl.Customizer;
			if (provider != null)
				provider.SyncGridStates();
		}

        /// <summary>
        /// Gets the pinned state of the associated file versions,
        /// collected under the "default" key
        /// </summary>
        /// <param name="allFileAssociationList"></param>
        /// <param name="allVersionsList"></param>
        /// <returns></returns>
        private Dictionary<string, Dictionary<File, bool>> GetPinnedFilesByFileIds(
                                                List<FileAssociation> allFileAssociationList,
                                                List<FileVersion> allVersionsList)
        {
            // Matches each association with the fetched version of the same ID in a nested loop,
            // storing the file and its pin flag. Example: a pinned association with iteration 15
            // and a fetched version 15 yield (file of 15, true), while an association with no
            // fetched version yields nothing. Empty or null inputs return the map with an empty
            // "default" entry.
            Dictionary<string, Dictionary<File, bool>> filesByVault = new Dictionary<string, Dictionary<File, bool>>();
            Dictionary<File, bool> defaultFiles = new Dictionary<File, bool>();
            string defaultKey = "default";
            
            if (null != allFileAssociationList &&  0 != allFileAssociationList.Count
                && null != allVersionsList && 0 != allVersionsList.Count)
            {
                foreach (FileAssociation fileAssociation in allFileAssociationList)
                {
                    foreach (FileVersion fileVersion in allVersionsList)
                    {
                        if (fileAssociation.FileIterationID == fileVersion.Id)
                        {
                            FileVersionAndPin fileVersionAndPin = new FileVersionAndPin(fileVersion, fileAssociation.IsPinned);
                            // Entries are keyed by File, so a second match for an equal file
                            // overwrites the first, and the last pin flag wins.
                            defaultFiles[fileVersionAndPin.File.File] = fileVersionAndPin.Pin;
                        }
                    }
                }
            }
            filesByVault[defaultKey] = defaultFiles;
            return filesByVault;
        }

        
        private void SetupDWFWatermarkDelegate()
        {
            // Static assignment: it replaces whatever callback another instance registered before.
            DWFUtils.WatermarkInfoDelegate = new DWFUtils.WatermarkDelegate(GetWMParametersByItemAndFileIds);
        }
        
        private WMParameters GetWMParametersByItemAndFileIds(FileVersion fv)
        {
            // With no watermark on the server, these default parameters with empty text are
            // returned.
            WMParameters wmParams = new WMParameters();
            wmParams.m_waterMarkText = string.Empty;

            // The lookup uses the revision held when the callback runs, not the one current when
            // it was registered, plus the file version's ID.
            Wmark itemWaterMark = ItemServices.Instance.GetWatermarkByItemAndFileId(ConnectionManager.Instance.Connection, m_ItemRevision.ItemRevision.IterationID, fv.Id);
            if (itemWaterMark != null)
            {
                // modify the watermark text so that it shows the property value.
                if (itemWaterMark.Typ == WmarkType.ITEM_WMARK_TYPE_TEXT)
                {
                    // Only text watermarks get their text rewritten before conversion.
                    ConvertWatermarkTextBaseOnProperty(ref itemWaterMark);
                }

                // The converted watermark replaces the default parameters entirely.
                wmParams = DocumentProxyConverter.ConvertDWFWatermark(itemWaterMark);
            }

            return wmParams;
        }

        private void ConvertWatermarkTextBaseOnProperty(ref Wmark itemWaterMark)
        {
            // The text is rewritten only when the watermark names exactly one entity class and one
            // property; otherwise it passes through unchanged.
            if (itemWaterMark.EntClassIdArray != null && itemWaterMark.EntClassIdArray.Length == 1 &&
                itemWaterMark.PropDefIdArray != null && itemWaterMark.PropDefIdArray.Length == 1)
            {
                string text = itemWaterMark.Text;
                // The property definition is looked up to check whether the watermark shows a
                // compliance property.
                Request.Foundation.Currency.PropertyDefinition propDef = Explorer.Foundation.FoundationRequestWrapper.GetPropertyDefinitionFromId(itemWaterMark.EntClassIdArray[0], itemWaterMark.PropDefIdArray[0]);
                // Convert compliance value to right string.
                if (propDef.SystemName == Request.Foundation.Currency.PropertyDefinition.SystemPropertyName.Compliance ||
                    propDef.SystemName == Request.Foundation.Currency.PropertyDefinition.SystemPropertyName.ComplianceVer ||
                    propDef.SystemName == "Compliance" ||
                    propDef.SystemName == "Compliance(Ver)")
                {
                    try
                    {
                        // Non-numeric text throws in Convert.ToInt32, and the catch keeps the raw
                        // text. A number matching no case also leaves the text as it is.
                        Request.Document.Currency.ComplianceEnum complianceEnum = (Request.Document.Currency.ComplianceEnum)(Convert.ToInt32(text));
                        switch (complianceEnum)
                        {
                            case Request.Document.Currency.ComplianceEnum.Compliant:
                                text = Request.Document.Currency.PropertyValues.ComplianceStrings.Compliant;
                                break;
                            case Request.Document.Currency.ComplianceEnum.NonCompliantFormat:
                                text = Request.Document.Currency.PropertyValues.ComplianceStrings.NonCompliantFormat;
                                break;
                            case Request.Document.Currency.ComplianceEnum.NonCompliantWriteBack:
                                text = Request.Document.Currency.PropertyValues.ComplianceStrings.NonCompliantWriteBack;
                                break;
                            case Request.Document.Currency.ComplianceEnum.NonCompliantWriteBackAndFormat:
                                text = Request.Document.Currency.PropertyValues.ComplianceStrings.NonCompliantWriteBackAndFormat;
                                break;
                            case Request.Document.Currency.ComplianceEnum.CompliancePending:
                                text = Request.Document.Currency.PropertyValues.ComplianceStrings.CompliancePending;
                                break;
                            case Request.Document.Currency.ComplianceEnum.ComplianceError:
                                text = Request.Document.Currency.PropertyValues.ComplianceStrings.ComplianceError;
                                break;
                            case Request.Document.Currency.ComplianceEnum.NotCalculated:
                                text = Request.Document.Currency.PropertyValues.ComplianceStrings.NotCalculated;
                                break;
                            default:
                                break;
                        }
                    }
                    catch
                    {
                        // do nothing, keep using the value.
                    }
                }

                // For non-compliance properties, or an unmapped value, this writes back the
                // unchanged text.
                itemWaterMark.Text = text;
            }
        }

        /// <summary>
        /// Runs a lookup on each tab load. Any exception, including one from a null revision,
        /// counts as the revision not existing.
        /// </summary>
        private bool IsItemRevisionExist()
        {
            try
            {
                ItemRevision itemRevision = (this.ExplorerDataModel as ItemDataMgr).GetItemRevisionByIterationID(m_ItemRevision.ItemRevision.IterationID);
                if (itemRevision != null)
                    return true;
                else
                    return false;
            }
            catch
            {
                return false;
            }
        }
		
		#region Designer Generated Code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ItemPreviewTabControl));
            this.m_tabControl = new System.Windows.Forms.TabControl();
            this.m_GeneralPage = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.m_GeneralControl = new Connectivity.Explorer.Item.GeneralControl();
            this.m_GeneralItemRevSliderCtrl = new Connectivity.Explorer.Item.ItemRevSliderCtrl();
            this.m_RevHistoryPage = new System.Windows.Forms.TabPage();
            this.m_ItemRevHistoryCtrl = new Connectivity.Explorer.Item.ItemRevHistoryControl();
            this.m_BomPage = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.m_ItemRevBomCtrl = new Connectivity.Explorer.Item.ItemRevBomControl();
            this.m_bomDiffNavigator = new Connectivity.Explorer.Item.BomDiffNavigator();
            this.m_itemRevSliderCtrl = new Connectivity.Explorer.Item.ItemBomSliderControl();
            this.m_WhereUsedPage = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.m_WhereUsedItemRevSliderCtrl = new Connectivity.Explorer.Item.ItemBomSliderControl();
            this.m_ItemRevWhereUsedCtrl = new Connectivity.Explorer.Item.ItemRevWhereUsedControl();
            this.m_CoWhereUsedPage = new System.Windows.Forms.TabPage();
            this.m_itemCoWhereUsedControl = new Connectivity.Explorer.Item.ItemCoWhereUsedControl();
            this.m_ViewPage = new System.Windows.Forms.TabPage();
            this.m_fileAttachmentAndViewMarkupControl = new Connectivity.Explorer.Document.FileAttachmentAndViewMarkupControl();
            this.m_tabControl.SuspendLayout();
            this.m_GeneralPage.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.m_RevHistoryPage.SuspendLayout();
            this.m_BomPage.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.m_WhereUsedPage.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.m_CoWhereUsedPage.SuspendLayout();
            this.m_ViewPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_tabControl
            // 
            this.m_tabControl.Controls.Add(this.m_GeneralPage);
            this.m_tabControl.Controls.Add(this.m_RevHistoryPage);
            this.m_tabControl.Controls.Add(this.m_BomPage);
            this.m_tabControl.Controls.Add(this.m_WhereUsedPage);
            this.m_tabControl.Controls.Add(this.m_CoWhereUsedPage);
            this.m_tabControl.Controls.Add(this.m_ViewPage);
            resources.ApplyResources(this.m_tabControl, "m_tabControl");
            this.m_tabControl.Name = "m_tabControl";
            this.m_tabControl.SelectedIndex = 0;
            // 
            // m_GeneralPage
            // 
            resources.ApplyResources(this.m_GeneralPage, "m_GeneralPage");
            this.m_GeneralPage.BackColor = System.Drawing.SystemColors.Control;
            this.m_GeneralPage.Controls.Add(this.tableLayoutPanel1);
            this.m_GeneralPage.Name = "m_GeneralPage";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.m_GeneralItemRevSliderCtrl, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.m_GeneralControl, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // m_GeneralControl
            // 
            resources.ApplyResources(this.m_GeneralControl, "m_GeneralControl");
            this.m_GeneralControl.ExplorerDataModel = null;
            this.m_GeneralControl.Name = "m_GeneralControl";
            // 
            // m_GeneralItemRevSliderCtrl
            // 
            this.m_GeneralItemRevSliderCtrl.BackColor = System.Drawing.SystemColors.Control;
            this.m_GeneralItemRevSliderCtrl.CurrentRevision = null;
            this.m_GeneralItemRevSliderCtrl.DisableNotification = false;
            resources.ApplyResources(this.m_GeneralItemRevSliderCtrl, "m_GeneralItemRevSliderCtrl");
            this.m_GeneralItemRevSliderCtrl.Name = "m_GeneralItemRevSliderCtrl";
            this.m_GeneralItemRevSliderCtrl.NumRevisions = 1;
            this.m_GeneralItemRevSliderCtrl.RevisionLabels = null;
            this.m_GeneralItemRevSliderCtrl.Revisions = ((System.Collections.ArrayList)(resources.GetObject("m_GeneralItemRevSliderCtrl.Revisions")));
            // 
            // m_RevHistoryPage
            // 
            this.m_RevHistoryPage.Controls.Add(this.m_ItemRevHistoryCtrl);
            resources.ApplyResources(this.m_RevHistoryPage, "m_RevHistoryPage");
            this.m_RevHistoryPage.Name = "m_RevHistoryPage";
            // 
            // m_ItemRevHistoryCtrl
            // 
            resources.ApplyResources(this.m_ItemRevHistoryCtrl, "m_ItemRevHistoryCtrl");
            this.m_ItemRevHistoryCtrl.ExplorerDataModel = null;
            this.m_ItemRevHistoryCtrl.Name = "m_ItemRevHistoryCtrl";
            // 
            // m_BomPage
            // 
            resources.ApplyResources(this.m_BomPage, "m_BomPage");
            this.m_BomPage.Controls.Add(this.tableLayoutPanel3);
            this.m_BomPage.Name = "m_BomPage";
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.tableLayoutPanel4, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.m_itemRevSliderCtrl, 0, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // tableLayoutPanel4
            // 
            resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
            this.tableLayoutPanel4.Controls.Add(this.m_ItemRevBomCtrl, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.m_bomDiffNavigator, 0, 1);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            // 
            // m_ItemRevBomCtrl
            // 
            resources.ApplyResources(this.m_ItemRevBomCtrl, "m_ItemRevBomCtrl");
            this.m_ItemRevBomCtrl.CompareMode = false;
            this.m_ItemRevBomCtrl.Context = null;
            this.m_ItemRevBomCtrl.ContextMenuProvider = null;
            this.m_ItemRevBomCtrl.CurrentlySelectedBOMDate = new System.DateTime(((long)(0)));
            this.m_ItemRevBomCtrl.CurrentlySelectedBOMType = Connectivity.Services.Item.BOMLinkAndRevisions.BOMType.BOM_TYPE_TIP_REVISION;
            this.m_ItemRevBomCtrl.DisplayStatus = false;
            this.m_ItemRevBomCtrl.EditError = false;
            this.m_ItemRevBomCtrl.ExplorerDataModel = null;
            this.m_ItemRevBomCtrl.IsDirty = false;
            this.m_ItemRevBomCtrl.IsReordered = false;
            this.m_ItemRevBomCtrl.IsRestoredOrder = false;
            this.m_ItemRevBomCtrl.ItemRevision = null;
            this.m_ItemRevBomCtrl.MinimumSize = new System.Drawing.Size(495, 312);
            this.m_ItemRevBomCtrl.Name = "m_ItemRevBomCtrl";
            this.m_ItemRevBomCtrl.Parent = null;
            this.m_ItemRevBomCtrl.TipBomDisplayed = true;
            // 
            // m_bomDiffNavigator
            // 
            resources.ApplyResources(this.m_bomDiffNavigator, "m_bomDiffNavigator");
            this.m_bomDiffNavigator.Name = "m_bomDiffNavigator";
            // 
            // m_itemRevSliderCtrl
            // 
            resources.ApplyResources(this.m_itemRevSliderCtrl, "m_itemRevSliderCtrl");
            this.m_itemRevSliderCtrl.EffectiveRevCollection = null;
            this.m_itemRevSliderCtrl.LatestRevision = null;
            this.m_itemRevSliderCtrl.Mode = false;
            this.m_itemRevSliderCtrl.Name = "m_itemRevSliderCtrl";
            // 
            // m_WhereUsedPage
            // 
            this.m_WhereUsedPage.Controls.Add(this.tableLayoutPanel2);
            resources.ApplyResources(this.m_WhereUsedPage, "m_WhereUsedPage");
            this.m_WhereUsedPage.Name = "m_WhereUsedPage";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.m_WhereUsedItemRevSliderCtrl, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.m_ItemRevWhereUsedCtrl, 1, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // m_WhereUsedItemRevSliderCtrl
            // 
            resources.ApplyResources(this.m_WhereUsedItemRevSliderCtrl, "m_WhereUsedItemRevSliderCtrl");
            this.m_WhereUsedItemRevSliderCtrl.EffectiveRevCollection = null;
            this.m_WhereUsedItemRevSliderCtrl.LatestRevision = null;
            this.m_WhereUsedItemRevSliderCtrl.Mode = false;
            this.m_WhereUsedItemRevSliderCtrl.Name = "m_WhereUsedItemRevSliderCtrl";
            // 
            // m_ItemRevWhereUsedCtrl
            // 
            this.m_ItemRevWhereUsedCtrl.CurrentlySelectedDate = new System.DateTime(2006, 2, 16, 12, 23, 46, 546);
            this.m_ItemRevWhereUsedCtrl.CurrentlySelectedType = Connectivity.Services.Item.BOMLinkAndRevisions.BOMType.BOM_TYPE_TIP_REVISION;
            resources.ApplyResources(this.m_ItemRevWhereUsedCtrl, "m_ItemRevWhereUsedCtrl");
            this.m_ItemRevWhereUsedCtrl.EnableContextMenu = true;
            this.m_ItemRevWhereUsedCtrl.ExplorerDataModel = null;
            this.m_ItemRevWhereUsedCtrl.Mode = ComponentMode.NotSet;
            this.m_ItemRevWhereUsedCtrl.Name = "m_ItemRevWhereUsedCtrl";
            // 
            // m_CoWhereUsedPage
            // 
            this.m_CoWhereUsedPage.Controls.Add(this.m_itemCoWhereUsedControl);
            resources.ApplyResources(this.m_CoWhereUsedPage, "m_CoWhereUsedPage");
            this.m_CoWhereUsedPage.Name = "m_CoWhereUsedPage";
            // 
            // m_itemCoWhereUsedControl
            // 
            resources.ApplyResources(this.m_itemCoWhereUsedControl, "m_itemCoWhereUsedControl");
            this.m_itemCoWhereUsedControl.Name = "m_itemCoWhereUsedControl";
            // 
            // m_ViewPage
            // 
            resources.ApplyResources(this.m_ViewPage, "m_ViewPage");
            this.m_ViewPage.Controls.Add(this.m_fileAttachmentAndViewMarkupControl);
            this.m_ViewPage.Name = "m_ViewPage";
            // 
            // m_fileAttachmentAndViewMarkupControl
            // 
            this.m_fileAttachmentAndViewMarkupControl.AssociatedFileIdList = null;
            resources.ApplyResources(this.m_fileAttachmentAndViewMarkupControl, "m_fileAttachmentAndViewMarkupControl");
            this.m_fileAttachmentAndViewMarkupControl.EnableCustomizedContextMenu = false;
            this.m_fileAttachmentAndViewMarkupControl.EnableExplorerObjectMenus = false;
            this.m_fileAttachmentAndViewMarkupControl.Name = "m_fileAttachmentAndViewMarkupControl";
            this.m_fileAttachmentAndViewMarkupControl.ObjectNumber = null;
            this.m_fileAttachmentAndViewMarkupControl.PropertyProvider = null;
            this.m_fileAttachmentAndViewMarkupControl.ServiceName = null;
            // 
            // ItemPreviewTabControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_tabControl);
            this.Name = "ItemPreviewTabControl";
            this.Load += new System.EventHandler(this.ItemPreviewTabControl_Load);
            this.m_tabControl.ResumeLayout(false);
            this.m_GeneralPage.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.m_RevHistoryPage.ResumeLayout(false);
            this.m_BomPage.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.m_WhereUsedPage.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.m_CoWhereUsedPage.ResumeLayout(false);
            this.m_ViewPage.ResumeLayout(false);
            this.ResumeLayout(false);

		}

		/// <summary>
		/// The index is saved only in preview mode. TabSelection is raised before the tab loads, so
		/// listeners learn of the switch before any server request or error dialog.
		/// </summary>
		private void m_tabControl_SelectedIndexChanged(object sender, EventArgs e)
		{
			int tabIndex = m_tabControl.SelectedIndex;
            
			if(m_mode == ComponentMode.PREVIEW_MODE)
			{
				AppPreferences.Set(BOM_VIEW, ACTIVE_TAB, tabIndex);
			}

			FireTabSelection();
			PopulateVisibleTab(tabIndex);
		
		}

		/// <summary>
		/// The selected page receives focus even when no listener is attached.
		/// </summary>
		private void FireTabSelection()
		{
			int selIndex = m_tabControl.SelectedIndex;

			m_tabControl.SelectedTab.Focus();

			if (this.TabSelection != null)
			{
				// The event is raised only when the page at the index is the selected page.
				if (m_tabControl.TabPages[selIndex] != m_tabControl.SelectedTab)
					return;
				TabSelectionEventArgs.TabSelectType type;

				switch(selIndex)
				{
					case 0:
						type = TabSelectionEventArgs.TabSelectType.GENERAL; break;
					case 1:
						type = TabSelectionEventArgs.TabSelectType.REVHISTORY; break;
					case 2:
						type = TabSelectionEventArgs.TabSelectType.BOMCTRL; break;
					case 3:
						type = TabSelectionEventArgs.TabSelectType.WHEREUSED; break;
					case 4:
						type = TabSelectionEventArgs.TabSelectType.CHANGEORDER; break;
					case 5:
						type = TabSelectionEventArgs.TabSelectType.VIEW; break;
					// Plugin tabs raise no TabSelection event.
					default:
						return;
				}

				this.TabSelection(this, new TabSelectionEventArgs(type));
			}
		}

		/// <summary>
		/// A null effective revision or an iteration the shared ItemDataMgr.Instance cannot find is
		/// ignored. Date and type are set before ItemRevision, so they are in place when the
		/// revision is assigned.
		/// </summary>
		private void m_itemRevSliderCtrl_SelectedRevChanged(object sender, SelectValueChangedEventArgs e)
        {
            BOMEffectiveRevision effRevision = e.EffectiveRev;
            if (effRevision == null)
                return;
            ItemRevision itemRev = ItemDataMgr.Instance.GetItemRevisionByIterationID(effRevision.ItemIterationId);
            if(itemRev == null)
                return;

            // The latest position shows the tip BOM; any other position shows the effective BOM at
            // the chosen date.
            m_ItemRevBomCtrl.TipBomDisplayed = e.IsLatest;
            m_ItemRevBomCtrl.DateOfInterest = e.ChangedDate;
            m_ItemRevBomCtrl.CurrentlySelectedBOMDate = e.ChangedDate;
            if (e.IsLatest)
            {
                m_ItemRevBomCtrl.CurrentlySelectedBOMType = BOMType.BOM_TYPE_TIP_REVISION;
            }
            else
            {
                m_ItemRevBomCtrl.CurrentlySelectedBOMType = BOMType.BOM_TYPE_EFFECTIVE_REVISION;
            }
            m_ItemRevBomCtrl.ItemRevision = itemRev;
            m_bomDiffNavigator.BaseItemRevision = itemRev;

        }

		/// <summary>
		/// The selected revision is passed straight to the change-order control.
		/// </summary>
		private void coWhereUsedItemRevSliderCtrl_SelectedRevChanged(object sender, ItemRevisionExplorerObject newItemRev)
		{
			m_itemCoWhereUsedControl.ItemRevision = newItemRev;
		}

		/// <summary>
		/// Same pattern as the BOM slider, but the revision is wrapped in a new explorer object and
		/// no diff navigator is involved.
		/// </summary>
		private void m_WhereUsedItemRevSliderCtrl_SelectedRevChanged(object sender, SelectValueChangedEventArgs e)
		{
            BOMEffectiveRevision effRevision = e.EffectiveRev;
            if (effRevision == null)
                return;
            ItemRevision itemRev = ItemDataMgr.Instance.GetItemRevisionByIterationID(effRevision.ItemIterationId);
            if (itemRev == null)
                return;

		    m_ItemRevWhereUsedCtrl.CurrentlySelectedDate = e.ChangedDate;
            if (e.IsLatest)
            {
                m_ItemRevWhereUsedCtrl.CurrentlySelectedType = BOMType.BOM_TYPE_TIP_REVISION;
            }
            else
            {
                m_ItemRevWhereUsedCtrl.CurrentlySelectedType = BOMType.BOM_TYPE_EFFECTIVE_REVISION;
            }
            m_ItemRevWhereUsedCtrl.ItemRevision = new ItemRevisionExplorerObject(itemRev);
		}

		/// <summary>
		/// Initialed is reset before the new revision is assigned. FileCloaked reads the general
		/// control, so it is checked only after the assignment.
		/// </summary>
		private void m_GeneralItemRevSliderCtrl_SelectedRevChanged(object sender, ItemRevision newItemRev)
		{
			m_GeneralControl.Initialed = false;
			m_GeneralControl.ItemRevision = new ItemRevisionExplorerObject(newItemRev);

			if(m_parentDialog != null && FileCloaked())
			{
				m_parentDialog.PopupMessageBarControl.Show();
			}
			else if (m_popupMsgControl != null && FileCloaked())
			{
				ShowPopupMsgControl();
			}
		}

		/// <summary>
		/// Set by OnUpdateView and otherwise never reset, so once true it stays true for the life
		/// of the control.
		/// </summary>
		private bool m_viewUpdated = false;
        /// <summary>
        /// updates the view of the given file version
        /// </summary>
        /// <param name="fv"></param>
		private void OnUpdateView(FileVersion fv)
		{
			if(fv == null)
				return;
			UpdateViewCommand.UpdateView(fv, null);

			m_viewUpdated = true;
		}

        /// <summary>
        /// indicates if the file view has been updated in the control
        /// </summary>
		public bool IsFileViewUpdated
		{
			get
			{
				return m_viewUpdated;
			}
		}

		#endregion

        #region IExplorerControlHelpContextProvider Members
        /// <summary>
        /// gives back correct guid for the corresponding tab
        /// </summary>
        public string HelpContext
        {
            get
            {
                // Plugin tabs fall to the default item master help context.
                int selIndex = m_tabControl.SelectedIndex;

                switch (selIndex)
                {
                    case 0:
                        return "I_General";
                    case 1:
                        return "I_Revisions";
                    case 2:
                        return "I_BOM";
                    case 3:
                        return "I_Where";
                    case 4:
                        return "I_Change";
                    case 5:
                        return "I_View";
                    default:
                        return "Item Master";
                }
            }
        }

        #endregion

        #region AppPreferences

        /// <summary>
        /// The preference service is fetched from the library on every access, not cached.
        /// </summary>
        private Autodesk.DataManagement.Client.Framework.Forms.Services.IApplicationPreferencesService AppPreferences
        {
            get
            {
                return Autodesk.DataManagement.Client.Framework.Forms.Library.ApplicationPreferences;
            }
        }
        #endregion

        /// <summary>
        /// event of clicking popup message bar control
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void m_popupMsgControl_Click(object sender, EventArgs e)
        {
            // Clicking the bar shows the same cloaked-file text in an OK dialog.
            Autodesk.DataManagement.Client.Framework.Forms.Library.ShowMessage(Resource.IDS_PERMISSIONS_CLOAKED_FILES_SHORT, Resource.IDS_AUTODESK_PS_TITLE, ButtonConfiguration.OK);
        }

        /// <summary>
        /// display the view popup message bar
        /// </summary>
        private void ShowPopupMsgControl()
        {
            // The tab control shrinks only when the bar goes from hidden to visible, and
            // HidePopupMsgControl restores it only on the reverse. Example: a 500-pixel tab
            // control and a 30-pixel bar give 470, then 500 again.
            if (!m_popupMsgControl.Visible)
            {
                m_popupMsgControl.Show();
                //this is a hack to make the tab control re-layout correctly
                //The popup message box does not work within RowStyles.
                m_tabControl.Height -= m_popupMsgControl.Height;
            }
        }

        /// <summary>
        /// hide the view popup message bar
        /// </summary>
        private void HidePopupMsgControl()
        {
            if (m_popupMsgControl.Visible)
            {
                m_popupMsgControl.Hide();
                //this is a hack to make the tab control re-layout correctly
                //The popup message box does not work within RowStyles.
                m_tabControl.Height += m_popupMsgControl.Height;
            }
        }

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			// Arrow keys cycle through the tabs only while the tab control or one of the six fixed
			// pages has focus; plugin pages are not in this check.
			if (m_tabControl.Focused || m_GeneralPage.Focused || m_RevHistoryPage.Focused
				|| m_BomPage.Focused || m_WhereUsedPage.Focused || m_CoWhereUsedPage.Focused || m_ViewPage.Focused)
			{
				// Example with 8 tabs: Right on index 7 wraps to 0, and Left on 0 wraps to 7.
				// Returning true consumes the key, and the index change then loads the tab through
				// SelectedIndexChanged.
				int tabCount = m_tabControl.TabCount;
				if(keyData == Keys.Right)
				{
					if(m_tabControl.SelectedIndex < tabCount - 1)
						m_tabControl.SelectedIndex = m_tabControl.SelectedIndex + 1;
					else
						m_tabControl.SelectedIndex = 0;
					return true;
				}
				if(keyData == Keys.Left)
				{
					if(m_tabControl.SelectedIndex == 0)
						m_tabControl.SelectedIndex = tabCount - 1;
					else
						m_tabControl.SelectedIndex = m_tabControl.SelectedIndex - 1;
					return true;
				}
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}

        /// <summary>
        /// Check if the display of this item file win open.
        /// </summary>
        /// <param name="fileVersion">the file to be check</param>
        /// <param name="bIsMessage">true indicates that this file has some warning to be displayed.</param>
        /// <returns>the warning message to user</returns>
        public static string CheckItemForWarningDisplay(FileVersion fileVersion, out bool bIsMessage)
        {
            // Forwards to the document view's warning check. It does not depend on any instance
            // state.
            return View.CheckFileForWarnings(fileVersion, out bIsMessage);
        }
    }
    #endregion
}
