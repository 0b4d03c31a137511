// Stands in for the explorer foundation helpers (Connectivity.Explorer.Foundation.FoundationRequestWrapper):
// shortcuts to the standard requests (categories, entity classes, property definitions, revision
// schemes) for the signed-in vault, the explorer URL of an object and compliance failures.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Entities;
using Connectivity.Application.VaultBase;
using Connectivity.Common;
using Connectivity.Explorer.Framework;
using Connectivity.Request.Foundation.Currency;
using Connectivity.Request.Foundation.Requests;
using PropertyDefinition = Connectivity.Request.Foundation.Currency.PropertyDefinition;

namespace Connectivity.Explorer.Foundation
{
    public static class FoundationRequestWrapper
    {
        static Client.VaultStore Store
        {
            get
            {
                if (ConnectionManager.Instance.Connection == null)
                    throw new Client.ServerException(300, "Not signed in.");
                return ConnectionManager.Instance.Connection.Store;
            }
        }

        public static EntityClass GetEntityClass(string entityClassId)
        {
            GetEntityClass request = new GetEntityClass(ConnectionManager.Instance.Connection, entityClassId);
            RequestRuntimeManager.Instance.RequestExecutor.Execute(request);
            return request.Result;
        }

        /// <summary>An item category by id (null for an unknown id).</summary>
        public static EntityCategory GetCategoryFromId(long categoryId)
        {
            return Store.GetCategories("ITEM").FirstOrDefault(c => c.ID == categoryId);
        }

        public static PropertyDefinitionDictionary GetPropertyDefinitions(string entityClassId)
        {
            GetPropertyDefinitions request = new GetPropertyDefinitions(ConnectionManager.Instance.Connection, entityClassId);
            RequestRuntimeManager.Instance.RequestExecutor.Execute(request);
            return request.Result;
        }

        /// <summary>An item property definition by system name (null for an unknown name).</summary>
        public static PropertyDefinition GetPropertyDefinition(string systemName)
        {
            return GetPropertyDefinitions("ITEM")[systemName];
        }

        public static PropertyDefinition GetPropertyDefinitionFromId(string entityClassId, long propertyDefinitionId)
        {
            return GetPropertyDefinitions(entityClassId)[propertyDefinitionId];
        }

        /// <summary>The revision scheme new items of the category take (the first scheme of the vault).</summary>
        public static RevisionScheme GetDefaultRevisionOfCategory(EntityCategory category)
        {
            SchemeFormat format = Store.RevisionSchemes[0];
            return new RevisionScheme(format.ID, format.Name, format.ID);
        }

        public static List<SchemeFormat> GetSchemeFormatsOfRevision(RevisionScheme scheme)
        {
            return Store.RevisionSchemes.Where(f => f.ID == scheme.Id || f.ID == scheme.PrimarySchmFormatID).ToList();
        }

        /// <summary>The explorer's URL of an object: the server's explorer page, with the vault, the name and the query.</summary>
        public static string GenerateUrl(string name, string vault, string server, string query)
        {
            return "http://" + server + "/explorer?Vault=" + Uri.EscapeDataString(vault ?? string.Empty) + "&ObjectId=" + name + query;
        }

        /// <summary>The properties of an item whose values break their constraints, and why.</summary>
        public static Dictionary<PropertyDefinition, ComplianceFailures> GetPropertyComplianceFailures(Services.Item.ItemRevision itemRevision)
        {
            Dictionary<PropertyDefinition, ComplianceFailures> failures = new Dictionary<PropertyDefinition, ComplianceFailures>();
            EntityCategory category = GetCategoryFromId(itemRevision.CategoryId);
            foreach (PropertyDefinition def in GetPropertyDefinitions("ITEM"))
            {
                if (def.Constraints.Count == 0)
                    continue;
                object value = Store.GetItemValue(itemRevision, def);
                TestForConstraintViolation test = new TestForConstraintViolation(def, category, value, false);
                RequestRuntimeManager.Instance.RequestExecutor.Execute(test);
                if (!test.Result.Result)
                {
                    ComplianceFailures failure = new ComplianceFailures();
                    failure.Messages.Add(test.Result.RestrictionMessage);
                    failures[def] = failure;
                }
            }
            return failures;
        }

        /// <summary>The .NET type of a property's values.</summary>
        public static Type ConvertPropertyDefinitionDataTypeToManaged(PropertyDefinition.EDataType dataType)
        {
            switch (dataType)
            {
                case PropertyDefinition.EDataType.Numeric: return typeof(double);
                case PropertyDefinition.EDataType.Boolean: return typeof(bool);
                case PropertyDefinition.EDataType.Timestamp: return typeof(DateTime);
                case PropertyDefinition.EDataType.Blob:
                case PropertyDefinition.EDataType.MIME:
                case PropertyDefinition.EDataType.Image: return typeof(byte[]);
                default: return typeof(string);
            }
        }
    }
}
