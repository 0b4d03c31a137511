// Stand-in for the server core's Connectivity.Core.Behaviors.Objects: behaviors (categories, rule sets,
// revision schemes, life cycles) and their assignment to entity classes. Plain objects kept in the store
// by the core services (Core/Services); enums keep the numbers of their wire counterparts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Connectivity.Core.Behaviors.Objects
{
    /// <summary>How a behavior is assigned; 035 also names them Enabled/None (Assignable) and Optional (Default).</summary>
    public enum BehaviorAssignmentType
    {
        Assignable = 0,
        Enabled = 0,
        None = 0,
        Default = 1,
        Optional = 1,
        Disabled = 2,
        /// <summary>A property definition whose value comes from a content source (009 reads the Base category's).</summary>
        Source = 3
    }

    public enum AllowNoBehavior
    {
        No = 0,
        Yes = 1,
        UseCurrentSetting = 2
    }

    public enum ConditionOperators
    {
        EqualTo = 1,
        NotEqualTo = 2,
        GreaterThan = 3,
        GreaterThanOrEqualTo = 4,
        LessThan = 5,
        LessThanOrEqualTo = 6,
        Contains = 7,
        DoesNotContain = 8,
        StartsWith = 9,
        EndsWith = 10,
        IsEmpty = 11,
        IsNotEmpty = 12,
        DoesNotStartWith = 13,
        DoesNotEndWith = 14
    }

    public enum BumpRevisionEnum
    {
        None = 0,
        Primary = 1,
        Secondary = 2,
        Tertiary = 3
    }

    public enum JobSyncPropEnum
    {
        None = 0,
        PropOnly = 1,
        PropAndDWF = 2,
        WriteBack = 3
    }

    [Flags]
    public enum EnforceChildStateEnum
    {
        None = 0,
        Unknown = 0,
        Child_Specific = 1
    }

    public enum EnforceContentStateEnum
    {
        Unknown = 0,
        None = 0,
        Any = 1
    }

    /// <summary>One entity class a behavior is assigned to, and how.</summary>
    public partial class EntityClassAssocToBehaviorInstance
    {
        public EntityClassAssocToBehaviorInstance() { }

        public EntityClassAssocToBehaviorInstance(string entityClassBaseId, BehaviorAssignmentType assignmentType)
        {
            EntityClassBaseId = entityClassBaseId;
            AssignmentType = assignmentType;
        }

        public string EntityClassBaseId { get; set; }
        public BehaviorAssignmentType AssignmentType { get; set; }
    }

    /// <summary>What every behavior (category, rule set, revision scheme, life cycle) has: ids, names and
    /// the entity classes it is assigned to.</summary>
    public partial class BehaviorDefinition
    {
        public long Id { get; set; }
        public string SystemName { get; set; }
        public string DisplayName { get; set; }
        public string Description { get; set; }
        public bool IsSystem { get; set; }
        public List<EntityClassAssocToBehaviorInstance> EntityClassAssocs { get; set; }
    }

    /// <summary>A behavior as one entity class sees it.</summary>
    public partial class Behavior
    {
        public long Id { get; set; }
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public string Description { get; set; }
        public string EntityClassBaseId { get; set; }
        public BehaviorAssignmentType AssignType { get; set; }
    }

    /// <summary>The behaviors of one behavior class (e.g. "Category") offered to an entity class.</summary>
    public partial class SupportedBehaviorClass
    {
        public string BehaviorClassName { get; set; }
        public bool AllowNone { get; set; }
        public List<Behavior> Behaviors { get; set; }
    }

    public partial class BehaviorDeleteRestriction
    {
        public BehaviorDeleteRestriction() { }

        public BehaviorDeleteRestriction(int code, long behaviorId)
        {
            Code = code;
            BehaviorId = behaviorId;
        }

        public int Code { get; set; }
        public long BehaviorId { get; set; }
    }

    public partial class Category : BehaviorDefinition
    {
        public int Color { get; set; }
    }

    public partial class CategoryCfg
    {
        public Category Category { get; set; }
        public List<SupportedBehaviorClass> SupportedBehaviorClasses { get; set; }
    }

    public partial class Condition
    {
        public Condition() { }

        public Condition(long propertyDefId, ConditionOperators op, string value, Connectivity.Core.Objects.QueryOption option)
        {
            PropertyDefId = propertyDefId;
            Operator = op;
            Value = value;
            Option = option;
        }

        public long PropertyDefId { get; set; }
        public ConditionOperators Operator { get; set; }
        public string Value { get; set; }
        public Connectivity.Core.Objects.QueryOption Option { get; set; }
    }

    /// <summary>A set of conditions on property values.</summary>
    public partial class RuleSet
    {
        public RuleSet() { }

        public RuleSet(long id, string name, string displayName, string description, ArrayList conditions)
        {
            Id = id;
            Name = name;
            DisplayName = displayName;
            Description = description;
            Conditions = conditions ?? new ArrayList();
        }

        public long Id { get; set; }
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public string Description { get; set; }
        public ArrayList Conditions { get; set; }
    }

    /// <summary>The rule set that assigns a category to new entities.</summary>
    public partial class CategoryRuleSet
    {
        public CategoryRuleSet() { }

        public CategoryRuleSet(long categoryId, RuleSet ruleSet, bool ruleSetEnabled)
        {
            CategoryId = categoryId;
            RuleSet = ruleSet;
            RuleSetEnabled = ruleSetEnabled;
        }

        public long CategoryId { get; set; }
        public RuleSet RuleSet { get; set; }
        public bool RuleSetEnabled { get; set; }
    }

    public partial class CategoryRuleSetCfg
    {
        public CategoryRuleSetCfg() { }

        public CategoryRuleSetCfg(List<CategoryRuleSet> categoryRuleSets, bool applyToNewEntity)
        {
            RuleSets = categoryRuleSets ?? new List<CategoryRuleSet>();
            ApplyToNewEntity = applyToNewEntity;
        }

        public List<CategoryRuleSet> RuleSets { get; set; }
        public bool ApplyToNewEntity { get; set; }

        /// <summary>The category rule sets, all or only the enabled ones.</summary>
        public List<CategoryRuleSet> CategoryRuleSets(bool enabledOnly)
        {
            return (RuleSets ?? new List<CategoryRuleSet>()).Where(r => !enabledOnly || r.RuleSetEnabled).ToList();
        }
    }

    /// <summary>Whether categories are enabled for one entity class (and its iteration class).</summary>
    public partial class EntityClassCategorySupportCfg
    {
        public long EntityClassId { get; set; }
        public string EntityClassName { get; set; }
        public long IterationClassId { get; set; }
        public string IterationClassName { get; set; }
        public bool IsEnabled { get; set; }
    }

    public partial class ServerCategoryCfg
    {
        public bool Server_CategoryBehaviorEnabled { get; set; }
        public List<EntityClassCategorySupportCfg> EntityClassCategorySupportCfgs { get; set; }
    }

    /// <summary>A pair of an entity and a value (a behavior) given to it.</summary>
    public partial class IdPair
    {
        public IdPair() { }

        public IdPair(long entityId, long valueId)
        {
            EntityId = entityId;
            ValueId = valueId;
        }

        public long EntityId { get; set; }
        public long ValueId { get; set; }
    }

    /// <summary>The labels of a revision sequence (e.g. A, B, C...), starting at StartIndex.</summary>
    public partial class RevisionLabel
    {
        public List<string> Labels { get; set; }
        public int StartIndex { get; set; }
    }

    public partial class RevisionSequence
    {
        public long ID { get; set; }
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public bool IsSystem { get; set; }
        public RevisionLabel Labels { get; set; }
    }

    /// <summary>A revision scheme: up to three sequences joined by a delimiter.</summary>
    public partial class RevisionDefinition : BehaviorDefinition
    {
        [Newtonsoft.Json.JsonIgnore]
        public long ID { get { return Id; } set { Id = value; } }
        public long PrimarySchemeID { get; set; }
        public long SecondarySchemeID { get; set; }
        public long TertiarySchemeID { get; set; }
        public char Delimiter { get; set; }
        public string[] Comments { get; set; }
    }

    public partial class RevisionConfiguration
    {
        public List<RevisionDefinition> Definitions { get; set; }
        public List<RevisionSequence> Sequences { get; set; }
    }

    /// <summary>The life cycle definition and state of one entity.</summary>
    public partial class EntityLifeCycleInfo
    {
        public long LifeCycleDefId { get; set; }
        public long LifeCycleStateId { get; set; }
        public bool Consumable { get; set; }
    }

    public partial class LifeCycleDefinitionState
    {
        public long Id { get; set; }
        public long DefId { get; set; }
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public string Description { get; set; }
        public bool IsDefault { get; set; }
        public bool IsReleasedState { get; set; }
        public bool UseStateBasedSecurity { get; set; }
        public Connectivity.Core.Objects.RestrictPurgeOption RestrictPurgeOption { get; set; }
        public List<string> Comments { get; set; }
    }

    public partial class LifeCycleDefinitionStateTransition
    {
        public long Id { get; set; }
        public long FromStateId { get; set; }
        public long ToStateId { get; set; }
        public BumpRevisionEnum BumpRevision { get; set; }
        public JobSyncPropEnum SyncPropOption { get; set; }
        public EnforceChildStateEnum EnforceChildState { get; set; }
        public EnforceContentStateEnum EnforceContentState { get; set; }
        public bool UseTransitionBasedSecurity { get; set; }
        public RuleSet RuleSet { get; set; }
    }

    public partial class LifeCycleDefinition : BehaviorDefinition
    {
        public string Name { get; set; }
        public List<LifeCycleDefinitionState> States { get; set; }
        public List<LifeCycleDefinitionStateTransition> Transitions { get; set; }
    }

    public partial class StateACE
    {
        public long UserId { get; set; }
        public string UserName { get; set; }
        public Connectivity.Core.Objects.AccessPermissionGroup Permission { get; set; }
    }

    public partial class StateACL
    {
        public long ACLID { get; set; }
        public List<StateACE> ACLEntries { get; set; }
    }

    public partial class TransitionACE
    {
        public long UserId { get; set; }
        public string UserName { get; set; }
        public bool IsAllowed { get; set; }
    }
}
