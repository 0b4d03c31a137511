using System.Collections.Generic;
using System.Collections;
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
    /// If any of the folders associated with the passed-in editEntities (iterations) has a child folder whose current state is not released or editable ( is Consumbale), 
    /// reject it by throwing an exception.  There is 1 exception:
    /// a child folder (iteration), which is passed-in into the life cycle action, is accepted when its new state is a released state.
    /// </summary>
    public class EnforceChildFolderStateAction : ILifeCycleAction
    {
        /// <summary>
        /// One instance serves every call; it is used only to look up state definitions by id.
        /// </summary>
        LifeCycleBL m_lcBL = new LifeCycleBL();

        #region ILifeCycleAction Members

        /// <summary>
        /// Only the ids of entityDatas are read; oldStates and newStates are not used, and
        /// allEditEntityNewStates must not be null when any child folder exists.
        /// </summary>
        public ActionResults FireAction(EntityData[] entityDatas, long[] oldStates, long[] newStates, Dictionary<long, long> allEditEntityNewStates)
        {
            if (entityDatas == null || entityDatas.Length <= 0)
            {
                return null;
            }

            // The first entry decides the class for the whole batch, so a mixed batch is checked
            // as folders only if it starts with one.
            if (entityDatas[0].EntityClassName == objects.EntityClass.Folder)
            {
                long count = entityDatas.Length;
                List<long> parentIds = new List<long>();

                for (int i = 0; i < count; i++)
                {
                    parentIds.Add(entityDatas[i].EntityID);//add parentId
                }

                // Fetches direct children of every passed folder in one query; deeper descendants
                // are not examined here.
                ArrayList childFolders = Connectivity.Document.DataAccess.Folders.GetFoldersByParentIds(parentIds.ToArray());
                foreach (Folder f in childFolders)
                {
                    // A child that is itself moving in this same action is judged by its target
                    // state, not its current one.
                    if (allEditEntityNewStates.ContainsKey(f.FolderId))
                    {
                        long newStateId = allEditEntityNewStates[f.FolderId];

                        List<LifeCycleDefinitionState> childFolderStateIds = m_lcBL.GetLifeCycleStatesByIds(new long[] { newStateId });
                        // Anything other than exactly one definition for the id means the target
                        // state is unknown, which is reported as a service error rather than a
                        // restriction.
                        if (childFolderStateIds == null || childFolderStateIds.Count != 1)
                        {
                            throw new LifecycleServiceException(Connectivity.Core.Exceptions.LifecycleServiceErrCodes.UNABLE_TO_FIND_STATE);
                        }

                        // The parent id is passed twice, once as the restricted entity and once as
                        // the folder named in the restriction.
                        if ( childFolderStateIds[0].IsReleasedState == false)
                        {
                            throw new EncodableLifecycleRestrictionsException(new LifecycleRestriction(LifecycleRestrictionCodes.INCOMPATIBLE_CHILD_STATE, f.ParentId, f.ParentId, f.FolderId));
                        }
                    }
                    else
                    {
                        // A child not in the batch must already be consumable; the first failing
                        // child stops the check.
                        if (f.LifeCycleInfo.Consumable == false)
                        {
                            throw new EncodableLifecycleRestrictionsException(new LifecycleRestriction(LifecycleRestrictionCodes.INCOMPATIBLE_CHILD_STATE, f.ParentId, f.ParentId, f.FolderId));

                        }
                    }
                }
            }
            return null;
        }

        #endregion
    }
}
