/*
 * Does a whole page's work in one request against the vault named "Example". It signs in and saves
 * the session to cookies, renders every item into a grid, writes one item's revision history and
 * bill of materials, records two breadcrumbs, and shows an error message box that sends the user
 * back to the items list. The single test reads the returned HTML and checks each of these parts,
 * along with the two cookies the sign-in leaves.
 */
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Connections;
using Connectivity.Services.Item;
using Connectivity.WebClient.Framework;
using Janus.Web.GridEX;
using ItemRevision = Connectivity.Services.Item.ItemRevision;
using SearchCondition = Connectivity.Services.Item.SearchCondition;
using Xunit;

namespace WebClient.Tests
{
    /// <summary>The README's example: a page's part, done in one request.</summary>
    public static class ExamplePage
    {
        public static void Run(HttpContext context)
        {
            Site.Vault("Example");
            HttpResponse page = context.Response;

            // Sign in; the session goes into cookies for the next requests.
            PSSecurityContext security = new PSSecurityContext();
            Connection connection = security.SignIn("bob", "secret", "Example", "localhost", false);
            // Together with SaveSecurityContext, this leaves the PSLogInfo and SecurityContext
            // cookies that the test looks for.
            security.SaveLogonInfo("bob", "Example", "localhost", false);
            security.SaveSecurityContext();

            // List the items into the grid (columns: number, title; 2 rows a page, from web.config).
            ItemGateway items = new ItemGateway(connection);
            ItemPropertyProvider properties = new ItemPropertyProvider(items);
            // An empty list of search conditions matches every item; the result is copied into an
            // ArrayList for the grid data.
            ArrayList found = new ArrayList(items.GetItemRevisionsByPropertySearchConditions(new List<SearchCondition>(), true, null));
            GridEX grid = new GridEX();
            JanusGridDriver driver = new JanusGridDriver(grid);
            // The grid data, with item number and title columns, is set on the driver before
            // ShowGrid builds the grid from it.
            driver.SetContext(new ItemGridData(found, properties, new Columns(ItemGateway.ItemNumber, ItemGateway.Title)));
            driver.ShowGrid();
            // The rendered grid includes a count text, which the test expects as "3
            // IDS_GRID_TOPPANEL_ITEMCOUNT_TEXT".
            grid.RenderControl(new HtmlTextWriter(page.Output));

            // One item's revisions and BOM.
            ItemRevision assembly = items.GetLatestItemRevisionByItemNumber("ASM-100");
            foreach (ItemRevision revision in items.GetItemRevisionHistory(assembly))
                page.Write("<p>" + revision.ItemNumber + " " + revision.Revision + " version " + revision.VersionNumber + "</p>");
            BOMLinkAndRevisions bom = items.GetAllLinkAndRevisions(assembly, BOMLinkAndRevisions.BOMViewEditOptions.Default);
            // Each child link of the assembly's iteration is turned into the child's item number
            // through its iteration id, and Usage is written as the quantity, for example "PRT-200
            // x2".
            foreach (ItemIterationDependency link in bom.GetAllChildLinks(assembly.IterationID))
                page.Write("<p>BOM: " + items.GetItemRevisionByItemIterationId(link.ChildItemIterationID).ItemNumber + " x" + link.Usage + "</p>");

            // The breadcrumbs: items list, then this item.
            BreadCrumbs crumbs = BreadCrumbs.Load();
            // Items is acquired at the list level and then the assembly at the preview level; the
            // crumbs come back newest first, so ASM-100 is written before Items.
            crumbs.Acquire(BreadCrumbLabels.ItemList.Level, BreadCrumbLabels.ItemList.Id, "Items", "itemslist.aspx", -1, null);
            crumbs.Acquire(BreadCrumbLabels.ItemPreview.Level, BreadCrumbLabels.ItemPreview.Id, assembly.ItemNumber, "item.aspx", -1, null);
            foreach (BreadCrumb crumb in crumbs.ToArray())
                page.Write("<p>Crumb: " + crumb.Title + "</p>");

            // A message box: the item that is not there, back to the items list.
            ExplorerException notFound = new ExplorerException((int)ItemExCode.ITEM_NOT_FOUND);
            notFound.RedirectToPage = ExplorerException.RedirectIndex.ITEMLISTPAGE;
            ExplorerMessageBox.Show(notFound);
        }
    }

    [Collection("web")]
    public class ExampleTests
    {
        readonly WebHost m_web;

        public ExampleTests(WebHost web) { m_web = web; }

        [Fact]
        public void The_example_page_lists_items_shows_a_bom_and_crumbs_and_writes_a_message_box()
        {
            Browser browser = new Browser();
            string html = m_web.Get("ExamplePage.Run", browser);

            Assert.Contains("3 IDS_GRID_TOPPANEL_ITEMCOUNT_TEXT", html);
            Assert.Contains("<p>ASM-100 A version 2</p>", html);
            Assert.Contains("<p>BOM: PRT-200 x2</p><p>BOM: PRT-300 x4</p>", html);
            Assert.Contains("<p>Crumb: ASM-100</p><p>Crumb: Items</p>", html);
            Assert.Contains("msg=13006&title=Error&icon=ICON_NAME_ERROR", html);
            Assert.Contains("location.assign(\"itemslist.aspx\")", html);
            Assert.True(browser.Cookies.ContainsKey("SecurityContext") && browser.Cookies.ContainsKey("PSLogInfo"));
        }
    }
}
