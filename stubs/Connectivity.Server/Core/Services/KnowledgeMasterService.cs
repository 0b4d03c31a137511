// Stand-in for the server core's Connectivity.Core.Services.KnowledgeMasterService (the knowledge master
// database of all vaults and sites): the local site.
using System.Linq;
using Connectivity.Server.Common.Currency;
using Connectivity.Server.Storage;

namespace Connectivity.Core.Services
{
    public partial class KnowledgeMasterService
    {
        public SiteConfig GetLocalSite()
        {
            return Store.Table<SiteConfig>().Where(s => s.IsLocal).First();
        }
    }
}
