/*
 * Drives a DevExpress grid that lists BOM rows. CreateDataSource builds a DataTable with one
 * object-typed column per field and one row per explorer object, recording each DataRow's object
 * in m_rowsToObjects. GetRowExplorerObject later goes from a grid row handle back to that object.
 * The two view handlers rely on that lookup: OnRowCellStyle colours cells from the ItemUIObject's
 * revision status or compare state, and OnShowingEditor allows or cancels editing from the
 * ComponentMode and the IsComparing and IsLatestRev flags. The View's cell-change, mouse-down and
 * mouse-up events are re-raised with this driver as sender. The flags and DiffIndex are plain
 * fields read at paint or edit time, so callers set them before the grid repaints or the user
 * starts an edit.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

using Connectivity.Common;
using Connectivity.Explorer.Framework;
using Connectivity.Request.Foundation.Currency;
using Connectivity.Services.Item;

namespace Connectivity.Explorer.Item
{
    /// <summary>
    /// Grid driver for the flat bill-of-materials view, the grid counterpart of BomTreeDriver. Its rows
    /// are data rows (RowsToExplorerObjects maps each back to its ItemUIObject); the ComponentMode
    /// decides the colours and which cells may be edited.
    /// </summary>
    public class BomGridDriver : GridDriver
    {
        public delegate void CellValueChangedHandler(BomGridDriver sender, CellValueChangedEventArgs e);
        public delegate void MouseDownEventHandler(object sender, MouseEventArgs e);
        public delegate void MouseUpEventHandler(object sender, MouseEventArgs e);

        public event CellValueChangedHandler CellValueChanged;
        public event MouseDownEventHandler MouseDown;
        public event MouseUpEventHandler MouseUp;

        /// <summary>
        /// Wires the view once per driver. Each anonymous handler forwards only when someone has
        /// subscribed, so an event with no subscribers does nothing. Explorer object menus are
        /// switched off for this grid.
        /// </summary>
        public BomGridDriver(GridControl gridControl, string contextName, PropertyProvider propertyProvider, ComponentMode mode)
            : base(gridControl, contextName)
        {
            m_propertyProvider = propertyProvider;
            m_mode = mode;
            View.CellValueChanged += delegate (object sender, CellValueChangedEventArgs e)
            {
                if (CellValueChanged != null)
                {
                    CellValueChanged(this, e);
                }
            };
            View.MouseDown += delegate (object sender, MouseEventArgs e)
            {
                if (MouseDown != null)
                {
                    MouseDown(this, e);
                }
            };
            View.MouseUp += delegate (object sender, MouseEventArgs e)
            {
                if (MouseUp != null)
                {
                    MouseUp(this, e);
                }
            };
            View.RowCellStyle += new RowCellStyleEventHandler(OnRowCellStyle);
            View.ShowingEditor += new CancelEventHandler(OnShowingEditor);
            this.EnableExplorerObjectMenus = false;
        }

        /// <summary>
        /// Gives the base class a BOM-specific customizer over the same grid control and context
        /// name.
        /// </summary>
        public override BaseDevExpressCustomizer CreateCustomizer(string contextName)
        {
            return new BomGridCustomizer(m_gridControl, contextName);
        }

        public bool DefaultToolTips
        {
            set { m_defaultToolTips = value; }
            get { return m_defaultToolTips; }
        }

        public string ToolTip
        {
            set { m_toolTip = value; }
            get { return m_toolTip; }
        }

        /// <summary>Who gives the grid its context menu.</summary>
        public new IContextMenuProvider ContextMenu
        {
            set { m_contextMenuProvider = value; }
            get { return m_contextMenuProvider; }
        }

        public Image ErrorIcon
        {
            set { m_errorIcon = value; }
            get { return m_errorIcon; }
        }

        public int OverrideFocusRowHandle
        {
            set { m_overrideFocusRowHandle = value; }
            get { return m_overrideFocusRowHandle; }
        }

        public int DiffIndex
        {
            set { m_diffIndex = value; }
        }

        public bool IsComparing
        {
            set { m_bComparing = value; }
        }

        public bool IsLatestRev
        {
            set { m_bIsLatestRev = value; }
        }

        /// <summary>The wizard stage the grid is shown in (0 for the first); only that stage's rows are edited.</summary>
        public int BomGridStage
        {
            get { return m_bomGridStage; }
            set { m_bomGridStage = value; }
        }

        /// <summary>The data row of each grid row and the explorer object it shows.</summary>
        public Dictionary<DataRow, IExplorerObject> RowsToExplorerObjects
        {
            get { return m_rowsToObjects; }
        }

        /// <summary>The data row that shows each explorer object.</summary>
        public Dictionary<IExplorerObject, object> ExplorerObjectsToRows
        {
            // Built anew from m_rowsToObjects on each read, so changing the returned dictionary
            // does not affect the driver. If one object sits in two rows, the row the loop meets
            // later wins.
            get
            {
                Dictionary<IExplorerObject, object> rows = new Dictionary<IExplorerObject, object>();
                foreach (KeyValuePair<DataRow, IExplorerObject> pair in m_rowsToObjects)
                {
                    rows[pair.Value] = pair.Key;
                }
                return rows;
            }
        }

        /// <summary>True for a user-defined property: one that is neither a system property nor unknown.</summary>
        public static bool IsUDP(PropertyDefinition propDef)
        {
            // A null definition is never a UDP.
            return propDef != null && propDef.IsUserDefined && !propDef.IsSystem;
        }

        /// <summary>
        /// A field name repeated in fields gives a single column. The map is cleared before
        /// filling, so it only ever holds rows of the returned table. A cell stays DBNull when the
        /// object has no value for that column, when the value is null, or when the object has no
        /// entry in values at all; such an object still gets a row and a mapping. Example: fields
        /// [Number, Title, Number] and one object with {Number: 100} give a two-column table whose
        /// row has Number=100 and an empty Title.
        /// </summary>
        protected override object CreateDataSource(IList<IExplorerObject> objects, IList<string> fields,
            Dictionary<IExplorerObject, Dictionary<string, object>> values)
        {
            DataTable table = new DataTable("BOM");
            foreach (string field in fields)
            {
                if (!table.Columns.Contains(field))
                {
                    table.Columns.Add(field, typeof(object));
                }
            }
            m_rowsToObjects.Clear();
            foreach (IExplorerObject obj in objects)
            {
                DataRow row = table.NewRow();
                Dictionary<string, object> objValues;
                if (values.TryGetValue(obj, out objValues))
                {
                    foreach (DataColumn column in table.Columns)
                    {
                        object value;
                        if (objValues.TryGetValue(column.ColumnName, out value) && value != null)
                        {
                            row[column] = value;
                        }
                    }
                }
                table.Rows.Add(row);
                m_rowsToObjects[row] = obj;
            }
            return table;
        }

        public override IExplorerObject GetRowExplorerObject(int rowHandle)
        {
            // A handle that yields no DataRowView, or a row not made by CreateDataSource, gives
            // null. Both view handlers check for that null to skip such rows.
            DataRowView view = View.GetRow(rowHandle) as DataRowView;
            IExplorerObject obj;
            if (view != null && m_rowsToObjects.TryGetValue(view.Row, out obj))
            {
                return obj;
            }
            return null;
        }

        private void OnRowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            // Rows without an ItemUIObject keep the default look.
            ItemUIObject itemUI = GetRowExplorerObject(e.RowHandle) as ItemUIObject;
            if (itemUI == null)
            {
                return;
            }
            Font font = m_gridControl.Font;
            if (ComponentMode.ITEM_STATE_DEP_MODE == m_mode)
            {
                // Rows whose revision status has no Commited bit are drawn gray.
                if ((ItemRevision.RevisionStatus.Commited & itemUI.ItemRevision.ItemRevision.Status) == 0)
                {
                    e.Appearance.ForeColor = Color.Gray;
                }
            }
            else if (ComponentMode.EDIT_MODE == m_mode || ComponentMode.OPEN_READONLY_MODE == m_mode)
            {
                // Added rows are blue, deleted rows red and struck out, changed cells bold; the
                // difference being looked at (DiffIndex) gets a yellow background.
                bool current = m_diffIndex == itemUI.DiffIndex;
                // current starts true when the row's DiffIndex equals the one set through
                // DiffIndex. The default case clears it, so rows with no diff state are never
                // highlighted.
                switch (itemUI.DiffState)
                {
                    case ItemUIObject.ItemUIDiffStates.ADDED:
                        e.Appearance.ForeColor = Color.Blue;
                        break;
                    case ItemUIObject.ItemUIDiffStates.DELETED:
                        e.Appearance.ForeColor = Color.Red;
                        e.Appearance.Font = FontUtils.CreateDerivativeFont(font, font.SizeInPoints, FontStyle.Strikeout);
                        break;
                    case ItemUIObject.ItemUIDiffStates.PROPCHANGED:
                        // Only cells whose column has a compare-to value are marked. For the other
                        // cells the return also skips the yellow background and the italic
                        // quantity rule below.
                        if (itemUI.GetCompareToValue(e.Column.FieldName) == null)
                        {
                            return;
                        }
                        e.Appearance.ForeColor = Color.Blue;
                        e.Appearance.Font = FontUtils.CreateDerivativeFont(font, font.SizeInPoints, FontStyle.Bold);
                        break;
                    default:
                        current = false;
                        break;
                }
                if (current)
                {
                    e.Appearance.BackColor = Color.Yellow;
                }
            }
            // Applies in every mode and replaces any font set above. For instance, the quantity
            // cell of a deleted static row is italic but not struck out.
            if (e.Column.FieldName == "ItemQty{Internal}" && itemUI.IsStatic)
            {
                e.Appearance.Font = FontUtils.CreateDerivativeFont(font, font.SizeInPoints, FontStyle.Italic);
            }
        }

        private void OnShowingEditor(object sender, CancelEventArgs e)
        {
            ItemUIObject itemUI = GetRowExplorerObject(View.FocusedRowHandle) as ItemUIObject;
            // m_bIsLatestRev starts false, so in these modes nothing can be edited until
            // IsLatestRev is set to true.
            if (ComponentMode.EDIT_MODE == m_mode || ComponentMode.NEW_MODE == m_mode)
            {
                // Compare mode and older revisions are read-only.
                e.Cancel = m_bComparing || !m_bIsLatestRev;
            }
            else if (ComponentMode.ADD_FROM_CO_MODE == m_mode)
            {
                // Only rows controlled by a change order are locked; rows with no ItemUIObject
                // stay editable.
                e.Cancel = itemUI != null && itemUI.ItemRevision.ItemRevision.ControlledByChangeOrder;
            }
            else
            {
                // Every other mode, OPEN_READONLY_MODE and ITEM_STATE_DEP_MODE among them, blocks
                // all editing.
                e.Cancel = true;
            }
        }

        private bool m_defaultToolTips = true;
        private string m_toolTip;
        private Image m_errorIcon;
        private IContextMenuProvider m_contextMenuProvider;
        private int m_overrideFocusRowHandle = int.MinValue;
        /// <summary>
        /// Stays -1 until DiffIndex is set; it is compared with each row's DiffIndex when cells are
        /// painted.
        /// </summary>
        private int m_diffIndex = -1;
        private int m_bomGridStage = 0;
        private bool m_bComparing = false;
        private bool m_bIsLatestRev = false;
        private PropertyProvider m_propertyProvider;
        private ComponentMode m_mode;
        /// <summary>
        /// Filled only by CreateDataSource. The key is the table's DataRow, reached through the
        /// DataRowView the view returns.
        /// </summary>
        private readonly Dictionary<DataRow, IExplorerObject> m_rowsToObjects = new Dictionary<DataRow, IExplorerObject>();
    }
}
