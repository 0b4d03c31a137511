// The Items add-in (004) loaded by the client shell stand-in as the client loads it: through its static
// entry (Factory, which starts its VaultApplicationPlugin), over the in-memory vault of the client stand-in.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Connectivity.Client;
using Connectivity.Common;
using Connectivity.Explorer.Framework;
using Connectivity.Explorer.Item;
using Connectivity.Explorer.Item.Admin;
using Connectivity.Services.Item;
using ExplorerHost;
using Xunit;

namespace Client.Tests
{
    public class ItemAddinTests
    {
        /// <summary>
        /// The vault name picks the in-memory vault. The grid test fills the store of that name
        /// before starting the host, and the host then shows those items.
        /// </summary>
        static Host StartHost(string vault)
        {
            Host host = new Host(Options.Parse(new[] { "--vault", vault }));
            host.Start();
            return host;
        }

        [Fact]
        public void AddinRegistersUnderTheHostAndUninitializeUndoesIt()
        {
            // Runs on an STA thread as WinForms needs, and rethrows any failure on the test
            // thread.
            Erp.WizardScript.OnUiThread(() =>
            {
                Host host = StartHost("Registration");
                // Exactly one add-in is loaded, and the shell entered it through Factory.
                Assert.Equal(typeof(Factory), host.Addins.Single().Factory);
                // The plugin is captured now so that, after disposal, the test can check that this
                // instance left TabManager.Hosts.
                VaultApplicationPlugin plugin = TabManager.Hosts.OfType<VaultApplicationPlugin>().Single();
                // The application is captured before disposal, so the checks after it look at the
                // same instance.
                ExplorerApplication app = ExplorerApp.Application;
                Assert.NotNull(app.ExplorerTypeManager[typeof(ItemMaster)]);
                Assert.NotNull(app.ExplorerTypeManager[typeof(ItemRevisionExplorerObject)]);
                Assert.NotNull(ExplorerApp.PropertyManager.GetProviderCache(typeof(ItemRevisionExplorerObject)));
                Assert.IsType<DeleteItemCommand>(app.CommandConfiguration.FindMultiCommandHandler("Delete", typeof(ItemRevisionExplorerObject)));
                IList<ExplorerContextMenu> menus = CommonApp.Instance.ContextManager.GetDefaultConfiguration<ExplorerContextMenu>(typeof(ItemRevisionExplorerObject));
                Assert.NotEmpty(menus.Single().Popup.ItemLinks);
                Assert.NotNull(CommonApp.Instance.ContextManager.GetDefaultConfiguration<ExplorerContextMenu>(typeof(ItemMaster)));
                Assert.Contains(typeof(ItemPropertyPage), host.Addins.Single().AdministrationTabs.Cast<Type>());
                Assert.Equal("Item Master Grid", ExplorerApp.ViewStyleManager.GetGroup(typeof(ItemRevisionExplorerObject), false).DefaultStyle.ContextName);

                // Disposing the host unloads the add-in. The checks below mirror the registration
                // checks above, one by one.
                host.Dispose();

                Assert.Null(app.ExplorerTypeManager[typeof(ItemRevisionExplorerObject)]);
                Assert.Null(ExplorerApp.PropertyManager.GetProviderCache(typeof(ItemRevisionExplorerObject)));
                Assert.Null(app.CommandConfiguration.FindMultiCommandHandler("Delete", typeof(ItemRevisionExplorerObject)));
                IList<ExplorerContextMenu> left = CommonApp.Instance.ContextManager.GetDefaultConfiguration<ExplorerContextMenu>(typeof(ItemRevisionExplorerObject));
                // No menu left, whether as null or as an empty list, counts as removed.
                Assert.True(left == null || left.Count == 0);
                Assert.DoesNotContain(plugin, TabManager.Hosts);
                Assert.Null(ExplorerApp.ViewStyleManager.GetGroup(typeof(ItemRevisionExplorerObject), false));
                host.Form.Dispose();
            });
        }

        [Fact]
        public void ItemMasterGridShowsTheVaultsItemsAndSelectionFillsThePreview()
        {
            Erp.WizardScript.OnUiThread(() =>
            {
                VaultStore store = VaultStore.Open("localhost", "Grid");
                ItemRevision pump = store.AddItem("200001", "Pump", "Centrifugal pump", "Assembly", "Each", null);
                ItemRevision impeller = store.AddItem("200002", "Impeller", "Cast impeller", "Part", "Each", null);
                store.AddItem("200003", "Seal", "Shaft seal", "Part", "Each", null);
                store.AddBomLink(pump.IterationID, impeller.IterationID, 1);
                Host host = StartHost("Grid");
                try
                {
                    host.Form.Show();
                    // Processes pending window messages so that showing the form, and then
                    // navigating to the item master, take effect before the grid is read.
                    Application.DoEvents();
                    Assert.NotNull(host.Form.FindLocation("IDS_ITEM_MASTER"));
                    Application.DoEvents();
                    DevExpress.XtraGrid.GridControl grid = Controls(host.Form.ViewControl.Control).OfType<DevExpress.XtraGrid.GridControl>().First();
                    DevExpress.XtraGrid.Views.Grid.GridView view = (DevExpress.XtraGrid.Views.Grid.GridView)grid.MainView;
                    // Row order is not relied on: the item names are sorted before the comparison.
                    string[] shown = Enumerable.Range(0, view.DataRowCount).Select(i => ((IExplorerObject)view.GetRow(i)).Name).OrderBy(n => n).ToArray();
                    Assert.Equal(new[] { "200001", "200002", "200003" }, shown);

                    // Selecting the pump puts the item preview in place, and its text boxes hold
                    // the title and the description.
                    host.Select("200001");
                    Assert.IsType<ItemPreviewTabControl>(host.Form.PreviewControl);
                    string[] texts = Controls(host.Form.PreviewControl.Control).OfType<TextBoxBase>().Select(t => t.Text).ToArray();
                    Assert.Contains("Pump", texts);
                    Assert.Contains("Centrifugal pump", texts);
                }
                finally
                {
                    // Runs even when an assertion fails, so the host is disposed, and then its
                    // form as well.
                    host.Dispose();
                    host.Form.Dispose();
                }
            });
        }

        /// <summary>
        /// Yields every descendant of root, each control before its own children, and leaves out
        /// root itself.
        /// </summary>
        static IEnumerable<Control> Controls(Control root)
        {
            foreach (Control child in root.Controls)
            {
                yield return child;
                foreach (Control c in Controls(child))
                    yield return c;
            }
        }
    }
}
