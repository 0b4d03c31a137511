/*
 * Lists item lifecycle states as fixed codes, with WorkInProgress at 0.
 */
using System;

namespace Connectivity.Explorer.Package.ImportExport.Util
{
    public enum ItemLifeCycleStateEnum : int
    {
        WorkInProgress = 0,
        Pending = 1,
        Released = 2,
        Obsolete = 3,
    }
}
