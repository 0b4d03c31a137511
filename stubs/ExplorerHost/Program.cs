// Stands in for the desktop client shell (the explorer executable): signs in to the client
// stand-in's in-memory vault, loads the add-ins, opens the explorer window. A run can be scripted:
//   ExplorerHost.exe [--server S] [--vault V] [--user U] [--password P] [--addin path.dll]... [--seed]
//                    [--location "Item Master"] [--select 100003] [--tab "Bom Page"] [--command Item.Delete] [--menu]
//                    [--admin [PageType]] [--rows "Number;State"] [--answer Yes|No|OK|Cancel] [--url LINK] [--screenshot out.png] [--exit]
// --answer answers the add-in's message boxes (printed) instead of showing them; --dialog STEPS
// (repeatable: one a dialog, the last repeating) works in the add-in's own dialogs (forms) after
// printing their title and controls (and saving a picture of each beside --screenshot: out-dialog1.png
// ...): OK|Cancel|... closes a dialog with that result, NAME=VALUE types, TEXT clicks (Host.itemsa.cs); --trace prints every
// exception thrown (also those the add-in catches and reports).
// --command runs a configured command by id on the selection (as its menu item would); --exit closes
// the window after the script (the exit code is 0 when every step ran). --url opens a link to an
// object (as the client does when started with one): the add-in that handles its ObjectType goes to it.
// --preview NAME=VALUE;... sets the preview's controls; --row TEXT right-clicks the preview's row showing
// TEXT (the next --command runs on it); --click PATH clicks a button of an open window (names/texts "outer/inner",
// e.g. a button of the --admin settings window); each --command prints the main view's selection after it (Host.itemsc.cs).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Connections;
using Connectivity.Application.VaultBase;
using Connectivity.Client;
using Connectivity.Common;
using Connectivity.Explorer.Document;
using Connectivity.Explorer.Framework;

namespace ExplorerHost
{
    public class Options
    {
        public string Server = "localhost";
        public string Vault = "Vault";
        public string User = "Administrator";
        public string Password = string.Empty;
        public List<string> Addins = new List<string>();
        public bool Seed;
        public string Location;
        public string Select;
        public string PreviewTab;
        public string Answer;
        public List<string> Dialogs = new List<string>();
        public bool Trace;
        public List<string> Commands = new List<string>();
        public bool Menu;
        public bool Admin;
        public string AdminPage;
        public string Screenshot;
        public bool Exit;
        /// <summary>The steps (location, select, tab, command, menu, admin) in the order they were given.</summary>
        public List<KeyValuePair<string, string>> Steps = new List<KeyValuePair<string, string>>();

        public static Options Parse(string[] args)
        {
            Options o = new Options();
            for (int i = 0; i < args.Length; i++)
            {
                Func<string> next = () => ++i < args.Length ? args[i] : string.Empty;
                string option = args[i];
                switch (args[i])
                {
                    case "--server": o.Server = next(); break;
                    case "--vault": o.Vault = next(); break;
                    case "--user": o.User = next(); break;
                    case "--password": o.Password = next(); break;
                    case "--addin": o.Addins.Add(next()); break;
                    case "--seed": o.Seed = true; break;
                    case "--location": o.Location = next(); o.Steps.Add(new KeyValuePair<string, string>(option, o.Location)); break;
                    case "--select": o.Select = next(); o.Steps.Add(new KeyValuePair<string, string>(option, o.Select)); break;
                    case "--tab": o.PreviewTab = next(); o.Steps.Add(new KeyValuePair<string, string>(option, o.PreviewTab)); break;
                    case "--answer": o.Answer = next(); break;
                    case "--dialog": o.Dialogs.Add(next()); break;
                    case "--trace": o.Trace = true; break;
                    case "--command": o.Commands.Add(next()); o.Steps.Add(new KeyValuePair<string, string>(option, args[i])); break;
                    case "--menu": o.Menu = true; o.Steps.Add(new KeyValuePair<string, string>(option, null)); break;
                    case "--rows": o.Steps.Add(new KeyValuePair<string, string>(option, next())); break;
                    case "--url": o.Steps.Add(new KeyValuePair<string, string>(option, next())); break;
                    case "--preview": o.Steps.Add(new KeyValuePair<string, string>(option, next())); break;
                    case "--row": o.Steps.Add(new KeyValuePair<string, string>(option, next())); break;
                    case "--click": o.Steps.Add(new KeyValuePair<string, string>(option, next())); break;
                    case "--admin":
                        o.Admin = true;
                        if (i + 1 < args.Length && !args[i + 1].StartsWith("--"))
                            o.AdminPage = next();
                        o.Steps.Add(new KeyValuePair<string, string>(option, o.AdminPage));
                        break;
                    case "--screenshot": o.Screenshot = next(); break;
                    case "--exit": o.Exit = true; break;
                    default: throw new ArgumentException("Unknown option " + args[i]);
                }
            }
            if (o.Addins.Count == 0)
                o.Addins.Add(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Connectivity.Explorer.Item.dll"));
            return o;
        }
    }

    /// <summary>The shell: sign-in, add-ins, window, and the scripted steps.</summary>
    public partial class Host : IDisposable
    {
        readonly Options m_options;
        readonly List<AddinLoader> m_addins = new List<AddinLoader>();

        public Host(Options options) { m_options = options; }

        public MainForm Form { get; private set; }
        public List<AddinLoader> Addins { get { return m_addins; } }
        public Connection Connection { get; private set; }

        /// <summary>Signs in, loads the add-ins, makes the window and tells the add-ins (shell loaded, signed in, load complete).</summary>
        public void Start()
        {
            // Mono: System.Web's first encode (the add-in's links) reads the web configuration and puts it in
            // place of the application's (appSettings such as enableERP are gone); the plain encoder keeps it.
            System.Web.Util.HttpEncoder.Current = new System.Web.Util.HttpEncoder();
            if (m_options.Seed)
                DemoData.Seed(VaultStore.Open(m_options.Server, m_options.Vault));
            var login = Autodesk.DataManagement.Client.Framework.Vault.Library.ConnectionManager.LogIn(
                m_options.Server, m_options.Vault, m_options.User, m_options.Password, AuthenticationFlags.Standard);
            if (!login.Success)
                throw new InvalidOperationException("Sign-in failed: " + string.Join("; ", login.ErrorMessages.ToArray()));
            Connection = login.Connection;
            ApplicationClass application = VaultExplorerAppBase.Instance;
            ExplorerApp.Application = application;
            // The services of the client's own document explorer, which the add-ins plug into.
            CommonApp.Instance.Services.Add(new ImportContentSourcePropDefService());
            CommonApp.Instance.Services.Add(new EntityToExplorerObjectService());
            application.ExplorerTypeManager.Register(new FolderObjectType());
            foreach (string path in m_options.Addins)
            {
                AddinLoader addin = new AddinLoader(path);
                addin.Load();
                m_addins.Add(addin);
            }
            Form = new MainForm(m_addins);
            application.ExplorerForm = Form;
            application.OnShellWindowLoaded();
            application.SignIn(Connection);
            foreach (AddinLoader addin in m_addins)
                addin.LoadComplete();
            Form.ShowVault(application.ActiveVault);
        }

        /// <summary>The scripted steps: answers and dialog steps first, then location, selection, tab, commands, menu and administration in the order given, then the screenshot.</summary>
        public void RunScript()
        {
            if (m_options.Answer != null)
            {
                DialogResult answer = (DialogResult)Enum.Parse(typeof(DialogResult), m_options.Answer, true);
                int printedErrors = 0;
                Autodesk.DataManagement.Client.Framework.Forms.Library.Answer = (message, caption, buttons) =>
                {
                    Console.WriteLine("message: " + (caption == null ? "" : caption + ": ") + message + " -> " + answer);
                    List<Exception> errors = Autodesk.DataManagement.Client.Framework.Forms.Library.Errors;
                    for (; m_options.Trace && printedErrors < errors.Count; printedErrors++)
                        Console.Error.WriteLine(errors[printedErrors]);
                    return answer;
                };
            }
            if (m_options.Dialogs.Count > 0)
                HandleDialogs(m_options.Dialogs.ToArray());
            foreach (KeyValuePair<string, string> step in m_options.Steps)
                switch (step.Key)
                {
                    case "--location":
                        if (Form.FindLocation(step.Value) == null)
                            throw new InvalidOperationException("No location " + step.Value);
                        break;
                    case "--select": Select(step.Value); break;
                    case "--tab": SelectPreviewTab(step.Value); break;
                    case "--command":
                        int shortcuts = ExplorerApp.ShortcutMgr.Shortcuts.Count;
                        Console.WriteLine("command " + step.Value + ": " + (Form.RunCommand(step.Value) ? "ran" : "not enabled"));
                        // The shortcut a command hands to the shell (its shortcut list), one a line.
                        foreach (Connectivity.Explorer.Framework.ShortcutMgr.Shortcut shortcut in ExplorerApp.ShortcutMgr.Shortcuts.Skip(shortcuts))
                            Console.WriteLine("shortcut: " + (shortcut.NavigationContext == null ? "" : shortcut.NavigationContext.URI) + (shortcut.ViewContext == null ? "" : " -> " + shortcut.ViewContext.URI));
                        IExplorerObject selected = Form.ViewControl == null ? null : Form.ViewControl.SelectionSet.GetSingleSelection();
                        Console.WriteLine("selected: " + (selected == null ? "none" : selected.Name));
                        break;
                    case "--menu":
                        ExplorerContextMenu menu = Form.ShowSelectionMenu();
                        Console.WriteLine("menu: " + (menu == null ? "none" : string.Join(", ",
                            menu.Popup.ItemLinks.Cast<DevExpress.XtraBars.BarItemLink>().Select(l => l.Caption).ToArray())));
                        break;
                    case "--admin": Form.ShowAdministration(step.Value); break;
                    case "--rows": PrintRows(step.Value); break;
                    case "--url": OpenUrl(step.Value); break;
                    case "--preview": SetPreview(step.Value); break;
                    case "--row": RightClickPreviewRow(step.Value); break;
                    case "--click": Click(step.Value); break;
                }
            if (m_options.Screenshot != null)
                Screenshot(m_options.Screenshot);
        }

        /// <summary>The visible texts of a dialog's controls (labels, buttons, grids' rows), one a line.</summary>
        static IEnumerable<string> Describe(Control control, string indent)
        {
            foreach (Control child in control.Controls.Cast<Control>().OrderBy(c => c.Top).ThenBy(c => c.Left))
            {
                if (!child.Visible)
                    continue;
                if (!string.IsNullOrEmpty(child.Text) && !(child is ContainerControl) && !(child is Panel))
                    yield return indent + child.GetType().Name + ": " + child.Text.Replace(Environment.NewLine, " / ");
                DataGridView grid = child as DataGridView;
                if (grid != null)
                    foreach (DataGridViewRow row in grid.Rows)
                        yield return indent + "row: " + string.Join(" | ", row.Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.FormattedValue)).ToArray());
                ListBox listBox = child as ListBox;
                if (listBox != null)
                    foreach (object entry in listBox.Items)
                        yield return indent + "entry: " + listBox.GetItemText(entry);
                ListView list = child as ListView;
                if (list != null)
                    foreach (ListViewItem item in list.Items)
                        yield return indent + "item: " + string.Join(" | ", item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(i => i.Text).ToArray());
                TreeView tree = child as TreeView;
                if (tree != null)
                    foreach (TreeNode node in Nodes(tree.Nodes))
                        yield return indent + "node: " + new string(' ', 2 * node.Level) + node.Text;
                foreach (string line in Describe(child, indent))
                    yield return line;
            }
        }

        /// <summary>
        /// Opens a link to an object (...?...&amp;ObjectId=ID&amp;ObjectType=TYPE...): hands the id to the
        /// automation handler the add-ins registered for the type.
        /// </summary>
        public void OpenUrl(string url)
        {
            // Not System.Web's HttpUtility: under Mono it puts the web configuration in place of the
            // application's (the add-in's ERP commands then read no enableERP).
            Dictionary<string, string> query = new Uri(url).Query.TrimStart('?').Split('&').Select(p => p.Split(new[] { '=' }, 2))
                .GroupBy(p => Uri.UnescapeDataString(p[0].Replace('+', ' ')), p => p.Length > 1 ? Uri.UnescapeDataString(p[1].Replace('+', ' ')) : string.Empty)
                .ToDictionary(g => g.Key, g => g.First(), StringComparer.OrdinalIgnoreCase);
            Func<string, string> value = key => query.ContainsKey(key) ? query[key] : null;
            IAutomationHandler handler = AutomationOperations.GetHandler(value("ObjectType") ?? string.Empty);
            if (handler == null)
                throw new InvalidOperationException("No add-in opens " + value("ObjectType") + " links");
            handler.Execute(new AutomationOperation(value("ObjectId")));
            Application.DoEvents();
        }

        /// <summary>Selects the object of the main view whose name is the text.</summary>
        public void Select(string name)
        {
            IExplorerControl view = Form.ViewControl;
            if (view == null)
                throw new InvalidOperationException("No view to select " + name + " in");
            IExplorerObject target = FindInView(view, name);
            if (target == null)
                throw new InvalidOperationException("No " + name + " in the view");
            view.SetSelection(target, null);
            Application.DoEvents();
        }

        /// <summary>Shows the preview's tab with that text (or index).</summary>
        public void SelectPreviewTab(string tab)
        {
            TabControl tabs = Form.PreviewControl == null ? null : Find<TabControl>(Form.PreviewControl.Control);
            if (tabs == null)
                throw new InvalidOperationException("No preview tabs");
            int index;
            TabPage page = int.TryParse(tab, out index) && index < tabs.TabPages.Count ? tabs.TabPages[index]
                : tabs.TabPages.Cast<TabPage>().FirstOrDefault(p => string.Equals(p.Text, tab, StringComparison.OrdinalIgnoreCase));
            if (page == null)
                throw new InvalidOperationException("No preview tab " + tab);
            tabs.SelectedTab = page;
            Application.DoEvents();
        }

        static IExplorerObject FindInView(IExplorerControl view, string name)
        {
            DevExpress.XtraGrid.GridControl grid = Find<DevExpress.XtraGrid.GridControl>(view.Control);
            DevExpress.XtraGrid.Views.Grid.GridView gridView = grid == null ? null : grid.MainView as DevExpress.XtraGrid.Views.Grid.GridView;
            if (gridView == null)
                return null;
            for (int i = 0; i < gridView.DataRowCount; i++)
            {
                IExplorerObject o = gridView.GetRow(i) as IExplorerObject;
                if (o != null && string.Equals(o.Name, name, StringComparison.OrdinalIgnoreCase))
                    return o;
            }
            return null;
        }

        static T Find<T>(Control control) where T : Control
        {
            if (control is T)
                return (T)control;
            foreach (Control child in control.Controls)
            {
                T found = Find<T>(child);
                if (found != null)
                    return found;
            }
            return null;
        }

        public void Screenshot(string path)
        {
            Capture(Form, path);
        }

        /// <summary>Saves the picture of a window as it is on screen.</summary>
        static void Capture(Form form, string path)
        {
            Application.DoEvents();
            form.Refresh();
            Application.DoEvents();
            using (Bitmap bitmap = new Bitmap(form.Width, form.Height))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                    g.CopyFromScreen(form.Location, Point.Empty, form.Size);
                bitmap.Save(path, ImageFormat.Png);
            }
        }

        public void Dispose()
        {
            if (m_dialogTimer != null)
                m_dialogTimer.Dispose();
            foreach (AddinLoader addin in m_addins)
                addin.Unload();
            VaultExplorerAppBase.Instance.SignOut();
        }
    }

    static class Program
    {
        [STAThread]
        static int Main(string[] args)
        {
            Application.EnableVisualStyles();
            Options options = Options.Parse(args);
            if (options.Trace)
                AppDomain.CurrentDomain.FirstChanceException += (s, e) => Console.Error.WriteLine("exception: " + e.Exception + Environment.NewLine + Environment.StackTrace);
            using (Host host = new Host(options))
            {
                host.Start();
                host.Form.Shown += delegate
                {
                    try
                    {
                        host.RunScript();
                    }
                    catch (Exception ex)
                    {
                        Console.Error.WriteLine(ex);
                        Environment.ExitCode = 1;
                    }
                    if (options.Exit && host.Form.IsHandleCreated)
                        host.Form.BeginInvoke(new Action(host.Form.Close));
                    else if (options.Exit)
                        Application.ExitThread(); // the window is gone already (an exception while painting)
                };
                Application.Run(host.Form);
                if (host.DialogErrors.Count > 0)
                    Environment.ExitCode = 1;
            }
            return Environment.ExitCode;
        }
    }
}
