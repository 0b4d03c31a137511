/*
 * Queues diagnostic messages from the calling process and, on a timer thread, converts them and
 * forwards them over WCF to message reception services, to a message log file, or to both, as
 * DispatchType selects. Callers build an instance with CreateDispatch, then call SendMessage,
 * SendMessageBegin or SendMessageEnd. Each of these wraps its arguments in an internal message
 * object and enqueues it. About 250 ms after each drain, the timer handler empties the queue,
 * turns each item into a Message or MessageEnd with its user properties flattened to PropertyValue
 * entries, and sends it to every configured machine, rebuilding the channel and retrying on
 * failure. A static error log records exceptions, and the Utils namespace holds a registry that
 * maps types to functions rendering objects as display strings.
 */
using DataManagement.Common.Messaging.Utils;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.ServiceModel;
using MessageReceptionService;
using System.ServiceModel.Channels;

namespace DataManagement.Common.Messaging
{
    /// <summary>
    /// Owns the machine-to-channel maps, the outgoing queue, the message log writer and the
    /// one-shot timer, all set up by the private constructor.
    /// </summary>
    public class MessageDispatchService : IDisposable
    {
        #region SetupClientServiceChannel

        /// <summary>
        /// Keeps a list of Message reception client and keyed on the service machine name
        /// </summary>
        Dictionary<MessageReceptionServiceContext, IMessageReceptionService> m_ServiceMachine_to_MessageServiceChannel;

        /// <summary>
        /// Channel factory currently in use for each service machine
        /// </summary>
        Dictionary<MessageReceptionServiceContext, ChannelFactory<IMessageReceptionService>> m_ServiceMachine_to_ChannelFactory = new Dictionary<MessageReceptionServiceContext, ChannelFactory<IMessageReceptionService>>();

        /// <summary>
        /// DispatchType - Send to MessageReceptionService, otherwise save to a log file
        /// </summary>
        public enum DispatchType
        {
            ToReceptionService = 0,
            ToFile,
            /// <summary>
            /// Both the service sender and the file sender accept this value, so a message goes
            /// down both paths.
            /// </summary>
            ToReceptionServiceAndFile,
        }

        /// <summary>
        /// Created by the constructor whatever the dispatch type, but written to only when the type
        /// includes the file.
        /// </summary>
        private MessageLogWriter m_messageLogWriter;

        /// <summary>
        /// Wraps the private constructor so that construction failures come back through ex instead
        /// of being thrown: the result is null exactly when ex is set. For example, ToFile with a
        /// blank logMessagesFileName returns null, with ex holding the "Invalid log file"
        /// exception.
        /// </summary>
        public static MessageDispatchService CreateDispatch(ICollection<string> serviceMachines, string messagingSystemErrorLog, DispatchType dispatchType, string logMessagesFileName, OpenLogFileType logMessagesLogFileType, out Exception ex)
        {
            ex = null;
            MessageDispatchService obj = null;
            try
            {
                obj = new MessageDispatchService(serviceMachines, messagingSystemErrorLog, dispatchType, logMessagesFileName, logMessagesLogFileType);
            }
            catch (Exception exception)
            {
                ex = exception;
            }
            return obj;
        }

        /// <summary>
        /// Returns each context's Id, which is the raw string given at construction, including any
        /// ":port" and ",key" parts.
        /// </summary>
        private ICollection<string> ServiceMachines
        {
            get
            {
                List<string> machines = new List<string>();
                foreach (MessageReceptionServiceContext ctx in m_ServiceMachine_to_MessageServiceChannel.Keys)
                {
                    machines.Add(ctx.Id);
                }
                return machines;
            }
        }

        private string m_logMessagesFileName = String.Empty;

        /// <summary>
        /// Messages waiting to be dispatched when the timer elapses
        /// </summary>
        private ConcurrentQueue<InternalMessageBase> m_MessageQueue = new ConcurrentQueue<InternalMessageBase>();

        /// <summary>
        /// Runs one-shot (AutoReset false) and is started again only at the end of each drain, so
        /// handler runs do not overlap.
        /// </summary>
        System.Timers.Timer m_CheckMessageQueueTimer = new System.Timers.Timer();

        private MessageDispatchService(ICollection<string> serviceMachines, string messagingSystemErrorLog, DispatchType dispatchType, string logMessagesFileName, OpenLogFileType logMessagesLogFileType)
        {
            // Any dispatch type that writes a file needs a non-blank file name; for
            // ToReceptionService a blank name is accepted.
            if ((dispatchType != DispatchType.ToReceptionService) &&
                logMessagesFileName.IsNullOrWhiteSpace())
            {
                throw new Exception("MessageDispatchService - Invalid log file: " + logMessagesFileName);
            }
            DispatchSetting = dispatchType;
            LogFileName = logMessagesFileName;
            OpenLogFileSetting = logMessagesLogFileType;

            // The second argument is true only for OpenLogFileType.Append and false for New.
            m_messageLogWriter = new MessageLogWriter(logMessagesFileName, OpenLogFileSetting == OpenLogFileType.Append);

            // The error log writer is static, so each construction with a non-blank path replaces
            // the writer shared by every instance and by the static LogMessage overloads.
            if (!messagingSystemErrorLog.IsNullOrWhiteSpace())
            {
                m_messagingSystemErrorLogWriter = new LogWriter(messagingSystemErrorLog, true);
            }

            // The timer is started only if at least one channel was created or the messages also
            // go to a file. With ToReceptionService and a null or empty machine list, nothing
            // starts it and queued messages are not processed.
            if (this.SetUpClientChannelFactories(serviceMachines) || DispatchSetting != DispatchType.ToReceptionService)
            {
                m_CheckMessageQueueTimer.Elapsed += new System.Timers.ElapsedEventHandler(_CheckMessageQueueTimer_Elapsed);

                // The delay before the first drain and between the end of one drain and the start
                // of the next.
                m_CheckMessageQueueTimer.Interval = 250;
                m_CheckMessageQueueTimer.AutoReset = false;
                m_CheckMessageQueueTimer.Enabled = true;
            }
        }

        /// <summary>
        /// Combines the various "InternalMessage" call signatures into the final format
        /// </summary>
        /// <returns>The id of the queued message</returns>
        Guid _InternalMessage(Guid id, Guid? parentMessId, string processName, string component, string category, string message,
            int priority, TraceEventType severity, DateTime? startTime, ThreadInfo threadInfo, ThreadInfo parentThreadInfo, IDictionary<string, object> props, bool isBeginMessage)
        {            
            InternalMessage messageObj =
                new InternalMessage(id, parentMessId, processName, component, category, message, priority, severity, startTime, threadInfo, parentThreadInfo, new Dictionary<string, object>(props), isBeginMessage);

            _QueueMessage(messageObj);
                        
            return id;
        }        

        /// <returns>false if could not set up services</returns>
        private bool SetUpClientChannelFactories(ICollection<string> serviceMachines)
        {
            bool services = false;

            m_ServiceMachine_to_MessageServiceChannel = new Dictionary<MessageReceptionServiceContext, IMessageReceptionService>();
            if (serviceMachines != null && serviceMachines.Count > 0)
            {
                foreach (string service in serviceMachines)
                {
                    MessageReceptionServiceContext ctx = new MessageReceptionServiceContext(service);
                    m_ServiceMachine_to_MessageServiceChannel.Add(ctx, null);

                    if (SetUpClientChannelFactory(ctx) != null)
                    {
                        services = true;
                    }
                }
            }

            return services;
        }

        /// <returns>newly set client channel or null</returns>
        private IMessageReceptionService SetUpClientChannelFactory(MessageReceptionServiceContext serviceMachineCtxt)
        {
            IMessageReceptionService client = null;
            if (!m_ServiceMachine_to_MessageServiceChannel.ContainsKey(serviceMachineCtxt))
            {
                return client;
            }
            ChannelFactory<IMessageReceptionService> oldChannel;
            if (m_ServiceMachine_to_ChannelFactory.TryGetValue(serviceMachineCtxt, out oldChannel) && oldChannel != null)
            {
                oldChannel.Abort();
            }
            ChannelFactory<IMessageReceptionService> clientChannel = new ChannelFactory<IMessageReceptionService>(serviceMachineCtxt.Binding, serviceMachineCtxt.EndpointAddress);
            client = clientChannel.CreateChannel();
            m_ServiceMachine_to_ChannelFactory[serviceMachineCtxt] = clientChannel;
            m_ServiceMachine_to_MessageServiceChannel[serviceMachineCtxt] = client;

            return client;
        }

        #endregion

        #region Nested Classes

        /// <summary>
        /// Local classes holding the data of the calls; they are converted to Message and MessageEnd
        /// before going across the wire.
        /// </summary>
        private abstract class InternalMessageBase
        {
            /// <summary>
            /// Names names of the properties which are registered as system properties
            /// </summary>
            static List<string> m_systemPropNames = MessageSystemProperties.NamesList.ToList();
            /// <summary>
            /// Set once by the static constructor and shared by every message, so all messages from
            /// one process run carry the same ProcessInfo, including a single random Guid.
            /// </summary>
            static ProcessInfo m_processInfo;
            public static ProcessInfo Process { 
                get {
                    return m_processInfo;
                } 
            }

            public InternalMessageBase(Guid id)
            {
                Id = id;
            }

            /// <summary>
            /// Prefers the configured application name to the OS process name. If reading the pid
            /// or start time throws, they stay at -1 and DateTime.MinValue, so the type initializer
            /// does not fail on them.
            /// </summary>
            static InternalMessageBase()
            {
                System.Diagnostics.Process process = System.Diagnostics.Process.GetCurrentProcess();
                String pname = MessagingConfiguration.Instance().ApplicationName;
                if (pname.IsNullOrWhiteSpace())
                {
                    pname = process.ProcessName;
                }
                Int32 pid = -1;
                DateTime pstarttime = DateTime.MinValue;
                try
                {
                    pid = process.Id;
                    pstarttime = process.StartTime;
                }
                catch { }
                m_processInfo = new ProcessInfo(pid, Guid.NewGuid(), pname, Environment.MachineName, pstarttime);
            }

            /// <summary>
            /// Id of the message itself,
            /// ParentType is inferred from ParentId
            /// </summary>
            public Guid Id { get; set; }

            /// <summary>
            /// Dictionary of Key-Value items supplied by users, for their own diagnostic purposes and which are not core fields
            /// </summary>
            public Dictionary<string, object> Props { get; protected set; }

            /// <summary>
            /// Creates side table for showing debug output in message reception dialog
            /// which can now be stored in additional Fields. 
            /// </summary>
            protected Dictionary<string, PropertyValue> ConvertPropsToPropertyValueDict()
            {
                // Key rules: keys that equal a system property name in any case are dropped, and
                // null values become empty-string PropertyValues. Composite values become one
                // PropertyValue with an entry per sub-property, and a PropertyValueObject wrapping
                // a PropertyValue is used as is. Anything else is rendered through
                // PropertyValueObject.GetStrings. Example: {"severity": 3, "user": null} yields
                // only "user", with an empty value.
                Dictionary<string, PropertyValue> sideTable = new Dictionary<string, PropertyValue>();
                if (Props != null)
                {
                    foreach (KeyValuePair<string, object> kvp in Props)
                    {
                        if (m_systemPropNames.Contains(kvp.Key, StringComparer.InvariantCultureIgnoreCase))
                        {
                            //skip system prop which could be in Props list, otherwise you get a crash from the Dictionary class on the exception of duplicate keys.  
                            continue;
                        }
                        object obj = kvp.Value;
                        if (obj == null)
                        {
                            sideTable[kvp.Key] = new PropertyValue(string.Empty);
                            continue;
                        }
                        if (obj is PropertyValueObjectComposite)
                        {
                            PropertyValueObjectComposite composObj = obj as PropertyValueObjectComposite;
                            // Each sub-property is converted on its own and keeps its key, while
                            // the composite's ToStringObject becomes the top-level object value.
                            var propObjs = composObj.Properties();
                            var composSideTbl = new List<KeyValuePair<string, PropertyValue>>();
                            foreach (var propObj in propObjs)
                            {
                                if (propObj.Value == null)
                                {
                                    composSideTbl.Add(new KeyValuePair<string, PropertyValue>(propObj.Key, new PropertyValue(string.Empty)));
                                    continue;
                                }
                                PropertyValueObject propObjAux = propObj.Value;
                                if (propObjAux == null)
                                {
                                    propObjAux = new PropertyValueObject(propObj.Value);
                                }
                                var r = propObjAux.GetStrings();
                                composSideTbl.Add(new KeyValuePair<string, PropertyValue>(propObj.Key, new PropertyValue(r.ToStringObjectResult, r.ToStringResult, r.IsToStringResultAnError)));
                            }
                            sideTable.Add(kvp.Key, new PropertyValue(composObj.ToStringObject(), composSideTbl));
                            continue;
                        }
                        PropertyValue propVal = null;
                        var propValObj = obj as PropertyValueObject;
                        // A PropertyValue that is already wrapped passes through without calling
                        // GetStrings.
                        if (propValObj != null && propValObj.Object is PropertyValue)
                        {
                            propVal = propValObj.Object as PropertyValue;
                        }
                        else
                        {
                            if (propValObj == null)
                            {
                                propValObj = new PropertyValueObject(obj);
                            }
                            // GetStrings supplies the object form, the string form and a flag for
                            // whether producing the string failed; all three go into the
                            // PropertyValue.
                            var r = propValObj.GetStrings();
                            propVal = new PropertyValue(r.ToStringObjectResult, r.ToStringResult, r.IsToStringResultAnError);
                        }
                        sideTable.Add(kvp.Key, propVal);
                    }
                }
                return sideTable;
            }

            /// <summary>
            /// Returns the wire object, a Message or a MessageEnd; called from the timer thread.
            /// </summary>
            public abstract MessageBase ToMessage();
        }

        /// <summary>
        /// A fresh Guid is generated and not returned, so the caller never learns this message's
        /// id. A missing startTime becomes the current UTC time. A null props throws
        /// ArgumentNullException from the Dictionary constructor, before anything is queued.
        /// </summary>
        public void SendMessage(Guid? parentMessId, string processName, string category, string subCategory, string message,
            int priority, TraceEventType severity, DateTime? startTime, ThreadInfo threadInfo, ThreadInfo parentThreadInfo, IDictionary<string, object> props)
        {
            _InternalMessage(Guid.NewGuid(), parentMessId, processName, category, subCategory, message, priority, severity, (startTime == null || !startTime.HasValue) ? DateTime.UtcNow : startTime, threadInfo, parentThreadInfo, new Dictionary<string, object>(props), false);
        }

        /// <summary>
        /// The caller supplies the id and gets it back. The message is flagged as a begin message,
        /// which SendMessageEnd with the same id closes later.
        /// </summary>
        public Guid SendMessageBegin(Guid id, Guid? parentMessId, string processName, string category, string subCategory, string message,
            int priority, TraceEventType severity, DateTime? startTime, ThreadInfo threadInfo, ThreadInfo parentThreadInfo, IDictionary<string, object> props)
        {
            return _InternalMessage(id, parentMessId, processName, category, subCategory, message, priority, severity, (startTime == null || !startTime.HasValue) ? DateTime.UtcNow : startTime, threadInfo, parentThreadInfo, new Dictionary<string, object>(props), true);
        }

        /// <summary>
        /// Queues an end record for messageId. Category and severity may be null, and a missing
        /// endTime becomes the current UTC time. Begin and end records share one FIFO queue, so an
        /// end queued after its begin is sent after it.
        /// </summary>
        public void SendMessageEnd(Guid messageId, string category, TraceEventType? severity, DateTime? endTime, IDictionary<string, object> props)
        {
            InternalMessageEnd messageObj = new InternalMessageEnd
                (messageId, category, severity, (endTime == null || !endTime.HasValue) ? DateTime.UtcNow : endTime, new Dictionary<string, object>(props));

            _QueueMessage(messageObj);
        }

        /// <summary>
        /// Thread data as callers supply it; ToMessageThreadInfo converts it to the messaging
        /// namespace's ThreadInfo when the message is built.
        /// </summary>
        public class ThreadInfo
        {
            public ThreadInfo(Int32 threadId, Guid instanceId, string description, Int32 uiThreadId)
            {
                this.Id = threadId;
                this.InstanceId = instanceId;
                this.Description = description;
                this.UIThreadId = uiThreadId;
            }

            public Int32 Id { get; private set; }

            public Guid InstanceId { get; private set; }

            public String Description { get; private set; }

            public Int32 UIThreadId { get; private set; }

            public DataManagement.Common.Messaging.ThreadInfo ToMessageThreadInfo()
            {
                return new DataManagement.Common.Messaging.ThreadInfo(this.Id, this.InstanceId, this.Description, this.UIThreadId);
            }
        }

        /// <summary>
        /// Data for a plain or begin message; ToMessage pairs it with the shared process info.
        /// </summary>
        private class InternalMessage : InternalMessageBase
        {
            public InternalMessage(Guid id, Guid? parentMessId, string processName, string category, string subCategory, string message,
            int priority, TraceEventType severity, DateTime? startTime, ThreadInfo threadInfo, ThreadInfo parentThreadInfo, Dictionary<string, object> props, bool isBeginMessage)
                : base(id)
            {
                this.ParentId = parentMessId;
                this.ProcessName = processName;
                this.ThreadInfo = threadInfo;
                this.ParentThreadInfo = parentThreadInfo;
                this.Category = category;
                this.SubCategory = subCategory;
                this.DisplayMessage = message;
                this.Priority = priority;
                this.Severity = severity;
                this.StartTime = startTime;
                this.Props = props;
                this.IsBeginMessage = isBeginMessage;
                this.Message = null;
            }

            Guid? ParentId { get; set; }

            string ProcessName { get; set; }

            ThreadInfo ThreadInfo { get; set; }

            ThreadInfo ParentThreadInfo { get; set; }

            string Category { get; set; }

            string SubCategory { get; set; }

            string DisplayMessage { get; set; }

            Int32 Priority { get; set; }

            TraceEventType Severity { get; set; }

            public DateTime? StartTime { get; internal set; }            

            Boolean IsBeginMessage { get; set; }

            /// <summary>
            /// Cache for ToMessage, null until the first conversion.
            /// </summary>
            Message Message { get; set; }

            public override MessageBase ToMessage()
            {
                // Conversion runs only once, and later calls return the cached Message even if
                // Props has changed since. A null ThreadInfo or ParentThreadInfo is passed on as
                // null.
                if (this.Message == null)
                {
                    var sideTable = this.ConvertPropsToPropertyValueDict();

                    this.Message = new Message(Process, ProcessName, Id, ParentId, Category, SubCategory, DisplayMessage, Priority, Severity, StartTime,
                        ThreadInfo == null ? null : this.ThreadInfo.ToMessageThreadInfo(),
                        ParentThreadInfo == null ? null : ParentThreadInfo.ToMessageThreadInfo(),
                        sideTable, IsBeginMessage);
                }

                return this.Message;
            }
        }

        /// <summary>
        /// Data for an end record: the id of the message being closed, category, severity, end time
        /// and props, plus the shared process info.
        /// </summary>
        private class InternalMessageEnd : InternalMessageBase
        {
            public InternalMessageEnd(Guid messageId, string category, TraceEventType? severity, DateTime? endTime, Dictionary<string, object> props)
                : base(messageId)
            {
                this.Category = category;
                this.Severity = severity;
                this.EndTime = endTime;
                this.Props = props;
                this.Message = null;
            }

            public string Category { get; set; }

            public TraceEventType? Severity { get; set; }
            public DateTime? EndTime { get; set; }

            MessageEnd Message { get; set; }

            public override MessageBase ToMessage()
            {
                if (this.Message == null)
                {
                    var sideTable = this.ConvertPropsToPropertyValueDict();

                    this.Message = new MessageEnd(Process, Id, Category, Severity, EndTime, sideTable);
                }

                return this.Message;
            }
        }

        /// <summary>
        /// We make a wrapper to our ChannelFactory, and a wrapper for machine information
        /// </summary>
        private class MessageReceptionServiceContext
        {
            /// <summary>
            /// Parses a string of the form machine[:port][,key], where port and key default to the
            /// service's constants. Example: "srv01:9000,abc" gives Machine "srv01", Port "9000"
            /// and key "abc". "srv01,abc" keeps the default port. ":9000", "." or this computer's
            /// name select a local named pipe. Id always keeps the whole original string.
            /// </summary>
            public MessageReceptionServiceContext(string serviceMachine)
            {
                this.Id = serviceMachine;
                this.Machine = serviceMachine;
                this.CommunicationKey = MessageReceptionService.MessageReceptionService.DefaultCommunicationKey;
                this.Port = MessageReceptionService.MessageReceptionService.DefaultPort.ToString();
                // The colon separates host from port. Anything after a comma in the port part is
                // the key, so it is cut off here and handled below.
                if (this.Machine.Contains(':'))
                {
                    var values = this.Machine.Split(':');
                    this.Machine = values[0];
                    if (values.Length > 1 && !values[1].IsNullOrWhiteSpace())
                    {
                        this.Port = values[1];
                        if (this.Port.Contains(','))
                        {
                            var values2 = this.Port.Split(',');
                            this.Port = values2[0];
                        }
                    }
                }
                // The comma test runs on the original string, so the key is found whether or not a
                // port was given.
                if (serviceMachine.Contains(','))
                {
                    this.Machine = this.Machine.Split(',')[0];
                    var values = serviceMachine.Split(',');
                    if (values.Length > 1 && !values[1].IsNullOrWhiteSpace())
                    {
                        this.CommunicationKey = values[1];
                    }
                }

                bool isPipe = false;

                // A blank host, ".", or this computer's name (ignoring case) counts as local.
                if (this.Machine.IsNullOrWhiteSpace()
                    || String.Compare(this.Machine, ".", true) == 0
                    || String.Compare(this.Machine, Environment.MachineName, true) == 0)
                {
                    isPipe = true;
                }

                if (isPipe)
                {
                    var uri = new Uri(string.Format(@"net.pipe://{0}/{1}/MessageReceptionService/{2}", @"localhost", this.Port, this.CommunicationKey));
                    this.EndpointAddress = new EndpointAddress(uri);
                    NetNamedPipeBinding binding = new NetNamedPipeBinding();

                    #region Increase buffer size 

                    // Increase the string content limit
                    binding.ReaderQuotas.MaxStringContentLength = 2000000;

                    // Increase the maximum message size to 2Mb
                    binding.MaxReceivedMessageSize = 2000000;
                    // With buffered transfer, WCF requires MaxBufferSize to equal
                    // MaxReceivedMessageSize, so both get the same 2,000,000 bytes.
                    binding.MaxBufferSize = 2000000;
                    binding.MaxBufferPoolSize = 2000000;

                    #endregion
                    this.Binding = binding;
                }
                else
                {
                    var uri = new Uri(string.Format(@"net.tcp://{0}:{1}/MessageReceptionService/{2}", this.Machine, this.Port, this.CommunicationKey));
                    this.EndpointAddress = new EndpointAddress(uri);
                    NetTcpBinding binding = new NetTcpBinding();
                    binding.Security.Mode = SecurityMode.None;
                    
                    #region Increase buffer size 

                    // Increase the string content limit
                    binding.ReaderQuotas.MaxStringContentLength = 2000000;

                    // Increase the maximum message size to 2Mb
                    binding.MaxReceivedMessageSize = 2000000;
                    binding.MaxBufferSize = 2000000;
                    binding.MaxBufferPoolSize = 2000000;

                    #endregion
                    this.Binding = binding;
                }
            }

            public Binding Binding { get; private set; }

            public EndpointAddress EndpointAddress { get; private set; }

            public string Id { get; private set; }

            public string Machine { get; private set; }

            public string Port { get; private set; }

            public string CommunicationKey { get; private set; }

            /// <summary>
            /// Identity is the full original string (Id) compared ignoring case; Machine, Port and
            /// key take no part. This is what makes the context usable as a dictionary key.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (!(obj is MessageReceptionServiceContext))
                {
                    return false;
                }
                MessageReceptionServiceContext ctx = (MessageReceptionServiceContext)obj;
                return this.Id.Equals(ctx.Id, StringComparison.OrdinalIgnoreCase);
            }
            public override int GetHashCode()
            {
                return this.Id.GetHashCode();
            }
        }
        #endregion

        #region Public Definitions
        /// <summary>
        /// Exposes the per-process info built by InternalMessageBase's static constructor; the
        /// first access runs that constructor.
        /// </summary>
        public static ProcessInfo ProcessInfo { get { return InternalMessageBase.Process; } }

        public DispatchType DispatchSetting { get; private set; }
        public String LogFileName { get; private set; }
        public OpenLogFileType OpenLogFileSetting { get; private set; }
        #endregion Public Definitions


        /// <summary>
        /// Keep an open message log file
        /// </summary>
        public enum OpenLogFileType
        {
            New = 0,
            Append
        }

        /// <summary>
        /// Writes to the shared error log if one was configured; otherwise the text is dropped.
        /// Blank text is ignored.
        /// </summary>
        public static void LogMessage(string errorStr)
        {
            if (errorStr.IsNullOrWhiteSpace())
            {
                return;
            }

            if (m_messagingSystemErrorLogWriter != null)
            {
                LogMessage(m_messagingSystemErrorLogWriter, errorStr);
            }
        }
        /// <summary>
        /// If errorFileName is the shared error log's file (ignoring case), the shared writer is
        /// reused. Otherwise a LogWriter is opened for this one entry and disposed at once. Blank
        /// text or a blank file name is ignored.
        /// </summary>
        public static void LogMessage(string errorStr, string errorFileName)
        {
            if (errorFileName.IsNullOrWhiteSpace() || errorStr.IsNullOrWhiteSpace())
            {
                return;
            }
            if (m_messagingSystemErrorLogWriter != null && !m_messagingSystemErrorLogWriter.FileName.IsNullOrWhiteSpace() && m_messagingSystemErrorLogWriter.FileName.Equals(errorFileName, StringComparison.InvariantCultureIgnoreCase))
            {
                LogMessage(errorStr);
                return;
            }
            else
            {
                using (var writer = new LogWriter(errorFileName, true))
                {
                    LogMessage(writer, errorStr);
                }
            }
        }
        /// <summary>
        /// Entry format: "[local time]", a newline, the text, then a newline, before WriteLine ends
        /// the line.
        /// </summary>
        private static void LogMessage(LogWriter writer, string errorStr)
        {
            string strLine = ("[" + DateTime.Now + "]" + Environment.NewLine + errorStr) + Environment.NewLine;
            writer.WriteLine(strLine);
        }
        /// <summary>
        /// Closes the message log writer; the static error log writer is shared and stays open.
        /// </summary>
        public void Dispose()
        {
            if (m_messageLogWriter != null)
            {
                m_messageLogWriter.Close();
            }
        }


        /// <summary>
        /// Null items are ignored. This only enqueues; sending happens on the timer thread.
        /// </summary>
        private void _QueueMessage(InternalMessageBase messObj)
        {
            if (messObj == null)
            {
                return;
            }
            m_MessageQueue.Enqueue(messObj);
        }

        /// <summary>
        /// Drains the queue, including items added while it runs. Each item is converted, sent to
        /// the services, then written to the file. An exception for one item is logged and the loop
        /// goes on. The finally block starts the one-shot timer again even if the loop itself
        /// throws.
        /// </summary>
        void _CheckMessageQueueTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            InternalMessageBase messObj = null;
            try
            {
                while (m_MessageQueue.TryDequeue(out messObj))
                {
                    try
                    {
                        MessageBase messBase = messObj.ToMessage();
                        _SendMessageToReceptionServices(messBase);
                        _SendMessageToLogFile(messBase);
                    }
                    catch (Exception ex)
                    {
                        LogMessage(ex.ToString());
                    }
                }
            }
            finally
            {
                m_CheckMessageQueueTimer.Start();
            }
        }

        /// <summary>
        /// Reads keys by index rather than holding one enumerator across the loop, because the loop
        /// body can assign a new channel to the current key. Each machine is tried in turn, and one
        /// machine's result does not affect the others.
        /// </summary>
        private void _SendMessageToReceptionServices(MessageBase messBase)
        {
            if ((DispatchSetting != DispatchType.ToReceptionService) &&
                (DispatchSetting != DispatchType.ToReceptionServiceAndFile))
            {
                return;
            }

            for (int idx = 0; idx < m_ServiceMachine_to_MessageServiceChannel.Count; ++idx)
            {
                var key = m_ServiceMachine_to_MessageServiceChannel.Keys.ElementAt(idx);
                var client = m_ServiceMachine_to_MessageServiceChannel[key];
                _SendMessageToReceptionService(key, client, messBase);
            }         
        }

        /// <summary>
        /// Tries the current channel; on failure it rebuilds the channel and tries once more. If
        /// that also fails with a FaultException, or with an exception whose inner exception is a
        /// QuotaExceededException, Props is replaced by a single MessageError entry and the message
        /// goes out a third time on another new channel. The Props change is made on the shared
        /// MessageBase, so the file log written next also sees the reduced props.
        /// </summary>
        private bool _SendMessageToReceptionService(MessageReceptionServiceContext serviceMachineCtxt, IMessageReceptionService service, MessageBase messBase)
        {
            if ((DispatchSetting != DispatchType.ToReceptionService) &&
                (DispatchSetting != DispatchType.ToReceptionServiceAndFile))
            {
                return false;
            }

            bool ret = false;

            var client = service;
            Exception ex = null;
            if (_TrySendMessageToReceptionService(client, messBase, out ex))
            {
                ret = true;
            }
            else
            {
                client = SetUpClientChannelFactory(serviceMachineCtxt);
                ret = _TrySendMessageToReceptionService(client, messBase, out ex);
                if (!ret && ex != null)
                {
                    if ((ex.InnerException != null && ex.InnerException is QuotaExceededException)
                        || ex is FaultException)
                    {
                        //NOTE: faults are typically caused by serialization errors
                        messBase.Props.Clear();
                        messBase.Props.Add("MessageError", new PropertyValue(ex.GetType().Name, ex.ToString(), false));
                        client = SetUpClientChannelFactory(serviceMachineCtxt);
                        if (client != null)
                        {
                            ret = _TrySendMessageToReceptionService(client, messBase, out ex);
                        }
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Writes only for ToFile or ToReceptionServiceAndFile, and only when a writer exists.
        /// </summary>
        private bool _SendMessageToLogFile(MessageBase messBase)
        {
            if ((DispatchSetting != DispatchType.ToFile) &&
                (DispatchSetting != DispatchType.ToReceptionServiceAndFile))
            {
                return false;
            }

            if (m_messageLogWriter == null)
            {
                return false;
            }
            m_messageLogWriter.Write(messBase);
            return false;
        }

        /// <summary>
        /// Chooses the call by runtime type: a Message goes to ReceiveMessage and a MessageEnd to
        /// ReceiveMessageEnd; any other MessageBase is not sent. A null service returns false with
        /// ex null. Exceptions are logged to the error log and handed back through ex.
        /// </summary>
        private bool _TrySendMessageToReceptionService(IMessageReceptionService service, MessageBase messBase, out Exception ex)
        {
            ex = null;
            if (service == null)
            {
                return false;
            }

            bool ret = true;
            try
            {
                if (messBase is Message)
                {
                    service.ReceiveMessage(messBase as Message);
                }
                else if (messBase is MessageEnd)
                {
                    service.ReceiveMessageEnd(messBase as MessageEnd);
                }
            }
            catch (EndpointNotFoundException endptEx)
            {
                ex = endptEx;
                //Logging service is not running
                LogMessage(endptEx.ToString());
            }
            catch (Exception exception)
            {
                ex = exception;
                ret = false;

                LogMessage(ex.ToString());
            }
            return ret;
        }

        /// <summary>
        /// Log Error messages to a dedicated file
        /// </summary>
        static LogWriter m_messagingSystemErrorLogWriter;
    }
}

namespace DataManagement.Common.Messaging.Utils
{
    #region Serialization of user objects to string for Display inside Messages

    /// <summary>
    /// Allows registered external users' data structures to be diplayed in the receiver log as a string value, giving 
    /// a close-to-original "ToString" as display.
    /// </summary>
    public class PropertyValueObjectSerializerManager
    {
        /// <summary>
        /// Created lazily by Instance(), which also registers the default serializers.
        /// </summary>
        private static PropertyValueObjectSerializerManager m_instance;

        private PropertyValueObjectSerializerManager()
        { }

        /// <summary>
        /// The first call creates the single instance and registers DataContract serialization for
        /// MessageBase and ViewConfiguration, and Exception.ToString for Exception. Since
        /// RegisterSerializer overwrites, callers can replace these defaults later.
        /// </summary>
        public static PropertyValueObjectSerializerManager Instance()
        {
            if (m_instance == null)
            {
                m_instance = new PropertyValueObjectSerializerManager();
                m_instance.RegisterSerializer(typeof(MessageBase), m_instance.SerializeDataContract);
                m_instance.RegisterSerializer(typeof(ViewConfiguration), m_instance.SerializeDataContract);

                m_instance.RegisterSerializer(typeof(Exception), m_instance.SerializeException);
            }
            return m_instance;
        }

        /// <summary>
        /// Keyed by exact type; SerializeObject walks base types to find a match.
        /// </summary>
        Dictionary<Type, Func<object, string>> m_registeredSerializers = new Dictionary<Type, Func<object, string>>();

        /// <summary>
        /// Walks from the runtime type up the BaseType chain and uses the first registered
        /// serializer it finds; interfaces are not checked. Example: an ArgumentNullException
        /// checks ArgumentNullException, ArgumentException and SystemException, then matches the
        /// Exception entry. Returns false with an empty result for null, or when no type in the
        /// chain up to object is registered.
        /// </summary>
        public bool SerializeObject(object obj, out string result)
        {
            result = string.Empty;

            if (obj == null)
            {
                return false;
            }

            Type objType = obj.GetType();

            bool ret = false;
            while (objType != null)
            {
                if (m_registeredSerializers.ContainsKey(objType))
                {
                    result = m_registeredSerializers[objType](obj);                    
                    ret = true;
                    break;
                }
                else
                {
                    //if exact match (registered type > object's type) was not found, we try the parent match (registered type <= object's type)
                    //since this is what messaging system wants            
                    objType = objType.BaseType;
                }
            }
            return ret;
        }

        /// <summary>
        /// Registers a serializer which displays objects of the given type (and derived types) as a string
        /// </summary>    
        public bool RegisterSerializer(Type t, Func<object, string> func)
        {
            if (t == null)
            {
                return false;
            }
            m_registeredSerializers[t] = func;
            return true;
        }
        /// <summary>
        /// Returns false for a null type or one that has no entry; derived-type lookups that
        /// matched through this type stop matching.
        /// </summary>
        public bool UnRegisterSerializer(Type t)
        {
            if (t == null)
            {
                return false;
            }
            if (!m_registeredSerializers.ContainsKey(t))
            {
                return false;
            }
            m_registeredSerializers.Remove(t);
            return true;
        }
        /// <summary>
        /// Checks the exact type only, with no base-type walk, so it can return false for a type
        /// that SerializeObject would still handle.
        /// </summary>
        public bool RegisteredSerializerExsists(Type t)
        {
            if (t == null)
            {
                return false;
            }
            return m_registeredSerializers.ContainsKey(t);
        }

        /// <summary>
        /// Serializes an object to a string, using a registered serializer if there is one, otherwise XML serialization
        /// </summary>
        public static bool SerializeObjectToString(object obj, out string result)
        {
            result = string.Empty;
            if (obj == null)
            {
                return false;
            }
            if (Instance().SerializeObject(obj, out result))
            {
                return true;
            }

            bool ret = false;
            try
            {                
                System.Xml.Serialization.XmlSerializer objSer = new System.Xml.Serialization.XmlSerializer(obj.GetType());
                var emptyNamespaces = new System.Xml.Serialization.XmlSerializerNamespaces();
                // Mapping the empty prefix to the empty namespace stops XmlSerializer from adding
                // its default xsi and xsd namespace declarations.
                emptyNamespaces.Add(string.Empty, string.Empty);
                var xmlSettings = new System.Xml.XmlWriterSettings();
                xmlSettings.OmitXmlDeclaration = true;
                xmlSettings.Indent = true;
                using (StringWriter sw = new StringWriter())                
                {
                    using (var xw = System.Xml.XmlWriter.Create(sw, xmlSettings))        
                    {               
                        objSer.Serialize(xw, obj, emptyNamespaces);
                    }
                    result = sw.ToString();

                    var lengthLimit = MessagingConfiguration.Instance().SerializePropertiesMaxLength;
                    if (result.Length > lengthLimit)
                    {
                        result = result.Substring(0, lengthLimit) + " (trimmed to first " + lengthLimit + " chars)";
                    }
                }
                ret = true;
            }
            catch (Exception ex)
            {
                ret = true;
                result = ex.ToString();
            }
            return ret;
        }

        /// <summary>
        /// A null or non-Exception argument gives an empty string; otherwise Exception.ToString
        /// gives the type, message, inner exceptions and stack trace.
        /// </summary>
        private string SerializeException(object ex)
        {
            if (ex == null || !(ex is Exception))
            {
                return string.Empty;
            }
            return ex.ToString();
        }

        /// <summary>
        /// Serializes with a DataContractSerializer for the runtime type into indented XML.
        /// Exceptions from WriteObject are not caught here, so they reach the caller of
        /// SerializeObject.
        /// </summary>
        private string SerializeDataContract(object dataContractObj)
        {
            if (dataContractObj == null)
                return string.Empty;

            string xml = string.Empty;

            System.Runtime.Serialization.DataContractSerializer dcSer = new System.Runtime.Serialization.DataContractSerializer(dataContractObj.GetType());

            using (StringWriter sw = new StringWriter())
            using (System.Xml.XmlTextWriter xw = new System.Xml.XmlTextWriter(sw))
            {
                xw.Formatting = System.Xml.Formatting.Indented;

                dcSer.WriteObject(xw, dataContractObj);

                // Flushes before reading the StringWriter so that output still buffered in the XML
                // writer is included.
                xw.Flush();

                xml = sw.ToString();
            }

            return xml;
        }
    }

    #endregion
}
