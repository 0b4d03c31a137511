// Navigation and the other item commands, run as the client shell stand-in runs them (by id on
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
    /// <summary>
    /// Each test seeds its own vault, named after the test, through VaultStore before Ui.Run signs
    /// the host in. All the work happens inside the body that Ui.Run runs on its window thread, and
    /// Ui.Run rethrows any failure from that body.
    /// </summary>
    public class NavigationTests
    {
        /// <summary>
        /// The item number is the Name of the selected explorer object; the assertions compare it
        /// with the numbers given to AddItem.
        /// </summary>
        static IExplorerObject Selected(Host host) { return host.Form.ViewControl.SelectionSet.GetSingleSelection(); }

        /// <summary>
        /// A sent link must select its item again, and a link to an item that does not exist must
        /// only show a message.
        /// </summary>
        [Fact]
        public void SentLinkOpensTheItemAgain()
        {
            VaultStore store = VaultStore.Open("localhost", "SendUrl");
            store.AddItem("300001", "Gear", "Spur gear", "Part", "Each", null);
            store.AddItem("300002", "Shaft", "Drive shaft", "Part", "Each", null);
            Ui.Run("SendUrl", host =>
            {
                // Message boxes are answered OK from here on, and this list keeps filling as more
                // boxes appear, so the later count also covers what OpenUrl shows.
                List<string> shown = Ui.AnswerMessages(DialogResult.OK);
                host.Form.FindLocation("IDS_ITEM_MASTER");
                host.Select("300002");
                Assert.True(host.Form.RunCommand("Item.SendUrl"));
                string link = Clipboard.GetText();
                Assert.Contains("ObjectId=300002", link);
                // Exactly one message was shown by the command, and it carries the same link that
                // was put on the clipboard.
                Assert.Contains(link, shown.Single());

                // Moving the selection away first means the link has to bring it back; otherwise
                // the next assertion would pass without the link doing anything.
                host.Select("300001");
                host.OpenUrl(link);
                Assert.Equal("300002", Selected(host).Name);
                // 399999 was never added, so this link points nowhere: the count of 2 is the
                // command's message plus one for the missing item, and no exception is expected.
                host.OpenUrl(link.Replace("300002", "399999"));
                Assert.Equal(2, shown.Count);
            });
        }

        /// <summary>
        /// A shortcut made on one item must select that item again after the selection has moved.
        /// </summary>
        [Fact]
        public void ShortcutGoesBackToTheItem()
        {
            VaultStore store = VaultStore.Open("localhost", "Shortcut");
            store.AddItem("301001", "Housing", "Pump housing", "Part", "Each", null);
            store.AddItem("301002", "Cover", "Housing cover", "Part", "Each", null);
            Ui.Run("Shortcut", host =>
            {
                host.Form.FindLocation("IDS_ITEM_MASTER");
                // The count is taken before the command so that the check below proves exactly one
                // shortcut was added; Last() relies on the new one being appended.
                int before = ExplorerApp.ShortcutMgr.Shortcuts.Count;
                host.Select("301001");
                Assert.True(host.Form.RunCommand("Item.CreateShortcut"));
                Connectivity.Explorer.Framework.ShortcutMgr.Shortcut shortcut = ExplorerApp.ShortcutMgr.Shortcuts.Last();
                Assert.Equal(before + 1, ExplorerApp.ShortcutMgr.Shortcuts.Count);

                host.Select("301002");
                // The selection is on 301002 here, so a true result alone is not enough: the item
                // check that follows proves the shortcut moved it back.
                Assert.True(shortcut.Select(null));
                Assert.Equal("301001", Selected(host).Name);
            });
        }

        /// <summary>
        /// Valve has a primary file; seal is already leased to the remote site, with an ownership
        /// record that ends one day from now.
        /// </summary>
        [Fact]
        public void OwnershipOfAnItemAndItsFileGoesToAnotherSiteButNotOfOneLeasedThere()
        {
            VaultStore store = VaultStore.Open("localhost", "Ownership");
            ItemRevision valve = store.AddItem("302001", "Valve", "Check valve", "Part", "Each", null);
            ItemRevision seal = store.AddItem("302002", "Seal", "Valve seal", "Part", "Each", null);
            FileVersion model = store.AddFile("$/Valves", "Valve.ipt", 2048);
            store.AddItemFileLink(valve.IterationID, model.Id, ItemFileLinkType.PRIMARY);
            // The remote workgroup gets a fresh id from the store and is added to its workgroups
            // so the assign dialog can offer it.
            Wkgrp remote = new Wkgrp { Id = store.NewId(), Name = "Remote" };
            store.Workgroups.Add(remote);
            // This entry is the lease: it already belongs to the remote workgroup and expires in
            // one day.
            store.Ownership[seal.MasterID] = new EntOwn { EntId = seal.MasterID, WkgrpId = remote.Id, ExpDate = DateTime.Now.AddDays(1) };
            Ui.Run("Ownership", host =>
            {
                host.Form.FindLocation("IDS_ITEM_MASTER");
                host.Select("302001");
                ExplorerSelectionContainer selection = (ExplorerSelectionContainer)host.Form.ViewControl.SelectionSet;
                // With SelectOption.Add the seal joins the valve in the selection, so the command
                // works on two items, one leased and one not.
                selection.Add(new ItemRevisionExplorerObject(ItemServices.Instance.GetTipItemRevision(host.Connection, seal.MasterID)), ExplorerSelectionContainer.SelectOption.Add);
                DataTable report = null;
                // The progress dialog may be gone before it is seen: the status dialog is known by its type.
                Action<Form> status = shown =>
                {
                    // This action is queued twice after the assign step, so it takes whichever
                    // dialogs open next; a form of another type is skipped, and only the status
                    // dialog yields the report.
                    if (!(shown is Connectivity.ClientShared.Doc.Presentation.API.Dialogs.ManageOwnershipStatusDialog))
                        return;
                    // The status grid must be the only one in the dialog; its DataTable is kept
                    // and its "Entity" column is read after the command.
                    report = (DataTable)Ui.All(shown).OfType<DataGridView>().Single().DataSource;
                    shown.Close();
                };
                // Dialogs answers modal dialogs in the order they open: first the assign dialog,
                // then up to two more for the status. Disposing it at the end of the using
                // rethrows any failure from a step.
                using (new Dialogs(
                    assign =>
                    {
                        CheckedListBox entities = Ui.All(assign).OfType<CheckedListBox>().Single();
                        for (int i = 0; i < entities.Items.Count; i++)
                            entities.SetItemChecked(i, true);
                        // The second entry of the combo must be the remote workgroup, because
                        // every ownership record is checked against remote.Id below.
                        Ui.All(assign).OfType<ComboBox>().Single().SelectedIndex = 1;
                        // Setting DialogResult ends the modal loop of the assign dialog with OK.
                        assign.DialogResult = DialogResult.OK;
                    },
                    status, status))
                {
                    Assert.True(host.Form.RunCommand("Item.ManageOwnership"));
                }

                // Only the valve and its linked file are reported; the leased seal is left out,
                // although it was checked in the list.
                Assert.Equal(new[] { "302001", "Valve.ipt" }, report.Rows.Cast<DataRow>().Select(r => (string)r["Entity"]).ToArray());
                // Ownership is read back from the replication service for all three entities: the
                // valve, its file and the seal.
                EntOwn[] owns = ReplicationServiceMethods.GetOwnershipByEntityId(host.Connection, new[] { valve.MasterID, model.MasterId, seal.MasterID });
                Assert.All(owns, o => Assert.Equal(remote.Id, o.WkgrpId));
                // The seal's expiry was set one day ahead; staying under two days shows the
                // command did not renew the lease.
                Assert.True(owns.Single(o => o.EntId == seal.MasterID).ExpDate < DateTime.Now.AddDays(2));
                // The valve's new ownership expires more than 30 minutes ahead.
                Assert.True(owns.Single(o => o.EntId == valve.MasterID).ExpDate > DateTime.Now.AddMinutes(30));
            });
        }

        /// <summary>
        /// Picks the command from the menu of the file's row in the associated files of the previewed
        /// item: right click, the command, then the menu closes (the files control stops being active).
        /// </summary>
        static bool RunOnFile(Host host, string fileName, string command)
        {
            // The files control in the preview shows the associated files of the item selected in
            // the host.
            ItemAssocFilesControl files = Ui.All(host.Form.PreviewControl.Control).OfType<ItemAssocFilesControl>().Single();
            DevExpress.XtraGrid.GridControl grid = Ui.All(files).OfType<DevExpress.XtraGrid.GridControl>().Single();
            DevExpress.XtraGrid.Views.Grid.GridView view = (DevExpress.XtraGrid.Views.Grid.GridView)grid.MainView;
            // The file's row is found by name; Single throws if no row or more than one row has
            // that name.
            Ui.RightClick(grid, Enumerable.Range(0, view.DataRowCount).Single(r => ((FileAssociationExplorerObject)view.GetRow(r)).FileAssociation.FileName == fileName));
            try
            {
                return host.Form.RunCommand(command);
            }
            finally
            {
                // This runs whether the command returns or throws, so the files control does not
                // stay active for the commands that follow.
                ExplorerApp.Application.ActiveControlManager.RemoveControl(files);
            }
        }

        /// <summary>
        /// A file with two associated items offers both in a picker, while a file with one item
        /// goes to it without any dialog.
        /// </summary>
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
            // Valve.ipt is primary for the valve and secondary for the kit, so it has two items;
            // Kit.iam belongs only to the kit, and the gasket has no file.
            store.AddItemFileLink(kit.IterationID, valveModel.Id, ItemFileLinkType.SECONDARY);
            Ui.Run("GoToItem", host =>
            {
                host.Form.FindLocation("IDS_ITEM_MASTER");
                host.Select("303002");
                // Any message box would land in this list, which must still be empty at the end.
                List<string> shown = Ui.AnswerMessages(DialogResult.OK);
                List<string> offered = null;
                using (new Dialogs(links =>
                {
                    var view = Ui.Get<DevExpress.XtraGrid.Views.Grid.GridView>(links, "m_gridView");
                    // The names are sorted so the assertion does not depend on the grid's row
                    // order.
                    offered = Enumerable.Range(0, view.DataRowCount).Select(r => ((IExplorerObject)view.GetRow(r)).Name).OrderBy(n => n).ToList();
                    // Single requires exactly one row for 303001; focusing it is what the OK
                    // button then goes to.
                    view.FocusedRowHandle = Enumerable.Range(0, view.DataRowCount).Single(r => ((IExplorerObject)view.GetRow(r)).Name == "303001");
                    Ui.Click(links, "m_btnOK");
                }))
                {
                    // The kit (303002) is selected, so Valve.ipt is picked from the kit's own
                    // files.
                    Assert.True(RunOnFile(host, "Valve.ipt", "Item.GoToAssociatedItem"));
                }
                // The picker offers both owners of the file, including the kit that is selected.
                Assert.Equal(new[] { "303001", "303002" }, offered);
                Assert.Equal("303001", Selected(host).Name);

                host.Select("303003");
                // Selecting the gasket first makes this a real change of selection back to the
                // kit.
                host.Select("303002");
                // No Dialogs is active here, so a picker opening would never be answered and
                // Ui.Run would time out; a true result therefore means it went straight to the
                // item.
                Assert.True(RunOnFile(host, "Kit.iam", "Item.GoToAssociatedItem"));
                Assert.Empty(shown);
                Assert.Equal("303002", Selected(host).Name);
            });
        }

        /// <summary>
        /// Viewing a DWF file of an item must use the vault's active custom watermark, with its
        /// text and colour.
        /// </summary>
        [Fact]
        public void FileOfAnItemIsViewedWithTheItemsWatermark()
        {
            VaultStore store = VaultStore.Open("localhost", "ViewFile");
            ItemRevision bracket = store.AddItem("304001", "Bracket", "Wall bracket", "Part", "Each", null);
            FileVersion drawing = store.AddFile("$/Brackets", "Bracket.dwf", 1024);
            store.AddItemFileLink(bracket.IterationID, drawing.Id, ItemFileLinkType.PRIMARY);
            store.DwfWatermarking = true;
            // The watermark of Type 1 must be unique; it is made active with the text DRAFT and
            // red 200.
            WatermarkingParameter custom = store.Watermarks.Single(w => w.Type == 1);
            custom.Active = true;
            custom.FreeTextArray = new[] { "DRAFT" };
            custom.Red = 200;
            Ui.Run("ViewFile", host =>
            {
                host.Form.FindLocation("IDS_ITEM_MASTER");
                host.Select("304001");
                Assert.True(RunOnFile(host, "Bracket.dwf", "Item.ViewInWindow"));
                // The viewer window is found by its title, which must be the file name.
                Form viewer = Application.OpenForms.Cast<Form>().Single(f => f.Text == "Bracket.dwf");
                Label watermark = (Label)viewer.Controls["Watermark"];
                Assert.Equal("DRAFT", watermark.Text);
                // 200 is the Red value set on the watermark above.
                Assert.Equal(200, watermark.ForeColor.R);
            });
        }

        /// <summary>
        /// A BOM row's attachments must be listed with their folders.
        /// </summary>
        [Fact]
        public void GoToFolderListsTheFoldersOfABomRowsAttachments()
        {
            VaultStore store = VaultStore.Open("localhost", "GoToFolder");
            // The reference designator property is defined in the vault before the host signs in.
            store.AddPropertyDefinition("ITEMRDES", "RefDes", "Reference Designator", Connectivity.Request.Foundation.Currency.PropertyDefinition.EDataType.String, false, true);
            ItemRevision pump = store.AddItem("305001", "Pump", "Pump unit", "Assembly", "Each", null);
            ItemRevision motor = store.AddItem("305002", "Motor", "Drive motor", "Part", "Each", null);
            store.AddBomLink(pump.IterationID, motor.IterationID, 1);
            // The PDF is linked TERTIARY to the motor, the pump's only BOM child, so its folder is
            // the one expected in the list.
            store.AddItemFileLink(motor.IterationID, store.AddFile("$/Specs/Motors", "Motor.pdf", 100).Id, ItemFileLinkType.TERTIARY);
            Ui.Run("GoToFolder", host =>
            {
                host.Form.FindLocation("IDS_ITEM_MASTER");
                host.Select("305001");
                host.SelectPreviewTab("Bom Page");
                ItemRevBomControl bom = Ui.All(host.Form.PreviewControl.Control).OfType<ItemRevBomControl>().Single();
                // The rows of the reference designator view are the BOM's item instances (the command's objects).
                DevExpress.XtraEditors.ImageComboBoxEdit structure = Ui.Get<DevExpress.XtraEditors.ImageComboBoxEdit>(bom, "m_structureComboBox");
                CheckBox refDes = Ui.Get<CheckBox>(bom, "m_showRefDesCheckBox");
                structure.SelectedIndex = 1;
                refDes.Checked = true;
                // The control's own flag must follow the checkbox, or the grid would not show the
                // reference designator rows.
                Assert.True(bom.ShowRefDesChecked);
                DevExpress.XtraGrid.GridControl grid = Ui.Get<DevExpress.XtraGrid.GridControl>(bom, "m_ItemRevBomGridControl");
                grid.Focus();
                ((DevExpress.XtraGrid.Views.Grid.GridView)grid.MainView).FocusedRowHandle = 0;
                Ui.RightClick(grid, 0);
                List<string> folders = null;
                using (new Dialogs(shown =>
                {
                    // The folder dialog's single list box is read as strings, and then the dialog
                    // is closed.
                    folders = Ui.All(shown).OfType<ListBox>().Single().Items.Cast<string>().ToList();
                    shown.Close();
                }))
                {
                    Assert.True(host.Form.RunCommand("Item.GoToFolder"));
                }
                // Each entry is the file name, two spaces, then its folder.
                Assert.Equal(new[] { "Motor.pdf  $/Specs/Motors" }, folders);
                // The add-in keeps its preview for the next window of the process: back to the plain view.
                refDes.Checked = false;
                // This undoes the changes in reverse order before going back to the first preview
                // tab.
                structure.SelectedIndex = 0;
                host.SelectPreviewTab("0");
            });
        }
    
        /// <summary>
        /// Find in the item form searches items and sets the one picked as the item the BOM is
        /// compared with.
        /// </summary>
        [Fact]
        public void FindInTheItemFormPicksTheItemToCompareTheBomWith()
        {
            VaultStore store = VaultStore.Open("localhost", "Find");
            ItemRevision pump = store.AddItem("306001", "Pump", "Pump unit", "Assembly", "Each", null);
            store.AddBomLink(pump.IterationID, store.AddItem("306002", "Motor", "Drive motor", "Part", "Each", null).IterationID, 1);
            // Both pump titles contain "Pump" but the motor's title does not, so the search should
            // find two items.
            store.AddItem("306003", "Pump, old", "Earlier pump unit", "Assembly", "Each", null);
            Ui.Run("Find", host =>
            {
                host.Form.FindLocation("IDS_ITEM_MASTER");
                host.Select("306001");
                List<string> found = null;
                object compareWith = null;
                // The edit step clicks Find, which opens the search dialog modally inside that
                // step; the timer still ticks there and hands the search dialog to the second
                // step. ClickBar then returns and the edit step reads the compare value.
                using (new Dialogs(
                    edit =>
                    {
                        TabPage bomPage = Ui.All(edit).OfType<TabPage>().Single(p => p.Text == "Bom Page");
                        ((TabControl)bomPage.Parent).SelectedTab = bomPage;
                        Ui.ClickBar(edit, "Find");
                        CommandManager commands = Ui.Get<CommandManager>(edit, "m_commandManager");
                        // The compare editor's EditValue holds the number of the item picked in
                        // the search.
                        compareWith = ((DevExpress.XtraBars.BarEditItem)commands.FindBarItem("ItemEdit.BomCompareEditor")).EditValue;
                        // Cancel closes the item form without saving.
                        edit.DialogResult = DialogResult.Cancel;
                    },
                    search =>
                    {
                        Ui.Type(search, "m_searchText", "Pump");
                        Ui.All(search).OfType<Button>().Single(b => b.Text == "Find Now").PerformClick();
                        ListView results = Ui.Get<ListView>(search, "m_results");
                        found = results.Items.Cast<ListViewItem>().Select(i => i.Text).OrderBy(n => n).ToList();
                        // Selecting 306003 and closing with OK is what sets the compare item.
                        results.Items.Cast<ListViewItem>().Single(i => i.Text == "306003").Selected = true;
                        search.DialogResult = DialogResult.OK;
                    }))
                {
                    Assert.True(host.Form.RunCommand("Item.Edit"));
                }
                // Only the two pumps match the search; the motor does not.
                Assert.Equal(new[] { "306001", "306003" }, found);
                Assert.Equal("306003", compareWith);
            });
        }

        /// <summary>
        /// Paste must fill the title box but be refused in the item number box.
        /// </summary>
        [Fact]
        public void PasteGoesIntoTheItemFormsTextBoxButNotIntoAReadOnlyOne()
        {
            VaultStore store = VaultStore.Open("localhost", "Paste");
            ItemRevision valve = store.AddItem("307001", "Valve", "Check valve", "Part", "Each", null);
            Ui.Run("Paste", host =>
            {
                host.Form.FindLocation("IDS_ITEM_MASTER");
                host.Select("307001");
                // It starts true, so the false asserted later can only come from the paste command
                // itself.
                bool pastedIntoNumber = true;
                using (new Dialogs(edit =>
                {
                    Clipboard.SetText("Check valve, brass");
                    GeneralControl general = Ui.All(edit).OfType<GeneralControl>().Single();
                    general.ActiveControl = Ui.Get<TextBox>(general, "m_txtItemNumber");
                    // With the item number box active the paste is refused, and this returns
                    // false.
                    pastedIntoNumber = host.Form.RunCommand("ItemEdit.Paste");
                    TextBox title = Ui.Get<TextBox>(general, "m_txtItemTitle");
                    general.ActiveControl = title;
                    // Everything is selected so the clipboard text replaces "Check valve";
                    // otherwise it would be inserted into it and the saved title would differ.
                    title.SelectAll();
                    Assert.True(host.Form.RunCommand("ItemEdit.Paste"));
                    // Save and Close writes the item, and the title is then read back from the
                    // server as the tip revision.
                    Ui.ClickBar(edit, "Save and Close");
                }))
                {
                    Assert.True(host.Form.RunCommand("Item.Edit"));
                }
                Assert.False(pastedIntoNumber);
                Assert.Equal("Check valve, brass", ItemServices.Instance.GetTipItemRevision(host.Connection, valve.MasterID).Title);
            });
        }
    
        /// <summary>
        /// Print in the item form is refused on the revision history page and asks for a printer on
        /// the General page.
        /// </summary>
        [Fact]
        public void PrintRunsWhereTheItemFormsPagePrintsAndAsksForThePrinter()
        {
            VaultStore store = VaultStore.Open("localhost", "Print");
            ItemRevision impeller = store.AddItem("308001", "Impeller", "Closed impeller", "Part", "Each", null);
            store.AddItemFileLink(impeller.IterationID, store.AddFile("$/Pump", "Impeller.ipt", 400).Id, ItemFileLinkType.PRIMARY);
            store.AddItemFileLink(impeller.IterationID, store.AddFile("$/Pump", "Impeller.pdf", 90).Id, ItemFileLinkType.TERTIARY);
            Ui.Run("Print", host =>
            {
                host.Form.FindLocation("IDS_ITEM_MASTER");
                host.Select("308001");
                Ui.AnswerMessages(DialogResult.OK);
                bool printedHistory = true;
                // The variable is declared outside the using so that the names of the opened
                // dialogs can still be read after Dispose.
                Dialogs dialogs;
                using (dialogs = new Dialogs(
                    edit =>
                    {
                        // The General page's file grid (which it prints): kind, link type, icon, name and version of each file.
                        DevExpress.XtraGrid.Views.Grid.GridView files = Ui.All(edit).OfType<ItemAssocFilesControl>().Single().View;
                        // Each row joins its visible cell values with "|": the .ipt is a primary
                        // composition file and the .pdf an attachment with a blank link type, both
                        // at version 1.
                        Assert.Equal(new[] { "AssocFileTypeComposition|AssocFileLinkTypePrimary|.ipt|Impeller.ipt|1", "AssocFileTypeAttachment|AssocFileLinkTypeBlank|.pdf|Impeller.pdf|1" },
                            Enumerable.Range(0, files.RowCount).Select(r => string.Join("|", files.VisibleColumns.Cast<DevExpress.XtraGrid.Columns.GridColumn>().Select(c => files.GetRowCellValue(r, c)))));
                        // The parent of the first tab page is taken to be the form's only tab
                        // control.
                        TabControl tabs = Ui.All(edit).OfType<TabPage>().First().Parent as TabControl;
                        tabs.SelectedTab = tabs.TabPages.Cast<TabPage>().Single(p => p.Text == "Rev History Page");
                        // Printing from the revision history page is refused and returns false.
                        printedHistory = host.Form.RunCommand("ItemEdit.Print");
                        tabs.SelectedIndex = 0;
                        // Back on the General page, printing opens the printer dialog, which the
                        // second step answers with OK.
                        Assert.True(host.Form.RunCommand("ItemEdit.Print"));
                        edit.DialogResult = DialogResult.Cancel;
                    },
                    printer => printer.DialogResult = DialogResult.OK))
                {
                    Assert.True(host.Form.RunCommand("Item.Edit"));
                }
                Assert.False(printedHistory);
                // The General page prints the item: the printer is asked for (this machine has none to print on).
                Assert.Equal(new[] { "EditCreateForm", "DialogForm" }, dialogs.Opened);
            });
        }
    }
}
