// Stand-in for the server core's Connectivity.Core.Objects.EntityClass: the ids of the entity classes.
// Other parts add their classes' ids in their own partial files.
namespace Connectivity.Core.Objects
{
    public partial class EntityClass
    {
        public const string FileMaster = "FILE";
        public const string FileIteration = "FILEITER";
        public const string Folder = "FLDR";
    }
}
