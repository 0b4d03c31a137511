// Stand-in for the server core's property logic (Connectivity.Core.BusinessLogic): the property data an edit carries
// for an entity, the property values of entities as the behavior engine reads and writes them (files: their latest
// version's, Document.Services.FileService; other classes: Core.Services.PropertyService's), and property compliance,
// which the stand-in computes when it is read (PropertyService.GetAllPropertyComplianceFailures): nothing is queued.
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Connectivity.Core.Behaviors.BusinessLogic;
using Connectivity.Core.Behaviors.Util;
using Connectivity.Core.Objects;
using Connectivity.Core.Services;
using Connectivity.Document.Services;
using Connectivity.Server.Common.Currency;

namespace Connectivity.Core.BusinessLogic
{
    /// <summary>The property data of one entity in an edit: its class and id, and the content source properties read
    /// from its content (an upload's).</summary>
    public partial class EntityPropertyData
    {
        readonly Connectivity.Server.Common.Currency.ContentSourceProperties contentSourceProperties;

        public EntityPropertyData(string entityClassName, long entityId, bool isDefaultPropertyGroup)
            : this(entityClassName, entityId, isDefaultPropertyGroup, null, false) { }

        public EntityPropertyData(string entityClassName, long entityId, bool isDefaultPropertyGroup, Connectivity.Server.Common.Currency.ContentSourceProperties contentSourceProperties)
            : this(entityClassName, entityId, isDefaultPropertyGroup, contentSourceProperties, contentSourceProperties != null) { }

        public EntityPropertyData(string entityClassName, long entityId, bool isDefaultPropertyGroup, Connectivity.Server.Common.Currency.ContentSourceProperties contentSourceProperties, bool useContentSourceTable)
        {
            EntityClassName = entityClassName;
            EntityId = entityId;
            this.contentSourceProperties = contentSourceProperties;
            UseContentSourceTable = useContentSourceTable;
        }

        public string EntityClassName { get; private set; }
        public long EntityId { get; private set; }
        public bool UseContentSourceTable { get; private set; }

        public Connectivity.Server.Common.Currency.ContentSourceProperties GetContentSourceProperties() { return contentSourceProperties; }
    }

    public partial class UserDefinedPropertyBL
    {
        /// <summary>The property values of an entity (a file master: its latest version's).</summary>
        public static Dictionary<long, object> ValuesOf(EntityData e)
        {
            if (e.EntityClassName == EntityClass.FileMaster)
                return FileService.PropertiesOf(Documents.GetMaster(e.EntityID).TipIterationId).ToDictionary(v => v.Key, v => (object)v.Value);
            return Core.Services.PropertyService.ValuesOf(e.EntityClassName, e.EntityID);
        }

        /// <summary>Sets property values of an entity (null: an empty value), or removes them.</summary>
        public static void SetValues(EntityData e, IDictionary<long, object> values, bool remove)
        {
            if (e.EntityClassName == EntityClass.FileMaster)
            {
                long tip = Documents.GetMaster(e.EntityID).TipIterationId;
                FileProperties p = FileService.Properties.Find(tip) ?? new FileProperties { Id = tip };
                foreach (KeyValuePair<long, object> v in values)
                    if (remove) p.Values.Remove(v.Key);
                    else p.Values[v.Key] = v.Value == null ? "" : System.Convert.ToString(v.Value, CultureInfo.InvariantCulture);
                FileService.Properties.Put(tip, p);
                return;
            }
            Core.Services.PropertyService.SetValues(e.EntityClassName, e.EntityID, values.ToDictionary(v => v.Key, v => remove ? null : v.Value ?? ""));
        }

        /// <summary>Adds and removes property definitions of entities through their class's editor; returns the entities.</summary>
        public ArrayList UpdateProperty(long[] entityIds, string entityClassName, long[] addedPropDefIds, long[] removedPropDefIds, string comment)
        {
            IEntityClass entityClass = IEntityClassUtil.GetIEntityClass(entityClassName);
            ArrayList result = null;
            if (addedPropDefIds != null && addedPropDefIds.Length > 0)
                result = entityClass.EditEntities(entityIds, null, comment, EditRequirement.Full, new AddPropertyEditEntities(addedPropDefIds, entityClassName, true));
            if (removedPropDefIds != null && removedPropDefIds.Length > 0)
                result = entityClass.EditEntities(entityIds, null, comment, EditRequirement.Full, new RemovePropertyEditEntities(removedPropDefIds));
            return result;
        }

        /// <summary>Gives a file version the property values of another.</summary>
        public void CopyUserDefinedProperties(long fromFileIterationId, long toFileIterationId)
        {
            FileService.SetProperties(toFileIterationId, FileService.PropertiesOf(fromFileIterationId));
        }
    }
}

namespace Connectivity.Core.Behaviors.BusinessLogic
{
    public partial class PropertyConstraintBL
    {
        public void ExecutePropertyComplianceCheck(EntityData[] entities, bool raiseEvents) { }

        public void QueuePropertyComplianceCheck(EntityData[] entities, EntityData[] iterations, bool raiseEvents) { }

        public void SetPendingPropertyComplianceForAllFiles() { }
    }
}
