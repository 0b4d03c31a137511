// Stand-in for the server core's Connectivity.Core.Objects.EntityClass (see EntityClass.cs): the base ids
// of the entity classes (EntityClass.Base), and the ids of the classes the bulk copy program (035) names.
namespace Connectivity.Core.Objects
{
    public partial class EntityClass
    {
        public const string CustomEntity = "CUSTENT";
        public const string ItemRefDesIteration = "ITEMRDITER";

        /// <summary>The base id of each kind of entity (a master's class).</summary>
        public static partial class Base
        {
            public const string File = FileMaster;
            public const string Folder = EntityClass.Folder;
            public const string Item = "ITEM";
            public const string ItemRefDesMaster = "ITEMRD";
            public const string CustomEntity = EntityClass.CustomEntity;
        }
    }
}
