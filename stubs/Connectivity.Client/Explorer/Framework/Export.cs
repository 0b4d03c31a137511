// Stands in for the client's grid export and watermark helpers: ExportMgr (Connectivity.Explorer.Document)
// writes what an exportable view shows to a file; WatermarkUtils and VirtualPropertyDescriptor
// (Connectivity.Explorer.Framework) list the properties a watermark may show and name unbound grid columns.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Connectivity.Application.VaultBase;
using Connectivity.Request.Foundation.Currency;

namespace Connectivity.Explorer.Document
{
    /// <summary>Writes the rows an exportable view shows (its first grid or tree) to a CSV or Excel file.</summary>
    public static class ExportMgr
    {
        static Exception s_lastError;

        public static void ExportToCSV(string fileName, IExportable exportable)
        {
            Export(fileName, exportable, ",");
        }

        /// <summary>Writes tab-separated text, which Excel opens as a sheet.</summary>
        public static void ExportToExcel(string fileName, IExportable exportable)
        {
            Export(fileName, exportable, "\t");
        }

        /// <summary>What went wrong in the last export (null when it went well).</summary>
        public static string GetExceptionMessage() { return s_lastError == null ? null : s_lastError.Message; }
        public static string GetExceptionTitle() { return s_lastError == null ? null : "Export"; }

        static void Export(string fileName, IExportable exportable, string separator)
        {
            s_lastError = null;
            try
            {
                List<string[]> rows = Rows(exportable as Control);
                using (StreamWriter writer = new StreamWriter(fileName, false, Encoding.UTF8))
                    foreach (string[] row in rows)
                        writer.WriteLine(string.Join(separator, row.Select(c => Quote(c, separator)).ToArray()));
            }
            catch (Exception ex)
            {
                s_lastError = ex;
                throw;
            }
        }

        static string Quote(string cell, string separator)
        {
            cell = cell ?? string.Empty;
            return cell.Contains(separator) || cell.Contains("\"") || cell.Contains("\n") ? "\"" + cell.Replace("\"", "\"\"") + "\"" : cell;
        }

        /// <summary>The header and the rows of the first visible grid (or tree) in the control.</summary>
        static List<string[]> Rows(Control control)
        {
            List<string[]> rows = new List<string[]>();
            if (control == null)
                return rows;
            DevExpress.XtraGrid.GridControl grid = Find<DevExpress.XtraGrid.GridControl>(control);
            DevExpress.XtraTreeList.TreeList tree = Find<DevExpress.XtraTreeList.TreeList>(control);
            if (grid != null && grid.MainView is DevExpress.XtraGrid.Views.Grid.GridView)
            {
                DevExpress.XtraGrid.Views.Grid.GridView view = (DevExpress.XtraGrid.Views.Grid.GridView)grid.MainView;
                List<DevExpress.XtraGrid.Columns.GridColumn> columns = view.Columns.Cast<DevExpress.XtraGrid.Columns.GridColumn>().Where(c => c.Visible).ToList();
                rows.Add(columns.Select(c => c.Caption).ToArray());
                for (int r = 0; r < view.DataRowCount; r++)
                    rows.Add(columns.Select(c => view.GetRowCellDisplayText(r, c)).ToArray());
            }
            else if (tree != null)
            {
                List<DevExpress.XtraTreeList.Columns.TreeListColumn> columns = tree.Columns.Cast<DevExpress.XtraTreeList.Columns.TreeListColumn>().Where(c => c.Visible).ToList();
                rows.Add(columns.Select(c => c.Caption).ToArray());
                AddNodes(tree.Nodes, columns, rows);
            }
            return rows;
        }

        static void AddNodes(DevExpress.XtraTreeList.Nodes.TreeListNodes nodes, List<DevExpress.XtraTreeList.Columns.TreeListColumn> columns, List<string[]> rows)
        {
            foreach (DevExpress.XtraTreeList.Nodes.TreeListNode node in nodes)
            {
                rows.Add(columns.Select(c => node.GetDisplayText(c.FieldName)).ToArray());
                AddNodes(node.Nodes, columns, rows);
            }
        }

        static T Find<T>(Control control) where T : Control
        {
            if (control is T && control.Visible)
                return (T)control;
            foreach (Control child in control.Controls)
            {
                T found = Find<T>(child);
                if (found != null)
                    return found;
            }
            return null;
        }
    }
}

namespace Connectivity.Explorer.Framework
{
    /// <summary>The properties of an entity class a watermark may show (its active, non-internal ones).</summary>
    public static class WatermarkUtils
    {
        public static List<WatermarkPropDef> GetWatermarkPropDefs(string entityClassId)
        {
            Connectivity.Request.Foundation.Requests.GetPropertyDefinitions request =
                new Connectivity.Request.Foundation.Requests.GetPropertyDefinitions(ConnectionManager.Instance.Connection, entityClassId);
            Connectivity.Common.RequestRuntimeManager.Instance.RequestExecutor.Execute(request);
            return request.Result.Values.Where(d => d.Active && !d.IsInternal)
                .Select(d => new WatermarkPropDef(d, entityClassId)).OrderBy(w => w.DisplayName).ToList();
        }

        /// <summary>The entry of the definition the property watermark shows (its first property of its class), or null.</summary>
        public static DevExpress.XtraEditors.Controls.ImageComboBoxItem GetDefaultPropDefItem(
            List<DevExpress.XtraEditors.Controls.ImageComboBoxItem> items, Connectivity.Services.Item.WatermarkingParameter watermark)
        {
            if (watermark == null || watermark.PropertyDefId == null || watermark.PropertyDefId.Length == 0)
                return null;
            string entityClass = watermark.EntClassIdArray != null && watermark.EntClassIdArray.Length > 0 ? watermark.EntClassIdArray[0] : null;
            return items.FirstOrDefault(i =>
            {
                WatermarkPropDef def = i.Value as WatermarkPropDef;
                return def != null && def.Id == watermark.PropertyDefId[0] && (entityClass == null || def.EntityClassId == entityClass);
            });
        }

        /// <summary>Adds a combo entry per definition (the value is the definition; the image tells system from user-defined).</summary>
        public static void AddWatermarkPropDefsToComboBox(ref List<DevExpress.XtraEditors.Controls.ImageComboBoxItem> items,
            List<WatermarkPropDef> propDefs, ImageList images)
        {
            foreach (WatermarkPropDef def in propDefs)
                items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(def.DisplayName, def));
        }
    }

    /// <summary>A grid column that no data field backs (its values are filled in by the view).</summary>
    public class VirtualPropertyDescriptor : PropertyDescriptor
    {
        readonly Type m_type;
        readonly bool m_readOnly;

        public VirtualPropertyDescriptor(string name, Type type, bool readOnly) : base(name, null)
        {
            m_type = type;
            m_readOnly = readOnly;
        }

        public override Type ComponentType { get { return typeof(object); } }
        public override bool IsReadOnly { get { return m_readOnly; } }
        public override Type PropertyType { get { return m_type; } }
        public override bool CanResetValue(object component) { return false; }
        public override void ResetValue(object component) { }
        public override bool ShouldSerializeValue(object component) { return false; }
        public override object GetValue(object component) { return null; }
        public override void SetValue(object component, object value) { }
    }
}
