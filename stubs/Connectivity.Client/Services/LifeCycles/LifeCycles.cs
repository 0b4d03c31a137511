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
