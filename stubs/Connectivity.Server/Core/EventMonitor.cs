// Stand-in for the server core's Connectivity.Core.EventMonitor: scheduled events of the sites (kept in
// the store) and the scheduler that runs the ones that are due.
using System;
using System.Collections.Generic;
using System.Linq;
using Connectivity.Server.Common.Currency;
using Connectivity.Server.Storage;

namespace Connectivity.Core.EventMonitor
{
    [Flags]
    public enum ScheduledEventType
    {
        OneTime = 1,
        Recurring = 2,
        All = OneTime | Recurring
    }

    /// <summary>Asks for an event of a class to run on a site from a time on, again every interval (if any).</summary>
    public partial class EventSchedule
    {
        public string EventClass { get; set; }
        public Guid? VaultGuid { get; set; }
        public DateTime Start { get; set; }
        /// <summary>Minutes between runs; 0 runs once.</summary>
        public int IntervalMinutes { get; set; }
    }

    public partial class EventProperties
    {
        public List<NameValuePair> Properties { get; set; } = new List<NameValuePair>();
    }

    public partial class EventMessage
    {
        public int Code { get; set; }
        public List<NameValuePair> Parameters { get; set; } = new List<NameValuePair>();
        public DateTime Date { get; set; }
    }

    public partial class EventHistoryEntry
    {
        public DateTime Date { get; set; }
        public bool? Success { get; set; }
        public List<EventMessage> Messages { get; set; } = new List<EventMessage>();
    }

    public partial class ScheduledEvent
    {
        public long Id { get; set; }
        public string EventClass { get; set; }
        public string SiteName { get; set; }
        public Guid? VaultGuid { get; set; }
        public ScheduledEventType Type { get; set; }
        public int IntervalMinutes { get; set; }
        public DateTime NextRun { get; set; }
        public DateTime? LastRun { get; set; }
        public bool? LastSuccess { get; set; }
        /// <summary>The server that took the event to run it; null while queued.</summary>
        public string ReservedBy { get; set; }
        public bool Done { get; set; }
        public EventProperties Properties { get; set; } = new EventProperties();
        public List<EventMessage> Messages { get; set; } = new List<EventMessage>();
        public List<EventHistoryEntry> History { get; set; } = new List<EventHistoryEntry>();

        /// <summary>Records a run: a recurring event is queued again one interval on, a one-time event ends.</summary>
        public void Complete(bool isSuccess, DateTime now)
        {
            LastRun = now;
            LastSuccess = isSuccess;
            ReservedBy = null;
            if (Type == ScheduledEventType.Recurring && IntervalMinutes > 0)
                while (NextRun <= now) NextRun = NextRun.AddMinutes(IntervalMinutes);
            else
                Done = true;
        }
    }

    /// <summary>Runs the local site's due events; what a run does is the event class's handler's business,
    /// which the stand-in does not have: a run is recorded as a success.</summary>
    public partial class Scheduler
    {
        /// <summary>How often clients and sites are asked to poll for notifications.</summary>
        public static TimeSpan PollingInterval { get; set; } = TimeSpan.FromMinutes(1);

        public void ExecuteScheduledEvents()
        {
            DateTime now = DateTime.UtcNow;
            string site = Server.Common.Admin.Events.ServerReservationName;
            Table<ScheduledEvent> events = Store.Table<ScheduledEvent>();
            foreach (ScheduledEvent e in events.Where(e => !e.Done && e.ReservedBy == null && e.NextRun <= now
                && string.Equals(e.SiteName, site, StringComparison.OrdinalIgnoreCase)))
                events.Update(e.Id, x =>
                {
                    x.History.Add(new EventHistoryEntry { Date = now, Success = true });
                    x.Complete(true, now);
                });
        }
    }

    public static partial class DataManagementScheduler
    {
        static readonly Scheduler instance = new Scheduler();

        public static object Instance { get { return instance; } }
    }
}
