using System;
using System.Collections;
using System.Linq;

using Connectivity.Core.Behaviors.BusinessLogic;
using Connectivity.Core.BusinessLogic;
using Connectivity.Core.DataAccess;
using Connectivity.Core.Exceptions;
using Connectivity.Core.Objects;
using Connectivity.Document.BusinessLogic;
using Connectivity.Document.DataAccess;
using Connectivity.Document.Objects;
using Connectivity.VaultPro.Document.DataAccess;


namespace Connectivity.VaultPro.Document.Services
{
     /// <summary>
     /// All calls to this service are intercepted by the platform service attribute.
     /// </summary>
     [Service(Interception.All)]
    public class PropertyService : ContextBoundObject
    {
        #region Folder property services

        /// <summary>
        /// Updates the folders' property.
        /// </summary>
        /// <param name="folderIds">The folder ids.</param>
        /// <param name="propDefIds">The prop def ids.</param>
        /// <param name="values">The values.</param>
        public void UpdateFolderProperties(long[] folderIds, long[] propDefIds, object[] values)
        {         
            //call back to VFDocFolder vbs for system data
            FolderBL bl = new FolderBL();
            // Folder property writes are passed straight to the folder business logic with no
            // checks here.
            bl.UpdateFolderProperties(folderIds, propDefIds, values);
        }

        /// <summary>
        /// Updates the folders' PropertyDefinitions with MM and EL.
        /// </summary>
        /// <param name="folderIds">The folder ids.</param>
        /// <param name="addedPropDefIds">The added prop def ids.</param>
        /// <param name="removedPropDefIds">The removed prop def ids.</param>
        public ArrayList UpdateFolderPropertyDefinitions(long[] folderIds, long[] addedPropDefIds, long[] removedPropDefIds)
        {
            // Does nothing and returns null unless there are folders and at least one property
            // definition to add or remove.
            if ((folderIds != null && folderIds.Length > 0) && ((addedPropDefIds != null && addedPropDefIds.Length > 0) || (removedPropDefIds != null && removedPropDefIds.Length > 0)))
            {
                // Folder ids are passed as the entities whose user defined properties change.
                return new UserDefinedPropertyBL().UpdateProperty(folderIds, EntityClass.Folder, addedPropDefIds, removedPropDefIds, null);
            }

            return null;
        }


        #endregion

    }
}
