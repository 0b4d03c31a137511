namespace Connectivity.Web.Services.Objects.v18
{
    // Converts the v18 assignment types for the v18 CategoryService, as v16's and v17's BehaviorClassAssignment
    // do for theirs (those take their own versions' enums): written from its callers.
    public class BehaviorClassAssignment
    {
        /// <summary>
        /// Converts each element by number. A null input returns null.
        /// </summary>
        public static Connectivity.Core.Behaviors.Objects.BehaviorAssignmentType[] BehaviorAssignTypesToDaObjects(BehaviorAssignmentType[] webObjs)
        {
            if (webObjs == null)
            {
                return null;
            }

            Connectivity.Core.Behaviors.Objects.BehaviorAssignmentType[] daObjs = new Connectivity.Core.Behaviors.Objects.BehaviorAssignmentType[webObjs.Length];
            for (int i = 0; i < webObjs.Length; ++i)
            {
                daObjs[i] = (Connectivity.Core.Behaviors.Objects.BehaviorAssignmentType)webObjs[i];
            }

            return daObjs;
        }
    }
}
