// Items add-in: files to items (assign items from files, update items from their files),
// run from the shell's folder view and item master through the commands the add-in binds, and read
// back from the vault.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Connectivity.Client;
using Connectivity.Explorer.Framework;
using Connectivity.Explorer.Item;
using Connectivity.Services.Document;
using Connectivity.Services.Item;
using Xunit;

namespace Client.Tests.ItemsB
{
    /// <summary>
    /// Creates items from files with their BOM, and updates an item from a newer version of its
    /// file. It also attaches files to an item, changes their link types, and attaches a property
    /// in the item form. Every result is read back from the vault's links.
    /// </summary>
    public class FileJobTests
    {
        /// <summary>Goes through the assign/update wizard to its end; any other dialog is noted and closed with OK.</summary>
        static Action<Form> Wizard(List<string> others)
        {
            // On each look at a wizard page, clicks whichever of Next, find duplicates or Finish
            // is visible and enabled. A wizard page with none of these falls through and is
            // recorded like any other dialog.
            return dialog =>
            {
                if (dialog is WizardDialog && Shell.Click(dialog, "Next >", "IDS_ASSIGNITEMS_WIZARD_FINDDUPLICATES_NEXTBUTTON_TEXT", "IDS_ASSIGNITEMS_WIZARD_FINISH"))
                    return;
                // Records the type name and title, so an empty list proves only wizard pages were
                // shown.
                others.Add(dialog.GetType().Name + ": " + dialog.Text);
                // Setting DialogResult closes the modal dialog as if OK had been pressed.
                dialog.DialogResult = DialogResult.OK;
            };
        }

        /// <summary>
        /// Maps each child's title to its usage for links from that parent iteration. ToDictionary
        /// throws if two children share a title.
        /// </summary>
        static Dictionary<string, double> Bom(VaultStore store, ItemRevision parent)
        {
            return store.BomLinks.Where(l => l.ParentItemIterationID == parent.IterationID)
                .ToDictionary(l => store.FindIteration(l.ChildItemIterationID).Title, l => l.Usage);
        }

        /// <summary>
        /// Single throws unless the iteration has exactly one primary file link.
        /// </summary>
        static long PrimaryFile(VaultStore store, ItemRevision item)
        {
            return store.ItemFileLinks.Single(l => l.ItemIterationID == item.IterationID && l.Type == ItemFileLinkType.PRIMARY).FileIterationID;
        }

        [Fact]
        public void FilesBecomeItemsWithTheirBomAndAnItemFollowsANewVersionOfItsFileButNotWhenReleased()
        {
            // Declared outside fill so the body can compare ids with them.
            FileVersion pumpFile = null, casingFile = null;
            ItemRevision casing = null;
            Shell.Run("ItemsB.Promote", store =>
            {
                pumpFile = store.AddFile("$/Pump", "Pump.iam", 1000);
                FileVersion impeller = store.AddFile("$/Pump", "Impeller.ipt", 400);
                FileVersion seal = store.AddFile("$/Pump", "Seal.ipt", 100);
                // Pump.iam depends on the impeller twice and the seal once. The expected BOM
                // {Impeller 2, Seal 1} shows the repeated dependency counted as usage.
                foreach (FileVersion used in new[] { impeller, impeller, seal })
                    store.FileDependencies.Add(new KeyValuePair<long, long>(pumpFile.Id, used.Id));
                // Casing already exists, linked to the first Casing.ipt version and released. The
                // second Casing.ipt version, size 320, is added after that link.
                casing = store.AddItem("700001", "Casing", "Cast casing", "Part", "Each", null);
                store.AddItemFileLink(casing.IterationID, store.AddFile("$/Pump", "Casing.ipt", 300).Id, ItemFileLinkType.PRIMARY);
                casing.LifecycleID = VaultStore.ReleasedStateId;
                casingFile = store.AddFile("$/Pump", "Casing.ipt", 320);
            }, (host, store) =>
            {
                List<string> others = new List<string>();
                // Selects Pump.iam in the "Pump" folder view, so the wizard starts from that file.
                Shell.Select(host, "Pump", "Pump.iam");
                Assert.True(Shell.Command(host, "Item.AssignFromFiles", Wizard(others)));
                Assert.Empty(others);
                // Single checks that the assignment created exactly one tip item titled Pump.
                ItemRevision pump = store.TipIterations().Single(i => i.Title == "Pump");
                Assert.Equal(new Dictionary<string, double> { { "Impeller", 2 }, { "Seal", 1 } }, Bom(store, pump));
                // The assembly file itself becomes the new item's primary file.
                Assert.Equal(pumpFile.Id, PrimaryFile(store, pump));
                // No pending iterations are left, so the wizard's work was committed.
                Assert.Empty(store.PendingIterations);

                ItemRevision impeller = store.TipIterations().Single(i => i.Title == "Impeller");
                // A newer Impeller.ipt version, added after the item was made, gives Update
                // something to follow.
                FileVersion impeller2 = store.AddFile("$/Pump", "Impeller.ipt", 420);
                Shell.Select(host, "IDS_ITEM_MASTER", impeller.ItemNumber);
                Assert.True(Shell.Command(host, "Item.Update", Wizard(others)));
                Assert.Empty(others);
                // Update made one new version, 2, whose primary link points at the newer file
                // version.
                ItemRevision updated = store.TipOf(impeller.MasterID);
                Assert.Equal(2, updated.VersionNumber);
                Assert.Equal(impeller2.Id, PrimaryFile(store, updated));

                // For the released Casing, the wizard raises RestrictionsDialog, which the handler
                // records and closes with OK. The tip iteration stays the same, so the released
                // item does not follow the newer file.
                Shell.Select(host, "Pump", "Casing.ipt");
                Assert.True(Shell.Command(host, "Item.AssignFromFiles", Wizard(others)));
                Assert.Equal(new[] { "RestrictionsDialog: IDS_UPDATE_RESTRICTIONS_DIALOG_TITLE" }, others);
                Assert.Equal(casing.IterationID, store.TipOf(casing.MasterID).IterationID);
            });
        }

        [Fact]
        public void FilesAreAttachedToAnItemTheirLinkTypeChangedAndAPropertyAttachedInTheItemForm()
        {
            ItemRevision valve = null;
            Shell.Run("ItemsB.Attach", store =>
            {
                valve = store.AddItem("710001", "Valve", "Ball valve", "Part", "Each", null);
                store.AddItemFileLink(valve.IterationID, store.AddFile("$/Valve", "Valve.ipt", 500).Id, ItemFileLinkType.PRIMARY);
                store.AddFile("$/Valve", "Valve.dwg", 200);
                store.AddFile("$/Valve", "Datasheet.pdf", 90);
                // Adds a Material property for items; the item form later offers it as attachable.
                store.AddPropertyDefinition("ITEM", "Material", "Material", Connectivity.Request.Foundation.Currency.PropertyDefinition.EDataType.String, false, true);
            }, (host, store) =>
            {
                Shell.Select(host, "IDS_ITEM_MASTER", "710001");
                // The shell's dialog steps: the attachment form's OK, with no DialogResult of its own, saves.
                Assert.True(ItemsA.Explorer.Command(host, "710001", "Item.Attachments", "Attach", "m_files=$/Valve/Valve.dwg;m_files=$/Valve/Datasheet.pdf;OK", "OK"));
                host.HandleDialogs();
                Assert.Empty(host.DialogErrors);
                ItemRevision tip = store.TipOf(valve.MasterID);
                // Both picked files become SECONDARY links on the new tip. The names are sorted,
                // so pick order does not matter.
                Assert.Equal(new[] { "Datasheet.pdf", "Valve.dwg" }, store.ItemFileLinks.Where(l => l.ItemIterationID == tip.IterationID && l.Type == ItemFileLinkType.SECONDARY)
                    .Select(l => store.FileVersions.First(f => f.Id == l.FileIterationID).Name).OrderBy(n => n).ToArray());

                // Holds IsAttached for Material before and after Add, as text.
                string[] attachable = null;
                bool edited = false;
                Assert.True(Shell.Command(host, "Item.Edit", dialog =>
                {
                    if (dialog is ModifyAttachedPropsForm)
                    {
                        // Material is offered, not attached yet; Add attaches it.
                        DevExpress.XtraGrid.Views.Grid.GridView view = (DevExpress.XtraGrid.Views.Grid.GridView)ItemsA.Explorer.All<DevExpress.XtraGrid.GridControl>(dialog).Single().MainView;
                        // First throws if Material is not among the grid's rows.
                        int row = Enumerable.Range(0, view.DataRowCount).First(r => (string)view.GetRowCellValue(r, "PropertyName") == "Material");
                        view.FocusedRowHandle = row;
                        attachable = new[] { view.GetRowCellValue(row, "IsAttached").ToString() };
                        Shell.Click(dialog, "Add Button");
                        attachable = attachable.Concat(new[] { view.GetRowCellValue(row, "IsAttached").ToString() }).ToArray();
                        // OK closes the properties dialog, and return keeps the item-form branch
                        // below from running for it.
                        dialog.DialogResult = DialogResult.OK;
                        return;
                    }
                    // Any dialog other than the two forms, such as a confirmation, gets Yes
                    // clicked and is then left.
                    if (!(dialog is EditCreateForm))
                        Shell.Click(dialog, "Yes");
                    // The item form can be handed over again on a later tick while it stays open.
                    // The edited flag makes its steps run once.
                    if (edited || !(dialog is EditCreateForm))
                        return;
                    edited = true;
                    // Runs from inside the form's handler. The timer hands the properties dialog
                    // this command opens to the same handler, which takes the first branch.
                    Assert.True(host.Form.RunCommand("Item.ModifyAttachedProperties"));
                    // The shell updates the form's toolbar while the form is the active control (Save and Close keeps that state for the file grid).
                    ExplorerCommand.CommandState state = new ExplorerCommand.CommandState();
                    // The returned state is not read; only the update pass on the form's command
                    // matters here.
                    ExplorerApp.Application.CommandConfiguration.FindCommand("ItemEdit.SaveAndClose").GetInstance().OnUpdate(ExplorerCommandContext.FromApplication(null), ref state);
                    ItemAssocFilesControl files = ItemsA.Explorer.All<ItemAssocFilesControl>(dialog).Single();
                    // Each right-click makes the grid, on that file's row, the target of the
                    // command that follows.
                    RightClick(files, "Valve.dwg");
                    Assert.True(host.Form.RunCommand("Item.StandardComponentFile"));
                    RightClick(files, "Datasheet.pdf");
                    Assert.True(host.Form.RunCommand("Item.DeleteFileLink"));
                    RightClick(files, "Valve.ipt");
                    // The primary file cannot be made secondary, so the command is not enabled and
                    // RunCommand returns false.
                    Assert.False(host.Form.RunCommand("Item.SecondaryFile"));
                    // The link changes are still unsaved in the control until Save and Close.
                    Assert.True(files.IsDirty());
                    ItemsA.Explorer.All<ToolStrip>(dialog).SelectMany(t => t.Items.Cast<ToolStripItem>()).First(i => i.Text == "Save and Close").PerformClick();
                }));
                tip = store.TipOf(valve.MasterID);
                // Valve.ipt stays primary and Valve.dwg became a standard component. Datasheet.pdf
                // is gone, its link deleted.
                Assert.Equal(new Dictionary<string, ItemFileLinkType> { { "Valve.ipt", ItemFileLinkType.PRIMARY }, { "Valve.dwg", ItemFileLinkType.STANDARD_COMPONENT } },
                    store.ItemFileLinks.Where(l => l.ItemIterationID == tip.IterationID).ToDictionary(l => store.FileVersions.First(f => f.Id == l.FileIterationID).Name, l => l.Type));
                // Material was not attached before Add and was attached after it.
                Assert.Equal(new[] { "False", "True" }, attachable);
            });
        }

        [Fact]
        public void AttachmentsOfAnItemInItsSecondRevisionStayWhenTheAttachmentFormIsConfirmed()
        {
            ItemRevision seal = null;
            Shell.Run("ItemsB.AttachRevB", store =>
            {
                // Revision A is released. Revision B is in work at version 2 and is the only
                // revision with the Datasheet.pdf secondary link.
                seal = store.AddItem("720001", "Seal", "Shaft seal", "Part", "Each", null);
                seal.LifecycleID = VaultStore.ReleasedStateId;
                seal.CreateDate = DateTime.Now.AddDays(-2);
                ItemRevision b = seal.Clone();
                b.IterationID = store.NewId();
                b.RevisionID = store.NewId();
                b.Revision = "B";
                b.VersionNumber = 2;
                b.LifecycleID = VaultStore.WorkInProgressStateId;
                b.CreateDate = DateTime.Now.AddDays(-1);
                seal.IsTip = false;
                store.ItemIterations.Add(b);
                store.AddItemFileLink(b.IterationID, store.AddFile("$/Seal", "Datasheet.pdf", 90).Id, ItemFileLinkType.SECONDARY);
            }, (host, store) =>
            {
                Shell.Select(host, "IDS_ITEM_MASTER", "720001");
                // Confirms the attachment form with OK and no changes.
                Assert.True(ItemsA.Explorer.Command(host, "720001", "Item.Attachments", "OK"));
                ItemRevision tip = store.TipOf(seal.MasterID);
                // Confirming made version 3, one past B's 2, and the datasheet link carried over
                // to it.
                Assert.Equal(3, tip.VersionNumber);
                Assert.Equal(new[] { "Datasheet.pdf" }, store.ItemFileLinks.Where(l => l.ItemIterationID == tip.IterationID)
                    .Select(l => store.FileVersions.First(f => f.Id == l.FileIterationID).Name).ToArray());
            });
        }

        /// <summary>
        /// Returns the data rows through GetRow in the view's row order, so an index here is a row
        /// handle there.
        /// </summary>
        static IEnumerable<object> Rows(DevExpress.XtraGrid.GridControl grid)
        {
            DevExpress.XtraGrid.Views.Grid.GridView view = (DevExpress.XtraGrid.Views.Grid.GridView)grid.MainView;
            return Enumerable.Range(0, view.DataRowCount).Select(view.GetRow);
        }

        /// <summary>Right-clicks the row of the file in the item form's file grid (the grid shows its context menu and becomes the command target).</summary>
        static void RightClick(ItemAssocFilesControl files, string fileName)
        {
            DevExpress.XtraGrid.GridControl grid = files.View.GridControl;
            // The file's index among the rows is the row handle used for the cell rectangle.
            int row = Rows(grid).Cast<FileAssociationExplorerObject>().ToList().FindIndex(f => f.FileAssociation.FileName == fileName);
            // A point 2 pixels inside the cell's top-left corner lands the click on that row.
            System.Drawing.Rectangle cell = grid.GetCellDisplayRectangle(0, row, false);
            // OnMouseUp is protected, so it is invoked through reflection. This raises a
            // right-button mouse-up on the grid without moving the real mouse.
            typeof(Control).GetMethod("OnMouseUp", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(grid, new object[] { new MouseEventArgs(MouseButtons.Right, 1, cell.X + 2, cell.Y + 2, 0) });
        }
    }
}
