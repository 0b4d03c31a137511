// Stand-in for the server core's Connectivity.Document.Objects.Folder: a folder of the vault tree,
// kept in the store (table "Folder") by Connectivity.Document.Services.FolderService. The root is "$".
using System;
using Connectivity.Core.Objects;

namespace Connectivity.Document.Objects
{
    public partial class Folder
    {
        public long FolderId { get; set; }
        public string ClassName { get; set; } = EntityClass.Folder;
        public string FolderName { get; set; }
        /// <summary>The vault path, "$" for the root and "$/A/B" below it.</summary>
        public string FullName { get; set; }
        public string FullUncPath { get; set; } = "";
        /// <summary>The parent folder's id; -1 for the root.</summary>
        public long ParentId { get; set; } = -1;
        public DateTime CreateDate { get; set; }
        public long CreateUserId { get; set; }
        public string CreateUserName { get; set; }
        public bool Library { get; set; }
        public int ChildCount { get; set; }
        public bool Cloaked { get; set; }
        public bool ReadOnly { get; set; }
        public long CategoryDefId { get; set; } = -1;
        public string CategoryDefName { get; set; } = "";
        /// <summary>The folder's lifecycle definition and state (009's behaviours); null while it has none.</summary>
        public Core.Behaviors.Objects.EntityLifeCycleInfo LifeCycleInfo { get; set; }
    }
}
