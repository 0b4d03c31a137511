/*
 * Replaces the whole folder list in one call and checks that the names and URLs come back in the
 * order sent. A rejected call, with an empty name (501) or two names differing only in case (500),
 * leaves the previous two folders in place. Sending an empty list clears them all.
 */
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace Server.Tests.Admin
{
    /// <summary>SharePointService: the SharePoint folders the server publishes to.</summary>
    [Collection("host")]
    public class SharePointTests
    {
        readonly Host host;

        public SharePointTests(Host host) { this.host = host; }

        [Theory]
        [InlineData("v16")]
        [InlineData("v17")]
        public void FoldersAreReplacedAsAWhole(string version)
        {
            Svc s = Svc.Of(version, "SharePointService", "SharePoint");
            string t = SecurityTests.SignIn(host);
            XNamespace n = s.Ns;
            XElement Folder(string name, string url) => new XElement(n + "SharePointFolder", new XAttribute("Name", name), new XAttribute("FolderHTTPUrl", url));
            XElement set = host.Op(s, "SetAllSharePointFolders", t, "folders", new[] { Folder("Releases", "http://sp/rel"), Folder("Drafts", "http://sp/drafts") });
            Assert.Equal(new[] { "Releases", "Drafts" }, set.All("SharePointFolder").Select(f => f.Attr("Name")));
            // Order is kept, so the second folder returned is Drafts with its URL.
            Assert.Equal("http://sp/drafts", host.Op(s, "GetAllSharePointFolders", t).All("SharePointFolder")[1].Attr("FolderHTTPUrl"));
            Assert.Equal(501, host.Fault(s, "SetAllSharePointFolders", t, "folders", new[] { Folder("", "http://sp/x") }));
            Assert.Equal(500, host.Fault(s, "SetAllSharePointFolders", t, "folders", new[] { Folder("A", "http://a"), Folder("a", "http://b") }));
            Assert.Equal(2, host.Op(s, "GetAllSharePointFolders", t).All("SharePointFolder").Length);
            host.Op(s, "SetAllSharePointFolders", t, "folders", new XElement[0]);
            Assert.Empty(host.Op(s, "GetAllSharePointFolders", t).All("SharePointFolder"));
        }
    }
}
