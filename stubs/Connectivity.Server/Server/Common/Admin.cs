// Stand-in for the server's Connectivity.Server.Common.Admin.
namespace Connectivity.Server.Common.Admin
{
    public static partial class Events
    {
        /// <summary>The name under which this server reserves queued events (its machine name).</summary>
        public static string ServerReservationName { get { return System.Environment.MachineName; } }
    }
}
