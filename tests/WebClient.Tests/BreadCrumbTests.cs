/*
 * Each CrumbSteps method serves one page request: it loads the session's breadcrumbs, acquires
 * crumbs at fixed levels and writes their titles, newest first, each followed by " < ". The tests
 * send a series of steps through one Browser so the trail carries over from request to request.
 * They show that going back to a crumb drops the crumbs acquired after it, and that a new Browser
 * starts with an empty trail.
 */
using System.Web;
using Connectivity.WebClient.Framework;
using Xunit;

namespace WebClient.Tests
{
    /// <summary>
    /// The web host runs these by name, for example "CrumbSteps.ItemList", and each step loads the
    /// crumbs itself.
    /// </summary>
    public static class CrumbSteps
    {
        static void Write(HttpContext context, BreadCrumbs crumbs)
        {
            // ToArray gives the newest crumb first, so the output reads back from the current
            // page, for example "Edit < ASM-100 < Items < ".
            foreach (BreadCrumb crumb in crumbs.ToArray())
                context.Response.Write(crumb.Title + " < ");
        }

        public static void ItemList(HttpContext context)
        {
            BreadCrumbs crumbs = BreadCrumbs.Load();
            crumbs.Acquire(BreadCrumbLabels.ItemList.Level, BreadCrumbLabels.ItemList.Id, "Items", 0);
            Write(context, crumbs);
        }

        public static void ItemAndConfiguration(HttpContext context)
        {
            BreadCrumbs crumbs = BreadCrumbs.Load();
            crumbs.Acquire(BreadCrumbLabels.ItemPreview.Level, BreadCrumbLabels.ItemPreview.Id, "ASM-100", 0);
            crumbs.Acquire(BreadCrumbLabels.ConfigurationEdit.Level, BreadCrumbLabels.ConfigurationEdit.Id, "Edit", 0);
            Write(context, crumbs);
        }

        public static void Configuration(HttpContext context)
        {
            BreadCrumbs crumbs = BreadCrumbs.Load();
            crumbs.Acquire(BreadCrumbLabels.ConfigurationEdit.Level, BreadCrumbLabels.ConfigurationEdit.Id, "Edit", 0);
            Write(context, crumbs);
        }

        public static void Item(HttpContext context)
        {
            BreadCrumbs crumbs = BreadCrumbs.Load();
            crumbs.Acquire(BreadCrumbLabels.ItemPreview.Level, BreadCrumbLabels.ItemPreview.Id, "ASM-100", 0);
            Write(context, crumbs);
        }

        public static void BackToItem(HttpContext context)
        {
            BreadCrumbs crumbs = BreadCrumbs.Load();
            BreadCrumb item = crumbs.Acquire(BreadCrumbLabels.ItemPreview.Level, BreadCrumbLabels.ItemPreview.Id, "ASM-100", 0);
            Write(context, crumbs);
            // GetPrevious returns the crumb before the item in the trail, which the test expects
            // to be Items.
            context.Response.Write("previous: " + crumbs.GetPrevious(item).Title);
        }
    }

    [Collection("web")]
    public class BreadCrumbTests
    {
        readonly WebHost m_web;

        public BreadCrumbTests(WebHost web) { m_web = web; }

        [Fact]
        public void Breadcrumbs_follow_the_pages_of_the_session()
        {
            Browser browser = new Browser();
            Assert.Equal("Items < ", m_web.Get("CrumbSteps.ItemList", browser));
            // The Items crumb from the previous request is still in the trail, under the two
            // crumbs added by this step.
            Assert.Equal("Edit < ASM-100 < Items < ", m_web.Get("CrumbSteps.ItemAndConfiguration", browser));
            // Going back to the item drops the Edit crumb that was acquired after it.
            Assert.Equal("ASM-100 < Items < previous: Items", m_web.Get("CrumbSteps.BackToItem", browser));
            // Going back to the list drops the item as well.
            Assert.Equal("Items < ", m_web.Get("CrumbSteps.ItemList", browser));
            // A fresh Browser carries no session, so its trail holds Items alone.
            Assert.Equal("Items < ", m_web.Get("CrumbSteps.ItemList", new Browser()));
        }

        [Fact]
        public void A_session_that_starts_on_the_configuration_edit_page_goes_on_to_an_item()
        {
            Browser browser = new Browser();
            Assert.Equal("Edit < ", m_web.Get("CrumbSteps.Configuration", browser));
            // The Edit crumb acquired in the first request does not stay in front of the item.
            Assert.Equal("ASM-100 < ", m_web.Get("CrumbSteps.Item", browser));
        }
    }
}
