// Stand-in for the server core's Connectivity.Core.BusinessLogic: the cache of loaded objects, which in
// the stand-in is the store's set of loaded tables.
namespace Connectivity.Core.BusinessLogic
{
    public partial class CacheManager
    {
        static readonly CacheManager instance = new CacheManager();

        public static CacheManager GetInstance() { return instance; }

        /// <summary>Drops every cached table; each is read again from the data folder on next use.</summary>
        public void RemoveAllCacheObjects()
        {
            Connectivity.Server.Storage.Store.Reload();
        }
    }
}
