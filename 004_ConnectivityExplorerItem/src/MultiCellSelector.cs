/*
 * Adds Ctrl- and Shift-click multi-cell selection to a DevExpress GridView and stores the picked
 * cells in a CellSelection. The constructor hooks the view's focus-change, cell-style and
 * editor-showing events. Focus changes and editor requests run UpdateSelection, which reads the
 * keyboard modifiers, rebuilds the selection, then invalidates rows so RowCellStyle repaints
 * selected cells in the system highlight colors. The anchor fields record where a Shift range
 * starts, and the previous-cell fields let ShowingEditor open an editor only on a repeated request
 * for the same cell.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors;

namespace Connectivity.Explorer.Item
{
    #region MultiCellSelector
    /// <summary>
    /// Allow Ctrl, and Shift multiple cells selection 
    /// </summary>
    public class MultiCellSelector
    {
        private GridView m_gridView;

        private CellSelection m_cellSelection;

        /// <summary>
        /// Anchor of a Shift range, set by the last plain or Ctrl selection; it starts at -1 with
        /// no column.
        /// </summary>
        private int m_startingRow = -1;

        private GridColumn m_startingColumn;

        /// <summary>
        /// Cell focused at the last ShowingEditor call, compared there to decide whether to cancel
        /// the editor.
        /// </summary>
        private int m_prevRow = -1;

        private GridColumn m_prevColumn;

        public MultiCellSelector(GridView view)
        {
            m_gridView = view;

            m_cellSelection = new CellSelection();

            m_gridView.FocusedColumnChanged += new FocusedColumnChangedEventHandler(m_gridView_FocusedColumnChanged);

            m_gridView.FocusedRowChanged += new FocusedRowChangedEventHandler(m_gridView_FocusedRowChanged);

            m_gridView.RowCellStyle += new RowCellStyleEventHandler(m_gridView_RowCellStyle);

            m_gridView.ShowingEditor += new CancelEventHandler(m_gridView_ShowingEditor);
        }

        public CellSelection Selection
        {
            get { return m_cellSelection; }
        }

        private void UpdateSelection()
        {
            // The modifier test is an exact match, so Ctrl and Shift held together fall to the
            // final branch and restart the selection.
            if (Control.ModifierKeys == Keys.Shift)
            {
                // SHIFT clicking, and then add the range of cells to the selection
                m_cellSelection.Clear();

                // A range needs the anchor in the focused column; otherwise the focused cell
                // becomes the new anchor. Example: anchor row 2 and focus row 5 in the same column
                // selects rows 2 to 5.
                if (m_startingColumn == m_gridView.FocusedColumn)
                {
                    m_cellSelection.AddRange(m_startingRow, m_gridView.FocusedRowHandle, m_gridView.FocusedColumn);
                }
                else
                {
                    m_startingRow = m_gridView.FocusedRowHandle;

                    m_startingColumn = m_gridView.FocusedColumn;

                    if (m_cellSelection.Contains(m_startingRow, m_startingColumn))
                    {
                        m_cellSelection.Delete(m_startingRow, m_startingColumn);
                    }
                    else
                    {
                        m_cellSelection.Add(m_startingRow, m_startingColumn);
                    }
                }
            }
            else if (Control.ModifierKeys == Keys.Control)
            {
                // Let CTRL+Clicking select a cell too
                m_startingRow = m_gridView.FocusedRowHandle;

                m_startingColumn = m_gridView.FocusedColumn;

                // Adding a cell in another column replaces the selection, because CellSelection
                // holds only one column.
                m_cellSelection.Add(m_gridView.FocusedRowHandle, m_gridView.FocusedColumn);
            }
            else
            {
                // Mouse click without modifier, start over
                m_startingRow = m_gridView.FocusedRowHandle;

                m_startingColumn = m_gridView.FocusedColumn;

                m_cellSelection.Clear();

                m_cellSelection.Add(m_gridView.FocusedRowHandle, m_gridView.FocusedColumn);
            }
            RepaintSelection();
        }

        private void RepaintSelection()
        {
            // Invalidating every row makes the grid redraw, raising RowCellStyle again for each
            // visible cell so the highlights follow the new selection.
            m_gridView.InvalidateRows();
        }

        /// <summary>
        /// Clears the error text on the focused cell's field in the bound DataTable row. It returns
        /// early when no column is focused or the table has no column named by the grid column's
        /// FieldName.
        /// </summary>
        private void ClearError()
        {
            int rowhandle = m_gridView.FocusedRowHandle;

            GridColumn column = m_gridView.FocusedColumn;

            if (column == null)
            { 
                return;
            }

            System.Data.DataRow row = m_gridView.GetDataRow(rowhandle);

            System.Data.DataColumn datacol = (m_gridView.GridControl.DataSource as System.Data.DataTable).Columns[column.FieldName];

            if (datacol == null)
            { 
                return;
            }

            row.SetColumnError(datacol, String.Empty);
        }

        #region Event Handlers
        private void m_gridView_FocusedColumnChanged(object sender, FocusedColumnChangedEventArgs e)
        {
            UpdateSelection();
        }

        private void m_gridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            UpdateSelection();
        }

        private void m_gridView_MouseMove(object sender, MouseEventArgs e)
        {
            // Only if the left mouse key is pressed 
            if (e.Button == MouseButtons.Left)
            {
                // Get the position of the target cell
                GridHitInfo info = m_gridView.CalcHitInfo(new System.Drawing.Point(e.X, e.Y));

                if (info.InRowCell)
                {
                    // Clear the selection when the mouse button is dragged without any keyboard modification
                    m_cellSelection.Clear();

                    if (m_startingColumn == info.Column)
                    {
                        // Drag across the same column, add a range of cells
                        m_cellSelection.AddRange(m_startingRow, info.RowHandle, info.Column);
                    }
                    else
                    {
                        // Drag across different column, add each cell that comes into view
                        m_startingRow = info.RowHandle;

                        m_startingColumn = info.Column;

                        m_cellSelection.Add(info.RowHandle, info.Column);
                    }

                    RepaintSelection();
                }
            }
        }

        void m_gridView_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            // Only cells in the selection get the highlight colors; other cells keep the
            // appearance the grid assigned.
            if (m_cellSelection.Contains(e.RowHandle, e.Column))
            {
                e.Appearance.ForeColor = System.Drawing.SystemColors.HighlightText;

                e.Appearance.BackColor = System.Drawing.SystemColors.Highlight;
            }
        }

        void m_gridView_ShowingEditor(object sender, CancelEventArgs e)
        {
            UpdateSelection();

            // We clear the invalid user entry and also force the focus to remain the same
            ClearError();

            GridView Grid = sender as GridView;

            // The editor is cancelled unless the focused cell equals the one seen at the previous
            // call, so the first request on a cell only selects it and a second request on the
            // same cell opens the editor.
            if (m_prevColumn != Grid.FocusedColumn || m_prevRow != Grid.FocusedRowHandle)
            {
                e.Cancel = true;
            }

            // Stored after the check so the next call compares against this cell.
            m_prevColumn = Grid.FocusedColumn;

            m_prevRow = Grid.FocusedRowHandle;
        }
        #endregion
    }
    #endregion
}
