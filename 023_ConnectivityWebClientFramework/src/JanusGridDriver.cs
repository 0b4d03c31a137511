/*
 * Drives a Janus GridEX web grid from the column and row data that a GridDataTableGenerator
 * produces. SetContext must supply the generator before ShowGrid or ShowTreeListGrid runs, since
 * both read it. ShowGrid builds formatted root-table columns, binds the flat data table, then
 * applies the sort and page obtained through the caller's delegates. ShowTreeListGrid builds
 * unsortable columns and shows either a flat or a self-referencing tree. The page and sort
 * delegates let the hosting page keep grid state between requests; the page-change handlers write
 * back through SetPageIndex.
 */
using System;
using Janus.Web.GridEX;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Drawing;

namespace Connectivity.WebClient.Framework
{
    /// <summary>
    /// The intention of the JanusGridDriver is to encapsulate as much as the Janus framework as possible. Anytime
    /// the Janus library is upgraded, only this class should need to change.
    /// </summary>
    public class JanusGridDriver
    {
        /// <summary>
        /// Supplies the column definitions and bound table; null until SetContext is called.
        /// </summary>
        private GridDataTableGenerator m_dataTableGenerator = null;
        private Janus.Web.GridEX.GridEX m_grid = null;
        /// <summary>
        /// Holds the last flat bind data so that the DataBinding handler can reformat the columns
        /// that ShowGrid produced.
        /// </summary>
        private GridBindData m_bindData = new GridBindData();
        private GridViewStyle m_viewStyle;


        /// <summary>
        /// Optional hooks into the caller's state store; when a getter is null the driver uses a
        /// default (page 1, or the generator-based sort), and when a setter is null page changes
        /// are not recorded.
        /// </summary>
        public GridState.GetPageIndexDelegate GetPageIndex;
        public GridState.SetPageIndexDelegate SetPageIndex;
        public GridState.GetSortColumnDelegate GetSortColumn;
        public GridState.SetSortColumnDelegate SetSortColumn;

        public JanusGridDriver()
        {
        }

        /// <summary>
        /// The grid passed here is the only way m_grid gets set, so ShowGrid and the other members
        /// that use m_grid need this constructor.
        /// </summary>
        public JanusGridDriver(Janus.Web.GridEX.GridEX gridEX)
        {
            m_grid = gridEX;
            m_grid.FormattingRow += new RowLoadEventHandler(m_grid_FormattingRow);
            m_grid.PageBlockChanged += new PageBlockChangedEventHandler(m_gridEx_PageBlockChanged);
            m_grid.PageIndexChanged += new PageIndexChangedEventHandler(m_gridEx_PageIndexChanged);
        }

        public GridViewStyle ViewStyle
        {
            get { return m_viewStyle; }
            set { m_viewStyle = value; }
        }

        /// <summary>
        /// Displays the JanusGrid
        /// </summary>
        public void ShowGrid()
        {
            // A grid without a root table gets one, so that the column setup below always has a
            // table to fill.
            if (m_grid.RootTable == null)
                m_grid.RootTable = new GridEXTable();

            GenericUtil.GlobGridTopPanelText(m_grid);

            m_grid.SendDataKeyValuesToClient = true;
            m_grid.SendHiddenColumnsToClient = true;
            m_grid.KeepSelectionOnSort = false;
            // Page size comes from the same GenericUtil setting that GoToCurrentPage uses to count
            // pages, so the two must stay in step.
            m_grid.PageNavigatorSettings.PageSize = GenericUtil.GetPageSize();
            m_grid.VisualStyle = Janus.Web.GridEX.VisualStyle.Office2003;
            m_grid.OperationMode = Janus.Web.GridEX.OperationMode.SingleRun;

            //RootTable
            m_grid.RootTable.Columns.Clear();
            // Each bind column becomes a fully formatted GridEX column, in the generator's order,
            // before the data source is set.
            m_bindData = this.m_dataTableGenerator.PopulateBindData();
            for (int i = 0; i < m_bindData.Columns.Count; i++)
            {
                GridDataColumn gdColumn = m_bindData.Columns[i];
                GridEXColumn column = this.FormatRootTableColumns(gdColumn, new GridEXColumn());
                m_grid.RootTable.Columns.Add(column);
            }
            m_grid.DataSource = m_bindData.BindDataTable;
            ShowFlat();
            // Structure is retrieved only after the data source and the flat layout are in place,
            // so it reflects the bound table.
            this.m_grid.RetrieveStructure();

            // Remove sorting for PrintView...
            if (GenericUtil.IsPrintView())
            {
                // In print view every column loses sorting, including any column that the
                // structure retrieval added.
                foreach (GridEXColumn col in m_grid.RootTable.Columns)
                {
                    col.AllowSort = false;
                }
            }

            // The handler is attached just before DataBind so that it runs during this bind and
            // can reconcile the columns with m_bindData.
            m_grid.DataBinding += new EventHandler(m_grid_DataBinding);
            m_grid.DataBind();

            // Sort keys and page are set after binding, when RowCount is known for the page check.
            ColumnSort();
            // goToPage
            GoToCurrentPage();
        }

        /// <summary>
        /// Displays the JanusTreeListGrid.
        /// </summary>
        public void ShowTreeListGrid()
        {
            // Tree-list columns are rebuilt from scratch on every call; existing columns are
            // cleared rather than reformatted.
            if (m_grid.RootTable != null)
                m_grid.RootTable.Columns.Clear();
            else
                m_grid.RootTable = new GridEXTable();

            GridBindData gbData = m_dataTableGenerator.PopulateTreeListBindData();

            foreach (GridDataColumn gdCol in gbData.Columns)
                m_grid.RootTable.Columns.Add(this.NewGridColumn(gdCol));

            // Columns must already exist here, because ShowSelfReference looks up its expand
            // column by name or by index 0.
            if (gbData.GridDataStyle == GridDataStyle.Flat)
                ShowFlat();
            else
                ShowSelfReference(gbData);

            m_grid.DataSource = gbData.BindDataTable;
            m_grid.RowStateMode = RowStateMode.SetsColor;
            m_grid.EnableViewState = false; // forces bind to execute in rowdatabound
            m_grid.DataBind();
        }

        /// <summary>
        /// Builds a tree-list column: never sortable, with 5px left padding. Only Image and Link
        /// get special handling; every other type keeps the GridEX default column type.
        /// </summary>
        private GridEXColumn NewGridColumn(GridDataColumn gdCol)
        {
            GridEXColumn column = new GridEXColumn();
            column.Key = gdCol.FieldName;
            column.DataMember = gdCol.FieldName;
            column.Caption = gdCol.DisplayName;
            column.AllowSort = false;
            column.AllowSize = gdCol.AllowResize;
            column.HeaderToolTip = gdCol.HeaderToolTip;
            column.Visible = gdCol.Visible;
            column.HeaderStyle.SetStyleAttribute("padding-left", "5px");
            column.CellStyle.SetStyleAttribute("padding-left", "5px");
            if (gdCol.ColumnType == GridDataColumnType.Image)
            {
                column.ColumnType = ColumnType.Image;
                column.ImageDataMember = gdCol.ImageLinkFieldName;
                column.LinkDataMember = gdCol.TooltipFieldName;
                column.HeaderImage = gdCol.HeaderImage;
                // Image columns are never resizable, whatever AllowResize says.
                column.AllowSize = false;
                // A width of zero or less leaves the GridEX default width.
                if (gdCol.Width > 0)
                    column.Width = Unit.Pixel(gdCol.Width);
                if (gdCol.CellStyle != null)
                {
                    column.CellStyle.Width = Unit.Pixel(gdCol.CellStyle.Width);
                    column.CellStyle.Height = Unit.Pixel(gdCol.CellStyle.Height);
                }

            }
            else if (gdCol.ColumnType == GridDataColumnType.Link)
            {
                column.ColumnType = ColumnType.Link;
                column.LinkDataMember = gdCol.ImageLinkFieldName;
            }
            return column;
        }

        public void SetContext(GridDataTableGenerator dataGenerator)
        {
            this.m_dataTableGenerator = dataGenerator;
        }


        /// <summary>
        /// Configures the JanusGrid for display as a flat grid
        /// </summary>
        protected void ShowFlat()
        {
            // Clears grouping and every self-reference member so that a grid previously shown as a
            // tree renders flat.
            m_grid.Hierarchical = false;
            m_grid.ChildLoadingMode = ChildLoadingMode.Bind;
            m_grid.GroupByBoxVisible = false;
            m_grid.RootTable.Groups.Clear();
            m_grid.RootTable.SelfReferencingSettings.ChildDataMember = string.Empty;
            m_grid.RootTable.SelfReferencingSettings.ParentDataMember = string.Empty;
            m_grid.RootTable.SelfReferencingSettings.ExpandColumn = null;
        }

        /// <summary>
        /// Configures the JanusGrid for display using self referencing settings
        /// </summary>
        /// <param name="gbData"></param>
        protected void ShowSelfReference(GridBindData gbData)
        {
            m_grid.Hierarchical = true;
            m_grid.RootTable.HierarchicalMode = HierarchicalMode.SelfReference;
            m_grid.ChildLoadingMode = ChildLoadingMode.Editable;
            m_grid.GroupByBoxVisible = false;

            // The expand column defaults to the first column, so a self-referencing layout needs
            // at least one column.
            if (gbData.ExpandMember != string.Empty)
                m_grid.RootTable.SelfReferencingSettings.ExpandColumn =
                    m_grid.RootTable.Columns[gbData.ExpandMember];
            else
                m_grid.RootTable.SelfReferencingSettings.ExpandColumn =
                    m_grid.RootTable.Columns[0];

            // The member names default to "PID" for children and "ID" for parents when the bind
            // data leaves them empty.
            if (gbData.ChildMember != string.Empty)
                m_grid.RootTable.SelfReferencingSettings.ChildDataMember = gbData.ChildMember;
            else
                m_grid.RootTable.SelfReferencingSettings.ChildDataMember = "PID";

            if (gbData.ParentMember != string.Empty)
                m_grid.RootTable.SelfReferencingSettings.ParentDataMember = gbData.ParentMember;
            else
                m_grid.RootTable.SelfReferencingSettings.ParentDataMember = "ID";

            m_grid.RootTable.SelfReferencingSettings.HierarchicalGroupMode = HierarchicalGroupMode.AllParentRows;
        }


        #region JanusGridEx Event Handlers

        /// <summary>
        /// Called during grid data bind process
        /// </summary>
        /// <param name="sender">sender object.</param>
        /// <param name="e">Event arguments.</param>
        private void m_grid_DataBinding(object sender, EventArgs e)
        {
            // Dynamically add columns to the grid.
            GridBindData gbindData = this.m_bindData;
            // Walks the bind columns by index. A column whose field name already exists is
            // reformatted in place; a missing one is inserted at the same index i, keeping the
            // bind order.
            for (int i = 0; i < gbindData.Columns.Count; i++)
            {
                if (this.m_grid.RootTable.Columns.Contains(gbindData.Columns[i].FieldName))
                {
                    this.FormatRootTableColumns(gbindData.Columns[i], m_grid.RootTable.Columns[gbindData.Columns[i].FieldName]);
                    if (gbindData.Columns[i].ColumnType == GridDataColumnType.Image || gbindData.Columns[i].ColumnType == GridDataColumnType.Link)
                    {
                        // Image and Link columns get their image or link data from companion
                        // fields named with the "_ImageLink" and "_Tooltip" suffixes; those
                        // companion columns are hidden if present.
                        if (m_grid.RootTable.Columns.Contains(gbindData.Columns[i].FieldName + "_ImageLink"))
                        {
                            m_grid.RootTable.Columns[gbindData.Columns[i].FieldName + "_ImageLink"].Visible = false;
                        }
                        if (m_grid.RootTable.Columns.Contains(gbindData.Columns[i].FieldName + "_Tooltip"))
                        {
                            m_grid.RootTable.Columns[gbindData.Columns[i].FieldName + "_Tooltip"].Visible = false;
                        }
                    }
                }
                else
                {
                    GridEXColumn newCol = this.FormatRootTableColumns(gbindData.Columns[i], new GridEXColumn());
                    m_grid.RootTable.Columns.Insert(i, newCol);
                }
            }
        }

        private void m_grid_FormattingRow(object sender, RowLoadEventArgs e)
        {
            GenericUtil.OnFormattingRow(sender, e);
        }

        /// <summary>
        /// Applies the flat-grid look to a new or existing column and returns the same instance.
        /// The ColumnType choice: TextAndImage becomes ImageAndText with an image member, and Link
        /// gets a link member. Image uses the tooltip field as the link member and is never
        /// resizable. Template becomes Image with a default image; anything else becomes Text.
        /// </summary>
        private GridEXColumn FormatRootTableColumns(GridDataColumn gdColumn, GridEXColumn column)
        {

            // A zero or negative width keeps the column's current width; a non-null CellStyle
            // always overrides the cell's width and height in pixels.
            if (gdColumn.Width > 0)
                column.Width = Unit.Pixel(gdColumn.Width);
            if (gdColumn.CellStyle != null)
            {
                column.CellStyle.Width = Unit.Pixel(gdColumn.CellStyle.Width);
                column.CellStyle.Height = Unit.Pixel(gdColumn.CellStyle.Height);
            }

            column.Key = gdColumn.FieldName;
            column.DataMember = gdColumn.FieldName;
            column.Caption = gdColumn.DisplayName;
            column.AllowSize = gdColumn.AllowResize;
            column.HeaderImage = gdColumn.HeaderImage;
            column.HeaderToolTip = gdColumn.HeaderToolTip;
            column.Alignment = "left";
            column.VerticalAlignment = "middle";
            column.Visible = gdColumn.Visible;
            column.HeaderStyle.Appearance = Appearance.Flat;
            column.HeaderStyle.SetStyleAttribute("padding-left", "5px");
            column.HeaderStyle.BorderLeftWidth = Unit.Pixel(1);
            column.HeaderStyle.BorderRightWidth = Unit.Pixel(0);
            column.CellStyle.Appearance = Appearance.Flat;
            column.CellStyle.SetStyleAttribute("padding-left", "5px");
            if (gdColumn.ColumnType == GridDataColumnType.TextAndImage)
            {
                column.ColumnType = ColumnType.ImageAndText;
                column.ImageDataMember = gdColumn.ImageLinkFieldName;
            }
            else if (gdColumn.ColumnType == GridDataColumnType.Link)
            {
                column.ColumnType = ColumnType.Link;
                column.LinkDataMember = gdColumn.ImageLinkFieldName;
            }
            else if (gdColumn.ColumnType == GridDataColumnType.Image)
            {
                column.ColumnType = ColumnType.Image;
                column.ImageDataMember = gdColumn.ImageLinkFieldName;
                column.LinkDataMember = gdColumn.TooltipFieldName;
                column.AllowSize = false;
            }
            else if (gdColumn.ColumnType == GridDataColumnType.Template)
            {
                column.ColumnType = ColumnType.Image;
                column.Image = gdColumn.DefaultImage;
                column.ImageDataMember = gdColumn.ImageLinkFieldName;
            }
            else
            {
                column.Key = gdColumn.FieldName;
                column.DataMember = gdColumn.FieldName;
                column.Caption = gdColumn.DisplayName;
                column.ColumnType = ColumnType.Text;
            }
            return column;
        }

        #endregion

        /// <summary>
        /// Sorts grid by column upon windows postback.
        /// </summary>
        private void ColumnSort()
        {
            // Set the sort column
            string autoSortColumn = FileGateway.FileName.ToString() + (m_dataTableGenerator.Ascending ? "|Ascending" : "|Descending");
            // The sort string has the form "Field|Ascending" or "Field|Descending". Without a
            // GetSortColumn delegate it is built from FileGateway.FileName and the generator's
            // Ascending flag.
            string sortColumn = (GetSortColumn != null) ? GetSortColumn.Invoke() : autoSortColumn;

            if (sortColumn != null && sortColumn != string.Empty)
            {
                int barIdx = sortColumn.IndexOf("|");

                // barIdx > 0 requires a non-empty field name before the bar. For "Name|Descending"
                // the bar is at 4, so the field is "Name"; a field missing from the table leaves
                // the current sort keys untouched.
                if (barIdx > 0 && this.m_grid.RootTable.Columns.Contains(sortColumn.Substring(0, barIdx)))
                {
                    GridEXColumn col = m_grid.RootTable.Columns[sortColumn.Substring(0, barIdx)];
                    // Only a case-insensitive "ascending" after the bar gives ascending order; any
                    // other text, including an empty one, sorts descending.
                    GridEXSortKey sortKey = new GridEXSortKey(col, (string.Compare(sortColumn.Substring(barIdx + 1), "Ascending", true) == 0 ? SortOrder.Ascending : SortOrder.Descending));

                    // The sort keys are cleared first, so the grid is sorted by exactly one
                    // column.
                    m_grid.RootTable.SortKeys.Clear();
                    m_grid.RootTable.SortKeys.Add(sortKey);
                }
            }
        }

        private void GoToCurrentPage()
        {
            // goToPage
            int gotoPage = (GetPageIndex != null) ? GetPageIndex.Invoke() : 1;
            // Page 1 or below, or an empty grid, needs no navigation.
            if (gotoPage > 1 && this.m_grid.RowCount > 0)
            {
                // With 45 rows and a page size of 20 the count is ceil(2.25) = 3, so a stored page
                // 4 falls back to page 1 while page 3 is honoured.
                int pageCount = (int)Math.Ceiling((double)m_grid.RowCount / (double)GenericUtil.GetPageSize());
                if (gotoPage <= pageCount)
                {
                    this.m_grid.GoToPage(gotoPage);
                }
                else
                {
                    this.m_grid.GoToPage(1);
                }
            }
        }

        #region Event Handlers

        protected void m_gridEx_PageIndexChanged(Object sender, PageChangedEventArgs e)
        {
            if (SetPageIndex != null)
                SetPageIndex.Invoke(e.NewPageIndex);
        }

        protected void m_gridEx_PageBlockChanged(object sender, BlockChangedEventArgs e)
        {
            // The first page of the new block is stored: block 3 with a block size of 10 gives 1 +
            // 2*10 = 21.
            if (SetPageIndex != null)
                SetPageIndex.Invoke(1 + ((e.NewBlockIndex - 1) * m_grid.PageNavigatorSettings.PageBlockSize));
        }

        #endregion
    }

    /// <summary>
    /// An ITemplate that renders a single Image control showing ImageUrl, which stays null when the
    /// parameterless constructor is used.
    /// </summary>
    public class JanusImageColumnTemplate : System.Web.UI.ITemplate
    {
        private string m_imageUrl;

        public JanusImageColumnTemplate() { }

        public JanusImageColumnTemplate(string imageUrl)
        {
            m_imageUrl = imageUrl;
        }

        public string ImageUrl
        {
            get
            {
                return m_imageUrl;
            }
            set
            {
                m_imageUrl = value;
            }
        }

        #region ITemplate

        /// <summary>
        /// Each call adds a new Image control to the given container, using the URL as it stands at
        /// that moment.
        /// </summary>
        public void InstantiateIn(System.Web.UI.Control container)
        {
            System.Web.UI.WebControls.Image imageCtlr = new System.Web.UI.WebControls.Image();
            imageCtlr.ImageUrl = m_imageUrl;
            container.Controls.Add(imageCtlr);
        }
        #endregion
    }
}
