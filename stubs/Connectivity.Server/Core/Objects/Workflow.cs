// Stand-in for the server core's Connectivity.Core.Objects workflow objects: a role of a change order
// workflow (change administrator, requestor, ...), which routing members take; the workflow's activities,
// the routing members of a routing and of one change order (case), and the history of a case.
using System;

namespace Connectivity.Core.Objects
{
    public partial class WorkflowRole
    {
        public long Id { get; set; }
        public string Name { get; set; }
    }

    /// <summary>An activity of the workflow: done from one state, it leads to another; a role may do it.</summary>
    public partial class WorkflowActivity
    {
        public long Id { get; set; }
        public string Name { get; set; }
        public long FromStateId { get; set; }
        public long ToStateId { get; set; }
        public long RoleId { get; set; }
    }

    /// <summary>One activity done on a change order (store row).</summary>
    public partial class WorkflowCaseActivityHistory
    {
        public long Id { get; set; }
        public long ChangeOrderId { get; set; }
        public long ActivityId { get; set; }
        public string ActivityName { get; set; }
        public long ActivityStateId { get; set; }
        public string ActivityStateName { get; set; }
        public DateTime ExecutionTime { get; set; }
        public long UserId { get; set; }
        public string UserName { get; set; }
    }

    public partial class WorkflowRoutingMember
    {
        public long UserId { get; set; }
        public string UserName { get; set; }
    }

    public partial class WorkflowCaseRoutingMember
    {
        public long UserId { get; set; }
        public string UserName { get; set; }
    }
}
