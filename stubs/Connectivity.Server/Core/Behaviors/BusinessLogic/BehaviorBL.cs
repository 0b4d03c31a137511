// Stand-in for the server core's behavior logic (Connectivity.Core.Behaviors.BusinessLogic BehaviorBL, CategoryBL,
// RevisionBL and the caches of Connectivity.Core.Behaviors.Util): the default behaviors of an entity class and of a
// category (the behavior services' assignments), the behaviors a new file gets or copies from another file, the
// category, revision and life cycle changes of entities (made through the entity class's IEntityClass), and the ids of
// the behavior classes. The stand-in keeps no history of behavior changes, so no behavior reads as changed since a
// commit, and the system properties of versions are read from the versions themselves (nothing to update).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Connectivity.Core.Behaviors.Objects;
using Connectivity.Core.Behaviors.Util;
using Connectivity.Core.BusinessLogic;
using Connectivity.Core.Objects;
using Connectivity.Core.Services;
using Connectivity.Document.Objects;
using Connectivity.Document.Services;
using Connectivity.Server.Storage;

namespace Connectivity.Core.Behaviors.BusinessLogic
{
    public partial class BehaviorBL
    {
        /// <summary>The behaviors of a class that are the entity class's default.</summary>
        public List<long> GetEntityClassDefaultBehaviorIds(string entityClassName, string behaviorClassName)
        {
            return BehaviorService.Definitions(behaviorClassName).Where(d => BehaviorService.AssignmentOf(d, entityClassName) == BehaviorAssignmentType.Default)
                .Select(d => d.Id).ToList();
        }

        public Dictionary<long, EntityBehaviors> GetEntityBehaviors(long[] entityIds, long[] behaviorClassIds)
        {
            return (entityIds ?? new long[0]).Distinct().ToDictionary(id => id, id => new EntityBehaviors());
        }

        public Dictionary<long, EntityBehaviors> GetEntityBehaviors(long[] entityIds, long[] behaviorClassIds, DateTime[] lastCommitDates)
        {
            return GetEntityBehaviors(entityIds, behaviorClassIds);
        }

        public void UpdateEntitySystemProperties(string iterationClassName, long[] iterationIds) { }

        public void UpdateEntitySystemProperties(string iterationClassName, long[] iterationIds, long[] propDefIds) { }

        /// <summary>A new file's behaviors: the file class's default category, and the default life cycle and revision
        /// scheme of that category (else of the file class); the revision starts at its scheme's first label.</summary>
        public EntityBehaviorChanges SetEntityDefaultBehaviors(File newFile, bool isNewEntity, EntityPropertyData propertyData)
        {
            EntityBehaviorChanges changes = new EntityBehaviorChanges();
            EntityData[] entity = { EntityData.CreateObject(newFile) };
            List<EntityPropertyData> props = new List<EntityPropertyData> { propertyData };
            long categoryId = GetEntityClassDefaultBehaviorIds(EntityClass.FileMaster, CategoryBehaviorClass.SystemName).FirstOrDefault();
            if (categoryId > 0)
                changes.AddAll(CategoryEditEntities.Create(EntityClass.FileMaster, new[] { categoryId }, isNewEntity, false).Edit(entity, props).EntityBehaviorChanges[0]);
            long lcDefId = CategoryDefault(categoryId, LifeCycleBehaviorClass.SystemName) ?? GetEntityClassDefaultBehaviorIds(EntityClass.FileMaster, LifeCycleBehaviorClass.SystemName).FirstOrDefault();
            if (lcDefId > 0)
                changes.AddAll(LifeCycleDefinitionEditEntities.Create(EntityClass.FileMaster, new[] { newFile.MasterId }, new[] { lcDefId }, new long[0], false).Edit(entity, props).EntityBehaviorChanges[0]);
            long revDefId = CategoryDefault(categoryId, RevisionBehaviorClass.SystemName) ?? GetEntityClassDefaultBehaviorIds(EntityClass.FileMaster, RevisionBehaviorClass.SystemName).FirstOrDefault();
            if (revDefId > 0)
            {
                string first = new RevisionService().GetNextRevisionNumbersByMasterIds(new[] { newFile.MasterId }, new[] { revDefId })[0].FirstOrDefault();
                changes.AddAll(RevisionEditEntities.Create(EntityClass.FileMaster, new[] { revDefId }, new[] { first }, false).Edit(entity, props).EntityBehaviorChanges[0]);
            }
            return changes;
        }

        /// <summary>The category's default behavior of a class, or null when it has none (or there is no category).</summary>
        internal static long? CategoryDefault(long categoryId, string behaviorClassName)
        {
            if (categoryId <= 0) return null;
            Behavior b = new CategoryService().GetCategoryConfigurationById(categoryId, new[] { behaviorClassName }).SupportedBehaviorClasses[0].Behaviors
                .FirstOrDefault(x => x.AssignType == BehaviorAssignmentType.Default);
            return b == null ? (long?)null : b.Id;
        }

        /// <summary>Gives an entity the category, revision and life cycle of another (both files).</summary>
        public EntityBehaviorChanges SetEntityBehaviorsFromEntity(Entity target, Entity source, bool isNewEntity, EntityPropertyData propertyData)
        {
            EntityBehaviorState from = EntityBehaviorState.Read(EntityClass.FileMaster, source.EntityId);
            EntityBehaviorState.Write(EntityClass.FileMaster, target.EntityId, from);
            EntityBehaviorChanges changes = new EntityBehaviorChanges();
            foreach (string name in new[] { CategoryBehaviorClass.SystemName, RevisionBehaviorClass.SystemName, LifeCycleBehaviorClass.SystemName })
                changes.AddBehavior(BehaviorClassStaticCache.GetCacheObject().GetBehaviorClassId(name));
            return changes;
        }
    }

    public partial class CategoryBL
    {
        /// <summary>Gives entities categories (one for all, or one per entity; 0: none) through the class's editor.</summary>
        public ArrayList SetEntityCategory(string entityClassName, long[] entityIds, long[] categoryIds, bool areNewEntities, string comment)
        {
            return IEntityClassUtil.GetIEntityClass(entityClassName).EditEntities(entityIds, null, comment, EditRequirement.Full,
                CategoryEditEntities.Create(entityClassName, categoryIds, areNewEntities, true));
        }

        /// <summary>Brings entities to their category's configuration: an entity without a life cycle or revision scheme
        /// gets its category's default one. Returns the changes by entity id.</summary>
        public Hashtable UpdateEntityToCategoryCfg(string entityClassName, EntityData[] entities, List<DateTime> entsLastCommitDate,
            Dictionary<long, EntityBehaviors> entityBehs, List<EntityPropertyData> entPropDatas)
        {
            Hashtable changes = new Hashtable();
            foreach (EntityData e in entities)
            {
                EntityBehaviorChanges change = new EntityBehaviorChanges();
                EntityBehaviorState state = EntityBehaviorState.Read(e.EntityClassName, e.EntityID);
                long? lcDefId = BehaviorBL.CategoryDefault(state.Category.CategoryId, LifeCycleBehaviorClass.SystemName);
                if (state.LifeCycle.LifeCycleDefId <= 0 && lcDefId != null)
                    change.AddAll(LifeCycleDefinitionEditEntities.Create(e.EntityClassName, new[] { e.EntityID }, new[] { lcDefId.Value }, new long[0], false)
                        .Edit(new[] { e }, entPropDatas).EntityBehaviorChanges[0]);
                long? revDefId = e.EntityClassName == EntityClass.FileMaster ? BehaviorBL.CategoryDefault(state.Category.CategoryId, RevisionBehaviorClass.SystemName) : null;
                if (state.Revision.RevisionDefinitionId <= 0 && revDefId != null)
                {
                    string first = new RevisionService().GetNextRevisionNumbersByMasterIds(new[] { e.EntityID }, new[] { revDefId.Value })[0].FirstOrDefault();
                    change.AddAll(RevisionEditEntities.Create(e.EntityClassName, new[] { revDefId.Value }, new[] { first }, false).Edit(new[] { e }, entPropDatas).EntityBehaviorChanges[0]);
                }
                changes[e.EntityID] = change;
            }
            return changes;
        }

        public List<Category> GetEntityClassCategories(string entityClassName, bool getAssignableOnly)
        {
            return new CategoryService().GetCategories(entityClassName, getAssignableOnly);
        }

        public CategoryCfg GetEntityClassCategoryConfiguration(string entityClassName, long categoryId, string behaviorClassName)
        {
            return new CategoryService().GetCategoryConfigurationById(categoryId, new[] { behaviorClassName });
        }

        /// <summary>The latest versions of (at most count) files that have no category.</summary>
        public List<EntityData> GetNextUncategorizedFileTipsAndUnCommittedTips(int count, bool ignoreCommitted)
        {
            return Documents.Masters.All().Select(m => Documents.FindFile(m.TipIterationId))
                .Where(f => f != null && (f.FileCategoryInfo == null || f.FileCategoryInfo.CategoryId <= 0)).Take(count).Select(EntityData.CreateObject).ToList();
        }
    }

    public partial class RevisionBL
    {
        /// <summary>Gives the files' latest versions revision labels (a new version each).</summary>
        public ArrayList SetRevisionNumbers(long[] masterIds, long[] iterationIds, string entityClassName, string[] revNumbers, string comment)
        {
            return IEntityClassUtil.GetIEntityClass(entityClassName).EditEntities(masterIds, null, comment, EditRequirement.Full,
                RevisionEditEntities.Create(entityClassName, null, revNumbers, true));
        }

        public ArrayList SetRevisionDefinitionAndNumbers(long[] masterIds, long[] iterationIds, string entityClassName, long[] revDefIds, string[] revNumbers, string comment)
        {
            return IEntityClassUtil.GetIEntityClass(entityClassName).EditEntities(masterIds, null, comment, EditRequirement.Full,
                RevisionEditEntities.Create(entityClassName, revDefIds, revNumbers, true));
        }
    }

    /// <summary>A behavior class as the engine applies it to entities.</summary>
    public interface IBehaviorClass
    {
        string Name { get; }
        void SetEntityBehaviors(EntityData[] entities, List<long[]> behaviorIds, bool isNewEntity, bool adhereToBehCfg, List<EntityPropertyData> entPropDatas);
    }

    /// <summary>Property definitions as behaviors: an entity given one gets a value for it (empty until set).</summary>
    public partial class UserDefinedPropertyBehaviorClassImpl : IBehaviorClass
    {
        public string Name { get { return UserDefinedPropertyBehaviorClass.SystemName; } }

        public void SetEntityBehaviors(EntityData[] entities, List<long[]> behaviorIds, bool isNewEntity, bool adhereToBehCfg, List<EntityPropertyData> entPropDatas)
        {
            for (int i = 0; i < entities.Length; i++)
            {
                Dictionary<long, object> values = UserDefinedPropertyBL.ValuesOf(entities[i]);
                UserDefinedPropertyBL.SetValues(entities[i], behaviorIds[i].Where(id => !values.ContainsKey(id)).ToDictionary(id => id, id => (object)null), false);
            }
        }
    }
}

namespace Connectivity.Core.Behaviors.Util
{
    using Connectivity.Core.Behaviors.BusinessLogic;

    /// <summary>The behavior classes by name, with fixed ids.</summary>
    public partial class BehaviorClassStaticCache
    {
        static readonly BehaviorClassStaticCache instance = new BehaviorClassStaticCache();
        static readonly string[] names = { CategoryBehaviorClass.SystemName, LifeCycleBehaviorClass.SystemName, RevisionBehaviorClass.SystemName, UserDefinedPropertyBehaviorClass.SystemName };

        public static BehaviorClassStaticCache GetCacheObject() { return instance; }

        public long GetBehaviorClassId(string behaviorClassName)
        {
            int index = Array.IndexOf(names, behaviorClassName);
            if (index < 0) throw new Exceptions.EncodableException(Exceptions.CoreErrCodes.INVALID_INPUT_PARAMS, behaviorClassName ?? "");
            return index + 1;
        }

        public IBehaviorClass GetIBehaviorClass(string behaviorClassName)
        {
            if (behaviorClassName != UserDefinedPropertyBehaviorClass.SystemName)
                throw new Exceptions.EncodableException(Exceptions.CoreErrCodes.INVALID_INPUT_PARAMS, behaviorClassName ?? "");
            return new UserDefinedPropertyBehaviorClassImpl();
        }
    }

    /// <summary>The ids of the system property definitions that show an iteration's life cycle (0: the class has none).</summary>
    public partial class LifeCycleBLCache
    {
        static readonly LifeCycleBLCache instance = new LifeCycleBLCache();

        public static LifeCycleBLCache GetCacheObject() { return instance; }

        static long SystemPropertyId(string systemName)
        {
            PropertyDefinition d = Store.Table<PropertyDefinition>().Where(p => p.IsSystem && p.SystemName == systemName).FirstOrDefault();
            return d == null ? 0 : d.Id;
        }

        public long GetEntityClassLifeCycleDefPropertyDefId(string iterationClassName) { return SystemPropertyId("LifeCycleDefinition"); }

        public long GetEntityClassStatePropertyDefId(string iterationClassName) { return SystemPropertyId("State"); }
    }
}
