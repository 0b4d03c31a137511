/*
 * Provides file-specific edit classes for revision, category, lifecycle state and lifecycle
 * definition changes. Each extends a core edit class and exposes an IBreakVisualization flag taken
 * from the file master's break-visualization command list. The revision, category and definition
 * classes also run a bulk-operation threshold check on the number of edited entities before the
 * base PreEdit. The revision class computes its flag in PreEdit and keeps it in a field, so
 * PreEdit must run before the flag is read. The other classes read the command list on every
 * access.
 */
using System.Collections.Generic;
using System.Linq;

using Connectivity.Core.Behaviors.BusinessLogic;
using Connectivity.Core.Behaviors.Util;
using Connectivity.Document.Objects;
using Connectivity.Core.Util;
using objects = Connectivity.Core.Objects;
using Connectivity.Core.Objects;

namespace Connectivity.VaultPro.Document.BusinessLogic
{
    /// <summary>
    /// Creates Revision Edit Validation objects and calls the MM to handle the edits.
    /// Calls the SharedConfig to handle update of other entityclass iterations entity behaviors
    /// Calls the BehaviorService  to handle update of the entity behaviors
    /// </summary>
    public class FileRevisionEditEntities : RevisionEditEntities, IBreakVisualization
    {
        public FileRevisionEditEntities(string[] revNumbers) : base(revNumbers) { }
        public FileRevisionEditEntities(string[] revNumbers, bool isValidateRevNumbers) : base(revNumbers, isValidateRevNumbers) { }
        public FileRevisionEditEntities(long[] revDefIds, string[] revNumbers, bool isValidateRevNumbers)
            : base(revDefIds, revNumbers, isValidateRevNumbers) { }

        public FileRevisionEditEntities(long[] revDefIds, string[] revNumbers) : base(revDefIds, revNumbers) { }

        /// <summary>
        /// Set only in PreEdit, so it reads false until PreEdit has run.
        /// </summary>
        private bool m_breakVisualization = false;

        public override long[] PreEdit(string entityClassName, long[] editEntities)
        {
            FileMasterBL masterBL = IEntityClassUtil.GetIEntityClass(EntityClass.FileMaster) as FileMasterBL;

            // The threshold check runs before any base pre-edit work, so a batch that is too large
            // is stopped before anything else happens.
            masterBL.CheckBulkFileOperationWithThreshold(editEntities.Length);

            Connectivity.Document.Objects.BreakDesignVisualizationLinkCommandList cmdsList = masterBL.GetBreakDesignVisualizationLinkCommandList();
            // A null or empty array of revision definition ids both count as no scheme change, so
            // the revision-change setting decides; any ids select the scheme-change setting.
            if (m_revDefIds == null || m_revDefIds.Length == 0)
            {
                m_breakVisualization = cmdsList.RevisionChange;
            }
            else
            {
                m_breakVisualization = cmdsList.RevisionSchemeChange;
            }

            return base.PreEdit(entityClassName, editEntities);
        }

        public override EditResults Edit(EntityData[] entitiesToEdit, List<Connectivity.Core.BusinessLogic.EntityPropertyData> entPropDatas)
        {
            // The base edit runs first, and the system properties of the same entities are
            // refreshed afterwards.
            EditResults editResults = base.Edit(entitiesToEdit, entPropDatas);

            long[] iterationIds = EntityData.GetIterationIdsList(entitiesToEdit).ToArray();
            if (iterationIds != null && iterationIds.Length > 0)
            {
                LifeCycleBLCache lifecycleCache = LifeCycleBLCache.GetCacheObject();
                // Both property definition ids are looked up from the first entity's iteration
                // class, so the batch is expected to share one class.
                long LifeCycleDefinitionPropDefId = lifecycleCache.GetEntityClassLifeCycleDefPropertyDefId(entitiesToEdit[0].IterationClassName);
                long StatePropDefId = lifecycleCache.GetEntityClassStatePropertyDefId(entitiesToEdit[0].IterationClassName);

                BehaviorBL behaviorBL = new BehaviorBL();
                // Refreshes the lifecycle definition and state system properties of every edited
                // iteration, so history records the new lifecycle values.
                behaviorBL.UpdateEntitySystemProperties(entitiesToEdit[0].IterationClassName, iterationIds, new long[] { LifeCycleDefinitionPropDefId, StatePropDefId }); // Update History  need the New LC as value.
            }

            return editResults;
        }

        #region IBreakVisualization Members

        bool IBreakVisualization.BreakVisualization
        {
            get { return m_breakVisualization; }
        }

        #endregion
    }


    /// <summary>
    /// Category edits on files add the threshold check before the base PreEdit and take the flag
    /// from the category-change setting.
    /// </summary>
    public class FileCategoryEditEntities : CategoryEditEntities, IBreakVisualization
    {
        public FileCategoryEditEntities(string entityClassName, long[] categoryIds, bool areNewEntities, bool adhereToBehCfg) : base(entityClassName, categoryIds, areNewEntities, adhereToBehCfg) { }

        public override long[] PreEdit(string entityClassName, long[] editEntities)
        {
            FileMasterBL masterBL = IEntityClassUtil.GetIEntityClass(EntityClass.FileMaster) as FileMasterBL;

            masterBL.CheckBulkFileOperationWithThreshold(editEntities.Length);

            return base.PreEdit(entityClassName, editEntities);
        }

        #region IBreakVisualization Members

        bool IBreakVisualization.BreakVisualization
        {
            get 
            {
                FileMasterBL masterBL = IEntityClassUtil.GetIEntityClass(EntityClass.FileMaster) as FileMasterBL;

                return masterBL.GetBreakDesignVisualizationLinkCommandList().CategoryChange;
            
            }
        }

        #endregion
    }

    /// <summary>
    /// Lifecycle state edits take a map from entity id to target state id. No threshold check is
    /// added here, and the flag follows the lifecycle-state-change setting.
    /// </summary>
    public class FileLifeCycleStateEditEntities : LifeCycleStateEditEntities, IBreakVisualization
    {
        public FileLifeCycleStateEditEntities(Dictionary<long, long> entityIdToToStateId) : base(entityIdToToStateId) { }

        #region IBreakVisualization Members

        bool IBreakVisualization.BreakVisualization
        {
            get
            {
                FileMasterBL masterBL = IEntityClassUtil.GetIEntityClass(EntityClass.FileMaster) as FileMasterBL;

                return masterBL.GetBreakDesignVisualizationLinkCommandList().LifeCycleStateChange;
            }
        }

        #endregion
    }

    /// <summary>
    /// Lifecycle definition edits pass parallel arrays of entity, definition and state ids to the
    /// base class. The flag follows the lifecycle-definition-change setting.
    /// </summary>
    public class FileLifeCycleDefinitionEditEntities : LifeCycleDefinitionEditEntities, IBreakVisualization
    {
        public FileLifeCycleDefinitionEditEntities(long[] entityIds, long[] toDefIds, long[] toStateIds, bool adhereToBehCfg) : base(entityIds, toDefIds, toStateIds, adhereToBehCfg) { }

        public override long[] PreEdit(string entityClassName, long[] editEntities)
        {
            FileMasterBL masterBL = IEntityClassUtil.GetIEntityClass(EntityClass.FileMaster) as FileMasterBL;

            masterBL.CheckBulkFileOperationWithThreshold(editEntities.Length);

            return base.PreEdit(entityClassName, editEntities);
        }

        #region IBreakVisualization Members

        bool IBreakVisualization.BreakVisualization
        {
            get
            {
                FileMasterBL masterBL = IEntityClassUtil.GetIEntityClass(EntityClass.FileMaster) as FileMasterBL;

                return masterBL.GetBreakDesignVisualizationLinkCommandList().LifeCycleDefinitionChange;
            }
        }

        #endregion
    }

}
