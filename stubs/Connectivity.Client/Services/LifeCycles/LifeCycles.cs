// Stands in for the client service layer's lifecycle contracts (Connectivity.Services.LifeCyclesAndRevisions).
using System;

namespace Connectivity.Services.LifeCyclesAndRevisions
{
    /// <summary>A lifecycle state as the item service hands it out.</summary>
    public interface ILifeCycleDef
    {
        long Id { get; }
        string Name { get; }
        string DefaultName { get; }
    }
}

namespace Connectivity.Services.LifeCyclesAndRevisions
{
    using System.Collections.Generic;

    /// <summary>A state's own name and the name shown for it.</summary>
    public class RealNameDisplayNamePair
    {
        public RealNameDisplayNamePair(string realName, string displayName)
        {
            RealName = realName;
            DisplayName = displayName;
        }

        public string RealName { get; private set; }
        public string DisplayName { get; set; }
    }

    /// <summary>The state names of a lifecycle scheme, for a display-names editor.</summary>
    public interface ILifeCyclesSchemeNamesControlled
    {
        List<RealNameDisplayNamePair> States { get; }
    }
}
