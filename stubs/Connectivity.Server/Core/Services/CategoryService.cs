// Stand-in for the server core's Connectivity.Core.Services.CategoryService: categories of entity classes
// (table Category), the behaviors of other classes assigned to each category (CategoryBehavior), the
// property definitions assigned to categories (CategoryProperty, their constraints in PropertyService), the
// rules that give new entities a category (CategoryRuleSets, per entity class) and the category of each
// entity (EntityCategory).
using System;
using System.Collections.Generic;
using System.Linq;
using Connectivity.Core.Behaviors.Objects;
using Connectivity.Core.Exceptions;
using Connectivity.Core.Objects;
using Connectivity.Server.Storage;

namespace Connectivity.Core.Services
{
    /// <summary>How a behavior of another class (life cycle, revision scheme) is assigned to a category.</summary>
    public partial class CategoryBehavior
    {
        public long Id { get; set; }
        public long CategoryId { get; set; }
        public string BehaviorClassName { get; set; }
        public long BehaviorId { get; set; }
        public BehaviorAssignmentType AssignmentType { get; set; }
    }

    /// <summary>How a property definition is assigned to a category.</summary>
    public partial class CategoryProperty
    {
        public long Id { get; set; }
        public long CategoryId { get; set; }
        public long PropertyDefId { get; set; }
        public BehaviorAssignmentType AssignmentType { get; set; }
    }

    /// <summary>The category rule sets of one entity class.</summary>
    public partial class CategoryRuleSets
    {
        public long Id { get; set; }
        public string EntityClassId { get; set; }
        public CategoryRuleSetCfg Configuration { get; set; }
    }

    /// <summary>The category of one entity (by master id).</summary>
    public partial class EntityCategory
    {
        public long Id { get; set; }
        public string EntityClassId { get; set; }
        public long CategoryId { get; set; }
    }

    public partial class CategoryService
    {
        static Table<Category> Categories { get { return Store.Table<Category>(); } }
        static Table<CategoryBehavior> Assignments { get { return Store.Table<CategoryBehavior>(); } }
        static Table<CategoryProperty> PropertyAssignments { get { return Store.Table<CategoryProperty>(); } }
        static Table<CategoryRuleSets> RuleSets { get { return Store.Table<CategoryRuleSets>(); } }
        internal static Table<EntityCategory> EntityCategories { get { return Store.Table<EntityCategory>(); } }

        internal static Category Find(long categoryId)
        {
            Category category = Categories.Find(categoryId);
            if (category == null)
                throw new EncodableException(AdminErrCodes.BehaviorNotFound, categoryId.ToString());
            return category;
        }

        static void CheckDisplayName(string displayName, long exceptId)
        {
            if (string.IsNullOrWhiteSpace(displayName))
                throw new EncodableException(AdminErrCodes.InvalidName, displayName ?? "");
            if (Categories.Where(c => c.Id != exceptId && string.Equals(c.DisplayName, displayName, StringComparison.OrdinalIgnoreCase)).Any())
                throw new EncodableException(AdminErrCodes.NameExists, displayName);
        }

        public Category AddCategory(string entityClassId, string systemName, string displayName, int color, string description, Enum assignmentType)
        {
            entityClassId = EntityClasses.Check(entityClassId);
            CheckDisplayName(displayName, 0);
            return Categories.Add(id => new Category
            {
                Id = id, SystemName = string.IsNullOrEmpty(systemName) ? displayName : systemName, DisplayName = displayName, Color = color,
                Description = description,
                EntityClassAssocs = new List<EntityClassAssocToBehaviorInstance>
                {
                    new EntityClassAssocToBehaviorInstance(entityClassId, BehaviorService.ToAssignmentType(assignmentType))
                }
            });
        }

        public Category UpdateCategory(long categoryId, string displayName, int color, string description, Enum assignmentType)
        {
            Category category = Find(categoryId);
            CheckDisplayName(displayName, categoryId);
            BehaviorAssignmentType type = BehaviorService.ToAssignmentType(assignmentType);
            Categories.Update(categoryId, c =>
            {
                c.DisplayName = displayName;
                c.Color = color;
                c.Description = description;
                foreach (EntityClassAssocToBehaviorInstance assoc in c.EntityClassAssocs ?? new List<EntityClassAssocToBehaviorInstance>())
                    assoc.AssignmentType = type;
            });
            return Categories.Find(categoryId);
        }

        public Category GetCategoryById(long categoryId)
        {
            return Find(categoryId);
        }

        /// <summary>The categories of an entity class: every one not disabled for it, or only the assignable.</summary>
        public List<Category> GetCategories(string entityClassId, bool getAssignableOnly)
        {
            if (entityClassId == null)
                return Categories.Where(c => !getAssignableOnly || (c.EntityClassAssocs ?? new List<EntityClassAssocToBehaviorInstance>())
                    .Any(a => a.AssignmentType != BehaviorAssignmentType.Disabled));
            entityClassId = EntityClasses.Check(entityClassId);
            return Categories.Where(c =>
            {
                BehaviorAssignmentType type = BehaviorService.AssignmentOf(c, entityClassId);
                return type != BehaviorAssignmentType.Disabled || !getAssignableOnly && (c.EntityClassAssocs ?? new List<EntityClassAssocToBehaviorInstance>()).Any(a => a.EntityClassBaseId == entityClassId);
            }).ToList();
        }

        public int[] GetAllCategoryColors()
        {
            return Categories.All().Select(c => c.Color).Distinct().ToArray();
        }

        /// <summary>A category with the behaviors of these classes that are assigned to it.</summary>
        public CategoryCfg GetCategoryConfigurationById(long categoryId, string[] behClassNames)
        {
            Category category = Find(categoryId);
            string entityClassId = (category.EntityClassAssocs ?? new List<EntityClassAssocToBehaviorInstance>()).Select(a => a.EntityClassBaseId).FirstOrDefault();
            return new CategoryCfg
            {
                Category = category,
                SupportedBehaviorClasses = (behClassNames ?? new string[0]).Select(n => n == UserDefinedProperty ? PropertyBehaviors(categoryId, entityClassId) : new SupportedBehaviorClass
                {
                    BehaviorClassName = n,
                    AllowNone = BehaviorService.AllowNone(null, categoryId, n, n != EntityClasses.Category),
                    Behaviors = Assignments.Where(a => a.CategoryId == categoryId && a.BehaviorClassName == n)
                        .Select(a => new { a, d = BehaviorService.Definitions(n).FirstOrDefault(d => d.Id == a.BehaviorId) })
                        .Where(x => x.d != null)
                        .Select(x => new Behavior
                        {
                            Id = x.d.Id, Name = x.d.SystemName, DisplayName = x.d.DisplayName, Description = x.d.Description,
                            EntityClassBaseId = entityClassId, AssignType = x.a.AssignmentType
                        }).ToList()
                }).ToList()
            };
        }

        /// <summary>The behavior class of the property definitions assigned to categories (behavior id: the
        /// property definition's id).</summary>
        const string UserDefinedProperty = "UserDefinedProperty";

        static SupportedBehaviorClass PropertyBehaviors(long categoryId, string entityClassId)
        {
            return new SupportedBehaviorClass
            {
                BehaviorClassName = UserDefinedProperty,
                AllowNone = true,
                Behaviors = PropertyAssignments.Where(a => a.CategoryId == categoryId)
                    .Select(a => new { a, d = Store.Table<PropertyDefinition>().Find(a.PropertyDefId) }).Where(x => x.d != null)
                    .Select(x => new Behavior
                    {
                        Id = x.d.Id, Name = x.d.SystemName, DisplayName = x.d.DisplayName, EntityClassBaseId = entityClassId, AssignType = x.a.AssignmentType
                    }).ToList()
            };
        }

        public List<CategoryCfg> GetCategoryConfigurationsByBehaviorNames(string entityClassId, bool getAssignableOnly, string[] behClassNames)
        {
            return GetCategories(entityClassId, getAssignableOnly).Select(c => GetCategoryConfigurationById(c.Id, behClassNames)).ToList();
        }

        /// <summary>Assigns behaviors of one class to a category (with disableAllThenApply, the category's other
        /// behaviors of that class are dropped first).</summary>
        public void UpdateCategoryBehaviorAssignmentTypes(long categoryId, string behaviorClassName, long[] behaviorIds,
            BehaviorAssignmentType[] assignmentTypes, bool disableAllThenApply)
        {
            Find(categoryId);
            behaviorIds = behaviorIds ?? new long[0];
            if (assignmentTypes == null || assignmentTypes.Length != behaviorIds.Length)
                throw new EncodableException(CoreErrCodes.INVALID_INPUT_PARAMS, "behaviorAssignTypes");
            List<BehaviorDefinition> definitions = BehaviorService.Definitions(behaviorClassName);
            foreach (long id in behaviorIds)
                if (!definitions.Any(d => d.Id == id))
                    throw new EncodableException(AdminErrCodes.BehaviorNotFound, id.ToString());
            if (disableAllThenApply)
                foreach (CategoryBehavior a in Assignments.Where(a => a.CategoryId == categoryId && a.BehaviorClassName == behaviorClassName))
                    Assignments.Remove(a.Id);
            for (int i = 0; i < behaviorIds.Length; i++)
                SetAssignment(categoryId, behaviorClassName, behaviorIds[i], assignmentTypes[i]);
        }

        /// <summary>As above, and sets whether the category may go without a behavior of that class.</summary>
        public void UpdateCategoryBehaviorAssignmentTypes(long categoryId, string behaviorClassName, AllowNoBehavior allowNoBehavior, long[] behaviorIds,
            BehaviorAssignmentType[] assignmentTypes, bool disableAllThenApply)
        {
            UpdateCategoryBehaviorAssignmentTypes(categoryId, behaviorClassName, behaviorIds, assignmentTypes, disableAllThenApply);
            BehaviorService.SetAllowNone(null, categoryId, behaviorClassName, allowNoBehavior);
        }

        /// <summary>Assigns one behavior to several categories.</summary>
        public void UpdateCategoriesBehaviorAssignmentTypes(string behaviorClassName, long behaviorId, long[] categoryIds, BehaviorAssignmentType[] assignmentTypes)
        {
            categoryIds = categoryIds ?? new long[0];
            if (assignmentTypes == null || assignmentTypes.Length != categoryIds.Length)
                throw new EncodableException(CoreErrCodes.INVALID_INPUT_PARAMS, "behaviorAssignTypes");
            if (!BehaviorService.Definitions(behaviorClassName).Any(d => d.Id == behaviorId))
                throw new EncodableException(AdminErrCodes.BehaviorNotFound, behaviorId.ToString());
            for (int i = 0; i < categoryIds.Length; i++)
            {
                Find(categoryIds[i]);
                SetAssignment(categoryIds[i], behaviorClassName, behaviorId, assignmentTypes[i]);
            }
        }

        static void SetAssignment(long categoryId, string behaviorClassName, long behaviorId, BehaviorAssignmentType type)
        {
            CategoryBehavior existing = Assignments.Where(a => a.CategoryId == categoryId && a.BehaviorClassName == behaviorClassName && a.BehaviorId == behaviorId).FirstOrDefault();
            if (type == BehaviorAssignmentType.Disabled)
            {
                if (existing != null)
                    Assignments.Remove(existing.Id);
            }
            else if (existing != null)
                Assignments.Update(existing.Id, a => a.AssignmentType = type);
            else
                Assignments.Add(id => new CategoryBehavior { Id = id, CategoryId = categoryId, BehaviorClassName = behaviorClassName, BehaviorId = behaviorId, AssignmentType = type });
        }

        /// <summary>Assigns a property definition to categories, with the categories' own constraints on it.</summary>
        public void UpdateCategoriesPropertyDefinitionAssignmentTypes(long propDefId, long[] categoryIds, List<PropertyConstraint> overrideConstraints,
            BehaviorAssignmentType[] assignmentTypes)
        {
            PropertyService.FindDefinition(propDefId);
            categoryIds = categoryIds ?? new long[0];
            if (assignmentTypes == null || assignmentTypes.Length != categoryIds.Length)
                throw new EncodableException(CoreErrCodes.INVALID_INPUT_PARAMS, "behaviorAssignTypes");
            for (int i = 0; i < categoryIds.Length; i++)
            {
                long categoryId = Find(categoryIds[i]).Id;
                BehaviorAssignmentType type = assignmentTypes[i];
                CategoryProperty existing = PropertyAssignments.Where(a => a.CategoryId == categoryId && a.PropertyDefId == propDefId).FirstOrDefault();
                if (existing != null)
                    PropertyAssignments.Remove(existing.Id);
                if (type != BehaviorAssignmentType.Disabled)
                    PropertyAssignments.Add(id => new CategoryProperty { Id = id, CategoryId = categoryId, PropertyDefId = propDefId, AssignmentType = type });
                PropertyService.SetConstraints(propDefId, categoryId,
                    (overrideConstraints ?? new List<PropertyConstraint>()).Where(c => c.CategoryId == categoryId || c.CategoryId == 0).ToList());
            }
        }

        public CategoryRuleSetCfg GetCategoryRuleSetConfiguration(string entityClassId)
        {
            entityClassId = EntityClasses.Check(entityClassId);
            CategoryRuleSets row = RuleSets.Where(r => r.EntityClassId == entityClassId).FirstOrDefault();
            return row == null ? new CategoryRuleSetCfg(new List<CategoryRuleSet>(), false) : row.Configuration;
        }

        /// <summary>Replaces the category rule sets of an entity class; each rule set gets an id, each
        /// category must exist.</summary>
        public CategoryRuleSetCfg UpdateCategoryRuleSetConfiguration(string entityClassId, CategoryRuleSetCfg configuration)
        {
            entityClassId = EntityClasses.Check(entityClassId);
            List<CategoryRuleSet> ruleSets = configuration.CategoryRuleSets(false);
            long nextId = 1;
            foreach (CategoryRuleSet r in ruleSets)
            {
                Find(r.CategoryId);
                if (r.RuleSet != null)
                {
                    r.RuleSet.Id = nextId++;
                    if (string.IsNullOrEmpty(r.RuleSet.Name))
                        r.RuleSet.Name = r.RuleSet.DisplayName;
                }
            }
            CategoryRuleSets row = RuleSets.Where(r => r.EntityClassId == entityClassId).FirstOrDefault();
            if (row == null)
                RuleSets.Add(id => new CategoryRuleSets { Id = id, EntityClassId = entityClassId, Configuration = configuration });
            else
                RuleSets.Update(row.Id, r => r.Configuration = configuration);
            return GetCategoryRuleSetConfiguration(entityClassId);
        }

        /// <summary>The category of each entity that has one.</summary>
        public List<IdPair> GetCategoryIdsFromEntityIds(string entityClassId, long[] entityMasterIds)
        {
            entityClassId = EntityClasses.Check(entityClassId);
            return (entityMasterIds ?? new long[0]).Select(id => EntityCategories.Find(id))
                .Where(e => e != null && e.EntityClassId == entityClassId)
                .Select(e => new IdPair(e.Id, e.CategoryId)).ToList();
        }

        /// <summary>Gives an entity a category.</summary>
        internal static void SetEntityCategory(string entityClassId, long entityId, long categoryId)
        {
            EntityCategories.Put(entityId, new EntityCategory { Id = entityId, EntityClassId = entityClassId, CategoryId = categoryId });
        }

        /// <summary>Runs the enabled category rules of each entity's class on its property values and gives it
        /// the category of the first rule set that all its conditions meet; returns the category of each entity
        /// (0 when none matched and it had none).</summary>
        public long[] ApplyCategoryRules(long[] masterIds)
        {
            List<long> result = new List<long>();
            foreach (long id in masterIds ?? new long[0])
            {
                string entityClassId = EntityCategories.Find(id)?.EntityClassId ?? CustomEntityService.ClassOf(id);
                long categoryId = EntityCategories.Find(id)?.CategoryId ?? 0;
                if (entityClassId != null)
                {
                    Dictionary<long, object> values = PropertyService.ValuesOf(entityClassId, id);
                    CategoryRuleSet match = GetCategoryRuleSetConfiguration(entityClassId).CategoryRuleSets(true)
                        .FirstOrDefault(r => r.RuleSet != null && r.RuleSet.Conditions.Cast<Condition>().All(c => Meets(c, values)));
                    if (match != null)
                    {
                        categoryId = match.CategoryId;
                        SetEntityCategory(entityClassId, id, categoryId);
                    }
                }
                result.Add(categoryId);
            }
            return result.ToArray();
        }

        internal static bool Meets(Condition condition, Dictionary<long, object> values)
        {
            object value;
            string text = values.TryGetValue(condition.PropertyDefId, out value) && value != null ? Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture) : "";
            string expected = condition.Value ?? "";
            double a, b;
            bool numeric = double.TryParse(text, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out a)
                && double.TryParse(expected, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out b);
            int order = numeric ? a.CompareTo(double.Parse(expected, System.Globalization.CultureInfo.InvariantCulture)) : string.Compare(text, expected, StringComparison.OrdinalIgnoreCase);
            switch (condition.Operator)
            {
                case ConditionOperators.EqualTo: return order == 0;
                case ConditionOperators.NotEqualTo: return order != 0;
                case ConditionOperators.GreaterThan: return order > 0;
                case ConditionOperators.GreaterThanOrEqualTo: return order >= 0;
                case ConditionOperators.LessThan: return order < 0;
                case ConditionOperators.LessThanOrEqualTo: return order <= 0;
                case ConditionOperators.Contains: return text.IndexOf(expected, StringComparison.OrdinalIgnoreCase) >= 0;
                case ConditionOperators.DoesNotContain: return text.IndexOf(expected, StringComparison.OrdinalIgnoreCase) < 0;
                case ConditionOperators.StartsWith: return text.StartsWith(expected, StringComparison.OrdinalIgnoreCase);
                case ConditionOperators.EndsWith: return text.EndsWith(expected, StringComparison.OrdinalIgnoreCase);
                case ConditionOperators.DoesNotStartWith: return !text.StartsWith(expected, StringComparison.OrdinalIgnoreCase);
                case ConditionOperators.DoesNotEndWith: return !text.EndsWith(expected, StringComparison.OrdinalIgnoreCase);
                case ConditionOperators.IsEmpty: return text.Length == 0;
                case ConditionOperators.IsNotEmpty: return text.Length > 0;
                default: return false;
            }
        }

        /// <summary>What stops a category from being deleted: entities that have it.</summary>
        public List<BehaviorDeleteRestriction> GetCategoryDeleteRestrictionsById(long categoryId)
        {
            Find(categoryId);
            return EntityCategories.Where(e => e.CategoryId == categoryId).Any()
                ? new List<BehaviorDeleteRestriction> { new BehaviorDeleteRestriction(AdminErrCodes.BehaviorInUse, categoryId) }
                : new List<BehaviorDeleteRestriction>();
        }

        public void DeleteCategory(long categoryId)
        {
            if (GetCategoryDeleteRestrictionsById(categoryId).Count > 0)
                throw new EncodableException(AdminErrCodes.BehaviorInUse, categoryId.ToString());
            Categories.Remove(categoryId);
            foreach (CategoryBehavior a in Assignments.Where(a => a.CategoryId == categoryId))
                Assignments.Remove(a.Id);
            foreach (CategoryProperty a in PropertyAssignments.Where(a => a.CategoryId == categoryId))
                PropertyAssignments.Remove(a.Id);
        }

        /// <summary>A new category of the same entity class with the behaviors and properties of this one.</summary>
        public CategoryCfg CopyCategoryConfiguration(long categoryId, string displayName, int color, string description, Enum assignmentType)
        {
            Category source = Find(categoryId);
            string entityClassId = (source.EntityClassAssocs ?? new List<EntityClassAssocToBehaviorInstance>()).Select(a => a.EntityClassBaseId).First();
            Category copy = AddCategory(entityClassId, displayName, displayName, color, description, assignmentType);
            foreach (CategoryBehavior a in Assignments.Where(a => a.CategoryId == categoryId))
                SetAssignment(copy.Id, a.BehaviorClassName, a.BehaviorId, a.AssignmentType);
            foreach (CategoryProperty a in PropertyAssignments.Where(a => a.CategoryId == categoryId))
                PropertyAssignments.Add(id => new CategoryProperty { Id = id, CategoryId = copy.Id, PropertyDefId = a.PropertyDefId, AssignmentType = a.AssignmentType });
            return GetCategoryConfigurationById(copy.Id, Assignments.Where(a => a.CategoryId == copy.Id).Select(a => a.BehaviorClassName).Distinct().ToArray());
        }
    }
}
