/*
 * Exercises the item service at each version on the shared host, building items through the
 * helpers here. NewItem adds and commits a revision, Edit opens a new version, and Commit or
 * UpdateItem saves it. The tests cover reading by master id and number, history, delete, restore
 * and purge; BOM rows in default, rolled up, one-level and compared views; and life cycle states,
 * effectivity and the restrictions that refuse a change. They also cover extra item numbers and
 * units of measure. The change order and file link tests reuse NewItem and Edit.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using Xunit;
using static Server.Tests.Items.ItemApi;

namespace Server.Tests.Items
{
    /// <summary>Items through the v16, v17 and v18 ItemService: create, edit and commit, history, BOM, life
    /// cycle and effectivity, numbering and units, watermarks.</summary>
    [Collection("host")]
    public class ItemTests
    {
        readonly Host host;

        public ItemTests(Host host) { this.host = host; }

        /// <summary>A new item with this title, committed; returns its tip.</summary>
        public static XElement NewItem(ItemApi api, string title)
        {
            // Every item is added in category 1. The title is set only on the local copy of the
            // reply, so it reaches the server through the commit.
            XElement added = First(api.Call("AddItemRevision", "categoryId", 1), "AddItemRevisionResult");
            added.SetAttributeValue("Title", title);
            return Commit(api, added);
        }

        public static XElement Commit(ItemApi api, XElement rev)
        {
            // Sends the revision's attributes and children as rev, with 0 as primary and
            // activeInputs. The result element is the committed version.
            return First(api.Call("UpdateAndCommitItem", "rev", Content(rev), "primary", 0, "isPrimarySubComp", false, "activeInputs", 0), "UpdateAndCommitItemResult");
        }

        public static XElement Edit(ItemApi api, XElement rev)
        {
            // Opens the revision for editing. The reply is a version one above the one given, as
            // the first test checks.
            return First(api.Call("EditItem", "itemRevisionId", L(rev, "Id")), "EditItemResult");
        }

        [Theory]
        [InlineData("v16")]
        [InlineData("v17")]
        [InlineData("v18")]
        public void ItemsAreCreatedEditedReadDeletedRestoredAndPurged(string version)
        {
            ItemApi api = ItemApi.Items(host, version);
            // The version in the title keeps the three runs apart, since they share one host.
            XElement item = NewItem(api, "Bracket " + version);
            long master = L(item, "MasterId");
            string number = A(item, "ItemNum");
            XElement edit = Edit(api, item);
            Assert.Equal(L(item, "VerNum") + 1, L(edit, "VerNum"));
            edit.SetAttributeValue("Title", "Bracket, long");
            Commit(api, edit);

            // After the commit, the latest version by master id has the new title, and the first
            // item number still finds the same master.
            Assert.Equal("Bracket, long", A(First(api.Call("GetLatestItemByItemMasterId", "itemMasterId", master), "GetLatestItemByItemMasterIdResult"), "Title"));
            Assert.Equal(master, L(First(api.Call("GetLatestItemByItemNumber", "itemNumber", number), "GetLatestItemByItemNumberResult"), "MasterId"));
            // An unknown number faults with 2101 and an unknown master id with 2100. After
            // deletion, the item's own master id gives 2100 too.
            Assert.Equal(2101, Assert.Throws<SoapFault>(() => api.Call("GetLatestItemByItemNumber", "itemNumber", "NO-SUCH-NUMBER")).Code);
            Assert.Equal(2100, Assert.Throws<SoapFault>(() => api.Call("GetLatestItemByItemMasterId", "itemMasterId", 999999)).Code);
            // The history lists both versions, oldest first. Later steps rely on this order when
            // they take history[0] and history[1].
            XElement[] history = First(api.Call("GetAllItemsByItemMasterId", "itemMasterId", master), "GetAllItemsByItemMasterIdResult").Elements().ToArray();
            Assert.Equal(new[] { "Bracket " + version, "Bracket, long" }, history.Select(h => A(h, "Title")));

            api.Call("DeleteItems", "itemMasterIds", api.Longs(master));
            Assert.Equal(2100, Assert.Throws<SoapFault>(() => api.Call("GetLatestItemByItemMasterId", "itemMasterId", master)).Code);
            // Restoring to the first version brings back the original title, not the edited one.
            XElement restored = First(api.Call("RestoreItem", "newItemId", 0, "restoreToItemId", L(history[0], "Id"), "primaryFileLink", 0,
                "isPrimarySubComp", false, "restoreFilesOnly", false), "RestoreItemResult");
            Assert.Equal("Bracket " + version, A(restored, "Title"));

            // Purging the WIP versions returns the ids of both history versions; they are sorted
            // before comparing. Afterwards the master has a single version.
            XElement purged = First(api.Call("DeleteItemVersionsByMasterItemIds", "itemVersionDeleteType", "WIP", "itemMasterIds", api.Longs(master)), "DeleteItemVersionsByMasterItemIdsResult");
            Assert.Equal(new[] { L(history[0], "Id"), L(history[1], "Id") }, purged.Elements().Select(e => L(e, "Id")).OrderBy(x => x));
            Assert.Single(First(api.Call("GetAllItemsByItemMasterId", "itemMasterId", master), "GetAllItemsByItemMasterIdResult").Elements());
        }

        [Theory]
        [InlineData("v16")]
        [InlineData("v17")]
        [InlineData("v18")]
        public void UpdateItemSavesAnEditThatIsCommittedLater(string version)
        {
            ItemApi api = ItemApi.Items(host, version);
            XElement edit = Edit(api, NewItem(api, "Hinge " + version));
            edit.SetAttributeValue("Title", "Hinge, saved");
            // UpdateItem saves the edit without committing. Its reply can be changed again and
            // then committed with Commit.
            XElement saved = First(api.Call("UpdateItem", "rev", Content(edit), "primary", 0, "isPrimarySubComp", false, "activeInputs", 0), "UpdateItemResult");
            Assert.Equal("Hinge, saved", A(saved, "Title"));
            saved.SetAttributeValue("Title", "Hinge, done");
            Assert.Equal("Hinge, done", A(Commit(api, saved), "Title"));
        }

        /// <summary>Sets the BOM rows of an open iteration: children and their quantities.</summary>
        public static XElement SetBom(ItemApi api, XElement parent, XElement[] children, double[] quantities)
        {
            // The four arrays line up by position: child id, quantity, a false static flag, and a
            // BOM order counting from 1.
            return api.Call("UpdateItemBOMAssociations", "parentItemId", L(parent, "Id"), "childItemIds", api.Longs(children.Select(c => L(c, "Id")).ToArray()),
                "quantities", api.Array("double", quantities.Cast<object>().ToArray()).Elements(), "isStatic", api.Array("boolean", children.Select(c => (object)false).ToArray()).Elements(),
                "bomOrder", api.Array("int", Enumerable.Range(1, children.Length).Cast<object>().ToArray()).Elements(), "options", "Defaults");
        }

        static XElement[] BomRows(ItemApi api, XElement item, string options)
        {
            // Reads the tip BOM at DateTime's earliest date with the given options, keeping only
            // the row elements of the reply.
            XElement bom = First(api.Call("GetItemBOMByItemIdAndDate", "itemIterationId", L(item, "Id"), "dateOfInterest", "0001-01-01T00:00:00", "type", "Tip", "options", options), "GetItemBOMByItemIdAndDateResult");
            return bom.Elements().Where(e => e.Name.LocalName == "ItemAssocArray").ToArray();
        }

        [Theory]
        [InlineData("v16")]
        [InlineData("v17")]
        [InlineData("v18")]
        public void BomRowsAreAddedChangedRemovedReadAndCompared(string version)
        {
            ItemApi api = ItemApi.Items(host, version);
            // The frame will hold the tube and the plate, and the plate holds the screw, giving a
            // BOM two levels deep.
            XElement top = NewItem(api, "Frame"), tube = NewItem(api, "Tube"), plate = NewItem(api, "Plate"), screw = NewItem(api, "Screw");
            XElement edit = Edit(api, plate);
            // The plate's BOM is committed before the frame is edited, so the frame's BOM reaches
            // the screw through it.
            SetBom(api, edit, new[] { screw }, new[] { 8.0 });
            Commit(api, edit);
            edit = Edit(api, top);
            SetBom(api, edit, new[] { tube, plate }, new[] { 4.0, 2.0 });
            XElement first = Commit(api, edit);

            XElement[] rows = BomRows(api, first, "Defaults");
            // The default read gives the frame's two rows, then the plate's screw row at its own
            // quantity of 8.
            Assert.Equal(new[] { 4.0, 2.0, 8.0 }, rows.Select(r => (double)r.Attribute("CldItemUsage")));
            // Rolled up: each item once, its quantity multiplied down the levels (2 plates x 8 screws).
            Assert.Equal(new[] { 4.0, 2.0, 16.0 }, BomRows(api, first, "BOMRolledUp").Select(r => (double)r.Attribute("CldItemUsage")));

            edit = Edit(api, first);
            // A quantity of 0 drops the plate's row, so the one-level read of the second version
            // shows only the tube.
            SetBom(api, edit, new[] { tube, plate }, new[] { 6.0, 0.0 });
            XElement second = Commit(api, edit);
            Assert.Equal(new[] { L(tube, "MasterId") }, BomRows(api, second, "ReturnOneLevelAtATime").Select(r => L(r, "CldItemMasterID")));

            XElement diff = First(api.Call("CompareItemBOMs", "primaryItemID", L(first, "Id"), "secondaryItemID", L(second, "Id"),
                "primaryDate", "0001-01-01T00:00:00", "secondaryDate", "0001-01-01T00:00:00", "primaryType", "Tip", "secondaryType", "Tip", "options", "Defaults"), "CompareItemBOMsResult");
            // Each difference becomes its child values joined by "|", leaving out ItemIterDepID.
            string[] changes = diff.Elements().Where(e => e.Name.LocalName == "DiffArray")
                .Select(e => string.Join("|", e.Elements().Where(c => c.Name.LocalName != "ItemIterDepID").Select(c => c.Value))).ToArray();
            // The tube's quantity changed (the quantity column, -1), the plate's row went (column 0: the item's number).
            Assert.Equal(new[] { "-1|4|6", "0|" + A(plate, "ItemNum") }, changes);
        }

        static XElement SetState(ItemApi api, long state, bool children, DateTime start, params XElement[] items)
        {
            // Sets the state of the given iterations effective from start, with DateTime's
            // earliest value as the end date.
            return api.Call("UpdateLifeCycleStatesAndEffectivity", "itemIds", api.Longs(items.Select(i => L(i, "Id")).ToArray()), "lifeCycleState", state,
                "applyToChildren", children, "effectiveStart", start.ToString("o"), "effectiveEnd", "0001-01-01T00:00:00");
        }

        static int[] Codes(XElement reply, string restrictions)
        {
            XElement r = First(reply, restrictions);
            // A missing restriction list gives an empty array. Each Code attribute is parsed by
            // name into the Code enum, so a name not listed there throws.
            return r == null ? new int[0] : r.Elements().Select(e => (int)Enum.Parse(typeof(Code), A(e, "Code"))).ToArray();
        }

        /// <summary>
        /// The restriction codes these tests expect; their numbers are what the assertions compare.
        /// </summary>
        enum Code { ItemInvalidStateTransition = 2004, ItemChildPreventsState = 2006, ItemLinkPreventsDeletion = 2011, ItemPreviouslyReleased = 2015 }

        [Theory]
        [InlineData("v16")]
        [InlineData("v17")]
        [InlineData("v18")]
        public void LifeCycleEffectivityNumbersAndUnits(string version)
        {
            // The state ids this test passes for Work in Progress, Released and Obsolete.
            const long wip = 1, released = 2, obsolete = 3;
            ItemApi api = ItemApi.Items(host, version);
            XElement child = NewItem(api, "Shaft"), parent = NewItem(api, "Motor");
            XElement edit = Edit(api, parent);
            SetBom(api, edit, new[] { child }, new[] { 1.0 });
            parent = Commit(api, edit);

            // Releasing a parent whose child is not released is refused, unless the child goes along.
            DateTime start = DateTime.UtcNow.AddDays(-1);
            // Without applyToChildren, the release is refused with a primary restriction for the
            // unreleased child.
            XElement refused = SetState(api, released, false, start, parent);
            Assert.Equal(new[] { (int)Code.ItemChildPreventsState }, Codes(refused, "primaryRestrictions"));
            // With applyToChildren, the parent is released and the child comes back as the single
            // entry of optionalItems.
            XElement done = SetState(api, released, true, start, parent);
            XElement releasedParent = First(done, "UpdateLifeCycleStatesAndEffectivityResult").Elements().Single();
            Assert.Equal(L(child, "MasterId"), L(First(done, "optionalItems").Elements().Single(), "MasterId"));
            Assert.Equal(released, L(releasedParent, "LfCycStateId"));
            // The release started a day ago, so it is Effective now and Pending two days ago.
            XElement[] eff = First(api.Call("GetItemEffectivityByItemIdsAndDate", "itemIds", api.Longs(L(releasedParent, "Id")), "dateOfInterest", DateTime.UtcNow.ToString("o")), "GetItemEffectivityByItemIdsAndDateResult").Elements().ToArray();
            Assert.Equal("Effective", A(eff.Single(), "Eff"));
            eff = First(api.Call("GetItemEffectivityByItemIdsAndDate", "itemIds", api.Longs(L(releasedParent, "Id")), "dateOfInterest", start.AddDays(-1).ToString("o")), "GetItemEffectivityByItemIdsAndDateResult").Elements().ToArray();
            Assert.Equal("Pending", A(eff.Single(), "Eff"));
            // The child is released and used in the parent's BOM, so deleting it is restricted for
            // both reasons, in this order.
            Assert.Equal(new[] { (int)Code.ItemLinkPreventsDeletion, (int)Code.ItemPreviouslyReleased },
                First(api.Call("GetItemDeleteRestrictionsByIds", "itemIds", api.Longs(L(child, "MasterId"))), "GetItemDeleteRestrictionsByIdsResult").Elements().Select(e => (int)Enum.Parse(typeof(Code), A(e, "Code"))));

            // Back to Work in Progress gives the next revision; Obsolete may only go back to Work in Progress.
            XElement reopened = First(SetState(api, wip, false, DateTime.MinValue, releasedParent), "UpdateLifeCycleStatesAndEffectivityResult").Elements().Single();
            Assert.Equal("B", A(reopened, "RevNum"));
            XElement old = First(SetState(api, obsolete, false, DateTime.MinValue, reopened), "UpdateLifeCycleStatesAndEffectivityResult").Elements().Single();
            // Asking the Obsolete item to go to Released gives a single invalid transition
            // restriction.
            Assert.Equal(new[] { (int)Code.ItemInvalidStateTransition }, Codes(SetState(api, released, false, start, old), "primaryRestrictions"));

            // Takes the first numbering scheme of any type.
            XElement scheme = First(api.Call("GetNumberingSchemesByType", "sc", "All"), "GetNumberingSchemesByTypeResult").Elements().First();
            // A second number on the child's master must differ from its first and must also find
            // that master.
            string number = A(First(api.Call("AddItemNumber", "itemMasterId", L(child, "MasterId"), "numberingSchemeId", L(scheme, "SchmID")), "AddItemNumberResult"), "ItemNum");
            Assert.NotEqual(A(child, "ItemNum"), number);
            Assert.Equal(L(child, "MasterId"), L(First(api.Call("GetLatestItemByItemNumber", "itemNumber", number), "GetLatestItemByItemNumberResult"), "MasterId"));

            // The new unit has base unit 4 and conversion 10. It must show up in the family of
            // unit 4.
            XElement cm = First(api.Call("AddUnitOfMeasure", "unitName", "Centimeter " + version, "abbreviation", "cm" + version, "conversion", 10, "baseUofMID", 4), "AddUnitOfMeasureResult");
            Assert.Equal(4, L(cm, "BaseUofMID"));
            Assert.Contains(First(api.Call("GetUnitOfMeasureFamilyByUnitOfMeasureId", "uomID", 4), "GetUnitOfMeasureFamilyByUnitOfMeasureIdResult").Elements(), u => L(u, "Id") == L(cm, "Id"));
            // Adding the same unit name again, even with another abbreviation, is expected to
            // fault.
            Assert.Throws<SoapFault>(() => api.Call("AddUnitOfMeasure", "unitName", "Centimeter " + version, "abbreviation", "x" + version, "conversion", 1, "baseUofMID", 4));
        }
    }
}
