// The rules BOM editing rests on: which items a BOM may take (not itself, not its parents, not a
// child twice), where a quantity may be made static or calculated (first-level rows only, each
// way once), and which layout commands the BOM tab offers in which view.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Connectivity.Client;
using Connectivity.Explorer.Framework;
using Connectivity.Explorer.Item;
using Connectivity.Services.Item;
using DevExpress.XtraGrid.Views.Grid;
using Xunit;
using static Client.Tests.ItemsA.Explorer;

namespace Client.Tests.Bom
{
    public class BomRulesTests
    {
        /// <summary>
        /// Starts from a new CommandState and lets the command's OnUpdate fill it in for the
        /// current selection, so Enabled and Checked are what the tab would show.
        /// </summary>
        static ExplorerCommand.CommandState State(ExplorerCommand command)
        {
            ExplorerCommand.CommandState state = new ExplorerCommand.CommandState();
            command.OnUpdate(ExplorerCommandContext.FromApplication(null), ref state);
            return state;
        }

        /// <summary>Enabled and checked of the static and calculated quantity commands on the selected row.</summary>
        static string QuantityStates()
        {
            // A disabled but checked command shows as "off+checked", which is how a quantity's
            // current mode reads while switching to it is refused.
            Func<ExplorerCommand.CommandState, string> show = s => (s.Enabled ? "on" : "off") + (s.Checked ? "+checked" : "");
            return "static " + show(State(new BOMStaticQtyCommand())) + ", calculated " + show(State(new BOMCalculatedQtyCommand()));
        }

        /// <summary>
        /// Builds a step for the script. When the script reaches it, the step records a string read
        /// from the form at that moment, so the list keeps the order of the steps.
        /// </summary>
        static Action<Form> Expect(List<string> seen, Func<Form, string> what)
        {
            return form => seen.Add(what(form));
        }

        [Fact]
        public void ABomTakesNeitherItselfNorItsParentsNorAChildTwice()
        {
            // Frame holds Wheel, and Wheel holds Hub. Spoke belongs to no BOM, and Wheel's BOM is
            // the one being edited.
            Run("bom-insert-rules", store =>
            {
                ItemRevision frame = store.AddItem("400001", "Frame", "", "Assembly", "Each", null);
                ItemRevision wheel = store.AddItem("400002", "Wheel", "", "Assembly", "Each", null);
                ItemRevision hub = store.AddItem("400003", "Hub", "", "Part", "Each", null);
                store.AddItem("400004", "Spoke", "", "Part", "Each", null);
                store.AddBomLink(frame.IterationID, wheel.IterationID, 2);
                store.AddBomLink(wheel.IterationID, hub.IterationID, 1);
            }, (host, store) =>
            {
                // Each refused insert opens a dialog that lists the reasons. The second column of
                // each row is collected, and the dialog is closed with OK.
                List<string> refused = new List<string>();
                Action<Form> read = form =>
                {
                    refused.AddRange(All<ListView>(form).SelectMany(l => l.Items.Cast<ListViewItem>()).Select(i => i.SubItems[1].Text));
                    form.DialogResult = DialogResult.OK;
                };
                List<object> steps = new List<object> { "Bom Page" };
                // The tries are, in order: Wheel itself, Frame (its parent), Hub (already a direct
                // child), and Spoke, which is allowed. Only the first three get a read step
                // because only they are refused.
                foreach (string number in new[] { "400002", "400001", "400003", "400004" })
                {
                    steps.Add("m_ItemRevBomTreeList=400002;Add Item");
                    steps.Add("Find Now;m_results=" + number + ";OK");
                    if (number != "400004")
                        steps.Add(read);
                }
                steps.Add("Save and Close");
                Assert.True(Command(host, "400002", "Item.Edit", steps.ToArray()));
                // There is one reason per refused try, in the order the tries were made.
                Assert.Equal(new[] { "IDS_ROOTITEMREVISION_NOT_INSERT", "IDS_ROOTPARENT_NOT_INSERT", "IDS_ROOT_DIRECTCHILD_NOT_INSERT" }, refused);
                // Hub keeps its calculated quantity of 1 as row 1. Spoke, the one accepted add,
                // becomes row 2 with a static quantity of 1.
                Assert.Equal(new[] { "400003 x1 calculated #1", "400004 x1 static #2" }, BomJobTests.Rows(store, "400002"));
            });
        }

        [Fact]
        public void OnlyFirstLevelQuantitiesSwitchBetweenStaticAndCalculatedAndTheGroupByBoxBelongsToTheGridViews()
        {
            Run("bom-view-rules", store =>
            {
                ItemRevision frame = store.AddItem("410001", "Frame", "", "Assembly", "Each", null);
                ItemRevision wheel = store.AddItem("410002", "Wheel", "", "Assembly", "Each", null);
                ItemRevision hub = store.AddItem("410003", "Hub", "", "Part", "Each", null);
                store.AddBomLink(frame.IterationID, wheel.IterationID, 2);
                store.AddBomLink(wheel.IterationID, hub.IterationID, 1);
            }, (host, store) =>
            {
                List<string> seen = new List<string>();
                // True when any grid control in the form has a GridView main view whose group
                // panel is shown.
                Func<Form, bool> groupPanel = form => All<DevExpress.XtraGrid.GridControl>(form).Select(g => g.MainView).OfType<GridView>().Any(v => v.OptionsView.ShowGroupPanel);
                // Rows are selected at the root, then at second level (Hub), then at first level
                // (Wheel), where only static may be switched on. Once it is static, the states
                // reverse. Group By Box is tried in the tree view and again after the structure
                // combo switches to the single-level grid.
                Assert.True(Command(host, "410001", "Item.Edit",
                    "Bom Page;m_ItemRevBomTreeList=410001", Expect(seen, f => "root: " + QuantityStates()),
                    "m_ItemRevBomTreeList=410003", Expect(seen, f => "second level: " + QuantityStates()),
                    "m_ItemRevBomTreeList=410002", Expect(seen, f => "first level: " + QuantityStates()),
                    "Bom.StaticQuantity", Expect(seen, f => "made static: " + QuantityStates()),
                    Expect(seen, f => "tree: group by box " + (State(new GroupByBoxCommand()).Enabled ? "on" : "off")),
                    "m_structureComboBox=IDS_SINGLE_LEVEL_NAME;Group By Box",
                    Expect(seen, f => "grid: group by box " + (State(new GroupByBoxCommand()).Checked ? "checked" : "unchecked") + ", panel " + groupPanel(f)),
                    "Save and Close"));
                Assert.Equal(new[]
                {
                    "root: static off, calculated off+checked",
                    "second level: static off, calculated off+checked",
                    "first level: static on, calculated off+checked",
                    "made static: static off+checked, calculated on",
                    "tree: group by box off",
                    "grid: group by box checked, panel True"
                }, seen);
                // The static switch is saved, and Wheel keeps its quantity of 2.
                Assert.Equal(new[] { "410002 x2 static #1" }, BomJobTests.Rows(store, "410001"));
            });
        }
    }
}
