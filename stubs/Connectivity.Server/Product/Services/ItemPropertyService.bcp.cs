// Stand-in for the server core's Connectivity.Product.Services.ItemPropertyService (see ItemPropertyService.cs),
// the call of the bulk copy program (035): the provider that reads a content source's files.
namespace Connectivity.Product.Services
{
    public partial class ItemPropertyService
    {
        /// <summary>The provider that reads a content source's files; null for a content source the server does
        /// not know. The stand-in loads no provider plug-in.</summary>
        public Connectivity.ContentSourceProperties.Currency.ContentSourcePropertyProvider GetContentSourcePropertyReadProvider(long contentSourceId)
        {
            return Connectivity.Server.Storage.Store.Table<Connectivity.Core.Objects.ContentSource>().Find(contentSourceId) == null ? null
                : new Connectivity.ContentSourceProperties.Currency.ContentSourcePropertyProvider(contentSourceId, null);
        }
    }
}
