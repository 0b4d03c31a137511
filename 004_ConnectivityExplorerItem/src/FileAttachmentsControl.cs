/*
 * Shows and edits the files attached to one revision of an IFileAttachmentsContainer, in a grid
 * beside a revision slider. Populate stores the container, loads its revisions into the slider and
 * builds the grid; moving the slider picks another revision and rebuilds the grid through
 * CreateDataSource and OnContentChanged. Attach, detach and the grid's pinned and version cells
 * change m_attachmentsPinnedHashtable, a map from file to pinned flag. Attach, detach,
 * ValidatePropertyEdit and loading the latest revision copy it into m_latestRevisionHash, which
 * GetPinnedAttachments hands back, while CellValueChanging edits that snapshot in place. Populate
 * must run before the other members, since ReadOnly and CreateDataSource read m_parent.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;

using Connectivity.Request.Foundation.Currency;
using Connectivity.Application.VaultBase;
using Connectivity.Explorer.Document;
using Connectivity.Explorer.Framework;
using File = Connectivity.Services.Document.File;
using Folder = Connectivity.Services.Document.Folder;
using FileVersion = Connectivity.Services.Document.FileVersion;

namespace Connectivity.Explorer.Item
{
    /// <summary>
    /// Shows the files attached to an item revision and lets them be attached, detached and pinned.
    /// </summary>
    public partial class FileAttachmentsControl : System.Windows.Forms.UserControl, ActiveControlObject, IPropertyEditor
    {
        /// <summary>
        /// Name handed to GridDriver together with the grid control when the driver is created in
        /// the constructor.
        /// </summary>
        public const string SERVICE_NAME = "ItemAttachmentsForm";

        private Folder m_folder;
        private File m_file;
        private ExplorerCommandContext m_context;
        private bool m_fileCloaked;
        private IFileAttachmentsContainer m_parent;
        private bool m_bAllowPinning;
        /// <summary>
        /// Raised while the grid is rebuilt from a dictionary; ValidatePropertyEdit skips
        /// version-number handling and m_btnDetach_Click returns at once while it is set.
        /// </summary>
        private bool m_bDataSourceChanging;
        private GridDriver m_gridOptions;
        private ControlMode m_mode = ControlMode.EDIT_MODE;
        protected ExplorerSelectionContainer m_selectionSet = new ExplorerSelectionContainer();
        /// <summary>
        /// File-to-pinned map for the editable revision; attach, detach and cell edits change it
        /// and OnContentChanged turns it into grid rows. CreateDataSource merges into it rather
        /// than clearing it, so earlier edits are kept when the slider moves.
        /// </summary>
        private Dictionary<File, bool> m_attachmentsPinnedHashtable = new Dictionary<File, bool>();
        /// <summary>
        /// Filled instead of the map above when ReadOnly is true, and cleared at the start of every
        /// CreateDataSource so one read-only revision's files never show with another's.
        /// </summary>
        private Dictionary<File, bool> m_attachmentsPinnedHashtableReadOnly = new Dictionary<File, bool>();
        /// <summary>
        /// Snapshot that GetPinnedAttachments reports; replaced by a copy of the editable map after
        /// attach, detach and validated edits, and when CreateDataSource loads the latest revision.
        /// </summary>
        private Dictionary<File, bool> m_latestRevisionHash = new Dictionary<File, bool>();
        /// <summary>
        /// Used as a set of files the user detached: CreateDataSource strips them from reloaded
        /// attachments and attaching a file again takes it out. Its bool values are never read.
        /// </summary>
        private Dictionary<File, bool> m_detachmentsTempHashtable = new Dictionary<File, bool>();
        /// <summary>
        /// Version-number text to FileVersion for the file whose version cell was last opened;
        /// InitializePropertyEdit fills it and the version edit handlers read it when a number is
        /// chosen.
        /// </summary>
        private Dictionary<string, FileVersion> m_mapVersionToObject = new Dictionary<string, FileVersion>();

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public FileAttachmentsControl()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            //delegates
            m_sliderControl.SelectedRevChanged += new SelectedRevChangedHandler(m_sliderControl_SelectedRevChanged);
            // Selection changes drive whether Detach is enabled; value changes in the pinned and
            // version cells swap the row's version while the user edits.
            m_attachmentsGridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(OnAttachmentsGridView_SelectionChanged);
            m_attachmentsGridView.CellValueChanging += new CellValueChangedEventHandler(m_attachmentsGridView_CellValueChanging);

            // The driver wraps the grid; explorer object menus and the double-click default
            // command are turned off for its rows.
            m_gridOptions = new GridDriver(m_attachmentsGridCtrl, SERVICE_NAME);
            m_gridOptions.EnableExplorerObjectMenus = false;
            m_gridOptions.ExecuteDefaultCommandOnDblClk = false;

            // create selection container for the grid
            m_selectionSet.DefaultType = typeof(File);
            // The grid's selection goes into m_selectionSet, exposed by the SelectionSet property,
            // with File as its default type.
            m_gridOptions.SelectionSet = m_selectionSet;
        }

        #endregion

        #region Properties
        /// <summary>
        /// Returns whether the latest revision is selected
        /// </summary>
        public bool IsLatestRevSelected {
            get {
                // Compares the revision label of the slider's last entry with the current one,
                // e.g. entries A, B, C with C shown gives true. An empty or null list gives false.
                ArrayList items = m_sliderControl.Revisions;
                if (items != null && items.Count > 0) {
                    Connectivity.Services.Item.ItemRevision currItemRev = (Connectivity.Services.Item.ItemRevision)items[items.Count - 1];
                    // The last entry of the slider's revision list is treated as the latest
                    // revision.
                    if (currItemRev.Revision.Equals(m_sliderControl.CurrentRevision.Revision))
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Returns whether any of the attached files is cloaked
        /// </summary>
        public bool FileCloaked() {
            // Set true by CreateDataSource's editable branch once a fetched version's file is
            // cloaked; the read-only branch leaves it as it is.
            return m_fileCloaked;
        }

        /// <summary>
        /// Determines the mode of the form
        /// </summary>
        public ControlMode Mode {
            get { return m_mode; }
            set { m_mode = value; }
        }

        /// <summary>
        /// True in view mode or when a revision other than the latest is shown
        /// </summary>
        public bool ReadOnly {
            get {
                if (Mode == ControlMode.VIEW_MODE) {
                    return true;
                }
                // Outside view mode the container decides: any revision it does not report as
                // latest is shown read-only. m_parent is only set by Populate, so this needs
                // Populate to have run.
                return !m_parent.IsLatestRev(m_sliderControl.CurrentRevision);
            }
        }
        #endregion //properties

        #region Public Function/Initial setting

        /// <summary>
        /// Fills the control with the revisions and attachments of the container.
        /// </summary>
        public void Populate(IFileAttachmentsContainer parent, ExplorerCommandContext context, Folder folder, File file) {
            // Order matters: the container must be stored before ReadOnly and CreateDataSource
            // read it, and the slider must hold its revisions and current revision before
            // CreateDataSource reads m_sliderControl.CurrentRevision.
            m_parent = parent;
            m_context = context;
            if (folder != null) {
                m_folder = folder;
            } else {
                // With no folder given, the attach dialog opens at the root folder.
                m_folder = RequestWrapper.GetRootFolderRequestWrapper();
            }
            m_file = file;
            m_bAllowPinning = m_parent.SupportsPinning();
            m_lblVersion.Text = m_parent.VersionString();
            m_sliderControl.RevisionLabels = m_parent.VersionLabels();
            m_sliderControl.NumRevisions = m_parent.NumberOfRevisions();
            List<Connectivity.Services.Item.ItemRevision> revisions = m_parent.RevisionList();
            m_sliderControl.Revisions = new ArrayList(revisions.ToArray());
            // Revision indices are 1-based, as GetRevIndex counts them, so passing the revision
            // count makes the last revision current.
            m_parent.SetCurrentRevision(m_parent.NumberOfRevisions());
            // DisableNotification is raised only around this code-driven assignment, the same way
            // m_sliderControl_SelectedRevChanged does it when the user moves the slider.
            m_sliderControl.DisableNotification = true;
            m_sliderControl.CurrentRevision = m_parent.GetCurrRevision();
            m_sliderControl.DisableNotification = false;
            // The grid is built before ConfigureUI; CreateDataSource sets the buttons' Enabled
            // state and ConfigureUI only hides them in view mode.
            CreateDataSource();
            ConfigureUI();
        }

        /// <summary>
        /// Returns the attachments of the latest revision with their pinned state.
        /// </summary>
        public void GetPinnedAttachments(out long[] fileIterationIds, out bool[] pinnedValues) {
            // Reports m_latestRevisionHash, not the revision on screen. Ids are each file's
            // FileVersion.VersionId and both arrays share positions in the dictionary's
            // enumeration order; with no attachments both are empty arrays, not null.
            if (m_latestRevisionHash.Count > 0) {
                fileIterationIds = new long[m_latestRevisionHash.Count];
                pinnedValues = new bool[m_latestRevisionHash.Count];
                int index = 0;
                foreach (File attachedFile in m_latestRevisionHash.Keys) {
                    fileIterationIds[index] = attachedFile.FileVersion.VersionId;
                    pinnedValues[index] = Convert.ToBoolean(m_latestRevisionHash[attachedFile]);
                    index++;
                }
            } else {
                fileIterationIds = new long[0];
                pinnedValues = new bool[0];
            }
        }

        #endregion

        #region private methods

        /// <summary>
        /// Loads the attachments of the slider's current revision. Both branches ask the container
        /// for iteration ids and pinned flags, fetch versions only when there are ids, and pair
        /// each version with the flag at the same position. Editable revisions merge into
        /// m_attachmentsPinnedHashtable and enable Attach; read-only ones fill their own map and
        /// disable both buttons.
        /// </summary>
        private void CreateDataSource() {
            m_attachmentsPinnedHashtableReadOnly.Clear();
            Connectivity.Services.Item.ItemRevision currRev = m_sliderControl.CurrentRevision;
            if (!ReadOnly) {
                List<long> fileIterationIds;
                List<bool> pinnedValues;
                m_parent.GetFileIterationIds(GetRevIndex(currRev.Revision), out fileIterationIds, out pinnedValues);
                List<FileVersion> fileVersions = new List<FileVersion>();
                if (fileIterationIds != null && fileIterationIds.Count > 0) {
                    fileVersions = Connectivity.Services.Item.FileAssociationManager.Instance.GetFileVersionsByIDs(ConnectionManager.Instance.Connection, fileIterationIds);
                }
                IEnumerator<FileVersion> fvEnum = fileVersions.GetEnumerator();
                int index = 0;
                while (fvEnum.MoveNext()) {
                    FileVersion fv = fvEnum.Current;
                    if (fv.File.Cloaked) {
                        m_fileCloaked = true;
                    }
                    bool pinned = false;
                    if (m_bAllowPinning) {
                        // Without pinning support every file is unpinned and pinnedValues is not
                        // read.
                        pinned = pinnedValues[index];
                    }
                    File attachedFile = fv.File;
                    // Removing first makes the dictionary store this new File instance as the key;
                    // setting an existing key through the indexer keeps the old key object, whose
                    // FileVersion is what OnContentChanged shows.
                    m_attachmentsPinnedHashtable.Remove(attachedFile);
                    m_attachmentsPinnedHashtable[attachedFile] = pinned;
                    index++;
                }
                // Files detached earlier stay hidden though the container still lists them, e.g.
                // detach A on the latest revision, move the slider away and back, and A is dropped
                // again after the reload.
                if (m_detachmentsTempHashtable.Count > 0) {
                    foreach (File detachedFile in m_detachmentsTempHashtable.Keys) {
                        if (m_attachmentsPinnedHashtable.ContainsKey(detachedFile)) {
                            m_attachmentsPinnedHashtable.Remove(detachedFile);
                        }
                    }
                }
                // Only the latest revision's map becomes the snapshot GetPinnedAttachments
                // returns.
                if (IsLatestRevSelected) {
                    m_latestRevisionHash = new Dictionary<File, bool>(m_attachmentsPinnedHashtable);
                }
                OnContentChanged(m_attachmentsPinnedHashtable);
                m_btnAttach.Enabled = true;
                // Detach stays enabled only while rows are selected.
                if (m_gridOptions.GetSelectedObjects().Count > 0) {
                    m_btnDetach.Enabled = true;
                    return;
                }
                m_btnDetach.Enabled = false;
                return;
            }

            List<long> readOnlyIterationIds;
            List<bool> readOnlyPinnedValues;
            m_parent.GetFileIterationIds(GetRevIndex(currRev.Revision), out readOnlyIterationIds, out readOnlyPinnedValues);
            List<FileVersion> readOnlyVersions = new List<FileVersion>();
            if (readOnlyIterationIds != null && readOnlyIterationIds.Count > 0) {
                readOnlyVersions = Connectivity.Services.Item.FileAssociationManager.Instance.GetFileVersionsByIDs(ConnectionManager.Instance.Connection, readOnlyIterationIds);
            }
            IEnumerator<FileVersion> readOnlyEnum = readOnlyVersions.GetEnumerator();
            int readOnlyIndex = 0;
            while (readOnlyEnum.MoveNext()) {
                FileVersion fv = readOnlyEnum.Current;
                bool pinned = false;
                if (m_bAllowPinning) {
                    pinned = readOnlyPinnedValues[readOnlyIndex];
                }
                File attachedFile = fv.File;
                m_attachmentsPinnedHashtableReadOnly.Remove(attachedFile);
                m_attachmentsPinnedHashtableReadOnly[attachedFile] = pinned;
                readOnlyIndex++;
            }
            // The flag is raised around the rebuild so ValidatePropertyEdit and m_btnDetach_Click
            // do nothing while rows are replaced.
            m_bDataSourceChanging = true;
            OnContentChanged(m_attachmentsPinnedHashtableReadOnly);
            m_bDataSourceChanging = false;
            m_btnAttach.Enabled = false;
            m_btnDetach.Enabled = false;
        }

        private void ConfigureUI() {
            // View mode hides Attach and Detach outright, beyond CreateDataSource disabling them.
            if (ControlMode.VIEW_MODE == m_mode) {
                m_btnAttach.Visible = false;
                m_btnDetach.Visible = false;
            }
        }

        private void m_chkShowAllIterations_CheckedChanged(object sender, EventArgs e) {
            // Showing the slider moves the grid panel right by the slider's width and narrows it
            // by the same amount, e.g. slider 150 wide, grid Left 0 Width 600 becomes Left 150
            // Width 450; unchecking undoes it. Load starts from the hidden layout, so the two stay
            // balanced.
            if (m_chkShowAllIterations.Checked) {
                m_sliderPanel.Visible = true;
                m_gridPanel.Left += m_sliderPanel.Width;
                m_gridPanel.Width -= m_sliderPanel.Width;
                return;
            }
            m_sliderPanel.Visible = false;
            m_gridPanel.Left -= m_sliderPanel.Width;
            m_gridPanel.Width += m_sliderPanel.Width;
        }

        private void m_btnAttach_Click(object sender, EventArgs e) {
            // The dialog opens at the folder and file given to Populate.
            SelectVaultEntityWrapper.Settings settings = new SelectVaultEntityWrapper.Settings() {
                Title = Resource.IDS_ATTACHFILESDIALOGTITLE,
                CurrentFolder = m_folder,
                CurrentFile = m_file,
                UseDefaultFilters = true,
                DisplayRestrictionsFormAction = new Action<ArrayList>(DuplicateFileUtil.DisplayRestrictionsForm),
                PersistenceKey = "FileAttachmentsControl"
            };
            SelectVaultEntityWrapper selector = new SelectVaultEntityWrapper();
            SelectVaultEntityWrapper.Results results = selector.SelectVaultFiles(settings);
            if (!results.Cancelled) {
                FileVersion[] selectedVersions = results.GetSelectedFilesAsFileVersionArray();
                foreach (FileVersion selected in selectedVersions) {
                    FileVersion version = selected;
                    // A checked-out file is attached at the last entry of its version list instead
                    // of the selected version, when that list is not empty.
                    if (selected.File.CheckedOut) {
                        List<FileVersion> versions = RequestWrapper.GetFileVersionsRequestWrapper(selected.File, true);
                        if (versions != null && versions.Count > 0) {
                            version = versions[versions.Count - 1];
                        }
                    }
                    File attachedFile = version.File;
                    // The file is skipped only when this attached file already shows this version
                    // number. The same file at another version is replaced below.
                    if (m_attachmentsPinnedHashtable.ContainsKey(attachedFile)) {
                        bool alreadyAttached = false;
                        foreach (File existing in m_attachmentsPinnedHashtable.Keys) {
                            if (existing.Equals(attachedFile) && existing.FileVersion.VersionNumber == version.VersionNumber) {
                                alreadyAttached = true;
                                break;
                            }
                        }
                        if (alreadyAttached) {
                            continue;
                        }
                    }
                    // Remove then Add replaces the key with the File of the chosen version, so a
                    // new version of an attached file replaces the old one, unpinned. E.g. A at
                    // version 3 attached and A version 5 chosen: the row becomes A version 5 with
                    // pinned false.
                    if (m_attachmentsPinnedHashtable.ContainsKey(attachedFile)) {
                        m_attachmentsPinnedHashtable.Remove(attachedFile);
                        m_attachmentsPinnedHashtable.Add(attachedFile, false);
                    } else {
                        m_attachmentsPinnedHashtable.Add(attachedFile, false);
                    }
                    // Attaching again cancels an earlier detach, so CreateDataSource no longer
                    // strips the file.
                    if (m_detachmentsTempHashtable.ContainsKey(attachedFile)) {
                        m_detachmentsTempHashtable.Remove(attachedFile);
                    }
                }
                m_bDataSourceChanging = true;
                OnContentChanged(m_attachmentsPinnedHashtable);
                m_bDataSourceChanging = false;
                if (m_gridOptions.GetSelectedObjects().Count > 0) {
                    m_btnDetach.Enabled = true;
                } else {
                    m_btnDetach.Enabled = false;
                }
            }
            // Runs even when the dialog was cancelled, then copying the unchanged map.
            m_latestRevisionHash = new Dictionary<File, bool>(m_attachmentsPinnedHashtable);
        }

        private void m_btnDetach_Click(object sender, EventArgs e) {
            // Ignored while a rebuild is in progress.
            if (m_bDataSourceChanging) {
                return;
            }
            IList selectedObjects = m_gridOptions.GetSelectedObjects();
            if (selectedObjects != null) {
                // Each selected row is cast to FileVersionExplorerObject, the row type
                // OnContentChanged and the version swaps add.
                foreach (FileVersionExplorerObject explorerObject in selectedObjects) {
                    File detachedFile = explorerObject.FileVersion.File;
                    m_attachmentsPinnedHashtable.Remove(detachedFile);
                    // The detached file is remembered so reloading a revision in CreateDataSource
                    // does not bring it back.
                    if (!m_detachmentsTempHashtable.ContainsKey(detachedFile)) {
                        m_detachmentsTempHashtable.Add(detachedFile, false);
                    }
                }
                m_bDataSourceChanging = true;
                OnContentChanged(m_attachmentsPinnedHashtable);
                m_bDataSourceChanging = false;
                if (m_gridOptions.GetSelectedObjects().Count > 0) {
                    m_btnDetach.Enabled = true;
                } else {
                    m_btnDetach.Enabled = false;
                }
            }
            m_latestRevisionHash = new Dictionary<File, bool>(m_attachmentsPinnedHashtable);
        }

        private void FileAttachmentsControl_Load(object sender, EventArgs e) {
            // In the designer the explorer application is not touched and the layout is left as
            // designed.
            if (System.ComponentModel.LicenseManager.UsageMode == System.ComponentModel.LicenseUsageMode.Designtime) {
                return;
            }
            // Registration pairs with RemoveControl in Dispose.
            ExplorerApp.Application.ActiveControlManager.AddControl(this);
            // Starts with the slider hidden, matching the unchecked m_chkShowAllIterations; the
            // grid is widened over the slider's space.
            m_sliderPanel.Visible = false;
            m_gridPanel.Left -= m_sliderPanel.Width;
            m_gridPanel.Width += m_sliderPanel.Width;
            m_sliderControl.SelectedRevChanged += new SelectedRevChangedHandler(m_sliderControl_SelectedRevChanged);
        }

        /// <summary>
        /// Rebuilds the grid from a file-to-pinned map: a new property provider carrying the map
        /// and the current ReadOnly state becomes the grid context, with this control as its
        /// property editor so the IPropertyEditor members below decide editing.
        /// </summary>
        private void OnContentChanged(Dictionary<File, bool> attachmentsPinnedHashtable) {
            ItemFileAttachmentFormTypePropertyProvider provider = new ItemFileAttachmentFormTypePropertyProvider(attachmentsPinnedHashtable, true);
            provider.ReadOnly = ReadOnly;
            provider.ValueProvider.PropertyEditor = this;
            m_gridOptions.SetContext(provider, (string)null, true);
            ArrayList explorerObjects = new ArrayList();
            foreach (File attachedFile in attachmentsPinnedHashtable.Keys) {
                // Cloaked files get no row but stay in the map and in any snapshot copied from it,
                // so GetPinnedAttachments still reports them.
                if (!attachedFile.Cloaked) {
                    explorerObjects.Add(new FileVersionExplorerObject(attachedFile.FileVersion));
                }
            }
            m_gridOptions.AddObjects(explorerObjects);
            m_gridOptions.Apply();
        }

        /// <summary>
        /// Handles a user's move on the slider: sets the slider's revision with notification held
        /// off, passes the container the revision's 1-based index and reloads the grid for it.
        /// </summary>
        private void m_sliderControl_SelectedRevChanged(object sender, Connectivity.Services.Item.ItemRevision newItemRev) {
            m_sliderControl.DisableNotification = true;
            m_sliderControl.CurrentRevision = newItemRev;
            m_sliderControl.DisableNotification = false;
            m_parent.SetCurrentRevision(GetRevIndex(newItemRev.Revision));
            CreateDataSource();
            if (m_gridOptions.GetSelectedObjects().Count > 0) {
                m_btnDetach.Enabled = true;
                return;
            }
            m_btnDetach.Enabled = false;
        }

        /// <summary>
        /// Returns the 1-based position of Rev among the container's version labels, e.g. labels A,
        /// B, C and Rev B give 2. A label not in the list gives the count plus one, 4 here.
        /// </summary>
        private int GetRevIndex(string Rev) {
            int index = 1;
            foreach (string label in m_parent.VersionLabels()) {
                if (label == Rev) {
                    break;
                }
                index++;
            }
            return index;
        }

        private void OnAttachmentsGridView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e) {
            // Detach is enabled only for an editable revision with rows selected.
            if (!ReadOnly && m_gridOptions.GetSelectedObjects().Count > 0) {
                m_btnDetach.Enabled = true;
                return;
            }
            m_btnDetach.Enabled = false;
        }

        /// <summary>
        /// Reacts to the pinned checkbox and version combo while the value changes. Unchecking
        /// pinned swaps the row to the file's latest version, unpinned; choosing a number swaps it
        /// to that version from m_mapVersionToObject, pinned. Checking pinned yields no new version
        /// and changes nothing here.
        /// </summary>
        private void m_attachmentsGridView_CellValueChanging(object sender, CellValueChangedEventArgs e) {
            string fieldName = e.Column.FieldName;
            FileVersion oldVersion = null;
            FileVersion newVersion = null;
            bool pinned = false;
            if (fieldName == "Pinned{Internal}" && !(bool)e.Value) {
                FileVersionExplorerObject explorerObject = m_gridOptions.GetRowExplorerObject(e.RowHandle) as FileVersionExplorerObject;
                if (explorerObject != null) {
                    oldVersion = explorerObject.FileVersion;
                    newVersion = RequestWrapper.GetLatestFileVersionRequestWrapper(oldVersion.File, true);
                }
            } else if (fieldName == "VersionNumber") {
                FileVersionExplorerObject explorerObject = m_gridOptions.GetRowExplorerObject(e.RowHandle) as FileVersionExplorerObject;
                if (explorerObject != null) {
                    oldVersion = explorerObject.FileVersion;
                    // The key is the number's text, matching how InitializePropertyEdit filled the
                    // map.
                    newVersion = m_mapVersionToObject[e.Value.ToString()];
                    pinned = true;
                }
            }
            // Nothing changes when the row already holds that same FileVersion object.
            if (oldVersion != null && newVersion != null && !object.ReferenceEquals(oldVersion, newVersion)) {
                File newFile = newVersion.File;
                m_attachmentsPinnedHashtable.Remove(newFile);
                // The grid's property provider gets the same flag in its PinnedFilesHashtable
                // before the row is swapped.
                m_attachmentsPinnedHashtable[newFile] = pinned;
                ((ItemFileAttachmentFormTypePropertyProvider)m_gridOptions.Customizer.PropertyProvider).PinnedFilesHashtable[newFile] = pinned;
                m_gridOptions.ReplaceObject(new FileVersionExplorerObject(oldVersion), new FileVersionExplorerObject(newVersion), true);
                File oldFile = oldVersion.File;
                // The snapshot drops the old file and gains the new one with the same pinned flag.
                m_latestRevisionHash.Remove(oldFile);
                m_latestRevisionHash.Add(newFile, pinned);
            }
        }

        #endregion

        #region IPropertyEditor Members

        /// <summary>
        /// Read-only revisions allow no edits. The version column is editable only for a pinned
        /// file in the editable map, e.g. an unpinned row shows its version but cannot change it;
        /// other columns and files not in the map are editable.
        /// </summary>
        public bool IsPropertyEditable(IExplorerObject explorerObject, PropertyDefinition propDef) {
            if (ReadOnly) {
                return false;
            }
            if (propDef.SystemName == "VersionNumber") {
                File attachedFile = null;
                FileVersion version = null;
                if (explorerObject is FileExplorerObject) {
                    attachedFile = ((FileExplorerObject)explorerObject).File;
                    version = attachedFile.FileVersion;
                } else if (explorerObject is FileVersionExplorerObject) {
                    version = ((FileVersionExplorerObject)explorerObject).FileVersion;
                    attachedFile = version.File;
                }
                if (m_attachmentsPinnedHashtable.ContainsKey(attachedFile)) {
                    return Convert.ToBoolean(m_attachmentsPinnedHashtable[attachedFile]);
                }
            }
            return true;
        }

        /// <summary>
        /// Fills the version combo for one row with every version number of its file and rebuilds
        /// m_mapVersionToObject to match, so the map only describes the file whose cell was last
        /// opened. Rows other than FileVersionExplorerObject and non-combo editors are left alone.
        /// </summary>
        public void InitializePropertyEdit(IExplorerObject explorerObject, PropertyDefinition propDef, BaseEdit editor) {
            if (ReadOnly) {
                return;
            }
            FileVersionExplorerObject versionObject = explorerObject as FileVersionExplorerObject;
            if (versionObject == null) {
                return;
            }
            ComboBoxEdit comboEdit = editor as ComboBoxEdit;
            if (comboEdit == null) {
                return;
            }
            comboEdit.Properties.Items.Clear();
            m_mapVersionToObject.Clear();
            ArrayList versionNumbers = new ArrayList();
            List<FileVersion> versions = RequestWrapper.GetFileVersionsRequestWrapper(versionObject.FileVersion.File, true);
            foreach (FileVersion version in versions) {
                m_mapVersionToObject[version.VersionNumber.ToString()] = version;
                versionNumbers.Add(version.VersionNumber);
            }
            comboEdit.Properties.Items.AddRange(versionNumbers.ToArray());
        }

        /// <summary>
        /// Commits an edit. A version number of 0 or more swaps the row to that version and pins it
        /// when the number differs; the pinned column stores the new flag. Either way the latest
        /// snapshot is refreshed.
        /// </summary>
        public bool ValidatePropertyEdit(IExplorerObject explorerObject, PropertyDefinition propDef, object editValue, ref string errorText) {
            if (ReadOnly) {
                return false;
            }
            FileVersionExplorerObject versionObject = explorerObject as FileVersionExplorerObject;
            if (versionObject == null) {
                return false;
            }
            if (propDef.SystemName == "VersionNumber") {
                // Skipped while a rebuild is in progress.
                if (!m_bDataSourceChanging) {
                    int versionNumber = Convert.ToInt32(editValue);
                    if (versionNumber >= 0) {
                        FileVersion newVersion = m_mapVersionToObject[editValue.ToString()];
                        if (!object.ReferenceEquals(newVersion, versionObject.FileVersion)) {
                            if (newVersion.VersionNumber != versionObject.FileVersion.VersionNumber) {
                                File newFile = newVersion.File;
                                m_attachmentsPinnedHashtable.Remove(newFile);
                                m_attachmentsPinnedHashtable[newFile] = true;
                            }
                            FileVersionExplorerObject newObject = new FileVersionExplorerObject(newVersion);
                            m_gridOptions.ReplaceObject(versionObject, newObject, true);
                        }
                    }
                }
            } else if (propDef.SystemName == "Pinned{Internal}") {
                bool pinned = Convert.ToBoolean(editValue);
                File attachedFile = versionObject.FileVersion.File;
                m_attachmentsPinnedHashtable.Remove(attachedFile);
                m_attachmentsPinnedHashtable[attachedFile] = pinned;
            }
            // Edits are accepted unless the revision is read-only or the row is not a file
            // version.
            m_latestRevisionHash = new Dictionary<File, bool>(m_attachmentsPinnedHashtable);
            return true;
        }

        #endregion

        #region ActiveControlObject Members

        public ExplorerSelectionSet SelectionSet {
            get { return m_selectionSet; }
        }

        /// <summary>
        /// ActiveControlManager sees the grid control as this control, together with the driver's
        /// customizer and command providers.
        /// </summary>
        public System.Windows.Forms.Control Control {
            get { return m_attachmentsGridCtrl; }
        }

        public ICustomizer Customizer {
            get { return m_gridOptions.Customizer; }
        }

        public CommandProviderSet CommandProviders {
            get { return m_gridOptions.DefaultProviderSet; }
        }

        #endregion

        /// <summary>
        /// VIEW_MODE hides Attach and Detach and makes ReadOnly true for every revision; EDIT_MODE,
        /// the default, leaves ReadOnly to the revision shown.
        /// </summary>
        public enum ControlMode : int
        {
            VIEW_MODE = 1,
            EDIT_MODE = 2,
        }
    }
}
