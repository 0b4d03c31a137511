// Stands in for more of the client request layer (Connectivity.Request.Foundation.Requests and
// ...Shared.PropertyUtils): constraint checks, the property cache, property values, object URIs and
// whether a property of an instance may be edited, answered from the in-memory vault.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Connections;
using Connectivity.Client;
using EntityCategory = Autodesk.DataManagement.Client.Framework.Vault.Currency.Entities.EntityCategory;
using Connectivity.Request.Foundation.Currency;
using Connectivity.Request.Runtime;

namespace Connectivity.Request.Foundation.Shared.PropertyUtils
{
    public enum EClearType { All, Calculated, RefreshAll }
}

namespace Connectivity.Request.Foundation.Requests
{
    using Connectivity.Request.Foundation.Shared.PropertyUtils;

    /// <summary>
    /// Checks a value against the constraints of a property for a category: Result says whether it
    /// passes, why not, and the value adjusted to a case constraint.
    /// </summary>
    public class TestForConstraintViolation : RequestBase<TestForConstraintViolation.Outcome>
    {
        public class Outcome
        {
            public bool Result { get; set; }
            public string RestrictionMessage { get; set; }
            public object ChangedValue { get; set; }
        }

        readonly PropertyDefinition m_definition;
        readonly EntityCategory m_category;
        readonly object m_value;

        public TestForConstraintViolation(PropertyDefinition definition, EntityCategory category, object value, bool showExpressions)
        {
            m_definition = definition;
            m_category = category;
            m_value = value;
        }

        protected internal override void Run()
        {
            Outcome outcome = new Outcome { Result = true };
            string text = m_value == null ? string.Empty : Convert.ToString(m_value, CultureInfo.CurrentCulture);
            foreach (PropertyConstraint c in m_definition == null ? new List<PropertyConstraint>() : m_definition.Constraints.GetAllConstraints())
            {
                if (c.EntityCategory.ID != EntityCategory.EmptyCategory.ID && (m_category == null || c.EntityCategory.ID != m_category.ID))
                    continue;
                string failure = null;
                double number, limit;
                switch (c.ConstraintType)
                {
                    case PropertyConstraintType.ValueRequired:
                        if (text.Length == 0) failure = m_definition.DisplayName + " is required.";
                        break;
                    case PropertyConstraintType.MinLength:
                        if (text.Length < Convert.ToInt32(c.ConstraintValue)) failure = m_definition.DisplayName + " needs at least " + c.ConstraintValue + " characters.";
                        break;
                    case PropertyConstraintType.MaxLength:
                        if (text.Length > Convert.ToInt32(c.ConstraintValue)) failure = m_definition.DisplayName + " takes at most " + c.ConstraintValue + " characters.";
                        break;
                    case PropertyConstraintType.MinValue:
                        if (double.TryParse(text, out number) && double.TryParse(Convert.ToString(c.ConstraintValue), out limit) && number < limit)
                            failure = m_definition.DisplayName + " must be at least " + c.ConstraintValue + ".";
                        break;
                    case PropertyConstraintType.MaxValue:
                        if (double.TryParse(text, out number) && double.TryParse(Convert.ToString(c.ConstraintValue), out limit) && number > limit)
                            failure = m_definition.DisplayName + " must be at most " + c.ConstraintValue + ".";
                        break;
                    case PropertyConstraintType.ListOfValues:
                        if (text.Length > 0 && m_definition.ValueList.Count > 0 && !m_definition.ValueList.Any(v => Convert.ToString(v.Value) == text))
                            failure = m_definition.DisplayName + " must be one of its listed values.";
                        break;
                    case PropertyConstraintType.CaseSensitivity:
                        string wanted = Convert.ToString(c.ConstraintValue);
                        string cased = wanted == CaseSensitivityConstraint.CaseSensitivity.ALLUPPERCASE.ToString() ? text.ToUpper(CultureInfo.CurrentCulture)
                            : wanted == CaseSensitivityConstraint.CaseSensitivity.ALLLOWERCASE.ToString() ? text.ToLower(CultureInfo.CurrentCulture)
                            : wanted == CaseSensitivityConstraint.CaseSensitivity.FIRSTCAPSATSTART.ToString() && text.Length > 0 ? char.ToUpper(text[0]) + text.Substring(1)
                            : wanted == CaseSensitivityConstraint.CaseSensitivity.ALLFIRSTCAPS.ToString() ? CultureInfo.CurrentCulture.TextInfo.ToTitleCase(text) : text;
                        if (cased != text)
                            outcome.ChangedValue = cased;
                        break;
                }
                if (failure != null)
                {
                    outcome.Result = false;
                    outcome.RestrictionMessage = outcome.RestrictionMessage == null ? failure : outcome.RestrictionMessage + Environment.NewLine + failure;
                }
            }
            Result = outcome;
        }
    }

    /// <summary>Drops the client's cached property values of entities (the stand-in caches none, so it only checks the connection).</summary>
    public class ClearPropertyCache : RequestBase
    {
        readonly Connection m_connection;

        public ClearPropertyCache(Connection connection, IEnumerable<IEntity> entities, EClearType clearType)
        {
            m_connection = connection;
        }

        protected internal override void Run()
        {
            if (m_connection == null)
                throw new ServerException(300, "Not signed in.");
        }
    }

    /// <summary>The values of properties of entities (items or files).</summary>
    public class GetPropertyValues : RequestBase<GetPropertyValues.ValueSet>
    {
        public class ValueSet
        {
            readonly List<PropertyItem> m_values = new List<PropertyItem>();
            public List<PropertyItem> GetValues() { return m_values; }
        }

        readonly Connection m_connection;
        readonly List<IEntity> m_entities;
        readonly List<PropertyDefinition> m_definitions;

        public GetPropertyValues(Connection connection, List<IEntity> entities, List<PropertyDefinition> definitions)
        {
            m_connection = connection;
            m_entities = entities;
            m_definitions = definitions;
        }

        protected internal override void Run()
        {
            VaultStore store = m_connection.Store;
            ValueSet set = new ValueSet();
            foreach (IEntity entity in m_entities)
            {
                global::Connectivity.Services.Item.ItemRevision rev = store.FindIteration(entity.EntityIterationId);
                if (rev == null)
                    continue;
                foreach (PropertyDefinition def in m_definitions)
                {
                    object value = store.GetItemValue(rev, store.PropertyDefinitions.FirstOrDefault(d => d.Id == def.Id) ?? def);
                    if (value != null)
                        set.GetValues().Add(new PropertyItem(entity.EntityIterationId, def, value));
                }
            }
            Result = set;
        }
    }

    /// <summary>The vault path of the folder (or item) a linked object sits under.</summary>
    public class GetLinkParentDisplayPath : RequestBase<string>
    {
        readonly Connection m_connection;
        readonly IEntity m_parent;

        public GetLinkParentDisplayPath(Connection connection, IEntity parent)
        {
            m_connection = connection;
            m_parent = parent;
        }

        protected internal override void Run()
        {
            global::Connectivity.Services.Document.Folder folder = m_connection.Store.Folders.FirstOrDefault(f => f.Id == m_parent.EntityIterationId);
            Result = folder != null ? folder.FullName : m_parent.ToString();
        }
    }

    /// <summary>
    /// Whether a property of an entity whose content comes from a provider (a CAD file's system)
    /// may be edited: only properties not mapped from that provider.
    /// </summary>
    public class IsPropertyInstanceEditable : RequestBase<bool>
    {
        readonly Connection m_connection;
        readonly string m_providerSystemName;

        public IsPropertyInstanceEditable(Connection connection, string entityClassId, string providerSystemName, PropertyDefinition definition)
        {
            m_connection = connection;
            m_providerSystemName = providerSystemName;
        }

        protected internal override void Run()
        {
            // The stand-in has no content-source mappings, so no property is written by a provider.
            Result = m_connection != null;
        }
    }
}

namespace Connectivity.Request.Foundation.Request.ObjectResolver
{
    /// <summary>The URI that names an entity across sessions (vault, class, iteration id).</summary>
    public class GetObjectUri : RequestBase<string>
    {
        readonly Connection m_connection;
        readonly IEntity m_entity;

        public GetObjectUri(Connection connection, IEntity entity)
        {
            m_connection = connection;
            m_entity = entity;
        }

        protected internal override void Run()
        {
            Result = "vault://" + m_connection.Vault + "/" + m_entity.EntityClassName + "/" + m_entity.EntityIterationId.ToString(CultureInfo.InvariantCulture);
        }
    }

    /// <summary>The entity a URI of GetObjectUri names (null when it is gone).</summary>
    public class ResolveObject : RequestBase<object>
    {
        readonly Connection m_connection;
        readonly string m_uri;

        public ResolveObject(Connection connection, string uri)
        {
            m_connection = connection;
            m_uri = uri;
        }

        protected internal override void Run()
        {
            string[] parts = m_uri.Split('/');
            long id;
            if (parts.Length < 5 || parts[2] != m_connection.Vault || !long.TryParse(parts[4], NumberStyles.Integer, CultureInfo.InvariantCulture, out id))
                throw new ServerException(1800, "Not an object of this vault: " + m_uri);
            if (parts[3] == "ITEM")
            {
                global::Connectivity.Services.Item.ItemRevision rev = m_connection.Store.FindIteration(id);
                Result = rev == null ? null : rev.Clone();
            }
            else if (parts[3] == "FILE")
                Result = m_connection.Store.FileVersions.FirstOrDefault(f => f.Id == id);
        }
    }
}
