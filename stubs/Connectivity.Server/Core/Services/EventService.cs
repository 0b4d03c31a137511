// Stand-in for the server core's Connectivity.Core.Services.EventService.
using Connectivity.Core.EventMonitor;
using Connectivity.Server.Storage;

namespace Connectivity.Core.Services
{
    public partial class EventService
    {
        /// <summary>Puts back in the queue the events that a server had taken but not finished (it stopped).</summary>
        public void UnreserveQueuedEvents(string reservationName)
        {
            Table<ScheduledEvent> events = Store.Table<ScheduledEvent>();
            foreach (ScheduledEvent e in events.Where(e => e.ReservedBy == reservationName))
                events.Update(e.Id, x => x.ReservedBy = null);
        }
    }
}
