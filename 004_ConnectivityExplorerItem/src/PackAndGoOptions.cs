namespace Connectivity.Explorer.Item
{
    #region Using Directives

    #endregion

    /// <summary>
    /// Represents the oprions for packing and go files.
    /// </summary>
    public enum PackAndGoFileOptions
    {
        #region Constants

        /// <summary>
        /// Represents the Linked option
        /// </summary>
        LinkedFiles,
        /// <summary>
        /// Represents the All option
        /// </summary>
        AllFiles

        #endregion
    }

    /// <summary>
    /// Represents the visualization options for packing files.
    /// </summary>
    public enum PackAndGoVisualizationOptions
    {
        #region Constants
        
        /// <summary>
        /// Represents the Include option
        /// </summary>
        Include,
        /// <summary>
        /// Represents the Exclude option
        /// </summary>
        Exclude,
        ///<summary>
        ///Represents the Only option
        ///</summary>
        Only

        #endregion
    }
}
