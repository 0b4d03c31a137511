// Stands in for the explorer framework's grid layouts (Connectivity.Explorer.Framework.GridState):
// the columns a grid shows and per-column metadata; add-ins derive a layout per grid context and
// override Reset (the default columns) and CreateUIElement (a column's editor).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Connectivity.Request.Foundation.Currency;

namespace Connectivity.Explorer.Framework
{
    public class GridState
    {
        /// <summary>How a column may be shown and used.</summary>
        public class ColumnMetaData
        {
            public int FixedWidth;
            public int InitialWidth;
            public double AspectHeightToWidthRatio;
            public bool Editable;
            public bool CanBeFiltered = true;
            public bool CanBeGrouped = true;
            public bool CanBeMoved = true;
            public bool CanBeSorted = true;
            public bool IsSortCustom;
            public string FormatString;
            /// <summary>The column header (null for the property's display name).</summary>
            public string Caption;
            public ExplorerImageList ExplorerImageList;
        }

        /// <summary>A shown column: the property it displays and its width.</summary>
        public class GridColumnData
        {
            public GridColumnData(string propertyKey) { PropertyKey = propertyKey; Width = 100; Visible = true; Index = -1; }
            public string PropertyKey { get; private set; }
            /// <summary>The column's place among the shown columns (-1 until the grid shows it).</summary>
            public int Index { get; set; }
            public int Width { get; set; }
            public bool Visible { get; set; }
        }

        /// <summary>The shown columns (GridColumnData), in order.</summary>
        public class GridColumns : ArrayList
        {
            public new GridColumnData this[int index] { get { return (GridColumnData)base[index]; } }

            public GridColumnData this[string propertyKey]
            {
                get { return this.Cast<GridColumnData>().FirstOrDefault(c => c.PropertyKey == propertyKey); }
            }

            public GridColumnData Add(string propertyKey)
            {
                GridColumnData c = new GridColumnData(propertyKey);
                base.Add(c);
                return c;
            }

            public GridColumnData Insert(int index, string propertyKey)
            {
                GridColumnData c = new GridColumnData(propertyKey);
                base.Insert(index, c);
                return c;
            }

            public bool Contains(string propertyKey) { return this[propertyKey] != null; }

            public void Remove(string propertyKey)
            {
                GridColumnData c;
                while ((c = this[propertyKey]) != null)
                    base.Remove(c);
            }
        }

        /// <summary>The columns the rows are grouped by, in order (each with its sort direction).</summary>
        public class GroupingCollection : IEnumerable<KeyValuePair<string, bool>>
        {
            readonly List<KeyValuePair<string, bool>> m_groupings = new List<KeyValuePair<string, bool>>();

            public int Count { get { return m_groupings.Count; } }
            public void Add(string propertyKey, bool descending) { m_groupings.Add(new KeyValuePair<string, bool>(propertyKey, descending)); }
            public bool Contains(string propertyKey) { return m_groupings.Exists(g => g.Key == propertyKey); }
            public void Remove(string propertyKey) { m_groupings.RemoveAll(g => g.Key == propertyKey); }
            public void Clear() { m_groupings.Clear(); }

            public IEnumerator<KeyValuePair<string, bool>> GetEnumerator() { return m_groupings.GetEnumerator(); }
            IEnumerator IEnumerable.GetEnumerator() { return m_groupings.GetEnumerator(); }
        }

        public GridState()
        {
            Groupings = new GroupingCollection();
            Columns = new GridColumns();
            ColumnSetupInfo = new Hashtable();
            SortedColumns = new List<string>();
            ServerFilters = new List<SearchCondition>();
        }

        public string Context { get; set; }
        public GridColumns Columns { get; private set; }
        public GroupingCollection Groupings { get; private set; }
        /// <summary>Property key to its <see cref="ColumnMetaData"/>.</summary>
        public Hashtable ColumnSetupInfo { get; private set; }
        public List<string> SortedColumns { get; private set; }
        public List<SearchCondition> ServerFilters { get; private set; }
        public string PreviewColumn { get; set; }
        public int PreviewLineCount { get; set; }
        public bool AutoColumnResize { get; set; }
        public bool GroupByBox { get; set; }

        /// <summary>The metadata of a column, or defaults when the layout has none.</summary>
        public ColumnMetaData GetMetaData(string propertyKey)
        {
            return ColumnSetupInfo[propertyKey] as ColumnMetaData ?? new ColumnMetaData();
        }

        /// <summary>Gives every shown column without metadata the default metadata.</summary>
        protected void SetDefaultColumnProperties()
        {
            foreach (GridColumnData column in Columns)
                if (!ColumnSetupInfo.ContainsKey(column.PropertyKey))
                    ColumnSetupInfo.Add(column.PropertyKey, new ColumnMetaData());
        }

        /// <summary>Puts back the layout's default columns.</summary>
        public virtual void Reset()
        {
            SortedColumns.Clear();
            ServerFilters.Clear();
            Groupings.Clear();
            GroupByBox = false;
        }

        /// <summary>The editor (a repository item) for a column, or null for the default.</summary>
        public virtual object CreateUIElement(string propertyKey)
        {
            return null;
        }
    }

    /// <summary>Images keyed by the cell value they stand for.</summary>
    public class ExplorerImageList
    {
        readonly List<KeyValuePair<string, Image>> m_images = new List<KeyValuePair<string, Image>>();

        public ExplorerImageList() { }
        public ExplorerImageList(Image defaultImage) { DefaultImage = defaultImage; }

        public Image DefaultImage { get; set; }

        public void AddImage(Image image, string key)
        {
            m_images.Add(new KeyValuePair<string, Image>(key, image));
        }

        /// <summary>The image for a cell value: by key, else the default image.</summary>
        public Image GetImage(object value)
        {
            string key = value == null ? null : value.ToString();
            foreach (var p in m_images)
                if (p.Key == key)
                    return p.Value;
            return DefaultImage;
        }
    }
}
