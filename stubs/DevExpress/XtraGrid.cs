// Stands in for the DevExpress WinForms suite (DevExpress.XtraGrid, .XtraGrid.Views.Grid, .Views.Grid.ViewInfo):
// the grid control, a DataGridView in virtual mode whose cells its main GridView fills from the data source.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid
{
    /// <summary>A data source that hands the grid its rows, columns and values itself.</summary>
    public interface IXtraList
    {
        object GetRow(int rowIndex);
        object GetRowValue(int rowIndex, int columnIndex);
        PropertyDescriptorCollection GetColumns();
        void SetRowValue(int rowIndex, int columnIndex, object newValue);
    }

    /// <summary>The record navigator under a grid (not shown).</summary>
    public class ControlNavigator : Control
    {
    }

    public class ViewRepositoryCollection : CollectionBase
    {
        public BaseView this[int index] { get { return (BaseView)List[index]; } }
        public void AddRange(BaseView[] views) { foreach (BaseView v in views) List.Add(v); }
    }

    /// <summary>
    /// The grid control: shows the rows of DataSource through its MainView. Cells are read from
    /// the view on demand (virtual mode); editing happens in the view's editors.
    /// </summary>
    public class GridControl : DataGridView
    {
        BaseView m_mainView;
        object m_dataSource;
        int m_updateLock;
        ToolTipController m_toolTipController;

        /// <summary>
        /// The real GridControl is not a DataGridView; this one shows its rows as DataGridView
        /// cells in virtual mode, so DataGridView members and events are also reachable on it,
        /// which they are not on the real control.
        /// </summary>
        public GridControl()
        {
            VirtualMode = true;
            ReadOnly = true;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            AllowUserToResizeRows = false;
            AutoGenerateColumns = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            RowHeadersVisible = false;
            BackgroundColor = SystemColors.Window;
            ShowCellErrors = true;
        }

        public ControlNavigator EmbeddedNavigator { get; } = new ControlNavigator();
        public ViewRepositoryCollection ViewCollection { get; } = new ViewRepositoryCollection();
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();

        /// <summary>Raised once the control is created.</summary>
        public event EventHandler Load;

        public BaseView MainView
        {
            get { return m_mainView; }
            set
            {
                if (m_mainView == value) return;
                m_mainView = value;
                if (value != null)
                {
                    value.GridControl = this;
                    value.LayoutChanged();
                    value.OnDataSourceChanged();
                }
            }
        }

        ColumnView View { get { return m_mainView as ColumnView; } }

        public new object DataSource
        {
            get { return m_dataSource; }
            set
            {
                m_dataSource = value;
                if (m_updateLock == 0 && m_mainView != null) m_mainView.OnDataSourceChanged();
            }
        }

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

        public void BeginUpdate() { m_updateLock++; }

        public void EndUpdate()
        {
            if (--m_updateLock > 0) return;
            m_updateLock = 0;
            RefreshDataSource();
        }

        /// <summary>Reads the data source anew.</summary>
        public void RefreshDataSource()
        {
            if (m_mainView != null) m_mainView.OnDataSourceChanged();
        }

        /// <summary>
        /// Any point inside the client area gives MainView and any point outside gives null; the
        /// real method returns the view under the point, which can be a detail view.
        /// </summary>
        public BaseView GetViewAt(Point point)
        {
            return ClientRectangle.Contains(point) ? m_mainView : null;
        }

        internal bool SelectionChangedLocked { get; set; }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            Load?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnCellValueNeeded(DataGridViewCellValueEventArgs e)
        {
            ColumnView view = View;
            GridColumn column = Columns[e.ColumnIndex].Tag as GridColumn;
            if (view == null || column == null) return;
            object value = view.GetRowCellValue(e.RowIndex, column);
            if (Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn) e.Value = value is bool && (bool)value;
            else if (Columns[e.ColumnIndex] is DataGridViewImageColumn) e.Value = value as Image;
            else e.Value = view.GetRowCellDisplayText(e.RowIndex, column);
            base.OnCellValueNeeded(e);
        }

        protected override void OnCellErrorTextNeeded(DataGridViewCellErrorTextNeededEventArgs e)
        {
            ColumnView view = View;
            GridColumn column = e.ColumnIndex >= 0 ? Columns[e.ColumnIndex].Tag as GridColumn : null;
            if (view != null && column != null && e.RowIndex >= 0) e.ErrorText = view.GetCellError(e.RowIndex, column);
            base.OnCellErrorTextNeeded(e);
        }

        protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            GridView view = m_mainView as GridView;
            if (view != null && e.RowIndex >= 0 && e.ColumnIndex >= 0) view.FormatCell(e.RowIndex, (GridColumn)Columns[e.ColumnIndex].Tag, e.CellStyle);
            base.OnCellFormatting(e);
        }

        bool m_keepCurrentCell;

        /// <summary>Keeps the focused cell: the grid is not data bound, so a new binding context changes nothing.</summary>
        protected override void OnBindingContextChanged(EventArgs e)
        {
            Point cell = CurrentCellAddress;
            m_keepCurrentCell = true;
            try { base.OnBindingContextChanged(e); }
            finally { m_keepCurrentCell = false; }
            if (cell.Y >= 0 && cell.Y < RowCount && cell.X >= 0 && cell.X < ColumnCount && CurrentCellAddress != cell)
                CurrentCell = this[cell.X, cell.Y];
        }

        protected override void OnCurrentCellChanged(EventArgs e)
        {
            base.OnCurrentCellChanged(e);
            if (View != null && !m_keepCurrentCell) View.OnFocusMoved();
        }

        protected override void OnSelectionChanged(EventArgs e)
        {
            base.OnSelectionChanged(e);
            if (!SelectionChangedLocked && View != null) View.OnSelectionChanged();
        }

        protected override void OnColumnHeaderMouseClick(DataGridViewCellMouseEventArgs e)
        {
            base.OnColumnHeaderMouseClick(e);
            GridColumn column = Columns[e.ColumnIndex].Tag as GridColumn;
            if (e.Button == MouseButtons.Left && column != null && View != null) View.OnHeaderClick(column);
        }

        protected override void OnColumnWidthChanged(DataGridViewColumnEventArgs e)
        {
            base.OnColumnWidthChanged(e);
            GridColumn column = e.Column.Tag as GridColumn;
            if (column != null) column.SetWidth(e.Column.Width);
        }

        protected override void OnCellMouseClick(DataGridViewCellMouseEventArgs e)
        {
            base.OnCellMouseClick(e);
            if (e.Button == MouseButtons.Left && e.RowIndex >= 0 && e.ColumnIndex >= 0 && View != null
                && e.RowIndex == CurrentCellAddress.Y && e.ColumnIndex == CurrentCellAddress.X)
                View.ShowEditor();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            DXMouseEventArgs dx = DXMouseEventArgs.GetMouseArgs(e);
            GridView view = m_mainView as GridView;
            if (view != null) view.RaiseMouseDown(dx);
            if (!dx.Handled) base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            DXMouseEventArgs dx = DXMouseEventArgs.GetMouseArgs(e);
            GridView view = m_mainView as GridView;
            if (view != null) view.RaiseMouseUp(dx);
            if (!dx.Handled)
            {
                base.OnMouseUp(e);
                if (e.Button == MouseButtons.Right && view != null) view.ShowPopupMenu(e.Location);
            }
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            GridView view = m_mainView as GridView;
            if (view != null) view.RaiseDoubleClick(DXMouseEventArgs.GetMouseArgs(e));
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            GridView view = m_mainView as GridView;
            if (view != null) view.RaiseKeyDown(e);
            if (e.Handled) return;
            if (view != null && (e.KeyCode == Keys.F2 || (e.KeyCode == Keys.Space && view.FocusedColumn != null && view.FocusedColumn.ColumnEdit is RepositoryItemCheckEdit)))
            {
                view.ShowEditor();
                e.Handled = true;
                return;
            }
            base.OnKeyDown(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            GridView view = m_mainView as GridView;
            if (view != null && RowCount == 0) view.DrawEmptyForeground(e.Graphics, DisplayRectangle);
        }

        protected override void OnDataError(bool displayErrorDialogIfNoHandler, DataGridViewDataErrorEventArgs e)
        {
            e.ThrowException = false;
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    /// <summary>
    /// These enumerations are shorter than the real ones: DrawFocusRectStyle lacks RowFullFocus,
    /// GroupFooterShowMode has only Hidden of Hidden, VisibleIfExpanded and VisibleAlways,
    /// GridState has only Normal and Editing of many states, and GridMenuType lacks the Group,
    /// Summary, User and AutoFilter menus.
    /// </summary>
    public enum DrawFocusRectStyle { None, CellFocus, RowFocus }
    public enum GroupFooterShowMode { Hidden }
    public enum GridState { Normal, Editing }
    public enum GridMenuType { Column, Row }
    public enum RowVisibleState { Hidden, Visible, Partially }

    public class GridOptionsView
    {
        public bool ShowGroupPanel { get; set; } = true;
        public bool ShowIndicator { get; set; } = true;
        public bool ShowFocusedFrame { get; set; } = true;
        public bool ShowDetailButtons { get; set; } = true;
        public bool ColumnAutoWidth { get; set; } = true;
        public bool RowAutoHeight { get; set; }
    }

    public class GridOptionsSelection
    {
        public bool MultiSelect { get; set; }
        public bool EnableAppearanceFocusedCell { get; set; } = true;
    }

    public class GridOptionsBehavior
    {
        public bool Editable { get; set; } = true;
        public bool FocusLeaveOnTab { get; set; }
    }

    public class GridOptionsNavigation
    {
        public bool UseTabKey { get; set; } = true;
    }

    public class GridOptionsMenu
    {
        public bool EnableColumnMenu { get; set; } = true;
        public bool EnableFooterMenu { get; set; } = true;
        public bool EnableGroupPanelMenu { get; set; } = true;
    }

    public class GridOptionsCustomization
    {
        public bool AllowGroup { get; set; } = true;
        public bool AllowColumnMoving { get; set; } = true;
        public bool AllowFilter { get; set; } = true;
    }

    public class ColumnViewOptionsFilter
    {
        public bool AllowFilterEditor { get; set; } = true;
    }

    public class GridViewAppearances : BaseAppearanceCollection
    {
    }

    public class RowCellStyleEventArgs : EventArgs
    {
        public RowCellStyleEventArgs(int rowHandle, GridColumn column, AppearanceObject appearance)
        {
            RowHandle = rowHandle; Column = column; Appearance = appearance;
        }
        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public AppearanceObject Appearance { get; private set; }
    }
    public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);

    public class PopupMenuShowingEventArgs : EventArgs
    {
        public PopupMenuShowingEventArgs(GridMenuType menuType, DXPopupMenu menu, Point point)
        {
            MenuType = menuType; Menu = menu; Point = point; Allow = true;
        }
        public GridMenuType MenuType { get; private set; }
        public DXPopupMenu Menu { get; private set; }
        public Point Point { get; private set; }
        public bool Allow { get; set; }
    }
    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);

    /// <summary>A grid view: shows its columns as a table in its GridControl.</summary>
    public class GridView : ColumnView
    {
        public GridView()
        {
            Appearance.Changed += (s, e) => InvalidateRows();
        }

        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridOptionsNavigation OptionsNavigation { get; } = new GridOptionsNavigation();
        public GridOptionsMenu OptionsMenu { get; } = new GridOptionsMenu();
        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
        public ColumnViewOptionsFilter OptionsFilter { get; } = new ColumnViewOptionsFilter();
        public GridViewAppearances Appearance { get; } = new GridViewAppearances();

        public DrawFocusRectStyle FocusRectStyle { get; set; } = DrawFocusRectStyle.CellFocus;
        public ShowButtonModeEnum ShowButtonMode { get; set; }
        public GroupFooterShowMode GroupFooterShowMode { get; set; }
        public string ChildGridLevelName { get; set; }
        public string GroupFormat { get; set; }
        public string GroupPanelText { get; set; }
        public object Images { get; set; }

        public int RowHeight
        {
            get { return GridControl == null ? -1 : GridControl.RowTemplate.Height; }
            set { if (GridControl != null && value > 0) GridControl.RowTemplate.Height = value; LayoutChanged(); }
        }

        public GridState State { get { return ActiveEditor != null ? GridState.Editing : GridState.Normal; } }

        public event MouseEventHandler MouseDown;
        public event MouseEventHandler MouseUp;
        public event EventHandler DoubleClick;
        public event KeyEventHandler KeyDown;
        public event RowCellStyleEventHandler RowCellStyle;
        public event CustomDrawEventHandler CustomDrawEmptyForeground;
        public event PopupMenuShowingEventHandler PopupMenuShowing;

        protected override bool Editable { get { return OptionsBehavior.Editable; } }
        protected override bool MultiSelect { get { return OptionsSelection.MultiSelect; } }

        protected override void OnGridControlChanged()
        {
            if (GridControl != null) GridControl.ColumnHeadersVisible = true;
        }

        internal override void LayoutChanged()
        {
            // Row headers stay hidden even though OptionsView.ShowIndicator defaults to true; the
            // real GridView draws its row indicator column while that option is set.
            if (GridControl != null) GridControl.RowHeadersVisible = false;
            base.LayoutChanged();
        }

        internal void RaiseMouseDown(DXMouseEventArgs e) { MouseDown?.Invoke(this, e); }
        internal void RaiseMouseUp(DXMouseEventArgs e) { MouseUp?.Invoke(this, e); }
        internal void RaiseDoubleClick(DXMouseEventArgs e) { DoubleClick?.Invoke(this, e); }
        internal void RaiseKeyDown(KeyEventArgs e) { KeyDown?.Invoke(this, e); }

        /// <summary>Colours one cell: selected and focused rows, then RowCellStyle.</summary>
        internal void FormatCell(int rowHandle, GridColumn column, DataGridViewCellStyle style)
        {
            var appearance = new AppearanceObject();
            appearance.Assign(Appearance.Row);
            if (rowHandle == FocusedRowHandle)
            {
                if (Appearance.FocusedRow.Options.UseBackColor) style.SelectionBackColor = Appearance.FocusedRow.BackColor;
                if (Appearance.FocusedRow.Options.UseForeColor) style.SelectionForeColor = Appearance.FocusedRow.ForeColor;
            }
            else if (Appearance.SelectedRow.Options.UseBackColor) style.SelectionBackColor = Appearance.SelectedRow.BackColor;
            if (RowCellStyle != null)
            {
                RowCellStyle(this, new RowCellStyleEventArgs(rowHandle, column, appearance));
            }
            if (appearance.Options.UseBackColor) style.BackColor = appearance.BackColor;
            if (appearance.Options.UseForeColor) style.ForeColor = appearance.ForeColor;
            if (appearance.Options.UseFont) style.Font = appearance.Font;
        }

        internal void DrawEmptyForeground(Graphics graphics, Rectangle bounds)
        {
            CustomDrawEmptyForeground?.Invoke(this, new CustomDrawEventArgs(graphics, bounds));
        }

        /// <summary>What lies at a point of the grid control.</summary>
        public GridHitInfo CalcHitInfo(Point point)
        {
            var info = new GridHitInfo();
            GridControl grid = GridControl;
            if (grid == null || !grid.ClientRectangle.Contains(point)) return info;
            DataGridView.HitTestInfo hit = grid.HitTest(point.X, point.Y);
            if (hit.ColumnIndex >= 0) info.Column = grid.Columns[hit.ColumnIndex].Tag as GridColumn;
            switch (hit.Type)
            {
                case DataGridViewHitTestType.Cell:
                    info.HitTest = GridHitTest.RowCell;
                    info.RowHandle = hit.RowIndex;
                    break;
                case DataGridViewHitTestType.ColumnHeader:
                    info.HitTest = GridHitTest.Column;
                    break;
                case DataGridViewHitTestType.RowHeader:
                    info.HitTest = GridHitTest.RowIndicator;
                    info.RowHandle = hit.RowIndex;
                    break;
                case DataGridViewHitTestType.TopLeftHeader:
                    info.HitTest = GridHitTest.ColumnPanel;
                    break;
                default:
                    info.HitTest = point.Y < grid.ColumnHeadersHeight && grid.ColumnHeadersVisible ? GridHitTest.ColumnPanel : GridHitTest.EmptyRow;
                    break;
            }
            return info;
        }

        /// <summary>Right click: the column header menu (sorting, hiding) or the row menu, after PopupMenuShowing.</summary>
        internal void ShowPopupMenu(Point point)
        {
            GridHitInfo hit = CalcHitInfo(point);
            var menu = new DXPopupMenu();
            GridMenuType type;
            // Only a column header or a row gets a menu here, and the column menu holds a fixed
            // English list; the real view also raises PopupMenuShowing for the group panel and
            // footer and puts more items in its column menu, such as grouping and the column
            // chooser.
            if (hit.InColumn && hit.Column != null)
            {
                if (!OptionsMenu.EnableColumnMenu) return;
                type = GridMenuType.Column;
                GridColumn column = hit.Column;
                menu.Items.Add(new DXMenuItem("Sort Ascending", (s, e) => column.SortOrder = ColumnSortOrder.Ascending));
                menu.Items.Add(new DXMenuItem("Sort Descending", (s, e) => column.SortOrder = ColumnSortOrder.Descending));
                menu.Items.Add(new DXMenuItem("Clear Sorting", (s, e) => ClearSorting()));
                menu.Items.Add(new DXMenuItem("Hide This Column", (s, e) => column.Visible = false));
                menu.Items.Add(new DXMenuItem("Show All Columns", (s, e) => { foreach (GridColumn c in Columns) c.Visible = true; }));
                menu.Items.Add(new DXMenuItem("Best Fit", (s, e) => GridControl.AutoResizeColumn(GridColumnOf(column).Index)));
                menu.Items.Add(new DXMenuItem("Best Fit (all columns)", (s, e) => GridControl.AutoResizeColumns()));
            }
            else if (hit.InRow) type = GridMenuType.Row;
            else return;
            var args = new PopupMenuShowingEventArgs(type, menu, point);
            PopupMenuShowing?.Invoke(this, args);
            if (args.Allow && menu.Items.Count > 0) menu.ShowPopup(GridControl, point);
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    /// <summary>
    /// CalcHitInfo in this stub reports only Column, ColumnPanel, RowCell, RowIndicator or
    /// EmptyRow; the real GridHitTest has many more values, for footers, group rows, the filter
    /// panel and others, and the real view does report hits on its group panel.
    /// </summary>
    public enum GridHitTest { None, Column, ColumnPanel, GroupPanel, GroupPanelColumn, RowCell, RowIndicator, EmptyRow }

    /// <summary>What lies at a point of a grid view.</summary>
    public class GridHitInfo
    {
        public GridHitInfo() { RowHandle = ColumnView.InvalidRowHandle; }

        public GridHitTest HitTest { get; internal set; }
        public int RowHandle { get; internal set; }
        public GridColumn Column { get; internal set; }

        public bool InRow { get { return HitTest == GridHitTest.RowCell || HitTest == GridHitTest.RowIndicator; } }
        public bool InRowCell { get { return HitTest == GridHitTest.RowCell; } }
        public bool InColumn { get { return HitTest == GridHitTest.Column; } }
        public bool InColumnPanel { get { return HitTest == GridHitTest.Column || HitTest == GridHitTest.ColumnPanel; } }
        public bool InGroupPanel { get { return HitTest == GridHitTest.GroupPanel || HitTest == GridHitTest.GroupPanelColumn; } }
        public bool InGroupColumn { get { return HitTest == GridHitTest.GroupPanelColumn; } }
    }
}
