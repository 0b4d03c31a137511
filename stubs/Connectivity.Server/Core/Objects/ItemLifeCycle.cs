// Stand-in for the server core's Connectivity.Core.Objects.ItemLifeCycle: the life cycles of items (their
// definitions, states, and the actions allowed between states). Plain objects.
using System.Collections;

namespace Connectivity.Core.Objects.ItemLifeCycle
{
    public partial class LifeCycleDefinitionState
    {
        public long Id { get; set; }
        public string Name { get; set; }
        public string DefaultName { get; set; }
        public string Description { get; set; }
        /// <summary>The ids (long) of the states this one may move to.</summary>
        public ArrayList Successors { get; set; }
    }

    public partial class LifeCycleDefinition
    {
        public long Id { get; set; }
        public string Name { get; set; }
        public string DefaultName { get; set; }
        public string Description { get; set; }
        /// <summary>The states (LifeCycleDefinitionState).</summary>
        public ArrayList States { get; set; }
        /// <summary>The action rules (LifeCycleActionRule).</summary>
        public ArrayList Rules { get; set; }
    }

    public partial class LifeCycleActionDef
    {
        public long Id { get; set; }
        public string Name { get; set; }
        public bool IsSystemAction { get; set; }
    }

    /// <summary>An action run when an item leaves one state and enters another.</summary>
    public partial class LifeCycleActionRule
    {
        public LifeCycleActionDef Action { get; set; }
        public long ExitFromId { get; set; }
        public long EnterToId { get; set; }
        public bool OnlySystem { get; set; }
    }
}
