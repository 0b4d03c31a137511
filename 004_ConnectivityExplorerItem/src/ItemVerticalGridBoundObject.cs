using Connectivity.Explorer.Framework;

namespace Connectivity.Explorer.Item
{
    /// <summary>
    /// This class is a vertical grid wrapper for
    /// item revision explorer objects
    /// </summary>
    public class ItemVerticalGridBoundObject : VerticalGridBoundObject
    {
        /// <summary>
        /// Cached from the wrapped explorer object at construction, so it does not follow later
        /// changes to that object's revision.
        /// </summary>
        private Connectivity.Services.Item.ItemRevision m_item;

        /// <summary>
        /// Create a new object for the vertical grid
        /// </summary>
        /// <param name="itemExplorerObject">The explorer object to wrap</param>
        public ItemVerticalGridBoundObject(ItemRevisionExplorerObject itemExplorerObject)
            : base(itemExplorerObject)
        {
            m_item = itemExplorerObject.ItemRevision;
        }

        /// <summary>
        /// Gets the item revision this object represents
        /// </summary>
        public Connectivity.Services.Item.ItemRevision ItemRevision
        {
            get { return m_item; }
        }

        /// <summary>
        /// Overrides ToString
        /// </summary>
        /// <returns>A string representation of the Bound object</returns>
        public override string ToString()
        {
            // The item name is the display text in the grid.
            return m_item.Name;
        }
    }
}
