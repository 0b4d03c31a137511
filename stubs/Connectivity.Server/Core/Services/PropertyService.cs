// Stand-in for the server core's Connectivity.Core.Services.PropertyService: user-defined property
// definitions (table PropertyDefinition) with the entity classes they apply to, their constraints
// (PropertyConstraint; category 0 = the definition's own), list values and content source mappings
// (PropertyDefinitionData), association property definitions (AssociationPropertyDefinition, with
// AssociationPropertyData), and property values on entities (a table "PropertyValue.<class>" per entity
// class; file versions' values are the document store's, Document.Services.FileService). Compliance is
// computed from the constraints. The web tier passes its own data-type enum, converted here by number.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Connectivity.Core.Enums;
using Connectivity.Core.Exceptions;
using Connectivity.Core.Objects;
using Connectivity.Server.Storage;

namespace Connectivity.Core.Services
{
    /// <summary>What belongs to one property definition besides the definition itself.</summary>
    public partial class PropertyDefinitionData
    {
        public long Id { get; set; }
        public List<object> ListValues { get; set; }
        public List<EntityClassContentSourcePropertyDefinitions> Mappings { get; set; }
    }

    /// <summary>The property values of one entity, by property definition id.</summary>
    public partial class EntityProperties
    {
        public long Id { get; set; }
        public Dictionary<long, object> Values { get; set; }
    }

    /// <summary>An old property definition's triplicate and the system name it became (kept from migrations).</summary>
    public partial class PropertyDefMigration
    {
        public long Id { get; set; }
        public string OldTriplicate { get; set; }
        public string NewSystemName { get; set; }
    }

    public partial class PropertyService
    {
        const string FileIteration = "FILE";

        static Table<PropertyDefinition> Definitions { get { return Store.Table<PropertyDefinition>(); } }
        static Table<PropertyDefinitionData> Data { get { return Store.Table<PropertyDefinitionData>(); } }
        static Table<PropertyConstraint> Constraints { get { return Store.Table<PropertyConstraint>(); } }
        static Table<AssociationPropertyDefinition> AssocDefinitions { get { return Store.Table<AssociationPropertyDefinition>(); } }
        static Table<PropertyDefinitionData> AssocData { get { return Store.Table<PropertyDefinitionData>("AssociationPropertyData"); } }
        static Table<EntityProperties> Values(string entityClassId) { return Store.Table<EntityProperties>("PropertyValue." + entityClassId); }

        internal static PropertyDefinition FindDefinition(long id)
        {
            PropertyDefinition d = Definitions.Find(id);
            if (d == null)
                throw new EncodableException(AdminErrCodes.PropertyDefinitionNotFound, id.ToString());
            return d;
        }

        static AssociationPropertyDefinition FindAssocDefinition(long id)
        {
            AssociationPropertyDefinition d = AssocDefinitions.Find(id);
            if (d == null)
                throw new EncodableException(AdminErrCodes.PropertyDefinitionNotFound, id.ToString());
            return d;
        }

        static DataType ToDataType(Enum dataType)
        {
            return (DataType)Convert.ToInt32(dataType);
        }

        static void CheckNames(string systemName, string displayName, long exceptId)
        {
            if (string.IsNullOrWhiteSpace(displayName))
                throw new EncodableException(AdminErrCodes.InvalidName, displayName ?? "");
            if (Definitions.Where(d => d.Id != exceptId && (string.Equals(d.DisplayName, displayName, StringComparison.OrdinalIgnoreCase)
                || systemName != null && string.Equals(d.SystemName, systemName, StringComparison.OrdinalIgnoreCase))).Any())
                throw new EncodableException(AdminErrCodes.NameExists, displayName);
        }

        static List<EntityClassAssocToPropertyDefinition> Assocs(string[] entityClassIds)
        {
            return (entityClassIds ?? new string[0]).Select(EntityClasses.Check).Distinct()
                .Select(c => new EntityClassAssocToPropertyDefinition { EntityClassBaseId = c, SupportedMapDir = SupportedMappingDirection.ReadAndWrite }).ToList();
        }

        /// <summary>Replaces the constraints of a definition within one category (0: its own).</summary>
        internal static void SetConstraints(long propDefId, long categoryId, List<PropertyConstraint> constraints)
        {
            foreach (PropertyConstraint c in Constraints.Where(c => c.PropertyDefId == propDefId && c.CategoryId == categoryId))
                Constraints.Remove(c.Id);
            foreach (PropertyConstraint c in constraints ?? new List<PropertyConstraint>())
                Constraints.Add(id => new PropertyConstraint(id, propDefId, categoryId, c.ConstraintType, c.ConstraintExpression));
        }

        static PropertyDefinitionInfo Info(PropertyDefinition d)
        {
            PropertyDefinitionData data = Data.Find(d.Id) ?? new PropertyDefinitionData();
            return new PropertyDefinitionInfo(d.Id, d, data.Mappings ?? new List<EntityClassContentSourcePropertyDefinitions>(),
                Constraints.Where(c => c.PropertyDefId == d.Id), data.ListValues ?? new List<object>());
        }

        static AssociationPropertyDefinitionInfo AssocInfo(AssociationPropertyDefinition d)
        {
            return new AssociationPropertyDefinitionInfo(d.Id, d, (AssocData.Find(d.Id) ?? new PropertyDefinitionData()).ListValues ?? new List<object>());
        }

        // ---- property definitions

        public PropertyDefinitionInfo AddPropertyDefinition(string systemName, string displayName, Enum dataType, bool isBasicSearchEnabled, bool isActive,
            object defaultValue, string[] mappedEntityClassIds, List<EntityClassContentSourcePropertyDefinitions> entityClassCtntSrcPropDefs,
            List<PropertyConstraint> baseConstraints, List<object> listValues)
        {
            systemName = string.IsNullOrEmpty(systemName) ? null : systemName;
            CheckNames(systemName, displayName, 0);
            List<EntityClassAssocToPropertyDefinition> assocs = Assocs(mappedEntityClassIds);
            PropertyDefinition d = Definitions.Add(id => new PropertyDefinition(id, false, displayName, systemName ?? Guid.NewGuid().ToString(),
                ToDataType(dataType), isActive, isBasicSearchEnabled, defaultValue, assocs));
            Data.Put(d.Id, new PropertyDefinitionData { Id = d.Id, ListValues = listValues ?? new List<object>(), Mappings = entityClassCtntSrcPropDefs });
            SetConstraints(d.Id, 0, baseConstraints);
            return Info(d);
        }

        public PropertyDefinitionInfo UpdatePropertyDefinition(long propertyDefId, string displayName, bool isBasicSearchEnabled, bool isActive,
            object defaultValue, string[] mappedEntityClassIds)
        {
            FindDefinition(propertyDefId);
            CheckNames(null, displayName, propertyDefId);
            List<EntityClassAssocToPropertyDefinition> assocs = Assocs(mappedEntityClassIds);
            Definitions.Update(propertyDefId, d =>
            {
                d.DisplayName = displayName;
                d.BasicSearch = isBasicSearchEnabled;
                d.Active = isActive;
                d.DefaultValue = defaultValue;
                d.EntityClassAssocs = assocs;
            });
            return Info(Definitions.Find(propertyDefId));
        }

        /// <summary>Replaces a definition with everything that belongs to it (mappings, constraints, list values).</summary>
        public PropertyDefinitionInfo UpdatePropertyDefinitionInfo(PropertyDefinitionInfo info)
        {
            if (info == null || info.PropertyDefinition == null)
                throw new EncodableException(CoreErrCodes.INVALID_INPUT_PARAMS, "propDef");
            PropertyDefinition given = info.PropertyDefinition;
            PropertyDefinition stored = FindDefinition(given.Id);
            CheckNames(null, given.DisplayName, given.Id);
            Definitions.Update(given.Id, d =>
            {
                d.DisplayName = given.DisplayName;
                d.BasicSearch = given.BasicSearch;
                d.Active = given.Active;
                d.DefaultValue = given.DefaultValue;
                d.EntityClassAssocs = given.EntityClassAssocs ?? new List<EntityClassAssocToPropertyDefinition>();
            });
            Data.Put(given.Id, new PropertyDefinitionData { Id = given.Id, ListValues = info.ListValues ?? new List<object>(), Mappings = info.EntityClassContentSourcePropertyDefs });
            SetConstraints(given.Id, 0, info.Constraints);
            return Info(Definitions.Find(stored.Id));
        }

        /// <summary>The parts of a system definition that may change: its display name, basic search,
        /// mappings and constraints.</summary>
        public PropertyDefinitionInfo UpdateSystemPropertyDefinition(long propertyDefId, string displayName, bool isBasicSearchEnabled,
            List<EntityClassContentSourcePropertyDefinitions> entityClassCtntSrcPropDefs, List<PropertyConstraint> constraints)
        {
            FindDefinition(propertyDefId);
            CheckNames(null, displayName, propertyDefId);
            Definitions.Update(propertyDefId, d => { d.DisplayName = displayName; d.BasicSearch = isBasicSearchEnabled; });
            PropertyDefinitionData data = Data.Find(propertyDefId) ?? new PropertyDefinitionData { Id = propertyDefId };
            data.Mappings = entityClassCtntSrcPropDefs;
            Data.Put(propertyDefId, data);
            SetConstraints(propertyDefId, 0, constraints);
            return Info(Definitions.Find(propertyDefId));
        }

        public List<PropertyDefinition> GetAllPropertyDefinitions(string entityClassId)
        {
            if (string.IsNullOrEmpty(entityClassId))
                return Definitions.All();
            entityClassId = EntityClasses.Check(entityClassId);
            return Definitions.Where(d => (d.EntityClassAssocs ?? new List<EntityClassAssocToPropertyDefinition>()).Any(a => a.EntityClassBaseId == entityClassId));
        }

        public List<PropertyDefinitionInfo> GetAllPropertyDefinitionInfos(string entityClassId)
        {
            return GetAllPropertyDefinitions(entityClassId).Select(Info).ToList();
        }

        public List<PropertyDefinitionInfo> GetPropertyDefinitionInfosByIds(string entityClassId, long[] propertyDefIds)
        {
            return (propertyDefIds ?? new long[0]).Select(FindDefinition).Select(Info).ToList();
        }

        /// <summary>The definitions of these system names (null where a name is unknown), for an entity class
        /// or, without one, any.</summary>
        public List<PropertyDefinition> FindPropertyDefinitionsBySystemNames(string entityClassId, string[] propDefSystemNames)
        {
            List<PropertyDefinition> candidates = GetAllPropertyDefinitions(entityClassId);
            return (propDefSystemNames ?? new string[0])
                .Select(n => candidates.FirstOrDefault(d => string.Equals(d.SystemName, n, StringComparison.OrdinalIgnoreCase))).ToList();
        }

        /// <summary>The definitions mapped to one content source property (by content source and moniker).</summary>
        public List<PropertyDefinition> GetPropertyDefinitionInfosMappedToContentSourcePropertyDefinitions(long contentSourceId, string ctntSrcPropDefMoniker)
        {
            return Data.Where(data => (data.Mappings ?? new List<EntityClassContentSourcePropertyDefinitions>())
                    .Any(m => (m.MappedContentSourcePropDefs ?? new List<Connectivity.ContentSourceProperties.Currency.ContentSourcePropertyDefinition>())
                        .Any(c => c.ContentSourceId() == contentSourceId && c.Moniker == ctntSrcPropDefMoniker)))
                .Select(data => Definitions.Find(data.Id)).Where(d => d != null).ToList();
        }

        /// <summary>How many entities have a value of each definition.</summary>
        public List<long> GetPropertyDefinitionsUsageCounts(long[] propertyDefinitionIds)
        {
            return (propertyDefinitionIds ?? new long[0]).Select(id => { FindDefinition(id); return (long)UsageOf(id); }).ToList();
        }

        static int UsageOf(long propDefId)
        {
            int count = EntityClasses.BaseIds.Where(c => c != FileIteration).Sum(c => Values(c).Where(e => e.Values != null && e.Values.ContainsKey(propDefId)).Count);
            return count + Connectivity.Document.Services.FileService.AllIndexable()
                .Count(f => Connectivity.Document.Services.FileService.PropertiesOf(f.IterationId).ContainsKey(propDefId));
        }

        public void EnableBasicSearchForPropertyDefinitions(long[] propertyDefIds, bool enable)
        {
            foreach (long id in (propertyDefIds ?? new long[0]).Select(id => FindDefinition(id).Id).ToList())
                Definitions.Update(id, d => d.BasicSearch = enable);
        }

        public void ActivatePropertyDefinitions(long[] propertyDefIds, bool enable)
        {
            foreach (long id in (propertyDefIds ?? new long[0]).Select(id => FindDefinition(id).Id).ToList())
                Definitions.Update(id, d => d.Active = enable);
        }

        /// <summary>Sets the priority of each mapping (entity class, definition, content source, moniker,
        /// direction: the arrays are parallel).</summary>
        public void UpdateContentSourcePropertyDefinitionMappingPriorities(string[] entityClassIds, long[] propDefIds, long[] ctntSrcIds,
            string[] ctntSrcPropDefMonikers, MappingDirectionEnum[] mappingDirections, int[] priorities)
        {
            int n = propDefIds == null ? 0 : propDefIds.Length;
            if (entityClassIds == null || ctntSrcIds == null || ctntSrcPropDefMonikers == null || mappingDirections == null || priorities == null
                || new[] { entityClassIds.Length, ctntSrcIds.Length, ctntSrcPropDefMonikers.Length, mappingDirections.Length, priorities.Length }.Any(l => l != n))
                throw new EncodableException(CoreErrCodes.INVALID_INPUT_PARAMS, "mappings");
            for (int i = 0; i < n; i++)
            {
                FindDefinition(propDefIds[i]);
                PropertyDefinitionData data = Data.Find(propDefIds[i]);
                EntityClassContentSourcePropertyDefinitions mapping = data?.Mappings?.FirstOrDefault(m => m.EntityClassBaseId == entityClassIds[i]);
                int index = mapping == null ? -1 : mapping.MappedContentSourcePropDefs.FindIndex(c => c.ContentSourceId() == ctntSrcIds[i]
                    && c.Moniker == ctntSrcPropDefMonikers[i] && mapping.MappingDirections[mapping.MappedContentSourcePropDefs.IndexOf(c)] == mappingDirections[i]);
                if (index < 0)
                    throw new EncodableException(CoreErrCodes.INVALID_INPUT_PARAMS, ctntSrcPropDefMonikers[i] ?? "");
                mapping.Priorities[index] = priorities[i];
                Data.Put(data.Id, data);
            }
        }

        /// <summary>What stops definitions from being deleted: system ones, those with values on entities,
        /// those assigned to a category.</summary>
        public PropertyRestrictions GetDeletePropertyDefinitionsRestrictions(long[] propertyDefIds)
        {
            PropertyRestrictions restrictions = new PropertyRestrictions();
            foreach (long id in propertyDefIds ?? new long[0])
            {
                PropertyDefinition d = Definitions.Find(id);
                if (d == null)
                    restrictions.Add(new PropertyRestriction(PropertyRestrictionCodes.InvalidPropertyDefId, id, id));
                else if (d.IsSystem)
                    restrictions.Add(new PropertyRestriction(PropertyRestrictionCodes.IsSystemPropertyDef, id, d.DisplayName));
                else if (UsageOf(id) > 0)
                    restrictions.Add(new PropertyRestriction(PropertyRestrictionCodes.ReferencedByEntity, id, d.DisplayName));
                else if (Store.Table<CategoryProperty>().Where(a => a.PropertyDefId == id).Any())
                    restrictions.Add(new PropertyRestriction(PropertyRestrictionCodes.AssociatedToCategory, id, d.DisplayName));
            }
            return restrictions;
        }

        public void DeletePropertyDefinitions(long[] propertyDefIds)
        {
            PropertyRestrictions restrictions = GetDeletePropertyDefinitionsRestrictions(propertyDefIds);
            if (restrictions.Count > 0)
                throw new EncodableException((int)restrictions[0].Code, restrictions[0].OffendingMasterId.ToString());
            foreach (long id in propertyDefIds ?? new long[0])
            {
                Definitions.Remove(id);
                Data.Remove(id);
                SetConstraints(id, 0, null);
            }
        }

        public List<PropertyDefMigrationMapPair> FindNewPropDefSystemNamesByOldTriplicates(string[] triplicates)
        {
            List<PropertyDefMigration> known = Store.Table<PropertyDefMigration>().All();
            return (triplicates ?? new string[0]).Select(t => new PropertyDefMigrationMapPair
            {
                OldTriplicate = t,
                NewSystemName = known.Where(m => m.OldTriplicate == t).Select(m => m.NewSystemName).FirstOrDefault()
            }).ToList();
        }

        public List<PropertyDefMigrationMapPair> FindAllNewPropDefSystemNamesByOldTriplicates()
        {
            return Store.Table<PropertyDefMigration>().All().Select(m => new PropertyDefMigrationMapPair { OldTriplicate = m.OldTriplicate, NewSystemName = m.NewSystemName }).ToList();
        }

        // ---- association property definitions

        static AssociationPropClassEnum ClassOf(string relClass)
        {
            switch (relClass)
            {
                case "COI": return AssociationPropClassEnum.RelCompOccurrence;
                case "IBL": return AssociationPropClassEnum.RelItemBOMLink;
                default: throw new EncodableException(CoreErrCodes.INVALID_INPUT_PARAMS, relClass ?? "");
            }
        }

        public AssociationPropertyDefinitionInfo AddAssociationPropertyDefinition(string systemName, string displayName, Enum dataType, bool isActive,
            object defaultValue, List<object> listValues, string relClass)
        {
            if (string.IsNullOrWhiteSpace(displayName))
                throw new EncodableException(AdminErrCodes.InvalidName, displayName ?? "");
            if (AssocDefinitions.Where(d => string.Equals(d.DisplayName, displayName, StringComparison.OrdinalIgnoreCase)).Any())
                throw new EncodableException(AdminErrCodes.NameExists, displayName);
            AssociationPropClassEnum assocClass = ClassOf(relClass);
            AssociationPropertyDefinition def = AssocDefinitions.Add(id => new AssociationPropertyDefinition(id, displayName,
                string.IsNullOrEmpty(systemName) ? Guid.NewGuid().ToString() : systemName, ToDataType(dataType), isActive, defaultValue, assocClass));
            AssocData.Put(def.Id, new PropertyDefinitionData { Id = def.Id, ListValues = listValues ?? new List<object>() });
            return AssocInfo(def);
        }

        public AssociationPropertyDefinitionInfo UpdateAssociationPropertyDefinition(long propertyDefId, string displayName, bool isActive, object defaultValue)
        {
            FindAssocDefinition(propertyDefId);
            if (string.IsNullOrWhiteSpace(displayName))
                throw new EncodableException(AdminErrCodes.InvalidName, displayName ?? "");
            AssocDefinitions.Update(propertyDefId, d => { d.DisplayName = displayName; d.Active = isActive; d.DefaultValue = defaultValue; });
            return AssocInfo(AssocDefinitions.Find(propertyDefId));
        }

        public AssociationPropertyDefinitionInfo UpdateAssociationPropertyDefinitionInfo(AssociationPropertyDefinitionInfo info)
        {
            if (info == null || info.PropertyDefinition == null)
                throw new EncodableException(CoreErrCodes.INVALID_INPUT_PARAMS, "propDef");
            AssociationPropertyDefinition given = info.PropertyDefinition;
            UpdateAssociationPropertyDefinition(given.Id, given.DisplayName, given.Active, given.DefaultValue);
            AssocData.Put(given.Id, new PropertyDefinitionData { Id = given.Id, ListValues = info.ListValues ?? new List<object>() });
            return AssocInfo(AssocDefinitions.Find(given.Id));
        }

        /// <summary>The association definitions of one class (Unknown/Property/RelCompOccurrence: change order
        /// items; RelItemBOMLink: item BOM links), or of every class.</summary>
        public List<AssociationPropertyDefinition> GetAllAssociationPropertyDefinitions(AssociationPropClassEnum? assocClass)
        {
            return assocClass == null ? AssocDefinitions.All() : AssocDefinitions.Where(d => d.AssocPropClass == assocClass.Value);
        }

        public List<AssociationPropertyDefinitionInfo> GetAllAssociationPropertyDefinitionInfos()
        {
            return AssocDefinitions.All().Select(AssocInfo).ToList();
        }

        public List<AssociationPropertyDefinitionInfo> GetAssociationPropertyDefinitionInfosByIds(long[] propertyDefIds)
        {
            return (propertyDefIds ?? new long[0]).Select(FindAssocDefinition).Select(AssocInfo).ToList();
        }

        /// <summary>Association property values are kept by the item and change order services; none here.</summary>
        public List<long> GetAssociationPropertyDefinitionsUsageCounts(long[] propertyDefinitionIds)
        {
            return (propertyDefinitionIds ?? new long[0]).Select(id => { FindAssocDefinition(id); return 0L; }).ToList();
        }

        public void ActivateAssociationPropertyDefinitions(long[] propertyDefIds, bool enable)
        {
            foreach (long id in (propertyDefIds ?? new long[0]).Select(id => FindAssocDefinition(id).Id).ToList())
                AssocDefinitions.Update(id, d => d.Active = enable);
        }

        public void DeleteAssociationPropertyDefinitions(long[] propertyDefIds)
        {
            foreach (long id in (propertyDefIds ?? new long[0]).Select(id => FindAssocDefinition(id).Id).ToList())
            {
                AssocDefinitions.Remove(id);
                AssocData.Remove(id);
            }
        }

        // ---- property values

        /// <summary>The property values of one entity, by definition id.</summary>
        internal static Dictionary<long, object> ValuesOf(string entityClassId, long entityId)
        {
            if (entityClassId == FileIteration)
                return Connectivity.Document.Services.FileService.PropertiesOf(entityId).ToDictionary(v => v.Key, v => (object)v.Value);
            EntityProperties row = Values(entityClassId).Find(entityId);
            return row == null || row.Values == null ? new Dictionary<long, object>() : row.Values;
        }

        /// <summary>Sets property values of one entity (a null value removes it).</summary>
        internal static void SetValues(string entityClassId, long entityId, IDictionary<long, object> values)
        {
            EntityProperties row = Values(entityClassId).Find(entityId) ?? new EntityProperties { Id = entityId, Values = new Dictionary<long, object>() };
            foreach (KeyValuePair<long, object> v in values)
            {
                FindDefinition(v.Key);
                if (v.Value == null)
                    row.Values.Remove(v.Key);
                else
                    row.Values[v.Key] = v.Value;
            }
            Values(entityClassId).Put(entityId, row);
        }

        public List<PropertyInstance> GetProperties(string entityClassId, long[] entityIds)
        {
            entityClassId = EntityClasses.Check(entityClassId == Connectivity.Core.Objects.EntityClass.FileIteration ? FileIteration : entityClassId);
            return (entityIds ?? new long[0]).SelectMany(e => ValuesOf(entityClassId, e).OrderBy(v => v.Key)
                .Select(v => Instance(e, v.Key, v.Value))).Where(p => p != null).ToList();
        }

        public List<PropertyInstance> GetProperties(string entityClassId, long[] entityIds, long[] propertyDefIds)
        {
            HashSet<long> wanted = new HashSet<long>(propertyDefIds ?? new long[0]);
            return GetProperties(entityClassId, entityIds).Where(p => wanted.Contains(p.PropertyDefinitionId)).ToList();
        }

        static PropertyInstance Instance(long entityId, long propDefId, object value)
        {
            PropertyDefinition d = Definitions.Find(propDefId);
            return d == null ? null : new PropertyInstance(entityId, propDefId, value, d.DataType);
        }

        /// <summary>Which property values of these entities break their definitions' constraints (pending:
        /// only active definitions).</summary>
        public List<PropertyComplianceFailure> GetAllPropertyComplianceFailures(string entityClassId, long[] entityIds, bool filterPending)
        {
            entityClassId = EntityClasses.Check(entityClassId);
            List<PropertyComplianceFailure> failures = new List<PropertyComplianceFailure>();
            foreach (long entityId in entityIds ?? new long[0])
            {
                Dictionary<long, object> values = ValuesOf(entityClassId, entityId);
                long categoryId = CategoryService.EntityCategories.Find(entityId)?.CategoryId ?? 0;
                foreach (PropertyDefinition d in GetAllPropertyDefinitions(entityClassId).Where(d => !filterPending || d.Active))
                {
                    object value;
                    values.TryGetValue(d.Id, out value);
                    List<PropertyConstraintFailureDetail> broken = Constraints.Where(c => c.PropertyDefId == d.Id && (c.CategoryId == 0 || c.CategoryId == categoryId))
                        .Where(c => !Complies(c, value, Data.Find(d.Id)?.ListValues))
                        .Select(c => new PropertyConstraintFailureDetail { ConstraintType = c.ConstraintType, ConstraintValue = c.ConstraintExpression }).ToList();
                    if (broken.Count > 0)
                        failures.Add(new PropertyComplianceFailure { EntityId = entityId, PropertyDefinitionId = d.Id, ConstraintFailures = broken,
                            EquivalenceFailures = new List<PropertyEquivalenceFailure>() });
                }
            }
            return failures;
        }

        static bool Complies(PropertyConstraint c, object value, List<object> listValues)
        {
            string text = value == null ? "" : Convert.ToString(value, CultureInfo.InvariantCulture);
            double limit, number;
            switch (c.ConstraintType)
            {
                case PropertyConstraintType.RequiresValue:
                    return !string.Equals(c.ConstraintExpression, "true", StringComparison.OrdinalIgnoreCase) || text.Length > 0;
                case PropertyConstraintType.MinimumLength:
                    return text.Length == 0 || !double.TryParse(c.ConstraintExpression, NumberStyles.Any, CultureInfo.InvariantCulture, out limit) || text.Length >= limit;
                case PropertyConstraintType.MaximumLength:
                    return !double.TryParse(c.ConstraintExpression, NumberStyles.Any, CultureInfo.InvariantCulture, out limit) || text.Length <= limit;
                case PropertyConstraintType.MinimumValue:
                    return text.Length == 0 || !double.TryParse(c.ConstraintExpression, NumberStyles.Any, CultureInfo.InvariantCulture, out limit)
                        || double.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out number) && number >= limit;
                case PropertyConstraintType.MaximumValue:
                    return text.Length == 0 || !double.TryParse(c.ConstraintExpression, NumberStyles.Any, CultureInfo.InvariantCulture, out limit)
                        || double.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out number) && number <= limit;
                case PropertyConstraintType.EnforceListOfValues:
                    return text.Length == 0 || !string.Equals(c.ConstraintExpression, "true", StringComparison.OrdinalIgnoreCase)
                        || (listValues ?? new List<object>()).Any(v => string.Equals(Convert.ToString(v, CultureInfo.InvariantCulture), text, StringComparison.OrdinalIgnoreCase));
                default:
                    return true;
            }
        }
    }
}
