// Stands in for the explorer framework's grid customizers (Connectivity.Explorer.Framework): a
// customizer holds a grid's layout (GridState, chosen by context from the object type's provider)
// and applies it as columns to a DevExpress grid or tree.
using System;
using System.Collections;
using System.Collections.Generic;
using Connectivity.Request.Foundation.Currency;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;

namespace Connectivity.Explorer.Framework
{
    [Flags]
    public enum Capability { None = 0, AutoSave = 1, IsItemMaster = 2, ColumnChooser = 4 }

    public enum UpdateType { Full, Columns, Data, All = Full }

    public enum EPinStyle { None, Column, Row }

    /// <summary>A grid's layout and the provider its columns come from.</summary>
    public interface ICustomizer
    {
        GridState State { get; set; }
        string Context { get; set; }
        PropertyProvider PropertyProvider { get; set; }
        Capability DefaultCapabilities { get; set; }
        EPinStyle PinStyle { get; set; }
        event BaseDevExpressCustomizer.ServerFilterChangedHandler ServerFilterChanged;
        void Apply();
        void Apply(UpdateType updateType);
        /// <summary>Whether the layout can be applied (a grid is there and it has a provider).</summary>
        bool CanApply();
        /// <summary>Keeps the layout for the next session.</summary>
        void SyncGridStates();
    }

    public abstract class BaseDevExpressCustomizer : ICustomizer
    {
        public delegate void ServerFilterChangedHandler(GridState state);
        public delegate void VisibleColumnsChangedEventHandler(object sender, EventArgs e);

        string m_context;
        GridState m_state;

        protected BaseDevExpressCustomizer(string contextName)
        {
            m_context = contextName;
        }

        public event ServerFilterChangedHandler ServerFilterChanged;
        public event VisibleColumnsChangedEventHandler VisibleColumnsChanged;

        protected PropertyProvider m_propertyProvider;

        /// <summary>The object type's properties; another provider (another layout type) drops the current layout.</summary>
        public PropertyProvider PropertyProvider
        {
            get { return m_propertyProvider; }
            set
            {
                if (value != m_propertyProvider)
                    m_state = null;
                m_propertyProvider = value;
            }
        }
        public Capability DefaultCapabilities { get; set; }
        public EPinStyle PinStyle { get; set; }

        /// <summary>The grid context; a new context takes that context's layout.</summary>
        public string Context
        {
            get { return m_context; }
            set
            {
                if (m_context == value && m_state != null)
                    return;
                m_context = value;
                m_state = null;
            }
        }

        /// <summary>
        /// The layout for the current context: the type the property provider names for the context
        /// (its default columns put in by Reset), else an empty layout.
        /// </summary>
        public GridState State
        {
            get
            {
                if (m_state == null && m_context != null && s_savedStates.TryGetValue(m_context, out m_state))
                    return m_state;
                if (m_state == null)
                {
                    Type stateType = null;
                    if (PropertyProvider != null && PropertyProvider.ValueProvider != null)
                        stateType = PropertyProvider.ValueProvider.GetPersistentGridStateType(m_context);
                    m_state = stateType != null ? (GridState)Activator.CreateInstance(stateType) : new GridState();
                    m_state.Context = m_context;
                    m_state.Reset();
                }
                return m_state;
            }
            set { m_state = value; }
        }

        public void ResetState()
        {
            m_state = null;
        }

        public void Apply()
        {
            DoApply(UpdateType.Full);
        }

        public void Apply(UpdateType updateType)
        {
            DoApply(updateType);
        }

        public bool CanApply()
        {
            return PropertyProvider != null;
        }

        /// <summary>Keeps the layout of each context for the rest of the session.</summary>
        public void SyncGridStates()
        {
            if (m_state != null && m_context != null)
                s_savedStates[m_context] = m_state;
        }

        static readonly Dictionary<string, GridState> s_savedStates = new Dictionary<string, GridState>();

        protected virtual void DoApply(UpdateType updateType)
        {
            ArrayList added = new ArrayList();
            ClearColumns();
            foreach (GridState.GridColumnData column in State.Columns)
                ApplyIndividualColumn(column, added);
            if (VisibleColumnsChanged != null)
                VisibleColumnsChanged(this, EventArgs.Empty);
        }

        /// <summary>The definition a column shows, or null when the object type has none.</summary>
        protected PropertyDefinition FindDefinition(string propertyKey)
        {
            return PropertyProvider == null ? null : PropertyProvider.Definitions[propertyKey];
        }

        protected abstract void ClearColumns();
        protected abstract void ApplyIndividualColumn(GridState.GridColumnData colData, ArrayList addedColumns);
    }

    public class GridDevExpressCustomizer : BaseDevExpressCustomizer
    {
        public GridDevExpressCustomizer(GridControl gridControl, string contextName) : base(contextName)
        {
            GridControl = gridControl;
        }

        public GridControl GridControl { get; private set; }
        GridView View { get { return GridControl.MainView as GridView; } }

        protected override void ClearColumns()
        {
            if (View != null)
                View.Columns.Clear();
        }

        /// <summary>The layout's columns, and its group-by box shown or not.</summary>
        protected override void DoApply(UpdateType updateType)
        {
            if (View != null)
                View.OptionsView.ShowGroupPanel = State.GroupByBox;
            base.DoApply(updateType);
        }

        protected override void ApplyIndividualColumn(GridState.GridColumnData colData, ArrayList addedColumns)
        {
            PropertyDefinition def = FindDefinition(colData.PropertyKey);
            if (View == null || def == null)
                return;
            GridState.ColumnMetaData meta = State.GetMetaData(colData.PropertyKey);
            GridColumn column = new GridColumn();
            column.FieldName = colData.PropertyKey;
            column.Caption = def.DisplayName;
            column.Width = meta.FixedWidth > 0 ? meta.FixedWidth : colData.Width;
            column.OptionsColumn.AllowEdit = meta.Editable;
            View.Columns.Add(column);
            column.Visible = colData.Visible;
            addedColumns.Add(column);
        }
    }

    public class TreeDevExpressCustomizer : BaseDevExpressCustomizer
    {
        public TreeDevExpressCustomizer(TreeList treeList, string contextName) : base(contextName)
        {
            TreeList = treeList;
        }

        public TreeList TreeList { get; private set; }

        protected override void ClearColumns()
        {
            TreeList.Columns.Clear();
        }

        protected override void ApplyIndividualColumn(GridState.GridColumnData colData, ArrayList addedColumns)
        {
            PropertyDefinition def = FindDefinition(colData.PropertyKey);
            if (def == null)
                return;
            GridState.ColumnMetaData meta = State.GetMetaData(colData.PropertyKey);
            TreeListColumn column = new TreeListColumn();
            column.FieldName = colData.PropertyKey;
            column.Caption = def.DisplayName;
            column.Width = meta.FixedWidth > 0 ? meta.FixedWidth : colData.Width;
            column.OptionsColumn.AllowEdit = meta.Editable;
            TreeList.Columns.Add(column);
            column.Visible = colData.Visible;
            addedColumns.Add(column);
        }
    }
}
