/*
 * Describes one grid column and keeps an ordered set of columns. GridDataColumn is a plain
 * settings holder whose defaults are visible, resizable, width 0, no cell style and empty strings.
 * GridDataColumnCollection stores each column twice: in an ArrayList that fixes display order and
 * index access, and in a Hashtable keyed by FieldName for name lookup. Add, Insert and Remove
 * update both stores together, so the two stay in step only when callers go through these methods.
 */
namespace Connectivity.WebClient.Framework
{
    using System.Collections;

    public class GridDataColumn
    {
        private string m_fieldName = string.Empty;
        private string m_displayName = string.Empty;
        private string m_imageLinkFieldName = string.Empty;
        private string m_tooltipFieldName = string.Empty;

        /// <summary>
        /// Left at the enum's default value until ColumnType is set; no constructor assigns it.
        /// </summary>
        private GridDataColumnType m_columnType;
        private string m_defaultImage = string.Empty;

        private string m_headerImage = string.Empty;
        private bool m_visible = true;

        private int m_width;
        /// <summary>
        /// Null until assigned, so readers of CellStyle must handle a missing style.
        /// </summary>
        private GridDataColumnCellStyle m_cellStyle;
        private bool m_allowResize = true;

        private string m_headerToolTip = string.Empty;

        public GridDataColumn()
        {
        }

        /// <summary>
        /// The field name doubles as the display name, e.g. "Title" gives a column both keyed and
        /// captioned "Title".
        /// </summary>
        public GridDataColumn(string fieldName)
        {
            m_fieldName = fieldName;
            m_displayName = fieldName;
        }

        public GridDataColumn(string fieldName, string displayName)
        {
            m_fieldName = fieldName;
            m_displayName = displayName;
        }
        #region public properties

        /// <summary>
        /// Set FieldName before adding the column: the collection keys the column by its value at
        /// Add time, and Remove looks it up by the current value.
        /// </summary>
        public string FieldName
        {
            set
            {
                m_fieldName = value;
            }
            get
            {
                return m_fieldName;
            }
        }

        public bool Visible
        {
            set
            {
                m_visible = value;
            }
            get
            {
                return m_visible;
            }
        }

        public string DisplayName
        {
            set
            {
                m_displayName = value;
            }
            get
            {
                return m_displayName;
            }
        }

        public string ImageLinkFieldName
        {
            set
            {
                m_imageLinkFieldName = value;
            }
            get
            {
                return m_imageLinkFieldName;
            }
        }

        public string TooltipFieldName
        {
            set
            {
                m_tooltipFieldName = value;
            }
            get
            {
                return m_tooltipFieldName;
            }
        }

        public GridDataColumnType ColumnType
        {
            set
            {
                m_columnType = value;
            }
            get
            {
                return m_columnType;
            }
        }

        public string DefaultImage
        {
            set
            {
                m_defaultImage = value;
            }
            get
            {
                return m_defaultImage;
            }
        }
        public string HeaderImage
        {
            set
            {
                m_headerImage = value;
            }
            get
            {
                return m_headerImage;
            }
        }

        public int Width
        {
            get
            {
                return m_width;
            }
            set
            {
                m_width = value;
            }
        }

        public GridDataColumnCellStyle CellStyle
        {
            get
            {
                return m_cellStyle;
            }
            set
            {
                m_cellStyle = value;
            }
        }

        public bool AllowResize
        {
            set
            {
                m_allowResize = value;
            }
            get
            {
                return m_allowResize;
            }
        }

        public string HeaderToolTip
        {
            get
            {
                return m_headerToolTip;
            }
            set
            {
                m_headerToolTip = value;
            }
        }

        #endregion
    }

    public class GridDataColumnCollection: IEnumerable
    {
        public IEnumerator GetEnumerator()
        {
            return m_columns.GetEnumerator();
        }

        /// <summary>
        /// Appends to the ordered list and indexes by FieldName. Hashtable.Add throws
        /// ArgumentException for a FieldName that is already present and ArgumentNullException for
        /// a null one.
        /// </summary>
        public void Add(GridDataColumn column)
        {
            m_columns.Add(column);
            m_columnTable.Add(column.FieldName, column);
        }

        /// <summary>
        /// Removes the column by reference from the list and by FieldName from the table; removing
        /// a column that is absent does nothing in either store.
        /// </summary>
        public void Remove(GridDataColumn column)
        {
            m_columns.Remove(column);
            m_columnTable.Remove(column.FieldName);
        }

        /// <summary>
        /// Places the column at index in display order and shifts later columns right. Index must
        /// be between 0 and Count, and the same duplicate-name rule as Add applies.
        /// </summary>
        public void Insert(int index, GridDataColumn column)
        {
            m_columns.Insert(index, column);
            m_columnTable.Add(column.FieldName, column);
        }

        /// <summary>
        /// Name lookup through the Hashtable; an unknown key returns null instead of throwing.
        /// </summary>
        public GridDataColumn this[string key]
        {
            get
            {
                return m_columnTable[key] as GridDataColumn;
            }
        }

        /// <summary>
        /// Positional lookup in display order; an index outside 0..Count-1 throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public GridDataColumn this[int index]
        {
            get
            {
                return m_columns[index] as GridDataColumn;
            }
        }

        public int Count
        {
            get
            {
                return m_columns.Count;
            }
        }

        /// <summary>
        /// Matches by value, not by reference: true when some column has both the same FieldName
        /// and the same DisplayName, e.g. a new GridDataColumn("Title") matches a stored one whose
        /// display name is also "Title".
        /// </summary>
        public bool Contains(GridDataColumn column)
        {
            bool bRet = false;
            foreach (GridDataColumn singleGridDataColumn in m_columns)
            {
                if (singleGridDataColumn.FieldName == column.FieldName && singleGridDataColumn.DisplayName == column.DisplayName)
                {
                    bRet = true;
                    break;
                }
            }
            return bRet;
        }

        private System.Collections.ArrayList m_columns = new ArrayList();
        private System.Collections.Hashtable m_columnTable = new Hashtable();

    }
}
