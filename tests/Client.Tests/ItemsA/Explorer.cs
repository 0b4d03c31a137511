// Runs the Items add-in under the client shell stand-in as a user does: on the window thread, signed
// in to a vault of the test's own (filled first), in the item master; commands run from the
// selection as the shell runs them, their dialogs worked through with the shell's dialog steps.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Autodesk.DataManagement.Client.Framework.Forms;
using Connectivity.Client;
using Connectivity.Explorer.Item;
using ExplorerHost;
using Xunit;

namespace Client.Tests.ItemsA
{
    static class Explorer
    {
        public static void Run(string vault, Action<VaultStore> fill, Action<Host, VaultStore> body)
        {
            OnWindowThread(vault, fill, (host, store) =>
            {
                host.Form.Show();
                Application.DoEvents();
                Assert.NotNull(host.Form.FindLocation("IDS_ITEM_MASTER"));
                Application.DoEvents();
                body(host, store);
                Assert.Empty(host.DialogErrors);
            });
        }

        /// <summary>Fills the vault, then starts the shell on a window thread of its own and runs the body there; the shell is closed after.</summary>
        public static void OnWindowThread(string vault, Action<VaultStore> fill, Action<Host, VaultStore> body)
        {
            VaultStore store = VaultStore.Open("localhost", vault);
            fill(store);
            Exception failure = null;
            Thread thread = new Thread(() =>
            {
                Host host = new Host(Options.Parse(new[] { "--vault", vault }));
                try
                {
                    host.Start();
                    body(host, store);
                }
                catch (Exception ex) { failure = ex; }
                finally
                {
                    Library.Answer = null;
                    host.Dispose();
                    if (host.Form != null)
                        host.Form.Dispose();
                    ItemDataMgr.Instance = null;
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (failure != null)
                throw new Exception(failure.Message, failure);
        }

        /// <summary>Selects the item in the item master and runs the command on it; each dialog that opens takes the next steps.</summary>
        public static bool Command(Host host, string item, string command, params object[] dialogs)
        {
            host.Select(item);
            host.HandleDialogs(dialogs.Length == 0 ? new object[] { "Cancel" } : dialogs);
            return host.Form.RunCommand(command);
        }

        /// <summary>Answers the add-in's message boxes; the list gets what they said.</summary>
        public static List<string> Answer(DialogResult answer)
        {
            List<string> shown = new List<string>();
            Library.Answer = (message, caption, buttons) =>
            {
                shown.Add(caption + ": " + message);
                return answer;
            };
            return shown;
        }

        public static IEnumerable<T> All<T>(Control root) where T : Control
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
