// Part of the stand-in desktop client shell: the client's own document explorer, as far as the item
// add-in needs it: the vault's folders in the navigation tree ("$" and its subfolders) and a main view
// that lists the latest version of each file of the folder, so files can be selected for the add-in's
// file commands (assign items from files). Read from the in-memory vault of the signed-in connection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Connectivity.Application.VaultBase;
using Connectivity.Client;
using Connectivity.Explorer.Document;
using Connectivity.Explorer.Framework;
using Connectivity.Request.Foundation.Currency;
using Connectivity.Services.Document;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace ExplorerHost
{
    /// <summary>A vault folder as a node of the navigation tree.</summary>
    public class FolderNode : IExplorerTreenode
    {
        public FolderNode(Folder folder) { Folder = folder; }

        public Folder Folder { get; private set; }
        public string Name { get { return Folder.Name; } }
        public string DisplayName { get { return Folder.Name; } }
        public bool HasChildren { get { return Subfolders().Any(); } }
        public bool SortChildren { get { return true; } }
        public string HelpContext { get { return "Folder"; } }
        public object ContainedObject { get { return Folder; } }
        public void RefreshState() { }
        public IExplorerTreenode GetParent() { return null; }
        public ArrayList GetChildHierarchy() { return GetChildren(); }
        public ArrayList GetChildren() { return new ArrayList(Subfolders().Select(f => new FolderNode(f)).ToList()); }
        public ImageInfo GetImage() { return new ImageInfo(Name, DocumentImages.GetImage(DocumentImages.ImageIds16.Folder)); }

        /// <summary>The latest version of each file in the folder, by name.</summary>
        public ArrayList GetContainedObjects()
        {
            return new ArrayList(Store.FileVersions.Where(v => v.FolderId == Folder.Id).GroupBy(v => v.MasterId)
                .Select(g => g.OrderBy(v => v.VersionNumber).Last()).OrderBy(v => v.Name)
                .Select(v => new FileExplorerObject(new File(v.Clone()))).ToList());
        }

        IEnumerable<Folder> Subfolders() { return Store.Folders.Where(f => f.ParentId == Folder.Id && f.Id != Folder.Id); }

        static VaultStore Store { get { return VaultStore.Of(ConnectionManager.Instance.Connection); } }

        public override bool Equals(object obj) { return obj is FolderNode && ((FolderNode)obj).Folder.Id == Folder.Id; }
        public override int GetHashCode() { return Folder.Id.GetHashCode(); }
    }

    /// <summary>Registers folders with the explorer: the root folder in the tree, the files of a folder in the main view.</summary>
    public class FolderObjectType : IExplorerObjectType, ITreenodeProvider
    {
        readonly FolderView m_view = new FolderView();

        public override Type Type { get { return typeof(FolderNode); } }
        public override ITreenodeProvider TreenodeProvider { get { return this; } }
        public override IViewProvider ContentViewProvider(IExplorerObject instance) { return new ViewProvider(m_view, true); }

        public IExplorerTreenode GetRootnode() { return new FolderNode(VaultStore.Of(ConnectionManager.Instance.Connection).RootFolder); }
        public IExplorerTreenode GetSearchFolder() { return null; }
        public IExplorerObjectType GetContainedType() { return null; }
    }

    /// <summary>The files of a folder in a grid (name, version); the selected rows are the view's selection.</summary>
    public class FolderView : UserControl, IExplorerControl
    {
        readonly GridControl m_grid = new GridControl { Dock = DockStyle.Fill };
        readonly GridView m_gridView = new GridView();
        readonly ExplorerSelectionContainer m_selection = new ExplorerSelectionContainer();
        readonly CommandProviderSet m_commandProviders = new CommandProviderSet();
        FolderNode m_folder;

        public FolderView()
        {
            m_grid.MainView = m_gridView;
            m_gridView.OptionsSelection.MultiSelect = true;
            m_gridView.SelectionChanged += delegate { OnSelectionChanged(); };
            m_gridView.FocusedRowChanged += delegate { OnSelectionChanged(); };
            Controls.Add(m_grid);
        }

        public Control Control { get { return this; } }
        public ExplorerSelectionSet SelectionSet { get { return m_selection; } }
        public ISelectionProvider SelectionProvider { get { return m_selection; } }
        public ICustomizer Customizer { get { return null; } }
        public CommandProviderSet CommandProviders { get { return m_commandProviders; } }

        public void Activate(IExplorerObject activatedObject)
        {
            m_folder = activatedObject as FolderNode ?? m_folder;
            Refresh();
        }

        public void Deactivate() { }

        public override void Refresh()
        {
            base.Refresh();
            m_grid.DataSource = m_folder == null ? new List<FileRow>() : m_folder.GetContainedObjects().Cast<FileExplorerObject>().Select(f => new FileRow(f)).ToList();
            OnSelectionChanged();
        }

        /// <summary>Selects the file with that name (exactly as a click on its row).</summary>
        public void SetSelection(IExplorerObject selection, SetSelectionCallback callback)
        {
            for (int i = 0; i < m_gridView.DataRowCount; i++)
                if (m_gridView.GetRow(i) == selection || ((FileRow)m_gridView.GetRow(i)).File.Equals(selection))
                {
                    m_gridView.ClearSelection();
                    m_gridView.FocusedRowHandle = i;
                    m_gridView.SelectRow(i);
                }
            OnSelectionChanged();
            if (callback != null)
                callback(m_selection.Objects.Contains(selection));
        }

        void OnSelectionChanged()
        {
            m_selection.ProcessChanges(m_gridView.GetSelectedRows().Select(h => ((FileRow)m_gridView.GetRow(h)).File).ToList());
        }

        /// <summary>A row of the grid: a file with its name and version.</summary>
        public class FileRow : IExplorerObject
        {
            public FileRow(FileExplorerObject file) { File = file; }
            [System.ComponentModel.Browsable(false)]
            public FileExplorerObject File { get; private set; }
            public string Name { get { return File.Name; } }
            public int Version { get { return File.File.FileVersion.VersionNumber; } }
            [System.ComponentModel.Browsable(false)]
            public object ContainedObject { get { return File; } }
            public void RefreshState() { }
            public ImageInfo GetImage() { return File.GetImage(); }
        }
    }
}
