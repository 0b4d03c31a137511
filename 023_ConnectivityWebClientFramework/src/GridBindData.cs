/*
 * Holds the settings for binding a DataTable to a grid: the data style, which defaults to Flat,
 * the member names for parent and child relations, expansion and its image, and the id column,
 * plus the column collection. Every property is a plain get/set with no checks, so callers must
 * keep the member names consistent with the table's columns.
 */
namespace Connectivity.WebClient.Framework
{
    using System.Data; 

    public class GridBindData
    {
        private string m_parentMember;
        private string m_childMember;

        private string m_expandMember;
        private string m_idColumnMember;
        private string m_expandImageMember;

        private GridDataStyle m_DataStyle;
        private DataTable m_bindDataTable;

        /// <summary>
        /// Created once per instance and exposed read-only, so callers fill it through its Add and
        /// Insert methods rather than replacing it.
        /// </summary>
        private GridDataColumnCollection m_columns = new GridDataColumnCollection();

        /// <summary>
        /// All member names start empty except IdColumnMember, which stays null until set;
        /// BindDataTable also starts null.
        /// </summary>
        public GridBindData()
        {
            m_parentMember = string.Empty;
            m_childMember = string.Empty;
            m_expandMember = string.Empty;
            m_expandImageMember = string.Empty;
            m_bindDataTable = null;
            m_DataStyle = GridDataStyle.Flat;
        }

        public GridDataStyle GridDataStyle
        {
            get
            {
                return m_DataStyle;
            }
            set
            {
                m_DataStyle = value;
            }
        }

        public string ParentMember
        {
            get
            {
                return m_parentMember;
            }
            set
            {
                m_parentMember = value;
            }
        }

        public string ChildMember
        {
            get
            {
                return m_childMember;
            }
            set
            {
                m_childMember = value;
            }
        }

        public string ExpandMember
        {
            get
            {
                return m_expandMember;
            }
            set
            {
                m_expandMember = value;
            }
        }

        public string IdColumnMember
        {
            get
            {
                return m_idColumnMember;
            }
            set
            {
                m_idColumnMember = value;
            }
        }

        public string ExpandImageMember
        {
            get
            {
                return m_expandImageMember;
            }
            set
            {
                m_expandImageMember = value;
            }
        }

        /// <summary>
        /// The setter keeps the caller's table reference, so later changes to that table are seen
        /// through this property.
        /// </summary>
        public DataTable BindDataTable
        {
            get
            {
                return m_bindDataTable;
            }
            set
            {
                m_bindDataTable = value;
            }
        }

        public GridDataColumnCollection Columns
        {
            get
            {
                return m_columns;
            }
        }
    }
}
