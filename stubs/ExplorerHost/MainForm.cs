// Part of the stand-in desktop client shell: the explorer window. The navigation tree shows the
// vault and the root nodes of the registered object types; picking a node shows its main view
// (the type's content view), picking an object there shows its preview (the object type's preview
// view). Menus: every configured command by id, the context menu of the selection, and the
// administration dialog with the add-ins' tabs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Connectivity.Application.VaultBase;
using Connectivity.Common;
using Connectivity.Explorer.Admin;
using Connectivity.Explorer.Framework;

namespace ExplorerHost
{
    public class MainForm : ExplorerForm
    {
        readonly TreeView m_tree = new TreeView { Dock = DockStyle.Fill, HideSelection = false };
        readonly Panel m_viewPanel = new Panel { Dock = DockStyle.Fill };
        readonly Panel m_previewPanel = new Panel { Dock = DockStyle.Fill };
        readonly MenuStrip m_menu = new MenuStrip();
        readonly ToolStripMenuItem m_commandsMenu = new ToolStripMenuItem("Commands");
        readonly List<AddinLoader> m_addins;
        IExplorerObject m_previewed;

        public MainForm(List<AddinLoader> addins)
        {
            m_addins = addins;
            Text = ExplorerApp.Application.Title;
            ClientSize = new Size(1100, 720);
            SplitContainer outer = new SplitContainer { Dock = DockStyle.Fill, FixedPanel = FixedPanel.Panel1 };
            SplitContainer right = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal };
            Load += delegate
            {
                outer.SplitterDistance = 220;
                right.SplitterDistance = right.Height * 45 / 100;
            };
            outer.Panel1.Controls.Add(m_tree);
            outer.Panel2.Controls.Add(right);
            right.Panel1.Controls.Add(m_viewPanel);
            right.Panel2.Controls.Add(m_previewPanel);
            Controls.Add(outer);
            Controls.Add(ExplorerStatusBar);
            ToolStripMenuItem tools = new ToolStripMenuItem("Tools");
            tools.DropDownItems.Add("Administration...", null, delegate { ShowAdministration(null); });
            ToolStripMenuItem selection = new ToolStripMenuItem("Selection");
            selection.DropDownItems.Add("Context Menu", null, delegate { ShowSelectionMenu(); });
            m_menu.Items.AddRange(new ToolStripItem[] { m_commandsMenu, selection, tools });
            MainMenuStrip = m_menu;
            Controls.Add(m_menu);
            foreach (CommandConfiguration.Command command in ExplorerApp.Application.CommandConfiguration.Commands.OrderBy(c => c.Id))
            {
                string id = command.Id;
                m_commandsMenu.DropDownItems.Add(id + "  (" + command.Text + ")", null, delegate { RunCommand(id); });
            }
            // Commands go to the preview while it has the focus (a click in it), else to the main view.
            m_previewPanel.Enter += delegate { PreviewHasFocus = true; };
            m_previewPanel.Leave += delegate { PreviewHasFocus = false; };
            m_tree.AfterSelect += delegate (object sender, TreeViewEventArgs e) { Navigate(e.Node.Tag as IExplorerObject, null); };
            m_tree.BeforeExpand += delegate (object sender, TreeViewCancelEventArgs e) { FillChildren(e.Node); };
        }

        /// <summary>Puts the vault and the root nodes of the object types into the navigation tree.</summary>
        public void ShowVault(Vault vault)
        {
            m_tree.Nodes.Clear();
            TreeNode root = m_tree.Nodes.Add(vault.DisplayName);
            root.Tag = vault;
            FillChildren(root);
            root.Expand();
        }

        static void FillChildren(TreeNode node)
        {
            IExplorerTreenode treenode = node.Tag as IExplorerTreenode;
            if (treenode == null || node.Nodes.Count > 0 && node.Nodes[0].Tag != null)
                return;
            node.Nodes.Clear();
            foreach (object child in treenode.GetChildren() ?? new ArrayList())
            {
                IExplorerTreenode childNode = child as IExplorerTreenode;
                if (childNode == null)
                    continue;
                TreeNode n = node.Nodes.Add(childNode.DisplayName);
                n.Tag = childNode;
                if (childNode.HasChildren)
                    n.Nodes.Add(string.Empty);
            }
        }

        /// <summary>The tree node of the location with that display name (first found, breadth first).</summary>
        public IExplorerTreenode FindLocation(string displayName)
        {
            Queue<TreeNode> nodes = new Queue<TreeNode>(m_tree.Nodes.Cast<TreeNode>());
            while (nodes.Count > 0)
            {
                TreeNode n = nodes.Dequeue();
                IExplorerTreenode treenode = n.Tag as IExplorerTreenode;
                if (treenode != null && string.Equals(treenode.DisplayName, displayName, StringComparison.OrdinalIgnoreCase))
                {
                    m_tree.SelectedNode = n;
                    return treenode;
                }
                FillChildren(n);
                foreach (TreeNode c in n.Nodes)
                    nodes.Enqueue(c);
            }
            return null;
        }

        /// <summary>Shows the location in the main view (the view its object type provides) and selects the object in it.</summary>
        public override bool Navigate(IExplorerObject location, IExplorerObject selection)
        {
            if (location == null)
                return false;
            NavigationSelection.ProcessChanges(new List<IExplorerObject> { location });
            IExplorerObjectType type = ExplorerApp.Application.ExplorerTypeManager[location.GetType()];
            IViewProvider provider = type == null ? null : type.ContentViewProvider(location);
            IExplorerControl view = provider == null ? null : provider.GetView(location);
            ShowView(view, location);
            if (view != null && selection != null)
                view.SetSelection(selection, null);
            return view != null;
        }

        void ShowView(IExplorerControl view, IExplorerObject location)
        {
            if (ViewControl != null)
            {
                ViewControl.SelectionSet.SelectionChanged -= OnViewSelectionChanged;
                ViewControl.Deactivate();
            }
            ShowPreview(null);
            m_viewPanel.Controls.Clear();
            ViewControl = view;
            if (view == null)
                return;
            view.Control.Dock = DockStyle.Fill;
            m_viewPanel.Controls.Add(view.Control);
            view.Activate(location);
            view.SelectionSet.SelectionChanged += OnViewSelectionChanged;
            OnViewSelectionChanged(view, EventArgs.Empty);
        }

        void OnViewSelectionChanged(object sender, EventArgs e)
        {
            ShowPreview(ViewControl == null ? null : ViewControl.SelectionSet.GetSingleSelection());
        }

        /// <summary>Shows the object in the preview its object type provides (none for null).</summary>
        void ShowPreview(IExplorerObject selected)
        {
            if (selected != null && Equals(selected, m_previewed))
                return;
            m_previewed = selected;
            IExplorerObjectType type = selected == null ? null : ExplorerApp.Application.ExplorerTypeManager[selected.GetType()];
            IViewProvider provider = type == null ? null : type.PreviewViewProvider(selected);
            IExplorerControl preview = provider == null ? null : provider.GetView(selected);
            if (PreviewControl != null && PreviewControl != preview)
            {
                PreviewControl.Deactivate();
                m_previewPanel.Controls.Clear();
            }
            PreviewControl = preview;
            if (preview == null)
                return;
            if (preview.Control.Parent != m_previewPanel)
            {
                preview.Control.Dock = DockStyle.Fill;
                m_previewPanel.Controls.Add(preview.Control);
            }
            preview.Activate(selected);
        }

        /// <summary>Runs a configured command by id on the current selection, as its menu item would; false when it is not enabled.</summary>
        public bool RunCommand(string id)
        {
            CommandConfiguration.Command command = ExplorerApp.Application.CommandConfiguration.FindCommand(id);
            if (command == null)
                throw new ArgumentException("No command " + id);
            ExplorerCommand cmd = command.GetInstance();
            ExplorerCommandContext context = ExplorerCommandContext.FromApplication(null);
            ExplorerCommand.CommandState state = cmd.InitialState(context);
            cmd.OnUpdate(context, ref state);
            if (!state.Enabled)
                return false;
            cmd.OnExecute(context);
            cmd.RunProvider(context);
            context.ChangeList.Commit();
            return true;
        }

        /// <summary>Shows the context menu the add-ins registered for the selected object (or the location).</summary>
        public ExplorerContextMenu ShowSelectionMenu()
        {
            IExplorerObject target = ViewControl == null ? null : ViewControl.SelectionSet.GetSingleSelection();
            if (target == null)
                target = NavigationSelection.GetSingleSelection();
            if (target == null)
                return null;
            IList<ExplorerContextMenu> menus = CommonApp.Instance.ContextManager.GetDefaultConfiguration<ExplorerContextMenu>(target.GetType());
            if (menus == null || menus.Count == 0)
                return null;
            menus[0].ShowPopup(PointToScreen(new Point(300, 200)), ViewControl == null ? null : ViewControl.SelectionSet, target);
            return menus[0];
        }

        /// <summary>
        /// The views and previews belong to the add-ins' view providers, which show the same control
        /// again (in the next window of the process): they are deactivated, as when another location
        /// is shown, and taken out before the window goes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                ShowView(null, null);
                m_viewPanel.Controls.Clear();
                m_previewPanel.Controls.Clear();
            }
            base.Dispose(disposing);
        }

        /// <summary>The administration dialog: a tab per page the add-ins hand out (the named one selected).</summary>
        public Form ShowAdministration(string pageTypeName)
        {
            Form dialog = new Form { Text = "Vault Settings", ClientSize = new Size(640, 520), StartPosition = FormStartPosition.CenterParent };
            TabControl tabs = new TabControl { Dock = DockStyle.Fill };
            foreach (AddinLoader addin in m_addins)
                foreach (Type pageType in addin.AdministrationTabs)
                {
                    Control page = (Control)Activator.CreateInstance(pageType);
                    IAdminInitializer initializer = page as IAdminInitializer;
                    if (initializer != null && !initializer.Initialize(AdminToolRightsTypeEnum.Vault))
                        continue;
                    AdminTab adminTab = page as AdminTab;
                    TabPage tab = new TabPage(adminTab != null ? adminTab.Label : pageType.Name);
                    page.Dock = DockStyle.Fill;
                    tab.Controls.Add(page);
                    tabs.TabPages.Add(tab);
                    if (pageType.Name == pageTypeName || pageType.FullName == pageTypeName)
                        tabs.SelectedTab = tab;
                }
            dialog.Controls.Add(tabs);
            dialog.Show(this);
            return dialog;
        }
    }
}
