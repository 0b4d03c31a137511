/*
 * Drives the tool's dialogs in the test process by arranging a click before the modal call that
 * blocks. WhenShown starts a UI timer that polls the open forms, so its action runs inside the
 * modal loop that ShowPage or CheckCommand.Run enters. Each test therefore calls WhenShown first
 * and the blocking method second. Find and Click locate controls by name anywhere in a form, and
 * ShowPage reaches the non-public page loop through reflection.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TalnoVel;
using Xunit;

namespace ScriptTool.Tests
{
    /// <summary>
    /// The dialogs, driven in-process: the wizard pages through ScriptMain's own page loop, and
    /// the check dialog through CheckCommand as the command groups run it.
    /// </summary>
    public class WizardAndDialogTests
    {
        /// <summary>Once a visible form of type T is ready, does the action on it (on the UI loop).</summary>
        private static void WhenShown<T>(Func<T, bool> ready, Action<T> action) where T : Form
        {
            // A Windows Forms timer ticks on the thread's message loop, which the modal dialog
            // keeps pumping while the test thread is blocked inside it.
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (form != null && ready(form))
                {
                    // Stopping first makes the action run once; a click that closes the form ends
                    // the modal loop and lets the blocked call return.
                    timer.Stop();
                    action(form);
                }
            };
            timer.Start();
        }

        private static T Find<T>(Form form, string name) where T : Control
        {
            // The search also covers nested containers; Single throws when the name matches no
            // control or more than one.
            return (T)form.Controls.Find(name, true).Single();
        }

        private static void Click(Form form, string button)
        {
            Find<Button>(form, button).PerformClick();
        }

        /// <summary>ScriptMain's page loop (ProgessDialog) for the page given.</summary>
        private static ErrorCodes ShowPage(DiagUI page)
        {
            Type main = typeof(BaseFactory).Assembly.GetType("ScriptTool.ScriptMain");
            // The true argument allows a non-public constructor.
            object wizard = Activator.CreateInstance(main, true);
            MethodInfo pages = main.GetMethod("ProgessDialog", BindingFlags.Instance | BindingFlags.NonPublic);
            // Anything the page loop throws arrives here wrapped in a TargetInvocationException.
            return (ErrorCodes)pages.Invoke(wizard, new object[] { page });
        }

        [Fact]
        public void Wizard_WelcomeNextGoesOnToTheRun_FinalFinishEndsIt_CancelIsUserExit()
        {
            WhenShown<Forms.Welcome>(f => true, f => Click(f, "btNext"));
            Assert.Equal(ErrorCodes.SUCCESSFUL, ShowPage(DiagUI.Welcome));

            WhenShown<Forms.Final>(f => true, f => Click(f, "btFinish"));
            Assert.Equal(ErrorCodes.SUCCESSFUL, ShowPage(DiagUI.Final));

            WhenShown<Forms.Welcome>(f => true, f => Click(f, "btCancel"));
            Assert.Equal(ErrorCodes.ERROR_INSTALL_USEREXIT, ShowPage(DiagUI.Welcome));
        }

        [Fact]
        public void Wizard_ShortcutPageKeepsTheChoice_AndGoesOnToTheNextStep()
        {
            WhenShown<Forms.EDMShortcut>(f => true, f =>
            {
                Find<CheckBox>(f, "ckBox").Checked = false;
                Click(f, "btNext");
            });
            Assert.Equal(ErrorCodes.SUCCESSFUL, ShowPage(DiagUI.Shortcut));
            // The unchecked box is read back from the shared Arguments instance, not from the
            // page's return code.
            Assert.Equal("VAULTSHOWS=0", Arguments.Instance.GetValue(null, "VAULTSHOWS"));
        }

        [Fact]
        public void CheckDialog_ShowsEachChecksResult_AndCancelIsUserExit()
        {
            BSBase.BootAssemblyName = "ScriptTool";
            CheckCommand.DialogStyle = CheckDialogStyle.None;
            CheckCommand command = new CheckCommand("Diagnostic", "Diagnostic checks");
            string[] groups = null;
            string[] failed = null;

            // The tree is read only once the cancel button is enabled.
            WhenShown<CheckForm>(f => Find<Button>(f, "CancelBtn").Enabled, f =>
            {
                TreeView results = Find<TreeView>(f, "ResultsTreeView");
                groups = results.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
                // The second top node is the failed group, and its children name the failing
                // checks.
                failed = results.Nodes[1].Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
                Click(f, "CancelBtn");
            });

            Assert.Equal(ErrorCodes.USER_EXITED, command.Run(ErrorCodes.SUCCESSFUL));
            // Five checks: no IIS and no SQL server here.
            Assert.Equal(new[] { "Diagnostics passed (3)", "Failed (2)", "Warnings (0)" }, groups);
            Assert.Equal(new[] { "IIS web site", "SQL server" }, failed);
        }
    }
}
