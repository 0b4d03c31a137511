/*
 * Tracks a set of selected grid cells that all lie in one column, held as a column reference plus
 * a list of row handles. Add, Delete and AddRange keep that single-column rule, and callers read
 * Column, Rows and Count to act on the selection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;

namespace Connectivity.Explorer.Item
{
    #region CellSelection
    public class CellSelection
    {
        /// <summary>
        /// The column that all selected rows belong to. It can stay set after Delete empties the
        /// list, so emptiness is judged by the row list, not by this field.
        /// </summary>
        private GridColumn m_column;

        private List<Int32> m_cells;

        public CellSelection()
        {
            m_cells = new List<int>();
        }
 
        public void Clear()
        {
            m_column = null;
            m_cells.Clear();
        }

        public Boolean IsEmpty()
        {
            return m_cells.Count == 0;
        }

        public Boolean Contains(Int32 row, GridColumn column)
        {
            if (column != m_column)
            {
                return false;
            }

            return m_cells.Contains(row);
        }

        /// <summary>
        /// Null or read-only columns are ignored. A cell in another column discards the current
        /// selection and starts a new one there, and a repeated row in the same column is not added
        /// twice.
        /// </summary>
        public void Add(Int32 row, GridColumn column)
        {
            if (column == null || column.ReadOnly)
            {
                return;
            }
            if (IsEmpty())
            {
                m_column = column;
                m_cells.Add(row);
            }
            else
            {
                if (column == m_column)
                {
                    if (!m_cells.Contains(row))
                    {
                        m_cells.Add(row);
                    }
                }
                else
                {
                    m_cells.Clear();

                    m_column = column;

                    m_cells.Add(row);
                }
            }
        }

        public void Delete(Int32 row, GridColumn column)
        {
            if (column == null)
            { 
                return;
            }
            if (!Contains(row, column))
            {
                return;
            }
            m_cells.Remove(row);
        }

        /// <summary>
        /// Bounds are inclusive and may come in either order: AddRange(7, 4, c) swaps them and adds
        /// rows 4, 5, 6 and 7 through Add, so a read-only column still adds nothing.
        /// </summary>
        public void AddRange(Int32 row1, Int32 row2, GridColumn column)
        {
            if (column == null)
            {
                return;
            }
            if (row1 > row2)
            {
                Int32 temp = row1;

                row1 = row2;

                row2 = temp;
            }
            for (int row = row1; row <= row2; ++row)
            {
                Add(row, column);
            }
        }

        public Int32 Count
        {
            get { return m_cells.Count; }
        }

        /// <summary>
        /// Returns the internal list itself, so a caller that changes it changes the selection.
        /// </summary>
        public List<Int32> Rows
        {
            get { return m_cells; }
        }

        public GridColumn Column
        {
            get { return m_column; }
        }
    }
    #endregion
}
