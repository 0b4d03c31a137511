// Stand-in for the server core's Connectivity.Core.Objects property system: property definitions, their
// entity class associations, constraints, list values and mappings to content source properties, property
// values on entities, association properties, compliance failures, content sources and the entity
// classes' property settings. Plain objects kept in the store by Core.Services.PropertyService.
using System;
using System.Collections;
using System.Collections.Generic;
using Connectivity.Core.Enums;

namespace Connectivity.Core.Objects
{
    /// <summary>An entity class a property definition applies to, and how content sources may map it.</summary>
    public partial class EntityClassAssocToPropertyDefinition
    {
        public string EntityClassBaseId { get; set; }
        public SupportedMappingDirection SupportedMapDir { get; set; }
    }

    public partial class PropertyDefinition
    {
        public PropertyDefinition() { }

        public PropertyDefinition(long id, bool isSystem, string displayName, string systemName, DataType dataType, bool active,
            bool basicSearch, object defaultValue, List<EntityClassAssocToPropertyDefinition> entityClassAssocs)
        {
            Id = id;
            IsSystem = isSystem;
            DisplayName = displayName;
            SystemName = systemName;
            DataType = dataType;
            Active = active;
            BasicSearch = basicSearch;
            DefaultValue = defaultValue;
            EntityClassAssocs = entityClassAssocs ?? new List<EntityClassAssocToPropertyDefinition>();
        }

        public long Id { get; set; }
        public bool IsSystem { get; set; }
        public string DisplayName { get; set; }
        public string SystemName { get; set; }
        public DataType DataType { get; set; }
        public bool Active { get; set; }
        public bool BasicSearch { get; set; }
        public object DefaultValue { get; set; }
        public List<EntityClassAssocToPropertyDefinition> EntityClassAssocs { get; set; }
    }

    /// <summary>A property definition with its content source mappings, constraints and list values.</summary>
    public partial class PropertyDefinitionInfo
    {
        public PropertyDefinitionInfo() { }

        public PropertyDefinitionInfo(long propertyDefinitionId, PropertyDefinition propertyDefinition,
            List<EntityClassContentSourcePropertyDefinitions> entityClassContentSourcePropertyDefs, List<PropertyConstraint> constraints, List<object> listValues)
        {
            PropertyDefinitionId = propertyDefinitionId;
            PropertyDefinition = propertyDefinition;
            EntityClassContentSourcePropertyDefs = entityClassContentSourcePropertyDefs;
            Constraints = constraints;
            ListValues = listValues;
        }

        public long PropertyDefinitionId { get; set; }
        public PropertyDefinition PropertyDefinition { get; set; }
        public List<EntityClassContentSourcePropertyDefinitions> EntityClassContentSourcePropertyDefs { get; set; }
        public List<PropertyConstraint> Constraints { get; set; }
        public List<object> ListValues { get; set; }
    }

    /// <summary>A property of an association between two entities (e.g. a change order and an item).</summary>
    public partial class AssociationPropertyDefinition
    {
        public AssociationPropertyDefinition() { }

        public AssociationPropertyDefinition(long id, string displayName, string systemName, DataType dataType, bool active, object defaultValue,
            AssociationPropClassEnum assocPropClass)
        {
            Id = id;
            DisplayName = displayName;
            SystemName = systemName;
            DataType = dataType;
            Active = active;
            DefaultValue = defaultValue;
            AssocPropClass = assocPropClass;
        }

        public long Id { get; set; }
        public string DisplayName { get; set; }
        public string SystemName { get; set; }
        public DataType DataType { get; set; }
        public bool Active { get; set; }
        public object DefaultValue { get; set; }
        public AssociationPropClassEnum AssocPropClass { get; set; }
    }

    public partial class AssociationPropertyDefinitionInfo
    {
        public AssociationPropertyDefinitionInfo() { }

        public AssociationPropertyDefinitionInfo(long propertyDefinitionId, AssociationPropertyDefinition propertyDefinition, List<object> listValues)
        {
            PropertyDefinitionId = propertyDefinitionId;
            PropertyDefinition = propertyDefinition;
            ListValues = listValues;
        }

        public long PropertyDefinitionId { get; set; }
        public AssociationPropertyDefinition PropertyDefinition { get; set; }
        public List<object> ListValues { get; set; }
    }

    /// <summary>The value of one property on one entity.</summary>
    public partial class PropertyInstance
    {
        public PropertyInstance() { }

        public PropertyInstance(long entityId, long propertyDefinitionId, object value, DataType valueType)
        {
            EntityId = entityId;
            PropertyDefinitionId = propertyDefinitionId;
            Value = value;
            ValueType = valueType;
        }

        public long EntityId { get; set; }
        public long PropertyDefinitionId { get; set; }
        public object Value { get; set; }
        public DataType ValueType { get; set; }
    }

    /// <summary>The value of an association property on one association (from one entity to another).</summary>
    public partial class AssociationPropertyItem
    {
        public AssociationPropertyItem() { }

        public AssociationPropertyItem(long id, long fromId, long toId, long propertyDefinitionId, object value, DataType valueType)
        {
            Id = id;
            FromId = fromId;
            ToId = toId;
            PropertyDefinitionId = propertyDefinitionId;
            Value = value;
            ValueType = valueType;
        }

        public AssociationPropertyItem(long id, long fromId, long toId, long propertyDefinitionId, object value, string valueType)
            : this(id, fromId, toId, propertyDefinitionId, value, (DataType)Enum.Parse(typeof(DataType), string.IsNullOrEmpty(valueType) ? "String" : valueType))
        {
        }

        public long Id { get; set; }
        public long FromId { get; set; }
        public long ToId { get; set; }
        public long PropertyDefinitionId { get; set; }
        public object Value { get; set; }
        public DataType ValueType { get; set; }
        public string ValueTypeString { get { return ValueType.ToString(); } }
    }

    /// <summary>The value of an association property on a bill-of-materials link of an item.</summary>
    public partial class AssociationPropertyBOMLink
    {
        public AssociationPropertyBOMLink() { }

        public AssociationPropertyBOMLink(long entityId, long propertyDefinitionId, object value, DataType valueType, long parentItemIterationId, long childMasterId)
        {
            EntityId = entityId;
            PropertyDefinitionId = propertyDefinitionId;
            Value = value;
            ValueType = valueType;
            ParentItemIterationId = parentItemIterationId;
            ChildMasterId = childMasterId;
        }

        public long EntityId { get; set; }
        public long PropertyDefinitionId { get; set; }
        public object Value { get; set; }
        public DataType ValueType { get; set; }
        public long ParentItemIterationId { get; set; }
        public long ChildMasterId { get; set; }
    }

    /// <summary>A rule a property's values must keep, in general (category 0) or within one category.</summary>
    public partial class PropertyConstraint
    {
        public PropertyConstraint() { }

        public PropertyConstraint(long id, long propertyDefId, long categoryId, PropertyConstraintType constraintType, string constraintExpression)
        {
            Id = id;
            PropertyDefId = propertyDefId;
            CategoryId = categoryId;
            ConstraintType = constraintType;
            ConstraintExpression = constraintExpression;
        }

        public long Id { get; set; }
        public long PropertyDefId { get; set; }
        public long CategoryId { get; set; }
        public PropertyConstraintType ConstraintType { get; set; }
        public string ConstraintExpression { get; set; }
    }

    /// <summary>A constraint that a property value breaks.</summary>
    public partial class PropertyConstraintFailureDetail
    {
        public PropertyConstraintType ConstraintType { get; set; }
        public string ConstraintValue { get; set; }
    }

    /// <summary>A content source value that differs from the property's value.</summary>
    public partial class PropertyEquivalenceFailure
    {
        public string DisplayName { get; set; }
        public string Moniker { get; set; }
        public object Value { get; set; }
        public DataType DataType { get; set; }
        public MappingDirectionEnum MappingDir { get; set; }
        public PropEquivFailureType PropEquivFailureType { get; set; }
    }

    /// <summary>Why one property of one entity does not comply with its policy.</summary>
    public partial class PropertyComplianceFailure
    {
        public long EntityId { get; set; }
        public long PropertyDefinitionId { get; set; }
        public List<PropertyConstraintFailureDetail> ConstraintFailures { get; set; }
        public List<PropertyEquivalenceFailure> EquivalenceFailures { get; set; }
    }

    /// <summary>Maps one property definition to another (with a priority), e.g. when migrating.</summary>
    public partial class PropertyDefMapping
    {
        public long FromPropertyDefID { get; set; }
        public long ToPropertyDefID { get; set; }
        public int Priority { get; set; }
    }

    /// <summary>An old property definition (its triplicate name) and the system name it migrates to.</summary>
    public partial class PropertyDefMigrationMapPair
    {
        public string OldTriplicate { get; set; }
        public string NewSystemName { get; set; }
    }

    /// <summary>A content source (a file type provider) that properties are read from or written to.</summary>
    public partial class ContentSource
    {
        public long Id { get; set; }
        public string SystemName { get; set; }
        public string DisplayName { get; set; }
        public string ReadProviderClass { get; set; }
        public string WriteProviderClass { get; set; }
        public List<string> ReadSupportedSources { get; set; }
        public List<string> WriteSupportedSources { get; set; }
        public CtntSrcPropDefTypesEnum SupportedCtntSrcPropDefTypes { get; set; }
        public bool IsRegistered { get; set; }
    }

    /// <summary>What the property system supports for one entity class.</summary>
    public partial class EntityClassPropertyCfg
    {
        public bool PolicyComplianceSupport { get; set; }
        public bool AdminSupport { get; set; }
        public bool IsSearchable { get; set; }
        public bool ContentSourceMappingSupport { get; set; }
        public bool ContentSourceMappingEquivSupport { get; set; }
        public CtntSrcPropDefTypesEnum ContentSourceMappingTypesSupport { get; set; }
    }
}

namespace Connectivity.Core.BusinessLogic
{
    using Connectivity.Core.Objects;

    /// <summary>One entity class's configuration: its property settings and supported behavior classes.</summary>
    public partial class EntityClassCfg
    {
        public EntityClass EntityClass { get; set; }
        public EntityClassPropertyCfg EntityClassPropertyCfg { get; set; }
        public List<string> SupportedBehaviorClasses { get; set; }
        public bool IsLinkTarget { get; set; }
    }

    /// <summary>The server's configuration: entity classes, content sources and property system settings.</summary>
    public partial class ServerConfiguration
    {
        public List<EntityClassCfg> EntityClassCfgs { get; set; }
        public List<ContentSource> EntityClassContentSources { get; set; }
        public List<string> SystemSupportedBehaviorClasses { get; set; }
        public bool PropertySystemPolicyEnabled { get; set; }
        public bool PropertySystemEquivalenceEnabled { get; set; }
        public bool PropertySystemInitialValuesEnabled { get; set; }
        public bool PropertySystemListsEnabled { get; set; }
        public bool PropertySystemZeroCtntSrcMappingEnabled { get; set; }
    }

    public partial class EntityClassBL
    {
        public EntityClassAssocToPropertyDefinition CreateEntityClassAssocToPropertyDefinition(string entityClassBaseId, SupportedMappingDirection supportedMapDir)
        {
            return new EntityClassAssocToPropertyDefinition { EntityClassBaseId = entityClassBaseId, SupportedMapDir = supportedMapDir };
        }
    }
}
