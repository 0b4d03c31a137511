// Stands in for the client request layer's standard requests (Connectivity.Request.Foundation.Requests):
// property definitions, categories, entity classes and revision schemes of the signed-in vault.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Connections;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Entities;
using Connectivity.Request.Foundation.Currency;
using Connectivity.Request.Runtime;

namespace Connectivity.Request.Foundation.Requests
{
    /// <summary>The property definitions of an entity class (all classes when none is given).</summary>
    public class GetPropertyDefinitions : RequestBase<PropertyDefinitionDictionary>
    {
        readonly Connection m_connection;
        readonly string m_entityClass;

        public GetPropertyDefinitions(Connection connection) : this(connection, null) { }

        public GetPropertyDefinitions(Connection connection, string entityClassId)
        {
            m_connection = connection;
            m_entityClass = entityClassId;
        }

        /// <summary>Only the definitions users added (not the system ones).</summary>
        public bool FilterByUserDefinedOnly { get; set; }

        /// <summary>
        /// The category whose properties are wanted: the definitions that apply to it (all of the
        /// class, the stand-in keeps no per-category property assignments).
        /// </summary>
        public EntityCategory CategoryFilter { get; set; }

        protected internal override void Run()
        {
            PropertyDefinitionDictionary result = new PropertyDefinitionDictionary();
            foreach (PropertyDefinition def in m_connection.Store.GetPropertyDefinitions(m_entityClass))
                if (!FilterByUserDefinedOnly || def.IsUserDefined)
                    result.Add(new PropertyDefinition(def));
            Result = result;
        }
    }

    /// <summary>The categories entities of a class may be put in.</summary>
    public class GetAvailableCategories : RequestBase<List<EntityCategory>>
    {
        readonly Connection m_connection;
        readonly string m_entityClass;

        public GetAvailableCategories(Connection connection, string entityClassId)
        {
            m_connection = connection;
            m_entityClass = entityClassId;
        }

        protected internal override void Run()
        {
            Result = m_connection.Store.GetCategories(m_entityClass);
        }
    }

    /// <summary>An entity class by its id ("ITEM", "ITEMRDES"...).</summary>
    public class GetEntityClass : RequestBase<EntityClass>
    {
        readonly Connection m_connection;
        readonly string m_entityClass;

        public GetEntityClass(Connection connection, string entityClassId)
        {
            m_connection = connection;
            m_entityClass = entityClassId;
        }

        protected internal override void Run()
        {
            Result = m_connection.Store.GetEntityClass(m_entityClass);
        }
    }
}

namespace Connectivity.Request.Foundation.Requests.Categories
{
    /// <summary>The category new entities of a class get.</summary>
    public class GetDefaultCategory : RequestBase<EntityCategory>
    {
        readonly Connection m_connection;
        readonly string m_entityClass;

        public GetDefaultCategory(Connection connection, string entityClassId)
        {
            m_connection = connection;
            m_entityClass = entityClassId;
        }

        protected internal override void Run()
        {
            Result = m_connection.Store.GetCategories(m_entityClass).FirstOrDefault();
        }
    }
}

namespace Connectivity.Request.Foundation.Currency
{
    /// <summary>A revision scheme: how revision labels follow each other (A, B, C... or 1, 2, 3...).</summary>
    public class SchemeFormat
    {
        public SchemeFormat(long id, string name, IList<string> labels)
        {
            ID = id;
            Name = name;
            Labels = new List<string>(labels);
        }

        public long ID { get; private set; }
        public string Name { get; private set; }
        public List<string> Labels { get; private set; }
        /// <summary>The labels in order (the same list as Labels).</summary>
        public List<string> SequenceValues { get { return Labels; } }
        /// <summary>Where a new revision starts in the sequence.</summary>
        public int StartValueIndex { get { return 0; } }
        public override string ToString() { return Name; }
    }

    public class RevisionInfo
    {
        public RevisionInfo(List<SchemeFormat> schemeFormats) { SchemeFormats = schemeFormats; }
        public List<SchemeFormat> SchemeFormats { get; private set; }
    }

}

namespace Connectivity.Request.Foundation.Requests.Revisions
{
    public class GetAllRevisionInfo : RequestBase<RevisionInfo>
    {
        readonly Connection m_connection;

        public GetAllRevisionInfo(Connection connection) { m_connection = connection; }

        protected internal override void Run()
        {
            Result = new RevisionInfo(new List<SchemeFormat>(m_connection.Store.RevisionSchemes));
        }
    }
}
