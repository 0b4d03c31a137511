/*
 * Shows one item revision in a tabbed preview dialog that can be opened read-only, for editing or
 * for a new item, with its menu and toolbars filled from the command configuration when the form
 * loads. SetItemRevision only stores the revision until Load has run, then applies it, sets the
 * title and, outside new mode, seeds the compare-to item combo. The item combo and the revision
 * combo both lead to CompareItem, which looks the chosen label up in m_revisions and m_dates and
 * passes the revision, date and BOM type to the BOM control. Saving turns the BOM's child usages
 * into Dependencies, checks property compliance and closes with OK. Closing puts back the view
 * style group and watermark delegate that were active before the form changed them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.DataManagement.Client.Framework.Forms.Currency;
using Connectivity.Application.VaultBase;
using Connectivity.Common;
using Connectivity.Common.CommonDialog;
using Connectivity.Common.Utils;
using Connectivity.Explorer.Framework;
using Connectivity.Services.Item;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using Connectivity.Explorer.Document;

namespace Connectivity.Explorer.Item
{
    /// <summary>
    /// Summary description for EditCreateForm.
    /// </summary>
    [NoCancelButton]
    [NoAcceptButton]
    public class EditCreateForm : ExplorerDialog, IContextMenuProvider
    {
        /// <summary>
        /// Connects the form to the application's active-control manager. Customizer and command
        /// providers come from the form's tab control, while Control and Tag both return the form
        /// itself. The constructor registers one instance and OnClosing removes it.
        /// </summary>
        internal class EditCreateFormControlObject : ActiveControlObject
        {
            private EditCreateForm m_editCreateForm;

            public EditCreateFormControlObject(EditCreateForm editCreateForm)
            {
                m_editCreateForm = editCreateForm;
            }

            #region ICustomizer members
            #region ICustomizer Members

            public Connectivity.Explorer.Framework.ICustomizer Customizer
            {
                get { return m_editCreateForm.TabControl.Customizer; }
            }

            #endregion

            #endregion

            #region IExplorerAreaControl members

            public System.Windows.Forms.Control Control
            {
                get { return m_editCreateForm; }
            }
            #endregion

            #region IExplorerObject members
            public object Tag
            {
                get { return m_editCreateForm; }
            }
            #endregion

            #region IExplorerSelectionProvider members
            /// <summary>
            /// When the visible tab is not an explorer control, has no selection set, or is an
            /// ItemCoWhereUsedControl, a new one-entry selection holding the form's own revision is
            /// returned. Otherwise the visible control's own selection is passed through unchanged.
            /// </summary>
            public ExplorerSelectionSet SelectionSet
            {
                get
                {
                    ExplorerSelectionContainer selectionSet = new ExplorerSelectionContainer();
                    IExplorerControl viewControl = m_editCreateForm.TabControl.VisibleControl as IExplorerControl;
                    if (viewControl == null || viewControl.SelectionSet == null || viewControl is ItemCoWhereUsedControl)
                    {
                        selectionSet.Add(m_editCreateForm.GetItemRevision(), false);
                        return selectionSet;
                    }

                    return viewControl.SelectionSet;
                }
            }
            #endregion

            #region ICommandProvider members
            public CommandProviderSet CommandProviders
            {
                get { return m_editCreateForm.TabControl.CommandProviders; }
            }
            #endregion
        }

        /// <summary>
        /// Key under which Load stores the form in the command manager's dynamic context;
        /// ExitCommand reads it back to find the dialog it should close.
        /// </summary>
        public const string EditFormContext = "EditForm";

        /// <summary>
        /// Compare-to item numbers, most recently chosen first. AddItem and the search handler
        /// rebuild this list, moving a re-chosen number to the front instead of adding it twice.
        /// </summary>
        private System.Collections.Generic.List<string> m_compareItemNumber = new List<string>();

        private System.ComponentModel.IContainer components;

        private DevExpress.XtraBars.BarManager m_barManager;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.Bar m_MainBar;
        private DevExpress.XtraBars.Bar m_ToolBar;
        private DevExpress.XtraBars.Bar m_BOMToolBar;
        private ItemPreviewTabControl m_ItemPreviewTabControl;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox1;
        private DevExpress.XtraBars.Bar m_advancedBar;
        private ComponentMode m_mode;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit2;
        /// <summary>
        /// Written by SaveEdit: null when the BOM control returns no usage list, an empty list when
        /// the usage list is empty, and otherwise one dependency per child usage.
        /// </summary>
        private System.Collections.Generic.List<ItemIterationDependency> m_Dependencies;
        /// <summary>
        /// Revision the dialog currently shows. Only SetItemRevision assigns it, once loading is
        /// complete, and RefreshView replaces it with the re-edited revision in edit mode.
        /// </summary>
        private ItemRevisionExplorerObject m_ItemRevision = null;
        private ItemRevisionExplorerObject m_pendingItemRevision = null;  // The new item that is set before the modal dialog is shown.
        /// <summary>
        /// Becomes true at the end of EditCreateForm_Load; until then SetItemRevision only parks
        /// its argument in m_pendingItemRevision.
        /// </summary>
        private bool m_loadComplete = false;                     // State flag
        /// <summary>
        /// Read by CompareToRevision and by BomControl_BomSelection, which stops remembering BOM
        /// selections while this is non-null.
        /// </summary>
        private Connectivity.Services.Item.ItemRevision m_compareToRev = null;
        private ActiveControlObject m_activeControlObject = null;
        private CommandManager m_commandManager;
        /// <summary>
        /// Set after RefreshView has reloaded the revision in read-only or edit mode, and exposed
        /// to callers as IsRefreshed.
        /// </summary>
        private bool m_refresh = false;

        /// <summary>
        /// Revision selector found in Load by the command id "ItemEdit.BomCompareRevisionsEditor";
        /// its edit value is the label used as a key into m_revisions and m_dates.
        /// </summary>
        private DevExpress.XtraBars.BarEditItem m_compareEffectiveRevListBarItem;
        /// <summary>
        /// Compare-to item combo taken from the "ItemEdit.BomCompareEditor" bar item in Load; the
        /// six handlers attached there are detached again in Dispose.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox m_itemComboBox;
        /// <summary>
        /// Repository combo of the revision selector; PopulateItemEffectiveRevision fills it with
        /// the latest-revision label followed by released revision labels.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox m_itemRevisionsComboBox;
        /// <summary>
        /// Set by CloseUp with a value or by pressing Enter in the item combo; the next Leave
        /// consumes it and runs AddItem.
        /// </summary>
        private bool m_execute = false;
        /// <summary>
        /// Chooses which message HandleErrors shows when ResolveNamedObject cannot turn the typed
        /// item number into a revision.
        /// </summary>
        private enum ErrorType
        {
            EmptyItemNumber = 1,
            NoSuchItemRevision = 2
        }

        /// <summary>
        /// View style group that was active when the form was constructed; OnClosing restores it if
        /// the form's own group is still the active one.
        /// </summary>
        private ViewStyleManager.ViewStyleGroup m_preActiveGroup;
        /// <summary>
        /// Group that UpdateViewSelector last made active, compared against the manager's active
        /// group on closing.
        /// </summary>
        private ViewStyleManager.ViewStyleGroup m_currentActiveGroup;

        private ViewStyleManager ViewStyleManager
        {
            get { return ExplorerApp.ViewStyleManager; }
        }

        /// <summary>
        /// Last BOM selection whose context has a root, or null when there is none or a compare-to
        /// revision is set.
        /// </summary>
        private BomSelectionContext m_BomSelectionContext;

        /// <summary>
        /// Text of the compare-to item; AddItem resolves it to a revision, and an empty or unknown
        /// value raises an error message there.
        /// </summary>
        private string m_currentItem = String.Empty;
        /// <summary>
        /// Last revision label accepted by CompareItem; a selector value that is not a key of
        /// m_revisions is reset to this label.
        /// </summary>
        private string m_currentRevision = String.Empty;
        /// <summary>
        /// Set together with m_execute by CloseUp and Enter; while true, a plain Leave does not
        /// call AddItem. AddItem clears it first.
        /// </summary>
        private bool m_validateItem = false;
        /// <summary>
        /// Toggled by the Leave handler when the compare button is enabled and pressed, so that
        /// pressing Enter and then losing focus does not run AddItem twice.
        /// </summary>
        private bool m_loseFocusTag = false;
        /// <summary>
        /// Maps each revision label in the revision selector to its revision: the latest label to
        /// the latest revision, and each released label to the revision of that effective entry.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, ItemRevision> m_revisions = new Dictionary<string, ItemRevision>();
        /// <summary>
        /// Maps revision labels to comparison dates: the latest label to the time the list was
        /// built, and each released label to its effective date.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, DateTime> m_dates = new Dictionary<string, DateTime>();

        /// <summary>
        /// Global watermark delegate captured during Load; OnClosing writes it back if the global
        /// value has changed meanwhile.
        /// </summary>
        private DWFUtils.WatermarkDelegate m_storedWatermarkDelegate;
        /// <summary>
        /// Static, so shared by every instance: the constructor sets it to 1, and saving,
        /// cancelling and closing set it back to 0.
        /// </summary>
        public static int instanceCount;

        public EditCreateForm()
        {
            // Required for Windows Form Designer support
            InitializeComponent();
            instanceCount = 1;
            // Tracks BOM selections so m_BomSelectionContext follows the BOM tab while no
            // compare-to revision is set.
            m_ItemPreviewTabControl.BomControl.BomSelection
                += new BomSelectionEventHandler(BomControl_BomSelection);

            Bitmap buttonBitmap = FrameworkImages.GetImage(FrameworkImages.ImageIds32.icon_32_autodesk_vault) as Bitmap;
            // The form icon is built from a new HICON made from the bitmap; Icon.FromHandle does
            // not own that handle, which is why Dispose passes it to DestroyIcon.
            this.Icon = System.Drawing.Icon.FromHandle(buttonBitmap.GetHicon());

            // Set the appropriate help file name.
            this.HelpProductName = ExplorerApp.Application.HelpProductName;
            HelpKeyword = "item_rec_menu.htm";

            PopupMessageBarControl.Image = FrameworkImages.GetImage(FrameworkImages.ImageIds16.icon_16_lock);
            PopupMessageBarControl.Message = Resource.IDS_PERMISSIONS_CLOAKED_FILES_SHORT;
            PopupMessageBarControl.Click += new EventHandler(PopupMessageBarControl_Click);
            // Registers the adapter so the application sees this dialog's selection and commands
            // while it is open; OnClosing removes it again.
            m_activeControlObject = new EditCreateFormControlObject(this);
            Connectivity.Explorer.Framework.ExplorerApp.Application.ActiveControlManager.AddControl(m_activeControlObject);

            // The command manager wraps the bar manager here, but the bars are only populated
            // later, in EditCreateForm_Load.
            m_commandManager = new CommandManager(m_barManager);

            // Get the previous active group
            m_preActiveGroup = ViewStyleManager.ActiveGroup;
        }
        /// <summary>
        /// Set-only; PopulateItemEffectiveRevision reads the model back from the tab control and
        /// builds no revision list unless it is an ItemDataMgr.
        /// </summary>
        public IExplorerDataModel ExplorerDataModel
        {
            set { m_ItemPreviewTabControl.ExplorerDataModel = value; }
        }

        public ComponentMode Mode
        {
            get { return m_mode; }
        }

        #region Effective Rev List methods

        /// <summary>
        /// Returns the live dictionary rather than a copy, so its contents change each time
        /// PopulateItemEffectiveRevision runs.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, ItemRevision> EffectiveRevisions
        {
            get
            {
                return m_revisions;
            }
        }

        /// <summary>
        /// Looks the selector's current label up in m_dates: the latest label gives the time the
        /// list was built, a released label gives its effective date, and an unknown label gives
        /// the current time.
        /// </summary>
        public DateTime CompareDate
        {
            get
            {
                if (m_dates.ContainsKey(m_compareEffectiveRevListBarItem.EditValue.ToString()))
                {
                    return m_dates[m_compareEffectiveRevListBarItem.EditValue.ToString()];
                }

                return DateTime.Now;
            }
        }

        /// <summary>
        /// Only a value equal to the IDS_BOM_REVISION_LATEST text gives Latest; every other value,
        /// including each released revision label, gives Released.
        /// </summary>
        public BOMLinkAndRevisions.BOMType CompareType
        {
            get
            {
                if (!m_compareEffectiveRevListBarItem.EditValue.Equals(Resource.IDS_BOM_REVISION_LATEST))
                {
                    return BOMLinkAndRevisions.BOMType.Released;
                }

                return BOMLinkAndRevisions.BOMType.Latest;
            }
        }
        #endregion

        /// <summary>
        /// SetItemRevision reads m_mode to pick the tab control mode, the context menu provider and
        /// whether the compare combo is seeded, so the mode should be set before the revision is
        /// applied.
        /// </summary>
        public void SetMode(ComponentMode mode)
        {
            m_mode = mode;
        }

        /// <summary>
        /// Shows the given number on the general tab, but builds the title from m_ItemRevision,
        /// which must already be set. For item number 100 whose lifecycle definition is named
        /// Default, the title is "100 - Default - " followed by the IDS_ITEM text, plus
        /// IDS_READ_ONLY in read-only mode.
        /// </summary>
        public void SetDisplayNumber(string number)
        {
            m_ItemPreviewTabControl.GeneralControl.SetDisplayNumber(number);
            // Set the dialog title text.
            LifeCycleDefinition lcd = ItemDataMgr.Instance.GetLifeCycleDefinition(m_ItemRevision.ItemRevision.LifecycleID);
            this.Text = m_ItemRevision.ItemRevision.ItemNumber.ToString() + " - " + lcd.Name + " - " + Resource.IDS_ITEM;
            if (ComponentMode.OPEN_READONLY_MODE == m_mode)
            {
                this.Text += Resource.IDS_READ_ONLY;
            }
        }

        /// <summary>
        /// Builds the same title as SetDisplayNumber, but the general tab shows the revision's
        /// FullName instead of a caller-supplied number.
        /// </summary>
        public void SetDialogTitle()
        {
            m_ItemPreviewTabControl.GeneralControl.SetDisplayNumber(m_ItemRevision.ItemRevision.FullName);

            // Set the dialog title text.
            LifeCycleDefinition lcd = ItemDataMgr.Instance.GetLifeCycleDefinition(m_ItemRevision.ItemRevision.LifecycleID);
            this.Text = m_ItemRevision.ItemRevision.ItemNumber.ToString() + " - " + lcd.Name + " - " + Resource.IDS_ITEM;

            if (ComponentMode.OPEN_READONLY_MODE == m_mode)
            {
                this.Text += Resource.IDS_READ_ONLY;
            }
        }

        public ItemPreviewTabControl TabControl
        {
            get
            {
                return m_ItemPreviewTabControl;
            }
        }

        /// <summary>
        /// Null until SetItemRevision has run after Load; the control adapter's SelectionSet adds
        /// this value as a fallback selection.
        /// </summary>
        public ItemRevisionExplorerObject GetItemRevision()
        {
            return m_ItemRevision;
        }

        public ItemRevision CompareToRevision
        {
            get
            {
                return m_compareToRev;
            }
        }

        public bool IsRefreshed
        {
            get
            {
                return m_refresh;
            }
        }

        public List<ItemIterationDependency> Dependencies
        {
            get
            {
                return m_Dependencies;
            }
            set
            {
                m_Dependencies = value;
            }
        }

        /// <summary>
        /// Applies a revision to the dialog, or only remembers it if the form has not loaded yet.
        /// </summary>
        public void SetItemRevision(ItemRevisionExplorerObject revision)
        {
            // Before Load has populated the bars and wired the compare editors, the revision is
            // only stored; Load calls this method again with it.
            if (m_loadComplete == false)
            {
                m_pendingItemRevision = revision;   // Wait for load to complete.
                return;
            }

            m_ItemRevision = revision;

            // A null revision clears m_ItemRevision and leaves title, tabs and popup unchanged.
            if (m_ItemRevision != null)
            {
                SetDialogTitle();
                this.m_ItemPreviewTabControl.Mode = m_mode;
                // Only edit and new mode install the form as context menu provider, and
                // GetContextMenu here returns null.
                if (ComponentMode.EDIT_MODE == m_mode ||
                    ComponentMode.NEW_MODE == m_mode
                    )
                {
                    m_ItemPreviewTabControl.ContextMenuProvider = (IContextMenuProvider)this;
                }

                this.m_ItemPreviewTabControl.ItemRevision = revision;

                m_ItemRevision.Thumbnail = revision.Thumbnail;

                // Outside new mode, the item's own name becomes the compare-to text and AddItem
                // seeds the compare list and revision selector, unless the where-used view is the
                // visible tab.
                if (ComponentMode.NEW_MODE != m_mode)
                {
                    m_currentItem = m_ItemRevision.Name;
                    ContainerControl conLabel = TabControl.VisibleControl as ItemRevWhereUsedControl;
                    if (conLabel == null)
                    {
                        this.AddItem();
                    }
                }
                // The lock popup is shown only when the tab control reports cloaked files for this
                // revision, and hidden otherwise.
                if (m_ItemPreviewTabControl.FileCloaked())
                {
                    PopupMessageBarControl.Show();
                }
                else
                    PopupMessageBarControl.Hide();
            }
        }

        /// <summary>
        /// SaveEdit turns this list into Dependencies; a null result leaves Dependencies null.
        /// </summary>
        public List<ItemRevisionAndUsage> GetChildItemRevisionAndUsages()
        {
            return m_ItemPreviewTabControl.GetFinalIRUList();
        }

        protected override BarManager BarManager
        {
            get { return m_barManager; }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Detaches the handlers that Load attached to the item combo, and disposes the command
            // manager created in the constructor.
            if (disposing)
            {
                if (m_commandManager != null)
                    m_commandManager.Dispose();

                if (m_itemComboBox != null)
                {
                    m_itemComboBox.Enter -= new EventHandler(this.m_itemComboBox_Enter);
                    m_itemComboBox.Leave -= new EventHandler(this.m_itemComboBox_Leave);
                    m_itemComboBox.EditValueChanged -= new EventHandler(this.m_itemComboBox_EditValueChanged);
                    m_itemComboBox.CloseUp -= new CloseUpEventHandler(this.m_itemComboBox_CloseUp);
                    m_itemComboBox.KeyDown -= new System.Windows.Forms.KeyEventHandler(this.m_itemComboBox_KeyDown);
                    m_itemComboBox.ParseEditValue -= new ConvertEditValueEventHandler(this.m_itemComboBox_ParseEditValue);
                }

                if (components != null)
                {
                    components.Dispose();
                }

                // Releases the HICON created in the constructor for the form icon.
                PInvoke.DestroyIcon(this.Icon.Handle);
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditCreateForm));
            this.m_barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.m_MainBar = new DevExpress.XtraBars.Bar();
            this.m_ToolBar = new DevExpress.XtraBars.Bar();
            this.m_BOMToolBar = new DevExpress.XtraBars.Bar();
            this.m_advancedBar = new DevExpress.XtraBars.Bar();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.repositoryItemComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemTextEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.m_ItemPreviewTabControl = new Connectivity.Explorer.Item.ItemPreviewTabControl();
            ((System.ComponentModel.ISupportInitialize)(this.m_barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).BeginInit();
            this.SuspendLayout();
            // 
            // m_barManager
            // 
            this.m_barManager.AllowCustomization = false;
            this.m_barManager.AllowQuickCustomization = false;
            this.m_barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.m_MainBar,
            this.m_ToolBar,
            this.m_BOMToolBar,
            this.m_advancedBar});
            this.m_barManager.DockControls.Add(this.barDockControlTop);
            this.m_barManager.DockControls.Add(this.barDockControlBottom);
            this.m_barManager.DockControls.Add(this.barDockControlLeft);
            this.m_barManager.DockControls.Add(this.barDockControlRight);
            this.m_barManager.Form = this;
            this.m_barManager.MainMenu = this.m_MainBar;
            this.m_barManager.MaxItemId = 85;
            this.m_barManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemComboBox1,
            this.repositoryItemTextEdit1,
            this.repositoryItemTextEdit2});
            // 
            // m_MainBar
            // 
            this.m_MainBar.BarName = "Main";
            this.m_MainBar.DockCol = 0;
            this.m_MainBar.DockRow = 0;
            this.m_MainBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.m_MainBar.OptionsBar.DisableClose = true;
            this.m_MainBar.OptionsBar.DisableCustomization = true;
            this.m_MainBar.OptionsBar.DrawDragBorder = false;
            this.m_MainBar.OptionsBar.MultiLine = true;
            this.m_MainBar.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.m_MainBar, "m_MainBar");
            // 
            // m_ToolBar
            // 
            this.m_ToolBar.BarName = "Custom 2";
            this.m_ToolBar.DockCol = 0;
            this.m_ToolBar.DockRow = 1;
            this.m_ToolBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            resources.ApplyResources(this.m_ToolBar, "m_ToolBar");
            // 
            // m_BOMToolBar
            // 
            this.m_BOMToolBar.BarName = "Custom 3";
            this.m_BOMToolBar.DockCol = 1;
            this.m_BOMToolBar.DockRow = 2;
            this.m_BOMToolBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            resources.ApplyResources(this.m_BOMToolBar, "m_BOMToolBar");
            // 
            // m_advancedBar
            // 
            this.m_advancedBar.BarName = "Advanced";
            this.m_advancedBar.DockCol = 0;
            this.m_advancedBar.DockRow = 2;
            this.m_advancedBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            resources.ApplyResources(this.m_advancedBar, "m_advancedBar");
            // 
            // barDockControlTop
            // 
            this.m_helpProviderDialog.SetShowHelp(this.barDockControlTop, ((bool)(resources.GetObject("barDockControlTop.ShowHelp"))));
            // 
            // barDockControlBottom
            // 
            this.m_helpProviderDialog.SetShowHelp(this.barDockControlBottom, ((bool)(resources.GetObject("barDockControlBottom.ShowHelp"))));
            // 
            // barDockControlLeft
            // 
            this.m_helpProviderDialog.SetShowHelp(this.barDockControlLeft, ((bool)(resources.GetObject("barDockControlLeft.ShowHelp"))));
            // 
            // barDockControlRight
            // 
            this.m_helpProviderDialog.SetShowHelp(this.barDockControlRight, ((bool)(resources.GetObject("barDockControlRight.ShowHelp"))));
            // 
            // repositoryItemComboBox1
            // 
            resources.ApplyResources(this.repositoryItemComboBox1, "repositoryItemComboBox1");
            this.repositoryItemComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.repositoryItemComboBox1.Name = "repositoryItemComboBox1";
            this.repositoryItemComboBox1.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // repositoryItemTextEdit1
            // 
            resources.ApplyResources(this.repositoryItemTextEdit1, "repositoryItemTextEdit1");
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // repositoryItemTextEdit2
            // 
            resources.ApplyResources(this.repositoryItemTextEdit2, "repositoryItemTextEdit2");
            this.repositoryItemTextEdit2.Name = "repositoryItemTextEdit2";
            // 
            // m_ItemPreviewTabControl
            // 
            resources.ApplyResources(this.m_ItemPreviewTabControl, "m_ItemPreviewTabControl");
            this.m_ItemPreviewTabControl.Name = "m_ItemPreviewTabControl";
            this.m_helpProviderDialog.SetShowHelp(this.m_ItemPreviewTabControl, ((bool)(resources.GetObject("m_ItemPreviewTabControl.ShowHelp"))));
            // 
            // EditCreateForm
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.m_ItemPreviewTabControl);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.m_helpProviderDialog.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.KeyPreview = true;
            this.Name = "EditCreateForm";
            this.PersistLocation = true;
            this.m_helpProviderDialog.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.Load += new System.EventHandler(this.EditCreateForm_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.OnClosing);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.EditCreateForm_KeyPress);
            ((System.ComponentModel.ISupportInitialize)(this.m_barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region Command handler code
        /// <summary>
        /// Meets IContextMenuProvider without offering a menu.
        /// </summary>
        public PopupMenu GetContextMenu()
        {
            return null;
        }

        /// <summary>
        /// Reloads the shown revision from the server. In new mode neither branch runs, so nothing
        /// happens.
        /// </summary>
        public void RefreshView()
        {
            ItemDataMgr dataMgr = GetItemDataMgr();
            if (dataMgr != null)
            {
                // Read-only: clears user-defined property definitions, syncs the revision to the
                // server tip, refreshes the BOM and applies the synced revision again.
                if (m_mode.Equals(ComponentMode.OPEN_READONLY_MODE))
                {
                    dataMgr.PropertyManager.ClearUserDefinedPropertyDefinitions();
                    ItemRevision itemRevision = dataMgr.SyncToServerTip(m_ItemRevision.ItemRevision);

                    m_ItemPreviewTabControl.BomControl.Refresh();
                    SetItemRevision(new ItemRevisionExplorerObject(itemRevision));
                    m_refresh = true;
                }
                else
                    if (m_mode.Equals(ComponentMode.EDIT_MODE))
                {
                    // With unsaved edits the user must choose Yes to continue; No or Cancel
                    // returns and keeps the edits.
                    if (m_ItemPreviewTabControl.IsDirty())
                    {

                        string message = Resource.IDS_REFRESH_DATA_LOSS_MESSAGE;
                        string caption = Resource.IDS_WARNING_TITLE;
                        DialogResult result = Autodesk.DataManagement.Client.Framework.Forms.Library.ShowMessage(message, caption, ButtonConfiguration.YesNoCancel);
                        if (result == DialogResult.No || result == DialogResult.Cancel)
                        {
                            return;
                        }
                    }
                    // The synced revision is opened for editing only after the current revision
                    // has been cached and its iteration deleted; the BOM and general data are then
                    // refreshed from the new editable revision before it replaces m_ItemRevision.
                    dataMgr.PropertyManager.ClearUserDefinedPropertyDefinitions();
                    ItemRevision syncItemRev = dataMgr.SyncToServerTip(m_ItemRevision.ItemRevision);
                    TabControl.GeneralControl.RevisionInitialized = false;
                    dataMgr.AddItemRevisionToCache(m_ItemRevision.ItemRevision);
                    dataMgr.DeleteItemIteration(m_ItemRevision.ItemRevision);
                    ItemRevision editedRev = dataMgr.EditItemRevision(syncItemRev);
                    TabControl.BomControl.RefreshData(editedRev);
                    RefreshGeneralData(editedRev);
                    m_ItemRevision = new ItemRevisionExplorerObject(editedRev);


                    TabControl.GeneralControl.RefreshData();
                    SetItemRevision(m_ItemRevision);
                    m_refresh = true;
                }
            }
        }

        /// <summary>
        /// Saves, checks property compliance and closes with OK; any stop before the end leaves the
        /// dialog open.
        /// </summary>
        public void SaveAndClose()
        {
            SaveEdit();
            // An error while committing BOM edits in SaveEdit stops here, so the user can correct
            // the BOM in place.
            if (m_ItemPreviewTabControl.BomControl.EditError)
            {
                return;
            }

            bool isPropertyCompliant = true;
            string reason = string.Empty;
            // Only reflect changes on property compliance based on latest revision (m_ItemRevison)
            // since history items can't be modified anyway
            using (new CurrentCursorChanger(Cursors.WaitCursor))
            {  // Make sure status strip gets updated before continuing with the operation
                // Property compliance is checked only for the editable revision in m_ItemRevision,
                // after its properties are updated, under a wait cursor.
                TabControl.GeneralControl.UpdateItemPropertiesForEditableRev(m_ItemRevision.ItemRevision);

                isPropertyCompliant = ItemUI.IsValidRevision(m_ItemRevision, out reason);
            }
            if (!isPropertyCompliant)
            {
                // Lists the one item number with its reason. OK carries on with the save, while No
                // or Cancel returns without closing.
                RestrictionsDialog errorDialog = new RestrictionsDialog(new System.Collections.ArrayList() { new Connectivity.Explorer.Framework.RestrictionsDialog.RestrictionReasonPair(m_ItemRevision.ItemRevision.ItemNumber, reason) });
                errorDialog.Type = RestrictionsDialog.DialogType.YesNo;
                errorDialog.Buttons = RestrictionsDialog.ButtonConfiguration.OK_Cancel;
                errorDialog.SetMessagesExplicit(
                                                Resource.IDS_WARNING_PROPERTY_COMPLIANCE_TITLE,
                                                Resource.IDS_ITEM_WARNING_PROPERTY_COMPLIANCE_INFO,
                                                Resource.IDS_WARNING_PROPERTY_COMPLIANCE_QUESTION,
                                                Resource.IDS_ITEM_WARNING_PROPERTY_COMPLIANCE_LIST);
                DialogResult result = errorDialog.ShowDialog();
                if (result == DialogResult.No || result == DialogResult.Cancel)
                {
                    return;
                }
            }

            // The OK result makes OnClosing skip its data-loss prompt, which applies only to a
            // Cancel result.
            DialogResult = System.Windows.Forms.DialogResult.OK;
            instanceCount = 0;
            this.Close();
        }

        /// <summary>
        /// Commits general tab changes and rebuilds Dependencies from the BOM's child usages,
        /// without closing the form.
        /// </summary>
        public void SaveEdit()
        {
            this.m_ItemPreviewTabControl.GeneralControl.SaveChanges();
            // The flag is reset before Focus, so the check below sees only an error raised after
            // this point, such as one from an in-place BOM editor losing focus.
            this.m_ItemPreviewTabControl.BomControl.EditError = false;
            this.Focus();

            if (m_ItemPreviewTabControl.BomControl.EditError)
            {
                // Leave edit window open to provide opportunity
                // to any in-place editor changes made to bom item properties.
                return;
            }

            List<ItemIterationDependency> dependencies = null;
            List<ItemRevisionAndUsage> iruList = GetChildItemRevisionAndUsages();

            // Each child becomes a dependency from this revision's iteration to the child's
            // iteration, carrying usage, BOM order and static flag; three children give three
            // dependencies.
            if (iruList != null && iruList.Count > 0)
            {
                dependencies = new List<ItemIterationDependency>();
                foreach (ItemRevisionAndUsage iru in iruList)
                {
                    ItemIterationDependency itemIterationDependency = new ItemIterationDependency(m_ItemRevision.ItemRevision.IterationID, iru.ItemRevision.IterationID, null, iru.Usage, iru.BOMOrder, iru.IsStatic);
                    dependencies.Add(itemIterationDependency);
                }
            }
            else if (iruList != null)
            {
                // An empty usage list gives an empty dependency list rather than null.
                dependencies = new List<ItemIterationDependency>();
            }

            // Preferences are saved here for the save path; OnClosing saves them separately when
            // the dialog is cancelled.
            m_ItemPreviewTabControl.SaveSyncPreferences();
            this.Dependencies = dependencies;

            // In new mode the general tab values are also written into the item's properties.
            if (m_mode == ComponentMode.NEW_MODE)
            {
                GeneralControl generalControl = m_ItemPreviewTabControl.GeneralControl;
                generalControl.UpdateItemProperties();
            }
        }

        #region Effective Rev List methods

        /// <summary>
        /// Rebuilds the revision selector and both label dictionaries for the given item. With a
        /// latest revision and released revisions A and B, the selector lists the latest label,
        /// then the revision text followed by " A", then " B".
        /// </summary>
        private void PopulateItemEffectiveRevision(ItemRevision currentItemRev)
        {
            m_itemRevisionsComboBox.BeginUpdate();
            m_itemRevisionsComboBox.Items.Clear();
            m_revisions.Clear();
            m_dates.Clear();

            ItemDataMgr dataMgr = m_ItemPreviewTabControl.ExplorerDataModel as ItemDataMgr;
            // Without an ItemDataMgr the selector and both dictionaries stay empty.
            if (dataMgr == null)
            {
                m_itemRevisionsComboBox.EndUpdate();
                return;
            }

            ItemRevision latestRev = dataMgr.GetLatestRev(currentItemRev);
            if (latestRev != null)
            {
                m_revisions.Add(Resource.IDS_BOM_REVISION_LATEST, latestRev);
                m_itemRevisionsComboBox.Items.Add(Resource.IDS_BOM_REVISION_LATEST);
                m_dates.Add(Resource.IDS_BOM_REVISION_LATEST, DateTime.Now);
            }

            // The change handler is detached while the first entry is selected, so filling the
            // list does not run CompareItem. That entry is then stored as m_currentRevision.
            if (m_compareEffectiveRevListBarItem != null && m_itemRevisionsComboBox.Items.Count > 0)
            {
                m_compareEffectiveRevListBarItem.EditValueChanged -= new EventHandler(m_compareEffectiveRevListBarItem_EditValueChanged);
                m_compareEffectiveRevListBarItem.EditValue = m_itemRevisionsComboBox.Items[0];
                m_compareEffectiveRevListBarItem.EditValueChanged += new EventHandler(m_compareEffectiveRevListBarItem_EditValueChanged);

                m_currentRevision = m_compareEffectiveRevListBarItem.EditValue.ToString();
            }

            EffectiveRevisionCollection releasedRevisions = dataMgr.GetReleasedRevisionsByItemMasterId(currentItemRev.MasterID);
            // With no released revisions, only the latest entry, if any, is offered.
            if (releasedRevisions == null || releasedRevisions.EffectiveRevisions == null || releasedRevisions.EffectiveRevisions.Count == 0)
            {
                m_itemRevisionsComboBox.EndUpdate();
                return;
            }

            string newCustomFormat = Resource.IDS_REVISION;
            string key;
            // Dates are keyed by each entry's RevisionDisplay; a later entry with the same key
            // overwrites the earlier date.
            foreach (BOMEffectiveRevision er in releasedRevisions.EffectiveRevisions)
            {
                key = newCustomFormat + " " + er.RevisionDisplay;
                m_dates[key] = er.EffectiveDate;
            }

            // Check to see if we have any released items
            for (int i = 0; i < releasedRevisions.EffectiveRevisions.Count; i++)
            {
                BOMEffectiveRevision effectiveRevision = releasedRevisions.EffectiveRevisions[i];
                ItemRevision newItemRevision = dataMgr.GetItemRevisionByIterationID(effectiveRevision.ItemIterationId);
                key = newCustomFormat + " " + newItemRevision.Revision;
                if (m_revisions.ContainsKey(key))
                    m_revisions.Remove(key);
                m_revisions.Add(key, newItemRevision);   // Go ahead and add all the rev objects in case needed later

                if (!m_itemRevisionsComboBox.Items.Contains(key))
                {
                    m_itemRevisionsComboBox.Items.Add(key);
                }
            }

            m_itemRevisionsComboBox.EndUpdate();
        }

        #endregion

        #endregion

        #region Utility methods
        /// <summary>
        /// Prefers the data model of the main explorer view, and falls back to ItemDataMgr.Instance
        /// when the view is not a data provider or returns some other model type.
        /// </summary>
        private ItemDataMgr GetItemDataMgr()
        {
            ItemDataMgr dataMgr = null;
            IExplorerDataProvider dataProvider = Connectivity.Explorer.Framework.ExplorerApp.Application.ExplorerForm.ViewControl as IExplorerDataProvider;
            IExplorerDataModel dataModel = null;
            if (dataProvider != null)
            {
                dataModel = dataProvider.DataModel(typeof(ItemDataMgr));
                dataMgr = dataModel as ItemDataMgr;
            }
            if (dataMgr == null)
            {
                dataMgr = ItemDataMgr.Instance;
            }

            return dataMgr;
        }

        /// <summary>
        /// While a compare-to revision is set, BOM selections are discarded; otherwise a context is
        /// kept only when it has a root.
        /// </summary>
        private void BomControl_BomSelection(object sender, BomSelectionEventArgs e)
        {
            if (m_compareToRev != null)
            {
                m_BomSelectionContext = null;
                return;
            }

            if (e.Context != null && e.Context.Root != null)
            {
                m_BomSelectionContext = e.Context;
            }
            else
            {
                m_BomSelectionContext = null;
            }
        }

        #region CompareToItem Effective Rev List event handler methods
        /// <summary>
        /// Any change of the revision selector re-runs the comparison with the new label.
        /// </summary>
        private void m_compareEffectiveRevListBarItem_EditValueChanged(Object sender, EventArgs e)
        {
            CompareItem();
        }
        #endregion

        /// <summary>
        /// Closes with Cancel, so OnClosing can still ask about unsaved edits and may keep the form
        /// open.
        /// </summary>
        private void CloseForm()
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            instanceCount = 0;
            this.Close();
        }

        /// <summary>
        /// Handles closing by any route: it may ask about unsaved edits, and then unregisters the
        /// form and puts back shared state.
        /// </summary>
        private void OnClosing(object sender, CancelEventArgs e)
        {
            // The data-loss prompt appears only for a Cancel result with unsaved edits in any mode
            // other than new and read-only. Yes saves through SaveAndClose, No closes and discards
            // the edits, and Cancel keeps the form open.
            if (m_ItemPreviewTabControl.IsDirty() && DialogResult.Equals(System.Windows.Forms.DialogResult.Cancel) && !m_mode.Equals(ComponentMode.NEW_MODE) && !m_mode.Equals(ComponentMode.OPEN_READONLY_MODE))
            {
                string message = Resource.IDS_DATA_LOSS_MESSAGE;
                string caption = Resource.IDS_AUTODESK_PS_TITLE;
                DialogResult result = MessageBox.Show(message, caption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation);
                if (result == DialogResult.Cancel)
                {
                    e.Cancel = true;
                    return;
                }
                else if (result == DialogResult.Yes)
                {
                    SaveAndClose();
                    // Saving can stop on a BOM error or a declined compliance warning; the result
                    // is then not OK and the close is cancelled.
                    if (this.DialogResult != System.Windows.Forms.DialogResult.OK)
                    {
                        e.Cancel = true;
                        return;
                    }
                }
            }
            if (DialogResult.Equals(System.Windows.Forms.DialogResult.Cancel))
            {
                // when we cancel the dialog, the ISyncPreferences providers on the tab
                // control will not call save.  Here we'll save settings for the enclosed
                // controls so they cache the user settings before closing.
                m_ItemPreviewTabControl.SaveSyncPreferences();
            }

            // The saved group is restored only if the form's own group is still active, so a group
            // that changed after the form set its own is left alone.
            Connectivity.Explorer.Framework.ExplorerApp.Application.ActiveControlManager.RemoveControl(m_activeControlObject);
            if (ViewStyleManager.ActiveGroup == m_currentActiveGroup)
            {
                ViewStyleManager.ActiveGroup = m_preActiveGroup;
            }
            instanceCount = 0;
            // here is the place to properly dispose of control object and what other other control objects might depend on.
            this.m_ItemPreviewTabControl.Deactivate();
            // Puts back the watermark delegate captured in Load if something replaced it while the
            // dialog was open.
            if (DWFUtils.WatermarkInfoDelegate != m_storedWatermarkDelegate)
            {
                DWFUtils.WatermarkInfoDelegate = m_storedWatermarkDelegate;
            }
        }
        /// <summary>
        /// Loads the revision's primary and thumbnail file associations over the current
        /// connection, then refreshes modified user-defined properties only when the revision is
        /// the latest version.
        /// </summary>
        public void RefreshGeneralData(ItemRevision itemRev)
        {
            ItemDataMgr mgr = GetItemDataMgr();
            if (mgr != null)
            {
                itemRev.GetFileAssociations(ConnectionManager.Instance.Connection,
                    Connectivity.Services.Item.FileAssociation.AssociationType.Primary);
                itemRev.GetFileAssociations(ConnectionManager.Instance.Connection,
                    Connectivity.Services.Item.FileAssociation.AssociationType.ThumbNail);

            }
            if (mgr.IsLatestVersion(itemRev))
            {
                this.m_ItemPreviewTabControl.GeneralControl.RefreshModifiedUDP(itemRev);
            }
        }
        #endregion

        #region EditCreateForm events
        /// <summary>
        /// KeyPreview is on, so the form sees these keys before its controls. Escape closes the
        /// form, and Enter sends Tab, so Enter moves to the next field.
        /// </summary>
        private void EditCreateForm_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Escape)
            {
                this.Close();
                e.Handled = true;
            }

            if (e.KeyChar == (char)Keys.Enter)
            {
                SendKeys.Send("{TAB}");
                e.Handled = true;
            }
        }

        /// <summary>
        /// Fills the menu and toolbars, finds the compare and view editors, wires their events, and
        /// then applies any revision that arrived before loading.
        /// </summary>
        private void EditCreateForm_Load(object sender, System.EventArgs e)
        {
            // Save this dialog form object in the command manager dynamic context for handlers to use.
            m_commandManager.DynamicContext.Add(EditFormContext, this);

            // Each bar is filled from a named section of the command configuration; the
            // FindBarItem calls below find only items created here.
            m_commandManager.PopulateMenu(this.m_MainBar, ExplorerApp.Application.CommandConfiguration, "ItemEdit.DialogMenu");

            m_commandManager.PopulateToolbar(this.m_ToolBar, ExplorerApp.Application.CommandConfiguration, "ItemEdit.MainToolbar");
            m_commandManager.PopulateToolbar(this.m_advancedBar, ExplorerApp.Application.CommandConfiguration, "ItemEdit.AdvancedToolbar");
            m_commandManager.PopulateToolbar(this.m_BOMToolBar, ExplorerApp.Application.CommandConfiguration, "ItemEdit.BomItemToolbar");

            // The revision selector's change handler is attached only when the bar item exists;
            // m_itemRevisionsComboBox is its repository combo.
            m_compareEffectiveRevListBarItem = m_commandManager.FindBarItem("ItemEdit.BomCompareRevisionsEditor") as BarEditItem;
            if (m_compareEffectiveRevListBarItem != null)
            {
                m_itemRevisionsComboBox = m_compareEffectiveRevListBarItem.Edit as RepositoryItemComboBox;
                m_compareEffectiveRevListBarItem.EditValueChanged += new EventHandler(m_compareEffectiveRevListBarItem_EditValueChanged);
            }

            BarEditItem item = m_commandManager.FindBarItem("ItemEdit.ViewSelector") as BarEditItem;
            if (item != null)
            {
                item.EditValueChanged += new EventHandler(m_viewSelector_EditValueChanged);
            }

            // The view selector starts with the view style group of the BOM control type.
            UpdateViewSelector(typeof(ItemRevBomControl));

            // The compare command receives the revision selector as its editor.
            BOMCompareCommand bomCompareCommand = m_commandManager.FindExplorerCommand("ItemEdit.BomCompare") as BOMCompareCommand;
            if (bomCompareCommand != null)
            {
                bomCompareCommand.Editor = m_compareEffectiveRevListBarItem;
            }

            BarEditItem itemBtn = m_commandManager.FindBarItem("ItemEdit.BomCompareEditor") as BarEditItem;
            if (itemBtn != null)
            {
                m_itemComboBox = itemBtn.Edit as RepositoryItemComboBox;
                if (m_itemComboBox != null)
                {
                    m_itemComboBox.NullText = Resource.IDS_GOTO_ITEM_NULLTEXT;
                    m_itemComboBox.Enter += new EventHandler(m_itemComboBox_Enter);
                    m_itemComboBox.Leave += new EventHandler(m_itemComboBox_Leave);
                    m_itemComboBox.EditValueChanged += new EventHandler(m_itemComboBox_EditValueChanged);
                    m_itemComboBox.CloseUp += new CloseUpEventHandler(m_itemComboBox_CloseUp);
                    m_itemComboBox.KeyDown += new System.Windows.Forms.KeyEventHandler(m_itemComboBox_KeyDown);
                    m_itemComboBox.ParseEditValue += new ConvertEditValueEventHandler(m_itemComboBox_ParseEditValue);
                }
            }

            // The Find button opens an item search whose result becomes the compare-to item.
            BarButtonItem barItem = m_commandManager.FindBarItem("ItemEdit.Find") as BarButtonItem;
            if (barItem != null)
            {
                barItem.ItemClick += new ItemClickEventHandler(m_btnCompareItemSearch_ItemClick);
            }

            m_storedWatermarkDelegate = DWFUtils.WatermarkInfoDelegate;
            // If there were proxy objects set, use them
            m_loadComplete = true;
            // Replays the revision that SetItemRevision stored before loading, then clears it so
            // it is not applied again.
            if (m_pendingItemRevision != null)
            {
                SetItemRevision(m_pendingItemRevision);
            }
            m_pendingItemRevision = null;
        }

        /// <summary>
        /// Activates the view style group for the given type and refills the view selector. The
        /// list holds stock styles, then custom styles, then the define-custom-views text entry.
        /// </summary>
        private void UpdateViewSelector(Type selectionType)
        {
            BarEditItem editor = m_commandManager.FindBarItem("ItemEdit.ViewSelector") as BarEditItem;

            if (editor == null)
                return;

            // A null group leaves the selector empty with no value, but it still becomes the
            // active group and is recorded for OnClosing.
            ViewStyleManager.ViewStyleGroup group = ViewStyleManager.GetGroup(selectionType, false);
            ViewStyleManager.ActiveGroup = group;

            // keep track of the current active group, so it could be set to the original on closing
            m_currentActiveGroup = group;
            RepositoryItemComboBox editItems = (RepositoryItemComboBox)editor.Edit;
            editItems.Items.Clear();
            editor.EditValue = null;

            if (group != null)
            {
                foreach (ViewStyleManager.ViewStyleDefinition sds in group.StockStyles)
                {
                    editItems.Items.Add(sds);
                }

                foreach (ViewStyleManager.ViewStyleDefinition cws in group.Styles)
                {
                    editItems.Items.Add(cws);
                }

                // Add 'Define Custom Views' item
                editItems.Items.Add(Resource.IDS_EDITCREATEFORM_DEFINECUSTOMVIEWS_NAME);

                // The BOM control's current style is selected when it is in the list; otherwise
                // the group default is selected.
                if (TabControl.BomControl.BomTreeViewStyle != null && 
                    editItems.Items.Contains(TabControl.BomControl.BomTreeViewStyle))
                {
                    editor.EditValue = TabControl.BomControl.BomTreeViewStyle;
                }
                else
                {
                    editor.EditValue = group.DefaultStyle;
                }

                editItems.Enabled = true;
            }
        }


        // Updates the combo box with any new items.
        private void UpdateComparedItemCombox()
        {
            // Appends the persisted, frequently compared numbers that are not in
            // m_compareItemNumber after the current entries. With A and B listed and persisted
            // numbers B and C, only C is appended.
            List<string> itemNumbers = FrequentlyComparedItemNumbers.Instance().ItemNumbers;

            // Check all the compatable item numbers to see if they are already in the comparedItem list.
            m_itemComboBox.BeginUpdate();
            foreach (string num in itemNumbers)
            {
                if ( !m_compareItemNumber.Contains(num) )
                {
                    m_itemComboBox.Items.Add(num);
                }
            }
            m_itemComboBox.EndUpdate();
        }

        /// <summary>
        /// Reacts to the view selector: a style definition is applied to the BOM, while the string
        /// entry opens the custom views dialog.
        /// </summary>
        private void m_viewSelector_EditValueChanged(object sender, EventArgs e)
        {
            BarEditItem editor = m_commandManager.FindBarItem("ItemEdit.ViewSelector") as BarEditItem;

            if (editor == null)
                return;

            if (editor.EditValue as Connectivity.Explorer.Framework.ViewStyleManager.ViewStyleDefinition != null)
            {
                // Handle changed view
                ViewStyleChangedEventArgs args = new ViewStyleChangedEventArgs();
                args.AddChangedView(editor.EditValue as Connectivity.Explorer.Framework.ViewStyleManager.ViewStyleDefinition, ChangeViewType.Apply);
                m_ItemPreviewTabControl.BomControl.OnViewStyleChanged(args, editor.EditValue as Connectivity.Explorer.Framework.ViewStyleManager.ViewStyleDefinition);
            }
            else if (editor.EditValue is string)
            {
                // The selector is refilled before the dialog opens, so the text entry is no longer
                // the selected value.
                UpdateViewSelector(typeof(ItemRevBomControl));

                ManageCustomViewsForm manageViewForm = new ManageCustomViewsForm();
                manageViewForm.Customizer = m_ItemPreviewTabControl.BomControl.Customizer;
                manageViewForm.ShowDialog();

                // Nothing more happens unless the dialog created a style or reports changes, and
                // at least one changed style is listed.
                if (manageViewForm.LastNewStyle != null || manageViewForm.Dirty)
                {
                    if (manageViewForm.ChangedViewStyles.Count > 0)
                    {
                        // When the last new style was renamed, that style is applied with the full
                        // change set; otherwise the selector is refilled and the BOM's current
                        // style, or null, is applied.
                        if (manageViewForm.LastNewStyle != null && manageViewForm.ChangedViewStyles.Contains(manageViewForm.LastNewStyle)
                            && ((ChangeViewType)manageViewForm.ChangedViewStyles[manageViewForm.LastNewStyle]).Equals(ChangeViewType.Rename))
                        {
                            m_ItemPreviewTabControl.BomControl.OnViewStyleChanged(new ViewStyleChangedEventArgs(manageViewForm.ChangedViewStyles), manageViewForm.LastNewStyle);

                            UpdateViewSelector(typeof(ItemRevBomControl));
                            return;
                        }
                        else
                        {
                            //if there is no style existing, the default CustomizedColumnName is needed

                            UpdateViewSelector(typeof(ItemRevBomControl));

                            if (TabControl.BomControl.BomTreeViewStyle != null)
                            {
                                m_ItemPreviewTabControl.BomControl.OnViewStyleChanged(new ViewStyleChangedEventArgs(manageViewForm.ChangedViewStyles), TabControl.BomControl.BomTreeViewStyle);
                            }
                            else
                                m_ItemPreviewTabControl.BomControl.OnViewStyleChanged(new ViewStyleChangedEventArgs(manageViewForm.ChangedViewStyles), null);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Lets the user search for an item to compare against and moves its number to the front of
        /// the compare list.
        /// </summary>
        private void m_btnCompareItemSearch_ItemClick(object sender, ItemClickEventArgs e)
        {
            BarEditItem editor = m_commandManager.FindBarItem("ItemEdit.BomCompareEditor") as BarEditItem;
            if (editor == null)
                return;

            AdvancedSearchForm searchForm = new AdvancedSearchForm(true, false);
            searchForm.SetInitialSearchProvider(ExplorerApp.PropertyManager.GetProviderCache(typeof(ItemRevisionExplorerObject)));
            searchForm.SearchResultDblClicked += new AdvancedSearchForm.SearchResultDblClickHandler(OnSearchResultDoubleClicked);
            if (searchForm.ShowDialog() == DialogResult.OK)
            {
                // The first selected object is used, and anything other than an item revision is
                // ignored.
                IExplorerObject explorerObject = (IExplorerObject)searchForm.SelectionSet.Objects[0];
                ItemRevisionExplorerObject ireo = explorerObject as ItemRevisionExplorerObject;
                if (ireo != null && editor != null)
                {
                    // Add to the beginning of the list.

                    // Make sure the item does NOT already exist in the list.
                    List<string> itemNumbers = new List<string>(m_compareItemNumber); // Copy constructor.
                    // Reversing, appending and reversing again puts the number first. Picking B
                    // from A, B, C gives C, B, A, then C, A, B, then B, A, C; picking D gives D,
                    // A, B, C.
                    itemNumbers.Reverse();

                    if (!itemNumbers.Contains(ireo.ItemRevision.ItemNumber))
                    {
                        itemNumbers.Add(ireo.ItemRevision.ItemNumber);
                    }
                    else
                    {
                        // If the string is in the list, remove and readd to the end of the list.
                        // This pushes the item to the first spot in the comboBox.
                        itemNumbers.Remove(ireo.ItemRevision.ItemNumber);
                        itemNumbers.Add(ireo.ItemRevision.ItemNumber);
                    }
                    itemNumbers.Reverse();

                    m_compareItemNumber = itemNumbers;

                    // Add the new items to the list, that way when you 
                    m_itemComboBox.BeginUpdate();

                    // Clear list and start again.
                    m_itemComboBox.Items.Clear();
                    // Each number is added and then removed again if the count goes over
                    // MaxNumberOfItemNumbers; only kept numbers are persisted. With a maximum of 2
                    // and D, A, B, only D and A are kept and saved.
                    foreach (string itemNumber in m_compareItemNumber)
                    {
                        m_itemComboBox.Items.Add(itemNumber);
                        if (m_itemComboBox.Items.Count > FrequentlyComparedItemNumbers.Instance().MaxNumberOfItemNumbers)
                        {
                            // Remove the last item from the list.
                            m_itemComboBox.Items.RemoveAt(m_itemComboBox.Items.Count - 1);
                        }
                        else
                        {
                            // Save in file
                            FrequentlyComparedItemNumbers.Instance().AddItemNumber(itemNumber);
                        }
                    }

                    // Also, update the list with new entries
                    UpdateComparedItemCombox();
                    m_itemComboBox.EndUpdate();

                    // The first entry, the item just chosen, becomes the editor value and the
                    // compare-to text; its revisions are then listed and compared.
                    editor.EditValue = m_itemComboBox.Items[0];
                    m_currentItem = editor.EditValue.ToString();

                    m_itemComboBox.Appearance.ForeColor = SystemColors.WindowText;

                    PopulateItemEffectiveRevision(ireo.ItemRevision);
                    CompareItem();
                }
            }
        }

        /// <summary>
        /// Treats a double-clicked search result as an OK choice and closes the search dialog.
        /// </summary>
        private void OnSearchResultDoubleClicked(object sender, IExplorerObject explorerObject)
        {
            ExplorerDialog searchResult = sender as ExplorerDialog;
            if (searchResult != null)
            {
                searchResult.DialogResult = System.Windows.Forms.DialogResult.OK;
                searchResult.Close();
            }
        }

        /// <summary>
        /// Resolves m_currentItem to a revision and, on success, moves its number to the front of
        /// the compare list, rebuilds the combo, lists the item's revisions and runs the
        /// comparison.
        /// </summary>
        private void AddItem()
        {
            BarEditItem editor = m_commandManager.FindBarItem("ItemEdit.BomCompareEditor") as BarEditItem;
            if (editor == null)
                return;


            // Cleared first so that a later Leave without a new CloseUp or Enter can call AddItem
            // again.
            m_validateItem = false;
            ItemRevision itemRev = ResolveNamedObject(m_currentItem);
            if (itemRev != null && editor != null)
            {
                // Add to the beginning of the list.

                // Make sure the item does NOT already exist in the list.
                List<string> itemNumbers = new List<string>(m_compareItemNumber); // Copy constructor.
                // Same reorder as in the search handler: reverse, append or move to the end, and
                // reverse again, so the resolved number ends up first.
                itemNumbers.Reverse();

                if (!itemNumbers.Contains(itemRev.ItemNumber))
                {
                    itemNumbers.Add(itemRev.ItemNumber);
                }
                else
                {
                    // If the string is in the list, remove and readd to the end of the list.
                    // This pushes the item to the first spot in the comboBox.
                    itemNumbers.Remove(itemRev.ItemNumber);
                    itemNumbers.Add(itemRev.ItemNumber);
                }
                itemNumbers.Reverse();

                m_compareItemNumber = itemNumbers;

                // Add the new items to the list, that way when you 
                m_itemComboBox.BeginUpdate();

                // Clear list and start again.
                m_itemComboBox.Items.Clear();
                // Numbers beyond MaxNumberOfItemNumbers are removed right after being added; kept
                // numbers are persisted.
                foreach (string itemNumber in m_compareItemNumber)
                {
                    m_itemComboBox.Items.Add(itemNumber);
                    if (m_itemComboBox.Items.Count > FrequentlyComparedItemNumbers.Instance().MaxNumberOfItemNumbers)
                    {
                        // Remove the last item from the list.
                        m_itemComboBox.Items.RemoveAt(m_itemComboBox.Items.Count - 1);
                    }
                    else
                    {
                        // Save in file
                        FrequentlyComparedItemNumbers.Instance().AddItemNumber(itemNumber);
                    }
                }

                // Also, update the list with new entries
                UpdateComparedItemCombox();
                m_itemComboBox.EndUpdate();
                editor.EditValue = m_itemComboBox.Items[0];

                PopulateItemEffectiveRevision(itemRev);
                CompareItem();
            }
            else if( editor != null && m_itemComboBox.Items.Count > 0 )
            {
                editor.EditValue = m_itemComboBox.Items[0];
                m_currentItem = editor.EditValue.ToString();
            }
        }

        /// <summary>
        /// Restores normal text colour when the item combo gains focus.
        /// </summary>
        private void m_itemComboBox_Enter(object sender, EventArgs e)
        {
            DevExpress.XtraEditors.ComboBoxEdit combobox = sender as DevExpress.XtraEditors.ComboBoxEdit;
            if (combobox != null)
            {
                combobox.ForeColor = SystemColors.WindowText;
            }
        }

        /// <summary>
        /// Decides on leaving the item combo whether AddItem runs. Text colour is grey only when no
        /// compare-to text is held.
        /// </summary>
        private void m_itemComboBox_Leave(object sender, EventArgs e)
        {

            BarButtonItem btnStart = m_commandManager.FindBarItem("ItemEdit.BomCompare") as BarButtonItem;
            if (btnStart == null)
                return;

            // This is done to update the control.
            if (m_currentItem == null)
            {
                m_itemComboBox.Appearance.ForeColor = SystemColors.GrayText;
            }
            else
            {
                // Make sure the wording doesn't happen when you type in an item number that isn't there.  Thus validationFailed
                m_itemComboBox.Appearance.ForeColor = SystemColors.WindowText;
            }

            // After CloseUp or Enter, AddItem always runs, and the tag is set when the compare
            // button is enabled and pressed.
            if (m_execute)
            {
                m_execute = false;
                if (btnStart.Enabled && btnStart.Down)
                    m_loseFocusTag = true;
                AddItem();
            }
            else if (m_loseFocusTag)
            { //exclude action triggered twice (pressing the enter key and losing focus.
                if (btnStart.Enabled && btnStart.Down)
                    m_loseFocusTag = !m_loseFocusTag;
            }
            else if (!m_validateItem)
            {
                if (btnStart.Enabled && btnStart.Down)
                    m_loseFocusTag = !m_loseFocusTag;
                AddItem();
            }
        }

        /// <summary>
        /// Records the typed or chosen text; a value that is not a string becomes null.
        /// </summary>
        private void m_itemComboBox_EditValueChanged(object sender, EventArgs e)
        {
            DevExpress.XtraEditors.ComboBoxEdit combobox = sender as DevExpress.XtraEditors.ComboBoxEdit;
            if (combobox != null)
            {
                m_currentItem = combobox.EditValue as string;
            }
        }


        /// <summary>
        /// Turns a typed item number into a revision, showing an error and returning null for empty
        /// or unknown input.
        /// </summary>
        private ItemRevision ResolveNamedObject(string objectName)
        {
            try
            {
                if (Connectivity.Common.StringUtils.IsNullOrEmpty(objectName))
                {
                    HandleErrors(ErrorType.EmptyItemNumber);
                    return null;
                }

                // A case-insensitive match with the shown revision's name returns that revision
                // without a lookup, so "abc" matches "ABC".
                if (String.Compare(objectName, m_ItemRevision.Name, true) == 0)
                {
                    return m_ItemRevision.ItemRevision;
                }

                ItemDataMgr mgr = ItemDataMgr.Instance;
                if (mgr == null)
                    return null;

                ItemRevision rev = mgr.GetItemRevision(objectName);
                if (rev == null)
                {
                    HandleErrors(ErrorType.NoSuchItemRevision);
                    return null;
                }

                return rev;
            }
            catch (Exception ex)
            {
                Autodesk.DataManagement.Client.Framework.Forms.Library.ShowError(ex, null);
            }

            return null;
        }

        /// <summary>
        /// Choosing a value from the drop-down arms the next Leave to run AddItem.
        /// </summary>
        private void m_itemComboBox_CloseUp(object sender, CloseUpEventArgs e)
        {
            if (e.Value != null)
            {
                m_execute = true;
                m_validateItem = true;
            }
        }

        /// <summary>
        /// Pressing Enter arms the next Leave the same way that closing the drop-down with a value
        /// does.
        /// </summary>
        private void m_itemComboBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                m_execute = true;
                m_validateItem = true;
            }
        }

        /// <summary>
        /// An empty string becomes null, so a cleared box counts as having no value and can show
        /// the NullText prompt set in Load.
        /// </summary>
        private void m_itemComboBox_ParseEditValue(object sender, ConvertEditValueEventArgs e)
        {
            string val = e.Value as string;
            if (val != null && val.Length == 0)
            {
                e.Value = null;
            }
        }

        /// <summary>
        /// Shows an error for each ErrorType; both share the invalid-item-number caption.
        /// </summary>
        private void HandleErrors(ErrorType errorType)
        {
            switch (errorType)
            {
                case ErrorType.EmptyItemNumber:
                    {
                        string message = Resource.IDS_ENTER_ITEMNUMBER_FIRST;
                        string caption = Resource.IDS_INVALID_ITEM_NUMBER_CAPTION;
                        Autodesk.DataManagement.Client.Framework.Forms.Library.ShowError(message, caption);
                    }
                    break;
                case ErrorType.NoSuchItemRevision:
                    {
                        string message = Resource.IDS_INVALID_ITEMNUMBER;
                        string caption = Resource.IDS_INVALID_ITEM_NUMBER_CAPTION;
                        Autodesk.DataManagement.Client.Framework.Forms.Library.ShowError(message, caption);
                    }
                    break;
            }
        }

        #endregion
        /// <summary>
        /// Clicking the lock popup shows the cloaked-files message in a dialog with an OK button.
        /// </summary>
        private void PopupMessageBarControl_Click(object sender, EventArgs e)
        {
            Autodesk.DataManagement.Client.Framework.Forms.Library.ShowMessage(Resource.IDS_PERMISSIONS_CLOAKED_FILES_SHORT,
                                                        Resource.IDS_AUTODESK_PS_TITLE, ButtonConfiguration.OK);
        }

        /// <summary>
        /// Compares the BOM against the revision chosen in the selector, but only while the compare
        /// toggle is enabled and pressed.
        /// </summary>
        private void CompareItem()
        {
            BarButtonItem compareBtn = m_commandManager.FindBarItem("ItemEdit.BomCompare") as BarButtonItem;
            if (compareBtn == null)
                return;

            BarEditItem editor = m_commandManager.FindBarItem("ItemEdit.BomCompareEditor") as BarEditItem;
            if (editor == null)
                return;


            // A selector value that is not a key of m_revisions is reset to the last valid label
            // before it is recorded.
            if (m_compareEffectiveRevListBarItem != null && editor != null && m_revisions.ContainsKey(m_compareEffectiveRevListBarItem.EditValue as string) == false)
            {
                m_compareEffectiveRevListBarItem.EditValue = m_currentRevision;
            }

            m_currentRevision = m_compareEffectiveRevListBarItem.EditValue.ToString();

            if (compareBtn.Enabled == false || compareBtn.Down == false)
                return;

            ItemRevision itemRev = null;
            if (m_compareEffectiveRevListBarItem != null)
            {
                // Check to see if the user typed in or entered a new (and valid) string.
                if (m_revisions.ContainsKey(m_compareEffectiveRevListBarItem.EditValue as string))
                {
                    itemRev = m_revisions[m_compareEffectiveRevListBarItem.EditValue as string];
                }
            }

            // Without a matching revision nothing is compared. On failure the exception is
            // translated, the comparison is cleared and the difference navigator is hidden.
            if (itemRev != null)
            {
                try
                {
                    m_ItemPreviewTabControl.BomControl.SetCompareToItemRev(itemRev, CompareDate, CompareType);
                    m_ItemPreviewTabControl.BomDiffNavigator.SetCompareToItemRev(itemRev);
                }
                catch (Exception ex)
                {
                    ItemRestrictionUtility.HandleException(ex, (long)ItemRestrictionUtility.ExceptionTranslationExceptionType.TranslateLifeCycleException);
                    m_ItemPreviewTabControl.BomControl.SetCompareToItemRev(null, CompareDate, CompareType);
                    m_ItemPreviewTabControl.BomDiffNavigator.SetCompareToItemRev(null);
                    m_ItemPreviewTabControl.SetBomDiffNavVisibility(false);
                }
            }
        }

        /// <summary>
        /// Finds the dialog through the context entry stored in Load and closes it with Cancel.
        /// </summary>
        public class ExitCommand : MenuVisibilityCommand
        {
            public override void OnExecute(ExplorerCommandContext context)
            {
                EditCreateForm dlg = (EditCreateForm)context.DynamicContext[EditCreateForm.EditFormContext];
                dlg.CloseForm();
            }
        }

        /// <summary>
        /// Opens the same help topic as the form's HelpKeyword.
        /// </summary>
        public class ItemHelpCommand : HelpCommand
        {
            public ItemHelpCommand() : base(ExplorerApp.Application.HelpProductName, "item_rec_menu.htm") { }
        }

        public class AppHelpCommand : HelpCommand
        {
            public AppHelpCommand() : base(ExplorerApp.Application.HelpProductName, "HELPMAP_EXP_ABOUT_VAULT_CP") { }
        }

        /// <summary>
        /// Takes no action, so no help is shown through this override.
        /// </summary>
        public override void ShowHelp()
        {
        }
    }
}
