namespace Connectivity.Explorer.Item
{
    /// <summary>
    /// The mode in which an item component is displayed.
    /// </summary>
    public enum ComponentMode
    {
        /// <summary>
        /// NotSet is the default value (0), before any mode has been assigned.
        /// </summary>
        NotSet,
        PREVIEW_MODE,
        EDIT_MODE,
        NEW_MODE,
        ITEM_STATE_DEP_MODE,
        OPEN_READONLY_MODE,
        ADD_FROM_CO_MODE,
        VIEW
    }
}
