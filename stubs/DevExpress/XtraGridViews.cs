// Stands in for the DevExpress WinForms suite (DevExpress.XtraGrid.Views.Base): a view over a grid control's
// data source (rows, columns, focus, selection, sorting, in-place editing) and the views' event arguments.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Base
{
    public enum ShowButtonModeEnum { Default, ShowAlways, ShowForFocusedRow }

    public class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value)
        {
            RowHandle = rowHandle; Column = column; Value = value;
        }
        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public object Value { get; private set; }
    }
    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    public class ValidateRowEventArgs : EventArgs
    {
        public ValidateRowEventArgs(int rowHandle, object row) { RowHandle = rowHandle; Row = row; Valid = true; }
        public int RowHandle { get; private set; }
        public object Row { get; private set; }
        public bool Valid { get; set; }
        public string ErrorText { get; set; }
    }
    public delegate void ValidateRowEventHandler(object sender, ValidateRowEventArgs e);

    public class CustomColumnSortEventArgs : EventArgs
    {
        public CustomColumnSortEventArgs(GridColumn column, object value1, object value2)
        {
            Column = column; Value1 = value1; Value2 = value2;
        }
        public GridColumn Column { get; private set; }
        public object Value1 { get; private set; }
        public object Value2 { get; private set; }
        public int Result { get; set; }
        public bool Handled { get; set; }
    }
    public delegate void CustomColumnSortEventHandler(object sender, CustomColumnSortEventArgs e);

    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int focusedRowHandle) { FocusedRowHandle = focusedRowHandle; }
        public int FocusedRowHandle { get; private set; }
    }
    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    public class FocusedColumnChangedEventArgs : EventArgs
    {
        public FocusedColumnChangedEventArgs(GridColumn focusedColumn) { FocusedColumn = focusedColumn; }
        public GridColumn FocusedColumn { get; private set; }
    }
    public delegate void FocusedColumnChangedEventHandler(object sender, FocusedColumnChangedEventArgs e);

    /// <summary>Lets a handler paint an area itself; Handled stops the default painting.</summary>
    public class CustomDrawEventArgs : EventArgs
    {
        public CustomDrawEventArgs(Graphics graphics, Rectangle bounds) { Graphics = graphics; Bounds = bounds; }
        public Graphics Graphics { get; private set; }
        public Rectangle Bounds { get; private set; }
        public bool Handled { get; set; }
    }
    public delegate void CustomDrawEventHandler(object sender, CustomDrawEventArgs e);

    /// <summary>A view of a grid control.</summary>
    public abstract class BaseView : Component, ISupportInitialize
    {
        GridControl m_gridControl;
        protected int m_updateLock, m_dataLock;

        public string Name { get; set; }
        public string ViewCaption { get; set; }

        public GridControl GridControl
        {
            get { return m_gridControl; }
            set
            {
                if (m_gridControl == value) return;
                m_gridControl = value;
                if (value != null && value.MainView != this) value.MainView = this;
                OnGridControlChanged();
            }
        }

        /// <summary>Holds back painting; the view still follows its data source (only BeginDataUpdate holds back the data).</summary>
        public void BeginUpdate() { m_updateLock++; }

        /// <summary>Ends a BeginUpdate; the last one shows the columns and the data source's rows anew.</summary>
        public void EndUpdate()
        {
            if (--m_updateLock > 0) return;
            m_updateLock = 0;
            LayoutChanged();
            RefreshData();
        }
        public void BeginInit() { BeginUpdate(); }
        public void EndInit() { EndUpdate(); }
        public void BeginDataUpdate() { m_dataLock++; BeginUpdate(); }
        public void EndDataUpdate() { if (m_dataLock > 0) m_dataLock--; EndUpdate(); }

        /// <summary>Shows the columns and rows anew.</summary>
        internal abstract void LayoutChanged();

        /// <summary>Reads the data source's rows anew.</summary>
        public abstract void RefreshData();

        protected virtual void OnGridControlChanged() { }
        internal abstract void OnDataSourceChanged();
    }

    /// <summary>
    /// A view that shows the data source's rows in columns. Row handles are the rows' positions
    /// on screen (after sorting); GetRow gives the data source's row object for a handle.
    /// </summary>
    public abstract class ColumnView : BaseView
    {
        internal const int InvalidRowHandle = int.MinValue;

        readonly GridColumnCollection m_columns;
        readonly List<GridColumn> m_visible = new List<GridColumn>();
        /// <summary>
        /// Values for a field that the data source lacks or cannot write are kept here, keyed by
        /// row object and column, and are cleared whenever the data source changes. DevExpress
        /// instead gets and stores such values through its CustomUnboundColumnData event, which
        /// this stub does not declare or raise.
        /// </summary>
        readonly Dictionary<object, Dictionary<GridColumn, object>> m_unbound = new Dictionary<object, Dictionary<GridColumn, object>>();
        readonly Dictionary<GridColumn, string> m_columnErrors = new Dictionary<GridColumn, string>();
        IList m_list = new object[0];
        PropertyDescriptorCollection m_props = PropertyDescriptorCollection.Empty;
        List<int> m_order = new List<int>();
        int m_prevFocusedRow = InvalidRowHandle, m_modifiedRow = InvalidRowHandle;
        GridColumn m_prevFocusedColumn;
        BaseEdit m_activeEditor;
        int m_editorRow;
        GridColumn m_editorColumn;

        protected ColumnView()
        {
            m_columns = new GridColumnCollection(this);
        }

        public GridColumnCollection Columns { get { return m_columns; } }
        public GridColumnReadOnlyCollection VisibleColumns { get { return new GridColumnReadOnlyCollection(m_visible); } }

        public event CellValueChangedEventHandler CellValueChanged;
        public event CellValueChangedEventHandler CellValueChanging;
        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event FocusedColumnChangedEventHandler FocusedColumnChanged;
        public event SelectionChangedEventHandler SelectionChanged;
        public event ValidateRowEventHandler ValidateRow;
        public event BaseContainerValidateEditorEventHandler ValidatingEditor;
        public event InvalidValueExceptionEventHandler InvalidValueException;
        public event CancelEventHandler ShowingEditor;
        public event CustomColumnSortEventHandler CustomColumnSort;

        protected abstract bool Editable { get; }

        #region data

        internal override void OnDataSourceChanged()
        {
            HideEditor();
            object focusedRow = GetFocusedRow();
            object source = GridControl == null ? null : GridControl.DataSource;
            if (source is IListSource) source = ((IListSource)source).GetList();
            m_list = source as IList ?? new object[0];
            m_order = new List<int>();
            IXtraList xtra = m_list as IXtraList;
            if (xtra != null) m_props = xtra.GetColumns();
            else if (m_list is ITypedList) m_props = ((ITypedList)m_list).GetItemProperties(null);
            else m_props = TypeDescriptor.GetProperties(ItemType(m_list));
            m_unbound.Clear();
            if (m_columns.Count == 0 && m_props.Count > 0) PopulateColumns();
            else Reorder(focusedRow);
        }

        static Type ItemType(IList list)
        {
            foreach (System.Reflection.PropertyInfo p in list.GetType().GetProperties())
                if (p.Name == "Item" && p.GetIndexParameters().Length == 1 && p.PropertyType != typeof(object)) return p.PropertyType;
            return list.Count > 0 && list[0] != null ? list[0].GetType() : typeof(object);
        }

        /// <summary>Makes a visible column for every field of the data source.</summary>
        public void PopulateColumns()
        {
            BeginUpdate();
            m_columns.Clear();
            foreach (PropertyDescriptor pd in m_props)
            {
                if (!pd.IsBrowsable) continue;
                GridColumn c = new GridColumn();
                c.FieldName = pd.Name;
                c.Caption = pd.DisplayName;
                m_columns.Add(c);
                c.Visible = true;
            }
            EndUpdate();
            RefreshData();
        }

        public override void RefreshData() { Reorder(GetFocusedRow()); }

        /// <summary>Reads the rows' order anew (held back by BeginDataUpdate) and focuses the row that had the focus.</summary>
        void Reorder(object focusedRow)
        {
            if (m_dataLock > 0) return;
            m_order = new List<int>(m_list.Count);
            for (int i = 0; i < m_list.Count; i++) m_order.Add(i);
            Sort();
            ShowRows();
            int again = focusedRow == null ? -1 : m_order.FindIndex(i => ReferenceEquals(m_list[i], focusedRow));
            if (again >= 0) FocusedRowHandle = again;
        }

        internal Type GetColumnType(GridColumn column)
        {
            PropertyDescriptor pd = m_props.Find(column.FieldName, false);
            return pd == null ? typeof(object) : pd.PropertyType;
        }

        internal int GetVisibleWidth(GridColumn column)
        {
            DataGridViewColumn c = GridColumnOf(column);
            return c == null ? column.Width : c.Width;
        }

        object GetListValue(int listIndex, GridColumn column)
        {
            object row = m_list[listIndex];
            Dictionary<GridColumn, object> values;
            if (row != null && m_unbound.TryGetValue(row, out values) && values.ContainsKey(column)) return values[column];
            PropertyDescriptor pd = m_props.Find(column.FieldName, false);
            if (pd == null) return null;
            IXtraList xtra = m_list as IXtraList;
            return xtra != null ? xtra.GetRowValue(listIndex, m_props.IndexOf(pd)) : pd.GetValue(row);
        }

        void SetListValue(int listIndex, GridColumn column, object value)
        {
            object row = m_list[listIndex];
            PropertyDescriptor pd = m_props.Find(column.FieldName, false);
            IXtraList xtra = m_list as IXtraList;
            if (xtra != null && pd != null) xtra.SetRowValue(listIndex, m_props.IndexOf(pd), value);
            else if (pd != null && !pd.IsReadOnly)
            {
                pd.SetValue(row, value is string && (string)value == string.Empty && pd.PropertyType != typeof(string) ? null : value);
                if (row is IEditableObject) ((IEditableObject)row).EndEdit();
            }
            else if (row != null)
            {
                Dictionary<GridColumn, object> values;
                if (!m_unbound.TryGetValue(row, out values)) m_unbound[row] = values = new Dictionary<GridColumn, object>();
                values[column] = value;
            }
        }

        /// <summary>
        /// Rows are never grouped in this stub, so RowCount and DataRowCount both count only the
        /// data rows. In DevExpress, RowCount also counts group rows.
        /// </summary>
        public int RowCount { get { return m_order.Count; } }
        public int DataRowCount { get { return m_order.Count; } }

        public bool IsValidRowHandle(int rowHandle) { return rowHandle >= 0 && rowHandle < m_order.Count; }

        public object GetRow(int rowHandle)
        {
            if (!IsValidRowHandle(rowHandle)) return null;
            IXtraList xtra = m_list as IXtraList;
            return xtra != null ? xtra.GetRow(m_order[rowHandle]) : m_list[m_order[rowHandle]];
        }

        public DataRow GetDataRow(int rowHandle)
        {
            DataRowView view = GetRow(rowHandle) as DataRowView;
            return view == null ? null : view.Row;
        }

        public object GetFocusedRow() { return GetRow(FocusedRowHandle); }

        public object GetRowCellValue(int rowHandle, GridColumn column)
        {
            return IsValidRowHandle(rowHandle) && column != null ? GetListValue(m_order[rowHandle], column) : null;
        }

        public object GetRowCellValue(int rowHandle, string fieldName) { return GetRowCellValue(rowHandle, m_columns[fieldName]); }

        public string GetRowCellDisplayText(int rowHandle, GridColumn column)
        {
            object value = GetRowCellValue(rowHandle, column);
            if (column != null && column.ColumnEdit != null) return column.ColumnEdit.GetDisplayText(value);
            return value == null || value == DBNull.Value ? string.Empty : value.ToString();
        }

        /// <summary>Writes a value into the data source's row and raises CellValueChanged.</summary>
        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            if (!IsValidRowHandle(rowHandle) || column == null) return;
            SetListValue(m_order[rowHandle], column, value);
            m_modifiedRow = rowHandle;
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(rowHandle, column, value));
            InvalidateRow(rowHandle);
        }

        public void SetRowCellValue(int rowHandle, string fieldName, object value) { SetRowCellValue(rowHandle, m_columns[fieldName], value); }

        public void SetFocusedRowCellValue(GridColumn column, object value) { SetRowCellValue(FocusedRowHandle, column, value); }

        #endregion

        #region columns

        /// <summary>Moves a column to a place among the visible columns; a negative index hides it.</summary>
        internal void MoveColumn(GridColumn column, int index)
        {
            m_visible.Remove(column);
            if (index >= 0) m_visible.Insert(Math.Min(index, m_visible.Count), column);
            column.SetVisibleIndex(-1);
            for (int i = 0; i < m_visible.Count; i++) m_visible[i].SetVisibleIndex(i);
            OnColumnsChanged();
        }

        internal void OnColumnsChanged() { if (m_updateLock == 0) LayoutChanged(); }

        /// <summary>
        /// In this stub, the view is drawn by a WinForms DataGridView, which is the GridControl
        /// here. Its columns are rebuilt one by one from the visible GridColumns, unlike
        /// DevExpress, whose grid paints itself.
        /// </summary>
        internal override void LayoutChanged()
        {
            if (m_updateLock > 0) return;
            DataGridView grid = GridControl;
            if (grid == null) return;
            HideEditor();
            grid.Columns.Clear();
            foreach (GridColumn column in m_visible)
            {
                Type type = column.ColumnType;
                DataGridViewColumn c;
                if (column.ColumnEdit is RepositoryItemCheckEdit || (column.ColumnEdit == null && (type == typeof(bool) || type == typeof(bool?))))
                    c = new DataGridViewCheckBoxColumn();
                else if (typeof(Image).IsAssignableFrom(type))
                    c = new DataGridViewImageColumn { ImageLayout = DataGridViewImageCellLayout.Zoom };
                else
                    c = new DataGridViewTextBoxColumn();
                c.Tag = column;
                c.Name = column.Name ?? column.FieldName;
                c.HeaderText = column.OptionsColumn.ShowCaption ? column.Caption : string.Empty;
                c.ToolTipText = column.ToolTip;
                c.MinimumWidth = Math.Max(2, column.MinWidth);
                c.Width = column.Width;
                c.Resizable = column.OptionsColumn.AllowSize && !column.OptionsColumn.FixedWidth ? DataGridViewTriState.True : DataGridViewTriState.False;
                c.SortMode = DataGridViewColumnSortMode.Programmatic;
                c.HeaderCell.SortGlyphDirection = column.SortOrder == ColumnSortOrder.Ascending ? SortOrder.Ascending
                    : column.SortOrder == ColumnSortOrder.Descending ? SortOrder.Descending : SortOrder.None;
                grid.Columns.Add(c);
            }
            ShowRows();
        }

        internal DataGridViewColumn GridColumnOf(GridColumn column)
        {
            if (GridControl == null || column == null) return null;
            foreach (DataGridViewColumn c in GridControl.Columns) if (c.Tag == column) return c;
            return null;
        }

        #endregion

        #region sorting

        /// <summary>
        /// Giving one column a sort order clears it on all the others, so at most one column sorts
        /// at a time. DevExpress keeps the other sorted columns and sorts by several at once.
        /// </summary>
        internal void OnSortChanged(GridColumn column)
        {
            if (column.SortOrder != ColumnSortOrder.None)
                foreach (GridColumn other in m_columns) if (other != column) other.SetSortOrder(ColumnSortOrder.None);
            if (m_updateLock == 0) { LayoutChanged(); RefreshData(); }
        }

        public void ClearSorting()
        {
            foreach (GridColumn c in m_columns) c.SetSortOrder(ColumnSortOrder.None);
            if (m_updateLock == 0) { LayoutChanged(); RefreshData(); }
        }

        void Sort()
        {
            GridColumn column = null;
            foreach (GridColumn c in m_columns) if (c.SortOrder != ColumnSortOrder.None) column = c;
            if (column == null) return;
            int sign = column.SortOrder == ColumnSortOrder.Descending ? -1 : 1;
            var keys = new Dictionary<int, object>();
            foreach (int i in m_order) keys[i] = GetListValue(i, column);
            List<int> sorted = new List<int>(m_order);
            // A stable insertion order keeps equal rows in their data source order.
            sorted.Sort((a, b) =>
            {
                int result;
                var e = new CustomColumnSortEventArgs(column, keys[a], keys[b]);
                // This stub raises CustomColumnSort for every comparison while any column sorts.
                // DevExpress raises it only for columns whose SortMode is Custom, a setting this
                // stub's GridColumn does not have.
                CustomColumnSort?.Invoke(this, e);
                if (e.Handled) result = e.Result;
                else result = Compare(keys[a], keys[b]);
                return result != 0 ? sign * result : a.CompareTo(b);
            });
            m_order = sorted;
        }

        static int Compare(object a, object b)
        {
            if (a == DBNull.Value) a = null;
            if (b == DBNull.Value) b = null;
            if (a == null || b == null) return a == null ? (b == null ? 0 : -1) : 1;
            if (a.GetType() == b.GetType() && a is IComparable) return ((IComparable)a).CompareTo(b);
            return string.Compare(a.ToString(), b.ToString(), StringComparison.CurrentCultureIgnoreCase);
        }

        internal void OnHeaderClick(GridColumn column)
        {
            if (column.OptionsColumn.AllowSort == Utils.DefaultBoolean.False) return;
            column.SortOrder = column.SortOrder == ColumnSortOrder.Ascending ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending;
        }

        #endregion

        #region rows on screen, focus and selection

        void ShowRows()
        {
            GridControl grid = GridControl;
            if (grid == null || m_updateLock > 0) return;
            HideEditor();
            int count = grid.Columns.Count == 0 ? 0 : m_order.Count;
            grid.SelectionChangedLocked = true;
            try
            {
                if (grid.RowCount != count) { grid.Rows.Clear(); grid.RowCount = count; }
                grid.MultiSelect = MultiSelect;
            }
            finally { grid.SelectionChangedLocked = false; }
            grid.Invalidate();
            OnFocusMoved();
        }

        protected abstract bool MultiSelect { get; }

        public int FocusedRowHandle
        {
            get
            {
                GridControl grid = GridControl;
                int row = grid == null ? -1 : grid.CurrentCellAddress.Y;
                return row >= 0 && row < m_order.Count ? row : InvalidRowHandle;
            }
            set
            {
                GridControl grid = GridControl;
                if (grid == null || !IsValidRowHandle(value) || grid.Columns.Count == 0 || value >= grid.RowCount) return;
                int column = Math.Max(0, grid.CurrentCellAddress.X);
                grid.CurrentCell = grid[column, value];
            }
        }

        public GridColumn FocusedColumn
        {
            get
            {
                GridControl grid = GridControl;
                int column = grid == null ? -1 : grid.CurrentCellAddress.X;
                return column >= 0 && column < grid.Columns.Count ? (GridColumn)grid.Columns[column].Tag : null;
            }
            set
            {
                DataGridViewColumn c = GridColumnOf(value);
                GridControl grid = GridControl;
                if (c == null || grid.RowCount == 0) return;
                grid.CurrentCell = grid[c.Index, Math.Max(0, grid.CurrentCellAddress.Y)];
            }
        }

        /// <summary>Called when the grid's current cell moved.</summary>
        internal void OnFocusMoved()
        {
            int row = FocusedRowHandle;
            GridColumn column = FocusedColumn;
            if (row != m_prevFocusedRow)
            {
                int prev = m_prevFocusedRow;
                m_prevFocusedRow = row;
                if (prev == m_modifiedRow && IsValidRowHandle(prev)) RaiseValidateRow(prev);
                m_columnErrors.Clear();
                FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(row));
            }
            if (column != m_prevFocusedColumn)
            {
                m_prevFocusedColumn = column;
                FocusedColumnChanged?.Invoke(this, new FocusedColumnChangedEventArgs(column));
            }
        }

        internal void RaiseValidateRow(int rowHandle)
        {
            m_modifiedRow = InvalidRowHandle;
            var e = new ValidateRowEventArgs(rowHandle, GetRow(rowHandle));
            ValidateRow?.Invoke(this, e);
            // When a row fails validation, this stub only shows ErrorText, and only if it is not
            // empty, and the focus still moves on. DevExpress keeps the focus on the invalid row
            // and raises InvalidRowException.
            if (!e.Valid && !string.IsNullOrEmpty(e.ErrorText)) MessageBox.Show(GridControl, e.ErrorText);
        }

        internal void OnSelectionChanged()
        {
            // The arguments are built here with no values, so handlers learn nothing about what
            // changed. In DevExpress, the arguments name the selection action and the row it
            // concerns.
            SelectionChanged?.Invoke(this, new SelectionChangedEventArgs());
        }

        public int[] GetSelectedRows()
        {
            GridControl grid = GridControl;
            var rows = new List<int>();
            if (grid != null)
                foreach (DataGridViewRow r in grid.SelectedRows) rows.Add(r.Index);
            if (rows.Count == 0 && IsValidRowHandle(FocusedRowHandle)) rows.Add(FocusedRowHandle);
            rows.Sort();
            return rows.ToArray();
        }

        public bool IsRowSelected(int rowHandle)
        {
            GridControl grid = GridControl;
            return grid != null && rowHandle >= 0 && rowHandle < grid.RowCount && grid.Rows[rowHandle].Selected;
        }

        public void SelectRow(int rowHandle)
        {
            GridControl grid = GridControl;
            if (grid != null && rowHandle >= 0 && rowHandle < grid.RowCount) grid.Rows[rowHandle].Selected = true;
        }

        public void ClearSelection()
        {
            if (GridControl != null) GridControl.ClearSelection();
        }

        /// <summary>Selection changes between BeginSelection and EndSelection raise one SelectionChanged.</summary>
        public void BeginSelection() { if (GridControl != null) GridControl.SelectionChangedLocked = true; }

        public void EndSelection()
        {
            if (GridControl == null) return;
            GridControl.SelectionChangedLocked = false;
            OnSelectionChanged();
        }

        public void MoveFirst() { FocusedRowHandle = 0; }

        /// <summary>Whether a row is on screen wholly, partly or not at all.</summary>
        public Grid.RowVisibleState IsRowVisible(int rowHandle)
        {
            GridControl grid = GridControl;
            if (grid == null || rowHandle < 0 || rowHandle >= grid.RowCount || !grid.Rows[rowHandle].Displayed) return Grid.RowVisibleState.Hidden;
            Rectangle shown = grid.GetRowDisplayRectangle(rowHandle, true);
            return shown.Height < grid.Rows[rowHandle].Height ? Grid.RowVisibleState.Partially : Grid.RowVisibleState.Visible;
        }

        /// <summary>Scrolls a row into view.</summary>
        public void MakeRowVisible(int rowHandle, bool invalidate)
        {
            // The invalidate argument is ignored in this stub, unlike DevExpress, which repaints
            // the row when it is true.
            GridControl grid = GridControl;
            if (grid != null && rowHandle >= 0 && rowHandle < grid.RowCount && !grid.Rows[rowHandle].Displayed)
                grid.FirstDisplayedScrollingRowIndex = rowHandle;
        }

        internal void InvalidateRow(int rowHandle)
        {
            GridControl grid = GridControl;
            if (grid != null && rowHandle >= 0 && rowHandle < grid.RowCount) grid.InvalidateRow(rowHandle);
        }

        public void InvalidateRows() { if (GridControl != null) GridControl.Invalidate(); }

        #endregion

        #region column errors

        /// <summary>Marks a cell of the focused row with an error text.</summary>
        public void SetColumnError(GridColumn column, string errorText)
        {
            if (string.IsNullOrEmpty(errorText)) m_columnErrors.Remove(column);
            else m_columnErrors[column] = errorText;
            InvalidateRow(FocusedRowHandle);
        }

        public string GetColumnError(GridColumn column)
        {
            string text;
            return column != null && m_columnErrors.TryGetValue(column, out text) ? text : string.Empty;
        }

        public void ClearColumnErrors()
        {
            m_columnErrors.Clear();
            InvalidateRows();
        }

        /// <summary>The error shown in a cell: a column error of the focused row, or the data row's own.</summary>
        internal string GetCellError(int rowHandle, GridColumn column)
        {
            if (rowHandle == FocusedRowHandle && m_columnErrors.ContainsKey(column)) return m_columnErrors[column];
            IDataErrorInfo info = GetRow(rowHandle) as IDataErrorInfo;
            return info == null ? string.Empty : info[column.FieldName];
        }

        #endregion

        #region editing

        public BaseEdit ActiveEditor { get { return m_activeEditor; } }

        /// <summary>The value in the active editor, not yet written to the row.</summary>
        public object EditingValue { get { return m_activeEditor == null ? null : m_activeEditor.EditValue; } }

        internal bool CanEdit(GridColumn column)
        {
            return Editable && column != null && column.OptionsColumn.AllowEdit && !column.OptionsColumn.ReadOnly
                && (column.ColumnEdit == null || !column.ColumnEdit.ReadOnly);
        }

        /// <summary>Opens an editor over the focused cell (made from the column's ColumnEdit).</summary>
        public void ShowEditor()
        {
            GridControl grid = GridControl;
            int row = FocusedRowHandle;
            GridColumn column = FocusedColumn;
            if (grid == null || m_activeEditor != null || !IsValidRowHandle(row) || !CanEdit(column)) return;
            var cancel = new CancelEventArgs();
            ShowingEditor?.Invoke(this, cancel);
            if (cancel.Cancel) return;

            RepositoryItem item = column.ColumnEdit ?? DefaultEditor(column);
            if (item is RepositoryItemCheckEdit)
            {
                // A check cell is toggled at once instead of getting an editor.
                object value = GetRowCellValue(row, column);
                bool newValue = !(value is bool && (bool)value);
                CellValueChanging?.Invoke(this, new CellValueChangedEventArgs(row, column, newValue));
                SetRowCellValue(row, column, newValue);
                return;
            }
            BaseEdit editor = item.CreateEditor();
            editor.EditValue = GetRowCellValue(row, column);
            editor.ValueTaken += OnEditorValueTaken;
            editor.Bounds = grid.GetCellDisplayRectangle(GridColumnOf(column).Index, row, false);
            editor.KeyDown += OnEditorKeyDown;
            editor.Leave += OnEditorLeave;
            m_activeEditor = editor;
            m_editorRow = row;
            m_editorColumn = column;
            grid.Controls.Add(editor);
            editor.Focus();
        }

        static RepositoryItem DefaultEditor(GridColumn column)
        {
            Type type = column.ColumnType;
            if (type == typeof(bool) || type == typeof(bool?)) return new RepositoryItemCheckEdit();
            if (type == typeof(DateTime) || type == typeof(DateTime?)) return new RepositoryItemDateEdit();
            return new RepositoryItemTextEdit();
        }

        void OnEditorValueTaken(object sender, EventArgs e)
        {
            BaseEdit editor = (BaseEdit)sender;
            if (editor == m_activeEditor)
                CellValueChanging?.Invoke(this, new CellValueChangedEventArgs(m_editorRow, m_editorColumn, editor.EditValue));
        }

        void OnEditorKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter) { CloseEditor(); e.Handled = true; }
            else if (e.KeyCode == Keys.Escape) { HideEditor(); e.Handled = true; }
        }

        void OnEditorLeave(object sender, EventArgs e)
        {
            if (sender == m_activeEditor) CloseEditor();
        }

        /// <summary>Validates the editor's value, writes it to the row and closes the editor.</summary>
        public bool CloseEditor()
        {
            BaseEdit editor = m_activeEditor;
            if (editor == null) return true;
            var validate = new BaseContainerValidateEditorEventArgs(editor.EditValue);
            ValidatingEditor?.Invoke(this, validate);
            if (!validate.Valid)
            {
                var invalid = new InvalidValueExceptionEventArgs(validate.ErrorText ?? "Invalid value", validate.Value);
                InvalidValueException?.Invoke(this, invalid);
                switch (invalid.ExceptionMode)
                {
                    case ExceptionMode.Ignore: HideEditor(); return true;
                    case ExceptionMode.ThrowException: throw new InvalidOperationException(invalid.ErrorText);
                    case ExceptionMode.DisplayError: MessageBox.Show(GridControl, invalid.ErrorText); break;
                }
                return false;
            }
            int row = m_editorRow;
            GridColumn column = m_editorColumn;
            HideEditor();
            if (!Equals(GetRowCellValue(row, column), validate.Value)) SetRowCellValue(row, column, validate.Value);
            return true;
        }

        /// <summary>Closes the editor without writing its value.</summary>
        public void HideEditor()
        {
            BaseEdit editor = m_activeEditor;
            if (editor == null) return;
            m_activeEditor = null;
            editor.Leave -= OnEditorLeave;
            editor.ValueTaken -= OnEditorValueTaken;
            if (editor.Parent != null)
            {
                GridControl grid = GridControl;
                bool focused = editor.ContainsFocus;
                editor.Parent.Controls.Remove(editor);
                if (focused && grid != null) grid.Focus();
            }
            editor.Dispose();
        }

        #endregion
    }
}
