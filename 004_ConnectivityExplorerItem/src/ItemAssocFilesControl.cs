/*
 * Shows the file and attached-item associations of one item revision in a grid. It lets the caller
 * change which file is the primary or tertiary link, or delete a link, and raises an event after
 * each edit. Assigning ItemRevision runs Populate, which reads both kinds of association over the
 * vault connection. Populate sets cloaked files aside in a separate list and passes the visible
 * entries to the GridDriver. SetFileLinkType and DeleteFileLink edit the objects the driver holds,
 * apply them and set the dirty flag that IsDirty reports, which Populate clears. A right click on
 * a row fetches that file's version, adds it to the shared selection set and opens a context menu,
 * and the control stays registered as the active control until the menu closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Connectivity.Services.Item;
using Connectivity.Application.VaultBase;
using Connectivity.Explorer.Document;
using Connectivity.Explorer.Framework;
using Connectivity.Services.Document;

using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using C = Connectivity.Application.VaultBase.ConnectionManager;

namespace Connectivity.Explorer.Item
{
    /// <summary>
    /// Implements ActiveControlObject so that commands run from its context menu can read
    /// SelectionSet, Control and CommandProviders through the active-control manager.
    /// </summary>
    public class ItemAssocFilesControl : UserControl, ActiveControlObject
    {
        #region public service name constant
        /// <summary>
        /// Used both as the GridDriver name and as the name of the FileAssociationObjectType built
        /// in Populate.
        /// </summary>
        public const string SERVICE_NAME = "Item AssocFile Grid";
        #endregion

        #region public properties
        /// <summary>
        /// Key under which the current Mode is placed in the dynamic command context when the
        /// context menu is shown.
        /// </summary>
        public const string ComponentModeProperty = "ComponentMode";

        public delegate void FileLinkChangedEventHandler(object sender, EventArgs eventArgs);

        /// <summary>
        /// Raised after SetFileLinkType and DeleteFileLink have applied their change; Populate
        /// never raises it.
        /// </summary>
        public event FileLinkChangedEventHandler FileLinkChangedEvent;

        DevExpress.XtraGrid.GridControl m_itemAssocFilesGrid;
        DevExpress.XtraGrid.Views.Grid.GridView m_itemAssocFilesGridView;
        private System.ComponentModel.IContainer components;
        private GridHitInfo m_gridHitInfo;
        private Services.Item.ItemRevision m_ItemRevision;
        /// <summary>
        /// Set only by a right click on a grid row, so it holds the last row right-clicked;
        /// SelectedFileLink reads through it.
        /// </summary>
        private FileAssociationExplorerObject m_selectedLink;
        private ComponentMode m_mode;
        private ItemDataMgr m_itemDataMgr;
        /// <summary>
        /// Set to true by SetFileLinkType and DeleteFileLink, and reset to false by Populate.
        /// </summary>
        private bool m_blnDirty;
        /// <summary>
        /// Reset when ItemRevision is assigned; set by Populate when any file or attached-item
        /// association is cloaked.
        /// </summary>
        private bool m_fileCloaked;

        public ExplorerSelectionSet SelectionSet
        {
            get
            {
                return m_selectionSet;
            }
        }

        /// <summary>
        /// Shared with the grid driver (assigned in the Load handler) and filled with
        /// FileVersionExplorerObjects on right click; Populate clears it.
        /// </summary>
        private ExplorerSelectionContainer m_selectionSet = new ExplorerSelectionContainer();

        protected CommandProviderSet m_commandProviders = new CommandProviderSet();

        /// <summary>
        /// Returns the inner grid rather than this user control.
        /// </summary>
        public Control Control
        {
            get
            {
                return m_itemAssocFilesGrid;
            }
        }

        public ICustomizer Customizer
        {
            get
            {
                return null;
            }
        }

        public CommandProviderSet CommandProviders
        {
            get
            {
                return m_commandProviders;
            }
        }

        /// <summary>
        /// Cloaked file associations that Populate keeps out of the grid; SetFileLinkType still
        /// demotes their Primary/Tertiary link types so callers see consistent data.
        /// </summary>
        private List<Services.Item.FileAssociation> m_cloakedCompFiles = new List<Connectivity.Services.Item.FileAssociation>();

        private GridDriver m_itemAssocFileGridDriver;
        #endregion

        #region Init

        public ItemAssocFilesControl()
        {
            InitializeComponent();

            // The driver owns the grid's rows; every add, update, delete and selection below goes
            // through it rather than through the grid itself.
            m_itemAssocFileGridDriver = new GridDriver(m_itemAssocFilesGrid, SERVICE_NAME);

            m_itemAssocFileGridDriver.PopulateComplete += new EventHandler(itemAssocFileGridDriver_PopulateComplete);

            // MouseDown only swallows right clicks, and the context menu is opened from MouseUp
            // once the hit row is known.
            m_itemAssocFilesGridView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.m_itemAssocFilesGridView_MouseDown);
            m_itemAssocFilesGridView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnGridMouseUp);

        }

        protected override void Dispose(bool disposing)
        {
            // Unregisters here as well as on menu close, so a control disposed while its menu is
            // open is not left registered.
            ExplorerApp.Application.ActiveControlManager.RemoveControl(this);

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion // Init

        #region Additional Properties

        public IExplorerDataModel ExplorerDataModel
        {
            get { return m_itemDataMgr; }
            // The cast means any data model other than ItemDataMgr makes the setter throw
            // InvalidCastException.
            set { m_itemDataMgr = (ItemDataMgr)value; }
        }

        public ComponentMode Mode
        {
            get
            {
                return m_mode;
            }
            set
            {
                m_mode = value;
                // The docked properties grid follows the selection only in preview mode; Populate
                // and the PopulateComplete handler keep this rule.
                m_itemAssocFileGridDriver.UpdateDockedPropertiesGrid =
                    (m_mode == ComponentMode.PREVIEW_MODE);
            }
        }

        public GridView View
        {
            get { return this.m_itemAssocFilesGridView; }
        }

        /// <summary>
        /// Sets ItemRevision for file popuation
        /// </summary>
        public Services.Item.ItemRevision ItemRevision
        {
            // Assigning null keeps the current rows and only clears the cloaked flag; a non-null
            // revision reloads the grid through Populate.
            set
            {
                m_ItemRevision = value;
                m_fileCloaked = false;
                if (m_ItemRevision != null)
                {
                    Populate();
                }
            }
        }

        /// <summary>
        /// Selected File
        /// </summary>
        public FileAssociation SelectedFileLink
        {
            get
            {
                return m_selectedLink.FileAssociation;
            }
        }

        /// <summary>
        /// Builds a new list on every call from the driver's current objects, so it includes
        /// attached items and link-type edits but not cloaked files.
        /// </summary>
        public List<FileAssociation> FileList
        {
            get
            {
                List<FileAssociation> fileList = new List<FileAssociation>();

                foreach (FileAssociationExplorerObject fileAssocObj in this.m_itemAssocFileGridDriver.GetObjects())
                {
                    fileList.Add(fileAssocObj.FileAssociation);
                }
                return fileList;
            }
        }

        public List<FileAssociation> CloakedCompFileList
        {
            get
            {
                return m_cloakedCompFiles;
            }
        }

        public bool IsDirty()
        {
            return m_blnDirty;
        }

        public bool FileCloaked()
        {
            return m_fileCloaked;
        }

        #endregion

        #region Grid Events

        private void m_itemAssocFilesGridView_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Marking the DevExpress event as handled stops the view from running its own
            // right-click processing.
            if (e.Button == MouseButtons.Right)
            {
                DXMouseEventArgs xmouse = DXMouseEventArgs.GetMouseArgs(e);
                xmouse.Handled = true;
            }
        }


        private void OnGridMouseUp(object sender, MouseEventArgs e)
        {

            Point pt = new Point(e.X, e.Y);
            // Hit-tests the release point to find which row, if any, was right-clicked.
            this.m_gridHitInfo = m_itemAssocFilesGridView.CalcHitInfo(pt);

            // Is this a right click?
            if ((e.Button == MouseButtons.Right) && (m_gridHitInfo.InRow))
            {
                m_itemAssocFilesGrid.Focus();
                m_selectedLink =
                    this.m_itemAssocFileGridDriver.GetRowExplorerObject(m_gridHitInfo.RowHandle) as FileAssociationExplorerObject;

                if (m_selectedLink != null)
                {
                    // The version service takes a list of IDs, so the single iteration ID is
                    // wrapped in a one-element list.
                    List<Int64> iterationIDs = new List<Int64>(1);
                    iterationIDs.Add(m_selectedLink.FileAssociation.FileIterationID);

                    List<FileVersion> fileIterationList = new List<FileVersion>();
                    if (iterationIDs != null && iterationIDs.Count > 0)
                    {
                        fileIterationList = FileAssociationManager.Instance.GetFileVersionsByIDs(ConnectionManager.Instance.Connection, iterationIDs);
                    }
                    if (fileIterationList.Count > 0)
                    {
                        FileVersion fi = fileIterationList[0];
                        if (fi != null)
                        {
                            int selIndex = m_selectionSet.Selections.IndexOf(fi);
                            if (0 <= selIndex)
                            {
                                // If an entry for this version is already selected but its
                                // checkout flag or checkout user differs from the freshly fetched
                                // version, the stale entry is removed first so menu commands see
                                // the current checkout state.
                                FileVersionExplorerObject existingObject = m_selectionSet.Selections[selIndex] as FileVersionExplorerObject;
                                if ((fi.File.CheckedOut != existingObject.FileVersion.File.CheckedOut) ||
                                    (fi.File.CheckedOutUserId != existingObject.FileVersion.File.CheckedOutUserId))
                                {
                                    m_selectionSet.Remove(new FileVersionExplorerObject(fi));
                                }
                            }

                            FileVersionExplorerObject fileVersionExpObj = new FileVersionExplorerObject(fi);
                            m_selectionSet.Add(fileVersionExpObj, false);

                            // The using block disposes the menu once ShowPopup returns.
                            using (ExplorerContextMenu menu = CommandManager.CreateContextMenu(this, ExplorerApp.Application.CommandConfiguration, "Item.AssociatedFileContextMenu"))
                            {
                                // Registering makes this control the context's ActiveControl for
                                // the menu's commands; SaveAndCloseCommand, for example, tests for
                                // this type. The CloseUp handler undoes it.
                                ExplorerApp.Application.ActiveControlManager.AddControl(this);
                                menu.CloseUp += new EventHandler(m_menu_CloseUp);
                                DynamicCommandContext dynamicContext = new DynamicCommandContext();
                                // Passes the mode so menu commands can change their state in
                                // preview or edit mode.
                                dynamicContext.Add(ComponentModeProperty, m_mode);
                                menu.ShowPopup(System.Windows.Forms.Cursor.Position, this.m_selectionSet, fileVersionExpObj, dynamicContext);
                            }
                        }
                    }
                }
            }

        }


        private void itemAssocFileGridDriver_PopulateComplete(object sender, EventArgs e)
        {
            // BeginInvoke needs a window handle, so the update is skipped when the handle does not
            // exist yet.
            if (!this.IsHandleCreated)
                return;

            // Runs on the UI thread and restores the mode-based docked-grid setting that Populate
            // turned off while loading.
            this.BeginInvoke((MethodInvoker)delegate
            {
                this.m_itemAssocFileGridDriver.UpdateDockedPropertiesGrid = (m_mode == ComponentMode.PREVIEW_MODE);
            });

        }

        private void m_menu_CloseUp(object sender, EventArgs e)
        {
            ExplorerApp.Application.ActiveControlManager.RemoveControl(this);
        }

        private void m_itemAssocFilesGrid_Load(object sender, EventArgs e)
        {
            // Skips the runtime wiring when the control is hosted in the designer.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
            {
                return;
            }

            m_itemAssocFilesGrid.Tag = this.m_itemAssocFileGridDriver;

            this.m_itemAssocFileGridDriver.SelectionSet = m_selectionSet;

            // We do not want this grid to enable the ExplorerObject menus
            this.m_itemAssocFileGridDriver.EnableExplorerObjectMenus = false;

            // Double-click does not run the default command, and the explorer-object menus above
            // are off; the right-click menu built in OnGridMouseUp is this grid's only menu.
            m_itemAssocFileGridDriver.ExecuteDefaultCommandOnDblClk = false;

            m_itemAssocFileGridDriver.Customizer.DefaultCapabilities = Capability.AutoSave;

        }

        #endregion //Grid Events

        #region File Stuff

        /// <summary>
        /// Sets the link type of the file whose iteration ID matches newFileLink. When the new type
        /// is Primary or Tertiary, each existing Primary becomes PrimaryByServer and each Tertiary
        /// becomes TertiaryByServer first. Example: with Y Primary and Z Tertiary, making X Primary
        /// leaves Y PrimaryByServer, Z TertiaryByServer and X Primary. The demotion runs before the
        /// ID match, so a row that is already the target ends up with the new type. Attached-item
        /// rows are not touched.
        /// </summary>
        public void SetFileLinkType(FileAssociation newFileLink)
        {
            List<FileAssociationExplorerObject> fileAssocExpObjList = new List<FileAssociationExplorerObject>();
            foreach (FileAssociationExplorerObject fileAssocObj in m_itemAssocFileGridDriver.GetObjects())
            {
                fileAssocExpObjList.Add(fileAssocObj);
            }

            List<FileAssociation> cloakedCompFiles = this.CloakedCompFileList;

            foreach (FileAssociationExplorerObject fileAssocObj in fileAssocExpObjList)
            {
                if (fileAssocObj.FileAssociation.Type.Equals(FileAssociation.AssociationType.File))
                {
                    if (newFileLink.FileLinkType == ItemFileLinkType.Primary ||
                        newFileLink.FileLinkType == ItemFileLinkType.Tertiary)
                    {
                        if (fileAssocObj.FileAssociation.FileLinkType == ItemFileLinkType.Primary)
                        {
                            fileAssocObj.FileAssociation.FileLinkType = ItemFileLinkType.PrimaryByServer;
                        }
                        else
                            if (fileAssocObj.FileAssociation.FileLinkType == ItemFileLinkType.Tertiary)
                            {
                                fileAssocObj.FileAssociation.FileLinkType = ItemFileLinkType.TertiaryByServer;
                            }
                    }
                    if (fileAssocObj.FileAssociation.FileIterationID.Equals(newFileLink.FileIterationID))
                    {
                        fileAssocObj.FileAssociation.FileLinkType = newFileLink.FileLinkType;
                    }
                    this.m_itemAssocFileGridDriver.UpdateObject(fileAssocObj);
                }
            }

            // Cloaked files get the same demotion but are never given the new type.
            foreach (FileAssociation compFile in cloakedCompFiles)
            {
                if (compFile.Type.Equals(FileAssociation.AssociationType.File))
                {
                    if (newFileLink.FileLinkType == ItemFileLinkType.Primary ||
                        newFileLink.FileLinkType == ItemFileLinkType.Tertiary)
                    {
                        if (compFile.FileLinkType == ItemFileLinkType.Primary)
                        {
                            compFile.FileLinkType = ItemFileLinkType.PrimaryByServer;
                        }
                        else
                            if (compFile.FileLinkType == ItemFileLinkType.Tertiary)
                            {
                                compFile.FileLinkType = ItemFileLinkType.TertiaryByServer;
                            }
                    }
                }
            }

            // Apply pushes the updated objects to the grid before the dirty flag is set and
            // listeners are told.
            this.m_itemAssocFileGridDriver.Apply();
            m_blnDirty = true;

            if (this.FileLinkChangedEvent != null)
            {
                this.FileLinkChangedEvent(this, new EventArgs());
            }
        }

        /// <summary>
        /// Marks the first row whose iteration ID matches as Deleted and removes it from the
        /// driver; break stops after one match. With no match no row changes, but the control is
        /// still marked dirty and the event is still raised.
        /// </summary>
        public void DeleteFileLink(FileAssociation delFileLink)
        {
            List<FileAssociationExplorerObject> fileAssocExpObjList = new List<FileAssociationExplorerObject>();
            foreach (FileAssociationExplorerObject fileAssocObj in m_itemAssocFileGridDriver.GetObjects())
            {
                fileAssocExpObjList.Add(fileAssocObj);
            }

            foreach (FileAssociationExplorerObject fileAssocObj in fileAssocExpObjList)
            {
                if (fileAssocObj.FileAssociation.FileIterationID.Equals(
                    delFileLink.FileIterationID))
                {
                    fileAssocObj.FileAssociation.FileLinkType = ItemFileLinkType.Deleted;
                    m_itemAssocFileGridDriver.DeleteObject(fileAssocObj);
                    break;
                }
            }

            this.m_itemAssocFileGridDriver.Apply();
            m_blnDirty = true;

            if (this.FileLinkChangedEvent != null)
            {
                this.FileLinkChangedEvent(this, new EventArgs());
            }
        }

        #endregion // File Stuff


        #region Populate Methods
        /// <summary>
        /// Reloads the grid from m_ItemRevision, which must be non-null. Files come first, then
        /// attached items. Deleted files are dropped, and cloaked files go to m_cloakedCompFiles.
        /// The first Primary or Tertiary file is selected once the rows are applied.
        /// </summary>
        private void Populate()
        {
            // m_cloakedCompFiles is cleared here, so entries from an earlier population do not
            // remain.
            m_cloakedCompFiles.Clear();
            m_selectionSet.Clear();
            List<FileAssociationExplorerObject> fileAssocGridList = new List<FileAssociationExplorerObject>();
            FileAssociationExplorerObject primaryFile = null;

            try
            {
                // Populate FileList
                List<Services.Item.FileAssociation> fileAssocs = m_ItemRevision.GetFileAssociations(Application.VaultBase.ConnectionManager.Instance.Connection, Services.Item.FileAssociation.AssociationType.File);
                if (fileAssocs != null)
                {
                    foreach (Services.Item.FileAssociation fileAssoc in fileAssocs)
                    {
                        if (fileAssoc.FileLinkType == ItemFileLinkType.Deleted)
                        {
                            // skip file if previously deleted
                            continue;
                        }
                        if (fileAssoc.FileCloaked)
                        {
                            // skip if cloaked
                            m_cloakedCompFiles.Add(fileAssoc);
                            m_fileCloaked = true;
                            continue;
                        }

                        FileAssociationExplorerObject fileAssocObj = new FileAssociationExplorerObject(fileAssoc);

                        fileAssocGridList.Add(fileAssocObj);

                        // Only the first Primary or Tertiary file is kept; if none exists
                        // primaryFile stays null and that null is passed to SetSelection.
                        if (primaryFile == null)
                        {
                            if (fileAssoc.FileLinkType == ItemFileLinkType.Primary ||
                                fileAssoc.FileLinkType == ItemFileLinkType.Tertiary)
                            {
                                primaryFile = fileAssocObj;
                            }
                        }
                    }
                }

                // Attached items are not filtered for Deleted, and cloaked ones only set the flag
                // without being stored in m_cloakedCompFiles.
                List<Services.Item.FileAssociation> itemAssocs = m_ItemRevision.GetFileAssociations(Application.VaultBase.ConnectionManager.Instance.Connection, Services.Item.FileAssociation.AssociationType.AttachedItem);
                if (itemAssocs != null)
                {
                    foreach (Services.Item.FileAssociation itemAssoc in itemAssocs)
                    {
                        if (itemAssoc.FileCloaked == true)
                        {
                            // skip if cloaked
                            m_fileCloaked = true;
                            continue;
                        }

                        fileAssocGridList.Add(new FileAssociationExplorerObject(itemAssoc));
                    }
                }
            }
            catch (Exception ex)
            {
                // After a failure the error is shown and loading goes on with whatever was
                // collected, so the grid still gets a partial list.
                Autodesk.DataManagement.Client.Framework.Forms.Library.ShowError(ex);
            }

            FileAssociationObjectType objectType = new FileAssociationObjectType(SERVICE_NAME);
            // A fresh load starts clean; only later edits mark the control dirty.
            m_blnDirty = false;

            // Order: set the object type, add the rows, apply them, then select, so the selected
            // primary row already exists in the grid.
            this.m_itemAssocFileGridDriver.SetContext(objectType, null, true);
            this.m_itemAssocFileGridDriver.AddObjects(fileAssocGridList);
            // Kept off during the load; the PopulateComplete handler turns it back on in preview
            // mode.
            this.m_itemAssocFileGridDriver.UpdateDockedPropertiesGrid = false;
            m_itemAssocFileGridDriver.Apply();
            m_itemAssocFileGridDriver.SetSelection(primaryFile, null);
        }
        #endregion //Populate Methods

        #region Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ItemAssocFilesControl));
            this.m_itemAssocFilesGrid = new DevExpress.XtraGrid.GridControl();
            this.m_itemAssocFilesGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.m_itemAssocFilesGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_itemAssocFilesGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // m_itemAssocFilesGrid
            // 
            resources.ApplyResources(this.m_itemAssocFilesGrid, "m_itemAssocFilesGrid");
            this.m_itemAssocFilesGrid.EmbeddedNavigator.Name = "";
            this.m_itemAssocFilesGrid.MainView = this.m_itemAssocFilesGridView;
            this.m_itemAssocFilesGrid.Name = "m_itemAssocFilesGrid";
            this.m_itemAssocFilesGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.m_itemAssocFilesGridView});
            this.m_itemAssocFilesGrid.Load += new System.EventHandler(this.m_itemAssocFilesGrid_Load);
            // 
            // m_itemAssocFilesGridView
            // 
            this.m_itemAssocFilesGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.CellFocus;
            this.m_itemAssocFilesGridView.GridControl = this.m_itemAssocFilesGrid;
            this.m_itemAssocFilesGridView.Name = "m_itemAssocFilesGridView";
            this.m_itemAssocFilesGridView.OptionsNavigation.UseTabKey = false;
            this.m_itemAssocFilesGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.m_itemAssocFilesGridView.OptionsView.ShowGroupPanel = false;
            // 
            // ItemAssocFilesControl
            // 
            this.Controls.Add(this.m_itemAssocFilesGrid);
            this.Name = "ItemAssocFilesControl";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.m_itemAssocFilesGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_itemAssocFilesGridView)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
