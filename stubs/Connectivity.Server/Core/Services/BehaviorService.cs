// Stand-in for the server core's Connectivity.Core.Services.BehaviorService: behaviors (categories, life
// cycles, revision schemes) and how each is assigned to the entity classes (assignable, default or
// disabled). The behaviors of a class are read from the store's tables: Category, LifeCycleDefinition,
// RevisionDefinition. The web tier passes its own assignment-type enums, converted here by number.
using System;
using System.Collections.Generic;
using System.Linq;
using Connectivity.Core.Behaviors.Objects;
using Connectivity.Core.Exceptions;
using Connectivity.Server.Storage;

namespace Connectivity.Core.Behaviors.Objects
{
    /// <summary>The behavior classes one entity class takes, each with its behaviors.</summary>
    public partial class EntityClassBehaviorCfg
    {
        public string EntityClassId { get; set; }
        public List<SupportedBehaviorClass> SupportedBehaviorClasses { get; set; }
    }
}

namespace Connectivity.Core.Services
{
    /// <summary>Whether an entity class, or a category (CategoryId), may go without a behavior of one class.</summary>
    public partial class BehaviorAllowNone
    {
        public long Id { get; set; }
        public string EntityClassId { get; set; }
        public long CategoryId { get; set; }
        public string BehaviorClassName { get; set; }
        public bool AllowNone { get; set; }
    }

    public partial class BehaviorService
    {
        /// <summary>The definitions of one behavior class, as kept in the store.</summary>
        internal static List<BehaviorDefinition> Definitions(string behaviorClassName)
        {
            switch (behaviorClassName)
            {
                case EntityClasses.Category: return Store.Table<Category>().All().Cast<BehaviorDefinition>().ToList();
                case EntityClasses.LifeCycle: return Store.Table<LifeCycleDefinition>().All().Cast<BehaviorDefinition>().ToList();
                case EntityClasses.RevisionScheme: return Store.Table<RevisionDefinition>().All().Cast<BehaviorDefinition>().ToList();
                default: throw new EncodableException(CoreErrCodes.INVALID_INPUT_PARAMS, behaviorClassName ?? "");
            }
        }

        /// <summary>Applies a change to one behavior definition and stores it.</summary>
        internal static void UpdateDefinition(string behaviorClassName, long id, Action<BehaviorDefinition> change)
        {
            bool found;
            switch (behaviorClassName)
            {
                case EntityClasses.Category: found = Store.Table<Category>().Update(id, change); break;
                case EntityClasses.LifeCycle: found = Store.Table<LifeCycleDefinition>().Update(id, change); break;
                case EntityClasses.RevisionScheme: found = Store.Table<RevisionDefinition>().Update(id, change); break;
                default: throw new EncodableException(CoreErrCodes.INVALID_INPUT_PARAMS, behaviorClassName ?? "");
            }
            if (!found)
                throw new EncodableException(AdminErrCodes.BehaviorNotFound, id.ToString());
        }

        static Table<BehaviorAllowNone> AllowNoneSettings { get { return Store.Table<BehaviorAllowNone>(); } }

        /// <summary>Whether an entity class or a category may go without a behavior of this class: as set, else byDefault.</summary>
        internal static bool AllowNone(string entityClassId, long categoryId, string behaviorClassName, bool byDefault)
        {
            BehaviorAllowNone row = AllowNoneSettings.Where(a => a.EntityClassId == entityClassId && a.CategoryId == categoryId && a.BehaviorClassName == behaviorClassName).FirstOrDefault();
            return row == null ? byDefault : row.AllowNone;
        }

        /// <summary>Sets whether an entity class or a category may go without a behavior of this class (UseCurrentSetting: unchanged).</summary>
        internal static void SetAllowNone(string entityClassId, long categoryId, string behaviorClassName, AllowNoBehavior allowNoBehavior)
        {
            if (allowNoBehavior == AllowNoBehavior.UseCurrentSetting)
                return;
            bool allow = allowNoBehavior == AllowNoBehavior.Yes;
            BehaviorAllowNone row = AllowNoneSettings.Where(a => a.EntityClassId == entityClassId && a.CategoryId == categoryId && a.BehaviorClassName == behaviorClassName).FirstOrDefault();
            if (row != null)
                AllowNoneSettings.Update(row.Id, a => a.AllowNone = allow);
            else
                AllowNoneSettings.Add(id => new BehaviorAllowNone { Id = id, EntityClassId = entityClassId, CategoryId = categoryId, BehaviorClassName = behaviorClassName, AllowNone = allow });
        }

        internal static BehaviorAssignmentType ToAssignmentType(Enum type)
        {
            return type == null ? BehaviorAssignmentType.Assignable : (BehaviorAssignmentType)Convert.ToInt32(type);
        }

        /// <summary>How a behavior is assigned to an entity class; Disabled when it is not.</summary>
        internal static BehaviorAssignmentType AssignmentOf(BehaviorDefinition definition, string entityClassId)
        {
            EntityClassAssocToBehaviorInstance assoc = (definition.EntityClassAssocs ?? new List<EntityClassAssocToBehaviorInstance>())
                .FirstOrDefault(a => a.EntityClassBaseId == entityClassId);
            return assoc == null ? BehaviorAssignmentType.Disabled : assoc.AssignmentType;
        }

        /// <summary>Sets how a behavior is assigned to an entity class.</summary>
        internal static void Assign(BehaviorDefinition definition, string entityClassId, BehaviorAssignmentType type)
        {
            List<EntityClassAssocToBehaviorInstance> assocs = definition.EntityClassAssocs ?? new List<EntityClassAssocToBehaviorInstance>();
            assocs.RemoveAll(a => a.EntityClassBaseId == entityClassId);
            assocs.Add(new EntityClassAssocToBehaviorInstance(entityClassId, type));
            definition.EntityClassAssocs = assocs;
        }

        internal static Behavior ToBehavior(BehaviorDefinition definition, string entityClassId)
        {
            return new Behavior
            {
                Id = definition.Id, Name = definition.SystemName, DisplayName = definition.DisplayName, Description = definition.Description,
                EntityClassBaseId = entityClassId, AssignType = AssignmentOf(definition, entityClassId)
            };
        }

        public EntityClassBehaviorCfg GetEntityClassBehaviorConfiguration(string entityClassId, string[] behClassNames)
        {
            entityClassId = EntityClasses.Check(entityClassId);
            return new EntityClassBehaviorCfg
            {
                EntityClassId = entityClassId,
                SupportedBehaviorClasses = (behClassNames ?? new string[0]).Where(n => EntityClasses.Supports(entityClassId, n)).Select(n => new SupportedBehaviorClass
                {
                    BehaviorClassName = n,
                    AllowNone = AllowNone(entityClassId, 0, n, n != EntityClasses.Category),
                    Behaviors = Definitions(n).Where(d => AssignmentOf(d, entityClassId) != BehaviorAssignmentType.Disabled)
                        .Select(d => ToBehavior(d, entityClassId)).ToList()
                }).ToList()
            };
        }

        /// <summary>Assigns behaviors of one class to an entity class (with disableAllThenApply, every other
        /// behavior of that class is disabled for it first).</summary>
        public void SetEntityClassBehaviorAssignmentTypes(string entityClassId, string behaviorClassName, long[] behaviorIds,
            BehaviorAssignmentType[] assignmentTypes, bool disableAllThenApply)
        {
            entityClassId = EntityClasses.Check(entityClassId);
            if (!EntityClasses.Supports(entityClassId, behaviorClassName))
                throw new EncodableException(CoreErrCodes.INVALID_INPUT_PARAMS, behaviorClassName ?? "");
            behaviorIds = behaviorIds ?? new long[0];
            if (assignmentTypes == null || assignmentTypes.Length != behaviorIds.Length)
                throw new EncodableException(CoreErrCodes.INVALID_INPUT_PARAMS, "behaviorAssignTypes");
            List<BehaviorDefinition> definitions = Definitions(behaviorClassName);
            foreach (long id in behaviorIds)
                if (!definitions.Any(d => d.Id == id))
                    throw new EncodableException(AdminErrCodes.BehaviorNotFound, id.ToString());
            if (disableAllThenApply)
                foreach (BehaviorDefinition d in definitions.Where(d => !behaviorIds.Contains(d.Id)))
                    UpdateDefinition(behaviorClassName, d.Id, x => Assign(x, entityClassId, BehaviorAssignmentType.Disabled));
            for (int i = 0; i < behaviorIds.Length; i++)
            {
                BehaviorAssignmentType type = assignmentTypes[i];
                UpdateDefinition(behaviorClassName, behaviorIds[i], x => Assign(x, entityClassId, type));
            }
        }

        /// <summary>As above, and sets whether the entity class may go without a behavior of that class.</summary>
        public void SetEntityClassBehaviorAssignmentTypes(string entityClassId, string behaviorClassName, AllowNoBehavior allowNoBehavior, long[] behaviorIds,
            BehaviorAssignmentType[] assignmentTypes, bool disableAllThenApply)
        {
            SetEntityClassBehaviorAssignmentTypes(entityClassId, behaviorClassName, behaviorIds, assignmentTypes, disableAllThenApply);
            SetAllowNone(EntityClasses.Check(entityClassId), 0, behaviorClassName, allowNoBehavior);
        }
    }
}
