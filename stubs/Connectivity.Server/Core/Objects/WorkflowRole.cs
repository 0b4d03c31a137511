// Stand-in for the server core's Connectivity.Core.Objects.WorkflowRole: a role of a change order
// workflow (change administrator, requestor, ...), which routing members take.
namespace Connectivity.Core.Objects
{
    public partial class WorkflowRole
    {
        public long Id { get; set; }
        public string Name { get; set; }
    }
}
