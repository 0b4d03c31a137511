// Stand-in for the server's site crypto exchange (Connectivity.Server.Common.Currency.CryptoExchange), the
// key material with which the data server and the file store exchange tickets, and the cache of the
// sites that hands out the local site's (Connectivity.Core.BusinessLogic.SiteCache).
using System.Linq;
using Connectivity.Server.Common.Currency;
using Connectivity.Server.Storage;

namespace Connectivity.Server.Common.Currency
{
    public partial class CryptoExchange
    {
        public CryptoExchange(string key)
        {
            Key = key ?? "";
        }

        public string Key { get; private set; }

        public override string ToString() { return Key; }
    }
}

namespace Connectivity.Core.BusinessLogic
{
    /// <summary>The sites of the knowledge master, as the server caches them.</summary>
    public partial class SiteCache
    {
        static readonly SiteCache instance = new SiteCache();

        public static SiteCache GetCacheObject() { return instance; }

        /// <summary>The site of this server (the store's local site).</summary>
        public LocalSite GetLocalSite()
        {
            SiteConfig local = Store.Table<SiteConfig>().Where(s => s.IsLocal).First();
            return new LocalSite { Name = local.Name, CryptoExchange = new CryptoExchange(local.CryptoExchange) };
        }

        public partial class LocalSite
        {
            public string Name { get; set; }
            public CryptoExchange CryptoExchange { get; set; }
        }
    }
}
