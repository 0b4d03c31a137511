// Stands in for the explorer framework's application object (Connectivity.Explorer.Framework):
// ExplorerApp (the entry point add-ins reach everything through), the explorer window, and the
// command manager that turns the command configuration into menus and toolbars.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;

namespace Connectivity.Explorer.Framework
{
    public enum EPreferenceLocationType { USERDATA, ePR_ShellUser }

    /// <summary>The running explorer application, as the framework sees it.</summary>
    public class ExplorerApplication
    {
        public ExplorerApplication()
        {
            ExplorerTypeManager = new ExplorerTypeManager();
            CommandConfiguration = new CommandConfiguration();
            ActiveControlManager = new ActiveControlManager();
            Title = "Vault Explorer";
            HelpProductName = "Vault";
        }

        public ExplorerTypeManager ExplorerTypeManager { get; private set; }
        public CommandConfiguration CommandConfiguration { get; private set; }
        public ActiveControlManager ActiveControlManager { get; private set; }
        public ExplorerForm ExplorerForm { get; set; }
        public string Title { get; set; }
        public string HelpProductName { get; set; }

        /// <summary>Raised once the main window has loaded (add-ins build their context menus then).</summary>
        public event EventHandler ShellWindowLoaded;

        /// <summary>Raised when a command reported added, removed or changed objects.</summary>
        public event EventHandler<DataChangeEventArgs> DataChange;

        public void OnShellWindowLoaded()
        {
            if (ShellWindowLoaded != null)
                ShellWindowLoaded(this, EventArgs.Empty);
        }

        public void OnDataChange(ExplorerChangeList changes)
        {
            if (DataChange != null)
                DataChange(this, new DataChangeEventArgs(changes));
        }

        /// <summary>A per-user folder for the add-ins' settings files.</summary>
        public string GetPreferenceLocation(EPreferenceLocationType type)
        {
            string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "ExplorerHost", type.ToString());
            System.IO.Directory.CreateDirectory(dir);
            return dir;
        }
    }

    public class DataChangeEventArgs : EventArgs
    {
        public DataChangeEventArgs(ExplorerChangeList changeList) { ChangeList = changeList; }
        public ExplorerChangeList ChangeList { get; private set; }
    }

    /// <summary>What a change to view styles did to a style.</summary>
    public enum ChangeViewType { Apply, Add, Rename, Modify, Delete }

    /// <summary>The view styles that changed, and how (style to ChangeViewType).</summary>
    public class ViewStyleChangedEventArgs : EventArgs
    {
        public ViewStyleChangedEventArgs() : this(new System.Collections.Hashtable()) { }
        public ViewStyleChangedEventArgs(System.Collections.Hashtable changedViews) { ChangedViews = changedViews; }
        public System.Collections.Hashtable ChangedViews { get; private set; }
        public void AddChangedView(ViewStyleManager.ViewStyleDefinition style, ChangeViewType change) { ChangedViews[style] = change; }
    }

    /// <summary>Everything an add-in reaches through the framework.</summary>
    public static class ExplorerApp
    {
        static ExplorerApplication s_application;

        public static ExplorerApplication Application
        {
            get { return s_application ?? (s_application = Connectivity.Application.VaultBase.VaultExplorerAppBase.Instance); }
            set { s_application = value; }
        }

        public static ExplorerApplication Instance { get { return Application; } }

        public static readonly PropertyManager PropertyManager = new PropertyManager();
        public static readonly ViewStyleManager ViewStyleManager = new ViewStyleManager();
        public static readonly ShortcutMgr.ShortcutManager ShortcutMgr = new ShortcutMgr.ShortcutManager();
    }

    /// <summary>The explorer's main window: navigation, main view, preview, status bar.</summary>
    public class ExplorerForm : Form
    {
        public ExplorerForm()
        {
            ExplorerStatusBar = new StatusStrip();
            NavigationSelection = new ExplorerSelectionContainer();
        }

        public IExplorerControl ViewControl { get; set; }
        public IExplorerControl PreviewControl { get; set; }
        public bool PreviewHasFocus { get; set; }
        public StatusStrip ExplorerStatusBar { get; private set; }
        public ExplorerSelectionContainer NavigationSelection { get; private set; }

        public event EventHandler<ViewStyleChangedEventArgs> ViewStyleChanged;

        /// <summary>Shows a location (a tree node) in the main view and selects an object in it; the host does this.</summary>
        public virtual bool Navigate(IExplorerObject location, IExplorerObject selection)
        {
            return false;
        }

        public void OnViewStyleChanged(ViewStyleChangedEventArgs e)
        {
            if (ViewStyleChanged != null)
                ViewStyleChanged(this, e);
        }
    }

    /// <summary>Builds menus and toolbars from the command configuration and runs their commands.</summary>
    public class CommandManager : IDisposable
    {
        readonly BarManager m_barManager;
        readonly Dictionary<string, BarItem> m_items = new Dictionary<string, BarItem>();
        readonly Dictionary<string, ExplorerCommand> m_commands = new Dictionary<string, ExplorerCommand>();

        public CommandManager(BarManager barManager)
        {
            m_barManager = barManager;
            DynamicContext = new Dictionary<string, object>();
        }

        public Dictionary<string, object> DynamicContext { get; private set; }

        public void PopulateMenu(Bar bar, CommandConfiguration configuration, string menuId)
        {
            Populate(bar.ItemLinks, configuration, menuId);
        }

        public void PopulateToolbar(Bar bar, CommandConfiguration configuration, string menuId)
        {
            Populate(bar.ItemLinks, configuration, menuId);
        }

        public BarItem FindBarItem(string commandId)
        {
            BarItem item;
            return m_items.TryGetValue(commandId, out item) ? item : null;
        }

        public ExplorerCommand FindExplorerCommand(string commandId)
        {
            ExplorerCommand cmd;
            return m_commands.TryGetValue(commandId, out cmd) ? cmd : null;
        }

        public static ExplorerContextMenu CreateContextMenu(Control owner, CommandConfiguration configuration, string menuId)
        {
            ExplorerContextMenu menu = new ExplorerContextMenu(owner);
            menu.Manager.Populate(menu.Popup.ItemLinks, configuration, menuId);
            return menu;
        }

        /// <summary>Updates every item's enabled/visible state from its command's OnUpdate.</summary>
        public void UpdateCommands()
        {
            ExplorerCommandContext context = ExplorerCommandContext.FromApplication(this);
            foreach (KeyValuePair<string, BarItem> pair in m_items)
            {
                ExplorerCommand cmd;
                if (!m_commands.TryGetValue(pair.Key, out cmd))
                    continue;
                ExplorerCommand.CommandState state = cmd.InitialState(context);
                try
                {
                    cmd.OnUpdate(context, ref state);
                }
                catch (Exception)
                {
                    state.Enabled = false;
                }
                pair.Value.Enabled = state.Enabled;
                if (pair.Value is BarButtonItem)
                    ((BarButtonItem)pair.Value).Down = state.Checked;
            }
        }

        internal void Populate(BarItemLinkCollection links, CommandConfiguration configuration, string menuId)
        {
            CommandConfiguration.Menu menu = configuration.FindMenu(menuId);
            if (menu == null)
                return;
            foreach (string id in menu.Items)
            {
                if (id == null)
                    continue;
                CommandConfiguration.Command command = configuration.FindCommand(id);
                if (command == null || command.Override == CommandConfiguration.Command.EOverrideStyle.Hide)
                    continue;
                ExplorerCommand cmd = command.GetInstance();
                BarItem item = command.IsEditor ? (BarItem)new BarEditItem { Edit = command.CreateEditor() } : new BarButtonItem();
                item.Caption = string.IsNullOrEmpty(command.Text) ? id : command.Text;
                item.Name = id;
                item.Manager = m_barManager;
                item.ItemClick += delegate { Run(cmd); };
                m_items[id] = item;
                m_commands[id] = cmd;
                links.Add(item);
            }
        }

        /// <summary>Drops the bar items this manager made.</summary>
        public void Dispose()
        {
            foreach (BarItem item in m_items.Values)
                item.Dispose();
            m_items.Clear();
            m_commands.Clear();
        }

        internal void Run(ExplorerCommand cmd)
        {
            ExplorerCommandContext context = ExplorerCommandContext.FromApplication(this);
            ExplorerCommand.CommandState state = cmd.InitialState(context);
            cmd.OnUpdate(context, ref state);
            if (state.Enabled)
            {
                cmd.OnExecute(context);
                cmd.RunProvider(context);
                context.ChangeList.Commit();
            }
        }
    }

    /// <summary>A context menu built from the command configuration.</summary>
    public class ExplorerContextMenu : IDisposable
    {
        public delegate void PreShowPopupHandler(ExplorerContextMenu contextMenu, IExplorerObject selectedObject);

        readonly Control m_owner;

        public ExplorerContextMenu(Control owner)
        {
            m_owner = owner;
            Popup = new PopupMenu();
            Manager = new CommandManager(null);
            Popup.CloseUp += delegate { if (CloseUp != null) CloseUp(this, EventArgs.Empty); };
        }

        public PopupMenu Popup { get; private set; }
        public CommandManager Manager { get; private set; }

        public event PreShowPopupHandler PreShowPopup;
        public event EventHandler CloseUp;

        public void ShowPopup(Point screenPoint)
        {
            ShowPopup(screenPoint, null, null);
        }

        public void ShowPopup(Point screenPoint, ExplorerSelectionSet selectionSet, IExplorerObject selectedObject)
        {
            if (PreShowPopup != null)
                PreShowPopup(this, selectedObject);
            Manager.UpdateCommands();
            Popup.ShowPopup(screenPoint);
        }

        /// <summary>Shows the menu with values its commands read from their context (the mode of the view...).</summary>
        public void ShowPopup(Point screenPoint, ExplorerSelectionSet selectionSet, IExplorerObject selectedObject, DynamicCommandContext dynamicContext)
        {
            if (dynamicContext != null)
                foreach (KeyValuePair<string, object> pair in dynamicContext)
                    Manager.DynamicContext[pair.Key] = pair.Value;
            ShowPopup(screenPoint, selectionSet, selectedObject);
        }

        public void Dispose()
        {
            Popup.Dispose();
        }
    }

    /// <summary>Values a view hands to the commands of its context menu (by name).</summary>
    public class DynamicCommandContext : Dictionary<string, object>
    {
    }
}
