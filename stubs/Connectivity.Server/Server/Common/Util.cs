// Stand-in for the server's Connectivity.Server.Common.Util: the local site's configuration, made from
// the local site of the store when the web application starts (Global.EnableCurrentsite).
using System;
using System.Linq;
using Connectivity.Server.Common.Currency;
using Connectivity.Server.Storage;

namespace Connectivity.Server.Common.Util
{
    public partial class LocalSiteConfiguration
    {
        static LocalSiteConfiguration instance = new LocalSiteConfiguration();

        public static LocalSiteConfiguration Instance { get { return instance; } }

        public bool IsConfigured { get; private set; }

        public string CryptoExchange { get; private set; }

        /// <summary>Where this site's data manager (the web services) answers.</summary>
        public ServerEndpoint DataManager { get; private set; }

        /// <summary>Where this site's file store and its sign-in service answer.</summary>
        public ServerEndpoint Filestore { get; private set; }

        public static void Configure(string cryptoExchange)
        {
            SiteConfig local = Store.Table<SiteConfig>().Where(s => s.IsLocal).First();
            string uri = (local.SslRequired ? "https" : "http") + "://" + local.Name + ":" + local.Port + "/AutodeskDM/Services";
            instance = new LocalSiteConfiguration
            {
                IsConfigured = true,
                CryptoExchange = cryptoExchange,
                DataManager = new ServerEndpoint(uri),
                Filestore = new ServerEndpoint(uri + "/Filestore")
            };
        }
    }

    public partial class ServerEndpoint
    {
        public ServerEndpoint(string uri) { Uri = uri; }

        public string Uri { get; private set; }
    }
}
