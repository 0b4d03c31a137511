/*
 * Checks that the EntityDataCommandRequest page answers a GET with an XML attachment that echoes
 * the request. The Server element holds the host's authority, and the query's Vault, ObjectType,
 * ObjectID and Command land in the Vault element and the single Operation. A second request with
 * no Vault or Command shows what happens when they are left out: the Vault element is empty and no
 * Command element is written.
 */
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace Server.Tests
{
    [Collection("host")]
    public class PageTests
    {
        readonly Host host;

        public PageTests(Host host) { this.host = host; }

        [Fact]
        public void EntityDataCommandRequestAnswersWithAnAcrAttachment()
        {
            string contentType, disposition;
            // Every element in the reply is looked up in this namespace, so a lookup with a bare
            // name would return null instead of the element.
            XNamespace n = "http://schemas.autodesk.com/msd/plm/ExplorerAutomation/2004-11-01";
            XDocument acr = XDocument.Parse(host.Get("EntityDataCommandRequest.aspx?Vault=Vault&ObjectType=333&ObjectID=2&Command=CheckOut", out contentType, out disposition));
            Assert.Equal("application/acr", contentType.Split(';')[0]);
            Assert.Equal("attachment;filename=EntityDataCommandRequest.acr", disposition);
            // Server holds only the authority of the base URI (host and port), not the full URI.
            Assert.Equal(new System.Uri(host.BaseUri).Authority, acr.Root.Element(n + "Server").Value);
            Assert.Equal("Vault", acr.Root.Element(n + "Vault").Value);
            XElement op = acr.Root.Element(n + "Operations").Element(n + "Operation");
            Assert.Equal("333", (string)op.Attribute("ObjectType"));
            Assert.Equal("2", op.Element(n + "ObjectID").Value);
            Assert.Equal("CheckOut", op.Element(n + "Command").Value);

            acr = XDocument.Parse(host.Get("EntityDataCommandRequest.aspx?ObjectType=1&ObjectID=7", out contentType, out disposition));
            op = acr.Root.Element(n + "Operations").Element(n + "Operation");
            Assert.Null(op.Element(n + "Command"));
            // A missing Vault parameter still produces a Vault element, only an empty one.
            Assert.Equal("", acr.Root.Element(n + "Vault").Value);
        }
    }
}
