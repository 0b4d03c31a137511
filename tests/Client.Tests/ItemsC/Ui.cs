// Drives the Items add-in under the client shell stand-in as a user would: the window thread, the
// host on a vault of the test's own, and the add-in's modal dialogs answered in the order they open.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ExplorerHost;

// One test at a time in this assembly: two hosts drawing on two threads crash libgdiplus (pango).
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Client.Tests.ItemsC
{
    static class Ui
    {
        /// <summary>Runs the body on a single-threaded apartment with the host signed in to the vault; disposes both.</summary>
        public static void Run(string vault, Action<Host> body)
        {
            Exception failure = null;
            Thread thread = new Thread(() =>
            {
                Host host = new Host(Options.Parse(new[] { "--vault", vault }));
                try
                {
                    host.Start();
                    // Work done in the background reports back to this window's thread (Mono's own
                    // context posts to the first window thread of the process, gone with the first test).
                    WindowsFormsSynchronizationContext.AutoInstall = false;
                    SynchronizationContext.SetSynchronizationContext(new WindowThread(host.Form));
                    host.Form.Show();
                    Application.DoEvents();
                    body(host);
                }
                catch (Exception ex) { failure = ex; }
                finally
                {
                    Autodesk.DataManagement.Client.Framework.Forms.Library.Answer = null;
                    host.Dispose();
                    foreach (Form left in Application.OpenForms.Cast<Form>().Where(f => f != host.Form).ToArray())
                        left.Dispose();
                    if (host.Form != null)
                        host.Form.Dispose();
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            if (!thread.Join(TimeSpan.FromSeconds(60)))
                throw new TimeoutException("Still open: " + string.Join(", ", Application.OpenForms.Cast<Form>().Select(f => f.GetType().Name + " '" + f.Text + "'").ToArray()));
            if (failure != null)
                throw new Exception(failure.Message, failure);
        }

        /// <summary>A private field of the object (or of its bases).</summary>
        public static T Get<T>(object o, string field)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (f != null)
                    return (T)f.GetValue(o);
            }
            throw new MissingFieldException(o.GetType().Name, field);
        }

        public static void Click(object owner, string button) { Get<Button>(owner, button).PerformClick(); }

        /// <summary>Clicks the toolbar or menu item of that text (a bar item of the add-in's form).</summary>
        public static void ClickBar(Control form, string text)
        {
            All(form).OfType<ToolStrip>().SelectMany(s => s.Items.Cast<ToolStripItem>()).First(i => i.Text == text).PerformClick();
        }

        public static void Type(object owner, string box, string text) { Get<Control>(owner, box).Text = text; }

        /// <summary>Edits a grid cell in its editor and leaves it (focus to the control), as a user types a value.</summary>
        public static void EditCell(DevExpress.XtraGrid.Views.Grid.GridView view, int row, string field, object value, Control leaveTo)
        {
            view.FocusedRowHandle = row;
            view.FocusedColumn = view.Columns[field];
            view.ShowEditor();
            view.ActiveEditor.EditValue = value;
            leaveTo.Focus();
            Application.DoEvents();
        }

        /// <summary>A right click on a grid row (the grid's own mouse handling, then the view's).</summary>
        public static void RightClick(DevExpress.XtraGrid.GridControl grid, int row)
        {
            System.Drawing.Rectangle cell = grid.GetCellDisplayRectangle(grid.Columns.Cast<DataGridViewColumn>().First(c => c.Visible).Index, row, false);
            MouseEventArgs e = new MouseEventArgs(MouseButtons.Right, 1, cell.X + cell.Width / 2, cell.Y + cell.Height / 2, 0);
            foreach (string handler in new[] { "OnMouseDown", "OnMouseUp" })
                typeof(Control).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { e });
        }

        public static IEnumerable<Control> All(Control root)
        {
            foreach (Control child in root.Controls)
            {
                yield return child;
                foreach (Control c in All(child))
                    yield return c;
            }
        }

        /// <summary>Answers message boxes with the answer and keeps their texts.</summary>
        public static List<string> AnswerMessages(DialogResult answer)
        {
            List<string> shown = new List<string>();
            Autodesk.DataManagement.Client.Framework.Forms.Library.Answer = (message, caption, buttons) =>
            {
                shown.Add(message);
                return answer;
            };
            return shown;
        }
    }

    /// <summary>Runs posted work on the thread of the window.</summary>
    sealed class WindowThread : SynchronizationContext
    {
        readonly Control m_window;
        public WindowThread(Control window) { m_window = window; }
        public override void Post(SendOrPostCallback d, object state) { m_window.BeginInvoke(d, state); }
        public override void Send(SendOrPostCallback d, object state) { m_window.Invoke(d, state); }
        public override SynchronizationContext CreateCopy() { return this; }
    }

    /// <summary>
    /// Hands each modal dialog that opens to the next step (a timer ticks inside modal loops too);
    /// a step fills the dialog and closes it, or clicks what opens the next one.
    /// </summary>
    sealed class Dialogs : IDisposable
    {
        readonly Queue<Action<Form>> m_steps;
        readonly HashSet<Form> m_handled = new HashSet<Form>();
        readonly System.Windows.Forms.Timer m_timer = new System.Windows.Forms.Timer { Interval = 50 };
        public readonly List<string> Opened = new List<string>();
        public Exception Failure;

        public Dialogs(params Action<Form>[] steps)
        {
            m_steps = new Queue<Action<Form>>(steps);
            m_timer.Tick += delegate
            {
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible && !m_handled.Contains(f));
                if (dialog == null)
                    return;
                m_handled.Add(dialog);
                Opened.Add(dialog.GetType().Name);
                Action<Form> step = m_steps.Count > 0 ? m_steps.Dequeue() : f => f.DialogResult = DialogResult.Cancel;
                dialog.BeginInvoke(new Action(() =>
                {
                    try { step(dialog); }
                    catch (Exception ex)
                    {
                        Failure = Failure ?? ex;
                        dialog.DialogResult = DialogResult.Cancel;
                    }
                }));
            };
            m_timer.Start();
        }

        public void Dispose()
        {
            m_timer.Dispose();
            if (Failure != null)
                throw new Exception("A dialog step failed: " + Failure.Message, Failure);
        }
    }
}
