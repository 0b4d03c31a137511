using System;

using System.Collections.Generic;

using Connectivity.Application.VaultBase;
using Connectivity.Common;
using Connectivity.Explorer.Document;
using Connectivity.Explorer.Framework;
using Connectivity.Services.Document;
using Connectivity.Services.Item;

namespace Connectivity.Explorer.Item
{
    /// <summary>
    /// Used to provide the ability to patch properties through
    /// the vertical grid property edit context menu
    /// </summary>
    public class ItemAssociatedFileVerticalGridProvider : FileVerticalGridProvider
    {
        /// <summary>
        /// Register the provider with the CommonApp service provider
        /// </summary>
        public static void Register()
        {
            ItemAssociatedFileVerticalGridProvider instance = new ItemAssociatedFileVerticalGridProvider();
            CommonApp.Instance.Services.Add<IVerticalGridProvider, 
                System.Type>(instance, typeof(FileAssociationExplorerObject));
        }

        /// <summary>
        /// Get the explorer object from the explorer object passed in.  This is the object
        /// that will be passed to the Bulk Loader to load properties for. This method should be
        /// overwritten if certain explorer objects cannot directly be used as the object for propety
        /// loading.  In this case, call the base method.
        /// </summary>
        /// <param name="explorerObject">The explorer object to get the vertical grid bound
        /// object from</param>
        /// <returns>The vertical grid bound object</returns>
        public override VerticalGridBoundObject GetBoundObject(object explorerObject)
        {
            // An association is shown in the grid as the file version it points to.
            if (explorerObject is FileAssociationExplorerObject)
            {
                // Load the File Version 
                FileAssociationExplorerObject fileAssociationExplorerObject =
                    explorerObject as FileAssociationExplorerObject;

                List<long> fileIterationIds = new List<long>();
                fileIterationIds.Add(fileAssociationExplorerObject.FileAssociation.FileIterationID);

                // Looks up one file version by the association's iteration ID; an empty result
                // throws at index 0.
                List<FileVersion> fileVersions =
                    FileAssociationManager.Instance.GetFileVersionsByIDs(
                        ConnectionManager.Instance.Connection, fileIterationIds);

                return new FileVerticalGridBoundObject(new FileVersionExplorerObject(fileVersions[0]));
            }
            return null;
        }
    }
}
