// Stand-in for the server core's life cycle restrictions (Connectivity.Core.Behaviors.Util) and the errors of the life
// cycle service (Connectivity.Core.Exceptions): why a state change is refused. A restriction goes to the client as a
// coded error whose code is the restriction's and whose parameters are the entity's id and the restriction's own.
using System.Linq;
using Connectivity.Core.Exceptions;

namespace Connectivity.Core.Exceptions
{
    /// <summary>Why an edit of an entity is refused (the life cycle restrictions, VaultPro's): a code, the entity and
    /// the restriction's own parameters, which go to the client as the entity's id followed by the parameters.</summary>
    public abstract class EntityRestriction
    {
        protected EntityRestriction(int code, long entityId, object[] parameters)
        {
            Code = code;
            EntityId = entityId;
            Parameters = parameters ?? new object[0];
        }

        public int Code { get; private set; }
        public long EntityId { get; private set; }
        public object[] Parameters { get; private set; }

        public string[] Encoded()
        {
            return new[] { EntityId.ToString() }.Concat(Parameters.Select(p => System.Convert.ToString(p))).ToArray();
        }
    }

    public static partial class LifecycleServiceErrCodes
    {
        public const int INVALID_LIFECYCLE_DEFINITION = 3100;
        public const int UNABLE_TO_FIND_STATE = 3101;
        public const int UNABLE_TO_FIND_TRANSITION = 3102;
        public const int TRANSITION_EXISTS = 3103;
        public const int STATE_IN_USE = 3104;
    }

    public static partial class RevisionErrCodes
    {
        /// <summary>A revision label that the scheme does not offer next.</summary>
        public const int InvalidRevisionLabel = 3150;
    }
}

namespace Connectivity.Core.Behaviors.Util
{
    public static partial class LifecycleRestrictionCodes
    {
        /// <summary>A file refers to a file that is not (or will not be) released.</summary>
        public const int OBJECT_DEPENDENCY = 3200;
        /// <summary>A folder has a child folder that is not (or will not be) released.</summary>
        public const int INCOMPATIBLE_CHILD_STATE = 3201;
        public const int FOLDER_CONTAINS_NON_CONSUMABLE_FILE_VERSION = 3202;
        /// <summary>No transition leads from the entity's state to the state asked for.</summary>
        public const int INVALID_TRANSITION = 3203;
        /// <summary>The transition's security does not let the user take it.</summary>
        public const int TRANSITION_NOT_ALLOWED = 3204;
        /// <summary>The entity's property values do not meet the transition's conditions.</summary>
        public const int CONDITIONS_NOT_MET = 3205;
    }

    public partial class LifecycleRestriction : EntityRestriction
    {
        public LifecycleRestriction(int code, long entityId, params object[] parameters) : base(code, entityId, parameters) { }
    }

    public partial class EncodableLifecycleRestrictionsException : EncodableException
    {
        public EncodableLifecycleRestrictionsException(LifecycleRestriction restriction)
            : base(restriction.Code, restriction.Encoded()) { }
    }

    public partial class LifecycleServiceException : EncodableException
    {
        public LifecycleServiceException(int code, params string[] parameters) : base(code, parameters) { }
    }
}
