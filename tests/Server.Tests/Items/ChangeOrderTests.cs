/*
 * Drives one change order through its whole workflow on each service version. It checks state
 * names, a refused activity, the closed order's released item, the activity history, the forum
 * messages that hold every comment, and the rollback of the item's life cycle state. Each activity
 * is a start call followed by a commit call. The commit sends the state id and entry time from the
 * start reply, and each step passes its returned order to the next.
 */
using System.Linq;
using System.Xml.Linq;
using Xunit;
using static Server.Tests.Items.ItemApi;

namespace Server.Tests.Items
{
    /// <summary>Change orders and their comments (the forum) through the v16, v17 and v18 services.</summary>
    [Collection("host")]
    public class ChangeOrderTests
    {
        /// <summary>
        /// Activity ids for the start and commit calls. Ids 5 and 7 are not used here. Each id also
        /// names a forum message, so Approve commits under the subject "Activity 6".
        /// </summary>
        const long Submit = 1, Assign = 2, CompleteWork = 3, Check = 4, Approve = 6, Close = 8;
        readonly Host host;

        public ChangeOrderTests(Host host) { this.host = host; }

        /// <summary>
        /// Builds the message group the services take as comments, in the namespace of the given
        /// version, with a single message of this subject and text.
        /// </summary>
        static XElement Comment(ItemApi co, string subject, string text)
        {
            XNamespace n = co.Ns;
            return new XElement(n + "MsgGroup", new XElement(n + "Msg", new XAttribute("Subject", subject), new XAttribute("MsgTxt", text)));
        }

        /// <summary>Does one activity (start, then commit with a comment); returns the change order after it.</summary>
        static XElement Do(ItemApi co, XElement order, long activity, string comment)
        {
            // The commit takes its state id and entry time from the start reply rather than from
            // the order passed in.
            XElement started = First(co.Call("StartChangeOrderActivity", "changeOrderId", L(order, "Id"), "activityId", activity,
                "stateId", L(order, "StateId"), "stateEntered", A(order, "StateEntered")), "StartChangeOrderActivityResult");
            return First(co.Call("CommitChangeOrderActivity", "changeOrderId", L(order, "Id"), "activityId", activity, "stateId", L(started, "StateId"),
                "stateEntered", A(started, "StateEntered"), "addComments", Comment(co, "Activity " + activity, comment)), "CommitChangeOrderActivityResult");
        }

        [Theory]
        [InlineData("v16")]
        [InlineData("v17")]
        [InlineData("v18")]
        public void ChangeOrdersAreRoutedThroughTheWorkflowWithCommentsAndRollback(string version)
        {
            // Each ItemApi signs in on its own, so the item and change order services use separate
            // sessions.
            ItemApi items = ItemApi.Items(host, version), co = ItemApi.ChangeOrders(host, version);
            XElement item = ItemTests.NewItem(items, "Gear " + version);
            // The number from scheme 0 is passed to AddChangeOrder, and the reply must carry it
            // back unchanged in Num.
            string number = First(co.Call("GetChangeOrderNumberBySchemeId", "schemeId", 0), "GetChangeOrderNumberBySchemeIdResult").Value;
            XElement order = First(co.Call("AddChangeOrder", "routingId", 0, "changeOrderNumber", number, "title", "Stronger gear", "description", "Steel instead of brass",
                "approveDeadline", "2030-01-01T00:00:00", "itemMasterIds", co.Longs(L(item, "MasterId")), "comments", Comment(co, "Why", "Brass wears out")), "AddChangeOrderResult");
            Assert.Equal(number, A(order, "Num"));
            Assert.Equal("Create", A(order, "StateName"));

            // EditChangeOrder comes before UpdateChangeOrder, and the update uses the id of the
            // order that the edit returns.
            order = First(co.Call("EditChangeOrder", "changeOrderId", L(order, "Id")), "EditChangeOrderResult");
            order = First(co.Call("UpdateChangeOrder", "changeOrderId", L(order, "Id"), "changeOrderNumber", number, "title", "Stronger gear, hardened",
                "description", "Steel", "approveDeadline", "2030-01-01T00:00:00", "routingId", 0), "UpdateChangeOrderResult");
            Assert.Equal("Stronger gear, hardened", A(order, "Title"));
            // This comment becomes the second forum message, after the creation comment "Why" and
            // before the activity messages.
            co.Call("AddComment", "changeOrderId", L(order, "Id"), "addComments", Comment(co, "Note", "Checked with the supplier"));

            // The new order must be on the current user's worklist before any activity is done.
            Assert.Contains(First(co.Call("GetChangeOrderWorklistForCurrentUser"), "GetChangeOrderWorklistForCurrentUserResult").Elements(), c => L(c, "Id") == L(order, "Id"));
            // Runs Submit, Assign, CompleteWork, Check and Approve in turn. Each step takes the
            // order returned by the one before, so its state id and entry time are current.
            foreach (long activity in new[] { Submit, Assign, CompleteWork, Check, Approve })
                order = Do(co, order, activity, "done " + activity);
            Assert.Equal("Approved", A(order, "StateName"));
            // An activity from another state is refused, as is one started from a state the order has left.
            Assert.Equal(2205, Assert.Throws<SoapFault>(() => co.Call("StartChangeOrderActivity", "changeOrderId", L(order, "Id"), "activityId", Submit, "stateId", 1, "stateEntered", A(order, "StateEntered"))).Code);
            // After the close, the item's latest version is expected in life cycle state 2.
            order = Do(co, order, Close, "closed");
            Assert.Equal("Closed", A(order, "StateName"));
            XElement released = First(items.Call("GetLatestItemByItemMasterId", "itemMasterId", L(item, "MasterId")), "GetLatestItemByItemMasterIdResult");
            Assert.Equal(2, L(released, "LfCycStateId"));
            // The history holds the initial Create entry, then one entry per activity in the order
            // done: seven in all.
            Assert.Equal(new[] { "Create", "Submit", "Assign", "Complete Work", "Check", "Approve", "Close" },
                First(co.Call("GetActivityHistoryByChangeOrderId", "changeOrderId", L(order, "Id")), "GetActivityHistoryByChangeOrderIdResult").Elements().Select(h => A(h, "DispName")));

            // The comments are the messages of the change order's forum.
            long forum = long.Parse(First(co.Call("GetChangeOrderGroupByChangeOrderId", "changeOrderId", L(order, "Id")), "ForumId").Value);
            // ItemApi has no v17 forum namespace, so the v17 run reads the messages through the
            // v16 forum service.
            XElement[] messages = First(ItemApi.Forum(host, version == "v17" ? "v16" : version).Call("GetMessagesByForumId", "forumId", forum), "GetMessagesByForumIdResult").Elements().ToArray();
            Assert.All(messages, m => Assert.Equal("Administrator", A(m, "CreateUserName")));
            // The expected order is the creation comment, the AddComment note, then one commit
            // comment per activity by id.
            Assert.Equal(new[] { "Why", "Note", "Activity 1", "Activity 2", "Activity 3", "Activity 4", "Activity 6", "Activity 8" }, messages.Select(m => A(m, "Subject")));

            // Rolling back the closed order's item takes it from state 2 to state 1.
            XElement rollback = First(co.Call("RollbackItemLifeCycleStates", "changeOrderId", L(order, "Id"), "itemMasterIds", co.Longs(L(item, "MasterId")), "alsoApplyToItemsInSameFile", false), "RollbackItemLifeCycleStatesResult");
            Assert.Equal(1, L(rollback.Descendants().First(e => e.Name.LocalName == "Item"), "LfCycStateId"));
            // The markup folder id is a single value: it is written, then read back as the string
            // "7".
            co.Call("SetChangeOrderMarkupFolderId", "folderId", 7);
            Assert.Equal("7", First(co.Call("GetChangeOrderMarkupFolderId"), "GetChangeOrderMarkupFolderIdResult").Value);
            // An unknown change order id is expected to fault with code 2200.
            Assert.Equal(2200, Assert.Throws<SoapFault>(() => co.Call("EditChangeOrder", "changeOrderId", 999999)).Code);
        }
    }
}
