// Part of the stand-in desktop client shell: works in the preview as a user does, for scripted runs
// (--preview NAME=VALUE;... sets the preview's controls as --dialog steps do; --row TEXT right-clicks
// the row of the preview's visible grid that shows the text, so the next --command runs on that row;
// --click PATH clicks a button of an open window such as the settings window of --admin).
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace ExplorerHost
{
    public partial class Host
    {
        /// <summary>Sets the preview's named controls (NAME=VALUE steps separated by ';').</summary>
        public void SetPreview(string steps)
        {
            foreach (string step in steps.Split(';').Where(s => s.Contains("=")))
                TypeInto(Form.PreviewControl.Control, step.Substring(0, step.IndexOf('=')).Trim(), step.Substring(step.IndexOf('=') + 1));
            Application.DoEvents();
        }

        /// <summary>
        /// Clicks a button of the open windows (the settings window...), found by its path of control names or
        /// texts, outer first ("m_unitSettingsControl/m_settingsButton"); its dialogs take the --dialog steps.
        /// </summary>
        public void Click(string path)
        {
            foreach (Form window in Application.OpenForms.Cast<Form>().Reverse().ToArray())
            {
                Control found = window;
                foreach (string part in path.Split('/'))
                    found = found == null ? null : All<Control>(found).FirstOrDefault(c => Named(c.Name, c.Text, part));
                if (found is Button)
                {
                    ((Button)found).PerformClick();
                    Application.DoEvents();
                    return;
                }
            }
            throw new InvalidOperationException("No button " + path + " to click; buttons: " + string.Join(", ", Application.OpenForms.Cast<Form>()
                .SelectMany(f => All<Button>(f)).Select(b => (b.Parent == null ? "" : b.Parent.Name + "/") + (string.IsNullOrEmpty(b.Name) ? b.Text : b.Name)).ToArray()));
        }

        /// <summary>Right-clicks the row of the preview's visible grid that shows the text (in a cell or as its object's name).</summary>
        public void RightClickPreviewRow(string text)
        {
            foreach (GridControl grid in All<GridControl>(Form.PreviewControl.Control).Where(g => g.Visible))
            {
                GridView view = grid.MainView as GridView;
                if (view == null)
                    continue;
                for (int row = 0; row < view.DataRowCount; row++)
                {
                    Connectivity.Explorer.Framework.IExplorerObject o = view.GetRow(row) as Connectivity.Explorer.Framework.IExplorerObject;
                    if ((o == null || o.Name != text) && !grid.Rows[row].Cells.Cast<DataGridViewCell>().Any(c => Convert.ToString(c.FormattedValue) == text))
                        continue;
                    grid.Focus();
                    view.FocusedRowHandle = row;
                    System.Drawing.Rectangle cell = grid.GetCellDisplayRectangle(grid.Columns.Cast<DataGridViewColumn>().First(c => c.Visible).Index, row, false);
                    MouseEventArgs e = new MouseEventArgs(MouseButtons.Right, 1, cell.X + cell.Width / 2, cell.Y + cell.Height / 2, 0);
                    foreach (string handler in new[] { "OnMouseDown", "OnMouseUp" })
                        typeof(Control).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { e });
                    Application.DoEvents();
                    return;
                }
            }
            throw new InvalidOperationException("No row " + text + " in the preview");
        }
    }
}
