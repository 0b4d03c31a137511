// The BOM of an item viewed and edited in the edit form's BOM tab, through the
// commands the add-in binds there (its toolbar, its row menus), as the shell runs them.
using System;
using System.Collections.Generic;
using System.Linq;
using Connectivity.Client;
using Connectivity.Explorer.Framework;
using Connectivity.Services.Document;
using Connectivity.Services.Item;
using Xunit;
using static Client.Tests.ItemsA.Explorer;

namespace Client.Tests.Bom
{
    public class BomJobTests
    {
        static void Fill(VaultStore store)
        {
            ItemRevision pump = store.AddItem("300001", "Pump", "Pump assembly", "Assembly", "Each", null);
            ItemRevision impeller = store.AddItem("300002", "Impeller", "", "Part", "Each", null);
            ItemRevision shaft = store.AddItem("300003", "Shaft", "", "Part", "Each", null);
            ItemRevision seal = store.AddItem("300004", "Seal", "", "Part", "Each", null);
            store.AddBomLink(pump.IterationID, impeller.IterationID, 1);
            store.AddBomLink(pump.IterationID, shaft.IterationID, 2);
            // the pump's design uses the seal's three times: its calculated quantity
            FileVersion pumpFile = store.AddFile("$/Pump", "Pump.iam", 1000);
            FileVersion sealFile = store.AddFile("$/Pump", "Seal.ipt", 100);
            for (int i = 0; i < 3; i++)
                store.FileDependencies.Add(new KeyValuePair<long, long>(pumpFile.Id, sealFile.Id));
            store.AddItemFileLink(pump.IterationID, pumpFile.Id, ItemFileLinkType.PRIMARY);
            store.AddItemFileLink(seal.IterationID, sealFile.Id, ItemFileLinkType.PRIMARY);
        }

        /// <summary>The rows of the item's BOM as committed: number, quantity, static, order.</summary>
        internal static List<string> Rows(VaultStore store, string number)
        {
            ItemRevision tip = store.TipIterations().Single(t => t.ItemNumber == number);
            return store.BomLinks.Where(l => l.ParentItemIterationID == tip.IterationID).OrderBy(l => l.BOMOrder)
                .Select(l => store.FindIteration(l.ChildItemIterationID).ItemNumber + " x" + l.Usage + (l.IsStatic ? " static" : " calculated") + " #" + l.BOMOrder)
                .ToList();
        }

        [Fact]
        public void BomRowsAreAddedRemovedReorderedAndTheirQuantitiesChangedInTheEditForm()
        {
            Run("bom-job", Fill, (host, store) =>
            {
                Answer(System.Windows.Forms.DialogResult.OK);
                Assert.True(Command(host, "300001", "Item.Edit",
                    "Bom Page;m_ItemRevBomTreeList=300001;Add Item",
                    "Find Now;m_results=300004;OK",
                    // the root itself is refused
                    "m_ItemRevBomTreeList=300001;Add Item",
                    "Find Now;m_results=300001;OK",
                    "OK",
                    // a row removed from the top leaves a gap; restore order closes it
                    "m_ItemRevBomTreeList=300002;Remove;Restore Order;m_ItemRevBomTreeList=300003;Bom.ChangeQuantity",
                    // a negative quantity is refused (a message, the dialog stays)
                    "m_textBoxQty=-1;m_btnOK",
                    "OK",
                    "m_textBoxQty=4;m_btnOK",
                    "m_ItemRevBomTreeList=300004;Bom.CalculatedQuantity;Save and Close"));
                Assert.Contains(typeof(RestrictionsDialog), host.DialogsSeen);
                Assert.Equal(new[] { "300003 x4 static #1", "300004 x3 calculated #2" }, Rows(store, "300001"));
            });
        }
    }
}
