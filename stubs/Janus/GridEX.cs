// Stands in for Janus Web GridEX (Janus.Web.GridEX): the grid control. It renders the rows of the DataTable
// (or DataView) bound to it: the top page navigator, then a table of the visible columns for the rows of the
// current page, sorted by the root table's sort keys, in tree order when the table references itself.
// FormattingRow is raised for each row as it is rendered. A postback "Page$n" / "Block$n" changes the page.
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Janus.Web.GridEX
{
    /// <summary>
    /// Builds the grid's HTML from the bound DataTable or DataView: the top navigator panels, a
    /// header row, then one page of rows, sorted by the root table's sort keys and, when
    /// hierarchical, put into tree order, with FormattingRow raised for each row before it is
    /// written. VisualStyle and GroupByBoxVisible are only stored in this stub and never change its
    /// output, unlike Janus GridEX, where they set the grid's look and show its group-by box.
    /// </summary>
    public class GridEX : WebControl, IPostBackEventHandler
    {
        int m_currentPage = 1;

        public GridEX()
            : base(HtmlTextWriterTag.Div)
        {
            PageNavigatorSettings = new GridEXPageNavigatorSettings();
        }

        public event RowLoadEventHandler FormattingRow;
        public event PageIndexChangedEventHandler PageIndexChanged;
        public event PageBlockChangedEventHandler PageBlockChanged;

        public GridEXTable RootTable { get; set; }
        public object DataSource { get; set; }
        public GridEXPageNavigatorSettings PageNavigatorSettings { get; private set; }
        public bool SendDataKeyValuesToClient { get; set; }
        /// <summary>Hidden columns are written too (not displayed).</summary>
        public bool SendHiddenColumnsToClient { get; set; }
        public bool KeepSelectionOnSort { get; set; }
        public VisualStyle VisualStyle { get; set; }
        public OperationMode OperationMode { get; set; }
        public RowStateMode RowStateMode { get; set; }
        public ChildLoadingMode ChildLoadingMode { get; set; }
        public bool Hierarchical { get; set; }
        public bool GroupByBoxVisible { get; set; }

        /// <summary>The rows of the data source.</summary>
        public int RowCount
        {
            get
            {
                DataView view = View();
                return view == null ? 0 : view.Count;
            }
        }

        /// <summary>The page shown (1 is the first).</summary>
        internal int CurrentPageIndex { get { return Math.Max(1, Math.Min(m_currentPage, PageCount)); } }

        internal int PageCount
        {
            get
            {
                int size = PageNavigatorSettings.PageSize;
                return size <= 0 ? 1 : Math.Max(1, (RowCount + size - 1) / size);
            }
        }

        internal int CurrentBlockIndex { get { return (CurrentPageIndex - 1) / Math.Max(1, PageNavigatorSettings.PageBlockSize) + 1; } }

        public void GoToPage(int pageIndex)
        {
            m_currentPage = pageIndex;
        }

        /// <summary>Makes the root table's columns those of the data source (key, data member and caption = the column name).</summary>
        public void RetrieveStructure()
        {
            if (RootTable == null)
                RootTable = new GridEXTable();
            DataView view = View();
            if (view == null)
                return;
            RootTable.Columns.Clear();
            foreach (DataColumn dc in view.Table.Columns)
            {
                GridEXColumn column = new GridEXColumn();
                column.Key = column.DataMember = column.Caption = dc.ColumnName;
                RootTable.Columns.Add(column);
            }
        }

        public void RaisePostBackEvent(string eventArgument)
        {
            string[] parts = (eventArgument ?? string.Empty).Split('$');
            int index;
            if (parts.Length != 2 || !int.TryParse(parts[1], out index) || index < 1)
                return;
            if (parts[0] == "Page")
            {
                GoToPage(index);
                if (PageIndexChanged != null)
                    PageIndexChanged(this, new PageChangedEventArgs(index));
            }
            else if (parts[0] == "Block")
            {
                GoToPage((index - 1) * PageNavigatorSettings.PageBlockSize + 1);
                if (PageBlockChanged != null)
                    PageBlockChanged(this, new BlockChangedEventArgs(index));
            }
        }

        internal string PostBackLink(string argument)
        {
            return Page == null ? "#" + argument : Page.ClientScript.GetPostBackClientHyperlink(this, argument);
        }

        DataView View()
        {
            DataTable table = DataSource as DataTable;
            if (table != null)
                return table.DefaultView;
            return DataSource as DataView;
        }

        /// <summary>The rows in display order, each with its depth in the tree.</summary>
        List<KeyValuePair<DataRowView, int>> OrderedRows()
        {
            List<KeyValuePair<DataRowView, int>> rows = new List<KeyValuePair<DataRowView, int>>();
            DataView view = View();
            if (view == null)
                return rows;
            string sort = string.Empty;
            if (RootTable != null)
                foreach (GridEXSortKey key in RootTable.SortKeys)
                    if (view.Table.Columns.Contains(key.Column.DataMember))
                        sort += (sort.Length > 0 ? ", " : "") + "[" + key.Column.DataMember + "]" + (key.SortOrder == SortOrder.Descending ? " DESC" : " ASC");
            DataView sorted = sort.Length > 0 ? new DataView(view.Table, view.RowFilter, sort, view.RowStateFilter) : view;

            GridEXSelfReferencingSettings self = RootTable == null ? null : RootTable.SelfReferencingSettings;
            if (!Hierarchical || self == null || !view.Table.Columns.Contains(self.ChildDataMember) || !view.Table.Columns.Contains(self.ParentDataMember))
            {
                foreach (DataRowView r in sorted)
                    rows.Add(new KeyValuePair<DataRowView, int>(r, 0));
                return rows;
            }
            // A row hangs below the row whose ParentDataMember equals its ChildDataMember.
            Dictionary<string, List<DataRowView>> children = new Dictionary<string, List<DataRowView>>();
            HashSet<string> keys = new HashSet<string>();
            foreach (DataRowView r in sorted)
                keys.Add(Convert.ToString(r[self.ParentDataMember]));
            List<DataRowView> roots = new List<DataRowView>();
            foreach (DataRowView r in sorted)
            {
                string parent = Convert.ToString(r[self.ChildDataMember]);
                if (r[self.ChildDataMember] == DBNull.Value || !keys.Contains(parent))
                    roots.Add(r);
                else
                {
                    if (!children.ContainsKey(parent))
                        children[parent] = new List<DataRowView>();
                    children[parent].Add(r);
                }
            }
            foreach (DataRowView r in roots)
                AddTree(rows, r, 0, children, self.ParentDataMember, new HashSet<string>());
            return rows;
        }

        static void AddTree(List<KeyValuePair<DataRowView, int>> rows, DataRowView row, int level,
            Dictionary<string, List<DataRowView>> children, string keyMember, HashSet<string> path)
        {
            rows.Add(new KeyValuePair<DataRowView, int>(row, level));
            string key = Convert.ToString(row[keyMember]);
            List<DataRowView> list;
            if (!path.Add(key) || !children.TryGetValue(key, out list))
                return;
            foreach (DataRowView child in list)
                AddTree(rows, child, level + 1, children, keyMember, path);
            path.Remove(key);
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            writer.Write("<div class=\"GridEXPageNavigator\">");
            foreach (GridEXPageNavigatorPanel panel in PageNavigatorSettings.TopPageNavigatorPanels)
                panel.Render(writer, this);
            writer.Write("</div>");
            if (RootTable == null)
                return;

            List<GridEXColumn> columns = new List<GridEXColumn>();
            foreach (GridEXColumn c in RootTable.Columns)
                if (c.Visible || SendHiddenColumnsToClient)
                    columns.Add(c);

            writer.Write("<table class=\"GridEX\"><tr>");
            foreach (GridEXColumn c in columns)
            {
                writer.Write("<th" + Style(c.HeaderStyle.ToStyleString() + (c.Visible ? "" : "display:none;")) + Title(c.HeaderToolTip) + ">");
                if (!string.IsNullOrEmpty(c.HeaderImage))
                    writer.Write("<img src=\"" + HttpUtility.HtmlAttributeEncode(c.HeaderImage) + "\" border=\"0\" />");
                writer.Write(HttpUtility.HtmlEncode(c.Caption) + "</th>");
            }
            writer.Write("</tr>");

            List<KeyValuePair<DataRowView, int>> rows = OrderedRows();
            int size = PageNavigatorSettings.PageSize;
            int first = size <= 0 ? 0 : (CurrentPageIndex - 1) * size;
            int last = size <= 0 ? rows.Count : Math.Min(rows.Count, first + size);
            GridEXColumn expand = Hierarchical ? RootTable.SelfReferencingSettings.ExpandColumn : null;
            for (int i = first; i < last; i++)
            {
                GridEXRow row = new GridEXRow(RowType.Record, rows[i].Value);
                foreach (GridEXColumn c in RootTable.Columns)
                {
                    DataRowView data = rows[i].Key;
                    row.Cells.Add(new GridEXCell(c, data.Row.Table.Columns.Contains(c.DataMember) ? data[c.DataMember] : null));
                }
                if (FormattingRow != null)
                    FormattingRow(this, new RowLoadEventArgs(row));

                writer.Write("<tr>");
                foreach (GridEXColumn c in columns)
                {
                    GridEXCell cell = row.Cells[c.Key];
                    string style = c.CellStyle.ToStyleString() + (c.Visible ? "" : "display:none;")
                        + (c.Alignment.Length > 0 ? "text-align:" + c.Alignment + ";" : "")
                        + (c.VerticalAlignment.Length > 0 ? "vertical-align:" + c.VerticalAlignment + ";" : "")
                        + (c == expand && row.Level > 0 ? "padding-left:" + (5 + 16 * row.Level) + "px;" : "");
                    writer.Write("<td" + Style(style) + Title(cell.ToolTipText) + ">" + cell.Text + "</td>");
                }
                writer.Write("</tr>");
            }
            writer.Write("</table>");
        }

        static string Style(string style)
        {
            return style.Length == 0 ? "" : " style=\"" + HttpUtility.HtmlAttributeEncode(style) + "\"";
        }

        static string Title(string title)
        {
            return string.IsNullOrEmpty(title) ? "" : " title=\"" + HttpUtility.HtmlAttributeEncode(title) + "\"";
        }
    }
}
