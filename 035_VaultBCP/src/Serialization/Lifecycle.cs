/*
 * LCState holds a lifecycle state's settings in read-only fields and treats a null ACL as an
 * unsecured state with an empty ACE array. LCStateUsage records which lifecycle definition and
 * state are in use. When it is built from live objects, DefinitionId and StateId report those
 * objects' Ids. When it is built empty, they report the values set through the properties. Log
 * gives text only when both objects are present.
 */
using System.Collections.Generic;
using Connectivity.Core.Behaviors.Objects;
using Connectivity.Core.Objects;
using System.Linq;

namespace VaultBCP.Serialization
{
    public class LCState 
    {
        public readonly string Name;
        public readonly string Description;
        public readonly bool IsReleased;
        public readonly bool IsDefault;
        public readonly RestrictPurgeOptionEnum PurgeOptions;
        public readonly ACE[] Acl;
        public readonly bool IsSecured;
        internal LCState(string nm, string desc, bool released, bool deft, RestrictPurgeOptionEnum purge, 
            ICollection<ACE> acl)
        {
            Name = nm;
            Description = desc;
            IsReleased = released;
            IsDefault = deft;
            PurgeOptions = purge;
            // Only a null acl marks the state unsecured; an empty but non-null acl still counts as
            // secured.
            IsSecured = !(acl == null);
            // ToArray makes a new array, so later changes to the passed collection do not reach
            // this state.
            Acl = (acl == null)?(new ACE[0]):acl.ToArray();
        }
    }

    public class LCStateUsage
    {
        LifeCycleDefinition _lcDefinition;
        LifeCycleDefinitionState _lcState;
        public long DefinitionId 
        {
            // An attached definition takes precedence, so a value set here is only visible when no
            // definition is attached.
            get { return _lcDefinition == null ? _DefinitionId : _lcDefinition.Id; }
            set { _DefinitionId = value; }
        }

        public long StateId
        {
            get { return _lcState == null ? _StateId: _lcState.Id; }
            set { _StateId = value; }
        }

        public LCStateUsage()
        {
        }


        public LCStateUsage(LifeCycleDefinition def, LifeCycleDefinitionState state)
        {
            _lcDefinition = def;
            _lcState = state;
        }

        public string Log()
        {
            // Returns empty text rather than null when either object is missing, as after the
            // parameterless constructor.
            if (_lcDefinition == null || _lcState == null)
            {
                return "";
            }
            return string.Format("Lifecycle state {0} will be imported on definition {1}", _lcState.DisplayName, _lcDefinition.DisplayName);

        }
        /// <summary>
        /// StateId reads -1 until a value is set or a state is attached, while DefinitionId starts
        /// at 0.
        /// </summary>
        long _StateId = -1;
        long _DefinitionId;
    }
}
