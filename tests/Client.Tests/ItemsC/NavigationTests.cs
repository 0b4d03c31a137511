// Job 7: navigation and the other item commands, run as the client shell stand-in runs them (by id on
// the selection) over items made in a vault of the test's own, read back through the client stand-in.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Connectivity.WebServices;
using Connectivity.Client;
using Connectivity.Explorer.Framework;
using Connectivity.Explorer.Item;
using Connectivity.Proxies.Replication;
using Connectivity.Services.Document;
using Connectivity.Services.Item;
using ExplorerHost;
using Xunit;

namespace Client.Tests.ItemsC
{
    public class NavigationTests
    {
        static IExplorerObject Selected(Host host) { return host.Form.ViewControl.SelectionSet.GetSingleSelection(); }

        [Fact]
        public void SentLinkOpensTheItemAgain()
        {
            VaultStore store = VaultStore.Open("localhost", "SendUrl");
            store.AddItem("300001", "Gear", "Spur gear", "Part", "Each", null);
            store.AddItem("300002", "Shaft", "Drive shaft", "Part", "Each", null);
            Ui.Run("SendUrl", host =>
            {
                List<string> shown = Ui.AnswerMessages(DialogResult.OK);
                host.Form.FindLocation("IDS_ITEM_MASTER");
                host.Select("300002");
                Assert.True(host.Form.RunCommand("Item.SendUrl"));
                string link = Clipboard.GetText();
                Assert.Contains("ObjectId=300002", link);
                Assert.Contains(link, shown.Single());

                host.Select("300001");
                host.OpenUrl(link);
                Assert.Equal("300002", Selected(host).Name);
                host.OpenUrl(link.Replace("300002", "399999"));
                Assert.Equal(2, shown.Count);
            });
        }

        [Fact]
        public void ShortcutGoesBackToTheItem()
        {
            VaultStore store = VaultStore.Open("localhost", "Shortcut");
            store.AddItem("301001", "Housing", "Pump housing", "Part", "Each", null);
            store.AddItem("301002", "Cover", "Housing cover", "Part", "Each", null);
            Ui.Run("Shortcut", host =>
            {
                host.Form.FindLocation("IDS_ITEM_MASTER");
                int before = ExplorerApp.ShortcutMgr.Shortcuts.Count;
                host.Select("301001");
                Assert.True(host.Form.RunCommand("Item.CreateShortcut"));
                Connectivity.Explorer.Framework.ShortcutMgr.Shortcut shortcut = ExplorerApp.ShortcutMgr.Shortcuts.Last();
                Assert.Equal(before + 1, ExplorerApp.ShortcutMgr.Shortcuts.Count);

                host.Select("301002");
                Assert.True(shortcut.Select(null));
                Assert.Equal("301001", Selected(host).Name);
            });
        }

        [Fact]
        public void OwnershipOfAnItemAndItsFileGoesToAnotherSiteButNotOfOneLeasedThere()
        {
            VaultStore store = VaultStore.Open("localhost", "Ownership");
            ItemRevision valve = store.AddItem("302001", "Valve", "Check valve", "Part", "Each", null);
            ItemRevision seal = store.AddItem("302002", "Seal", "Valve seal", "Part", "Each", null);
            FileVersion model = store.AddFile("$/Valves", "Valve.ipt", 2048);
            store.AddItemFileLink(valve.IterationID, model.Id, ItemFileLinkType.PRIMARY);
            Wkgrp remote = new Wkgrp { Id = store.NewId(), Name = "Remote" };
            store.Workgroups.Add(remote);
            store.Ownership[seal.MasterID] = new EntOwn { EntId = seal.MasterID, WkgrpId = remote.Id, ExpDate = DateTime.Now.AddDays(1) };
            Ui.Run("Ownership", host =>
            {
                host.Form.FindLocation("IDS_ITEM_MASTER");
                host.Select("302001");
                ExplorerSelectionContainer selection = (ExplorerSelectionContainer)host.Form.ViewControl.SelectionSet;
                selection.Add(new ItemRevisionExplorerObject(ItemServices.Instance.GetTipItemRevision(host.Connection, seal.MasterID)), ExplorerSelectionContainer.SelectOption.Add);
                DataTable report = null;
                using (new Dialogs(
                    assign =>
                    {
                        CheckedListBox entities = Ui.All(assign).OfType<CheckedListBox>().Single();
                        for (int i = 0; i < entities.Items.Count; i++)
                            entities.SetItemChecked(i, true);
                        Ui.All(assign).OfType<ComboBox>().Single().SelectedIndex = 1;
                        assign.DialogResult = DialogResult.OK;
                    },
                    progress => { },
                    status =>
                    {
                        report = (DataTable)Ui.All(status).OfType<DataGridView>().Single().DataSource;
                        status.Close();
                    }))
                {
                    Assert.True(host.Form.RunCommand("Item.ManageOwnership"));
                }

                Assert.Equal(new[] { "302001", "Valve.ipt" }, report.Rows.Cast<DataRow>().Select(r => (string)r["Entity"]).ToArray());
                EntOwn[] owns = ReplicationServiceMethods.GetOwnershipByEntityId(host.Connection, new[] { valve.MasterID, model.MasterId, seal.MasterID });
                Assert.All(owns, o => Assert.Equal(remote.Id, o.WkgrpId));
                Assert.True(owns.Single(o => o.EntId == seal.MasterID).ExpDate < DateTime.Now.AddDays(2));
                Assert.True(owns.Single(o => o.EntId == valve.MasterID).ExpDate > DateTime.Now.AddMinutes(30));
            });
        }
            /// <summary>
        /// Picks the command from the menu of the file's row in the associated files of the previewed
        /// item: right click, the command, then the menu closes (the files control stops being active).
        /// </summary>
        static bool RunOnFile(Host host, string fileName, string command)
        {
            ItemAssocFilesControl files = Ui.All(host.Form.PreviewControl.Control).OfType<ItemAssocFilesControl>().Single();
            DevExpress.XtraGrid.GridControl grid = Ui.All(files).OfType<DevExpress.XtraGrid.GridControl>().Single();
            DevExpress.XtraGrid.Views.Grid.GridView view = (DevExpress.XtraGrid.Views.Grid.GridView)grid.MainView;
            Ui.RightClick(grid, Enumerable.Range(0, view.DataRowCount).Single(r => ((FileAssociationExplorerObject)view.GetRow(r)).FileAssociation.FileName == fileName));
            try
            {
                return host.Form.RunCommand(command);
            }
            finally
            {
                ExplorerApp.Application.ActiveControlManager.RemoveControl(files);
            }
        }

        [Fact]
        public void GoToAssociatedItemFromAFileOfAnItemAndPickOfSeveral()
        {
            VaultStore store = VaultStore.Open("localhost", "GoToItem");
            ItemRevision valve = store.AddItem("303001", "Valve", "Check valve", "Part", "Each", null);
            ItemRevision kit = store.AddItem("303002", "Valve Kit", "Valve with seals", "Assembly", "Each", null);
            store.AddItem("303003", "Gasket", "Flat gasket", "Part", "Each", null);
            FileVersion valveModel = store.AddFile("$/Valves", "Valve.ipt", 2048);
            FileVersion kitModel = store.AddFile("$/Valves", "Kit.iam", 4096);
            store.AddItemFileLink(valve.IterationID, valveModel.Id, ItemFileLinkType.PRIMARY);
            store.AddItemFileLink(kit.IterationID, kitModel.Id, ItemFileLinkType.PRIMARY);
            store.AddItemFileLink(kit.IterationID, valveModel.Id, ItemFileLinkType.SECONDARY);
            Ui.Run("GoToItem", host =>
            {
                host.Form.FindLocation("IDS_ITEM_MASTER");
                host.Select("303002");
                List<string> shown = Ui.AnswerMessages(DialogResult.OK);
                List<string> offered = null;
                using (new Dialogs(links =>
                {
                    var view = Ui.Get<DevExpress.XtraGrid.Views.Grid.GridView>(links, "m_gridView");
                    offered = Enumerable.Range(0, view.DataRowCount).Select(r => ((IExplorerObject)view.GetRow(r)).Name).OrderBy(n => n).ToList();
                    view.FocusedRowHandle = Enumerable.Range(0, view.DataRowCount).Single(r => ((IExplorerObject)view.GetRow(r)).Name == "303001");
                    Ui.Click(links, "m_btnOK");
                }))
                {
                    Assert.True(RunOnFile(host, "Valve.ipt", "Item.GoToAssociatedItem"));
                }
                Assert.Equal(new[] { "303001", "303002" }, offered);
                Assert.Equal("303001", Selected(host).Name);

                host.Select("303003");
                host.Select("303002");
                Assert.True(RunOnFile(host, "Kit.iam", "Item.GoToAssociatedItem"));
                Assert.Empty(shown);
                Assert.Equal("303002", Selected(host).Name);
            });
        }

        [Fact]
        public void FileOfAnItemIsViewedWithTheItemsWatermark()
        {
            VaultStore store = VaultStore.Open("localhost", "ViewFile");
            ItemRevision bracket = store.AddItem("304001", "Bracket", "Wall bracket", "Part", "Each", null);
            FileVersion drawing = store.AddFile("$/Brackets", "Bracket.dwf", 1024);
            store.AddItemFileLink(bracket.IterationID, drawing.Id, ItemFileLinkType.PRIMARY);
            store.DwfWatermarking = true;
            WatermarkingParameter custom = store.Watermarks.Single(w => w.Type == 1);
            custom.Active = true;
            custom.FreeTextArray = new[] { "DRAFT" };
            custom.Red = 200;
            Ui.Run("ViewFile", host =>
            {
                host.Form.FindLocation("IDS_ITEM_MASTER");
                host.Select("304001");
                Assert.True(RunOnFile(host, "Bracket.dwf", "Item.ViewInWindow"));
                Form viewer = Application.OpenForms.Cast<Form>().Single(f => f.Text == "Bracket.dwf");
                Label watermark = (Label)viewer.Controls["Watermark"];
                Assert.Equal("DRAFT", watermark.Text);
                Assert.Equal(200, watermark.ForeColor.R);
            });
        }
    }
}
