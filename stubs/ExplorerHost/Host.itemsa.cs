// Part of the stand-in desktop client shell: works in the add-in's dialogs as a user would, for
// scripted runs (--dialog) and tests. Each dialog that opens takes the next list of steps (the
// last list repeats); a dialog still open after its steps counts as a new one at the next look.
// Steps are separated by ';':
//   NAME=VALUE  types the value into the control of that name (text box, combo or list box, list
//               view or tree row, check box or radio button, date picker, editor; a control with no
//               name by its type, e.g. ComboBox), else into the
//               cell of the grid column of that caption or field on the grid's focused row (the
//               first row when none is focused); FileName=PATH fills a file dialog's file name;
//   OK, Cancel, Yes, No ...  closes the dialog with that result (a DialogResult name), but a visible
//               button of that text with no DialogResult of its own is clicked;
//   TEXT        clicks the button, tab, toolbar or menu item whose text or name it is, else runs
//               the configured command of that id as its menu entry would (Host.bom.cs);
//   doubleclick=NAME  double-clicks the selected row of that tree or list;
//   drag=LIST:ROW>LIST:ROW  drags a list's row onto another list's row (LIST alone: below its rows);
//   wait=MS     lets the dialog work that long (messages handled) before the next step.
// Each dialog is printed with its controls' texts (and saved as <screenshot>-dialogN.png) first.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace ExplorerHost
{
    public partial class Host
    {
        readonly List<object> m_dialogSteps = new List<object>();
        readonly HashSet<Form> m_busyDialogs = new HashSet<Form>();
        Timer m_dialogTimer;

        /// <summary>What went wrong in a dialog's steps (the dialog was then cancelled).</summary>
        public readonly List<string> DialogErrors = new List<string>();

        /// <summary>The dialogs worked on, in order (their types).</summary>
        public readonly List<Type> DialogsSeen = new List<Type>();

        /// <summary>
        /// Works through the dialogs that open from now on: one list of steps a dialog (or an
        /// Action&lt;Form&gt; that works in it), the last repeating.
        /// </summary>
        public void HandleDialogs(params object[] steps)
        {
            m_dialogSteps.Clear();
            m_dialogSteps.AddRange(steps);
            DialogsSeen.Clear();
            if (m_dialogTimer != null)
                return;
            // A timer ticks inside the dialogs' modal loops too.
            m_dialogTimer = new Timer { Interval = 200 };
            m_dialogTimer.Tick += delegate { OnDialogTick(); };
            m_dialogTimer.Start();
        }

        void OnDialogTick()
        {
            // A progress dialog closes by itself when its work is done: the steps wait for what comes after it.
            if (System.Windows.Forms.Application.OpenForms.Cast<Form>().LastOrDefault(f => f != Form && f.Visible && f.Modal) is Connectivity.Common.CommonProgressDlg)
                return;
            Form dialog = System.Windows.Forms.Application.OpenForms.Cast<Form>().LastOrDefault(f => f != Form && f.Visible
                && f.Modal && f.DialogResult == DialogResult.None && !m_busyDialogs.Contains(f));
            if (dialog == null || m_dialogSteps.Count == 0)
                return;
            object steps = m_dialogSteps[Math.Min(DialogsSeen.Count, m_dialogSteps.Count - 1)];
            DialogsSeen.Add(dialog.GetType());
            Console.WriteLine("dialog: " + dialog.Text + " [" + dialog.GetType().FullName + "] -> " + steps);
            foreach (string line in Describe(dialog, "  "))
                Console.WriteLine(line);
            if (m_options.Screenshot != null)
                Capture(dialog, Path.Combine(Path.GetDirectoryName(Path.GetFullPath(m_options.Screenshot)),
                    Path.GetFileNameWithoutExtension(m_options.Screenshot) + "-dialog" + DialogsSeen.Count + ".png"));
            // The steps run after the tick (a dialog a step opens needs the timer again: Mono's timer does not tick inside its own handler).
            m_busyDialogs.Add(dialog);
            dialog.BeginInvoke(new Action(() => RunDialogSteps(dialog, steps)));
        }

        void RunDialogSteps(Form dialog, object steps)
        {
            try
            {
                Action<Form> action = steps as Action<Form>;
                if (action != null)
                    action(dialog);
                else
                    foreach (string step in ((string)steps).Split(';').Select(s => s.Trim()).Where(s => s.Length > 0))
                    {
                        if (dialog.IsDisposed || !dialog.Visible)
                            break;
                        RunDialogStep(dialog, step);
                    }
            }
            catch (Exception ex)
            {
                DialogErrors.Add(dialog.GetType().Name + ": " + ex.Message);
                Console.Error.WriteLine("dialog step failed: " + ex.Message);
                if (!dialog.IsDisposed)
                    dialog.DialogResult = DialogResult.Cancel;
            }
            finally
            {
                m_busyDialogs.Remove(dialog);
            }
        }

        static void RunDialogStep(Form dialog, string step)
        {
            int eq = step.IndexOf('=');
            if (eq > 0 && step.StartsWith("wait=", StringComparison.OrdinalIgnoreCase))
            {
                // Work the dialog does in the background reports back meanwhile.
                DateTime until = DateTime.Now.AddMilliseconds(int.Parse(step.Substring(eq + 1), CultureInfo.InvariantCulture));
                while (DateTime.Now < until)
                {
                    System.Windows.Forms.Application.DoEvents();
                    System.Threading.Thread.Sleep(20);
                }
                return;
            }
            if (eq > 0 && step.StartsWith("drag=", StringComparison.OrdinalIgnoreCase))
            {
                string[] ends = step.Substring(eq + 1).Split('>');
                Drag(dialog, ends[0].Trim(), ends[1].Trim());
                return;
            }
            if (eq > 0 && step.StartsWith("doubleclick=", StringComparison.OrdinalIgnoreCase))
            {
                DoubleClick(All<Control>(dialog).First(c => string.Equals(c.Name, step.Substring(eq + 1).Trim(), StringComparison.OrdinalIgnoreCase)));
                return;
            }
            if (eq > 0)
            {
                TypeInto(dialog, step.Substring(0, eq).Trim(), step.Substring(eq + 1));
                return;
            }
            string result = Enum.GetNames(typeof(DialogResult)).FirstOrDefault(n => string.Equals(n, step, StringComparison.OrdinalIgnoreCase));
            // A button of that text that closes nothing by itself does its own work (e.g. an OK that saves).
            Button own = All<Button>(dialog).FirstOrDefault(b => b.Visible && b.DialogResult == DialogResult.None && Named(null, b.Text, step));
            if (result != null && own == null)
            {
                dialog.DialogResult = (DialogResult)Enum.Parse(typeof(DialogResult), result);
                return;
            }
            Button button = own ?? All<Button>(dialog).FirstOrDefault(b => Named(b.Name, b.Text, step));
            if (button != null)
            {
                button.PerformClick();
                return;
            }
            TabPage tab = All<TabPage>(dialog).FirstOrDefault(t => Named(t.Name, t.Text, step));
            if (tab != null)
            {
                ((TabControl)tab.Parent).SelectedTab = tab;
                return;
            }
            ToolStripItem item = All<ToolStrip>(dialog).SelectMany(s => ToolStripItems(s.Items)).FirstOrDefault(i => Named(i.Name, i.Text, step));
            if (item == null && RunMenuCommand(step))
                return;
            if (item == null)
                throw new InvalidOperationException("No " + step + " to click in " + dialog.GetType().Name);
            item.PerformClick();
        }

        static bool Named(string name, string text, string wanted)
        {
            return string.Equals(name, wanted, StringComparison.OrdinalIgnoreCase)
                || string.Equals((text ?? string.Empty).Replace("&", string.Empty), wanted, StringComparison.OrdinalIgnoreCase);
        }

        static void TypeInto(Control dialog, string name, string value)
        {
            Control control = All<Control>(dialog).FirstOrDefault(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase))
                ?? All<Control>(dialog).FirstOrDefault(c => c.Name.Length == 0 && c.GetType().Name == name);
            // Mono shows a file dialog as a form of its own, whose file name box has no name.
            System.Reflection.FieldInfo owner = dialog.GetType().GetField("owner", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            if (control == null && name == "FileName" && owner != null && owner.GetValue(dialog) is FileDialog)
                control = (Control)typeof(FileDialog).GetField("fileNameComboBox", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(owner.GetValue(dialog));
            if (control == null)
            {
                TypeIntoGrid(dialog, name, value);
                return;
            }
            // A DevExpress combo box edit takes the value through its drop-down; a tab control shows the page of that name.
            if (control is ComboBoxEdit)
                control = All<ComboBox>(control).First();
            if (control is TabControl)
                ((TabControl)control).SelectedTab = ((TabControl)control).TabPages.Cast<TabPage>().First(p => Named(p.Name, p.Text, value));
            else if (control is CheckBox)
                ((CheckBox)control).Checked = bool.Parse(value);
            else if (control is RadioButton)
                ((RadioButton)control).Checked = bool.Parse(value);
            else if (control is DateTimePicker)
                ((DateTimePicker)control).Value = DateTime.Parse(value, CultureInfo.InvariantCulture);
            else if (control is NumericUpDown)
                ((NumericUpDown)control).Value = decimal.Parse(value, CultureInfo.InvariantCulture);
            else if (control is ComboBox)
            {
                ComboBox combo = (ComboBox)control;
                object entry = combo.Items.Cast<object>().FirstOrDefault(o => string.Equals(combo.GetItemText(o), value, StringComparison.OrdinalIgnoreCase));
                if (entry != null)
                    combo.SelectedItem = entry;
                else if (combo.DropDownStyle == ComboBoxStyle.DropDownList)
                    throw new InvalidOperationException(name + " offers no " + value);
                else
                    combo.Text = value;
            }
            else if (control is ListBox)
            {
                ListBox list = (ListBox)control;
                object entry = list.Items.Cast<object>().FirstOrDefault(o => string.Equals(list.GetItemText(o), value, StringComparison.OrdinalIgnoreCase));
                if (entry == null)
                    throw new InvalidOperationException(name + " offers no " + value);
                list.SelectedItem = entry;
                if (list is CheckedListBox)
                    ((CheckedListBox)list).SetItemChecked(list.SelectedIndex, true);
            }
            else if (control is TreeView)
            {
                // A row of a tree (a tree list shows its cells as "a | b | c"): the first whose text or a cell is the value.
                TreeNode node = Nodes(((TreeView)control).Nodes).FirstOrDefault(n => n.Text.Split('|').Select(c => c.Trim()).Contains(value) || n.Text == value);
                if (node == null)
                    throw new InvalidOperationException(name + " has no row " + value);
                ((TreeView)control).SelectedNode = node;
            }
            else if (control is ListView)
            {
                ListViewItem row = ((ListView)control).Items.Cast<ListViewItem>().FirstOrDefault(i => string.Equals(i.Text, value, StringComparison.OrdinalIgnoreCase));
                if (row == null)
                    throw new InvalidOperationException(name + " offers no " + value);
                row.Selected = true;
            }
            else if (control is DateEdit)
                ((DateEdit)control).EditValue = DateTime.Parse(value, CultureInfo.InvariantCulture);
            else if (control is CheckEdit)
                ((CheckEdit)control).EditValue = bool.Parse(value);
            else
                control.Text = value;
        }

        /// <summary>
        /// Drags a row of a list (LIST:ROW) onto a row of another (LIST:ROW; LIST alone: below its rows):
        /// the source list's own ItemDrag handler starts the drag; inside the drag's loop the data it
        /// carries is taken (Mono's X11 drag, there is no pointer to move here) and dropped on the target.
        /// </summary>
        static void Drag(Form dialog, string from, string to)
        {
            Func<string, ListView> list = end => All<ListView>(dialog).First(l => string.Equals(l.Name, end.Split(':')[0], StringComparison.OrdinalIgnoreCase));
            Func<ListView, string, ListViewItem> row = (l, end) => end.IndexOf(':') < 0 ? null
                : l.Items.Cast<ListViewItem>().First(i => string.Equals(i.Text, end.Substring(end.IndexOf(':') + 1), StringComparison.OrdinalIgnoreCase));
            ListView source = list(from), target = list(to);
            ListViewItem dragged = row(source, from), over = row(target, to);
            System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public;
            object data = null;
            Timer taker = new Timer { Interval = 50 };
            taker.Tick += delegate
            {
                taker.Stop();
                object dnd = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUIX11").GetField("Dnd", flags).GetValue(null);
                object dragData = dnd.GetType().GetField("drag_data", flags).GetValue(dnd);
                data = dragData.GetType().GetField("Data", flags).GetValue(dragData);
                dnd.GetType().GetField("tracking", flags).SetValue(dnd, false);
            };
            taker.Start();
            typeof(ListView).GetMethod("OnItemDrag", flags).Invoke(source, new object[] { new ItemDragEventArgs(MouseButtons.Left, dragged) });
            taker.Dispose();
            if (data == null)
                throw new InvalidOperationException(source.Name + " started no drag");
            System.Drawing.Rectangle b = over == null ? new System.Drawing.Rectangle(0, target.ClientSize.Height - 4, 8, 4) : over.Bounds;
            System.Drawing.Point p = target.PointToScreen(new System.Drawing.Point(b.Left + Math.Min(4, b.Width / 2), b.Top + b.Height / 2));
            typeof(Control).GetMethod("OnDragDrop", flags).Invoke(target, new object[] { new DragEventArgs(data as IDataObject ?? new DataObject(data), 1, p.X, p.Y, DragDropEffects.All, DragDropEffects.Move) });
        }

        /// <summary>Double-clicks the selected row of a tree or list (a row is selected by NAME=ROW first).</summary>
        static void DoubleClick(Control control)
        {
            TreeView tree = control as TreeView;
            ListView list = control as ListView;
            System.Drawing.Rectangle row = tree != null && tree.SelectedNode != null ? tree.SelectedNode.Bounds
                : list != null && list.SelectedItems.Count > 0 ? list.SelectedItems[0].Bounds : control.ClientRectangle;
            typeof(Control).GetMethod("OnDoubleClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(control,
                new object[] { new MouseEventArgs(MouseButtons.Left, 2, row.Left + 4, row.Top + row.Height / 2, 0) });
        }

        /// <summary>Types into the cell of the focused row, in the column of that caption or field, through the column's editor.</summary>
        static void TypeIntoGrid(Control dialog, string column, string value)
        {
            foreach (GridControl grid in All<GridControl>(dialog))
            {
                GridView view = grid.MainView as GridView;
                GridColumn col = view == null ? null : view.Columns.Cast<GridColumn>().FirstOrDefault(c => Named(c.FieldName, c.Caption, column));
                if (col == null)
                    continue;
                if (!view.IsValidRowHandle(view.FocusedRowHandle))
                    view.FocusedRowHandle = 0;
                view.FocusedColumn = col;
                // Asked twice, as a user clicks a cell twice: some grids open the editor only on the second request.
                view.ShowEditor();
                if (view.ActiveEditor == null)
                    view.ShowEditor();
                if (view.ActiveEditor == null)
                    throw new InvalidOperationException("The cell " + column + " cannot be edited");
                view.ActiveEditor.Text = value;
                view.CloseEditor();
                return;
            }
            throw new InvalidOperationException("No control or grid column " + column + " in " + dialog.GetType().Name);
        }

        /// <summary>
        /// Prints the rows of the first grid of the main view, else of the preview, that has columns
        /// of those captions or fields (';'-separated): their values as shown.
        /// </summary>
        public void PrintRows(string columns)
        {
            string[] names = columns.Split(';').Select(c => c.Trim()).ToArray();
            IEnumerable<GridControl> grids = new[] { Form.ViewControl, Form.PreviewControl }.Where(c => c != null).SelectMany(c => All<GridControl>(c.Control));
            foreach (GridView view in grids.Select(g => g.MainView).OfType<GridView>())
            {
                List<GridColumn> shown = names.Select(n => view.Columns.Cast<GridColumn>().FirstOrDefault(k => Named(k.FieldName, k.Caption, n))).ToList();
                if (shown.Contains(null))
                    continue;
                for (int i = 0; i < view.DataRowCount; i++)
                    Console.WriteLine("row: " + string.Join(" | ", shown.Select(c => view.GetRowCellDisplayText(i, c)).ToArray()));
                return;
            }
            throw new InvalidOperationException("No grid with the columns " + columns + "; the grids have: " + string.Join("; ",
                grids.Select(g => g.MainView).OfType<GridView>().Select(v => string.Join(",", v.Columns.Cast<GridColumn>().Select(c => c.Caption).ToArray())).ToArray()));
        }

        static IEnumerable<TreeNode> Nodes(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                yield return node;
                foreach (TreeNode child in Nodes(node.Nodes))
                    yield return child;
            }
        }

        static IEnumerable<ToolStripItem> ToolStripItems(ToolStripItemCollection items)
        {
            foreach (ToolStripItem item in items)
            {
                yield return item;
                ToolStripDropDownItem dropDown = item as ToolStripDropDownItem;
                if (dropDown != null)
                    foreach (ToolStripItem child in ToolStripItems(dropDown.DropDownItems))
                        yield return child;
            }
        }

        static IEnumerable<T> All<T>(Control root) where T : Control
        {
            foreach (Control child in root.Controls)
            {
                if (child is T)
                    yield return (T)child;
                foreach (T c in All<T>(child))
                    yield return c;
            }
        }
    }
}
