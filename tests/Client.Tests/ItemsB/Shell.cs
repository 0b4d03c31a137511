// Runs the Items add-in under the client shell stand-in for the file, BOM and compare jobs: on the
// window thread, signed in to a vault of the test's own (filled first); commands run from a view's
// selection as the shell runs them, and the dialogs they open are worked by a handler the test gives
// (one action a look; progress dialogs are left to finish by themselves).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Connectivity.Client;
using Connectivity.Common;
using ExplorerHost;
using Xunit;

namespace Client.Tests.ItemsB
{
    static class Shell
    {
        public static void Run(string vault, Action<VaultStore> fill, Action<Host, VaultStore> body)
        {
            ItemsA.Explorer.OnWindowThread(vault, fill, (host, store) =>
            {
                // The progress dialogs' background work reports back to this window's thread (as ItemsC's Ui does).
                WindowsFormsSynchronizationContext.AutoInstall = false;
                SynchronizationContext.SetSynchronizationContext(new Client.Tests.ItemsC.WindowThread(host.Form));
                host.Form.Show();
                Application.DoEvents();
                body(host, store);
            });
        }

        /// <summary>Goes to the location and selects the object of that name in its main view.</summary>
        public static void Select(Host host, string location, string name)
        {
            Assert.NotNull(host.Form.FindLocation(location));
            Application.DoEvents();
            host.Select(name);
        }

        /// <summary>
        /// Runs the command on the selection; while it runs, each dialog it shows (but progress dialogs)
        /// is handed to the handler, once a look, until it closes. False when the command is not enabled.
        /// </summary>
        public static bool Command(Host host, string command, Action<Form> dialogs)
        {
            HashSet<Form> busy = new HashSet<Form>();
            Exception failed = null;
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 150 };
            timer.Tick += delegate
            {
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f != host.Form && f.Visible && f.Modal
                    && f.DialogResult == DialogResult.None && !(f is CommonProgressDlg) && !busy.Contains(f));
                if (dialog == null)
                    return;
                busy.Add(dialog);
                dialog.BeginInvoke(new Action(() =>
                {
                    try { dialogs(dialog); }
                    catch (Exception ex)
                    {
                        // A failed look closes its dialog; the command's end throws it.
                        failed = failed ?? ex;
                        if (!dialog.IsDisposed)
                            dialog.DialogResult = DialogResult.Cancel;
                    }
                    finally { busy.Remove(dialog); }
                }));
            };
            timer.Start();
            try
            {
                bool ran = host.Form.RunCommand(command);
                if (failed != null)
                    throw new Exception(failed.Message, failed);
                return ran;
            }
            finally
            {
                timer.Dispose();
            }
        }

        /// <summary>Clicks the first visible, enabled button with one of the texts (true when one was clicked).</summary>
        public static bool Click(Control root, params string[] texts)
        {
            Button button = ItemsA.Explorer.All<Button>(root).FirstOrDefault(b => b.Visible && b.Enabled && texts.Contains(b.Text));
            if (button != null)
                button.PerformClick();
            return button != null;
        }
    }
}
