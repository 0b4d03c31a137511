// Stands in for the desktop client shell (the explorer executable): signs in to the client
// stand-in's in-memory vault, loads the add-ins, opens the explorer window. A run can be scripted:
//   ExplorerHost.exe [--server S] [--vault V] [--user U] [--password P] [--addin path.dll]... [--seed]
//                    [--location "Item Master"] [--select 100003] [--command Item.Delete] [--menu]
//                    [--admin [PageType]] [--screenshot out.png] [--exit]
// --command runs a configured command by id on the selection (as its menu item would); --exit closes
// the window after the script (the exit code is 0 when every step ran).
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
        public List<string> Commands = new List<string>();
        public bool Menu;
        public bool Admin;
        public string AdminPage;
        public string Screenshot;
        public bool Exit;

        public static Options Parse(string[] args)
        {
            Options o = new Options();
            for (int i = 0; i < args.Length; i++)
            {
                Func<string> next = () => ++i < args.Length ? args[i] : string.Empty;
                switch (args[i])
                {
                    case "--server": o.Server = next(); break;
                    case "--vault": o.Vault = next(); break;
                    case "--user": o.User = next(); break;
                    case "--password": o.Password = next(); break;
                    case "--addin": o.Addins.Add(next()); break;
                    case "--seed": o.Seed = true; break;
                    case "--location": o.Location = next(); break;
                    case "--select": o.Select = next(); break;
                    case "--command": o.Commands.Add(next()); break;
                    case "--menu": o.Menu = true; break;
                    case "--admin":
                        o.Admin = true;
                        if (i + 1 < args.Length && !args[i + 1].StartsWith("--"))
                            o.AdminPage = next();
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
    public class Host : IDisposable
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
            if (m_options.Seed)
                DemoData.Seed(VaultStore.Open(m_options.Server, m_options.Vault));
            var login = Autodesk.DataManagement.Client.Framework.Vault.Library.ConnectionManager.LogIn(
                m_options.Server, m_options.Vault, m_options.User, m_options.Password, AuthenticationFlags.Standard);
            if (!login.Success)
                throw new InvalidOperationException("Sign-in failed: " + string.Join("; ", login.ErrorMessages.ToArray()));
            Connection = login.Connection;
            ApplicationClass application = VaultExplorerAppBase.Instance;
            ExplorerApp.Application = application;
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

        /// <summary>The scripted steps, in order: location, selection, commands, menu, administration, screenshot.</summary>
        public void RunScript()
        {
            if (m_options.Location != null && Form.FindLocation(m_options.Location) == null)
                throw new InvalidOperationException("No location " + m_options.Location);
            if (m_options.Select != null)
                Select(m_options.Select);
            foreach (string id in m_options.Commands)
                Console.WriteLine("command " + id + ": " + (Form.RunCommand(id) ? "ran" : "not enabled"));
            if (m_options.Menu)
            {
                ExplorerContextMenu menu = Form.ShowSelectionMenu();
                Console.WriteLine("menu: " + (menu == null ? "none" : string.Join(", ",
                    menu.Popup.ItemLinks.Cast<DevExpress.XtraBars.BarItemLink>().Select(l => l.Caption).ToArray())));
            }
            if (m_options.Admin)
                Form.ShowAdministration(m_options.AdminPage);
            if (m_options.Screenshot != null)
                Screenshot(m_options.Screenshot);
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
            Application.DoEvents();
            using (Bitmap bitmap = new Bitmap(Form.Width, Form.Height))
            {
                Form.DrawToBitmap(bitmap, new Rectangle(0, 0, Form.Width, Form.Height));
                bitmap.Save(path, ImageFormat.Png);
            }
        }

        public void Dispose()
        {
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
                    if (options.Exit)
                        host.Form.BeginInvoke(new Action(host.Form.Close));
                };
                Application.Run(host.Form);
            }
            return Environment.ExitCode;
        }
    }
}
