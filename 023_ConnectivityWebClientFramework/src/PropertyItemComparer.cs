using System.Collections;
using System.Collections.Generic;

namespace Connectivity.WebClient.Framework
{
    /// <summary>
    /// Compare two WebPropertyItem
    /// </summary>
    public class PropertyItemComparer : IComparer
    {
        #region IComparer Members

        /// <summary>
        /// Compare two WebPropertyItem
        /// </summary>
        /// <param name="x">The one WebPropertyItem to compare</param>
        /// <param name="y">The other WebPropertyItem to compare</param>
        /// <returns>The compare result</returns>
        public int Compare(object x, object y)
        {
            int rv = 0;
            // Both arguments must be WebPropertyItem; anything else gives null and then throws.
            WebPropertyItem i1 = x as WebPropertyItem;
            WebPropertyItem i2 = y as WebPropertyItem;

            // Orders by object id only; items of the same object compare equal.
            if (i1.ObjectId > i2.ObjectId)
            {
                rv = 1;
            }
            else if (i1.ObjectId < i2.ObjectId)
            {
                rv = -1;
            }

            return rv;
        }

        #endregion
    }
}
