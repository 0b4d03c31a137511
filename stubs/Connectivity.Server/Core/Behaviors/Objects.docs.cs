// Stand-in for the server core's Connectivity.Core.Behaviors.Objects (see Objects.cs): what 009 reads besides.
using System.Collections.Generic;
using System.Linq;

namespace Connectivity.Core.Behaviors.Objects
{
    public partial class SupportedBehaviorClass
    {
        /// <summary>The ids of the class's behaviors assigned so.</summary>
        public List<long> BehaviorIdsByType(BehaviorAssignmentType type)
        {
            return (Behaviors ?? new List<Behavior>()).Where(b => b.AssignType == type).Select(b => b.Id).ToList();
        }
    }
}
