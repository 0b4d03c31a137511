namespace Connectivity.Explorer.Item
{
    /// <summary>
    /// The type of mode of AttachFilesControl.
    /// </summary>
    public enum AttachMode
    {
        /// <summary>
        /// OTHER stands for every mode that is not edit mode.
        /// </summary>
        EDIT_MODE, OTHER
    }
}
