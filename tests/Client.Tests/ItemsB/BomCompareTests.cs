// Items add-in: BOM compare, from the item form's BOM tab through the commands the
// form binds, on a BOM whose revisions differ.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Connectivity.Client;
using Connectivity.Explorer.Item;
using Connectivity.Services.Item;
using DevExpress.XtraBars;
using Xunit;

namespace Client.Tests.ItemsB
{
    /// <summary>
    /// Opens the item form with Item.Edit on a pump whose current revision B differs from released
    /// revision A. It then checks the compare's state for each BOM row, the difference navigator's
    /// buttons, how a second Compare click ends the compare, and the CSV that Export BOM writes.
    /// </summary>
    public class BomCompareTests
    {
        /// <summary>
        /// A pump released at revision A (2 impellers, 1 seal, 4 bolts); revision B has 3 impellers,
        /// no seal, a gasket and the same bolts.
        /// </summary>
        static ItemRevision Pump(VaultStore store, string prefix)
        {
            // Item numbers are the prefix plus one digit, so prefix "73000" gives the pump 730001
            // and its parts 730002 to 730005. The test selects these numbers and expects them in
            // the CSV.
            ItemRevision pump = store.AddItem(prefix + "1", "Pump", "Centrifugal pump", "Part", "Each", null);
            ItemRevision impeller = store.AddItem(prefix + "2", "Impeller", "", "Part", "Each", null);
            ItemRevision seal = store.AddItem(prefix + "3", "Seal", "", "Part", "Each", null);
            ItemRevision bolt = store.AddItem(prefix + "4", "Bolt", "", "Part", "Each", null);
            ItemRevision gasket = store.AddItem(prefix + "5", "Gasket", "", "Part", "Each", null);
            // These are revision A's BOM links, with usages 2, 1 and 4. The gasket exists but is
            // linked only from revision B further down.
            store.AddBomLink(pump.IterationID, impeller.IterationID, 2);
            store.AddBomLink(pump.IterationID, seal.IterationID, 1);
            store.AddBomLink(pump.IterationID, bolt.IterationID, 4);
            // Every item is released and dated two days back, so revision A is released and older
            // than B, which is dated one day back.
            foreach (ItemRevision part in new[] { pump, impeller, seal, bolt, gasket })
            {
                part.LifecycleID = VaultStore.ReleasedStateId;
                part.EffectStartDate = part.CreateDate = DateTime.Now.AddDays(-2);
            }
            // Revision B starts as a copy of the pump with its own iteration and revision ids,
            // version 2, in work. Clearing IsTip on the original then leaves B as the only tip.
            ItemRevision b = pump.Clone();
            b.IterationID = store.NewId();
            b.RevisionID = store.NewId();
            b.Revision = "B";
            b.VersionNumber = 2;
            b.LifecycleID = VaultStore.WorkInProgressStateId;
            b.CreateDate = DateTime.Now.AddDays(-1);
            pump.IsTip = false;
            store.ItemIterations.Add(b);
            // Against A, the impeller goes from 2 to 3 (PROPCHANGED), the seal is dropped
            // (DELETED), the gasket is new (ADDED) and the bolts stay at 4 (NORMAL). These are the
            // states the test expects.
            store.AddBomLink(b.IterationID, impeller.IterationID, 3);
            store.AddBomLink(b.IterationID, bolt.IterationID, 4);
            store.AddBomLink(b.IterationID, gasket.IterationID, 1);
            return b;
        }

        [Fact]
        public void TheItemFormComparesItsBomWithAReleasedRevision()
        {
            // Fill builds the pump with prefix "73000" in this test's own vault.
            Shell.Run("ItemsB.Compare", store => Pump(store, "73000"), (host, store) =>
            {
                Shell.Select(host, "IDS_ITEM_MASTER", "730001");
                // Any earlier file is deleted first, so the read after the command sees only this
                // run's export.
                string csv = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "ItemsB.Compare.csv");
                System.IO.File.Delete(csv);
                // States stays null until the item form has been worked. The handler also uses it
                // as a flag, so that any later dialog only has Yes or OK clicked.
                Dictionary<string, string> states = null;
                List<string> navigation = new List<string>();
                Assert.True(Shell.Command(host, "Item.Edit", dialog =>
                {
                    // Message boxes get Yes or OK clicked. So does the item form when a later
                    // timer tick hands it over again after states was set.
                    if (!(dialog is EditCreateForm) || states != null)
                    {
                        Shell.Click(dialog, "Yes", "OK");
                        return;
                    }
                    EditCreateForm form = (EditCreateForm)dialog;
                    TabControl tabs = ItemsA.Explorer.All<TabControl>(form).First();
                    // Selects the tab that holds the BOM control and pumps messages, so the
                    // control is shown before its toolbar is used.
                    tabs.SelectedTab = tabs.TabPages.Cast<TabPage>().First(p => ItemsA.Explorer.All<ItemRevBomControl>(p).Any());
                    Application.DoEvents();
                    // The revision editor is a bar item held by the form's private command
                    // manager, which is reached through reflection. Setting its EditValue picks
                    // revision A as the other side of the compare.
                    Connectivity.Explorer.Framework.CommandManager commands = (Connectivity.Explorer.Framework.CommandManager)typeof(EditCreateForm)
                        .GetField("m_commandManager", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);
                    ((BarEditItem)commands.FindBarItem("ItemEdit.BomCompareRevisionsEditor")).EditValue = "IDS_REVISION A";
                    // The first Compare click starts the compare against the picked revision.
                    ItemsA.Explorer.All<ToolStrip>(form).SelectMany(t => t.Items.Cast<ToolStripItem>()).First(i => i.Text == "Compare").PerformClick();
                    ItemRevBomControl bom = ItemsA.Explorer.All<ItemRevBomControl>(form).Single();
                    // Reads each node and its children, grouped by title. A repeated title would
                    // join its states with commas, so the expected single values also show that
                    // each part appears once.
                    states = ItemsA.Explorer.All<DevExpress.XtraTreeList.TreeList>(bom).SelectMany(t => Nodes(t)).GroupBy(o => o.ItemRevision.ItemRevision.Title).ToDictionary(g => g.Key, g => string.Join(",", g.Select(o => o.DiffState.ToString())));
                    // The navigator walks the differences: from none shown to the last one (three: impeller, gasket, seal).
                    BomDiffNavigator navigator = ItemsA.Explorer.All<BomDiffNavigator>(form).Single();
                    Func<string, Button> button = name => ItemsA.Explorer.All<Button>(navigator).Single(b => b.Name == name);
                    // Records the state before any stepping: navigator visible, Prev disabled,
                    // Next enabled.
                    navigation.Add(navigator.Visible + " " + button("m_btnPrev").Enabled + " " + button("m_btnNext").Enabled);
                    // Three Next clicks reach the last of the three differences. The next record
                    // expects Prev disabled, Next enabled and a non-empty difference label.
                    button("m_btnNext").PerformClick();
                    button("m_btnNext").PerformClick();
                    button("m_btnNext").PerformClick();
                    navigation.Add(button("m_btnPrev").Enabled + " " + button("m_btnNext").Enabled + " " + (ItemsA.Explorer.All<Label>(navigator).Single(l => l.Name == "m_lblDiffType").Text.Length > 0));
                    // A second click ends the compare: the navigator goes, the rows are plain again.
                    ItemsA.Explorer.All<ToolStrip>(form).SelectMany(t => t.Items.Cast<ToolStripItem>()).First(i => i.Text == "Compare").PerformClick();
                    // After the second Compare click the navigator is hidden and every row's
                    // distinct state is NORMAL alone.
                    navigation.Add(navigator.Visible + " " + string.Join(",", ItemsA.Explorer.All<DevExpress.XtraTreeList.TreeList>(bom).SelectMany(t => Nodes(t)).Select(o => o.DiffState.ToString()).Distinct()));
                    // Export BOM on the toolbar writes the BOM's rows to the CSV named in the save dialog (the shell's steps).
                    host.HandleDialogs("FileName=" + csv + ";Save");
                    ItemsA.Explorer.All<ToolStrip>(form).SelectMany(t => t.Items.Cast<ToolStripItem>()).First(i => i.Text == "Export BOM").PerformClick();
                    host.HandleDialogs();
                    // Cancelling closes the form; since states is set, any dialog that follows is
                    // only clicked through.
                    form.DialogResult = DialogResult.Cancel;
                }));
                // Dictionary equality ignores order, so only the title-to-state pairs matter.
                Assert.Equal(new Dictionary<string, string> { { "Pump", "NORMAL" }, { "Impeller", "PROPCHANGED" }, { "Bolt", "NORMAL" }, { "Gasket", "ADDED" }, { "Seal", "DELETED" } }, states);
                Assert.Equal(new[] { "True False True", "True False True", "False NORMAL" }, navigation);
                // Skips the header and keeps columns 1 and 3 of each row, the item number and the
                // quantity. The quantities 3, 4 and 1 are B's usages, with no seal row. The pump
                // itself shows "-".
                Assert.Equal(new[] { "730001,-", "730002,3", "730004,4", "730005,1" }, System.IO.File.ReadAllLines(csv).Skip(1).Select(l => l.Split(',')[1] + "," + l.Split(',')[3]));
                Assert.Empty(host.DialogErrors);
            });
        }

        /// <summary>
        /// Flattens only the top level and its direct children; deeper nodes are not read. Nodes
        /// whose Tag is not an ItemUIObject are dropped.
        /// </summary>
        static IEnumerable<ItemUIObject> Nodes(DevExpress.XtraTreeList.TreeList tree)
        {
            return tree.Nodes.Cast<DevExpress.XtraTreeList.Nodes.TreeListNode>().SelectMany(n => new[] { n }.Concat(n.Nodes.Cast<DevExpress.XtraTreeList.Nodes.TreeListNode>()))
                .Select(n => n.Tag).OfType<ItemUIObject>();
        }
    }
}
