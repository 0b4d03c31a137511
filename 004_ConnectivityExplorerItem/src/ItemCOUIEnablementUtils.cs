using System.Linq;
using Connectivity.Services.Item;
using Connectivity.Explorer.Document;
using Connectivity.Application.VaultBase;

namespace Connectivity.Explorer.Item
{
    /// <summary>
    /// Provides utility methods for dealing with the availability of Item and Change Order client User Interface options.
    /// The enablement settings are read from and written to the currently logged in Vault, and the
    /// ItemCOUIEnablementCache singleton is kept in step with them.
    /// </summary>
    public static class ItemCOUIEnablementUtils
    {
        /// <summary>
        /// Call this to obtain the working Vault settings and update the local cache. The vault must be logged-in by the time this is called.
        /// </summary>
        public static void GetServerState(bool persistState)
        {
            // Reads the current switches through the active connection, so a logged-in vault is
            // required; persistState is passed straight to the cache.
            ItemAndCOEnable serverState = ItemServices.Instance.GetEnablementConfiguration(ConnectionManager.Instance.Connection);
            ItemCOUIEnablementCache.Instance.UpdateCache(GetItemCOUIEnablement(serverState), persistState);
        }

        /// <summary>
        /// Call this to update the Vault settings. This will also update the cache with the values sent to the server.
        /// </summary>
        public static void Update(ItemCOUIEnablement itemCOUIEnablement)
        {
            // Builds the server payload first so that exactly the values sent are what the cache
            // receives afterwards.
            ItemAndCOEnable enablementState = UpdateServerState(itemCOUIEnablement);
            // The cache is updated only after this call returns, so if the server call throws, the
            // cache keeps its previous values.
            ItemServices.Instance.SetEnablementConfiguration(ConnectionManager.Instance.Connection, enablementState);
            // update cache without persisting
            ItemCOUIEnablementCache.Instance.UpdateCache(GetItemCOUIEnablement(enablementState), false);
        }

        /// <summary>
        /// Maps the server's four flags one-to-one onto the client model: enable and override for
        /// items, enable and override for change orders.
        /// </summary>
        private static ItemCOUIEnablement GetItemCOUIEnablement(ItemAndCOEnable serverState)
        {
            return new ItemCOUIEnablement()
            {
                ItemEnabled = serverState.ItemEnable,
                AllowItemOverride = serverState.ItemOverride,
                COEnabled = serverState.ChangeOrderEnable,
                AllowCOOverride = serverState.ChangeOrderOverride
            };
        }

        /// <summary>
        /// Inverse of GetItemCOUIEnablement; the two mappings must stay symmetric or a round trip
        /// through the cache will flip a flag.
        /// </summary>
        private static ItemAndCOEnable UpdateServerState(ItemCOUIEnablement itemCOUIEnablement)
        {
            return new ItemAndCOEnable()
            {
                ItemEnable = itemCOUIEnablement.ItemEnabled,
                ItemOverride = itemCOUIEnablement.AllowItemOverride,
                ChangeOrderEnable = itemCOUIEnablement.COEnabled,
                ChangeOrderOverride = itemCOUIEnablement.AllowCOOverride
            };
        }
    }
}
