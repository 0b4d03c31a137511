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
        public delegate void CellValueChangedHandler(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e);
        public delegate void MouseDownEventHandler(object sender, MouseEventArgs e);
        public delegate void MouseUpEventHandler(object sender, MouseEventArgs e);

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
            View.CellValueChanged += delegate (object s, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
            {
                if (CellValueChanged != null)
                    CellValueChanged(this, e);
            };
            m_gridControl.MouseDown += delegate (object s, MouseEventArgs e) { if (MouseDown != null) MouseDown(this, e); };
            m_gridControl.MouseUp += delegate (object s, MouseEventArgs e) { if (MouseUp != null) MouseUp(this, e); };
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
        public event CellValueChangedHandler CellValueChanged;
        public event MouseDownEventHandler MouseDown;
        public event MouseUpEventHandler MouseUp;

        public ICustomizer Customizer { get { return m_customizer; } }
        public ExplorerSelectionContainer SelectionSet { get; set; }
        public CommandProviderSet DefaultProviderSet { get; private set; }
        public IHotCellHandler HotCellHandler { get; set; }
        public bool UseModernUI { get; set; }
        public bool UpdateDockedPropertiesGrid { get; set; }
        public bool ExecuteDefaultCommandOnDblClk { get; set; }
        public bool EnableExplorerObjectMenus { get; set; }
        public bool DefaultToolTips { get; set; }
        public string ToolTip { get; set; }
        public Image ErrorIcon { get; set; }
        public ExplorerContextMenu ContextMenu { get; set; }
        public int OverrideFocusRowHandle { get; set; }

        public virtual BaseDevExpressCustomizer CreateCustomizer(string contextName)
        {
            return new GridDevExpressCustomizer(m_gridControl, contextName);
        }

        public void SetContext(string contextName)
        {
            m_customizer.Context = contextName;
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
                m_gridControl.DataSource = new ExplorerObjectRows(m_objects, fields, m_values);
            }
            finally
            {
                UnlockSelection();
            }
            if (!m_cancelled && PopulateComplete != null)
                PopulateComplete(this, EventArgs.Empty);
        }

        protected virtual void FinalizePopulate(PropertyRetrievalBackgroundWorker sender) { }

        public object GetCellValue(IExplorerObject obj, string propertyKey)
        {
            Dictionary<string, object> row;
            object v;
            return m_values.TryGetValue(obj, out row) && row.TryGetValue(propertyKey, out v) ? v : null;
        }

        public IExplorerObject GetRowExplorerObject(int rowHandle)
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

    /// <summary>Shows explorer objects in a DevExpress tree list (a node's Tag is its object).</summary>
    public class TreeListDriver : BaseDriver
    {
        public delegate void SelectionChangedEventHandler(object sender, EventArgs e);

        protected readonly TreeList m_treeList;
        protected BaseDevExpressCustomizer m_customizer;
        readonly Dictionary<IExplorerObject, Dictionary<string, object>> m_values = new Dictionary<IExplorerObject, Dictionary<string, object>>();

        public TreeListDriver(TreeList treeList, string contextName)
        {
            m_treeList = treeList;
            m_customizer = CreateCustomizer(contextName);
            DefaultProviderSet = new CommandProviderSet();
            EnableExplorerObjectMenus = true;
            m_treeList.NodeCellStyle += OnGetCustomNodeCellStyle;
            m_treeList.ShowingEditor += OnShowingEditor;
            m_treeList.CustomDrawNodeCell += OnCustomDrawCell;
            m_treeList.SelectionChanged += delegate
            {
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

        /// <summary>Adds a node for the object under the parent (null for a root node).</summary>
        public TreeListNode AddObject(IExplorerObject obj, TreeListNode parent)
        {
            TreeListNode node = m_treeList.AppendNode(null, parent);
            node.Tag = obj;
            return node;
        }

        public void ClearObjects()
        {
            m_treeList.ClearNodes();
            m_values.Clear();
        }

        public List<IExplorerObject> GetObjects()
        {
            List<IExplorerObject> list = new List<IExplorerObject>();
            Collect(m_treeList.Nodes, list);
            return list;
        }

        static void Collect(TreeListNodes nodes, List<IExplorerObject> list)
        {
            foreach (TreeListNode n in nodes)
            {
                IExplorerObject o = GetExplorerObjectFromNode(n);
                if (o != null)
                    list.Add(o);
                Collect(n.Nodes, list);
            }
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

        /// <summary>Puts the layout's columns on the tree and fills every node's cells through the value provider.</summary>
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
            FillNodes(m_treeList.Nodes);
            FinalizePopulate(worker);
            if (PopulateComplete != null)
                PopulateComplete(this, EventArgs.Empty);
        }

        void FillNodes(TreeListNodes nodes)
        {
            foreach (TreeListNode n in nodes)
            {
                IExplorerObject o = GetExplorerObjectFromNode(n);
                Dictionary<string, object> row;
                if (o != null && m_values.TryGetValue(o, out row))
                    foreach (KeyValuePair<string, object> v in row)
                        n.SetValue(v.Key, v.Value);
                FillNodes(n.Nodes);
            }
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
