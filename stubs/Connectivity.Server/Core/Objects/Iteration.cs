// Stand-in for the server core's Connectivity.Core.Objects.Iteration: one version of a versioned entity
// (a file iteration), with the master that groups its versions. As an entity it is its master (EntityId).
namespace Connectivity.Core.Objects
{
    public partial class Iteration : Entity
    {
        public long IterationId { get; set; }
        public long MasterId { get { return EntityId; } set { EntityId = value; } }
        /// <summary>The entity class of the iteration (EntityClass.FileIteration for files).</summary>
        public string ClassName { get; set; }
        /// <summary>The entity class of the master (EntityClass.FileMaster for files).</summary>
        public string MasterClassName { get; set; }
    }
}
