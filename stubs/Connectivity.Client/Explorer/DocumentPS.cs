// Stands in for the document add-in services (Connectivity.Explorer.DocumentPS).
using System;
using System.Collections.Generic;

namespace Connectivity.Explorer.DocumentPS
{
    public interface IOwnershipService
    {
    }
}
