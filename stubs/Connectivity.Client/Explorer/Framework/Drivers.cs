// Stands in for the explorer framework's grid and tree drivers (Connectivity.Explorer.Framework):
// a driver shows a list (or tree) of explorer objects in a DevExpress grid (or tree list), one
// column per property of the layout, the values read through the object type's property provider,
// and keeps a selection set in step with the rows the user selects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Connectivity.Request.Foundation.Currency;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace Connectivity.Explorer.Framework
{
    /// <summary>Reads property values for explorer objects through a value provider, pass by pass.</summary>
    public class PropertyRetrievalBackgroundWorker : BackgroundWorker
    {
        readonly Dictionary<IExplorerObject, Dictionary<string, object>> m_values;

        public PropertyRetrievalBackgroundWorker(Dictionary<IExplorerObject, Dictionary<string, object>> values)
        {
            m_values = values;
            WorkerReportsProgress = true;
            WorkerSupportsCancellation = true;
        }

        /// <summary>Runs the provider on this thread, keeping each pass's values as it is reported.</summary>
        public void Retrieve(PropertyProvider.IPropertyValueProvider provider, PropertyProvider.PropertyRetrievalArguments args)
        {
            ProgressChangedEventHandler keep = (s, e) => Keep(e.UserState as PropertyProvider.PropertyRetrievalIncrementalResults);
            ProgressChanged += keep;
            try
            {
                provider.GetPropertyValues(this, args);
            }
            finally
            {
                ProgressChanged -= keep;
            }
        }

        void Keep(PropertyProvider.PropertyRetrievalIncrementalResults results)
        {
            if (results == null || results.Values == null)
                return;
            foreach (IExplorerObject obj in results.Values.Objects)
            {
                Dictionary<string, object> row;
                if (!m_values.TryGetValue(obj, out row))
                    m_values[obj] = row = new Dictionary<string, object>();
                foreach (PropertyDefinition def in results.Definitions)
                    if (results.Values.HasValue(obj, def.SystemName))
                        row[def.SystemName] = results.Values.GetValue(obj, def.SystemName);
            }
        }
    }

    /// <summary>The objects of a grid as its data source: a row per object, a field per property.</summary>
    internal class ExplorerObjectRows : List<IExplorerObject>, ITypedList
    {
        readonly Dictionary<IExplorerObject, Dictionary<string, object>> m_values;
        readonly IEnumerable<string> m_fields;

        public ExplorerObjectRows(IEnumerable<IExplorerObject> objects, IEnumerable<string> fields,
            Dictionary<IExplorerObject, Dictionary<string, object>> values) : base(objects)
        {
            m_values = values;
            m_fields = fields;
        }

        public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors)
        {
            return new PropertyDescriptorCollection(m_fields.Select(f => (PropertyDescriptor)new Field(f, m_values)).ToArray());
        }

        public string GetListName(PropertyDescriptor[] listAccessors) { return "ExplorerObjects"; }

        class Field : PropertyDescriptor
        {
            readonly Dictionary<IExplorerObject, Dictionary<string, object>> m_values;

            public Field(string name, Dictionary<IExplorerObject, Dictionary<string, object>> values) : base(name, null)
            {
                m_values = values;
            }

            public override Type ComponentType { get { return typeof(IExplorerObject); } }
            public override bool IsReadOnly { get { return false; } }
            public override Type PropertyType { get { return typeof(object); } }
            public override bool CanResetValue(object component) { return false; }
            public override void ResetValue(object component) { }
            public override bool ShouldSerializeValue(object component) { return false; }

            public override object GetValue(object component)
            {
                Dictionary<string, object> row;
                object v;
                IExplorerObject obj = component as IExplorerObject;
                return obj != null && m_values.TryGetValue(obj, out row) && row.TryGetValue(Name, out v) ? v : null;
            }

            public override void SetValue(object component, object value)
            {
                IExplorerObject obj = component as IExplorerObject;
                if (obj == null)
                    return;
                Dictionary<string, object> row;
                if (!m_values.TryGetValue(obj, out row))
                    m_values[obj] = row = new Dictionary<string, object>();
                row[Name] = value;
            }
        }
    }

    /// <summary>What the grid and tree drivers share.</summary>
    public abstract class BaseDriver
    {
        /// <summary>Gives a grid's or tree's rows the client's font.</summary>
        public static void SetAppearanceFont(DevExpress.Utils.BaseAppearanceCollection appearances)
        {
            Connectivity.Common.LookAndFeel.SetAppearanceFont(appearances);
        }
    }

    /// <summary>Shows explorer objects in a DevExpress grid.</summary>
    public class GridDriver : BaseDriver
    {
        public delegate void FocusChangedHandler(GridDriver sender, object focusedObject);

        public class SelectionChangedEventArgs : EventArgs
        {
            public SelectionChangedEventArgs(IList<IExplorerObject> selected) { Selected = selected; }
            public IList<IExplorerObject> Selected { get; private set; }
        }

        protected readonly GridControl m_gridControl;
        protected BaseDevExpressCustomizer m_customizer;
        readonly List<IExplorerObject> m_objects = new List<IExplorerObject>();
        readonly Dictionary<IExplorerObject, Dictionary<string, object>> m_values = new Dictionary<IExplorerObject, Dictionary<string, object>>();
        int m_selectionLock;
        bool m_cancelled;

        public GridDriver(GridControl gridControl, string contextName)
        {
            m_gridControl = gridControl;
            m_customizer = CreateCustomizer(contextName);
            DefaultProviderSet = new CommandProviderSet();
            ExecuteDefaultCommandOnDblClk = true;
            EnableExplorerObjectMenus = true;
            View.SelectionChanged += delegate { OnGridSelectionChanged(); };
            View.FocusedRowChanged += delegate
            {
                OnGridSelectionChanged();
                if (FocusChanged != null)
                    FocusChanged(this, GetFocusedObject());
            };
            m_gridControl.MouseUp += delegate (object s, MouseEventArgs e)
            {
                if (e.Button == MouseButtons.Right && EnableExplorerObjectMenus)
                    ShowObjectMenu(m_gridControl.PointToScreen(e.Location));
            };
            m_gridControl.KeyDown += delegate (object s, KeyEventArgs e)
            {
                if (e.KeyCode == Keys.Delete && DeleteRequested != null)
                    DeleteRequested(this, EventArgs.Empty);
            };
        }

        public GridView View { get { return m_gridControl.MainView as GridView; } }

        public event EventHandler PopulateComplete;
        public event EventHandler DeleteRequested;
        public event FocusChangedHandler FocusChanged;
        public event EventHandler<SelectionChangedEventArgs> SelectionChanged;

        public ICustomizer Customizer { get { return m_customizer; } }
        public ExplorerSelectionContainer SelectionSet { get; set; }
        public CommandProviderSet DefaultProviderSet { get; private set; }
        public IHotCellHandler HotCellHandler { get; set; }
        public bool UseModernUI { get; set; }
        public bool UpdateDockedPropertiesGrid { get; set; }
        public bool ExecuteDefaultCommandOnDblClk { get; set; }
        public bool EnableExplorerObjectMenus { get; set; }
        public ExplorerContextMenu ContextMenu { get; set; }

        public virtual BaseDevExpressCustomizer CreateCustomizer(string contextName)
        {
            return new GridDevExpressCustomizer(m_gridControl, contextName);
        }

        public void SetContext(string contextName)
        {
            m_customizer.Context = contextName;
        }

        /// <summary>
        /// Shows objects of the provider's type: the provider gives the columns and values; a null
        /// context keeps the current one; a reset starts the grid over (no objects, as the views
        /// that fill it again after it expect).
        /// </summary>
        public void SetContext(PropertyProvider provider, string contextName, bool resetState)
        {
            m_customizer.PropertyProvider = provider;
            if (contextName != null)
                m_customizer.Context = contextName;
            if (resetState)
            {
                m_customizer.ResetState();
                ClearObjects();
            }
        }

        public void EnableDragDrop(IExplorerObject container, IExplorerDropHandler handler)
        {
            m_gridControl.AllowDrop = handler != null;
        }

        public void AddObject(IExplorerObject obj) { AddObjects(new[] { obj }); }

        public void AddObjects(IEnumerable objects)
        {
            foreach (object o in objects)
                if (o is IExplorerObject && !m_objects.Contains((IExplorerObject)o))
                    m_objects.Add((IExplorerObject)o);
        }

        public void ClearObjects()
        {
            m_objects.Clear();
            m_values.Clear();
        }

        public IList GetObjects() { return new ArrayList(m_objects); }

        public bool ContainsObject(IExplorerObject obj) { return obj != null && m_objects.Contains(obj); }

        public void DeleteObject(IExplorerObject obj)
        {
            m_objects.Remove(obj);
            m_values.Remove(obj);
        }

        public void ReplaceObject(IExplorerObject oldObject, IExplorerObject newObject, bool apply)
        {
            int i = m_objects.IndexOf(oldObject);
            if (i < 0)
                return;
            m_values.Remove(oldObject);
            m_objects[i] = newObject;
            if (apply)
                Apply();
        }

        public void UpdateObject(IExplorerObject obj)
        {
            m_values.Remove(obj);
            Apply();
        }

        public void CancelPopulate() { m_cancelled = true; }

        /// <summary>
        /// Shows the objects: puts the layout's columns on the grid, reads the missing values of the
        /// columns' properties through the value provider, binds the rows, then raises PopulateComplete.
        /// </summary>
        public void Apply()
        {
            m_cancelled = false;
            PropertyProvider provider = m_customizer.PropertyProvider;
            m_customizer.Apply();
            List<string> fields = new List<string>();
            List<PropertyDefinition> defs = new List<PropertyDefinition>();
            foreach (GridState.GridColumnData col in m_customizer.State.Columns)
            {
                fields.Add(col.PropertyKey);
                PropertyDefinition def = provider == null ? null : provider.Definitions[col.PropertyKey];
                if (def != null)
                    defs.Add(def);
            }
            IExplorerObject[] missing = m_objects.Where(o => !m_values.ContainsKey(o)).ToArray();
            if (missing.Length > 0 && defs.Count > 0 && provider != null && provider.ValueProvider != null)
            {
                PropertyRetrievalBackgroundWorker worker = new PropertyRetrievalBackgroundWorker(m_values);
                worker.Retrieve(provider.ValueProvider, new PropertyProvider.PropertyRetrievalArguments(missing, defs));
                FinalizePopulate(worker);
            }
            LockSelection();
            try
            {
                m_gridControl.DataSource = CreateDataSource(m_objects, fields, m_values);
            }
            finally
            {
                UnlockSelection();
            }
            if (!m_cancelled && PopulateComplete != null)
                PopulateComplete(this, EventArgs.Empty);
        }

        protected virtual void FinalizePopulate(PropertyRetrievalBackgroundWorker sender) { }

        /// <summary>The grid's rows: by default the objects themselves, their fields read from the retrieved values.</summary>
        protected virtual object CreateDataSource(IList<IExplorerObject> objects, IList<string> fields,
            Dictionary<IExplorerObject, Dictionary<string, object>> values)
        {
            return new ExplorerObjectRows(objects, fields, values);
        }

        public virtual IExplorerObject GetRowExplorerObject(int rowHandle)
        {
            return View.GetRow(rowHandle) as IExplorerObject;
        }

        public IExplorerObject GetFocusedObject()
        {
            return GetRowExplorerObject(View.FocusedRowHandle);
        }

        public IList GetSelectedObjects()
        {
            ArrayList list = new ArrayList();
            int[] rows = View.GetSelectedRows();
            if (rows != null)
                foreach (int r in rows)
                    if (GetRowExplorerObject(r) != null)
                        list.Add(GetRowExplorerObject(r));
            if (list.Count == 0 && GetFocusedObject() != null)
                list.Add(GetFocusedObject());
            return list;
        }

        public void SetFocus(IExplorerObject obj)
        {
            for (int i = 0; i < View.DataRowCount; i++)
                if (Equals(GetRowExplorerObject(i), obj))
                {
                    View.FocusedRowHandle = i;
                    return;
                }
        }

        /// <summary>Selects the row of the object (by equality); the callback says whether it was found.</summary>
        /// <summary>Selects the rows of the objects (the first one focused).</summary>
        public void SetSelection(IList objects)
        {
            View.ClearSelection();
            bool focused = false;
            for (int i = 0; i < View.DataRowCount; i++)
                if (objects.Contains(GetRowExplorerObject(i)))
                {
                    if (!focused)
                        View.FocusedRowHandle = i;
                    focused = true;
                    View.SelectRow(i);
                }
            OnGridSelectionChanged();
        }

        public void SetSelection(IExplorerObject selection, SetSelectionCallback callback)
        {
            bool found = false;
            View.ClearSelection();
            for (int i = 0; i < View.DataRowCount; i++)
                if (Equals(GetRowExplorerObject(i), selection))
                {
                    View.FocusedRowHandle = i;
                    View.SelectRow(i);
                    found = true;
                    break;
                }
            OnGridSelectionChanged();
            if (callback != null)
                callback(found);
        }

        public void LockSelection() { m_selectionLock++; }
        public void UnlockSelection() { if (m_selectionLock > 0) m_selectionLock--; }

        /// <summary>Shows the context menu the add-ins set up for the focused object's type (its default configuration).</summary>
        public bool ShowObjectMenu(Point screenPoint)
        {
            IExplorerObject focused = GetFocusedObject();
            if (focused == null)
                return false;
            IList<ExplorerContextMenu> menus = Connectivity.Common.CommonApp.Instance.ContextManager.GetDefaultConfiguration<ExplorerContextMenu>(focused.GetType());
            if (menus == null || menus.Count == 0)
                return false;
            menus[0].ShowPopup(screenPoint, SelectionSet, focused);
            return true;
        }

        /// <summary>Puts the selected rows' cells on the clipboard, a line per row, tab between cells.</summary>
        public void Copy()
        {
            StringBuilder text = new StringBuilder();
            int[] rows = View.GetSelectedRows() ?? new int[0];
            foreach (int row in rows)
            {
                List<string> cells = new List<string>();
                foreach (DevExpress.XtraGrid.Columns.GridColumn column in View.Columns)
                    if (column.Visible)
                        cells.Add(View.GetRowCellDisplayText(row, column));
                text.AppendLine(string.Join("\t", cells.ToArray()));
            }
            if (text.Length > 0)
                Clipboard.SetText(text.ToString());
        }

        void OnGridSelectionChanged()
        {
            if (m_selectionLock > 0)
                return;
            List<IExplorerObject> selected = GetSelectedObjects().Cast<IExplorerObject>().ToList();
            if (SelectionSet != null)
                SelectionSet.ProcessChanges(selected);
            if (SelectionChanged != null)
                SelectionChanged(this, new SelectionChangedEventArgs(selected));
        }
    }
}

namespace Connectivity.Application.VaultBase
{
    using Connectivity.Explorer.Framework;

    /// <summary>The images of a tree's nodes: one slot per image, looked up by name.</summary>
    public class ImageInfoList
    {
        readonly ImageList m_imageList = new ImageList();
        readonly Dictionary<string, int> m_indexes = new Dictionary<string, int>();

        public ImageList ImageList { get { return m_imageList; } }

        /// <summary>The slot of an image (added on first use); -1 for none.</summary>
        public int Add(ImageInfo image)
        {
            if (image == null || image.Image == null)
                return -1;
            int index;
            if (!m_indexes.TryGetValue(image.Text, out index))
            {
                index = m_imageList.Images.Count;
                m_imageList.Images.Add(image.Image);
                m_indexes[image.Text] = index;
            }
            return index;
        }

        public int GetImageIndex(VaultImages.ImageIds16 id)
        {
            return Add(VaultImages.GetImageInfo(id));
        }
    }

    /// <summary>
    /// Shows explorer objects in a DevExpress tree list. Objects are added by key under a parent key
    /// (null for a root) with their image; Apply makes the nodes (a node's Tag is its object) and
    /// fills their cells through the property provider's value provider.
    /// </summary>
    public class TreeListDriver : BaseDriver
    {
        public delegate void SelectionChangedEventHandler(object sender, EventArgs e);

        class Entry
        {
            public string Key;
            public string ParentKey;
            public IExplorerObject Object;
            public int ImageIndex;
        }

        protected readonly TreeList m_treeList;
        protected BaseDevExpressCustomizer m_customizer;
        protected ImageInfoList m_imageInfoList = new ImageInfoList();
        /// <summary>The object a right click picked, standing in for the selection while its menu is up.</summary>
        protected IExplorerObject m_overrideObject;
        readonly Dictionary<IExplorerObject, Dictionary<string, object>> m_values = new Dictionary<IExplorerObject, Dictionary<string, object>>();
        readonly List<Entry> m_entries = new List<Entry>();
        readonly Dictionary<string, TreeListNode> m_nodes = new Dictionary<string, TreeListNode>();
        int m_nextKey;
        int m_selectionLock;

        public TreeListDriver(TreeList treeList, string contextName)
        {
            m_treeList = treeList;
            m_customizer = CreateCustomizer(contextName);
            DefaultProviderSet = new CommandProviderSet();
            EnableExplorerObjectMenus = true;
            m_treeList.SelectImageList = m_imageInfoList.ImageList;
            m_treeList.GetSelectImage += delegate (object sender, GetSelectImageEventArgs e)
            {
                Entry entry = e.Node == null ? null : m_entries.FirstOrDefault(x => m_nodes.ContainsKey(x.Key) && m_nodes[x.Key] == e.Node);
                if (entry != null)
                    e.NodeImageIndex = entry.ImageIndex;
            };
            m_treeList.NodeCellStyle += OnGetCustomNodeCellStyle;
            m_treeList.ShowingEditor += OnShowingEditor;
            m_treeList.CustomDrawNodeCell += OnCustomDrawCell;
            m_treeList.SelectionChanged += delegate
            {
                if (m_selectionLock > 0)
                    return;
                if (SelectionSet != null)
                    SelectionSet.ProcessChanges(GetSelectedObjects());
                if (SelectionChanged != null)
                    SelectionChanged(this, EventArgs.Empty);
            };
        }

        public event SelectionChangedEventHandler SelectionChanged;
        public event EventHandler PopulateComplete;

        public ICustomizer Customizer { get { return m_customizer; } }
        public ExplorerSelectionContainer SelectionSet { get; set; }
        public CommandProviderSet DefaultProviderSet { get; private set; }
        public bool EnableExplorerObjectMenus { get; set; }
        public bool UpdateDockedPropertiesGrid { get; set; }
        public TreeListNode OverrideFocusedNode { get; set; }

        public void SetContext(PropertyProvider provider, string contextName, bool resetState)
        {
            m_customizer.PropertyProvider = provider;
            if (contextName != null)
                m_customizer.Context = contextName;
            if (resetState)
                m_customizer.ResetState();
        }

        public virtual BaseDevExpressCustomizer CreateCustomizer(string contextName)
        {
            TreeDevExpressCustomizer customizer = new TreeDevExpressCustomizer(m_treeList, contextName);
            customizer.VisibleColumnsChanged += customizer_VisibleColumnsChanged;
            return customizer;
        }

        protected void customizer_VisibleColumnsChanged(object sender, EventArgs e) { }

        public static IExplorerObject GetExplorerObjectFromNode(TreeListNode node)
        {
            return node == null ? null : node.Tag as IExplorerObject;
        }

        /// <summary>Adds the object under the parent key (null for a root); its node is made by Apply. Returns its key.</summary>
        public string AddObject(IExplorerObject obj, string parentKey, ImageInfo image)
        {
            Entry entry = new Entry { Key = "n" + (++m_nextKey), ParentKey = parentKey, Object = obj, ImageIndex = m_imageInfoList.Add(image) };
            m_entries.Add(entry);
            return entry.Key;
        }

        public void ClearObjects()
        {
            m_entries.Clear();
            m_nodes.Clear();
            m_treeList.ClearNodes();
            m_values.Clear();
        }

        /// <summary>Removes a node with everything under it.</summary>
        public void DeleteObject(TreeListNode node)
        {
            string key = GetTreeKeyFromNode(node);
            if (key == null)
                return;
            List<string> gone = new List<string> { key };
            for (int i = 0; i < gone.Count; i++)
                gone.AddRange(m_entries.Where(e => e.ParentKey == gone[i]).Select(e => e.Key));
            m_entries.RemoveAll(e => gone.Contains(e.Key));
            foreach (string k in gone)
                m_nodes.Remove(k);
            node.Remove();
        }

        /// <summary>Reads the object's values again and shows them.</summary>
        public void UpdateObject(IExplorerObject obj)
        {
            m_values.Remove(obj);
            Apply();
        }

        public TreeListNode GetTreeNodeFromKey(string key)
        {
            TreeListNode node;
            return key != null && m_nodes.TryGetValue(key, out node) ? node : null;
        }

        public string GetTreeKeyFromNode(TreeListNode node)
        {
            foreach (KeyValuePair<string, TreeListNode> pair in m_nodes)
                if (pair.Value == node)
                    return pair.Key;
            return null;
        }

        /// <summary>The keys of every node that shows the object.</summary>
        public List<string> GetTreeKeysFromExplorerObject(IExplorerObject obj)
        {
            return m_entries.Where(e => Equals(e.Object, obj)).Select(e => e.Key).ToList();
        }

        public List<IExplorerObject> GetObjects()
        {
            return m_entries.Select(e => e.Object).ToList();
        }

        public List<IExplorerObject> GetSelectedObjects()
        {
            List<IExplorerObject> list = new List<IExplorerObject>();
            foreach (TreeListNode n in m_treeList.Selection)
                if (GetExplorerObjectFromNode(n) != null)
                    list.Add(GetExplorerObjectFromNode(n));
            if (list.Count == 0 && GetExplorerObjectFromNode(m_treeList.FocusedNode) != null)
                list.Add(GetExplorerObjectFromNode(m_treeList.FocusedNode));
            return list;
        }

        public IExplorerObject GetFocusedObject()
        {
            return GetExplorerObjectFromNode(m_treeList.FocusedNode);
        }

        public void SetFocus(TreeListNode node)
        {
            if (node == null)
                return;
            m_treeList.FocusedNode = node;
            node.EnsureVisible();
        }

        /// <summary>Focuses the first node that shows the object.</summary>
        public void SetFocus(IExplorerObject obj)
        {
            List<string> keys = GetTreeKeysFromExplorerObject(obj);
            if (keys.Count > 0)
                SetFocus(GetTreeNodeFromKey(keys[0]));
        }

        public void LockSelection() { m_selectionLock++; }
        public void UnlockSelection() { if (m_selectionLock > 0) m_selectionLock--; }

        /// <summary>Puts the selected nodes' cells on the clipboard, a line per node, tab between cells.</summary>
        public void Copy()
        {
            StringBuilder text = new StringBuilder();
            foreach (TreeListNode node in m_treeList.Selection)
            {
                List<string> cells = new List<string>();
                foreach (TreeListColumn column in m_treeList.Columns)
                    if (column.Visible)
                        cells.Add(node.GetDisplayText(column.FieldName));
                text.AppendLine(string.Join("\t", cells.ToArray()));
            }
            if (text.Length > 0)
                Clipboard.SetText(text.ToString());
        }

        /// <summary>
        /// Makes the nodes of the added objects (parents before children), puts the layout's columns
        /// on the tree and fills every node's cells through the value provider.
        /// </summary>
        public void Apply()
        {
            PropertyProvider provider = m_customizer.PropertyProvider;
            m_customizer.Apply();
            List<PropertyDefinition> defs = new List<PropertyDefinition>();
            foreach (GridState.GridColumnData col in m_customizer.State.Columns)
            {
                PropertyDefinition def = provider == null ? null : provider.Definitions[col.PropertyKey];
                if (def != null)
                    defs.Add(def);
            }
            IExplorerObject[] missing = GetObjects().Where(o => !m_values.ContainsKey(o)).Distinct().ToArray();
            PropertyRetrievalBackgroundWorker worker = new PropertyRetrievalBackgroundWorker(m_values);
            if (missing.Length > 0 && defs.Count > 0 && provider != null && provider.ValueProvider != null)
                worker.Retrieve(provider.ValueProvider, new PropertyProvider.PropertyRetrievalArguments(missing, defs));
            LockSelection();
            m_treeList.BeginUpdate();
            try
            {
                m_treeList.ClearNodes();
                m_nodes.Clear();
                foreach (Entry entry in m_entries)
                {
                    TreeListNode parent = GetTreeNodeFromKey(entry.ParentKey);
                    if (entry.ParentKey != null && parent == null)
                        continue;
                    TreeListNode node = m_treeList.AppendNode(null, parent);
                    node.Tag = entry.Object;
                    Dictionary<string, object> row;
                    if (m_values.TryGetValue(entry.Object, out row))
                        foreach (KeyValuePair<string, object> v in row)
                            node.SetValue(v.Key, v.Value);
                    m_nodes[entry.Key] = node;
                }
                // The roots show their children (a caller collapses one where it wants it closed).
                foreach (TreeListNode root in m_treeList.Nodes)
                    root.Expanded = true;
            }
            finally
            {
                m_treeList.EndUpdate();
                UnlockSelection();
            }
            FinalizePopulate(worker);
            if (PopulateComplete != null)
                PopulateComplete(this, EventArgs.Empty);
        }

        protected virtual void FinalizePopulate(PropertyRetrievalBackgroundWorker sender) { }
        protected virtual void OnGetCustomNodeCellStyle(object sender, GetCustomNodeCellStyleEventArgs e) { }
        protected virtual void OnShowingEditor(object sender, CancelEventArgs e) { }
        protected virtual void OnCustomDrawCell(object sender, CustomDrawNodeCellEventArgs e) { }

        protected virtual string GetToolTip(TreeListColumn column, TreeListNode node)
        {
            return node == null || column == null ? null : node.GetDisplayText(column.FieldName);
        }
    }
}

namespace Connectivity.Explorer.Framework
{
    /// <summary>The context menu of tree lists: a right click shows the generic tree commands.</summary>
    public static class TreeContextMenuUtils
    {
        /// <summary>On a right click, offers to expand or collapse the whole tree.</summary>
        public static void ShowGenericTreeContextMenu(object sender, MouseEventArgs e)
        {
            TreeList tree = sender as TreeList;
            if (tree == null || e.Button != MouseButtons.Right)
                return;
            ContextMenuStrip menu = new ContextMenuStrip();
            menu.Items.Add("Expand All", null, delegate { tree.ExpandAll(); });
            menu.Items.Add("Collapse All", null, delegate { tree.CollapseAll(); });
            menu.Show(tree, e.Location);
        }

        /// <summary>Tells the menu's commands which node of which tree they run on.</summary>
        public static ExplorerContextMenu UpdateDynamicContext(TreeListNode node, TreeList tree, ExplorerContextMenu menu)
        {
            if (menu == null)
                return null;
            menu.Manager.DynamicContext["TreeListNode"] = node;
            menu.Manager.DynamicContext["TreeList"] = tree;
            return menu;
        }
    }
}
