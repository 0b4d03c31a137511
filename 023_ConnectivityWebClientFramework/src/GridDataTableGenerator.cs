using System.Collections.Generic;
using System.Data;
using Connectivity.Request.Foundation.Currency;

namespace Connectivity.WebClient.Framework
{
    /// <summary>
    /// A helper class the generate datatable for grid
    /// </summary>
    public class GridDataTableGenerator
    {
        /// <summary>
        /// Width for a column that shows only a small icon, so the icon fits without text space.
        /// </summary>
        public const int SmallIconColumnWidth = 25;

        /// <summary>
        /// Appended to a property column name to form the name of its image link column, e.g. "42"
        /// gives "42_ImageLink".
        /// </summary>
        public const string ImageLinkSuffix = "_ImageLink";

        /// <summary>
        /// Appended to a property column name to form the name of its tooltip column, e.g. "42"
        /// gives "42_Tooltip".
        /// </summary>
        public const string TooltipSuffix = "_Tooltip";

        protected System.Collections.ArrayList m_objList;

        protected List<long> m_propertyIdList;

        protected DataColumn m_idColumn;

        protected IWebPropertyProvider m_provider;

        protected IPersistentObject m_persitObject;

        protected bool m_ascending = true;

        /// <summary>
        /// Constructor
        /// </summary>
        public GridDataTableGenerator()
        {
            // Starts with empty lists so Objects and PropertyIds are never null after this
            // constructor.
            m_objList = new System.Collections.ArrayList();
            m_propertyIdList = new List<long>();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="objList"></param>
        /// <param name="provider"></param>
        /// <param name="propertyIdList"></param>
        public GridDataTableGenerator(System.Collections.ArrayList objList, List<long> propertyIdList, IWebPropertyProvider provider)
        {
            // The list is kept by reference, not copied; PopulateBindData clears it and drops the
            // reference.
            m_objList = objList;
            m_propertyIdList = propertyIdList;
            m_provider = provider;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="objList"></param>
        /// <param name="provider"></param>
        /// <param name="persitObject"></param>
        public GridDataTableGenerator(System.Collections.ArrayList objList, IWebPropertyProvider provider,
            IPersistentObject persitObject)
        {
            // The property id list is not set here; both populate methods load it from the
            // persistent object.
            m_objList = objList;
            m_provider = provider;
            m_persitObject = persitObject;
        }

        /// <summary>
        /// Gets the Id column.
        /// </summary>
        public virtual DataColumn IdColumn
        {
            get
            {
                // The base class adds no id column; subclasses override this to supply one.
                return null;
            }
        }

        /// <summary>
        /// Gets the list of the objects.
        /// </summary>
        public System.Collections.ArrayList Objects
        {
            get
            {
                return m_objList;
            }
        }
		
        /// <summary>
        /// Gets or sets the list of the property ids.
        /// </summary>
        public List<long> PropertyIds
        {
            get
            {
                return m_propertyIdList;
            }
            set
            {
                m_propertyIdList = value;
            }
        }

        /// <summary>
        /// Gets or sets the grid property provider.
        /// </summary>
        public IWebPropertyProvider PropertyProvider
        {
            get
            {
                return m_provider;
            }
            set
            {
                m_provider = value;
            }
        }

        /// <summary>
        /// Gets or sets the value indicating whether sort ascending.
        /// </summary>
        public virtual bool Ascending
        {
            get
            {
                return m_ascending;
            }
            set
            {
                m_ascending = value;
            }
        }

        /// <summary>
        /// Generate a datatable for grid controll
        /// </summary>
        /// <returns>The GridBindData</returns>
        public GridBindData PopulateBindData()
        {
            //Record object id as dictionary key and each row of property items as value 
            Dictionary<long, List<WebPropertyItem>> objectRowTable = new Dictionary<long, List<WebPropertyItem>>();
            //Create the bind datatable
            DataTable bindTable = new DataTable();
            // IdColumnMember stays at its default unless IdColumn returns a column.
            GridBindData bindData = new GridBindData();
            GridDataColumn gridColumn = new GridDataColumn();

            //Add Object Id, MasterId column if necesaary
            DataColumn idColumn = this.IdColumn;
            // Without an id column the sort key and per-row id writes rely on IdColumnMember
            // keeping its default.
            if (idColumn != null)
            {
                bindTable.Columns.Add(idColumn);
                bindData.IdColumnMember = idColumn.ColumnName;
                gridColumn = new GridDataColumn(idColumn.ColumnName, idColumn.ColumnName);
                gridColumn.Visible = false;
                bindData.Columns.Add(gridColumn);
            }
            // MasterId is always added but never filled here; it is hidden from the grid.
            DataColumn masterId = new DataColumn("MasterId");
            bindTable.Columns.Add(masterId);
            gridColumn = new GridDataColumn(masterId.ColumnName, masterId.ColumnName);
            gridColumn.Visible = false;
            bindData.Columns.Add(gridColumn);

            //load property definitions 
            Dictionary<long, WebPropertyDefinition> lstPropDef = m_provider.LoadPropertyList();
            List<WebPropertyDefinition> webPslist = new List<WebPropertyDefinition>();

            //Add property column if necessary
            if (this.m_persitObject != null)
                m_propertyIdList = this.m_persitObject.LoadProperties();

            long pdId = -1;
            for (int i = 0; i < m_propertyIdList.Count; i++)
            {
                pdId = m_propertyIdList[i];
                // Ids with no loaded definition are skipped, so a stale saved column simply
                // disappears.
                if (lstPropDef.ContainsKey(pdId))
                {
                    WebPropertyDefinition pd = lstPropDef[pdId];
                    webPslist.Add(pd);

                    DataColumn dc = new DataColumn();
                    // The column name is the definition id as text, e.g. id 42 gives "42";
                    // GenerateBindData looks columns up by this same string.
                    dc.ColumnName = pd.Id.ToString();
                    // Decimal properties get a float column so the grid sorts them as numbers
                    // rather than as text.
                    if (pd.DataType == PropertyDefinition.EDataType.eDecimal)
                        dc.DataType = typeof(float);
                    else
                        dc.DataType = typeof(string);
                    bindTable.Columns.Add(dc);

                    // The grid column is built before its image and tooltip columns so their names
                    // can be attached to it.
                    gridColumn = GetGridDataColumn(pd);
                    //investigate whether need a image link column
                    dc = GetImageLinkColumn(pd);
                    if (dc != null)
                    {
                        bindTable.Columns.Add(dc);
                        //Set image link column name
                        gridColumn.ImageLinkFieldName = dc.ColumnName;
                    }
                    //investigate whether need a tool tip column.
                    dc = GetTooltipColumn(pd);
                    if(dc != null)
                    {
                        bindTable.Columns.Add(dc);
                        gridColumn.TooltipFieldName = dc.ColumnName;
                    }

                    // Grid columns are added only for known definitions, in the saved order.
                    bindData.Columns.Add(gridColumn);
                }
            }

            //Set Data 
            List<WebPropertyItem> explorerObjectProperties 
                = m_provider.GetExplorerObjectProperties(m_objList, webPslist);
            // Groups the flat list of items by object id, one group per future row.
            foreach (WebPropertyItem pi in explorerObjectProperties)
            {
                if (objectRowTable.ContainsKey(pi.ObjectId))
                {
                    List<WebPropertyItem> tempList = null;
                    objectRowTable.TryGetValue(pi.ObjectId, out tempList);
                    tempList.Add(pi);
                    
                }
                else
                {
                    List<WebPropertyItem> tempList = new List<WebPropertyItem>();
                    tempList.Add(pi);
                    objectRowTable.Add(pi.ObjectId, tempList);
                    
                }
            }

            //Sort
            if (Ascending)
            {
                // Sorting uses the view, so rows stay in dictionary order and only the default
                // view is ordered.
                bindTable.DefaultView.Sort = bindData.IdColumnMember;
            }
            else
            {
                bindTable.DefaultView.Sort = bindData.IdColumnMember + " desc";
            }

            // The caller's list is cleared here, so Objects returns null after this call.
            m_objList.Clear();
            m_objList = null;
            webPslist.Clear();
            webPslist = null;
            explorerObjectProperties.Clear();
            explorerObjectProperties = null;
            // Rows are filled only after every column exists, since rows index columns by name.
            return GenerateBindData(objectRowTable, bindTable, bindData);
            
        }

        /// <summary>
        /// Generate a datatable for tree list control
        /// </summary>
        /// <returns>The GridBindData</returns>
        public GridBindData PopulateTreeListBindData()
        {
            // The tree table uses an auto-increment ID from 0 as key and PID as the parent link.
            GridBindData bindData = new GridBindData();
            DataTable treeTable = new DataTable();
            DataColumn idColumn = new DataColumn("ID", System.Type.GetType("System.Int64"));
            idColumn.AutoIncrement = true;
            idColumn.AutoIncrementSeed = 0;
            idColumn.AutoIncrementStep = 1;
            treeTable.Columns.Add(idColumn);
            treeTable.PrimaryKey = new DataColumn[] { idColumn };
            GridDataColumn gridDC = null;
            
            //Tree relationship ID column
            bindData.IdColumnMember = idColumn.ColumnName;
            gridDC = new GridDataColumn(idColumn.ColumnName, idColumn.ColumnName);
            gridDC.Visible = false;
            bindData.Columns.Add(gridDC);
            
            //parent child relationship id column
            DataColumn pIdColumn = new DataColumn("PID", System.Type.GetType("System.Int64"));
            treeTable.Columns.Add(pIdColumn);
            gridDC = new GridDataColumn(pIdColumn.ColumnName, pIdColumn.ColumnName);
            gridDC.Visible = false;
            bindData.Columns.Add(gridDC);
            bindData.GridDataStyle = GridDataStyle.Tree;
          
            Dictionary<long, WebPropertyDefinition> lstPropDef = m_provider.LoadPropertyList();

            //Add GridDataColumn into GridBindData
            if (this.m_persitObject != null)
                m_propertyIdList = this.m_persitObject.LoadProperties();
            foreach (long pdId in m_propertyIdList)
            {
                WebPropertyDefinition pd = null;
                // Unknown property ids leave pd null and are skipped.
                lstPropDef.TryGetValue(pdId, out pd);
                if (pd != null)
                {
                    gridDC = GetGridDataColumn(pd);
                    AddNewTreeDataColumns(ref treeTable, ref gridDC, pd);

                    bindData.Columns.Add(gridDC);
                }
            }
                    
            // The base implementation returns an empty result; subclasses fill the tree rows.
            return GenerateTreeBindData(treeTable, bindData);
        }
                
        /// <summary>
        /// Generate a table for bind
        /// </summary>
        /// <param name="objectRowTable">The dictionary take object id as key and its property items as value</param>
        /// <param name="bindTable">The data table to bind</param>
        /// <param name="bindData">The DataBindAdapter to bind</param>
        /// <returns>The GridBindData</returns>
        protected virtual GridBindData GenerateBindData(Dictionary<long, List<WebPropertyItem>> objectRowTable, DataTable bindTable, GridBindData bindData)
        {
            foreach (KeyValuePair<long, List<WebPropertyItem>> pair in objectRowTable)
            {
                List<WebPropertyItem> tempList = pair.Value;
                DataRow newDataRow = bindTable.NewRow();
                // The row is added before its values are set, so each value is checked against the
                // column type as it is written.
                bindTable.Rows.Add(newDataRow);
                foreach (WebPropertyItem pi in tempList)
                {
                    // The id is written once per item; all items of a row share the same object
                    // id.
                    if (bindData.IdColumnMember != string.Empty)
                    {
                        newDataRow[bindData.IdColumnMember] = pi.ObjectId;
                    }
                    // Value is stored as its string form, so a null value throws here; a decimal
                    // column then parses that text back into a float.
                    newDataRow[pi.PropertyDefinitionId.ToString()] = pi.Value.ToString();

                    //Get column image
                    if (bindData.Columns[pi.PropertyDefinitionId.ToString()].ImageLinkFieldName != string.Empty)
                    {
                        // The image is derived from the value already stored in the row, not from
                        // the raw item value.
                        newDataRow[bindData.Columns[pi.PropertyDefinitionId.ToString()].ImageLinkFieldName] 
                            = GetColumnImage(pi, newDataRow[pi.PropertyDefinitionId.ToString()]);
                    }

                    //Get column tooltip
                    if(bindData.Columns[pi.PropertyDefinitionId.ToString()].TooltipFieldName != string.Empty)
                    {
                        newDataRow[bindData.Columns[pi.PropertyDefinitionId.ToString()].TooltipFieldName] =
                            GetColumnTooltip(pi, newDataRow[pi.PropertyDefinitionId.ToString()]);
                    }
                }
            }
            bindData.BindDataTable = bindTable;
            return bindData;
        }

        /// <summary>
        /// Generate a table for tree list control bind
        /// </summary>
        /// <param name="treeTable">The table oject for tree list control</param>
        /// <param name="bindData">The DataBindAdapter to bind</param>
        /// <returns>The GridBindData</returns>
        protected virtual GridBindData GenerateTreeBindData(DataTable treeTable, GridBindData bindData)
        {
            // The base class ignores its inputs; subclasses override to build the tree data.
            return new GridBindData();
        }

        /// <summary>
        /// Get the column defination for grid control
        /// </summary>
        /// <param name="pd">The property definition</param>
        /// <returns>The column defination </returns>
        protected virtual GridDataColumn GetGridDataColumn(WebPropertyDefinition pd)
        {
            // Field name matches the data column name, the definition id as text.
            GridDataColumn dc = new GridDataColumn(pd.Id.ToString(), pd.DisplayName);
            dc.ColumnType = GridDataColumnType.Text;
            return dc;
        }

        /// <summary>
        /// Get the image for the tree item.
        /// </summary>
        /// <param name="item">the property item</param>
        /// <param name="imageValue">the coressponse image value</param>
        /// <returns>the image full path</returns>
        protected virtual string GetColumnImage(WebPropertyItem item, object imageValue)
        {
            return string.Empty;
        }

        /// <summary>
        /// Get the column tooltip of the column.
        /// </summary>
        /// <param name="item">the property item</param>
        /// <param name="imageValue">the coressponse image value</param>
        /// <returns>the tooltip</returns>
        protected virtual string GetColumnTooltip(WebPropertyItem item, object imageValue)
        {
            return string.Empty;
        }

        /// <summary>
        /// Get Image Link column related to the propertydefinition 
        /// </summary>
        /// <param name="pd">property definition</param>
        /// <returns>The DataColulm for image link</returns>
        protected virtual DataColumn GetImageLinkColumn(WebPropertyDefinition pd)
        {
            return null;
        }

        /// <summary>
        /// Get the tooltip column related to the property definition.
        /// </summary>
        /// <param name="pd">The property to get the tooltip column</param>
        /// <returns>The tooltip column</returns>
        protected virtual DataColumn GetTooltipColumn(WebPropertyDefinition pd)
        {
            return null;
        }

        /// <summary>
        /// Add grid data columns for tree list control.
        /// </summary>
        /// <param name="table">the DataTable object. You can add data columns into it.</param>
        /// <param name="gdCol">the GridDataColumn used to add into BindData. The FieldName may be changed.</param>
        /// <param name="pd">the property definition.</param>
        protected void AddNewTreeDataColumns(ref DataTable table, ref GridDataColumn gdCol, WebPropertyDefinition pd)
        {
            DataColumn dc = null;
            // Only link and image columns get extra image link and tooltip columns.
            if (gdCol.ColumnType == GridDataColumnType.Link || gdCol.ColumnType == GridDataColumnType.Image)
            {
                //add image link file name column
                dc = GetImageLinkColumn(pd);
                if (dc != null)
                {
                    gdCol.ImageLinkFieldName = dc.ColumnName;
                    table.Columns.Add(dc);
                }

                //add tooltip column
                dc = GetTooltipColumn(pd);
                if (dc != null)
                {
                    gdCol.TooltipFieldName = dc.ColumnName;
                    table.Columns.Add(dc);
                }
            }
            // The value column always follows its helper columns and is named after the grid
            // field.
            dc = new DataColumn(gdCol.FieldName);
            table.Columns.Add(dc);
        }

        /// <summary>
        /// Change the object influenced based on the rowid(IterationID) dictionary
        /// </summary>
        /// <param name="rowIdIterationDict">object-rowid(Iterationid) id map</param>
        /// <param name="propertyItems">The property items whose key is object id</param>
        /// <param name="propertyItemDict">The dict whose key is the object id same with the propertyItems key</param>
        protected void GetPropertyItemMap(Dictionary<long, long> rowIdIterationDict,
            Dictionary<long, List<WebPropertyItem>> propertyItems,
            ref Dictionary<long, List<WebPropertyItem>> propertyItemDict)
        {
            // For each object, appends the items of its mapped row id; infList must already exist
            // for every key or AddRange throws.
            foreach (KeyValuePair<long, long> kvPair in rowIdIterationDict)
            {
                List<WebPropertyItem> infList = null;
                propertyItemDict.TryGetValue(kvPair.Key, out infList);
                List<WebPropertyItem> rowItems = null;
                propertyItems.TryGetValue(kvPair.Value, out rowItems);
                // Row ids with no items add nothing.
                if (rowItems != null)
                    infList.AddRange(rowItems);
            }
        }
    }
}
