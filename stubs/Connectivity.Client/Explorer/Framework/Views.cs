// Stands in for the explorer framework's view parts (Connectivity.Explorer.Framework): the title
// bar and pager of a view, quick find, the status bar count, the properties grid, images, tab pages
// added by extensions, automation (opening objects by URI), print and URL contracts, and the small
// commands the framework ships (help, send link).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Connectivity.Request.Foundation.Currency;

namespace Connectivity.Explorer.Framework
{
    /// <summary>An explorer object as the properties grid shows it.</summary>
    public class VerticalGridBoundObject
    {
        public VerticalGridBoundObject(IExplorerObject explorerObject)
        {
            ExplorerObject = explorerObject;
            Values = new Dictionary<PropertyDefinition, object>();
        }

        public IExplorerObject ExplorerObject { get; private set; }
        /// <summary>The object the properties pane shows.</summary>
        public object BoundObject { get { return ExplorerObject; } }
        /// <summary>The loaded property values.</summary>
        public Dictionary<PropertyDefinition, object> Values { get; private set; }
        /// <summary>The properties whose values break a rule, and why.</summary>
        public Dictionary<PropertyDefinition, ComplianceFailures> Failures { get; set; }
        public override string ToString() { return ExplorerObject == null ? "" : ExplorerObject.Name; }
    }

    /// <summary>A value shown for several selected objects at once ("varies" and the like).</summary>
    public class WildcardListItem
    {
        public WildcardListItem(string propertyKey, object value) { PropertyKey = propertyKey; Value = value; }
        public string PropertyKey { get; private set; }
        public object Value { get; private set; }
    }

    /// <summary>Binds the objects of a type to the docked properties grid.</summary>
    public interface IVerticalGridProvider
    {
        VerticalGridBoundObject GetBoundObject(object explorerObject);
        IList<WildcardListItem> GetWildcards(IList<VerticalGridBoundObject> typeConverters);
    }

    /// <summary>A view that shows files and items together.</summary>
    public interface IExplorerDataProvider
    {
        /// <summary>The view's data model of the given type (null when it has none).</summary>
        IExplorerDataModel DataModel(Type dataModelType);
    }

    /// <summary>A list of names used last (most recent first) that a combo box offers.</summary>
    public interface RecentlyUsedNameList
    {
        void AddName(string name);
        string[] GetNames();
    }

    /// <summary>The framework's images (blank placeholders, one per id).</summary>
    public static class FrameworkImages
    {
        public enum ImageIds16
        {
            ALL_OR_NOTHING, Accept, ArrowDown, ArrowUp, Attachment, AttachmentFile, AttachmentOpen, Blank, CHANGE_ORDER,
            CLOUD_STATUS, Calendar, ChangeMediaFile, Check, CompositionFile, ConstructionFile, ControlledByCO,
            DesignProposalFile, ERROR, EquivalenceSelected, ExpandAll, FileList, INFO, ItemRevision, ItemStateAddCtrl,
            Link, List, Module, ObjectStateEquivalenceBadge, PAPER_CLIP, PinnedFile, PriSubComponent, PrimaryFile,
            ProjectClosed, Revisions, SearchProviderItems, SecSubComponent, SecondaryFile, Standard,
            UnderConstructionLocked, WarningMessage, icon_16_lock, imgItemMaster
        }

        public enum ImageIds32 { CompanySetupInfo, IMG_DEFAULT32, ImageIds32_ExtendedSupporetd, apptitle_26_32, icon_32_autodesk_vault }

        static readonly Dictionary<string, Image> s_images = new Dictionary<string, Image>();

        static Image Get(string key, int size)
        {
            lock (s_images)
            {
                Image image;
                if (!s_images.TryGetValue(key, out image))
                    s_images[key] = image = new Bitmap(size, size);
                return image;
            }
        }

        public static Image GetImage(ImageIds16 id) { return Get("16:" + id, 16); }
        public static Image GetImage(ImageIds32 id) { return Get("32:" + id, 32); }
        public static ImageInfo GetImageInfo(ImageIds16 id) { return new ImageInfo(id.ToString(), GetImage(id)); }
    }

    /// <summary>The title line on top of a view: image, title and controls of the view.</summary>
    public class TitleBar : UserControl
    {
        public enum EControlLocation { Left, Right }

        readonly PictureBox m_picture = new PictureBox { Dock = DockStyle.Left, Width = 20, SizeMode = PictureBoxSizeMode.CenterImage };
        readonly Label m_title = new Label { Dock = DockStyle.Left, AutoSize = true, TextAlign = ContentAlignment.MiddleLeft, Font = new Font(Control.DefaultFont, FontStyle.Bold) };
        readonly FlowLayoutPanel m_left = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false };
        readonly FlowLayoutPanel m_right = new FlowLayoutPanel { Dock = DockStyle.Right, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
        readonly ToolTip m_toolTip = new ToolTip();

        public TitleBar()
        {
            Dock = DockStyle.Top;
            Height = 26;
            Controls.Add(m_left);
            Controls.Add(m_right);
            Controls.Add(m_title);
            Controls.Add(m_picture);
        }

        public bool Active { get; set; }
        public Image Image { get { return m_picture.Image; } set { m_picture.Image = value; } }
        public string Title { get { return m_title.Text; } set { m_title.Text = value; } }
        public string ToolTip { get { return m_toolTip.GetToolTip(m_title); } set { m_toolTip.SetToolTip(m_title, value); } }

        public void InsertControl(Control control, EControlLocation location)
        {
            (location == EControlLocation.Left ? m_left : m_right).Controls.Add(control);
        }
    }

    /// <summary>Shows the active server filters of a grid in the title bar.</summary>
    public class TitleBarFilterControl : Label
    {
        public TitleBarFilterControl() { AutoSize = true; TextAlign = ContentAlignment.MiddleLeft; }

        public void SetFilter(GridState state)
        {
            Text = state == null || state.ServerFilters.Count == 0 ? string.Empty
                : string.Join(", ", state.ServerFilters.Select(f => (f.PropertyKey ?? "*") + " " + f.Type + " " + f.Value));
        }
    }

    /// <summary>The "more rows" line under a paged grid.</summary>
    public class GridPagerControl : UserControl
    {
        readonly LinkLabel m_more = new LinkLabel { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };
        GridPageController m_pager;

        public GridPagerControl()
        {
            Dock = DockStyle.Bottom;
            Height = 20;
            Visible = false;
            Controls.Add(m_more);
            m_more.LinkClicked += delegate { if (m_pager != null) m_pager.LoadNextPage(); };
        }

        public void Initialize(GridPageController pager)
        {
            m_pager = pager;
            pager.FirstPageLoaded += delegate { Visible = pager.HasMorePages; m_more.Text = "Load more (" + pager.TotalRowCount + ")"; };
        }
    }

    /// <summary>A search a quick-find box asks for.</summary>
    public class SearchEventArgs : EventArgs
    {
        public SearchEventArgs(SearchParameters parameters) { SearchParameters = parameters; }
        public SearchParameters SearchParameters { get; private set; }
    }

    /// <summary>The quick-find box of a view's title bar: typed text becomes a search of the view's type.</summary>
    public class QuickFindManager
    {
        public class QuickFindOptions
        {
            public string AllowedPropDefEntityClass { get; set; }
            public LocationContext LocationContext { get; set; }
        }

        TextBox m_box;
        PropertyProvider m_provider;

        public QuickFindManager() { Options = new QuickFindOptions(); }

        public QuickFindOptions Options { get; private set; }
        public bool Initialized { get; private set; }

        public event EventHandler<SearchEventArgs> SearchStarted;
        public event EventHandler<EventArgs> SearchCancelled;

        public void Initialize(TitleBar titleBar, Connectivity.Common.PopupMessageBar messageBar, string emptyText, Type objectType,
            PropertyProvider provider, List<PropertyDefinition> searchedDefinitions)
        {
            m_provider = provider;
            m_box = new TextBox { Width = 180 };
            titleBar.InsertControl(m_box, TitleBar.EControlLocation.Right);
            m_box.KeyDown += delegate (object s, KeyEventArgs e)
            {
                if (e.KeyCode == Keys.Enter)
                    Search(m_box.Text);
                else if (e.KeyCode == Keys.Escape)
                {
                    m_box.Text = string.Empty;
                    if (SearchCancelled != null)
                        SearchCancelled(this, EventArgs.Empty);
                }
            };
            Initialized = true;
        }

        /// <summary>Runs a search for the text (any property containing it); empty text cancels the search.</summary>
        public void Search(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                if (SearchCancelled != null)
                    SearchCancelled(this, EventArgs.Empty);
                return;
            }
            SearchParameters prms = new SearchParameters { PropertyProvider = m_provider };
            prms.Add(new SearchCondition(null, SearchType.Contains, text));
            if (SearchStarted != null)
                SearchStarted(this, new SearchEventArgs(prms));
        }

        public void ResetViewProperties(PropertyProvider provider) { m_provider = provider; }
        public void ClearSearchCriteria() { if (m_box != null) m_box.Text = string.Empty; }
        public void SearchCompleted() { }
    }

    /// <summary>Keeps "N objects" in the explorer's status bar while a view is active.</summary>
    public class ObjectCountStatusBarManager
    {
        readonly StatusStrip m_statusBar;
        readonly GridDriver m_driver;
        readonly GridPageController m_pager;
        readonly ToolStripStatusLabel m_label = new ToolStripStatusLabel();

        public ObjectCountStatusBarManager(StatusStrip statusBar, GridDriver driver, GridPageController pager)
        {
            m_statusBar = statusBar;
            m_driver = driver;
            m_pager = pager;
            driver.PopulateComplete += delegate { Show(); };
        }

        public string ObjectTypeName { get; set; }

        public void Activate()
        {
            if (!m_statusBar.Items.Contains(m_label))
                m_statusBar.Items.Add(m_label);
            Show();
        }

        public void Deactivate() { m_statusBar.Items.Remove(m_label); }

        void Show()
        {
            m_label.Text = m_driver.GetObjects().Count + " " + ObjectTypeName;
        }
    }

    public enum PropertyState { PropertyItemChanged, PropertyItemDelete, PropertyItemUndoChanges, PropertyItemAdded }

    [Flags]
    public enum ValidateOperation { None = 0, SetTooltip = 1, DoNotSetToolTipError = 2, Changed = 4, ReadOnly = 8 }

    /// <summary>Asks the owner of a properties grid whether a value may stand.</summary>
    public class ValidatePropertyEventArgs : EventArgs
    {
        public ValidatePropertyEventArgs(PropertyItem property, PropertyState state)
        {
            Property = property;
            State = state;
            Valid = true;
        }

        public PropertyItem Property { get; private set; }
        public PropertyState State { get; private set; }
        public bool Valid { get; set; }
        public string ErrorText { get; set; }
        public int ErrorColumnIndex { get; set; }
        public ValidateOperation Operation { get; set; }
    }

    /// <summary>A grid of property names and values (user-defined properties of an object).</summary>
    public class PropertiesControl : UserControl
    {
        readonly DevExpress.XtraGrid.GridControl m_grid = new DevExpress.XtraGrid.GridControl { Dock = DockStyle.Fill };
        readonly DevExpress.XtraGrid.Views.Grid.GridView m_view = new DevExpress.XtraGrid.Views.Grid.GridView();
        List<PropertyDefinition> m_definitions;
        List<PropertyItem> m_items;

        public PropertiesControl()
        {
            m_grid.MainView = m_view;
            m_view.GridControl = m_grid;
            Controls.Add(m_grid);
            ValidatePolicies = true;
        }

        public event EventHandler ValidateProperty;

        public List<PropertyDefinition> PropertyDefinitions { get { return m_definitions; } set { m_definitions = value; Bind(); } }
        public List<PropertyItem> PropertyItems { get { return m_items; } set { m_items = value; Bind(); } }
        public object Category { get; set; }
        public ExplorerContextMenu CommandMenu { get; set; }
        public bool EnableContextMenu { get; set; }
        public bool ReadOnly { get; set; }
        public bool IsDirty { get; set; }
        public bool ValidatePolicies { get; set; }
        public DevExpress.XtraGrid.Views.Grid.GridView View { get { return m_view; } }

        /// <summary>Asks the owner to validate every value; true when all stand.</summary>
        public bool ValidateAllPropItems()
        {
            bool valid = true;
            if (m_items != null && ValidateProperty != null)
                foreach (PropertyItem item in m_items)
                {
                    ValidatePropertyEventArgs args = new ValidatePropertyEventArgs(item, PropertyState.PropertyItemChanged);
                    ValidateProperty(this, args);
                    valid &= args.Valid;
                }
            return valid;
        }

        void Bind()
        {
            List<KeyValuePair<string, object>> rows = new List<KeyValuePair<string, object>>();
            if (m_items != null)
                foreach (PropertyItem item in m_items)
                {
                    PropertyDefinition def = m_definitions == null ? null : m_definitions.FirstOrDefault(d => d.Id == item.PropertyDefinitionID);
                    rows.Add(new KeyValuePair<string, object>(def != null ? def.DisplayName : item.PropertyDefinition != null ? item.PropertyDefinition.DisplayName : item.PropertyDefinitionID.ToString(), item.Value));
                }
            m_grid.DataSource = rows;
        }
    }

    /// <summary>The print contract of a view (the Print commands call it).</summary>
    public interface IPrintProvider
    {
        void Print(bool showDialog);
        void PrintPreview();
        bool IsEnabled(CommandProviderSet.ProviderType providerType);
    }

    /// <summary>A control that contributes command providers (printing...) of its own.</summary>
    public interface ICommandPlugin
    {
        CommandProviderSet DefaultProviderSet { get; }
    }

    /// <summary>The shared printing system.</summary>
    public class PrintManager
    {
        public static readonly PrintManager Instance = new PrintManager();
        public DevExpress.XtraPrinting.PrintingSystem PrintingSystem { get; } = new DevExpress.XtraPrinting.PrintingSystem();
    }

    /// <summary>Makes a link (URL) to an object.</summary>
    public interface IUrlGenerator
    {
        Uri GenerateUrl(object tagData);
        bool IsUrlAvailable(object tagData);
    }

    /// <summary>Marks objects whose selection extension commands see (by their id).</summary>
    public interface ICommandExtensionSelectionIdProvider
    {
    }

    /// <summary>Styles a DevExpress grid view the explorer's way (font, focus, odd rows).</summary>
    public class GridStyleAdapter
    {
        public void Attach(DevExpress.XtraGrid.Views.Grid.GridView view, bool editable)
        {
            Connectivity.Common.LookAndFeel.SetAppearanceFont(view.Appearance);
            view.OptionsBehavior.Editable = editable;
        }
    }

    /// <summary>A property a watermark may print (its id and name).</summary>
    public class WatermarkPropDef
    {
        public WatermarkPropDef(PropertyDefinition vaultPropDef, string entityClassId)
        {
            VaultPropDef = vaultPropDef;
            EntityClassId = entityClassId;
        }

        public PropertyDefinition VaultPropDef { get; private set; }
        public string EntityClassId { get; private set; }
        public long Id { get { return VaultPropDef.Id; } }
        public string DisplayName { get { return VaultPropDef.DisplayName; } }
        public override string ToString() { return DisplayName; }
    }

    /// <summary>The "revision N of M" line over a history grid.</summary>
    public class RevHistoryInfoControl : UserControl
    {
        readonly Label m_label = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft };
        string m_current;
        int m_count;

        public RevHistoryInfoControl() { Height = 22; Dock = DockStyle.Top; Controls.Add(m_label); }

        public string SetCurrVersion { set { m_current = value; Show(); } }
        public int SetNumberOfRevs { set { m_count = value; Show(); } }

        void Show() { m_label.Text = "Revision " + m_current + " (" + m_count + " revisions)"; }
    }

    /// <summary>Opens an object's help topic.</summary>
    public class HelpCommand : ExplorerCommand
    {
        public HelpCommand(string productName, string topic)
        {
            ProductName = productName;
            Topic = topic;
        }

        public string ProductName { get; private set; }
        public string Topic { get; private set; }

        public override void OnExecute(ExplorerCommandContext context)
        {
            Autodesk.DataManagement.Client.Framework.Forms.Library.ShowMessage("Help: " + Topic, ProductName);
        }
    }

    /// <summary>A command that is only shown (always enabled) in the menus it is placed in.</summary>
    public class MenuVisibilityCommand : ExplorerCommand
    {
    }

    /// <summary>Mails a link (URL) to the selected object.</summary>
    public class SendUrlCommand : ExplorerCommand
    {
        public override void OnUpdate(ExplorerCommandContext context, ref CommandState commandState)
        {
            IUrlGenerator gen = context.CurrentSelectionSet == null ? null : context.CurrentSelectionSet.GetSingleSelection() as IUrlGenerator;
            commandState.Visible = true;
            commandState.Enabled = gen != null && gen.IsUrlAvailable(null);
        }

        public override void OnExecute(ExplorerCommandContext context)
        {
            IUrlGenerator gen = context.CurrentSelectionSet.GetSingleSelection() as IUrlGenerator;
            Uri url = gen == null ? null : gen.GenerateUrl(null);
            if (url != null)
            {
                Clipboard.SetText(url.ToString());
                Autodesk.DataManagement.Client.Framework.Forms.Library.ShowMessage(url.ToString(), "Link copied");
            }
        }
    }

    /// <summary>An automation request: do something with an object given by id.</summary>
    public class AutomationOperation
    {
        public AutomationOperation(string objectId) { ObjectID = objectId; }
        public string ObjectID { get; private set; }
    }

    public interface IAutomationHandler
    {
        void Execute(AutomationOperation operation);
    }

    /// <summary>The automation handlers by name (the add-ins register theirs).</summary>
    public static class AutomationOperations
    {
        static readonly Dictionary<string, IAutomationHandler> s_handlers = new Dictionary<string, IAutomationHandler>();

        public static void RegisterHandler(string name, IAutomationHandler handler) { s_handlers[name] = handler; }

        public static IAutomationHandler GetHandler(string name)
        {
            IAutomationHandler h;
            return s_handlers.TryGetValue(name, out h) ? h : null;
        }
    }

    /// <summary>A tab page a view shows for its object (extensions add theirs).</summary>
    public class TabPageControl : UserControl
    {
        public virtual string Label { get { return Name; } }
        public virtual string HelpContext { get { return null; } }
    }

    /// <summary>How to make a tab page: its id, control type and constructor arguments.</summary>
    public class TabPageDescription
    {
        readonly object[] m_arguments;

        public TabPageDescription(string id, Type controlType, object[] arguments)
        {
            Id = id;
            ControlType = controlType;
            m_arguments = arguments;
        }

        public string Id { get; private set; }
        public Type ControlType { get; private set; }
        public string SubType { get; set; }

        public object CreateInstance()
        {
            return Activator.CreateInstance(ControlType, m_arguments);
        }
    }

    /// <summary>Tells an extension's tab control about the selection.</summary>
    public interface ICommandExtensionTabEventDispatcher
    {
        void SendSelectionChanged(string tabId, UserControl control, object selectedObject);
    }

    /// <summary>An add-in that lets extensions add tabs to the pages of its objects.</summary>
    public interface ICommandExtensionTabHost
    {
        string HostName { get; }
        string[] ExistingTabNames { get; }
        string[] HiddenEntityTypes { get; set; }
        void AddTabPage(string id, string label, Type userControlType, string subType, ICommandExtensionTabEventDispatcher dispatcher);
        void ReplaceTabPage(string oldPageId, string newPageId, string label, Type userControlType, ICommandExtensionTabEventDispatcher dispatcher);
    }

    /// <summary>The extension tab pages per object type, and the add-ins that host them.</summary>
    public static class TabManager
    {
        static readonly List<ICommandExtensionTabHost> s_hosts = new List<ICommandExtensionTabHost>();
        static readonly Dictionary<Type, List<TabPageDescription>> s_pages = new Dictionary<Type, List<TabPageDescription>>();

        public static IList<ICommandExtensionTabHost> Hosts { get { return s_hosts.AsReadOnly(); } }

        public static void AddHost(ICommandExtensionTabHost host)
        {
            if (!s_hosts.Contains(host))
                s_hosts.Add(host);
        }

        public static bool RemoveHost(ICommandExtensionTabHost host) { return s_hosts.Remove(host); }

        public static void AddPage(Type objectType, TabPageDescription page)
        {
            List<TabPageDescription> pages;
            if (!s_pages.TryGetValue(objectType, out pages))
                s_pages[objectType] = pages = new List<TabPageDescription>();
            pages.Add(page);
        }

        public static void ReplacePage(Type objectType, TabPageDescription oldPage, TabPageDescription newPage)
        {
            List<TabPageDescription> pages;
            if (!s_pages.TryGetValue(objectType, out pages))
                return;
            int i = pages.IndexOf(oldPage);
            if (i >= 0)
                pages[i] = newPage;
        }

        /// <summary>The extension pages of a type (null when there are none).</summary>
        public static List<TabPageDescription> GetTabPages(Type objectType)
        {
            List<TabPageDescription> pages;
            return s_pages.TryGetValue(objectType, out pages) ? new List<TabPageDescription>(pages) : null;
        }
    }

    /// <summary>Edits the properties of several entities at once (an add-in supplies one per entity class).</summary>
    public interface IEditPropertiesProvider
    {
        string GetAddMenuText();
        List<IEntity> GetEntitiesToAdd();
        List<IEntity> ReserveEntities(List<IEntity> entitiesToReserve,
            out Dictionary<IEntity, Connectivity.ClientShared.Doc.Presentation.API.Dialogs.RequestStringInformation> restrictions);
        List<IEntity> RemoveReservations(List<IEntity> entities);
        bool IsPropertyEditableForEntity(IEntity entity, PropertyDefinition propDef);
        IEntity UpdateEntity(IEntity entity, Dictionary<PropertyDefinition, object> changes, bool syncOnly, string newIterationComment,
            out List<Connectivity.ClientShared.Doc.Presentation.API.Dialogs.Result> results);
    }

    /// <summary>Adds and removes properties on entities (an add-in supplies one per entity class).</summary>
    public interface IAddRemovePropertiesProvider
    {
        bool HasValidSelections(ExplorerCommandContext context);
        bool PreprocessSelections(ExplorerCommandContext context, List<IEntity> entities);
        List<IEntity> UpdateEntityPropertyDefinitions(List<IEntity> entities, List<PropertyDefinition> propDefsToAdd, List<PropertyDefinition> propDefsToRemove);
    }
}
