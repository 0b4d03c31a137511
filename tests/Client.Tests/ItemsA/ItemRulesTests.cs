// The rules the item jobs rest on: which states a selection may move to, when effectivity dates
// stand, how restrictions are listed, and which codes a listed number field takes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Connectivity.Explorer.Framework;
using Connectivity.Explorer.Item;
using Connectivity.Request.Foundation.Currency.Context;
using Connectivity.Services.Item;
using Connectivity.Services.LifeCyclesAndRevisions;
using Xunit;

namespace Client.Tests.ItemsA
{
    /// <summary>
    /// Each test but the last calls client classes directly; the last runs a command in the host
    /// that Explorer.Run starts over a seeded store.
    /// </summary>
    public class ItemRulesTests
    {
        /// <summary>
        /// Four states, ids 0 to 3, each listing the ids it may move to; only Released (2) sets
        /// EffectivityApplies.
        /// </summary>
        static readonly List<LifeCycleDefinition> s_states = new List<LifeCycleDefinition>
        {
            new LifeCycleDefinition { Id = 0, Name = "Work in Progress", SuccessorStateIDs = new long[] { 1, 2 } },
            new LifeCycleDefinition { Id = 1, Name = "In Review", SuccessorStateIDs = new long[] { 0, 2 } },
            new LifeCycleDefinition { Id = 2, Name = "Released", SuccessorStateIDs = new long[] { 0, 3 }, EffectivityApplies = true },
            new LifeCycleDefinition { Id = 3, Name = "Obsolete", SuccessorStateIDs = new long[] { 0 } }
        };

        /// <summary>
        /// State -1, an id none of s_states has, stands for an item outside any life cycle;
        /// ItemNumber becomes "I" plus the iteration.
        /// </summary>
        static ItemRevision Revision(long iteration, long state)
        {
            return new ItemRevision { IterationID = iteration, ItemNumber = "I" + iteration, LifecycleID = state };
        }

        [Fact]
        public void SelectionMovesOnlyToTheStatesEveryItemMayMoveToAndAnUncontrolledItemToAny()
        {
            // Keeps only the returned state ids, in the order returned, so each assert compares
            // plain id arrays.
            Func<ItemRevision[], long[]> next = revisions => ChangeLifecycleCommand
                .CalculateValidLifeCycleTransitionStates(revisions.ToList(), s_states).Select(s => s.Id).ToArray();
            Assert.Equal(new long[] { 1, 2 }, next(new[] { Revision(1, 0) }));
            // Successors of 0 are {1, 2} and of 1 are {0, 2}; only 2 is in both.
            Assert.Equal(new long[] { 2 }, next(new[] { Revision(1, 0), Revision(2, 1) }));
            // Obsolete leads only to 0, which Work in Progress does not list, so the two share
            // nothing.
            Assert.Empty(next(new[] { Revision(1, 0), Revision(2, 3) }));
            Assert.Equal(new long[] { 0, 1, 2, 3 }, next(new[] { Revision(1, -1) }));
            // Beside a Released item the uncontrolled one narrows nothing: the result is
            // Released's own {0, 3}.
            Assert.Equal(new long[] { 0, 3 }, next(new[] { Revision(1, -1), Revision(2, 2) }));
        }

        [Fact]
        public void EffectivityStartsNotInThePastWhenChangedAndEndsAfterTheDayItStarts()
        {
            // Reused by every ValidateEffectivity call, each of which overwrites them.
            string caption, text;
            long[] ids;
            DateTime[] starts, ends;
            ItemRevision released = Revision(1, 2);
            released.EffectStartDate = DateTime.Today.AddDays(-30);
            SetEffectivityController controller = new SetEffectivityController(new List<ItemRevision> { released });
            controller.InitializeEffectivity();

            // An earlier start that was not changed stands, sent as "not set".
            Assert.True(controller.ValidateEffectivity(out caption, out text, out ids, out starts, out ends));
            Assert.Equal(DateTime.MinValue, starts[0]);

            // Yesterday counts as a changed start, and a changed start before today fails.
            controller.SetAllSelectionsEffectivityStartDate(DateTime.Today.AddDays(-1));
            Assert.False(controller.ValidateEffectivity(out caption, out text, out ids, out starts, out ends));
            Assert.Equal(Resource.IDS_EFFECTDATE_EARLY, text);

            // 08:00 to 17:00 on one day still fails: the end must fall on a later day than the
            // start, not just a later hour.
            controller.SetAllSelectionsEffectivityStartDate(DateTime.Today.AddDays(10).AddHours(8));
            controller.SetAllSelectionsEffectivityEndDate(DateTime.Today.AddDays(10).AddHours(17));
            Assert.False(controller.ValidateEffectivity(out caption, out text, out ids, out starts, out ends));
            Assert.Equal(Resource.IDS_EXPIREDATE_EARLYTHAN_EFFECTDATE, text);

            controller.SetAllSelectionsEffectivityEndDate(DateTime.Today.AddDays(11));
            Assert.True(controller.ValidateEffectivity(out caption, out text, out ids, out starts, out ends));
            // ids carries the IterationID of the checked revision.
            Assert.Equal(new[] { 1L }, ids);

            // Checked again after another item's end is set right, an unchanged earlier start still stands.
            ItemRevision earlier = Revision(2, 2), later = Revision(3, 2);
            earlier.EffectStartDate = DateTime.Today.AddDays(-30);
            later.EffectStartDate = DateTime.Today.AddDays(5);
            // This end lies three days before its own start, so the first check of the pair fails.
            later.EffectEndDate = DateTime.Today.AddDays(2);
            controller = new SetEffectivityController(new List<ItemRevision> { earlier, later });
            controller.InitializeEffectivity();
            Assert.False(controller.ValidateEffectivity(out caption, out text, out ids, out starts, out ends));
            controller.SetEffectivityEndDate(later, DateTime.Today.AddDays(9));
            Assert.True(controller.ValidateEffectivity(out caption, out text, out ids, out starts, out ends));
            // The earlier revision's unchanged past start is again MinValue; the later one's
            // future start goes out as it stands.
            Assert.Equal(new[] { DateTime.MinValue, later.EffectStartDate }, starts);
        }

        [Fact]
        public void RestrictionsOfOneItemAreListedOnceWithEachReasonOnce()
        {
            ProductRestriction locked = new ProductRestriction
            {
                Code = ProductRestriction.ProductRestrictionCode.ItemLocked,
                Params = new object[] { "700001", "", "Editor" }
            };
            ProductRestriction child = new ProductRestriction
            {
                Code = ProductRestriction.ProductRestrictionCode.ChildInPreventingLifecycleState,
                Params = new object[] { "700001", "700002" }
            };
            // The child restriction is passed twice; it and the locked one both name item 700001
            // first.
            ArrayList pairs = ChangeLifecycleCommand.FormatRestriction(new List<ProductRestriction> { locked, child, child });
            // Single and the cast fail unless exactly one pair comes back, so all restrictions of
            // one item merge into one entry.
            RestrictionsDialog.IRestrictionReasonPair pair = (RestrictionsDialog.IRestrictionReasonPair)pairs.Cast<object>().Single();
            // Distinct reasons joined by line breaks in first-seen order; the duplicate adds no
            // line.
            Assert.Equal(new[] { Resource.IDS_PR_ITEM_LOCKED, Resource.IDS_PR_CHILD_STATE }, pair.Reason.Split(new[] { Environment.NewLine }, StringSplitOptions.None));
        }

        [Fact]
        public void ListedNumberFieldTakesOnlyACodeOfItsList()
        {
            Explorer.Run("ItemsA.Codes", store =>
            {
                store.AddItem("700001", "Shaft", "Drive shaft", "Part", "Each", null);
                // A two-character field limited to ST or AL, then a three-digit generated counter.
                store.AddNumberingScheme("Material", SchemeCategory.Item,
                    new FieldDescription("Material", typeof(PredefinedListField), null, 2,
                        new List<CodeWord> { new CodeWord("ST", "Steel"), new CodeWord("AL", "Aluminium") }),
                    new FieldDescription("Counter", typeof(AutogeneratedField), null, 3, null));
            }, (host, store) =>
            {
                // The first dialog script picks the scheme, types XX, which is not in the list,
                // and presses OK; the second picks AL and presses OK again.
                Assert.True(Explorer.Command(host, "700001", "Item.Edit", "Change Item Number;Save and Close",
                    "m_comboBoxActiveScheme=Material;Material=XX;m_buttonOK", "Material=AL - Aluminium;m_buttonOK"));
                Assert.Equal(3, host.DialogsSeen.Count);
                // The number joins the code and the counter: AL and 001 give AL001.
                Assert.Equal("AL001", store.TipIterations().Single().ItemNumber);
            });
        }
    }
}
