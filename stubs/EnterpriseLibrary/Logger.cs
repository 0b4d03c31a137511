// Stand-in for Enterprise Library Logging's static Logger facade, LogWriter and LogSource
// (Microsoft.Practices.EnterpriseLibrary.Logging), which no served package provides. The writer is
// built once from the "loggingConfiguration" section of the application's config file: each
// category source sends the entries whose severity its switchValue lets through to its trace
// listeners. Without that section, logging is off and Write throws, as with the real library.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using Microsoft.Practices.EnterpriseLibrary.Logging.Configuration;

namespace Microsoft.Practices.EnterpriseLibrary.Logging
{
    public static class Logger
    {
        private static LogWriter m_writer;
        private static bool m_configurationRead;
        private static readonly object m_lock = new object();

        /// <summary>
        /// The configuration is read once, on first use, like the real library does.
        /// </summary>
        private static LogWriter TryGetWriter()
        {
            lock (m_lock)
            {
                if (!m_configurationRead)
                {
                    m_configurationRead = true;
                    var settings = ConfigurationManager.GetSection(LoggingSettings.SectionName) as LoggingSettings;
                    if (settings != null)
                    {
                        m_writer = new LogWriter(settings);
                    }
                }
                return m_writer;
            }
        }

        public static LogWriter Writer
        {
            get
            {
                var writer = TryGetWriter();
                if (writer == null)
                {
                    throw new ConfigurationErrorsException("The configuration section '" + LoggingSettings.SectionName + "' was not found.");
                }
                return writer;
            }
        }

        /// <summary>
        /// True whenever the section is found; the library also consults any logging-enabled filter
        /// it configures.
        /// </summary>
        public static bool IsLoggingEnabled()
        {
            return TryGetWriter() != null;
        }

        /// <summary>
        /// Checks only that the section was found; the library's ShouldLog also applies its
        /// configured filters, such as category and priority.
        /// </summary>
        public static bool ShouldLog(LogEntry log)
        {
            return IsLoggingEnabled();
        }

        public static void Write(LogEntry log)
        {
            Writer.Write(log);
        }
    }

    public class LogWriter
    {
        internal LogWriter(LoggingSettings settings)
        {
            var listeners = new Dictionary<string, TraceListener>();
            foreach (CustomTraceListenerData data in settings.TraceListeners)
            {
                listeners[data.Name] = data.CreateListener();
            }
            TraceSources = new Dictionary<string, LogSource>();
            foreach (TraceSourceData data in settings.TraceSources)
            {
                var source = new LogSource(data.Name, data.SwitchValue);
                foreach (TraceListenerReferenceData reference in data.TraceListeners)
                {
                    source.Listeners.Add(listeners[reference.Name]);
                }
                TraceSources[data.Name] = source;
            }
        }

        public IDictionary<string, LogSource> TraceSources { get; private set; }

        public void Write(LogEntry log)
        {
            foreach (string category in log.Categories)
            {
                LogSource source;
                // A category with no source is skipped here; the library sends such entries to its
                // special source for unprocessed categories.
                if (category != null && TraceSources.TryGetValue(category, out source))
                {
                    source.TraceData(log);
                }
            }
        }
    }

    public class LogSource
    {
        public LogSource(string name, SourceLevels level)
        {
            Name = name;
            Level = level;
            Listeners = new List<TraceListener>();
        }

        public string Name { get; private set; }
        public SourceLevels Level { get; private set; }
        public List<TraceListener> Listeners { get; private set; }

        public void TraceData(LogEntry log)
        {
            if (((int)Level & (int)log.Severity) == 0)
            {
                return;
            }
            foreach (var listener in Listeners)
            {
                listener.TraceData(new TraceEventCache(), Name, log.Severity, log.EventId, log);
                listener.Flush();
            }
        }
    }
}
