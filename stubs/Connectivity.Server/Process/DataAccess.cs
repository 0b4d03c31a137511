// Stand-in for the server core's Connectivity.Process.DataAccess: the display text of the change order
// workflow's built-in names (states, activities, the default routing and workflow).
using System.Collections.Generic;

namespace Connectivity.Process.DataAccess
{
    public static partial class ChangeOrders
    {
        static readonly Dictionary<string, string> displayNames = new Dictionary<string, string>
        {
            { "Default", "Default Routing" },
            { "ChangeOrderWorkflow", "Change Order Workflow" },
            { "WorkInProgress", "Work in Progress" }
        };

        /// <summary>The text users read for a built-in name; other names are shown as they are.</summary>
        public static string GetWorkflowString(string name)
        {
            string text;
            return name != null && displayNames.TryGetValue(name, out text) ? text : name;
        }
    }
}
