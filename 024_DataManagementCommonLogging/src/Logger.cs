/*
 * Wraps the Enterprise Library logger in a static front end whose settings are read from
 * appSettings. The Log* and LogMessageBegin methods each build a LogEntry and pass it through
 * CanLogMessage. Entries that pass are tagged with a LogMessageSystemData record and put on a
 * concurrent queue. A one-shot 250 ms timer drains that queue on a pool thread and writes each
 * entry. Initialization is lazy and runs on the first IsLoggingEnabled check: it reads Enabled,
 * writes a probe entry, starts the timer and may launch the viewer. Begin/end pairs share a
 * LogMessageContext and the message stack in Internal.CurrentThread_LogMessageStack, so each begin
 * needs a matching LogMessageEnd call.
 */
using System;
using System.Configuration;
using System.Collections.Generic;
using System.Threading;
using System.Timers;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using DataManagement.Common.Messaging;
using DataManagement.Common.Messaging.Utils;

namespace DataManagement.Common.Logging
{
    using MessageReceptionService;

    /// <summary>
    /// All state is static and shared by every thread in the process. The concurrent queue is the
    /// only hand-off between the calling threads and the timer thread that does the actual writes.
    /// </summary>
    public class Logger
    {

        /// <summary>
        /// Used only as a flag. It is null until _IsInitialized first runs and string.Empty
        /// afterwards, which makes later calls skip the setup block and return the stored
        /// m_initialized. It also backs LoggingInitializationAttempted.
        /// </summary>
        static private string m_initializeAttempted = null;
        /// <summary>
        /// Result of the one-time setup in _IsInitialized, returned by every later call to it.
        /// </summary>
        static private bool m_initialized = false;
        /// <summary>
        /// Holds the exception thrown by the probe write during setup. It stays null when setup
        /// succeeded or was never attempted.
        /// </summary>
        static private Exception m_initializationEx = null;
        /// <summary>
        /// Starts stopped. It is started only after a successful setup, and then restarted by its
        /// own Elapsed handler at the end of each drain.
        /// </summary>
        static private System.Timers.Timer m_checkMessageQueueTimer = new System.Timers.Timer();
        /// <summary>
        /// Filled by _QueueMessage from any caller thread and emptied only by
        /// _CheckMessageQueueTimer_Elapsed.
        /// </summary>
        static private System.Collections.Concurrent.ConcurrentQueue<LogEntry> m_messageQueue = new System.Collections.Concurrent.ConcurrentQueue<LogEntry>();

        static Logger()
        {
            m_checkMessageQueueTimer.Elapsed += new ElapsedEventHandler(_CheckMessageQueueTimer_Elapsed);
            // With AutoReset false, the timer fires once per Start. The handler calls Start again
            // after draining, so two drains never overlap and the 250 ms gap is counted from the
            // end of the previous drain.
            m_checkMessageQueueTimer.Interval = 250;
            m_checkMessageQueueTimer.AutoReset = false;
            // Stays off until _IsInitialized succeeds, so nothing is drained while logging is
            // disabled.
            m_checkMessageQueueTimer.Enabled = false;
            // Registers the adapter so the messaging library reads its settings through Logger.
            // Any failure is swallowed, because an exception escaping a static constructor would
            // make every later use of Logger throw TypeInitializationException.
            try
            {
                DataManagement.Common.Messaging.MessagingConfiguration.Initialize(new MessagingConfiguration());
            }
            catch { }
        }

        /// <summary>
        /// Parsed from the Enabled setting. DebugOnly turns logging on only if a debugger is
        /// attached at the moment initialization runs.
        /// </summary>
        public enum EnabledStatus : int
        {
            False = 0,
            True = 1,
            DebugOnly = 2
        }

        /// <summary>
        /// Null until the first read of Enabled. After that the parsed value is cached for the life
        /// of the process, so later changes to the setting are not picked up.
        /// </summary>
        static EnabledStatus? m_Enabled = null;
        static public EnabledStatus Enabled
        {
            get
            {
                if (m_Enabled != null)
                {
                    return m_Enabled.Value;
                }

                var result = EnabledStatus.False;
                // AppSettings.Get returns null for a missing key, which leaves the result at
                // False.
                string value = ConfigurationManager.AppSettings.Get(Constants.LoggingServiceCfg_Enabled);
                if (!value.IsNullOrWhiteSpace())
                {
                    // A trimmed "1" maps straight to True without going through Enum.Parse.
                    if (string.Compare(value.Trim(), "1", true) == 0)
                    {
                        result = EnabledStatus.True;
                    }
                    else
                    {
                        try
                        {
                            // The case-insensitive parse accepts names such as "debugonly" and
                            // numeric text such as "2" (DebugOnly). Unparseable text throws, and
                            // the exception is swallowed, leaving False. A number outside the
                            // defined values, such as "5", parses without error into a value equal
                            // to neither True nor DebugOnly, so _IsInitialized treats it as off.
                            result = (EnabledStatus)Enum.Parse(typeof(EnabledStatus), value, true);
                        }
                        catch { }
                    }
                }

                // Save result
                m_Enabled = result;
                return result;
            }
        }

        /// <summary>
        /// Read fresh on every call. The value is split on ';', duplicates are removed through the
        /// HashSet, and a new list is returned. Items are not trimmed and empty pieces are kept, so
        /// "a;b;a;" yields the three distinct items a, b and an empty string.
        /// </summary>
        static public ICollection<string> ServiceMachines
        {
            get
            {
                var resSet = new HashSet<string>();
                string value = ConfigurationManager.AppSettings.Get(Constants.LoggingServiceCfg_ServiceMachine);
                if (!value.IsNullOrWhiteSpace())
                {
                    var list = value.Split(';');
                    foreach (var item in list)
                    {
                        resSet.Add(item);
                    }
                }
                return new List<string>(resSet);
            }
        }

        /// <summary>
        /// Blank or missing settings become string.Empty, never null. This path is where
        /// MessageDispatchService.LogMessage writes failures that occur during setup, viewer launch
        /// and queue draining.
        /// </summary>
        static public string LogFile
        {
            get
            {
                string result = ConfigurationManager.AppSettings.Get(Constants.LoggingServiceCfg_LogFile);
                if (result.IsNullOrWhiteSpace())
                {
                    result = string.Empty;
                }
                return result;
            }
        }

        /// <summary>
        /// Cached after the first read of SerializeProperties, in the same way as m_Enabled.
        /// </summary>
        static bool? m_SerializeProperties = null;
        /// <summary>
        /// Defaults to 100000. It changes only as a side effect of the first SerializeProperties
        /// read, and only when a positive length follows the comma.
        /// </summary>
        static int m_SerializePropertiesMaxLength = 100000;
        /// <summary>
        /// The setting has the form "flag[,maxLength]". For example, "true,5000" gives true and
        /// sets the maximum to 5000. "1" gives true and keeps 100000. "yes,0" gives false and keeps
        /// the maximum, because 0 is not greater than zero.
        /// </summary>
        static public bool SerializeProperties
        {
            get
            {
                if (m_SerializeProperties != null)
                {
                    return m_SerializeProperties.Value;
                }

                var result = false;
                string boolValue = ConfigurationManager.AppSettings.Get(Constants.LoggingServiceCfg_SerializeProperties);
                if (!boolValue.IsNullOrWhiteSpace())
                {
                    var parsedText = boolValue.Trim().Split(',');
                    if ((parsedText != null) && (parsedText.Length >= 1))
                    {
                        // bool.TryParse accepts "true"/"false" in any case and sets result to
                        // false on failure. Then a trimmed "1" is the only other text that yields
                        // true.
                        if (!bool.TryParse(parsedText[0].Trim(), out result))
                        {
                            result = string.Compare(parsedText[0].Trim(), "1", true) == 0;
                        }
                        // Check if max length also specified
                        if (parsedText.Length >= 2)
                        {
                            int maxLength = -1;
                            if (int.TryParse(parsedText[1].Trim(), out maxLength) && (maxLength > 0))
                            {
                                m_SerializePropertiesMaxLength = maxLength;
                            }
                        }
                    }
                }

                // Save result
                m_SerializeProperties = result;
                return result;
            }
        }
        /// <summary>
        /// Returns the field directly. Until SerializeProperties has been read once, it reports
        /// 100000 regardless of the configured length.
        /// </summary>
        static public int SerializePropertiesMaxLength
        {
            get
            {
                return m_SerializePropertiesMaxLength;
            }
        }

        static public string ApplicationName
        {
            get
            {
                return ConfigurationManager.AppSettings.Get(Constants.LoggingServiceCfg_ApplicationName);
            }
        }

        /// <summary>
        /// A blank setting falls back to the default viewer file name. A relative path is resolved
        /// against the directory of the executing assembly, so the default becomes that folder
        /// combined with DataManagement.Common.Messaging.Viewer.exe. Rooted paths are returned
        /// unchanged.
        /// </summary>
        static public string ViewerExecutablePath
        {
            get
            {
                string result = ConfigurationManager.AppSettings.Get(Constants.LoggingServiceCfg_ViewerExePath);
                if (result.IsNullOrWhiteSpace())
                {
                    result = Constants.LoggingDefaultViewerExeName;
                }
                if (!System.IO.Path.IsPathRooted(result))
                {
                    var executingAssemblyFile = System.Reflection.Assembly.GetExecutingAssembly().Location;
                    var executingAssemblyFolder = System.IO.Path.GetDirectoryName(executingAssemblyFile);
                    result = System.IO.Path.Combine(executingAssemblyFolder, result);
                }
                return result;
            }
        }

        /// <summary>
        /// Not cached, so each read reflects the current setting. "true"/"false" parse normally,
        /// "1" also means true, and anything else means false.
        /// </summary>
        static public bool ViewerAcceptLocalMessagesOnly
        {
            get
            {
                bool result = false;
                string boolValue = ConfigurationManager.AppSettings.Get(Constants.LoggingServiceCfg_ViewerAcceptLocalMessagesOnly);
                if (!boolValue.IsNullOrWhiteSpace() && !bool.TryParse(boolValue.Trim(), out result))
                {
                    result = string.Compare(boolValue.Trim(), "1", true) == 0;
                }
                return result;
            }
        }

        static public int ViewerPort
        {
            get
            {
                int result = MessageReceptionService.DefaultPort;
                string intValue = ConfigurationManager.AppSettings.Get(Constants.LoggingServiceCfg_ViewerPort);
                // A failed TryParse writes 0 into result, so the next line restores the default
                // port. Any text that parses is used without a range check, so "-5" yields -5.
                if (!intValue.IsNullOrWhiteSpace() && !int.TryParse(intValue.Trim(), out result))
                {
                    result = MessageReceptionService.DefaultPort;
                }
                return result;
            }
        }

        /// <summary>
        /// Parsed like ViewerAcceptLocalMessagesOnly. It matters only during the one-time setup in
        /// _IsInitialized.
        /// </summary>
        static public bool ViewerExecutableAutoLaunch
        {
            get
            {
                bool result = false;
                string boolValue = ConfigurationManager.AppSettings.Get(Constants.LoggingServiceCfg_ViewerExeAutoLaunch);
                if (!boolValue.IsNullOrWhiteSpace() && !bool.TryParse(boolValue.Trim(), out result))
                {
                    result = string.Compare(boolValue.Trim(), "1", true) == 0;
                }
                return result;
            }
        }

        /// <summary>
        /// Raw setting, null when the key is absent. The same holds for the other three ExtType
        /// properties.
        /// </summary>
        static public string ClientWcfExtType
        {
            get
            {
                return ConfigurationManager.AppSettings.Get(Constants.LoggingClientWcfExtType);
            }
        }

        static public string ServerWcfExtType
        {
            get
            {
                return ConfigurationManager.AppSettings.Get(Constants.LoggingServerWcfExtType);
            }
        }

        static public string ClientWseExtType
        {
            get
            {
                return ConfigurationManager.AppSettings.Get(Constants.LoggingClientWseExtType);
            }
        }

        static public string ServerWseExtType
        {
            get
            {
                return ConfigurationManager.AppSettings.Get(Constants.LoggingServerWseExtType);
            }
        }

        /// <summary>
        /// -1 until a caller assigns a managed thread id.
        /// </summary>
        static int m_UserInterfaceThread = -1;
        static public int UserInterfaceThread
        {
            get
            {
                return m_UserInterfaceThread;
            }
            // Forwards to the Internal thread-info helper only when the value changes, so
            // assigning the same id repeatedly makes no further calls.
            set
            {
                if (value != m_UserInterfaceThread)
                {
                    m_UserInterfaceThread = value;
                    Internal.CurrentThread_ParentAndCurrentThreadInfo.SetUserInterfaceManagedThreadId(m_UserInterfaceThread);
                }
            }
        }

        /// <summary>
        /// True once _IsInitialized has run, whether setup succeeded, failed or was skipped because
        /// logging is disabled.
        /// </summary>
        static public bool LoggingInitializationAttempted
        {
            get
            {
                if (m_initializeAttempted != null)
                {
                    return true;
                }
                return false;
            }
        }

        static public Exception LoggingInitializationException
        {
            get
            {
                return m_initializationEx;
            }
        }

        /// <summary>
        /// The first call triggers the lazy setup. When setup failed or logging is off, this
        /// returns false without consulting the library.
        /// </summary>
        static public bool IsLoggingEnabled()
        {
            if (!_IsInitialized())
            {
                return false;
            }
            return Microsoft.Practices.EnterpriseLibrary.Logging.Logger.IsLoggingEnabled();
        }

        static public bool CanLogMessage(string category, System.Diagnostics.TraceEventType eventType, int priorityId)
        {
            if (!IsLoggingEnabled())
            {
                return false;
            }

            // The throwaway entry has an empty message and exists only to run the filter chain in
            // the private overload. Nothing is written.
            var testLogEntry = new LogEntry(string.Empty, category, priorityId, 0, eventType, string.Empty, null);
            return CanLogMessage(testLogEntry, category);
        }

        /// <summary>
        /// Basic entries go to the "General" category with priority 1 and no subcategory, via
        /// _LogBasicInternal.
        /// </summary>
        static public void LogError(string errorMessage, IDictionary<string, object> properties = null)
        {
            _LogBasicInternal(errorMessage, System.Diagnostics.TraceEventType.Error, properties);
        }

        static public void LogError(Exception exception, IDictionary<string, object> properties = null)
        {
            // The logged text is exception.ToString(), which includes the type, message and stack
            // trace. A null exception throws NullReferenceException here.
            _LogBasicInternal(exception.ToString(), System.Diagnostics.TraceEventType.Error, properties);
        }

        static public void LogWarning(string warningMessage, IDictionary<string, object> properties = null)
        {
            _LogBasicInternal(warningMessage, System.Diagnostics.TraceEventType.Warning, properties);
        }

        static public void LogInformation(string infoMessage, IDictionary<string, object> properties = null)
        {
            _LogBasicInternal(infoMessage, System.Diagnostics.TraceEventType.Information, properties);
        }

        /// <summary>
        /// Dispatches on the runtime type. A null argument, or any MessageBase that is neither
        /// Message nor MessageEnd, is ignored without error.
        /// </summary>
        static public void LogMessage(MessageBase messageBase)
        {
            var message = messageBase as Message;
            if (message != null)
            {
                _LogMessage(message);
                return;
            }

            var messageEnd = messageBase as MessageEnd;
            if (messageEnd != null)
            {
                _LogMessageEnd(messageEnd);
                return;
            }
        }

        static public void LogMessage(string category, string subCategory, string message, System.Diagnostics.TraceEventType eventType, int priorityId, DateTime? startTimeUTC, IDictionary<string, object> properties)
        {
            // Always a Normal entry with a fresh id. Its parent comes from the thread's message
            // stack inside _LogMessageInternal, and no context is returned.
            _LogMessageInternal(Guid.NewGuid(), null, MessageType.Normal, category, subCategory, message, eventType, priorityId, startTimeUTC, properties);
        }

        /// <summary>
        /// Returned by a begin call whose entry passed the filters. It carries the id, category,
        /// subcategory, priority and severity that LogMessageEnd reuses for the matching end entry.
        /// </summary>
        public class LogMessageContext : IDisposable
        {
            internal LogMessageContext(Guid id, string category, string subCat, int priority, System.Diagnostics.TraceEventType severity, DateTime startTimeUTC)
            {
                Id = id;
                Category = category;
                SubCategory = subCat;
                Priority = priority;
                Severity = severity;
                StartTimeUTC = startTimeUTC;
                // Timing starts when the context is built, just after the begin entry has been
                // queued.
                m_sw.Start();
            }

            public Guid Id { private set; get; }
            public string Category { private set; get; }
            public string SubCategory { private set; get; }
            public int Priority { private set; get; }
            public System.Diagnostics.TraceEventType Severity { private set; get; }
            private System.Diagnostics.Stopwatch m_sw = new System.Diagnostics.Stopwatch();
            /// <summary>
            /// Holds the begin entry's timestamp. This is the caller's startTimeUTC when one was
            /// given, otherwise the time of the begin call.
            /// </summary>
            private DateTime StartTimeUTC { set; get; }

            /// <summary>
            /// Computes the end time as StartTimeUTC plus the elapsed stopwatch time. For example,
            /// a start of 12:00:00.000 and 1.25 s elapsed give 12:00:01.250. A caller-supplied
            /// start in the past shifts the end time by the same amount.
            /// </summary>
            internal DateTime Stop()
            {
                m_sw.Stop();

                DateTime endTimeUTC = StartTimeUTC;
                endTimeUTC = endTimeUTC.AddTicks(m_sw.Elapsed.Ticks);
                return endTimeUTC;
            }

            /// <summary>
            /// Only stops the stopwatch. It writes no end entry and leaves the id on the thread's
            /// message stack, so a using block alone does not close a begin; LogMessageEnd must
            /// still be called.
            /// </summary>
            public void Dispose()
            {
                m_sw.Stop();
            }
        }

        static public LogMessageContext LogMessageBegin(string category, string subCategory, string message, System.Diagnostics.TraceEventType eventType, int priorityId, DateTime? startTimeUTC = null, IDictionary<string, object> properties = null, bool allowChildMessages = true)
        {
            // The Guid and null arguments bind to the (Guid, Guid?, ...) overload, so the parent
            // is left to the thread's message stack.
            return LogMessageBegin(Guid.NewGuid(), null, category, subCategory, message, eventType, priorityId, startTimeUTC, properties, allowChildMessages);
        }

        static public LogMessageContext LogMessageBegin(Guid? messageId, string category, string subCategory, string message, System.Diagnostics.TraceEventType eventType, int priorityId, DateTime? startTimeUTC = null, IDictionary<string, object> properties = null, bool allowChildMessages = true)
        {
            // A null id gets a fresh Guid. With allowChildMessages false, the type is
            // BeginNoChildren, whose id is never pushed onto the thread's stack.
            Guid messageGuid = (messageId != null) ? messageId.Value : Guid.NewGuid();
            MessageType messageType = (allowChildMessages ? MessageType.Begin : MessageType.BeginNoChildren);
            return _LogMessageInternal(messageGuid, null, messageType, category, subCategory, message, eventType, priorityId, startTimeUTC, properties);
        }

        /// <summary>
        /// A non-null parentMessageId overrides the parent taken from the thread's stack. A Begin
        /// id is still pushed in either case.
        /// </summary>
        static public LogMessageContext LogMessageBegin(Guid messageId, Guid? parentMessageId, string category, string subCategory, string message, System.Diagnostics.TraceEventType eventType, int priorityId, DateTime? startTimeUTC = null, IDictionary<string, object> properties = null, bool allowChildMessages = true)
        {
            MessageType messageType = (allowChildMessages ? MessageType.Begin : MessageType.BeginNoChildren);
            return _LogMessageInternal(messageId, parentMessageId, messageType, category, subCategory, message, eventType, priorityId, startTimeUTC, properties);
        }

        /// <summary>
        /// A null context, which is what a filtered-out begin returns, makes this a no-op.
        /// </summary>
        static public void LogMessageEnd(LogMessageContext logMessCtxt, string message, System.Diagnostics.TraceEventType? eventType = null, DateTime? endTimeUTC = null, IDictionary<string, object> properties = null)
        {
            _LogMessageEnd(logMessCtxt, message, eventType, endTimeUTC, properties);
        }

        static internal bool _IsInitialized()
        {
            if (m_initializeAttempted == null)
            {
                // The flag is set before any work is done. Any call arriving while setup is in
                // progress therefore returns the current m_initialized instead of starting setup
                // again.
                m_initializeAttempted = string.Empty;

                // For example, DebugOnly without an attached debugger yields false. In that case
                // the timer never starts and every later Log* call is dropped at CanLogMessage.
                m_initialized = (Enabled == EnabledStatus.True) || (Enabled == EnabledStatus.DebugOnly && System.Diagnostics.Debugger.IsAttached);
                if (m_initialized)
                {
                    try
                    {
                        // The probe entry is written synchronously and directly to the library,
                        // not through the queue. A broken logging configuration therefore throws
                        // here and disables logging for the rest of the process.
                        var checkInitEntry = new Microsoft.Practices.EnterpriseLibrary.Logging.LogEntry("Application logging subsystem initialized", Constants.Categorys.LoggingLibrary, 0, 0, System.Diagnostics.TraceEventType.Information, string.Empty, null);
                        Microsoft.Practices.EnterpriseLibrary.Logging.Logger.Write(checkInitEntry);
                        m_initialized = true;
                        m_checkMessageQueueTimer.Start();
                    }
                    catch (Exception ex)
                    {
                        m_initialized = false;
                        m_initializationEx = ex;
                        // The failure is written to LogFile through MessageDispatchService,
                        // because the library itself could not be used.
                        MessageDispatchService.LogMessage(m_initializationEx.ToString(), LogFile);
                    }

                    // Check if should auto-launch viewer application
                    if (m_initialized && ViewerExecutableAutoLaunch)
                    {
                        try
                        {
                            var launchResult = LogViewer.Launch();
                            if (launchResult.Status != LogViewer.LaunchResultType.Success)
                            {
                                string msg = launchResult.Status.ToString();
                                if (launchResult.Exception != null)
                                {
                                    msg += Environment.NewLine + launchResult.Exception.ToString();
                                }
                                MessageDispatchService.LogMessage(msg, LogFile);
                            }
                        }
                        catch (Exception ex)
                        {
                            MessageDispatchService.LogMessage(ex.ToString(), LogFile);
                        }
                    }
                }
            }
            return m_initialized;
        }

        /// <summary>
        /// Holds the appSettings keys and the fixed strings used by Logger.
        /// </summary>
        internal class Constants
        {
            /// <summary>
            /// Category for LogError, LogWarning and LogInformation. It must match a configured
            /// trace source, or CanLogMessage drops those calls.
            /// </summary>
            static public string BASIC_LOGGING_CATEGORY = "General";

            // Config
            public const string LoggingServiceCfg_Enabled = "DataManagement.Common.Logging.Enabled";
            public const string LoggingServiceCfg_ServiceMachine = "DataManagement.Common.Logging.ServiceMachine";
            public const string LoggingServiceCfg_LogFile = "DataManagement.Common.Logging.LogFile";
            public const string LoggingServiceCfg_SerializeProperties = "DataManagement.Common.Logging.SerializeProperties";
            public const string LoggingServiceCfg_ApplicationName = "DataManagement.Common.Logging.ApplicationName";
            public const string LoggingServiceCfg_ViewerExePath = "DataManagement.Common.Logging.Viewer.Path";
            public const string LoggingServiceCfg_ViewerAcceptLocalMessagesOnly = "DataManagement.Common.Logging.Viewer.AcceptLocalMessagesOnly";
            public const string LoggingServiceCfg_ViewerPort = "DataManagement.Common.Logging.Viewer.Port";
            public const string LoggingServiceCfg_ViewerExeAutoLaunch = "DataManagement.Common.Logging.Viewer.AutoLaunch";
            /// <summary>
            /// Default file name, resolved against the assembly folder by ViewerExecutablePath.
            /// </summary>
            public const string LoggingDefaultViewerExeName = "DataManagement.Common.Messaging.Viewer.exe";
            public const string LoggingClientWcfExtType = "DataManagement.Common.Logging.Client.WCF.ExtType";
            public const string LoggingServerWcfExtType = "DataManagement.Common.Logging.Server.WCF.ExtType";
            public const string LoggingClientWseExtType = "DataManagement.Common.Logging.Client.WSE.ExtType";
            public const string LoggingServerWseExtType = "DataManagement.Common.Logging.Server.WSE.ExtType";

            public class Categorys
            {
                /// <summary>
                /// Category of the probe entry written during setup.
                /// </summary>
                public const string LoggingLibrary = "DataManagement.Common.Logging";
            }

            public class PropertyValues
            {
                /// <summary>
                /// Text of an end entry when no message is supplied, and always the text for
                /// MessageEnd objects.
                /// </summary>
                public const string LogMessageEnd_Message = "End Log Message";
            }
        }

        #region Messaging configuration
        /// <summary>
        /// Adapter passed to MessagingConfiguration.Initialize in the static constructor. Each
        /// member reads the matching Logger property at call time.
        /// </summary>
        private class MessagingConfiguration : DataManagement.Common.Messaging.MessagingConfiguration.IMessagingConfiguration
        {
            /// <summary>
            /// Goes through IsLoggingEnabled, so a query from the messaging side can trigger
            /// Logger's lazy setup.
            /// </summary>
            public bool IsEnabled { get { return IsLoggingEnabled(); } }
            public ICollection<string> ServiceMachines { get { return Logger.ServiceMachines; } }
            public string LogFile { get { return Logger.LogFile; } }
            public bool SerializeProperties { get { return Logger.SerializeProperties; } }
            public int SerializePropertiesMaxLength { get { return Logger.SerializePropertiesMaxLength; } }
            public string ApplicationName { get { return Logger.ApplicationName; } }
        }
        #endregion

        #region Internal helpers
        /// <summary>
        /// Stored under the "LogMessageSystemData" key of every queued entry. It carries the
        /// message id, parent id, message type, subcategory, thread details and process name.
        /// </summary>
        internal class LogMessageSystemData
        {
            public LogMessageSystemData(Guid messageId, Guid? parentMessageId, MessageType messType, string subCategory, ThreadInfo mangThreadInfo, ThreadInfo mangParentThreadInfo, string processName)
            {
                MessageId = messageId;
                ParentMessageId = parentMessageId;
                MessageType = messType;
                SubCategory = (subCategory == null) ? string.Empty : subCategory;
                // Missing thread info becomes -1. The instance id and description are copied only
                // for a positive id, and otherwise stay null; the parent thread follows the same
                // rule.
                ManagedThreadId = (mangThreadInfo == null) ? -1 : mangThreadInfo.Id;
                if (ManagedThreadId > 0)
                {
                    ManagedThreadInstId = mangThreadInfo.InstanceId;
                    ManagedThreadDesc = mangThreadInfo.Description;
                }
                ManagedParentThreadId = (mangParentThreadInfo == null) ? -1 : mangParentThreadInfo.Id;
                if (ManagedParentThreadId > 0)
                {
                    ManagedParentThreadInstId = mangParentThreadInfo.InstanceId;
                    ManagedParentThreadDesc = mangParentThreadInfo.Description;
                }
                ProcessName = processName;
            }

            public Guid MessageId { private set; get; }
            public Guid? ParentMessageId { private set; get; }
            public MessageType MessageType { private set; get; }
            public string SubCategory { private set; get; }
            public int ManagedThreadId { private set; get; }
            public Guid? ManagedThreadInstId { private set; get; }
            public string ManagedThreadDesc { private set; get; }
            public int ManagedParentThreadId { private set; get; }
            public Guid? ManagedParentThreadInstId { private set; get; }
            public string ManagedParentThreadDesc { private set; get; }
            public string ProcessName { private set; get; }

            /// <summary>
            /// All properties have private setters and are assigned only in the constructor, so the
            /// text is built once and reused. For an end entry from a MessageEnd, it is just
            /// "MessageId=&lt;id&gt;;MessageType=End;", because the parent, subcategory, threads
            /// and process are all empty.
            /// </summary>
            string m_toString = null;
            public override string ToString()
            {
                if (m_toString == null)
                {
                    System.Text.StringBuilder sb = new System.Text.StringBuilder();
                    sb.Append("MessageId=" + MessageId.ToString());
                    sb.Append(";");
                    if (ParentMessageId != null)
                    {
                        sb.Append("ParentMessageId=" + ParentMessageId.ToString());
                        sb.Append(";");
                    }
                    sb.Append("MessageType=" + MessageType.ToString());
                    sb.Append(";");
                    if (!SubCategory.IsNullOrWhiteSpace())
                    {
                        sb.Append("SubCategory=" + SubCategory);
                        sb.Append(";");
                    }
                    if (ManagedThreadId > 0)
                    {
                        sb.Append("ManagedThreadId=" + ManagedThreadId.ToString());
                        sb.Append(";");
                        sb.Append("ManagedThreadInstId=" + ManagedThreadInstId.ToString());
                        sb.Append(";");
                        sb.Append("ManagedThreadDesc=" + ManagedThreadDesc.ToString());
                        sb.Append(";");
                    }
                    if (ManagedParentThreadId > 0)
                    {
                        sb.Append("ManagedParentThreadId=" + ManagedParentThreadId.ToString());
                        sb.Append(";");
                        sb.Append("ManagedParentThreadInstId=" + ManagedParentThreadInstId.ToString());
                        sb.Append(";");
                        sb.Append("ManagedParentThreadDesc=" + ManagedParentThreadDesc.ToString());
                        sb.Append(";");
                    }
                    if (!ProcessName.IsNullOrWhiteSpace())
                    {
                        sb.Append("ProcessName=" + ProcessName);
                        sb.Append(";");
                    }
                    m_toString = sb.ToString();
                }
                return m_toString;
            }
        }

        /// <summary>
        /// The checks run in order: logging enabled, a trace source exists for the category, the
        /// source level admits the severity, and the library's own ShouldLog filters. The first
        /// failing check returns false.
        /// </summary>
        static private bool CanLogMessage(Microsoft.Practices.EnterpriseLibrary.Logging.LogEntry logEntry, string category)
        {
            if (!IsLoggingEnabled())
            {
                return false;
            }

            // A category with no configured trace source is dropped here.
            if (!Microsoft.Practices.EnterpriseLibrary.Logging.Logger.Writer.TraceSources.TryGetValue(category, out LogSource logSource))
            {
                return false;
            }

            // Bit test of SourceLevels against TraceEventType. A source at Warning
            // (Critical|Error|Warning = 7) drops Information (8), because 7 & 8 is 0, but passes
            // Error (2).
            if (((int)logSource.Level & (int)logEntry.Severity) == 0)
            {
                return false;
            }

            if (!Microsoft.Practices.EnterpriseLibrary.Logging.Logger.ShouldLog(logEntry))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Uses a fresh id, Normal type, "General" category, priority 1, no subcategory and the
        /// current time.
        /// </summary>
        static private void _LogBasicInternal(string message, System.Diagnostics.TraceEventType eventType, IDictionary<string, object> properties = null)
        {
            _LogMessageInternal(Guid.NewGuid(), null, MessageType.Normal, Constants.BASIC_LOGGING_CATEGORY, string.Empty, message, eventType, 1, null, properties);
        }

        static private LogMessageContext _LogMessageInternal(Guid messageId, Guid? parentMessageId, MessageType logMessType, string category, string subCategory, string message, System.Diagnostics.TraceEventType severity, int priorityId, DateTime? startTimeUTC, IDictionary<string, object> properties)
        {
            // A caller-supplied start time becomes the entry timestamp. Otherwise the current UTC
            // time is used.
            DateTime messUTCTimeStamp = (startTimeUTC != null) ? startTimeUTC.Value : DateTime.UtcNow;
            var logEntry = new LogEntry(message, category, priorityId, 0, severity, string.Empty, null);
            // When filtered, nothing is queued and nothing is pushed onto the thread's stack, so
            // the caller gets a null context with nothing to end.
            if (!CanLogMessage(logEntry, category))
            {
                return null;
            }
            logEntry.TimeStamp = messUTCTimeStamp;
            if ((properties != null) && (properties.Count > 0))
            {
                // The caller's dictionary is copied, so later additions to it do not reach the
                // queued entry. Mutable values inside it are still shared.
                logEntry.ExtendedProperties = new Dictionary<string, object>(properties);
            }
            else
            {
                logEntry.ExtendedProperties = new Dictionary<string, object>();
            }

            // Add system data
            Guid? logMessParentId;
            // Only Begin pushes its id, and the value Add returns becomes the parent. Normal and
            // BeginNoChildren entries take Parent() instead, so entries logged inside a
            // BeginNoChildren never get its id as their stack parent.
            if (logMessType == MessageType.Begin)
            {
                logMessParentId = Internal.CurrentThread_LogMessageStack.Add(messageId);
            }
            else
            {
                logMessParentId = Internal.CurrentThread_LogMessageStack.Parent();
            }
            // The explicit parent wins over the stack-derived one, but does not undo the push made
            // above.
            if (parentMessageId != null)
            {
                logMessParentId = parentMessageId;
            }

            Internal.ParentAndCurrentThreadInfo threadInfo = Internal.CurrentThread_ParentAndCurrentThreadInfo.Get(null);
            var logMessSystemData = new LogMessageSystemData(messageId, logMessParentId, logMessType, subCategory, threadInfo.Current, threadInfo.Parent, null);
            // Replaces any caller property that uses the same key.
            logEntry.ExtendedProperties["LogMessageSystemData"] = logMessSystemData;

            _QueueMessage(logEntry);

            // A context is returned only for the two begin types. Its start time is the entry's
            // timestamp, so the end time is measured from there.
            if ((logMessType == MessageType.Begin) || (logMessType == MessageType.BeginNoChildren))
            {
                return new LogMessageContext(messageId, category, subCategory, priorityId, severity, logEntry.TimeStamp);
            }

            return null;
        }

        /// <summary>
        /// Ids, thread info and process name come from the Message object itself. The thread's
        /// message stack is never touched here, so a begin message logged this way is not pushed.
        /// </summary>
        static private void _LogMessage(Message message)
        {
            DateTime messUTCTimeStamp = (message.StartTime != null) ? message.StartTime.Value : DateTime.UtcNow;

            var logEntry = new LogEntry(message.DisplayMessage, message.Category, message.Priority, 0, message.Severity, string.Empty, null);
            if (!CanLogMessage(logEntry, message.Category))
            {
                return;
            }
            logEntry.TimeStamp = messUTCTimeStamp;
            // A Message maps only to Begin or Normal; BeginNoChildren is never produced on this
            // path.
            MessageType logMessType = message.IsBeginMessage ? MessageType.Begin : MessageType.Normal;
            if ((message.Props != null) && (message.Props.Count > 0))
            {
                logEntry.ExtendedProperties = new Dictionary<string, object>();
                foreach (var kv in message.Props)
                {
                    logEntry.ExtendedProperties.Add(kv.Key, kv.Value);
                }
            }
            else
            {
                logEntry.ExtendedProperties = new Dictionary<string, object>();
            }

            // Add system data
            var logMessSystemData = new LogMessageSystemData(message.Id, message.ParentId, logMessType, message.SubCategory, message.ThreadInfo, message.ParentThreadInfo, message.Process.Name);
            logEntry.ExtendedProperties["LogMessageSystemData"] = logMessSystemData;

            _QueueMessage(logEntry);
        }

        /// <summary>
        /// Produces an End entry with no parent, thread or process data. Its timestamp is EndTime
        /// when present, otherwise the current time, and its text is always the fixed end message.
        /// </summary>
        static private void _LogMessageEnd(MessageEnd messageEnd)
        {
            var logEntry = new LogEntry();
            if (!CanLogMessage(logEntry, messageEnd.Category))
            {
                return;
            }
            logEntry.TimeStamp = (messageEnd.EndTime != null) ? messageEnd.EndTime.Value : DateTime.UtcNow;
            logEntry.Message = Constants.PropertyValues.LogMessageEnd_Message;
            logEntry.Categories.Add(messageEnd.Category);
            logEntry.Severity = messageEnd.Severity;
            if ((messageEnd.Props != null) && (messageEnd.Props.Count > 0))
            {
                logEntry.ExtendedProperties = new Dictionary<string, object>();
                foreach (var kv in messageEnd.Props)
                {
                    logEntry.ExtendedProperties.Add(kv.Key, kv.Value);
                }
            }
            else
            {
                logEntry.ExtendedProperties = new Dictionary<string, object>();
            }

            // Add system data
            var logMessSystemData = new LogMessageSystemData(messageEnd.Id, null, MessageType.End, null, null, null, null);
            logEntry.ExtendedProperties["LogMessageSystemData"] = logMessSystemData;

            _QueueMessage(logEntry);
        }

        static private void _LogMessageEnd(LogMessageContext logMessCtxt, string message, System.Diagnostics.TraceEventType? eventType, DateTime? endTimeUTC, IDictionary<string, object> properties)
        {
            if (logMessCtxt == null)
            {
                return;
            }

            // The stopwatch is stopped before filtering, so the computed end time reflects the
            // moment of this call even when the entry is then dropped.
            var logStopTimeUTC = logMessCtxt.Stop();

            var logEntry = new LogEntry();
            // The filter check uses an empty LogEntry, so only the category and the default
            // severity are tested, not the severity set below. When this returns early, the begin
            // id is still removed from the thread's stack first.
            if (!CanLogMessage(logEntry, logMessCtxt.Category))
            {
                Internal.CurrentThread_LogMessageStack.Remove(logMessCtxt.Id);
                return;
            }
            // An explicit end time replaces the one computed from the begin timestamp plus elapsed
            // time.
            logEntry.TimeStamp = (endTimeUTC != null) ? endTimeUTC.Value : logStopTimeUTC;
            logEntry.Message = message.IsNullOrWhiteSpace() ? Constants.PropertyValues.LogMessageEnd_Message : message;
            logEntry.Categories.Add(logMessCtxt.Category);
            // When no severity is passed, the end entry reuses the begin's severity.
            if (eventType != null && (eventType.HasValue))
            {
                logEntry.Severity = eventType.Value;
            }
            else
            {
                logEntry.Severity = logMessCtxt.Severity;
            }
            // When no properties are given, the entry's existing ExtendedProperties is used as is,
            // and the system data is added to it below.
            if ((properties != null) && (properties.Count > 0))
            {
                logEntry.ExtendedProperties = new Dictionary<string, object>(properties);
            }

            // Remove
            Internal.CurrentThread_LogMessageStack.Remove(logMessCtxt.Id);

            // Add system data
            var logMessSystemData = new LogMessageSystemData(logMessCtxt.Id, null, MessageType.End, logMessCtxt.SubCategory, null, null, null);
            logEntry.ExtendedProperties["LogMessageSystemData"] = logMessSystemData;

            _QueueMessage(logEntry);
        }
        #endregion

        #region MessageQueue management
        /// <summary>
        /// Only enqueues and returns, so callers never wait for the library. A non-LogEntry
        /// argument is dropped silently.
        /// </summary>
        static private void _QueueMessage(object obj)
        {
            var logEntry = (obj as LogEntry);
            if (logEntry == null)
            {
                return;
            }

            m_messageQueue.Enqueue(logEntry);
        }

        static private void _CheckMessageQueueTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            LogEntry dequeuedLogEntry = null;
            // Keeps dequeuing until the queue is empty, so entries added during the drain are
            // written in the same pass.
            while (m_messageQueue.TryDequeue(out dequeuedLogEntry))
            {
                // Update extended properties
                var modExtendedProperties = new Dictionary<string, object>();
                if ((dequeuedLogEntry.ExtendedProperties != null) && (dequeuedLogEntry.ExtendedProperties.Count > 0))
                {
                    foreach (var extPropKey in dequeuedLogEntry.ExtendedProperties.Keys)
                    {
                        var extPropValue = dequeuedLogEntry.ExtendedProperties[extPropKey];
                        // Every non-null value not already wrapped, including the
                        // LogMessageSystemData record, is wrapped in PropertyValueObject. Null
                        // values and already-wrapped values are carried over unchanged.
                        if (extPropValue != null && !(extPropValue is PropertyValueObject || extPropValue is PropertyValueObjectComposite))
                        {
                            modExtendedProperties[extPropKey] = new PropertyValueObject(extPropValue);
                        }
                        else
                        {
                            // Already in serializable object format.
                            modExtendedProperties[extPropKey] = extPropValue;
                        }
                    }
                    dequeuedLogEntry.ExtendedProperties = modExtendedProperties;
                }
                // Written on the timer thread, not the caller's. A failure here is recorded and
                // draining carries on, so the restart below still happens.
                try
                {
                    Microsoft.Practices.EnterpriseLibrary.Logging.Logger.Write(dequeuedLogEntry);
                }
                catch (Exception ex)
                {
                    MessageDispatchService.LogMessage(ex.ToString(), LogFile);
                }
            }

            // Restarting here, after the queue is empty, is what produces the next tick 250 ms
            // later. Without this call, draining would stop after the first pass.
            m_checkMessageQueueTimer.Start();
        }
        #endregion
    }
}
