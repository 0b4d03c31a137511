// Stand-in for the server core's Connectivity.Core.Objects.Iteration: one version of a versioned entity
// (a file iteration), with the master that groups its versions.
namespace Connectivity.Core.Objects
{
    public partial class Iteration
    {
        public long IterationId { get; set; }
        public long MasterId { get; set; }
        /// <summary>The entity class of the iteration (EntityClass.FileIteration for files).</summary>
        public string ClassName { get; set; }
        /// <summary>The entity class of the master (EntityClass.FileMaster for files).</summary>
        public string MasterClassName { get; set; }
    }
}
