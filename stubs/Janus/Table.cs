// Stands in for Janus Web GridEX (Janus.Web.GridEX): the grid's table, its columns, their styles and the sort keys.
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Web.UI.WebControls;

namespace Janus.Web.GridEX
{
    /// <summary>The style of a column's header or cells, written as the cell's style attribute.</summary>
    public class GridEXStyle
    {
        readonly Dictionary<string, string> m_attributes = new Dictionary<string, string>();

        public Appearance Appearance { get; set; }
        public Unit Width { get; set; }
        public Unit Height { get; set; }
        public Unit BorderLeftWidth { get; set; }
        public Unit BorderRightWidth { get; set; }

        public void SetStyleAttribute(string name, string value)
        {
            m_attributes[name] = value;
        }

        internal string ToStyleString()
        {
            StringBuilder sb = new StringBuilder();
            Add(sb, "width", Width);
            Add(sb, "height", Height);
            Add(sb, "border-left-width", BorderLeftWidth);
            Add(sb, "border-right-width", BorderRightWidth);
            if (Appearance == Appearance.Flat)
                sb.Append("border-style:solid;");
            foreach (KeyValuePair<string, string> a in m_attributes)
                sb.Append(a.Key).Append(':').Append(a.Value).Append(';');
            return sb.ToString();
        }

        static void Add(StringBuilder sb, string name, Unit value)
        {
            if (!value.IsEmpty)
                sb.Append(name).Append(':').Append(value.ToString()).Append(';');
        }
    }

    public class GridEXColumn
    {
        public GridEXColumn()
        {
            Key = DataMember = Caption = HeaderToolTip = HeaderImage = Image = string.Empty;
            ImageDataMember = LinkDataMember = string.Empty;
            Alignment = VerticalAlignment = string.Empty;
            AllowSort = AllowSize = Visible = true;
            HeaderStyle = new GridEXStyle();
            CellStyle = new GridEXStyle();
        }

        public string Key { get; set; }
        /// <summary>The column of the data source whose values the cells show.</summary>
        public string DataMember { get; set; }
        public string Caption { get; set; }
        public bool AllowSort { get; set; }
        public bool AllowSize { get; set; }
        public string HeaderToolTip { get; set; }
        public bool Visible { get; set; }
        public GridEXStyle HeaderStyle { get; private set; }
        public GridEXStyle CellStyle { get; private set; }
        public ColumnType ColumnType { get; set; }
        /// <summary>The column (key) that holds each row's image url.</summary>
        public string ImageDataMember { get; set; }
        /// <summary>The column (key) that holds each row's link.</summary>
        public string LinkDataMember { get; set; }
        public string HeaderImage { get; set; }
        public Unit Width { get; set; }
        /// <summary>The cells' text-align ("left", "right"...).</summary>
        public string Alignment { get; set; }
        /// <summary>The cells' vertical-align ("middle"...).</summary>
        public string VerticalAlignment { get; set; }
        /// <summary>The image every cell of the column shows.</summary>
        public string Image { get; set; }
    }

    /// <summary>The columns of a table, in display order, found by key.</summary>
    public class GridEXColumnCollection : IEnumerable<GridEXColumn>
    {
        readonly List<GridEXColumn> m_columns = new List<GridEXColumn>();

        public int Count { get { return m_columns.Count; } }

        public GridEXColumn this[int index] { get { return m_columns[index]; } }

        /// <summary>The column of that key, or null.</summary>
        public GridEXColumn this[string key] { get { return m_columns.Find(c => c.Key == key); } }

        public void Add(GridEXColumn column) { m_columns.Add(column); }

        public void Insert(int index, GridEXColumn column) { m_columns.Insert(index, column); }

        public bool Contains(string key) { return this[key] != null; }

        public void Clear() { m_columns.Clear(); }

        public IEnumerator<GridEXColumn> GetEnumerator() { return m_columns.GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return m_columns.GetEnumerator(); }
    }

    /// <summary>Sorts the rows by a column.</summary>
    public class GridEXSortKey
    {
        public GridEXSortKey(GridEXColumn column, SortOrder sortOrder)
        {
            Column = column;
            SortOrder = sortOrder;
        }

        public GridEXColumn Column { get; private set; }
        public SortOrder SortOrder { get; private set; }
    }

    public class GridEXSortKeyCollection : List<GridEXSortKey>
    {
    }

    /// <summary>The groups rows are gathered in (the web client never groups).</summary>
    public class GridEXGroupCollection : CollectionBase
    {
    }

    /// <summary>How rows of one table hang below each other: a row's ChildDataMember holds its parent's ParentDataMember.</summary>
    public class GridEXSelfReferencingSettings
    {
        public GridEXSelfReferencingSettings()
        {
            ChildDataMember = ParentDataMember = string.Empty;
        }

        public string ChildDataMember { get; set; }
        public string ParentDataMember { get; set; }
        /// <summary>The column that shows the tree's indentation.</summary>
        public GridEXColumn ExpandColumn { get; set; }
        public HierarchicalGroupMode HierarchicalGroupMode { get; set; }
    }

    public class GridEXTable
    {
        public GridEXTable()
        {
            Columns = new GridEXColumnCollection();
            Groups = new GridEXGroupCollection();
            SortKeys = new GridEXSortKeyCollection();
            SelfReferencingSettings = new GridEXSelfReferencingSettings();
        }

        public GridEXColumnCollection Columns { get; private set; }
        public GridEXGroupCollection Groups { get; private set; }
        public GridEXSortKeyCollection SortKeys { get; private set; }
        public GridEXSelfReferencingSettings SelfReferencingSettings { get; private set; }
        public HierarchicalMode HierarchicalMode { get; set; }
    }
}
