/*
 * Exercises the item gateway inside hosted requests. Each static step of ItemSteps runs as one
 * request through WebHost and writes plain lines to the response, and the test class asserts on
 * those lines. Read seeds the "Items" vault, signs in as bob, and reads through the gateway:
 * property definitions, a search, a property dictionary, lookups by number, released revisions,
 * effectivity, the BOM and item types. Errors checks that a failed read arrives as an
 * ExplorerException and that a gateway with no connection returns null.
 */
using System.Collections.Generic;
using System.Web;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Connections;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Entities;
using Autodesk.DataManagement.Client.Framework.Vault.Library;
using Connectivity.Services.Item;
using Connectivity.WebClient.Framework;
using ItemRevision = Connectivity.Services.Item.ItemRevision;
using SearchCondition = Connectivity.Services.Item.SearchCondition;
using Xunit;

namespace WebClient.Tests
{
    public static class ItemSteps
    {
        static ItemGateway Gateway()
        {
            // Site.Vault must run before the log-in so that the vault and the user bob exist on
            // the in-memory server. Later calls with the same name return the store already
            // seeded.
            Site.Vault("Items");
            return new ItemGateway(ConnectionManager.LogIn("localhost", "Items", "bob", "secret", AuthenticationFlags.Standard).Connection);
        }

        public static void Read(HttpContext context)
        {
            HttpResponse page = context.Response;
            ItemGateway items = Gateway();
            PropertyDefinitionList definitions = items.GetAllItemPropertyDefinitions();
            page.Write("number column internal: " + definitions[ItemGateway.ItemNumber].Internal + "\n");

            // An empty condition list is expected to match every item, since the test asserts a
            // row for each of the three seeded items.
            List<ItemRevision> found = items.GetItemRevisionsByPropertySearchConditions(new List<SearchCondition>(), true, null);
            List<long> ids = found.ConvertAll(r => r.IterationID);
            // The result is keyed by iteration id, so each row below looks up its own values with
            // rev.IterationID. Only the number and title definitions are requested.
            Dictionary<long, List<WebPropertyItem>> values = items.GetPropertyItemsDictionary(ids, new List<long> { ItemGateway.ItemNumber, ItemGateway.Title });
            foreach (ItemRevision rev in found)
                page.Write("row: " + values[rev.IterationID].Find(v => v.PropertyDefinitionId == ItemGateway.ItemNumber).Value
                    + " / " + values[rev.IterationID].Find(v => v.PropertyDefinitionId == ItemGateway.Title).Value + "\n");

            ItemRevision bolt = items.GetItemByItemNumberAndRevisionNumber("PRT-300", "A");
            page.Write("by number and revision: " + bolt.Title + "\n");

            // The latest revision of ASM-100 supplies the ids used below: MasterID for released
            // revisions, and IterationID for effectivity and as the BOM parent.
            ItemRevision assembly = items.GetLatestItemRevisionByItemNumber("ASM-100");
            page.Write("released revisions: " + items.GetReleasedItemRevisionsByMasterId(assembly.MasterID).Count
                + ", effectivity: " + items.GetEffectivityName(items.GetItemEffectivityByItemId(assembly.IterationID)) + "\n");
            BOMLinkAndRevisions bom = items.GetAllLinkAndRevisions(assembly, BOMLinkAndRevisions.BOMViewEditOptions.Default);
            // Counts the assembly's direct child links. The seeded BOM links PRT-200 and PRT-300,
            // so the test expects 2, whatever their quantities of 2 and 4.
            page.Write("bom rows: " + bom.GetAllChildLinks(assembly.IterationID).Count + "\n");
            foreach (EntityCategory category in items.GetItemTypeDefinitions())
                page.Write("type: " + category.Name + "\n");
        }

        public static void Errors(HttpContext context)
        {
            try
            {
                Gateway().GetTipItemRevision(987654);
            }
            catch (ExplorerException e)
            {
                context.Response.Write("unknown item: " + e.ErrCode + "\n");
            }
            // A gateway built on a null connection is expected to return null rather than throw,
            // and the conditional turns that into the word the test checks.
            context.Response.Write("without a connection: " + (new ItemGateway(null).GetTipItemRevision(1) == null ? "null" : "an item") + "\n");
        }
    }

    [Collection("web")]
    public class ItemGatewayTests
    {
        readonly WebHost m_web;

        public ItemGatewayTests(WebHost web) { m_web = web; }

        [Fact]
        public void Item_data_of_several_items_comes_through_the_gateway()
        {
            string text = m_web.Get("ItemSteps.Read", new Browser());
            Assert.Contains("number column internal: True\n", text);
            Assert.Contains("row: ASM-100 / Bracket assembly\n", text);
            Assert.Contains("row: PRT-200 / Plate\n", text);
            Assert.Contains("row: PRT-300 / Bolt\n", text);
            Assert.Contains("by number and revision: Bolt\n", text);
            // One released revision is expected because Site.Vault releases ASM-100 once.
            Assert.Contains("released revisions: 1, effectivity: IDS_EFFECTIVITY_EFFECTIVE\n", text);
            Assert.Contains("bom rows: 2\n", text);
            Assert.Contains("type: Assembly\n", text);
        }

        [Fact]
        public void A_failed_read_becomes_an_explorer_error_and_without_a_connection_nothing()
        {
            string text = m_web.Get("ItemSteps.Errors", new Browser());
            Assert.Contains("unknown item: 13001\n", text);
            Assert.Contains("without a connection: null\n", text);
        }
    }
}
