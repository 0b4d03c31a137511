/*
 * Drives ExplorerMessageBox from request steps and checks the script it writes. Each call emits a
 * script block that opens the message box page with the message, title and icon as query values,
 * then either navigates away or just marks the error as shown. The test splits the response at
 * every "<script" and finds each block by its query text. RootMessageBoxTests repeats one case
 * under the root-hosted application to check the dialog path without the /WebClient prefix.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Web;
using Connectivity.Client;
using Connectivity.WebClient.Framework;
using Xunit;

namespace WebClient.Tests
{
    public static class MessageBoxSteps
    {
        public static void Show(HttpContext context)
        {
            // With the true flag, the block is expected to end by going to default.aspx.
            // ShowWithoutBack below is expected to end only by setting errorShown.
            ExplorerMessageBox.Show(new ExplorerException((int)ItemExCode.ITEM_CANNOT_READ, true));
            ExplorerMessageBox.ShowWithoutBack(new InvalidOperationException("odd"));
            // For this ServerException, its message text becomes the msg value, and the test
            // expects it to send the user to login.aspx.
            ExplorerMessageBox.Show(new ServerException(300, "Ticket expired."), "Session", IconType.ICONTYPE_WARNING);
            ExplorerMessageBox.ShowDialog("Say \"hi\"", false);
        }

        public static void ShowNotFound(HttpContext context)
        {
            ExplorerMessageBox.Show(new ExplorerException((int)ItemExCode.ITEM_NOT_FOUND));
        }
    }

    [Collection("web")]
    public class MessageBoxTests
    {
        readonly WebHost m_web;

        public MessageBoxTests(WebHost web) { m_web = web; }

        /// <summary>The scripts' order is not checked: Mono's response writes them out of order once buffering is turned off.</summary>
        [Fact]
        public void The_message_box_script_shows_the_error_and_picks_where_to_go()
        {
            // The lookahead split keeps "<script" at the start of each piece, so each piece holds
            // one block plus any text written after it.
            List<string> scripts = new List<string>(Regex.Split(m_web.Get("MessageBoxSteps.Show", new Browser()), "(?=<script)"));
            string notRead = scripts.Find(s => s.Contains("msg=13001"));
            Assert.Contains("showModalDialog(\"/WebClient/MsgBox/?msg=13001&title=Error&icon=ICON_NAME_ERROR\"", notRead);
            Assert.EndsWith("location.assign(\"default.aspx\");}</script>", notRead);
            Assert.EndsWith("var errorShown = true;}</script>", scripts.Find(s => s.Contains("msg=10000&")));
            string ticket = scripts.Find(s => s.Contains("msg=Ticket+expired.&title=Session&icon=ICON_NAME_WARNING"));
            Assert.EndsWith("location.assign(\"login.aspx\");}</script>", ticket);
            // List.Contains needs an exact element, so this piece must be the whole alert block.
            // The inner quotes are expected back-slash escaped.
            Assert.Contains("<script language=\"JavaScript\">alert(\"Say \\\"hi\\\"\");</SCRIPT>", scripts);
        }
    }

    [Collection("root")]
    public class RootMessageBoxTests
    {
        readonly WebHost m_web;

        public RootMessageBoxTests(RootWebHost web) { m_web = web; }

        [Fact]
        public void At_the_site_root_the_message_box_page_is_on_the_same_site()
        {
            Assert.Contains("showModalDialog(\"/MsgBox/?msg=13006&", m_web.Get("MessageBoxSteps.ShowNotFound", new Browser()));
        }
    }
}
