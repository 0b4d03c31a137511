// Stand-in for the WCF client of the site's file store service (Connectivity.Server.Proxies.FilestoreService):
// answers in process. Its content sources read no properties from contents, so a file offers none.
using Connectivity.Core.Security;
using Connectivity.Document.BusinessLogic;
using Connectivity.Server.Common.Currency;

namespace Connectivity.Server.Proxies.FilestoreService
{
    public partial class FilestoreServiceClient
    {
        /// <summary>The content source property definitions of the content a download ticket names.</summary>
        public CtntSrcPropDef[] GetContentSourcePropertyDefinitions(byte[] downloadTicket, bool allowSync)
        {
            TicketVendor<DownloadTicket>.DeserializeTicket(SystemPrincipal.CurrentPrincipal.GetCryptoExchange(), downloadTicket);
            return new CtntSrcPropDef[0];
        }
    }
}
