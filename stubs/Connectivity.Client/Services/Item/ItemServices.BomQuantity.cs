// Part of the client stand-in for the item service (Connectivity.Services.Item.ItemServices): the
// quantity of a calculated (not static) BOM row, which the server takes from the design files: the
// number of times the parent's primary file uses the child's.
using System.Collections.Generic;
using System.Linq;
using Connectivity.Client;

namespace Connectivity.Services.Item
{
    public partial class ItemServices
    {
        /// <summary>
        /// The uses of the child's primary file by the parent's primary file; the quantity given when
        /// either has no primary file or the parent's file does not use the child's.
        /// </summary>
        static double CalculatedQuantity(VaultStore store, long parentIterationId, long childIterationId, double given)
        {
            ItemFileLink parent = PrimaryLink(store, store.FindIteration(parentIterationId));
            ItemFileLink child = PrimaryLink(store, store.FindIteration(childIterationId));
            if (parent == null || child == null)
                return given;
            long childFile = LatestFileVersion(store, child.FileIterationID).Id;
            KeyValuePair<long, int> used = UsedFiles(store, parent.FileIterationID).FirstOrDefault(u => u.Key == childFile);
            return used.Value > 0 ? used.Value : given;
        }
    }
}
