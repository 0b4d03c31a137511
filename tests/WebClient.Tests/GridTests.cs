/*
 * Runs a series of steps as separate requests through one Browser to show that the items grid
 * takes its sort order and page from state kept between requests: sign in, sort descending on the
 * item number, render and click page 2, then render again. Show wires a GridState named "items"
 * into the driver's page and sort callbacks, so each render reads and writes that state. In
 * descending order the first page holds PRT-300 and PRT-200, and the second holds ASM-100 alone.
 * Other steps pass the columns as a list of property ids, or subclass the item grid data so titles
 * become links.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Connections;
using Autodesk.DataManagement.Client.Framework.Vault.Library;
using Connectivity.Client;
using Connectivity.WebClient.Framework;
using Janus.Web.GridEX;
using SearchCondition = Connectivity.Services.Item.SearchCondition;
using Xunit;

namespace WebClient.Tests
{
    public static class GridSteps
    {
        /// <summary>
        /// The connection returned here goes unused: later steps rebuild it from the cookies with
        /// LoadVdfConnection.
        /// </summary>
        public static void SignIn(HttpContext context)
        {
            Site.Vault("Grid");
            PSSecurityContext security = new PSSecurityContext();
            Connection connection = security.SignIn("bob", "secret", "Grid", "localhost", false);
            security.SaveLogonInfo("bob", "Grid", "localhost", false);
            security.SaveSecurityContext();
        }

        /// <summary>The user sorts the items by number, descending.</summary>
        public static void SortByNumberDescending(HttpContext context)
        {
            new ItemGateway(new PSSecurityContext().LoadVdfConnection()).GetAllItemPropertyDefinitions();
            // The sort is stored as the property id, a "|" and "Descending", under the grid name
            // "items", which is the name Show reads it back under.
            new GridState("items").SetSortColumn(ItemGateway.ItemNumber + "|Descending");
        }

        static GridEX Show()
        {
            ItemGateway items = new ItemGateway(new PSSecurityContext().LoadVdfConnection());
            ItemPropertyProvider properties = new ItemPropertyProvider(items);
            ArrayList found = new ArrayList(items.GetItemRevisionsByPropertySearchConditions(new List<SearchCondition>(), true, null));
            GridState state = new GridState("items");
            GridEX grid = new GridEX();
            JanusGridDriver driver = new JanusGridDriver(grid);
            // The driver gets and sets its page index and sort column through the GridState, so a
            // page click in one request decides the page the next request shows.
            driver.GetPageIndex = state.GetPageIndex;
            driver.SetPageIndex = state.SetPageIndex;
            driver.GetSortColumn = state.GetSortColumn;
            driver.SetContext(new ItemGridData(found, properties, new Columns(ItemGateway.ItemNumber, ItemGateway.Title)));
            driver.ShowGrid();
            return grid;
        }

        /// <summary>Shows the grid, then the user clicks page 2.</summary>
        public static void ShowAndClickPage2(HttpContext context)
        {
            GridEX grid = Show();
            grid.RenderControl(new HtmlTextWriter(context.Response.Output));
            ((IPostBackEventHandler)grid).RaisePostBackEvent("Page$2");
        }

        public static void ShowAgain(HttpContext context)
        {
            Show().RenderControl(new HtmlTextWriter(context.Response.Output));
        }

        /// <summary>
        /// Unlike Show, this sets no page or sort callbacks on the driver.
        /// </summary>
        static void Render(GridDataTableGenerator rows, HttpContext context)
        {
            GridEX grid = new GridEX();
            JanusGridDriver driver = new JanusGridDriver(grid);
            driver.SetContext(rows);
            driver.ShowGrid();
            grid.RenderControl(new HtmlTextWriter(context.Response.Output));
        }

        /// <summary>The page gives the generator the columns as a list of property ids.</summary>
        public static void ShowColumnsGivenAsIds(HttpContext context)
        {
            ItemGateway items = new ItemGateway(new PSSecurityContext().LoadVdfConnection());
            ItemPropertyProvider properties = new ItemPropertyProvider(items);
            ArrayList found = new ArrayList(items.GetItemRevisionsByPropertySearchConditions(new List<SearchCondition>(), true, null));
            // This ItemGridData constructor takes the list of property ids before the provider,
            // while the Columns form takes the provider first.
            Render(new ItemGridData(found, new List<long> { ItemGateway.ItemNumber, ItemGateway.Title }, properties), context);
        }

        /// <summary>Each title links to a search for that title; one title has an apostrophe.</summary>
        public static void ShowTitleLinks(HttpContext context)
        {
            VaultStore store = Site.Vault("Links");
            // HND-1 is only added when it is missing, so repeated runs against the "Links" store
            // do not add it twice.
            if (!store.ItemIterations.Exists(i => i.ItemNumber == "HND-1"))
                store.AddItem("HND-1", "Operator's handle", "Handle", "Part", "Each", "Administrator");
            // Logs in directly through ConnectionManager instead of using cookies, which is why
            // the test calling this step has no sign-in step.
            ItemGateway items = new ItemGateway(ConnectionManager.LogIn("localhost", "Links", "bob", "secret", AuthenticationFlags.Standard).Connection);
            ItemPropertyProvider properties = new ItemPropertyProvider(items);
            // A single condition on the item number with the text HND-1, so the grid holds only
            // that item.
            List<SearchCondition> number = new List<SearchCondition> { new SearchCondition { PropertyDefinitionID = ItemGateway.ItemNumber, SearchOperator = 3, SearchText = "HND-1" } };
            ArrayList found = new ArrayList(items.GetItemRevisionsByPropertySearchConditions(number, true, null));
            Render(new TitleLinkGridData(found, properties), context);
        }
    }

    /// <summary>The items grid with the titles as links ("search.aspx?title=...").</summary>
    public class TitleLinkGridData : ItemGridData
    {
        /// <summary>
        /// The columns are fixed to item number and title, whatever a caller might want.
        /// </summary>
        public TitleLinkGridData(ArrayList items, IWebPropertyProvider provider)
            : base(items, provider, new Columns(ItemGateway.ItemNumber, ItemGateway.Title))
        {
        }

        protected override GridDataColumn GetGridDataColumn(WebPropertyDefinition pd)
        {
            GridDataColumn column = base.GetGridDataColumn(pd);
            // Only the title column becomes a link; every other column stays as the base class
            // builds it.
            if (pd.Id == ItemGateway.Title)
                column.ColumnType = GridDataColumnType.Link;
            return column;
        }

        protected override DataColumn GetImageLinkColumn(WebPropertyDefinition pd)
        {
            // Only the title gets an extra link column, named by the property id plus
            // ImageLinkSuffix; null means the other columns get no link column.
            return pd.Id == ItemGateway.Title ? new DataColumn(pd.Id + ImageLinkSuffix) : null;
        }

        protected override string GetColumnImage(WebPropertyItem item, object imageValue)
        {
            // The link is "search.aspx?title=" followed by the value, for example
            // "search.aspx?title=Operator's handle"; the test checks how that href is rendered.
            return "search.aspx?title=" + imageValue;
        }
    }

    [Collection("web")]
    public class GridTests
    {
        readonly WebHost m_web;

        public GridTests(WebHost web) { m_web = web; }

        [Fact]
        public void The_items_grid_is_sorted_and_paged_as_the_cookies_say()
        {
            Browser browser = new Browser();
            m_web.Get("GridSteps.SignIn", browser);
            m_web.Get("GridSteps.SortByNumberDescending", browser);
            string first = m_web.Get("GridSteps.ShowAndClickPage2", browser);
            string second = m_web.Get("GridSteps.ShowAgain", browser);

            Assert.Contains("3 IDS_GRID_TOPPANEL_ITEMCOUNT_TEXT", first);
            // In descending order by number, PRT-300 (Bolt) comes before PRT-200 (Plate), and the
            // pattern needs them in that order.
            Assert.Matches(">PRT-300<.*>Bolt<.*>PRT-200<.*>Plate<", first);
            Assert.DoesNotContain("ASM-100", first);
            // The second render shows page 2, which holds only ASM-100.
            Assert.Contains(">ASM-100<", second);
            Assert.DoesNotContain("PRT-", second);
        }

        [Fact]
        public void The_grid_shows_the_columns_a_page_gives_as_property_ids()
        {
            Browser browser = new Browser();
            m_web.Get("GridSteps.SignIn", browser);
            string html = m_web.Get("GridSteps.ShowColumnsGivenAsIds", browser);

            Assert.Contains("3 IDS_GRID_TOPPANEL_ITEMCOUNT_TEXT", html);
            Assert.Matches(">PRT-200<.*>Plate<", html);
        }

        [Fact]
        public void A_link_to_a_value_with_an_apostrophe_keeps_the_whole_value()
        {
            string html = m_web.Get("GridSteps.ShowTitleLinks", new Browser());

            // The apostrophe is written as &#39; in both the href and the link text, and the value
            // is not cut off at it.
            Assert.Contains("<a href=\"search.aspx?title=Operator&#39;s handle\">Operator&#39;s handle</a>", html);
        }
    }
}
