/*
 * Converts an array of web-side behavior assignment types to the core enum, element by element,
 * with a numeric cast. A null array returns null, and an empty array gives an empty array.
 */
using Connectivity.Core.Exceptions;

namespace Connectivity.Web.Services.Objects.v16
{
    public class BehaviorClassAssignment
    {
        public static Connectivity.Core.Behaviors.Objects.BehaviorAssignmentType[] BehaviorAssignTypesToDaObjects(BehaviorAssignmentType[] webObjs)
        {
            if (webObjs == null)
                return null;

            Connectivity.Core.Behaviors.Objects.BehaviorAssignmentType[] daObjs = new Connectivity.Core.Behaviors.Objects.BehaviorAssignmentType[webObjs.Length];

            for (int i = 0; i < webObjs.Length; ++i)
            {
                // Any value is cast without a check, including numbers with no named member.
                daObjs[i] = (Core.Behaviors.Objects.BehaviorAssignmentType)webObjs[i];
            }

            return daObjs;
        }
    }
}
