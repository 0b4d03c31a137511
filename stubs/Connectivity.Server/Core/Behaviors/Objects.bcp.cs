// Stand-in for the server core's Connectivity.Core.Behaviors.Objects (see Objects.cs), what the bulk copy
// program (035) and 009 call besides: the purge option by the name they use (numbers of RestrictPurgeOption),
// the names of the behavior classes, and the constructors and members 035 makes and reads.
using System;
using System.Collections.Generic;
using System.Linq;
using Connectivity.Server.Storage;

namespace Connectivity.Core.Behaviors.Objects
{
    /// <summary>Which versions of a file in a life cycle state may not be purged (the numbers of
    /// Connectivity.Core.Objects.RestrictPurgeOption).</summary>
    public enum RestrictPurgeOptionEnum
    {
        RestrictFirstAndLastVersionPurge = 0,
        FirstAndLastVersionPurgeRestricted = 1,
        LastVersionPurgeRestricted = 2,
        NoRestrictions = 3
    }

    /// <summary>The behavior classes by their system names (as the behavior services name them).</summary>
    public static partial class CategoryBehaviorClass { public const string SystemName = EntityClasses.Category; }

    public static partial class LifeCycleBehaviorClass { public const string SystemName = EntityClasses.LifeCycle; }

    public static partial class RevisionBehaviorClass { public const string SystemName = EntityClasses.RevisionScheme; }

    /// <summary>Property definitions as a behavior of categories (their assignments in CategoryService).</summary>
    public static partial class UserDefinedPropertyBehaviorClass { public const string SystemName = "UserDefinedProperty"; }

    public partial class Category
    {
        public Category() { }

        public Category(long id, string systemName, string name, string displayName, int color, string description, long createUserId, DateTime createDate)
        {
            Id = id;
            SystemName = systemName;
            DisplayName = displayName;
            Color = color;
            Description = description;
            EntityClassAssocs = new List<EntityClassAssocToBehaviorInstance>();
        }

        /// <summary>How the category is assigned to its entity class (Default: the class's default category).</summary>
        [Newtonsoft.Json.JsonIgnore]
        public BehaviorAssignmentType AssignmentType
        {
            get
            {
                EntityClassAssocToBehaviorInstance assoc = EntityClassAssocs == null ? null : EntityClassAssocs.FirstOrDefault();
                return assoc == null ? BehaviorAssignmentType.Assignable : assoc.AssignmentType;
            }
        }
    }

    public partial class RevisionSequence
    {
        public RevisionSequence() { }

        public RevisionSequence(long id, bool isSystem, string name, string displayName)
        {
            ID = id;
            IsSystem = isSystem;
            Name = name;
            DisplayName = displayName;
            Labels = new RevisionLabel { Labels = new List<string>() };
        }
    }

    public partial class RevisionDefinition
    {
        public RevisionDefinition() { }

        public RevisionDefinition(char delimiter, string description, string systemName, string name, string displayName, long id, bool isSystem,
            long primarySchemeId, long secondarySchemeId, long tertiarySchemeId)
        {
            Delimiter = delimiter;
            Description = description;
            SystemName = systemName;
            DisplayName = displayName;
            Id = id;
            IsSystem = isSystem;
            PrimarySchemeID = primarySchemeId;
            SecondarySchemeID = secondarySchemeId;
            TertiarySchemeID = tertiarySchemeId;
            Comments = new string[0];
            EntityClassAssocs = new List<EntityClassAssocToBehaviorInstance>();
        }
    }

    public partial class LifeCycleDefinition
    {
        public LifeCycleDefinition() { }

        public LifeCycleDefinition(long id, string systemName, string name, string displayName, string description)
        {
            Id = id;
            SystemName = systemName;
            Name = name;
            DisplayName = displayName;
            Description = description;
            States = new List<LifeCycleDefinitionState>();
            Transitions = new List<LifeCycleDefinitionStateTransition>();
            EntityClassAssocs = new List<EntityClassAssocToBehaviorInstance>();
        }

        public void AddState(LifeCycleDefinitionState state)
        {
            (States ?? (States = new List<LifeCycleDefinitionState>())).Add(state);
        }
    }

    public partial class LifeCycleDefinitionState
    {
        public LifeCycleDefinitionState() { }

        public LifeCycleDefinitionState(long id, string name, string displayName, string description, long defId, bool isDefault,
            bool useStateBasedSecurity, bool isReleasedState, RestrictPurgeOptionEnum restrictPurgeOption)
        {
            Id = id;
            Name = name;
            DisplayName = displayName;
            Description = description;
            DefId = defId;
            IsDefault = isDefault;
            UseStateBasedSecurity = useStateBasedSecurity;
            IsReleasedState = isReleasedState;
            RestrictPurgeOption = (Connectivity.Core.Objects.RestrictPurgeOption)restrictPurgeOption;
            Comments = new List<string>();
        }
    }

    public partial class SupportedBehaviorClass
    {
        /// <summary>The behavior with this id among the class's, or null.</summary>
        public Behavior GetBehavior(long behaviorId)
        {
            return (Behaviors ?? new List<Behavior>()).FirstOrDefault(b => b.Id == behaviorId);
        }
    }
}
