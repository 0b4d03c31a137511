// Stand-in for the server core's behavior engine (Connectivity.Core.Behaviors.BusinessLogic): the entities an edit
// works on (an entity and its iteration), the changes of behaviors an edit makes, and the plug-in interfaces of the
// engine: IEditEntities (an edit of behaviors), IEntityClass (how the entities of a class are edited: files are
// checked out, edited and checked in; folders are edited in place), ILifeCycleAction (what a state transition fires).
// The plug-ins of an entity class are registered in *.serviceextensions.xml (ServiceExtensionCache).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Connectivity.Core.BusinessLogic;
using Connectivity.Core.Objects;
using Connectivity.Document.Objects;

namespace Connectivity.Core.Behaviors.BusinessLogic
{
    /// <summary>An entity (e.g. a file master) and the iteration an edit works on (for folders: the folder itself).</summary>
    public partial class EntityData
    {
        public EntityData(long entityId, string entityClassName, long iterationId, string iterationClassName)
        {
            EntityID = entityId;
            EntityClassName = entityClassName;
            IterationID = iterationId;
            IterationClassName = iterationClassName;
        }

        public long EntityID { get; private set; }
        public string EntityClassName { get; private set; }
        public long IterationID { get; private set; }
        public string IterationClassName { get; private set; }

        public static EntityData CreateObject(File file)
        {
            return new EntityData(file.MasterId, EntityClass.FileMaster, file.IterationId, EntityClass.FileIteration);
        }

        public static EntityData CreateObject(Folder folder)
        {
            return new EntityData(folder.FolderId, EntityClass.Folder, folder.FolderId, EntityClass.Folder);
        }

        /// <summary>An entity with the iteration an edit works on: a file master's latest version, or the folder.</summary>
        public static EntityData Of(string entityClassName, long entityId)
        {
            return entityClassName == EntityClass.Folder ? CreateObject(Document.Services.Documents.GetFolder(entityId))
                : CreateObject(Document.Services.Documents.Tip(entityId));
        }

        public static List<long> GetEntityIdsList(IEnumerable<EntityData> entities) { return entities.Select(e => e.EntityID).ToList(); }

        public static List<long> GetIterationIdsList(IEnumerable<EntityData> entities) { return entities.Select(e => e.IterationID).ToList(); }

        public override bool Equals(object obj)
        {
            EntityData other = obj as EntityData;
            return other != null && other.EntityID == EntityID && other.IterationID == IterationID && other.EntityClassName == EntityClassName;
        }

        public override int GetHashCode() { return EntityID.GetHashCode() ^ IterationID.GetHashCode(); }
    }

    /// <summary>The behavior classes (by id, see BehaviorClassStaticCache) an edit changed on an entity.</summary>
    public partial class EntityBehaviorChanges
    {
        readonly HashSet<long> added = new HashSet<long>();

        public void AddBehavior(long behaviorClassId) { added.Add(behaviorClassId); }

        public bool IsBehaviorAdded(long behaviorClassId) { return added.Contains(behaviorClassId); }

        public void AddAll(EntityBehaviorChanges other) { if (other != null) added.UnionWith(other.added); }
    }

    /// <summary>The behaviors of one entity that changed since a date (its last commit), by behavior class id.</summary>
    public partial class EntityBehaviors
    {
        public Dictionary<long, List<long>> Updated { get; } = new Dictionary<long, List<long>>();

        public IEnumerable<long> GetAllUpdatedBehaviors(long behaviorClassId)
        {
            List<long> ids;
            return Updated.TryGetValue(behaviorClassId, out ids) ? ids : new List<long>();
        }

        public bool AnyBehaviorsUpdated() { return Updated.Values.Any(v => v.Count > 0); }
    }

    /// <summary>Whether the entities an edit works on must be reserved (checked out) first.</summary>
    public enum EditRequirement
    {
        None = 0,
        Full = 1
    }

    /// <summary>The entities an edit changed, with the behavior changes of each (same order).</summary>
    public partial class EditResults
    {
        public List<EntityData> EntityDatas { get; } = new List<EntityData>();
        public List<EntityBehaviorChanges> EntityBehaviorChanges { get; } = new List<EntityBehaviorChanges>();

        public void Add(EntityData entity, EntityBehaviorChanges changes)
        {
            EntityDatas.Add(entity);
            EntityBehaviorChanges.Add(changes);
        }

        /// <summary>The changes made to the entity (by its master id); none when it was not edited.</summary>
        public EntityBehaviorChanges EntityBehaviorChangesForEntityData(EntityData entity)
        {
            int index = EntityDatas.FindIndex(e => e.EntityID == entity.EntityID && e.EntityClassName == entity.EntityClassName);
            return index < 0 ? new EntityBehaviorChanges() : EntityBehaviorChanges[index];
        }
    }

    /// <summary>An edit of the behaviors of entities: PreEdit picks the entities to edit, Edit changes them.</summary>
    public interface IEditEntities
    {
        long[] PreEdit(string entityClassName, long[] editEntities);
        EditResults Edit(EntityData[] entitiesToEdit, List<EntityPropertyData> entPropDatas);
    }

    /// <summary>How the entities of a class are edited (registered per class, see IEntityClassUtil).</summary>
    public interface IEntityClass
    {
        string Name { get; }
        ArrayList EditEntities(long[] entitiesToEdit, long[] iterationEntitiesToEdit, string comment, EditRequirement editReq, IEditEntities iEditEntity);
    }

    /// <summary>What a life cycle state transition fires on the entities that change state.</summary>
    public interface ILifeCycleAction
    {
        ActionResults FireAction(EntityData[] entityDatas, long[] oldStates, long[] newStates, Dictionary<long, long> allEditEntityNewStates);
    }

    /// <summary>What an action asks for besides the state change: jobs to queue.</summary>
    public partial class ActionResults
    {
        public List<Connectivity.Core.Behaviors.Objects.LifecycleJob> Jobs { get; set; }
    }

    /// <summary>Folders are edited in place: the edit runs on each folder; nothing is reserved.</summary>
    public partial class FolderEntityClass : IEntityClass
    {
        public string Name { get { return EntityClass.Folder; } }

        public ArrayList EditEntities(long[] entitiesToEdit, long[] iterationEntitiesToEdit, string comment, EditRequirement editReq, IEditEntities iEditEntity)
        {
            long[] ids = iEditEntity.PreEdit(EntityClass.Folder, entitiesToEdit) ?? new long[0];
            EntityData[] entities = ids.Select(id => EntityData.CreateObject(Document.Services.Documents.GetFolder(id))).ToArray();
            iEditEntity.Edit(entities, entities.Select(e => new EntityPropertyData(EntityClass.Folder, e.EntityID, true)).ToList());
            return new ArrayList(entitiesToEdit.Select(Document.Services.Documents.GetFolder).ToList());
        }
    }
}

namespace Connectivity.Core.Behaviors.Objects
{
    /// <summary>A job that a life cycle action queues (type, description, parameters).</summary>
    public partial class LifecycleJob
    {
        public LifecycleJob(string type, string description, List<Connectivity.Server.Common.Currency.NameValuePair> parameters)
        {
            Type = type;
            Description = description;
            Parameters = parameters ?? new List<Connectivity.Server.Common.Currency.NameValuePair>();
        }

        public string Type { get; private set; }
        public string Description { get; private set; }
        public List<Connectivity.Server.Common.Currency.NameValuePair> Parameters { get; private set; }
    }
}

namespace Connectivity.Core.Behaviors.Util
{
    using Connectivity.Core.Behaviors.BusinessLogic;
    using Connectivity.Server.Common.Extensions;

    /// <summary>The IEntityClass of an entity class: the one registered for it (entityClass in
    /// *.serviceextensions.xml), or for folders the in-place editor.</summary>
    public static partial class IEntityClassUtil
    {
        public static IEntityClass GetIEntityClass(string entityClassName)
        {
            Type type = ServiceExtensionCache.GetCacheObject().Registered("entityClass", "name", entityClassName).FirstOrDefault();
            if (type != null)
                return (IEntityClass)Activator.CreateInstance(type);
            if (entityClassName == EntityClass.Folder)
                return new FolderEntityClass();
            throw new Exceptions.EncodableException(Exceptions.CoreErrCodes.INVALID_INPUT_PARAMS, entityClassName ?? "");
        }
    }
}
