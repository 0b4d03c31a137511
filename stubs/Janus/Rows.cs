// Stands in for Janus Web GridEX (Janus.Web.GridEX): the rows and cells the grid formats, and its events.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Janus.Web.GridEX
{
    public class GridEXCell
    {
        internal GridEXCell(GridEXColumn column, object value)
        {
            Column = column;
            Value = value;
            Text = System.Web.HttpUtility.HtmlEncode(value == null || value == DBNull.Value ? string.Empty : value.ToString());
            Image = column.Image ?? string.Empty;
            Link = ToolTipText = string.Empty;
        }

        public GridEXColumn Column { get; private set; }
        public object Value { get; private set; }
        /// <summary>The cell's HTML (the value, HTML-encoded, until a handler changes it).</summary>
        public string Text { get; set; }
        public string Image { get; set; }
        public string Link { get; set; }
        public string ToolTipText { get; set; }
    }

    /// <summary>The cells of a row, one per column of the table, found by column key.</summary>
    public class GridEXCellCollection : IEnumerable<GridEXCell>
    {
        readonly List<GridEXCell> m_cells = new List<GridEXCell>();

        internal void Add(GridEXCell cell) { m_cells.Add(cell); }

        public GridEXCell this[string key] { get { return m_cells.Find(c => c.Column.Key == key); } }

        public IEnumerator<GridEXCell> GetEnumerator() { return m_cells.GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return m_cells.GetEnumerator(); }
    }

    public class GridEXRow
    {
        internal GridEXRow(RowType rowType, int level)
        {
            RowType = rowType;
            Cells = new GridEXCellCollection();
            Level = level;
        }

        public RowType RowType { get; private set; }
        public GridEXCellCollection Cells { get; private set; }
        internal int Level { get; private set; }
    }

    public class RowLoadEventArgs : EventArgs
    {
        public RowLoadEventArgs(GridEXRow row) { Row = row; }
        public GridEXRow Row { get; private set; }
    }

    public delegate void RowLoadEventHandler(object sender, RowLoadEventArgs e);

    public class PageChangedEventArgs : EventArgs
    {
        public PageChangedEventArgs(int newPageIndex) { NewPageIndex = newPageIndex; }
        /// <summary>The page shown now (1 is the first).</summary>
        public int NewPageIndex { get; private set; }
    }

    public delegate void PageIndexChangedEventHandler(object sender, PageChangedEventArgs e);

    public class BlockChangedEventArgs : EventArgs
    {
        public BlockChangedEventArgs(int newBlockIndex) { NewBlockIndex = newBlockIndex; }
        /// <summary>The block of pages shown now (1 is the first).</summary>
        public int NewBlockIndex { get; private set; }
    }

    public delegate void PageBlockChangedEventHandler(object sender, BlockChangedEventArgs e);
}
