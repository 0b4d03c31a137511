// Stand-in for Enterprise Library Logging's LogEntry (Microsoft.Practices.EnterpriseLibrary.Logging),
// which no served package provides: the members that DataManagement.Common.Logging calls.
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Microsoft.Practices.EnterpriseLibrary.Logging
{
    public class LogEntry
    {
        public LogEntry()
        {
            Message = string.Empty;
            Categories = new List<string>();
            Priority = -1;
            Severity = TraceEventType.Information;
            TimeStamp = DateTime.UtcNow;
            ExtendedProperties = new Dictionary<string, object>();
        }

        /// <summary>
        /// The title argument is ignored in this stub, unlike the library's LogEntry, which keeps
        /// it as Title.
        /// </summary>
        public LogEntry(object message, string category, int priority, int eventId, TraceEventType severity, string title, IDictionary<string, object> properties)
            : this()
        {
            Message = (message == null) ? string.Empty : message.ToString();
            Categories.Add(category);
            Priority = priority;
            EventId = eventId;
            Severity = severity;
            if (properties != null)
            {
                ExtendedProperties = properties;
            }
        }

        public string Message { get; set; }
        public ICollection<string> Categories { get; set; }
        public int Priority { get; set; }
        public int EventId { get; set; }
        public TraceEventType Severity { get; set; }
        public DateTime TimeStamp { get; set; }
        public IDictionary<string, object> ExtendedProperties { get; set; }

        /// <summary>
        /// Gives only the message here; the library formats the whole entry as text.
        /// </summary>
        public override string ToString()
        {
            return Message;
        }
    }
}
