// Drives 005's ERP wizards as a user does, from 004's commands under the client shell stand-in. The
// command opens the wizard as a modal dialog; a timer (it also ticks inside modal loops) takes the
// script's steps in turn: each waits until the dialogs are ready for it, then acts. The act is posted,
// so a dialog it opens (progress, conflict resolution, mail) runs its own modal loop while the script
// goes on in it.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Autodesk.DataManagement.Client.Framework.Forms;
using Connectivity.Common;
using Connectivity.Explorer.Framework;
using ExplorerHost;
using Xunit;

namespace Client.Tests.Erp
{
    class WizardScript
    {
        readonly List<KeyValuePair<Func<bool>, Action>> m_steps = new List<KeyValuePair<Func<bool>, Action>>();

        public WizardScript When(Func<bool> ready, Action act)
        {
            m_steps.Add(new KeyValuePair<Func<bool>, Action>(ready, act));
            return this;
        }

        /// <summary>On a wizard page (no other dialog open over the wizard): act.</summary>
        public WizardScript On(string page, Action<Control> act)
        {
            return When(() => Top() == Wizard && Wizard.CurrentPageTitle == page, () => act(Wizard.CurrentPage));
        }

        /// <summary>On a wizard page once Next can be pressed: act, then press Next.</summary>
        public WizardScript Next(string page, Action<Control> act = null)
        {
            return When(() => Top() == Wizard && Wizard.CurrentPageTitle == page && Wizard.NextButtonStyle.Enabled && Wizard.NextButtonStyle.Visible,
                () => { if (act != null) act(Wizard.CurrentPage); Wizard.Next(); });
        }

        /// <summary>When a dialog of this type is the top one: act on it.</summary>
        public WizardScript Dialog<T>(Action<T> act) where T : Form
        {
            return When(() => Top() is T, () => act((T)Top()));
        }

        public static WizardDialog Wizard { get { return Application.OpenForms.OfType<WizardDialog>().FirstOrDefault(); } }

        /// <summary>The dialog the user works in: the last modal one opened (none while a progress dialog works).</summary>
        static Form Top()
        {
            Form[] modal = Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal).ToArray();
            return modal.Length == 0 || modal.Last() is CommonProgressDlg ? null : modal.Last();
        }

        public static IEnumerable<Control> All(Control root)
        {
            foreach (Control c in root.Controls)
            {
                yield return c;
                foreach (Control d in All(c))
                    yield return d;
            }
        }

        public static T Find<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true).Single();
        }

        /// <summary>Runs the command on the host's selection with the script; message boxes are answered (OK, Yes, Retry: Cancel) and kept.</summary>
        public List<string> Run(Host host, string command)
        {
            List<string> messages = new List<string>();
            Library.Answer = (message, caption, buttons) =>
            {
                messages.Add(message);
                return buttons == Autodesk.DataManagement.Client.Framework.Forms.Currency.ButtonConfiguration.RetryCancel ? DialogResult.Cancel
                    : buttons == Autodesk.DataManagement.Client.Framework.Forms.Currency.ButtonConfiguration.YesNo ? DialogResult.Yes : DialogResult.OK;
            };
            int next = 0;
            Exception failure = null;
            Stopwatch clock = Stopwatch.StartNew();
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += delegate
            {
                if (failure == null && next < m_steps.Count && clock.Elapsed.TotalSeconds > 60)
                    failure = new TimeoutException("Step " + next + " never got ready (page " + (Wizard == null ? null : Wizard.CurrentPageTitle) + "; open: "
                        + string.Join(", ", Application.OpenForms.Cast<Form>().Select(f => f.GetType().Name)) + "); messages: " + string.Join(" | ", messages));
                if (failure != null)
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
                        f.DialogResult = DialogResult.Cancel;
                    return;
                }
                if (next >= m_steps.Count || !m_steps[next].Key())
                    return;
                Action act = m_steps[next++].Value;
                host.Form.BeginInvoke(new Action(() =>
                {
                    try { act(); }
                    catch (Exception ex) { failure = failure ?? ex; }
                }));
            };
            timer.Start();
            try
            {
                Assert.True(host.Form.RunCommand(command), command + " is not enabled");
            }
            finally
            {
                timer.Stop();
                Library.Answer = null;
            }
            if (failure != null)
                throw new Exception(failure.Message, failure);
            Assert.True(next == m_steps.Count, "The wizard closed at step " + next + "; messages: " + string.Join(" | ", messages));
            return messages;
        }

        /// <summary>Runs the body on a single-threaded apartment, as the client's window thread is.</summary>
        public static void OnUiThread(Action body)
        {
            Exception failure = null;
            Thread thread = new Thread(() =>
            {
                try { body(); }
                catch (Exception ex) { failure = ex; }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (failure != null)
                throw new Exception(failure.Message, failure);
        }
    }
}
