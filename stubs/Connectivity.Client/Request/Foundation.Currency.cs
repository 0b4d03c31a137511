// Stands in for the client request layer's data classes (Connectivity.Request.Foundation.Currency):
// property definitions and values, entities, images, search conditions.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Entities;

namespace Connectivity.Request.Foundation.Currency
{
    /// <summary>Something the server stores: an item revision, a file, a change order...</summary>
    public interface IEntity
    {
        long EntityIterationId { get; }
        long EntityMasterId { get; }
        string EntityClassName { get; }
    }

    /// <summary>A picture with its caption, as objects show themselves in trees and grids.</summary>
    public class ImageInfo
    {
        public ImageInfo(string text, Image image)
        {
            Text = text;
            Image = image;
        }

        public string Text { get; private set; }
        public Image Image { get; private set; }
    }

    public enum PropertyConstraintType { ValueRequired, MinValue, MaxValue, MinLength, MaxLength, MinDate, MaxDate, ListOfValues, CaseSensitivity }

    /// <summary>A rule a property value must keep.</summary>
    public class PropertyConstraint
    {
        public PropertyConstraint(long id, long propertyDefinitionId, EntityCategory category, PropertyConstraintType type, object value)
        {
            ID = id;
            PropDefID = propertyDefinitionId;
            EntityCategory = category ?? EntityCategory.EmptyCategory;
            ConstraintType = type;
            ConstraintValue = value;
        }

        public long ID { get; private set; }
        public long PropDefID { get; private set; }
        /// <summary>The category the constraint applies to (EmptyCategory for every category).</summary>
        public EntityCategory EntityCategory { get; private set; }
        public PropertyConstraintType ConstraintType { get; private set; }
        public object ConstraintValue { get; private set; }
    }

    /// <summary>The constraints of a property definition.</summary>
    public class PropertyConstraintList : List<PropertyConstraint>
    {
        public PropertyConstraintList() { }
        public PropertyConstraintList(IEnumerable<PropertyConstraint> constraints) : base(constraints) { }
        public List<PropertyConstraint> GetAllConstraints() { return new List<PropertyConstraint>(this); }
    }

    /// <summary>How the case-sensitivity constraint wants a text written.</summary>
    public static class CaseSensitivityConstraint
    {
        public enum CaseSensitivity { NONE, ALLUPPERCASE, ALLLOWERCASE, FIRSTCAPSATSTART, ALLFIRSTCAPS }
    }

    /// <summary>A property the server knows (a column of the grids): its id, names and data type.</summary>
    public partial class PropertyDefinition
    {
        public enum EDataType { String, Numeric, eDecimal = Numeric, SINGLE, Boolean, Bool = Boolean, Timestamp, DateTime = Timestamp, Blob, RichText, MIME, Image }

        public static class SystemPropertyName
        {
            public const string Compliance = "Compliance";
            public const string ComplianceVer = "Compliance(Ver)";
        }

        /// <summary>A value a property may take, and how it is shown.</summary>
        public partial class EnumeratedValue
        {
            public EnumeratedValue(object value, string displayName) { Value = value; DisplayName = displayName; }
            public object Value { get; private set; }
            public string DisplayName { get; private set; }
            public override string ToString() { return DisplayName; }
        }

        public PropertyDefinition(long id, List<PropertyDefinitionToEntityClassAssociation> associations, string systemName, string displayName, EDataType dataType)
        {
            Id = id;
            AssociatedEntityClasses = associations ?? new List<PropertyDefinitionToEntityClassAssociation>();
            SystemName = systemName;
            DisplayName = displayName;
            DataType = dataType;
            Active = true;
            IsInternal = systemName != null && systemName.EndsWith("{Internal}");
            Dependencies = new List<PropertyDefinition>();
            Constraints = new PropertyConstraintList();
            ValueList = new List<EnumeratedValue>();
        }

        public PropertyDefinition(PropertyDefinition other)
            : this(other.Id, other.AssociatedEntityClasses, other.SystemName, other.DisplayName, other.DataType)
        {
            Active = other.Active;
            IsInternal = other.IsInternal;
            IsSystem = other.IsSystem;
            IsUserDefined = other.IsUserDefined;
            DefaultValue = other.DefaultValue;
            Dependencies = new List<PropertyDefinition>(other.Dependencies);
            Constraints = new PropertyConstraintList(other.Constraints);
            ValueList = new List<EnumeratedValue>(other.ValueList);
        }

        public long Id { get; set; }
        public string SystemName { get; private set; }
        public string DisplayName { get; set; }
        public EDataType DataType { get; private set; }
        public bool Active { get; set; }
        /// <summary>Computed on the client from the entity itself, not stored as a value on the server.</summary>
        public bool IsInternal { get; set; }
        public bool IsSystem { get; set; }
        public bool IsUserDefined { get; set; }
        public object DefaultValue { get; set; }
        /// <summary>The definitions this one depends on (the item property a BOM property is read from...).</summary>
        public List<PropertyDefinition> Dependencies { get; private set; }
        public PropertyConstraintList Constraints { get; private set; }
        public List<EnumeratedValue> ValueList { get; private set; }
        public List<PropertyDefinitionToEntityClassAssociation> AssociatedEntityClasses { get; private set; }

        public override string ToString() { return DisplayName; }
    }

    /// <summary>Property definitions by id and by system name.</summary>
    public class PropertyDefinitionDictionary : IEnumerable<PropertyDefinition>
    {
        readonly Dictionary<long, PropertyDefinition> m_byId = new Dictionary<long, PropertyDefinition>();
        readonly Dictionary<string, PropertyDefinition> m_byName = new Dictionary<string, PropertyDefinition>();
        readonly List<PropertyDefinition> m_all = new List<PropertyDefinition>();

        public int Count { get { return m_all.Count; } }
        public ICollection<PropertyDefinition> Values { get { return m_all; } }

        /// <summary>Adds a definition; a second one with the same system name is refused.</summary>
        public void Add(PropertyDefinition def)
        {
            if (m_byName.ContainsKey(def.SystemName))
                throw new ArgumentException("A property definition named " + def.SystemName + " is already present.");
            m_all.Add(def);
            m_byName[def.SystemName] = def;
            if (def.Id != 0)
                m_byId[def.Id] = def;
        }

        /// <summary>Adds a definition under a name of the caller's choosing (besides its system name).</summary>
        public void Add(string key, PropertyDefinition def)
        {
            if (m_byName.ContainsKey(key))
                throw new ArgumentException("A property definition named " + key + " is already present.");
            m_all.Add(def);
            m_byName[key] = def;
            if (def.Id != 0)
                m_byId[def.Id] = def;
        }

        public bool ContainsKey(long id) { return m_byId.ContainsKey(id); }
        public bool ContainsKey(string systemName) { return systemName != null && m_byName.ContainsKey(systemName); }

        public PropertyDefinition this[long id]
        {
            get { PropertyDefinition d; return m_byId.TryGetValue(id, out d) ? d : null; }
            set { Remove(id); Add(value); }
        }

        public PropertyDefinition this[string systemName]
        {
            get { PropertyDefinition d; return systemName != null && m_byName.TryGetValue(systemName, out d) ? d : null; }
            set { Remove(systemName); Add(systemName, value); }
        }

        public bool Remove(long id)
        {
            PropertyDefinition d = this[id];
            return d != null && Remove(d);
        }

        public bool Remove(string systemName)
        {
            PropertyDefinition d = this[systemName];
            return d != null && Remove(d);
        }

        bool Remove(PropertyDefinition d)
        {
            m_all.Remove(d);
            foreach (string key in new List<string>(m_byName.Keys))
                if (m_byName[key] == d)
                    m_byName.Remove(key);
            m_byId.Remove(d.Id);
            return true;
        }

        public IEnumerator<PropertyDefinition> GetEnumerator() { return m_all.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return m_all.GetEnumerator(); }
    }

    /// <summary>The value of one property of one entity (iteration).</summary>
    public class PropertyItem
    {
        public PropertyItem(long objectId, PropertyDefinition definition, object value)
            : this(objectId, definition == null ? 0 : definition.Id, value)
        {
            PropertyDefinition = definition;
        }

        public PropertyItem(long objectId, long propertyDefinitionId, object value)
        {
            ObjectID = objectId;
            PropertyDefinitionID = propertyDefinitionId;
            Value = value;
        }

        public long ObjectID { get; set; }
        public long PropertyDefinitionID { get; set; }
        public PropertyDefinition PropertyDefinition { get; set; }
        public object Value { get; set; }
    }

    public enum SearchType { Contains = 1, DoesNotContain = 2, IsExactly = 3, IsEmpty = 4, IsNotEmpty = 5, GreaterThan = 6, LessThan = 8, Condition = 9, Value = 10, LastNDays = 11 }

    /// <summary>One search criterion: a property (null for any), a comparison and a value.</summary>
    public class SearchCondition
    {
        public SearchCondition() { }

        public SearchCondition(string propertyKey, SearchType type, string value)
        {
            PropertyKey = propertyKey;
            Type = type;
            Value = value;
        }

        public string PropertyKey { get; set; }
        public SearchType Type { get; set; }
        public string Value { get; set; }
    }
}
