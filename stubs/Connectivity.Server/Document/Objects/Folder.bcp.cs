// Stand-in for the server core's Connectivity.Document.Objects.Folder (see Folder.cs): the constructors
// and members that the bulk copy program (035) uses to make folders of its own (ImportUtil.BCPFolder).
using System;
using Connectivity.Core.Behaviors.Objects;

namespace Connectivity.Document.Objects
{
    public partial class Folder
    {
        /// <summary>The numeric id of the folder's entity class.</summary>
        public long ClassId { get; set; }
        public bool Active { get; set; } = true;
        /// <summary>The folder as an entity (links, ACLs): its id.</summary>
        [Newtonsoft.Json.JsonIgnore] public long EntityId { get { return FolderId; } }

        /// <summary>A folder starts without a life cycle (definition and state -1), as 035's export reads every folder's.</summary>
        public Folder()
        {
            LifeCycleInfo = new EntityLifeCycleInfo { LifeCycleDefId = -1, LifeCycleStateId = -1 };
        }

        public Folder(long folderId, long parentId)
        {
            FolderId = folderId;
            ParentId = parentId;
        }

        public Folder(long folderId, string className, long classId, DateTime createDate, long createUserId, string createUserName, bool active,
            string folderName, bool library, string fullUncPath, string fullName, long parentId, int childCount, long categoryDefId,
            string categoryDefName, EntityLifeCycleInfo lifeCycleInfo)
        {
            FolderId = folderId;
            ClassName = className;
            ClassId = classId;
            CreateDate = createDate;
            CreateUserId = createUserId;
            CreateUserName = createUserName;
            Active = active;
            FolderName = folderName;
            Library = library;
            FullUncPath = fullUncPath;
            FullName = fullName;
            ParentId = parentId;
            ChildCount = childCount;
            CategoryDefId = categoryDefId;
            CategoryDefName = categoryDefName;
            LifeCycleInfo = lifeCycleInfo;
        }
    }
}
