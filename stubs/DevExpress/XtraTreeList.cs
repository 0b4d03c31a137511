// Stands in for the DevExpress WinForms suite (DevExpress.XtraTreeList, .Nodes, .Columns): a tree list built on
// the WinForms TreeView. Each node holds one value per column; its text shows the visible columns' values.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListOptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool AllowFocus { get; set; } = true;
        public bool ReadOnly { get; set; }
        public bool AllowSort { get; set; } = true;
        public bool AllowMove { get; set; } = true;
        public bool AllowSize { get; set; } = true;
        public bool FixedWidth { get; set; }
        public bool ShowInCustomizationForm { get; set; } = true;
        public bool AllowMoveToCustomizationForm { get; set; } = true;
    }

    /// <summary>A column of a tree list: the field it shows and its place among the visible columns.</summary>
    public class TreeListColumn : Component
    {
        int m_visibleIndex = -1, m_width = 75;
        string m_caption, m_fieldName = string.Empty;

        public TreeListOptionsColumn OptionsColumn { get; } = new TreeListOptionsColumn();
        public string Name { get; set; }
        public RepositoryItem ColumnEdit { get; set; }
        public int MinWidth { get; set; } = 20;
        public SortOrder SortOrder { get; set; }
        public TreeList TreeList { get; internal set; }

        public string Caption { get { return string.IsNullOrEmpty(m_caption) ? m_fieldName : m_caption; } set { m_caption = value; } }
        public string FieldName { get { return m_fieldName; } set { m_fieldName = value ?? string.Empty; } }
        public bool ReadOnly { get { return OptionsColumn.ReadOnly; } set { OptionsColumn.ReadOnly = value; } }
        public int Width { get { return m_width; } set { m_width = Math.Max(value, MinWidth); } }

        /// <summary>Position in the tree list's Columns; node values are kept in this order.</summary>
        public int AbsoluteIndex { get { return TreeList == null ? -1 : TreeList.Columns.IndexOf(this); } }

        public bool Visible
        {
            get { return m_visibleIndex >= 0; }
            set { if (value != Visible) VisibleIndex = value ? int.MaxValue : -1; }
        }

        public int VisibleIndex
        {
            get { return m_visibleIndex; }
            set
            {
                if (TreeList != null) TreeList.MoveColumn(this, value);
                else m_visibleIndex = value < 0 ? -1 : value;
            }
        }

        internal void SetVisibleIndex(int index) { m_visibleIndex = index; }

        public override string ToString() { return Caption; }
    }

    public class TreeListColumnCollection : CollectionBase
    {
        readonly TreeList m_treeList;

        public TreeListColumnCollection(TreeList treeList) { m_treeList = treeList; }

        public TreeListColumn this[int index] { get { return (TreeListColumn)List[index]; } }

        /// <summary>The column with this FieldName.</summary>
        public TreeListColumn this[string fieldName]
        {
            get
            {
                foreach (TreeListColumn c in List) if (c.FieldName == fieldName) return c;
                return null;
            }
        }

        public TreeListColumn Add() { TreeListColumn c = new TreeListColumn(); Add(c); return c; }
        public int Add(TreeListColumn column) { return List.Add(column); }
        public void AddRange(TreeListColumn[] columns) { foreach (TreeListColumn c in columns) List.Add(c); }

        /// <summary>Adds a hidden column for a field.</summary>
        public TreeListColumn AddField(string fieldName)
        {
            TreeListColumn c = new TreeListColumn();
            c.FieldName = fieldName;
            Add(c);
            return c;
        }

        public void Insert(int index, TreeListColumn column) { List.Insert(index, column); }
        public void Remove(TreeListColumn column) { List.Remove(column); }
        public bool Contains(TreeListColumn column) { return List.Contains(column); }
        public int IndexOf(TreeListColumn column) { return List.IndexOf(column); }

        protected override void OnInsertComplete(int index, object value)
        {
            TreeListColumn c = (TreeListColumn)value;
            int visibleIndex = c.VisibleIndex;
            c.SetVisibleIndex(-1);
            c.TreeList = m_treeList;
            if (visibleIndex >= 0) m_treeList.MoveColumn(c, visibleIndex);
            m_treeList.OnColumnsChanged();
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            TreeListColumn c = (TreeListColumn)value;
            if (c.Visible) m_treeList.MoveColumn(c, -1);
            c.TreeList = null;
            m_treeList.OnColumnsChanged();
        }

        protected override void OnClear()
        {
            foreach (TreeListColumn c in List) { if (c.Visible) m_treeList.MoveColumn(c, -1); c.TreeList = null; }
        }

        protected override void OnClearComplete() { m_treeList.OnColumnsChanged(); }
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
    /// <summary>A node of a tree list, holding one value per column of the tree list.</summary>
    public class TreeListNode : TreeNode
    {
        static int s_nextId;
        readonly ArrayList m_values = new ArrayList();
        TreeListNodes m_nodes;

        public TreeListNode() { Id = s_nextId++; }

        public int Id { get; private set; }
        public TreeList TreeList { get { return TreeView as TreeList; } }
        public TreeListNode ParentNode { get { return Parent as TreeListNode; } }
        public new TreeListNodes Nodes { get { return m_nodes ?? (m_nodes = new TreeListNodes(base.Nodes, this)); } }
        public bool HasChildren { get { return base.Nodes.Count > 0; } }
        public bool Focused { get { return TreeView != null && TreeView.SelectedNode == this; } }

        public TreeListNode RootNode
        {
            get
            {
                TreeListNode node = this;
                while (node.ParentNode != null) node = node.ParentNode;
                return node;
            }
        }

        public bool Expanded
        {
            get { return IsExpanded; }
            set { if (value) Expand(); else Collapse(); }
        }

        /// <summary>The value of a column, given as the column, its absolute index or its FieldName.</summary>
        public object GetValue(object columnId)
        {
            int index = IndexOf(columnId);
            return index >= 0 && index < m_values.Count ? m_values[index] : null;
        }

        public void SetValue(object columnId, object value)
        {
            int index = IndexOf(columnId);
            if (index < 0) return;
            while (m_values.Count <= index) m_values.Add(null);
            m_values[index] = value;
            if (TreeList != null) TreeList.RefreshNode(this);
        }

        public object this[object columnId]
        {
            get { return GetValue(columnId); }
            set { SetValue(columnId, value); }
        }

        public string GetDisplayText(object columnId)
        {
            object value = GetValue(columnId);
            TreeListColumn column = TreeList == null ? null : TreeList.ColumnOf(columnId);
            if (column != null && column.ColumnEdit != null) return column.ColumnEdit.GetDisplayText(value);
            return value == null || value == DBNull.Value ? string.Empty : value.ToString();
        }

        internal void SetValues(object[] values)
        {
            m_values.Clear();
            if (values != null) m_values.AddRange(values);
        }

        int IndexOf(object columnId)
        {
            if (columnId is int) return (int)columnId;
            TreeListColumn column = columnId as TreeListColumn;
            if (column == null && TreeList != null) column = TreeList.ColumnOf(columnId);
            return column == null ? -1 : column.AbsoluteIndex;
        }
    }

    /// <summary>The child nodes of a tree list or of a node.</summary>
    public class TreeListNodes : IEnumerable
    {
        readonly TreeNodeCollection m_nodes;

        internal TreeListNodes(TreeNodeCollection nodes, TreeListNode parentNode)
        {
            m_nodes = nodes; ParentNode = parentNode;
        }

        public TreeListNode ParentNode { get; private set; }
        public int Count { get { return m_nodes.Count; } }
        public TreeListNode this[int index] { get { return (TreeListNode)m_nodes[index]; } }
        public TreeListNode FirstNode { get { return m_nodes.Count == 0 ? null : this[0]; } }

        public int IndexOf(TreeListNode node) { return m_nodes.IndexOf(node); }
        public IEnumerator GetEnumerator() { return m_nodes.GetEnumerator(); }

        internal void Add(TreeListNode node) { m_nodes.Add(node); }
        internal void Insert(int index, TreeListNode node) { m_nodes.Insert(index, node); }
        internal TreeNodeCollection Inner { get { return m_nodes; } }
    }
}

namespace DevExpress.XtraTreeList
{
    public enum HitInfoType { None, Empty, Cell, Column, Button, StateImage, SelectImage, RowIndicator, BehindColumn, Row }

    public class TreeListOptionsSelection
    {
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool MultiSelect { get; set; }
    }

    public class TreeListOptionsBehavior
    {
        public bool Editable { get; set; } = true;
    }

    public class TreeListOptionsView
    {
        public bool ShowIndicator { get; set; } = true;
        public bool ShowFocusedFrame { get; set; } = true;
    }

    public class TreeListAppearanceCollection : BaseAppearanceCollection
    {
    }

    /// <summary>The selected nodes of a tree list.</summary>
    public class TreeListMultiSelection : CollectionBase
    {
        readonly TreeList m_treeList;

        internal TreeListMultiSelection(TreeList treeList) { m_treeList = treeList; }

        public TreeListNode this[int index] { get { return (TreeListNode)InnerList[index]; } }
        public bool Contains(TreeListNode node) { return InnerList.Contains(node); }

        public void Add(TreeListNode node)
        {
            if (node == null || InnerList.Contains(node)) return;
            InnerList.Add(node);
            m_treeList.OnSelectionChanged();
        }

        public void Remove(TreeListNode node)
        {
            if (!InnerList.Contains(node)) return;
            InnerList.Remove(node);
            m_treeList.OnSelectionChanged();
        }

        public new void Clear()
        {
            if (InnerList.Count == 0) return;
            InnerList.Clear();
            m_treeList.OnSelectionChanged();
        }

        /// <summary>Makes one node the whole selection.</summary>
        public void Set(TreeListNode node)
        {
            InnerList.Clear();
            if (node != null) InnerList.Add(node);
            m_treeList.OnSelectionChanged();
        }

        internal void RemoveGone()
        {
            for (int i = InnerList.Count - 1; i >= 0; i--)
                if (((TreeNode)InnerList[i]).TreeView != m_treeList) InnerList.RemoveAt(i);
        }
    }

    /// <summary>What lies at a point of a tree list.</summary>
    public class TreeListHitInfo
    {
        public HitInfoType HitInfoType { get; internal set; }
        public TreeListNode Node { get; internal set; }
        public TreeListColumn Column { get; internal set; }
    }

    public class GetStateImageEventArgs : EventArgs
    {
        public GetStateImageEventArgs(TreeListNode node, int imageIndex) { Node = node; NodeImageIndex = imageIndex; }
        public TreeListNode Node { get; private set; }
        public int NodeImageIndex { get; set; }
    }
    public delegate void GetStateImageEventHandler(object sender, GetStateImageEventArgs e);

    public class GetSelectImageEventArgs : EventArgs
    {
        public GetSelectImageEventArgs(TreeListNode node, int imageIndex, bool focusedNode)
        {
            Node = node; NodeImageIndex = imageIndex; FocusedNode = focusedNode;
        }
        public TreeListNode Node { get; private set; }
        public int NodeImageIndex { get; set; }
        public bool FocusedNode { get; private set; }
    }
    public delegate void GetSelectImageEventHandler(object sender, GetSelectImageEventArgs e);

    public class GetCustomNodeCellStyleEventArgs : EventArgs
    {
        public GetCustomNodeCellStyleEventArgs(TreeListNode node, TreeListColumn column, AppearanceObject appearance)
        {
            Node = node; Column = column; Appearance = appearance;
        }
        public TreeListNode Node { get; private set; }
        public TreeListColumn Column { get; private set; }
        public AppearanceObject Appearance { get; private set; }
    }
    public delegate void GetCustomNodeCellStyleEventHandler(object sender, GetCustomNodeCellStyleEventArgs e);

    public class CompareNodeValuesEventArgs : EventArgs
    {
        public CompareNodeValuesEventArgs(object value1, object value2, TreeListColumn column)
        {
            NodeValue1 = value1; NodeValue2 = value2; Column = column;
        }
        public object NodeValue1 { get; private set; }
        public object NodeValue2 { get; private set; }
        public TreeListColumn Column { get; private set; }
        public SortOrder SortOrder { get { return Column.SortOrder; } }
        /// <summary>The order of the two nodes; leave 0 to use the default comparison.</summary>
        public int Result { get; set; }
    }
    public delegate void CompareNodeValuesEventHandler(object sender, CompareNodeValuesEventArgs e);

    public class ColumnChangedEventArgs : EventArgs
    {
        public ColumnChangedEventArgs(TreeListColumn column) { Column = column; }
        public TreeListColumn Column { get; private set; }
    }
    public delegate void ColumnChangedEventHandler(object sender, ColumnChangedEventArgs e);

    public class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(TreeListColumn column, TreeListNode node, object value)
        {
            Column = column; Node = node; Value = value;
        }
        public TreeListColumn Column { get; private set; }
        public TreeListNode Node { get; private set; }
        public object Value { get; private set; }
    }
    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    /// <summary>Arguments for painting a cell (the tree list draws its nodes as text and does not raise it).</summary>
    public class CustomDrawNodeCellEventArgs : EventArgs
    {
        public Graphics Graphics { get; set; }
        public Rectangle Bounds { get; set; }
        public AppearanceObject Appearance { get; set; }
        public TreeListNode Node { get; set; }
        public TreeListColumn Column { get; set; }
        public string CellText { get; set; }
        public object CellValue { get; set; }
        public DevExpress.XtraEditors.ViewInfo.BaseEditViewInfo EditViewInfo { get; set; }
        public bool Handled { get; set; }
    }
    public delegate void CustomDrawNodeCellEventHandler(object sender, CustomDrawNodeCellEventArgs e);

    public class PopupMenuShowingEventArgs : EventArgs
    {
        public PopupMenuShowingEventArgs(DXPopupMenu menu, Point point) { Menu = menu; Point = point; Allow = true; }
        public DXPopupMenu Menu { get; private set; }
        public Point Point { get; private set; }
        public bool Allow { get; set; }
    }
    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);

    /// <summary>
    /// A tree list: a TreeView whose nodes hold one value per column. A node's text is the
    /// display text of the visible columns, in order, separated by ColumnSeparator.
    /// </summary>
    public class TreeList : TreeView, ISupportInitialize
    {
        internal const string ColumnSeparator = "   |   ";

        readonly TreeListColumnCollection m_columns;
        readonly List<TreeListColumn> m_visible = new List<TreeListColumn>();
        readonly TreeListMultiSelection m_selection;
        TreeListNodes m_nodes;
        int m_updateLock, m_sortLock;
        bool m_dirty;
        TreeListColumn m_focusedColumn;
        ToolTipController m_toolTipController;
        BaseEdit m_activeEditor;
        TreeListNode m_editorNode;
        TreeListColumn m_editorColumn;

        public TreeList()
        {
            m_columns = new TreeListColumnCollection(this);
            m_selection = new TreeListMultiSelection(this);
            HideSelection = false;
            FullRowSelect = true;
            Appearance.Changed += (s, e) => RefreshAll();
        }

        public TreeListColumnCollection Columns { get { return m_columns; } }
        public TreeListColumnReadOnlyList VisibleColumns { get { return new TreeListColumnReadOnlyList(m_visible); } }
        public new TreeListNodes Nodes { get { return m_nodes ?? (m_nodes = new TreeListNodes(base.Nodes, null)); } }
        public TreeListMultiSelection Selection { get { return m_selection; } }
        public TreeListAppearanceCollection Appearance { get; } = new TreeListAppearanceCollection();
        public TreeListOptionsSelection OptionsSelection { get; } = new TreeListOptionsSelection();
        public TreeListOptionsBehavior OptionsBehavior { get; } = new TreeListOptionsBehavior();
        public TreeListOptionsView OptionsView { get; } = new TreeListOptionsView();

        /// <summary>Whether the tree list or its editor has the focus.</summary>
        public bool HasFocus { get { return ContainsFocus; } }

        /// <summary>The images the GetSelectImage event picks from.</summary>
        public ImageList SelectImageList { get { return ImageList; } set { ImageList = value; } }

        public event GetStateImageEventHandler GetStateImage;
        public event GetSelectImageEventHandler GetSelectImage;
        public event GetCustomNodeCellStyleEventHandler NodeCellStyle;
        public event CompareNodeValuesEventHandler CompareNodeValues;
        public event ColumnChangedEventHandler ColumnChanged;
        public event CellValueChangedEventHandler CellValueChanged;
        public event CellValueChangedEventHandler CellValueChanging;
        public event BaseContainerValidateEditorEventHandler ValidatingEditor;
        public event InvalidValueExceptionEventHandler InvalidValueException;
        public event CancelEventHandler ShowingEditor;
        public event PopupMenuShowingEventHandler PopupMenuShowing;
        public event CustomDrawNodeCellEventHandler CustomDrawNodeCell;
        public event EventHandler SelectionChanged;

        public ToolTipController ToolTipController
        {
            get { return m_toolTipController; }
            set
            {
                if (m_toolTipController != null) m_toolTipController.Detach(this);
                m_toolTipController = value;
                if (value != null) value.Attach(this);
            }
        }

        #region columns

        internal TreeListColumn ColumnOf(object columnId)
        {
            TreeListColumn column = columnId as TreeListColumn;
            if (column != null) return column;
            if (columnId is int) return (int)columnId >= 0 && (int)columnId < m_columns.Count ? m_columns[(int)columnId] : null;
            string name = columnId as string;
            if (name == null) return null;
            foreach (TreeListColumn c in m_columns) if (c.FieldName == name) return c;
            foreach (TreeListColumn c in m_columns) if (c.Name == name) return c;
            return null;
        }

        internal void MoveColumn(TreeListColumn column, int index)
        {
            m_visible.Remove(column);
            if (index >= 0) m_visible.Insert(Math.Min(index, m_visible.Count), column);
            column.SetVisibleIndex(-1);
            for (int i = 0; i < m_visible.Count; i++) m_visible[i].SetVisibleIndex(i);
            OnColumnsChanged();
        }

        internal void OnColumnsChanged() { RefreshAll(); }

        public TreeListColumn FocusedColumn
        {
            get { return m_focusedColumn ?? (m_visible.Count > 0 ? m_visible[0] : null); }
            set
            {
                if (m_focusedColumn == value) return;
                m_focusedColumn = value;
                ColumnChanged?.Invoke(this, new ColumnChangedEventArgs(value));
            }
        }

        /// <summary>Sets each column's width to fit its widest text.</summary>
        public void BestFitColumns()
        {
            foreach (TreeListColumn column in m_visible)
            {
                int width = TextRenderer.MeasureText(column.Caption, Font).Width;
                foreach (TreeListNode node in AllNodes())
                    width = Math.Max(width, TextRenderer.MeasureText(node.GetDisplayText(column), Font).Width);
                column.Width = width + 8;
            }
        }

        #endregion

        #region nodes

        /// <summary>Adds a node with the given column values (an object array, in column order).</summary>
        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode)
        {
            TreeListNode node = new TreeListNode();
            node.SetValues(nodeData as object[] ?? (nodeData is IList ? new ArrayList((IList)nodeData).ToArray() : null));
            (parentNode == null ? Nodes : parentNode.Nodes).Add(node);
            RefreshNode(node);
            return node;
        }

        public void ClearNodes()
        {
            base.Nodes.Clear();
            m_selection.Clear();
        }

        public TreeListNode FocusedNode
        {
            get { return SelectedNode as TreeListNode; }
            set { SelectedNode = value; }
        }

        /// <summary>Every node, parents before their children.</summary>
        internal IEnumerable<TreeListNode> AllNodes()
        {
            var result = new List<TreeListNode>();
            Collect(base.Nodes, result);
            return result;
        }

        static void Collect(TreeNodeCollection nodes, List<TreeListNode> result)
        {
            foreach (TreeListNode node in nodes) { result.Add(node); Collect(((TreeNode)node).Nodes, result); }
        }

        public int AllNodesCount { get { return new List<TreeListNode>(AllNodes()).Count; } }

        /// <summary>The node shown at a row, counting only nodes whose parents are expanded.</summary>
        public TreeListNode GetNodeByVisibleIndex(int visibleIndex)
        {
            int i = 0;
            foreach (TreeListNode node in AllNodes())
                if (IsShown(node) && i++ == visibleIndex) return node;
            return null;
        }

        static bool IsShown(TreeListNode node)
        {
            for (TreeListNode p = node.ParentNode; p != null; p = p.ParentNode) if (!p.IsExpanded) return false;
            return true;
        }

        public int GetNodeIndex(TreeListNode node)
        {
            return node.ParentNode == null ? Nodes.IndexOf(node) : node.ParentNode.Nodes.IndexOf(node);
        }

        /// <summary>Moves a node to another place among its siblings.</summary>
        public void SetNodeIndex(TreeListNode node, int index)
        {
            TreeNodeCollection siblings = node.Parent == null ? base.Nodes : ((TreeNode)node.Parent).Nodes;
            bool focused = node.Focused;
            siblings.Remove(node);
            siblings.Insert(Math.Max(0, Math.Min(index, siblings.Count)), node);
            if (focused) SelectedNode = node;
        }

        /// <summary>Focuses the first node shown and returns it.</summary>
        public TreeListNode MoveFirst()
        {
            FocusedNode = GetNodeByVisibleIndex(0);
            return FocusedNode;
        }

        /// <summary>Focuses the next node shown (the focused one stays at the end) and returns it.</summary>
        public TreeListNode MoveNext()
        {
            if (FocusedNode == null) return MoveFirst();
            // The shown nodes in order (Mono's NextVisibleNode needs the tree on screen).
            List<TreeListNode> shown = new List<TreeListNode>(AllNodes()).FindAll(IsShown);
            int at = shown.IndexOf(FocusedNode);
            if (at >= 0 && at + 1 < shown.Count) FocusedNode = shown[at + 1];
            return FocusedNode;
        }

        public void BeginInit() { BeginUpdate(); }
        public void EndInit() { EndUpdate(); }

        public new void BeginUpdate() { m_updateLock++; base.BeginUpdate(); }

        public new void EndUpdate()
        {
            if (m_updateLock > 0 && --m_updateLock == 0 && m_dirty) RefreshAll();
            base.EndUpdate();
        }

        /// <summary>Shows a node's text, images and colours anew.</summary>
        internal void RefreshNode(TreeListNode node)
        {
            if (m_updateLock > 0) { m_dirty = true; return; }
            var parts = new List<string>();
            foreach (TreeListColumn column in m_visible) parts.Add(node.GetDisplayText(column));
            string text = string.Join(ColumnSeparator, parts.ToArray());
            if (node.Text != text) node.Text = text;

            var state = new GetStateImageEventArgs(node, -1);
            GetStateImage?.Invoke(this, state);
            if (node.StateImageIndex != state.NodeImageIndex) node.StateImageIndex = state.NodeImageIndex;
            var select = new GetSelectImageEventArgs(node, -1, node.Focused);
            GetSelectImage?.Invoke(this, select);
            if (node.ImageIndex != select.NodeImageIndex) { node.ImageIndex = select.NodeImageIndex; node.SelectedImageIndex = select.NodeImageIndex; }

            var appearance = new AppearanceObject();
            appearance.Assign(Appearance.Row);
            if (NodeCellStyle != null)
                foreach (TreeListColumn column in m_visible) NodeCellStyle(this, new GetCustomNodeCellStyleEventArgs(node, column, appearance));
            node.ForeColor = appearance.Options.UseForeColor ? appearance.ForeColor : Color.Empty;
            node.BackColor = appearance.Options.UseBackColor ? appearance.BackColor : Color.Empty;
            node.NodeFont = appearance.Options.UseFont ? appearance.Font : null;
        }

        void RefreshAll()
        {
            if (m_updateLock > 0) { m_dirty = true; return; }
            m_dirty = false;
            base.BeginUpdate();
            try { foreach (TreeListNode node in AllNodes()) RefreshNode(node); }
            finally { base.EndUpdate(); }
        }

        public override void Refresh()
        {
            RefreshAll();
            base.Refresh();
        }

        #endregion

        #region sorting

        public void BeginSort() { m_sortLock++; }

        public void EndSort()
        {
            if (m_sortLock > 0 && --m_sortLock == 0) SortNodes();
        }

        public void ClearSorting()
        {
            foreach (TreeListColumn c in m_columns) c.SortOrder = SortOrder.None;
        }

        /// <summary>Orders each level's nodes by the sorted column (CompareNodeValues may decide).</summary>
        void SortNodes()
        {
            TreeListColumn column = null;
            foreach (TreeListColumn c in m_columns) if (c.SortOrder != SortOrder.None) column = c;
            if (column == null) return;
            TreeNode focused = SelectedNode;
            base.BeginUpdate();
            try { SortLevel(base.Nodes, column); }
            finally { base.EndUpdate(); }
            SelectedNode = focused;
        }

        void SortLevel(TreeNodeCollection nodes, TreeListColumn column)
        {
            var list = new List<TreeListNode>();
            foreach (TreeListNode n in nodes) list.Add(n);
            var original = new List<TreeListNode>(list);
            int sign = column.SortOrder == SortOrder.Descending ? -1 : 1;
            list.Sort((a, b) =>
            {
                object va = a.GetValue(column), vb = b.GetValue(column);
                var e = new CompareNodeValuesEventArgs(va, vb, column);
                CompareNodeValues?.Invoke(this, e);
                int result = e.Result != 0 ? e.Result : Comparer.Default.Compare(va == null ? null : va.ToString(), vb == null ? null : vb.ToString());
                return result != 0 ? sign * result : original.IndexOf(a).CompareTo(original.IndexOf(b));
            });
            nodes.Clear();
            foreach (TreeListNode n in list) { nodes.Add(n); SortLevel(((TreeNode)n).Nodes, column); }
        }

        #endregion

        #region selection, focus and mouse

        internal void OnSelectionChanged() { SelectionChanged?.Invoke(this, EventArgs.Empty); }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            TreeListNode node = e.Node as TreeListNode;
            m_selection.RemoveGone();
            if (OptionsSelection.MultiSelect && (ModifierKeys & Keys.Control) != 0) m_selection.Add(node);
            else m_selection.Set(node);
        }

        /// <summary>What lies at a point: the node, and which column's text (or image) is under it.</summary>
        public TreeListHitInfo CalcHitInfo(Point point)
        {
            var info = new TreeListHitInfo { HitInfoType = HitInfoType.Empty };
            TreeViewHitTestInfo hit = HitTest(point);
            info.Node = hit.Node as TreeListNode;
            if (info.Node == null) return info;
            switch (hit.Location)
            {
                case TreeViewHitTestLocations.StateImage: info.HitInfoType = HitInfoType.StateImage; break;
                case TreeViewHitTestLocations.Image: info.HitInfoType = HitInfoType.SelectImage; break;
                case TreeViewHitTestLocations.PlusMinus: info.HitInfoType = HitInfoType.Button; break;
                case TreeViewHitTestLocations.Label:
                    info.HitInfoType = HitInfoType.Cell;
                    info.Column = ColumnAt(info.Node, point.X);
                    break;
                default: info.HitInfoType = HitInfoType.Row; break;
            }
            return info;
        }

        /// <summary>The visible column whose text lies at x in a node's text, and that text's bounds.</summary>
        TreeListColumn ColumnAt(TreeListNode node, int x)
        {
            foreach (TreeListColumn column in m_visible)
                if (x < CellBounds(node, column).Right) return column;
            return m_visible.Count > 0 ? m_visible[m_visible.Count - 1] : null;
        }

        Rectangle CellBounds(TreeListNode node, TreeListColumn column)
        {
            Rectangle bounds = node.Bounds;
            Font font = node.NodeFont ?? Font;
            int left = bounds.X;
            for (int i = 0; i < m_visible.Count; i++)
            {
                string text = node.GetDisplayText(m_visible[i]) + (i < m_visible.Count - 1 ? ColumnSeparator : string.Empty);
                int width = TextRenderer.MeasureText(text, font, Size.Empty, TextFormatFlags.NoPadding).Width;
                if (m_visible[i] == column) return new Rectangle(left, bounds.Y, Math.Max(width, column.MinWidth), bounds.Height);
                left += width;
            }
            return Rectangle.Empty;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            TreeListHitInfo hit = CalcHitInfo(e.Location);
            if (hit.Node == null) return;
            if (hit.Column != null && hit.Column.OptionsColumn.AllowFocus) FocusedColumn = hit.Column;
            if (e.Button == MouseButtons.Right) SelectedNode = hit.Node;
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            TreeListHitInfo hit = CalcHitInfo(e.Location);
            if (e.Button == MouseButtons.Left && hit.HitInfoType == HitInfoType.Cell && hit.Node == FocusedNode && hit.Column == FocusedColumn)
                ShowEditor();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button == MouseButtons.Right && PopupMenuShowing != null)
            {
                var args = new PopupMenuShowingEventArgs(new DXPopupMenu(), e.Location);
                PopupMenuShowing(this, args);
                if (args.Allow && args.Menu.Items.Count > 0) args.Menu.ShowPopup(this, e.Location);
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (!e.Handled && e.KeyCode == Keys.F2) { ShowEditor(); e.Handled = true; }
        }

        #endregion

        #region editing

        public BaseEdit ActiveEditor { get { return m_activeEditor; } }
        public object EditingValue { get { return m_activeEditor == null ? null : m_activeEditor.EditValue; } }

        /// <summary>Opens an editor over the focused node's focused column.</summary>
        public void ShowEditor()
        {
            TreeListNode node = FocusedNode;
            TreeListColumn column = FocusedColumn;
            if (m_activeEditor != null || node == null || column == null || !OptionsBehavior.Editable
                || !column.OptionsColumn.AllowEdit || column.OptionsColumn.ReadOnly) return;
            var cancel = new CancelEventArgs();
            ShowingEditor?.Invoke(this, cancel);
            if (cancel.Cancel) return;
            RepositoryItem item = column.ColumnEdit ?? new RepositoryItemTextEdit();
            BaseEdit editor = item.CreateEditor();
            editor.EditValue = node.GetValue(column);
            Rectangle bounds = CellBounds(node, column);
            editor.Bounds = new Rectangle(bounds.X, bounds.Y, Math.Max(bounds.Width, 60), Math.Max(bounds.Height, editor.Height));
            editor.ValueTaken += (s, e) => { if (s == m_activeEditor) CellValueChanging?.Invoke(this, new CellValueChangedEventArgs(column, node, editor.EditValue)); };
            editor.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Enter) { CloseEditor(); e.Handled = true; }
                else if (e.KeyCode == Keys.Escape) { HideEditor(); e.Handled = true; }
            };
            editor.Leave += (s, e) => { if (s == m_activeEditor) CloseEditor(); };
            m_activeEditor = editor;
            m_editorNode = node;
            m_editorColumn = column;
            Controls.Add(editor);
            editor.Focus();
        }

        /// <summary>Validates the editor's value, writes it into the node and closes the editor.</summary>
        bool CloseEditor()
        {
            BaseEdit editor = m_activeEditor;
            if (editor == null) return true;
            var validate = new BaseContainerValidateEditorEventArgs(editor.EditValue);
            ValidatingEditor?.Invoke(this, validate);
            if (!validate.Valid)
            {
                var invalid = new InvalidValueExceptionEventArgs(validate.ErrorText ?? "Invalid value", validate.Value);
                InvalidValueException?.Invoke(this, invalid);
                if (invalid.ExceptionMode == ExceptionMode.Ignore) { HideEditor(); return true; }
                if (invalid.ExceptionMode == ExceptionMode.DisplayError) MessageBox.Show(this, invalid.ErrorText);
                return false;
            }
            TreeListNode node = m_editorNode;
            TreeListColumn column = m_editorColumn;
            HideEditor();
            if (!Equals(node.GetValue(column), validate.Value))
            {
                node.SetValue(column, validate.Value);
                CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(column, node, validate.Value));
            }
            return true;
        }

        public void HideEditor()
        {
            BaseEdit editor = m_activeEditor;
            if (editor == null) return;
            m_activeEditor = null;
            bool focused = editor.ContainsFocus;
            Controls.Remove(editor);
            editor.Dispose();
            if (focused) Focus();
        }

        #endregion
    }
}

namespace DevExpress.XtraTreeList.Columns
{
    /// <summary>The visible columns of a tree list, in their order on screen.</summary>
    public class TreeListColumnReadOnlyList : ReadOnlyCollectionBase
    {
        internal TreeListColumnReadOnlyList(IEnumerable columns) { foreach (object c in columns) InnerList.Add(c); }
        public TreeListColumn this[int index] { get { return (TreeListColumn)InnerList[index]; } }
    }
}
