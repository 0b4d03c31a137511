// Stand-in for the server core's handling of what historical adds bring along (the bulk copy program's
// imports, FolderService/FileService *.bcp.cs): the names of the category and life cycle state kept on
// the entity, and its property values (files' versions: FileService's table; others: PropertyService's),
// written in the invariant forms that the values are read back in.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Connectivity.Core.Behaviors.Objects;
using Connectivity.Core.Objects;
using Connectivity.Core.Services;
using Connectivity.Server.Storage;

namespace Connectivity.Document.Services
{
    static partial class History
    {
        /// <summary>The display name of a category; "" for none (0).</summary>
        public static string CategoryName(long categoryId)
        {
            return categoryId > 0 ? new CategoryService().GetCategoryById(categoryId).DisplayName : "";
        }

        static LifeCycleDefinitionState State(long lcDefId, long lcStateId)
        {
            LifeCycleDefinition def = lcDefId > 0 ? Store.Table<LifeCycleDefinition>().Find(lcDefId) : null;
            return def == null ? null : (def.States ?? new List<LifeCycleDefinitionState>()).FirstOrDefault(s => s.Id == lcStateId);
        }

        /// <summary>The display name of a life cycle state; "" for none.</summary>
        public static string StateName(long lcDefId, long lcStateId)
        {
            LifeCycleDefinitionState state = State(lcDefId, lcStateId);
            return state == null ? "" : state.DisplayName;
        }

        /// <summary>An entity's life cycle: its definition and state (consumable when released, or without one).</summary>
        public static EntityLifeCycleInfo LifeCycleInfo(long lcDefId, long lcStateId)
        {
            LifeCycleDefinitionState state = State(lcDefId, lcStateId);
            return new EntityLifeCycleInfo { LifeCycleDefId = lcDefId, LifeCycleStateId = lcStateId, Consumable = state == null || state.IsReleasedState };
        }

        /// <summary>Sets an entity's property values (by property definition id).</summary>
        public static void SetProperties(string entityClassId, long entityId, IDictionary<long, object> values)
        {
            if (values == null || values.Count == 0)
                return;
            if (entityClassId == EntityClass.FileIteration)
                FileService.SetProperties(entityId, values.ToDictionary(v => v.Key, v => Text(v.Value)));
            else
                Connectivity.Core.Services.PropertyService.SetValues(entityClassId, entityId, values);
        }

        static string Text(object value)
        {
            if (value is DateTime) return XmlConvert.ToString((DateTime)value, XmlDateTimeSerializationMode.RoundtripKind);
            if (value is double) return XmlConvert.ToString((double)value);
            if (value is bool) return XmlConvert.ToString((bool)value);
            return value == null ? null : Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
