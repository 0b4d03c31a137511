using System;
using System.Linq;
using System.Xml.Linq;

namespace Server.Tests.Items
{
    /// <summary>One API version of the item, change order, package or forum service: its address, namespace
    /// and how its actions are named; calls with a signed-in ticket.</summary>
    public class ItemApi
    {
        readonly Host host;
        readonly string path, actionPrefix;
        public readonly string Ns;
        public readonly string Ticket;

        ItemApi(Host host, string ticket, string path, string ns, string actionPrefix)
        {
            this.host = host;
            Ticket = ticket;
            this.path = path;
            Ns = ns;
            this.actionPrefix = actionPrefix;
        }

        public static ItemApi Items(Host host, string version)
        {
            return Make(host, version, "ItemService", "http://AutodeskDM/Services/ItemService/1/20/2011/", "http://AutodeskDM/Services/ItemService/11/15/2011/", "http://AutodeskDM/Services/Item/1/28/2013/");
        }

        public static ItemApi ChangeOrders(Host host, string version)
        {
            return Make(host, version, "ChangeOrderService", "http://AutodeskDM/Services/ChangeOrderService/1/20/2011/", "http://AutodeskDM/Services/ChangeOrderService/11/15/2011/", "http://AutodeskDM/Services/ChangeOrder/1/28/2013/");
        }

        public static ItemApi Packages(Host host, string version)
        {
            return Make(host, version, "PackageService", "http://AutodeskDM/Services/PackageService/1/20/2011/", "http://AutodeskDM/Services/PackageService/11/15/2011/", "http://AutodeskDM/Services/Package/1/28/2013/");
        }

        public static ItemApi Forum(Host host, string version)
        {
            return Make(host, version, "ForumService", "http://AutodeskDM/Services/ForumService/1/20/2011/", null, "http://AutodeskDM/Services/Forum/1/28/2013/");
        }

        static ItemApi Make(Host host, string version, string service, string v16, string v17, string v18)
        {
            string ticket = SecurityTests.SignIn(host);
            string ns = version == "v16" ? v16 : version == "v17" ? v17 : v18;
            // v18's operations name no action: WCF's default is the namespace, the contract name and the operation.
            return new ItemApi(host, ticket, version + "/" + service + ".svc", ns, version == "v18" ? ns + service + "/" : ns);
        }

        public XElement Call(string operation, params object[] parameters)
        {
            return host.CallAction(path, Ns, actionPrefix + operation, operation, Ticket, parameters);
        }

        /// <summary>The first element below the reply of this local name (any depth).</summary>
        public static XElement First(XElement reply, string name)
        {
            return reply.Descendants().FirstOrDefault(e => e.Name.LocalName == name);
        }

        public XElement Array(string itemName, params object[] values)
        {
            XNamespace n = Ns;
            return new XElement(n + "x", values.Select(v => new XElement(n + itemName, v is bool ? ((bool)v ? "true" : "false") : Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture))));
        }

        /// <summary>The children of an array built by Array (the parameter element takes them).</summary>
        public object[] Longs(params long[] ids) { return Array("long", ids.Cast<object>().ToArray()).Elements().ToArray<object>(); }

        /// <summary>A wire object of a reply sent back as a parameter (its attributes and children, renamed).</summary>
        public static object[] Content(XElement e)
        {
            return e.Attributes().Cast<object>().Concat(e.Nodes()).ToArray();
        }

        public static string A(XElement e, string attribute) { return (string)e.Attribute(attribute); }

        public static long L(XElement e, string attribute) { return (long)e.Attribute(attribute); }
    }
}
