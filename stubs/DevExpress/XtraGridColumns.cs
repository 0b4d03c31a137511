// Stands in for the DevExpress WinForms suite (DevExpress.XtraGrid.Columns, DevExpress.Data): grid columns,
// their options and collection.
using System;
using System.Collections;
using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.Data
{
    public enum ColumnSortOrder { None, Ascending, Descending }
}

namespace DevExpress.XtraGrid.Columns
{
    using DevExpress.Data;

    public class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool AllowFocus { get; set; } = true;
        public bool ReadOnly { get; set; }
        public DefaultBoolean AllowSort { get; set; } = DefaultBoolean.Default;
        /// <summary>
        /// Rows are never grouped in this stub, so this option only holds its value.
        /// </summary>
        public DefaultBoolean AllowGroup { get; set; } = DefaultBoolean.Default;
        public bool AllowMove { get; set; } = true;
        public bool AllowSize { get; set; } = true;
        public bool FixedWidth { get; set; }
        public bool ShowCaption { get; set; } = true;
        public bool ShowInCustomizationForm { get; set; } = true;
        public bool AllowMoveToCustomizationForm { get; set; } = true;
    }

    public class OptionsColumnFilter
    {
        /// <summary>
        /// This stub has no filtering, so this option only holds its value, unlike DevExpress,
        /// where it lets the user filter by the column.
        /// </summary>
        public bool AllowFilter { get; set; } = true;
    }

    /// <summary>
    /// A column of a grid view: the data field it shows (FieldName), its caption, its editor and
    /// its place among the visible columns (VisibleIndex, -1 when hidden).
    /// </summary>
    public class GridColumn : Component
    {
        string m_caption, m_toolTip, m_fieldName = string.Empty;
        int m_visibleIndex = -1, m_width = 75;
        RepositoryItem m_columnEdit;
        ColumnSortOrder m_sortOrder;

        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public OptionsColumnFilter OptionsFilter { get; } = new OptionsColumnFilter();
        public string Name { get; set; }
        public int MinWidth { get; set; } = 20;
        /// <summary>
        /// This stub keeps the header appearance but never applies it: LayoutChanged builds the
        /// headers without it, unlike DevExpress, where it styles the column header.
        /// </summary>
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();

        /// <summary>The header image, an index into the view's Images (kept, not drawn).</summary>
        public int ImageIndex { get; set; } = -1;
        /// <summary>
        /// As with ImageIndex, this alignment is only kept here and is not used when the header is
        /// drawn.
        /// </summary>
        public System.Drawing.StringAlignment ImageAlignment { get; set; }

        /// <summary>The header's tooltip.</summary>
        public string ToolTip { get { return m_toolTip; } set { m_toolTip = value; Changed(); } }

        /// <summary>The view the column belongs to.</summary>
        public ColumnView View { get; internal set; }

        /// <summary>The type of the field's values (object when the field is not in the data source).</summary>
        public Type ColumnType { get { return View == null ? typeof(object) : View.GetColumnType(this); } }

        public string Caption
        {
            get { return string.IsNullOrEmpty(m_caption) ? m_fieldName : m_caption; }
            set { m_caption = value; Changed(); }
        }

        public string FieldName
        {
            get { return m_fieldName; }
            set { m_fieldName = value ?? string.Empty; Changed(); }
        }

        public RepositoryItem ColumnEdit
        {
            get { return m_columnEdit; }
            set { m_columnEdit = value; Changed(); }
        }

        public bool ReadOnly { get { return OptionsColumn.ReadOnly; } set { OptionsColumn.ReadOnly = value; } }

        public int Width
        {
            get { return m_width; }
            set { m_width = Math.Max(value, MinWidth); Changed(); }
        }

        internal void SetWidth(int width) { m_width = width; }

        /// <summary>The width shown on screen, 0 when hidden.</summary>
        public int VisibleWidth { get { return Visible ? (View == null ? m_width : View.GetVisibleWidth(this)) : 0; } }

        public bool Visible
        {
            get { return m_visibleIndex >= 0; }
            set { if (value != Visible) VisibleIndex = value ? int.MaxValue : -1; }
        }

        /// <summary>Position among the visible columns; -1 hides the column.</summary>
        public int VisibleIndex
        {
            get { return m_visibleIndex; }
            set
            {
                if (View != null) View.MoveColumn(this, value);
                else m_visibleIndex = value < 0 ? -1 : value;
            }
        }

        internal void SetVisibleIndex(int index) { m_visibleIndex = index; }

        public int AbsoluteIndex { get { return View == null ? -1 : View.Columns.IndexOf(this); } }

        public ColumnSortOrder SortOrder
        {
            get { return m_sortOrder; }
            set
            {
                m_sortOrder = value;
                if (View != null) View.OnSortChanged(this);
            }
        }

        internal void SetSortOrder(ColumnSortOrder order) { m_sortOrder = order; }

        void Changed() { if (View != null) View.OnColumnsChanged(); }

        public override string ToString() { return Caption; }
    }

    /// <summary>The columns of a view; the string indexer finds a column by FieldName.</summary>
    public class GridColumnCollection : CollectionBase
    {
        public GridColumnCollection(ColumnView view) { View = view; }

        public ColumnView View { get; private set; }

        public GridColumn this[int index] { get { return (GridColumn)List[index]; } }
        public GridColumn this[string fieldName] { get { return ColumnByFieldName(fieldName); } }

        GridColumn ColumnByFieldName(string fieldName)
        {
            foreach (GridColumn c in List) if (c.FieldName == fieldName) return c;
            return null;
        }

        public GridColumn Add() { GridColumn c = new GridColumn(); Add(c); return c; }
        public int Add(GridColumn column) { return List.Add(column); }

        public void AddRange(GridColumn[] columns)
        {
            View.BeginUpdate();
            foreach (GridColumn c in columns) List.Add(c);
            View.EndUpdate();
        }

        /// <summary>Adds a hidden column for a field.</summary>
        public GridColumn AddField(string fieldName)
        {
            GridColumn c = new GridColumn();
            c.FieldName = fieldName;
            Add(c);
            return c;
        }

        public void Insert(int index, GridColumn column) { List.Insert(index, column); }
        public void Remove(GridColumn column) { List.Remove(column); }
        public bool Contains(GridColumn column) { return List.Contains(column); }
        public int IndexOf(GridColumn column) { return List.IndexOf(column); }

        protected override void OnInsertComplete(int index, object value)
        {
            GridColumn c = (GridColumn)value;
            int visibleIndex = c.VisibleIndex;
            c.SetVisibleIndex(-1);
            c.View = View;
            if (visibleIndex >= 0) View.MoveColumn(c, visibleIndex);
            View.OnColumnsChanged();
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            GridColumn c = (GridColumn)value;
            if (c.Visible) View.MoveColumn(c, -1);
            c.View = null;
            View.OnColumnsChanged();
        }

        protected override void OnClear()
        {
            foreach (GridColumn c in List) { if (c.Visible) View.MoveColumn(c, -1); c.View = null; }
        }

        protected override void OnClearComplete() { View.OnColumnsChanged(); }
    }

    /// <summary>The visible columns of a view, in their order on screen.</summary>
    public class GridColumnReadOnlyCollection : ReadOnlyCollectionBase
    {
        internal GridColumnReadOnlyCollection(IEnumerable columns) { foreach (object c in columns) InnerList.Add(c); }
        public GridColumn this[int index] { get { return (GridColumn)InnerList[index]; } }
    }
}
