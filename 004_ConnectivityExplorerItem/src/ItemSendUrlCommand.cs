/*
 * Reuses SendUrlCommand's behavior unchanged; the attribute below associates it with item revision
 * explorer objects.
 */
using System;

using Connectivity.Explorer.Framework;

namespace Connectivity.Explorer.Item
{
    [AssociatedObjectTypeAttribute(Type = typeof(ItemRevisionExplorerObject))]
    public class ItemSendUrlCommand : SendUrlCommand
    {
        /// <summary>
        /// Construction
        /// </summary>
        public ItemSendUrlCommand()
        {
        }
    }
}
