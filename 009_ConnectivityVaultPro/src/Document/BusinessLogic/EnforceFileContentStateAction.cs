/*
 * Rejects a lifecycle change on folders when any of the given folders holds a file whose latest
 * version is not consumable. It asks the data layer for the first such file and throws a
 * restriction exception naming that file's version and folder. It returns null when nothing blocks
 * the change or when the batch is not folders.
 */
using System.Collections.Generic;
using System.Linq;

using Connectivity.Core.Behaviors.BusinessLogic;
using Connectivity.Core.Behaviors.Objects;
using Connectivity.Core.Behaviors.Util;
using Connectivity.Core.Exceptions;
using Connectivity.Core.Util;
using Connectivity.Document.DataAccess;
using Connectivity.Document.Objects;
using objects=Connectivity.Core.Objects;

namespace Connectivity.VaultPro.Document.BusinessLogic
{
    /// <summary>
    /// Class to enforce designated lifecycle action:
    /// If any of the designated folders (iterations) has associated child files whose current lifecycle state is not consumbale 
    /// (or released state or in edit), reject it by throwing an exception.
    /// </summary>
    public class EnforceFileContentStateAction : ILifeCycleAction
    {
        #region ILifeCycleAction Members

        public ActionResults FireAction(EntityData[] entityDatas, long[] oldStates, long[] newStates, Dictionary<long, long> allEditEntityNewStates)
        {
            if (entityDatas == null || entityDatas.Length <= 0)
            {
                return null;
            }

            // Only the first entity's class is checked, so the whole batch is handled as folders
            // when that one is.
            if (entityDatas[0].EntityClassName == objects.EntityClass.Folder)
            {
                long count = entityDatas.Length;
                List<long> folderIds = new List<long>();

                for (int i = 0; i < count; i++)
                {
                    folderIds.Add(entityDatas[i].EntityID);//add folderId
                }


                long firstConsumableFileFolderId = -1;
                // A result greater than zero means a matching file master was found, and the out
                // value then holds the folder that contains it; -1 is only its starting value.
                long firstFileMasterId = Connectivity.Document.DataAccess.Files.GetLatestFirstNonConsumableEntityIdByFolderIds(folderIds.ToArray(), false, false, out firstConsumableFileFolderId);

                if (firstFileMasterId > 0)
                {
                    // The file is loaded so its revision label and iteration id can go into the
                    // restriction, letting the caller report which version blocked the change.
                    File f = Connectivity.Document.DataAccess.Files.GetFileById(firstFileMasterId, false);
                    throw new EncodableLifecycleRestrictionsException(new LifecycleRestriction(LifecycleRestrictionCodes.FOLDER_CONTAINS_NON_CONSUMABLE_FILE_VERSION, firstConsumableFileFolderId, firstConsumableFileFolderId, f.FileRevisionInfo.RevisionLabel, f.FileIterationId));

                }

            }
            return null;
        }

        #endregion
    }
}
