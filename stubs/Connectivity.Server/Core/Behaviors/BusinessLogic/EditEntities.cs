// Stand-in for the server core's edits of behaviors (Connectivity.Core.Behaviors.BusinessLogic): the category, revision
// and life cycle of entities, and the property definitions they carry. An edit of a file master writes what the
// checked-out file's next version takes (FileMaster.Pending*), or the tip version itself when the file is not checked
// out (a file just added); an edit of a folder writes the folder. The file's master also keeps its category and
// revision in the category and revision services' tables (EntityCategory, EntityRevision).
// Create(...) gives the edit registered for the entity class (editEntities in *.serviceextensions.xml), else the base.
using System;
using System.Collections.Generic;
using System.Linq;
using Connectivity.Core.Behaviors.Objects;
using Connectivity.Core.BusinessLogic;
using Connectivity.Core.Exceptions;
using Connectivity.Core.Objects;
using Connectivity.Core.Services;
using Connectivity.Core.Behaviors.Util;
using Connectivity.Core.BusinessLogic;
using Connectivity.Document.Objects;
using Connectivity.Document.Services;
using Connectivity.Server.Common.Extensions;
using Connectivity.Server.Storage;

namespace Connectivity.Core.Behaviors.BusinessLogic
{
    /// <summary>The category, revision and life cycle of one entity as an edit reads and writes them.</summary>
    public partial class EntityBehaviorState
    {
        public FileCategoryInfo Category { get; set; }
        public FileRevisionInfo Revision { get; set; }
        public FileLifeCycleInfo LifeCycle { get; set; }

        static T Copy<T>(T value) { return Newtonsoft.Json.JsonConvert.DeserializeObject<T>(Newtonsoft.Json.JsonConvert.SerializeObject(value)); }

        /// <summary>The behaviors of a file master (its pending ones while it is checked out) or a folder.</summary>
        public static EntityBehaviorState Read(string entityClassName, long entityId)
        {
            if (entityClassName == EntityClass.Folder)
            {
                Folder f = Documents.GetFolder(entityId);
                EntityLifeCycleInfo lc = f.LifeCycleInfo;
                LifeCycleDefinitionState state = lc == null ? null : LifeCycleBL.FindState(lc.LifeCycleStateId);
                return new EntityBehaviorState
                {
                    Category = new FileCategoryInfo { CategoryId = f.CategoryDefId, CategoryName = f.CategoryDefName },
                    Revision = new FileRevisionInfo(),
                    LifeCycle = lc == null ? new FileLifeCycleInfo() : new FileLifeCycleInfo
                        { LifeCycleDefId = lc.LifeCycleDefId, LifeCycleStateId = lc.LifeCycleStateId, LifeCycleStateName = state == null ? "" : state.DisplayName, Consumable = lc.Consumable }
                };
            }
            FileMaster m = Documents.GetMaster(entityId);
            FileIteration tip = Documents.FindFile(m.TipIterationId);
            return new EntityBehaviorState
            {
                Category = Copy(m.PendingCategory ?? tip.FileCategoryInfo),
                Revision = Copy(m.PendingRevision ?? tip.FileRevisionInfo),
                LifeCycle = Copy(m.PendingLifeCycle ?? tip.FileLifeCycleInfo)
            };
        }

        public static void Write(string entityClassName, long entityId, EntityBehaviorState state)
        {
            if (entityClassName == EntityClass.Folder)
            {
                Documents.Folders.Update(entityId, f =>
                {
                    f.CategoryDefId = state.Category.CategoryId;
                    f.CategoryDefName = state.Category.CategoryName;
                    f.LifeCycleInfo = state.LifeCycle.LifeCycleDefId <= 0 ? new EntityLifeCycleInfo { LifeCycleDefId = -1, LifeCycleStateId = -1 } : new EntityLifeCycleInfo
                        { LifeCycleDefId = state.LifeCycle.LifeCycleDefId, LifeCycleStateId = state.LifeCycle.LifeCycleStateId, Consumable = state.LifeCycle.Consumable };
                });
                return;
            }
            FileMaster m = Documents.GetMaster(entityId);
            if (m.CheckedOut)
                Documents.Masters.Update(entityId, x => { x.PendingCategory = Copy(state.Category); x.PendingRevision = Copy(state.Revision); x.PendingLifeCycle = Copy(state.LifeCycle); });
            else
                Documents.Files.Update(m.TipIterationId, f => { f.FileCategoryInfo = Copy(state.Category); f.FileRevisionInfo = Copy(state.Revision); f.FileLifeCycleInfo = Copy(state.LifeCycle); });
            if (state.Category.CategoryId > 0)
                CategoryService.SetEntityCategory(EntityClass.FileMaster, entityId, state.Category.CategoryId);
            else
                CategoryService.EntityCategories.Remove(entityId);
            if (state.Revision.RevisionDefinitionId > 0)
                RevisionService.EntityRevisions.Put(entityId, new EntityRevision { Id = entityId, RevisionDefinitionId = state.Revision.RevisionDefinitionId, Label = state.Revision.RevisionLabel });
        }

        /// <summary>A revision id not used before (the revisions of all files are numbered together).</summary>
        public static long NextRevisionId()
        {
            return Documents.Files.All().Select(f => f.FileRevisionInfo == null ? 0 : f.FileRevisionInfo.RevisionId)
                .Concat(Documents.Masters.All().Select(m => m.PendingRevision == null ? 0 : m.PendingRevision.RevisionId)).DefaultIfEmpty(0).Max() + 1;
        }
    }

    /// <summary>The common frame of the edits: PreEdit tries each change on the entities asked for, so that a change
    /// that is refused is refused before anything is reserved, and keeps them all; Edit changes each entity's
    /// behaviors (Change) and reports the behavior classes it changed.</summary>
    public abstract partial class BehaviorEditEntities : IEditEntities
    {
        public virtual long[] PreEdit(string entityClassName, long[] editEntities)
        {
            for (int i = 0; i < (editEntities ?? new long[0]).Length; i++)
                Change(EntityData.Of(entityClassName, editEntities[i]), i, EntityBehaviorState.Read(entityClassName, editEntities[i]), new EntityBehaviorChanges());
            return editEntities;
        }

        public virtual EditResults Edit(EntityData[] entitiesToEdit, List<EntityPropertyData> entPropDatas)
        {
            EditResults results = new EditResults();
            for (int i = 0; i < entitiesToEdit.Length; i++)
            {
                EntityData e = entitiesToEdit[i];
                EntityBehaviorState state = EntityBehaviorState.Read(e.EntityClassName, e.EntityID);
                EntityBehaviorChanges changes = new EntityBehaviorChanges();
                Change(e, i, state, changes);
                EntityBehaviorState.Write(e.EntityClassName, e.EntityID, state);
                results.Add(e, changes);
            }
            return results;
        }

        /// <summary>Changes the state of the index-th entity of the edit.</summary>
        protected abstract void Change(EntityData entity, int index, EntityBehaviorState state, EntityBehaviorChanges changes);

        /// <summary>The value of a per-entity array: its index-th entry, or its only one.</summary>
        protected static T At<T>(T[] values, int index)
        {
            if (values == null || values.Length == 0)
                throw new EncodableException(CoreErrCodes.INVALID_INPUT_PARAMS, "values");
            return values.Length == 1 ? values[0] : values[index];
        }

        protected static long BehaviorClassId(string name) { return BehaviorClassStaticCache.GetCacheObject().GetBehaviorClassId(name); }

        /// <summary>The edit registered for this entity class under this base (editEntities in *.serviceextensions.xml),
        /// made with these arguments; else the base itself.</summary>
        protected static T Create<T>(string entityClassName, params object[] args) where T : class
        {
            Type type = ServiceExtensionCache.GetCacheObject().Registered("editEntities", "base", typeof(T).Name, "entityClass", entityClassName).FirstOrDefault() ?? typeof(T);
            return (T)Activator.CreateInstance(type, args);
        }
    }

    /// <summary>Gives entities a category (categoryIds: one for all, or one per entity); 0 or less: no category.</summary>
    public partial class CategoryEditEntities : BehaviorEditEntities
    {
        readonly long[] m_categoryIds;

        public CategoryEditEntities(string entityClassName, long[] categoryIds, bool areNewEntities, bool adhereToBehCfg)
        {
            EntityClassName = entityClassName;
            m_categoryIds = categoryIds;
            AdhereToBehaviorCfg = adhereToBehCfg;
        }

        public string EntityClassName { get; private set; }
        public bool AdhereToBehaviorCfg { get; set; }

        public static CategoryEditEntities Create(string entityClassName, long[] categoryIds, bool areNewEntities, bool adhereToBehCfg)
        {
            return Create<CategoryEditEntities>(entityClassName, entityClassName, categoryIds, areNewEntities, adhereToBehCfg);
        }

        protected override void Change(EntityData entity, int index, EntityBehaviorState state, EntityBehaviorChanges changes)
        {
            long categoryId = At(m_categoryIds, index);
            if (categoryId <= 0)
            {
                state.Category = new FileCategoryInfo();
            }
            else
            {
                Category category = new CategoryService().GetCategoryById(categoryId);
                if (AdhereToBehaviorCfg && BehaviorService.AssignmentOf(category, entity.EntityClassName) == BehaviorAssignmentType.Disabled)
                    throw new EncodableException(AdminErrCodes.BehaviorNotFound, categoryId.ToString());
                state.Category = new FileCategoryInfo { CategoryId = category.Id, CategoryName = category.DisplayName };
            }
            changes.AddBehavior(BehaviorClassId(CategoryBehaviorClass.SystemName));
        }
    }

    /// <summary>Gives entities revision labels, and with revision definition ids a new revision scheme; with validation,
    /// a label must be one the scheme offers next (RevisionService.GetNextRevisionNumbersByMasterIds).</summary>
    public partial class RevisionEditEntities : BehaviorEditEntities
    {
        protected long[] m_revDefIds;
        protected string[] m_revNumbers;

        public RevisionEditEntities(string[] revNumbers) : this(null, revNumbers, true) { }
        public RevisionEditEntities(string[] revNumbers, bool isValidateRevNumbers) : this(null, revNumbers, isValidateRevNumbers) { }
        public RevisionEditEntities(long[] revDefIds, string[] revNumbers) : this(revDefIds, revNumbers, true) { }

        public RevisionEditEntities(long[] revDefIds, string[] revNumbers, bool isValidateRevNumbers)
        {
            m_revDefIds = revDefIds;
            m_revNumbers = revNumbers;
            IsValidateRevNumbers = isValidateRevNumbers;
            AdhereToBehaviorCfg = true;
        }

        public bool IsValidateRevNumbers { get; private set; }
        public bool AdhereToBehaviorCfg { get; set; }

        public static RevisionEditEntities Create(string entityClassName, long[] revDefIds, string[] revNumbers, bool isValidateRevNumbers)
        {
            return Create<RevisionEditEntities>(entityClassName, revDefIds, revNumbers, isValidateRevNumbers);
        }

        protected override void Change(EntityData entity, int index, EntityBehaviorState state, EntityBehaviorChanges changes)
        {
            long revDefId = m_revDefIds == null || m_revDefIds.Length == 0 ? state.Revision.RevisionDefinitionId : At(m_revDefIds, index);
            string label = At(m_revNumbers, index) ?? "";
            if (revDefId <= 0)
            {
                state.Revision = new FileRevisionInfo();
            }
            else
            {
                RevisionDefinition definition = new RevisionService().GetRevisionDefinitionInfoByIds(new[] { revDefId }).Definitions.Single();
                if (AdhereToBehaviorCfg && BehaviorService.AssignmentOf(definition, entity.EntityClassName) == BehaviorAssignmentType.Disabled)
                    throw new EncodableException(AdminErrCodes.BehaviorNotFound, revDefId.ToString());
                bool sameScheme = state.Revision.RevisionDefinitionId == revDefId;
                if (IsValidateRevNumbers && label.Length > 0 && sameScheme && label != state.Revision.RevisionLabel
                    && !new RevisionService().GetNextRevisionNumbersByMasterIds(new[] { entity.EntityID }, new[] { revDefId })[0].Contains(label))
                    throw new EncodableException(RevisionErrCodes.InvalidRevisionLabel, label);
                if (!sameScheme || label != state.Revision.RevisionLabel)
                    state.Revision = new FileRevisionInfo
                    {
                        RevisionDefinitionId = revDefId, RevisionLabel = label, RevisionId = EntityBehaviorState.NextRevisionId(),
                        RevisionOrder = state.Revision.RevisionOrder + 1
                    };
            }
            changes.AddBehavior(BehaviorClassId(RevisionBehaviorClass.SystemName));
        }
    }

    /// <summary>Moves entities to other states of their life cycle, by the transitions' rules (LifeCycleBL.CheckTransitions).</summary>
    public partial class LifeCycleStateEditEntities : BehaviorEditEntities
    {
        protected Dictionary<long, long> m_entityIdToToStateId;

        public LifeCycleStateEditEntities(Dictionary<long, long> entityIdToToStateId)
        {
            m_entityIdToToStateId = entityIdToToStateId ?? new Dictionary<long, long>();
        }

        List<LifecycleJob> m_jobs;

        /// <summary>Checks the state changes by the transitions' rules (and runs their actions) before anything is reserved.</summary>
        public override long[] PreEdit(string entityClassName, long[] editEntities)
        {
            m_jobs = LifeCycleBL.CheckTransitions((editEntities ?? new long[0]).Select(id => EntityData.Of(entityClassName, id)).ToArray(),
                m_entityIdToToStateId);
            return base.PreEdit(entityClassName, editEntities);
        }

        public override EditResults Edit(EntityData[] entitiesToEdit, List<EntityPropertyData> entPropDatas)
        {
            List<LifecycleJob> jobs = m_jobs ?? LifeCycleBL.CheckTransitions(entitiesToEdit, m_entityIdToToStateId);
            EditResults results = base.Edit(entitiesToEdit, entPropDatas);
            LifeCycleBL.QueueJobs(jobs);
            m_jobs = null;
            return results;
        }

        protected override void Change(EntityData entity, int index, EntityBehaviorState state, EntityBehaviorChanges changes)
        {
            long toStateId;
            if (!m_entityIdToToStateId.TryGetValue(entity.EntityID, out toStateId) || toStateId == state.LifeCycle.LifeCycleStateId)
                return;
            LifeCycleDefinitionStateTransition transition = LifeCycleBL.FindTransition(state.LifeCycle.LifeCycleStateId, toStateId);
            LifeCycleDefinitionState to = LifeCycleBL.GetState(toStateId);
            state.LifeCycle = new FileLifeCycleInfo { LifeCycleDefId = to.DefId, LifeCycleStateId = to.Id, LifeCycleStateName = to.DisplayName, Consumable = to.IsReleasedState };
            changes.AddBehavior(BehaviorClassId(LifeCycleBehaviorClass.SystemName));
            if (transition != null && transition.BumpRevision != BumpRevisionEnum.None && state.Revision.RevisionDefinitionId > 0 && entity.EntityClassName == EntityClass.FileMaster)
            {
                string[] next = new RevisionService().GetNextRevisionNumbersByMasterIds(new[] { entity.EntityID }, new[] { state.Revision.RevisionDefinitionId })[0];
                RevisionDefinition d = new RevisionService().GetRevisionDefinitionInfoByIds(new[] { state.Revision.RevisionDefinitionId }).Definitions.Single();
                string label = next.FirstOrDefault(l => l.Split(d.Delimiter).Length == (int)transition.BumpRevision) ?? next.FirstOrDefault();
                if (label != null)
                {
                    state.Revision = new FileRevisionInfo
                    {
                        RevisionDefinitionId = d.Id, RevisionLabel = label, RevisionId = EntityBehaviorState.NextRevisionId(), RevisionOrder = state.Revision.RevisionOrder + 1
                    };
                    changes.AddBehavior(BehaviorClassId(RevisionBehaviorClass.SystemName));
                }
            }
        }
    }

    /// <summary>Gives entities a life cycle definition and a state of it (0 or less: no life cycle; state 0 or
    /// less: the definition's default state).</summary>
    public partial class LifeCycleDefinitionEditEntities : BehaviorEditEntities
    {
        readonly Dictionary<long, int> m_index = new Dictionary<long, int>();
        readonly long[] m_toDefIds;
        readonly long[] m_toStateIds;

        public LifeCycleDefinitionEditEntities(long[] entityIds, long[] toDefIds, long[] toStateIds, bool adhereToBehCfg)
        {
            entityIds = entityIds ?? new long[0];
            for (int i = 0; i < entityIds.Length; i++)
                m_index[entityIds[i]] = i;
            m_toDefIds = toDefIds;
            m_toStateIds = toStateIds;
            AdhereToBehaviorCfg = adhereToBehCfg;
        }

        public bool AdhereToBehaviorCfg { get; set; }

        public static LifeCycleDefinitionEditEntities Create(string entityClassName, long[] entityIds, long[] toDefIds, long[] toStateIds, bool adhereToBehCfg)
        {
            return Create<LifeCycleDefinitionEditEntities>(entityClassName, entityIds, toDefIds, toStateIds, adhereToBehCfg);
        }

        protected override void Change(EntityData entity, int index, EntityBehaviorState state, EntityBehaviorChanges changes)
        {
            int i;
            if (!m_index.TryGetValue(entity.EntityID, out i)) i = index;
            long defId = At(m_toDefIds, i);
            if (defId <= 0)
            {
                state.LifeCycle = new FileLifeCycleInfo();
            }
            else
            {
                LifeCycleDefinition definition = LifeCycleBL.GetDefinition(defId);
                if (AdhereToBehaviorCfg && BehaviorService.AssignmentOf(definition, entity.EntityClassName) == BehaviorAssignmentType.Disabled)
                    throw new EncodableException(AdminErrCodes.BehaviorNotFound, defId.ToString());
                long stateId = m_toStateIds == null || m_toStateIds.Length == 0 ? 0 : At(m_toStateIds, i);
                LifeCycleDefinitionState to = stateId > 0 ? (definition.States ?? new List<LifeCycleDefinitionState>()).FirstOrDefault(s => s.Id == stateId)
                    : (definition.States ?? new List<LifeCycleDefinitionState>()).FirstOrDefault(s => s.IsDefault);
                if (to == null)
                    throw new EncodableException(LifecycleServiceErrCodes.UNABLE_TO_FIND_STATE, stateId.ToString());
                state.LifeCycle = new FileLifeCycleInfo { LifeCycleDefId = defId, LifeCycleStateId = to.Id, LifeCycleStateName = to.DisplayName, Consumable = to.IsReleasedState };
            }
            changes.AddBehavior(BehaviorClassId(LifeCycleBehaviorClass.SystemName));
        }
    }

    /// <summary>Gives the entities' versions the property definitions (an empty value each), on files through their next version.</summary>
    public partial class AddPropertyEditEntities : BehaviorEditEntities
    {
        readonly long[] m_propDefIds;

        public override long[] PreEdit(string entityClassName, long[] editEntities) { return editEntities; }

        public AddPropertyEditEntities(long[] addedPropDefIds, string entityClassName, bool doComplianceCheck)
        {
            m_propDefIds = addedPropDefIds ?? new long[0];
        }

        protected override void Change(EntityData entity, int index, EntityBehaviorState state, EntityBehaviorChanges changes)
        {
            UserDefinedPropertyBL.SetValues(entity, m_propDefIds.ToDictionary(id => id, id => (object)null), false);
            changes.AddBehavior(BehaviorClassId(UserDefinedPropertyBehaviorClass.SystemName));
        }
    }

    public partial class RemovePropertyEditEntities : BehaviorEditEntities
    {
        readonly long[] m_propDefIds;

        public override long[] PreEdit(string entityClassName, long[] editEntities) { return editEntities; }

        public RemovePropertyEditEntities(long[] removedPropDefIds)
        {
            m_propDefIds = removedPropDefIds ?? new long[0];
        }

        protected override void Change(EntityData entity, int index, EntityBehaviorState state, EntityBehaviorChanges changes)
        {
            UserDefinedPropertyBL.SetValues(entity, m_propDefIds.ToDictionary(id => id, id => (object)null), true);
            changes.AddBehavior(BehaviorClassId(UserDefinedPropertyBehaviorClass.SystemName));
        }
    }
}
