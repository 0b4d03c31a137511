// Stands in for the explorer framework's command system (Connectivity.Explorer.Framework): the
// ExplorerCommand base class that add-ins derive their commands from, the context a command runs
// in, and the command configuration that binds command ids to command classes and menus.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace Connectivity.Explorer.Framework
{
    /// <summary>Ties a command to the object type it applies to.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public class AssociatedObjectTypeAttribute : Attribute
    {
        public Type Type { get; set; }
        public bool AppliesToPreviewViewOnly { get; set; }
    }

    /// <summary>A command of the explorer: updated (enabled/visible/checked) and executed in a context.</summary>
    public abstract class ExplorerCommand
    {
        public struct CommandState
        {
            public bool Enabled;
            public bool Visible;
            public bool Checked;
        }

        /// <summary>The id the command was bound under in the command configuration.</summary>
        public string Id { get; set; }

        /// <summary>The command provider of the active view it runs (configuration attribute provider="Print"), or null.</summary>
        public string Provider { get; set; }

        /// <summary>
        /// The state OnUpdate starts from: a provider command is enabled where the active view's provider
        /// is (the command's OnUpdate may keep that and set only its visibility).
        /// </summary>
        public CommandState InitialState(ExplorerCommandContext context)
        {
            IPrintProvider printer = PrintProvider(context);
            return new CommandState { Enabled = printer != null && printer.IsEnabled(CommandProviderSet.ProviderType.Print) };
        }

        /// <summary>After OnExecute: the active view prints (asking for the printer first); a failure is reported.</summary>
        public void RunProvider(ExplorerCommandContext context)
        {
            IPrintProvider printer = PrintProvider(context);
            if (printer == null)
                return;
            try
            {
                printer.Print(true);
            }
            catch (Exception ex)
            {
                Autodesk.DataManagement.Client.Framework.Forms.Library.ShowError(ex);
            }
        }

        IPrintProvider PrintProvider(ExplorerCommandContext context)
        {
            if (Provider != "Print" || context.ActiveControl == null || context.ActiveControl.CommandProviders == null)
                return null;
            return context.ActiveControl.CommandProviders.PrintProvider;
        }

        public virtual void OnExecute(ExplorerCommandContext context) { }

        public virtual void OnUpdate(ExplorerCommandContext context, ref CommandState commandState)
        {
            commandState.Enabled = true;
            commandState.Visible = true;
        }

        /// <summary>Runs the command in the context of the explorer's current selection.</summary>
        public void Execute()
        {
            Execute(ExplorerCommandContext.FromApplication(null));
        }

        public void Execute(ExplorerCommandContext context)
        {
            OnExecute(context);
            RunProvider(context);
            context.ChangeList.Commit();
        }

        public CommandState Update(ExplorerCommandContext context)
        {
            CommandState state = InitialState(context);
            OnUpdate(context, ref state);
            return state;
        }
    }

    /// <summary>What a command sees when it runs: the selections, the active control and a change list.</summary>
    public class ExplorerCommandContext
    {
        public ExplorerCommandContext()
        {
            ChangeList = new ExplorerChangeList();
            DynamicContext = new Dictionary<string, object>();
        }

        public ExplorerSelectionSet CurrentSelectionSet { get; set; }
        public ExplorerSelectionSet ViewSelectionSet { get; set; }
        public ExplorerSelectionSet NavSelectionSet { get; set; }
        public ActiveControlObject ActiveControl { get; set; }
        public ExplorerChangeList ChangeList { get; private set; }
        public Dictionary<string, object> DynamicContext { get; private set; }

        /// <summary>
        /// The explorer's current state: the navigation selection, the main view's selection and the
        /// active control (the main view unless a dialog registered one). Changes a command records
        /// are sent to the application's DataChange listeners when it finishes (ChangeList.Commit).
        /// </summary>
        public static ExplorerCommandContext FromApplication(CommandManager manager)
        {
            ExplorerApplication app = ExplorerApp.Application;
            ExplorerCommandContext context = new ExplorerCommandContext();
            ExplorerForm form = app == null ? null : app.ExplorerForm;
            if (form != null)
            {
                context.NavSelectionSet = form.NavigationSelection;
                IExplorerControl view = form.ViewControl;
                IExplorerControl preview = form.PreviewControl;
                if (view != null)
                    context.ViewSelectionSet = view.SelectionSet;
                ActiveControlObject active = app.ActiveControlManager.ActiveControl;
                if (active == null && form.PreviewHasFocus && preview != null)
                    active = new ExplorerPanel(preview);
                if (active == null && view != null)
                    active = new ExplorerPanel(view);
                context.ActiveControl = active;
                context.CurrentSelectionSet = active != null && active.SelectionSet != null ? active.SelectionSet : context.ViewSelectionSet;
            }
            if (manager != null)
                foreach (KeyValuePair<string, object> pair in manager.DynamicContext)
                    context.DynamicContext[pair.Key] = pair.Value;
            if (app != null)
                context.ChangeList.Committed += delegate { app.OnDataChange(context.ChangeList); };
            return context;
        }
    }

    /// <summary>The objects a command added, removed or changed; sent on to the views when the command is done (Commit).</summary>
    public class ExplorerChangeList
    {
        public class AddContext
        {
            public IExplorerObject Object;
            public IExplorerObject Container;
        }

        public class RemoveContext
        {
            public IExplorerObject Object;
        }

        public class UpdateContext
        {
            public IExplorerObject Object;
            public bool Refresh;
        }

        /// <summary>AddContext entries.</summary>
        public readonly ArrayList Additions = new ArrayList();
        /// <summary>RemoveContext entries.</summary>
        public readonly ArrayList Removals = new ArrayList();
        /// <summary>UpdateContext entries.</summary>
        public readonly ArrayList Updates = new ArrayList();

        internal event EventHandler Committed;

        public void OnAddition(IExplorerObject obj, IExplorerObject container)
        {
            Additions.Add(new AddContext { Object = obj, Container = container });
        }

        /// <summary>The object was removed from the container (null for everywhere).</summary>
        public void OnRemoval(IExplorerObject obj, IExplorerObject container)
        {
            OnRemoval(obj);
        }

        public void OnRemoval(IExplorerObject obj)
        {
            Removals.Add(new RemoveContext { Object = obj });
        }

        /// <summary>The new object (a new iteration...) stands for the old one.</summary>
        public void OnUpdate(IExplorerObject newObject, IExplorerObject oldObject, bool refresh)
        {
            Removals.Add(new RemoveContext { Object = oldObject });
            OnUpdate(newObject, refresh);
        }

        public void OnUpdate(IExplorerObject obj, bool refresh)
        {
            Updates.Add(new UpdateContext { Object = obj, Refresh = refresh });
        }

        /// <summary>Sends the recorded changes on (the command runner calls it once the command is done).</summary>
        public void Commit()
        {
            if (Committed != null && Additions.Count + Removals.Count + Updates.Count > 0)
                Committed(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// The command configuration: command ids bound to command classes, and menus and toolbars as
    /// lists of command ids. Read from the add-ins' command XML (&lt;commands&gt;).
    /// </summary>
    public class CommandConfiguration
    {
        public class Command
        {
            public enum EOverrideStyle { None, Hide, Disable }

            public string Id { get; internal set; }
            public string Text { get; internal set; }
            public Type CommandType { get; internal set; }
            public EOverrideStyle Override { get; set; }
            /// <summary>Shown as an editor on bars, not as a button.</summary>
            public bool IsEditor { get { return !string.IsNullOrEmpty(Editor); } }
            /// <summary>The kind of that editor: the name of a repository item without "RepositoryItem" (ComboBox, TextEdit...).</summary>
            public string Editor { get; internal set; }
            /// <summary>The active view's command provider the command runs (Print): the framework's part of such a command.</summary>
            public string Provider { get; internal set; }

            /// <summary>A new repository item of the command's editor kind (null for a button).</summary>
            public DevExpress.XtraEditors.Repository.RepositoryItem CreateEditor()
            {
                if (!IsEditor)
                    return null;
                Type type = typeof(DevExpress.XtraEditors.Repository.RepositoryItem).Assembly.GetType("DevExpress.XtraEditors.Repository.RepositoryItem" + Editor);
                if (type == null)
                    throw new InvalidOperationException("Command " + Id + ": no editor " + Editor);
                return (DevExpress.XtraEditors.Repository.RepositoryItem)Activator.CreateInstance(type);
            }

            ExplorerCommand m_instance;

            /// <summary>The command object (one per id), created on first use.</summary>
            public ExplorerCommand GetInstance()
            {
                if (m_instance == null && CommandType != null)
                {
                    m_instance = (ExplorerCommand)Activator.CreateInstance(CommandType);
                    m_instance.Id = Id;
                    m_instance.Provider = Provider;
                }
                return m_instance;
            }
        }

        public class Menu
        {
            public string Id { get; internal set; }
            /// <summary>Command ids in order; null stands for a separator.</summary>
            public readonly List<string> Items = new List<string>();
        }

        readonly Dictionary<string, Command> m_commands = new Dictionary<string, Command>();
        readonly Dictionary<string, Menu> m_menus = new Dictionary<string, Menu>();
        readonly List<KeyValuePair<string, KeyValuePair<Type, ExplorerCommand>>> m_multiHandlers =
            new List<KeyValuePair<string, KeyValuePair<Type, ExplorerCommand>>>();

        public IEnumerable<Command> Commands { get { return m_commands.Values; } }
        public IEnumerable<Menu> Menus { get { return m_menus.Values; } }

        public Command FindCommand(string id)
        {
            Command c;
            return id != null && m_commands.TryGetValue(id, out c) ? c : null;
        }

        public Menu FindMenu(string id)
        {
            Menu m;
            return id != null && m_menus.TryGetValue(id, out m) ? m : null;
        }

        /// <summary>Makes <paramref name="handler"/> run the command <paramref name="commandId"/> on a multiple selection of <paramref name="objectType"/>.</summary>
        public void RegisterMultiCommandHandler(string commandId, Type objectType, ExplorerCommand handler)
        {
            m_multiHandlers.Add(new KeyValuePair<string, KeyValuePair<Type, ExplorerCommand>>(commandId,
                new KeyValuePair<Type, ExplorerCommand>(objectType, handler)));
        }

        public void UnregisterMultiCommandHandlers(Type objectType)
        {
            m_multiHandlers.RemoveAll(p => p.Value.Key == objectType);
        }

        public ExplorerCommand FindMultiCommandHandler(string commandId, Type objectType)
        {
            foreach (var p in m_multiHandlers)
                if (p.Key == commandId && p.Value.Key == objectType)
                    return p.Value.Value;
            return null;
        }

        /// <summary>
        /// Reads &lt;command id="" type="" text="" editor="true|false"/&gt; and &lt;menu id=""&gt;&lt;item command=""/&gt;&lt;separator/&gt;&lt;/menu&gt;;
        /// command types are looked up in the given assemblies.
        /// </summary>
        public void Load(string xmlPath, params System.Reflection.Assembly[] assemblies)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(xmlPath);
            foreach (XmlElement e in doc.DocumentElement.SelectNodes("command"))
            {
                string typeName = e.GetAttribute("type");
                Type type = null;
                foreach (System.Reflection.Assembly a in assemblies)
                    if ((type = a.GetType(typeName)) != null)
                        break;
                if (type == null)
                    throw new InvalidOperationException("Command " + e.GetAttribute("id") + ": no type " + typeName);
                m_commands[e.GetAttribute("id")] = new Command
                {
                    Id = e.GetAttribute("id"), Text = e.GetAttribute("text"), CommandType = type, Editor = e.GetAttribute("editor"),
                    Provider = e.GetAttribute("provider")
                };
            }
            foreach (XmlElement e in doc.DocumentElement.SelectNodes("menu"))
            {
                Menu menu = new Menu { Id = e.GetAttribute("id") };
                foreach (XmlNode n in e.ChildNodes)
                    if (n is XmlElement)
                        menu.Items.Add(n.Name == "separator" ? null : ((XmlElement)n).GetAttribute("command"));
                m_menus[menu.Id] = menu;
            }
        }
    }
}
