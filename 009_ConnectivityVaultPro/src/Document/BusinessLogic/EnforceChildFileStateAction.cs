/*
 * Blocks a lifecycle state change of files while any file they reference is not ready. For a batch
 * of file masters, it loads the reference associations of each iteration in one call and then
 * checks every child. A child that changes state in the same operation must be moving to a
 * released state, and any other child must already be consumable. The first child that fails
 * aborts the whole action with an object-dependency restriction.
 */
using System.Collections.Generic;

using Connectivity.Document.BusinessLogic;
using Connectivity.Document.Objects;

using Connectivity.Core.Util;
using Connectivity.Core.Objects;
using Connectivity.Core.Behaviors.Util;
using Connectivity.Core.Behaviors.BusinessLogic;
using Connectivity.Core.Behaviors.Objects;

namespace Connectivity.VaultPro.Document.BusinessLogic
{
    public class EnforceChildFileStateAction : ILifeCycleAction
    {
        /// <summary>
        /// Resolves a child's target state id into its state definition, so its released flag can
        /// be read.
        /// </summary>
        LifeCycleBL m_lcBL = new LifeCycleBL();

        public EnforceChildFileStateAction()
        {
        }

        /// <summary>
        /// Returns null on every path, so its only effect is to throw when a dependency rule fails.
        /// allEditEntityNewStates maps master ids to target state ids for everything that changes
        /// state in this operation.
        /// </summary>
        public ActionResults FireAction(EntityData[] entityDatas, long[] oldStates, long[] newStates, Dictionary<long, long> allEditEntityNewStates)
        {
            if (entityDatas == null || entityDatas.Length <= 0)
                return null;

            string entityClassName = entityDatas[0].EntityClassName;
            // Only file masters are checked, and the class of the first entry stands for the whole
            // batch. Batches of any other class pass unchecked.
            if (entityClassName == EntityClass.FileMaster)
            {
                long lenEntityDatas = entityDatas.Length;

                List<long> entityIterIDs = new List<long>();
                for (int count = 0; count < lenEntityDatas; count++)
                    entityIterIDs.Add(entityDatas[count].IterationID);

                // The outer list is read by entityIndex below, so its order must match
                // entityIterIDs.
                List<List<FileAssociation>> fileAssociationss = new FileAssociationBL().GetRevisionFileAssociationsByIds(entityIterIDs.ToArray(), FileAssociationTypeEnum.None, false, FileAssociationTypeEnum.References, false, false, false, false, true, false);
                for (int entityIndex = 0; entityIndex < lenEntityDatas; entityIndex++)
                {
                    List<FileAssociation> fileAssociations = fileAssociationss[entityIndex];
                    foreach (FileAssociation fileAssociation in fileAssociations)
                    {
                        // A child that is itself changing state is judged by its new state, not by
                        // its current one.
                        if (allEditEntityNewStates.ContainsKey(fileAssociation.ToFileMasterId))
                        {
                            long childFileMNewState = allEditEntityNewStates[fileAssociation.ToFileMasterId];                            
                            List<LifeCycleDefinitionState> states = m_lcBL.GetLifeCycleStatesByIds(new long[] { childFileMNewState });
                            // The target state id must resolve to exactly one state definition.
                            // Zero or several is reported as an invalid lifecycle definition.
                            if (states == null || states.Count != 1)
                                throw new LifecycleServiceException(Connectivity.Core.Exceptions.LifecycleServiceErrCodes.INVALID_LIFECYCLE_DEFINITION);

                            if (!states[0].IsReleasedState)
                            {
                                // The restriction names the parent entity and carries the child's
                                // revision label and iteration id.
                                LifecycleRestriction lcRestriction = new LifecycleRestriction(LifecycleRestrictionCodes.OBJECT_DEPENDENCY, entityDatas[entityIndex].EntityID, new object[] { entityDatas[entityIndex].EntityID, fileAssociation.ChildFile.FileRevisionInfo.RevisionLabel, (fileAssociation.ChildFile as FileIteration).FileIterationId });
                                throw new EncodableLifecycleRestrictionsException(lcRestriction);
                            }

                        }
                        else
                        {
                            // A child outside this operation keeps its current state, so its own
                            // lifecycle info decides whether it may be used.
                            File childFile = fileAssociation.ChildFile;
                            if (!childFile.FileLifeCycleInfo.Consumable)
                            {
                                LifecycleRestriction lcRestriction = new LifecycleRestriction(LifecycleRestrictionCodes.OBJECT_DEPENDENCY, entityDatas[entityIndex].EntityID, new object[] { entityDatas[entityIndex].EntityID, childFile.FileRevisionInfo.RevisionLabel, (childFile as FileIteration).FileIterationId });
                                throw new EncodableLifecycleRestrictionsException(lcRestriction);
                            }
                        }
                    }

                }
            }

            return null;
        }        
    }    
}
