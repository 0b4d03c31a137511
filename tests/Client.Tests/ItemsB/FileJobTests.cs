// Job 4 of the Items add-in: files to items (assign items from files, update items from their files),
// run from the shell's folder view and item master through the commands the add-in binds, and read
// back from the vault.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Connectivity.Client;
using Connectivity.Explorer.Framework;
using Connectivity.Services.Document;
using Connectivity.Services.Item;
using Xunit;

namespace Client.Tests.ItemsB
{
    public class FileJobTests
    {
        /// <summary>Goes through the assign/update wizard to its end; any other dialog is noted and closed with OK.</summary>
        static Action<Form> Wizard(List<string> others)
        {
            return dialog =>
            {
                if (dialog is WizardDialog && Shell.Click(dialog, "Next >", "IDS_ASSIGNITEMS_WIZARD_FINDDUPLICATES_NEXTBUTTON_TEXT", "IDS_ASSIGNITEMS_WIZARD_FINISH"))
                    return;
                others.Add(dialog.GetType().Name + ": " + dialog.Text);
                dialog.DialogResult = DialogResult.OK;
            };
        }

        static Dictionary<string, double> Bom(VaultStore store, ItemRevision parent)
        {
            return store.BomLinks.Where(l => l.ParentItemIterationID == parent.IterationID)
                .ToDictionary(l => store.FindIteration(l.ChildItemIterationID).Title, l => l.Usage);
        }

        static long PrimaryFile(VaultStore store, ItemRevision item)
        {
            return store.ItemFileLinks.Single(l => l.ItemIterationID == item.IterationID && l.Type == ItemFileLinkType.PRIMARY).FileIterationID;
        }

        [Fact]
        public void FilesBecomeItemsWithTheirBomAndAnItemFollowsANewVersionOfItsFileButNotWhenReleased()
        {
            FileVersion pumpFile = null, casingFile = null;
            ItemRevision casing = null;
            Shell.Run("ItemsB.Promote", store =>
            {
                pumpFile = store.AddFile("$/Pump", "Pump.iam", 1000);
                FileVersion impeller = store.AddFile("$/Pump", "Impeller.ipt", 400);
                FileVersion seal = store.AddFile("$/Pump", "Seal.ipt", 100);
                foreach (FileVersion used in new[] { impeller, impeller, seal })
                    store.FileDependencies.Add(new KeyValuePair<long, long>(pumpFile.Id, used.Id));
                casing = store.AddItem("700001", "Casing", "Cast casing", "Part", "Each", null);
                store.AddItemFileLink(casing.IterationID, store.AddFile("$/Pump", "Casing.ipt", 300).Id, ItemFileLinkType.PRIMARY);
                casing.LifecycleID = VaultStore.ReleasedStateId;
                casingFile = store.AddFile("$/Pump", "Casing.ipt", 320);
            }, (host, store) =>
            {
                List<string> others = new List<string>();
                Shell.Select(host, "Pump", "Pump.iam");
                Assert.True(Shell.Command(host, "Item.AssignFromFiles", Wizard(others)));
                Assert.Empty(others);
                ItemRevision pump = store.TipIterations().Single(i => i.Title == "Pump");
                Assert.Equal(new Dictionary<string, double> { { "Impeller", 2 }, { "Seal", 1 } }, Bom(store, pump));
                Assert.Equal(pumpFile.Id, PrimaryFile(store, pump));
                Assert.Empty(store.PendingIterations);

                ItemRevision impeller = store.TipIterations().Single(i => i.Title == "Impeller");
                FileVersion impeller2 = store.AddFile("$/Pump", "Impeller.ipt", 420);
                Shell.Select(host, "IDS_ITEM_MASTER", impeller.ItemNumber);
                Assert.True(Shell.Command(host, "Item.Update", Wizard(others)));
                Assert.Empty(others);
                ItemRevision updated = store.TipOf(impeller.MasterID);
                Assert.Equal(2, updated.VersionNumber);
                Assert.Equal(impeller2.Id, PrimaryFile(store, updated));

                Shell.Select(host, "Pump", "Casing.ipt");
                Assert.True(Shell.Command(host, "Item.AssignFromFiles", Wizard(others)));
                Assert.Equal(new[] { "RestrictionsDialog: IDS_UPDATE_RESTRICTIONS_DIALOG_TITLE" }, others);
                Assert.Equal(casing.IterationID, store.TipOf(casing.MasterID).IterationID);
            });
        }
    }
}
