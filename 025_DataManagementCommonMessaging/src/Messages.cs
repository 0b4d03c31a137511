using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace DataManagement.Common.Messaging
{
    /// <summary>
    /// What travels to a message reception service or into a message log file: a Message (a
    /// single entry or the begin of a block) or a MessageEnd (the end of a block). Props holds the
    /// user properties, already turned into display strings.
    /// </summary>
    [DataContract]
    [KnownType(typeof(Message))]
    [KnownType(typeof(MessageEnd))]
    public abstract class MessageBase
    {
        protected MessageBase(ProcessInfo process, Guid id, string category, Dictionary<string, PropertyValue> props)
        {
            Process = process;
            Id = id;
            Category = category;
            Props = props ?? new Dictionary<string, PropertyValue>();
        }

        [DataMember]
        public ProcessInfo Process { get; private set; }

        [DataMember]
        public Guid Id { get; private set; }

        [DataMember]
        public string Category { get; private set; }

        [DataMember]
        public Dictionary<string, PropertyValue> Props { get; private set; }
    }

    [DataContract]
    public class Message : MessageBase
    {
        public Message(ProcessInfo process, string processName, Guid id, Guid? parentId, string category, string subCategory, string displayMessage,
            int priority, TraceEventType severity, DateTime? startTime, ThreadInfo threadInfo, ThreadInfo parentThreadInfo,
            Dictionary<string, PropertyValue> props, bool isBeginMessage)
            : base(process, id, category, props)
        {
            ProcessName = processName;
            ParentId = parentId;
            SubCategory = subCategory;
            DisplayMessage = displayMessage;
            Priority = priority;
            Severity = severity;
            StartTime = startTime;
            ThreadInfo = threadInfo;
            ParentThreadInfo = parentThreadInfo;
            IsBeginMessage = isBeginMessage;
        }

        /// <summary>
        /// The process name the message was first logged under, when it was passed on from
        /// another process; empty for messages of this process.
        /// </summary>
        [DataMember]
        public string ProcessName { get; private set; }

        [DataMember]
        public Guid? ParentId { get; private set; }

        [DataMember]
        public string SubCategory { get; private set; }

        [DataMember]
        public string DisplayMessage { get; private set; }

        [DataMember]
        public int Priority { get; private set; }

        [DataMember]
        public TraceEventType Severity { get; private set; }

        [DataMember]
        public DateTime? StartTime { get; private set; }

        [DataMember]
        public ThreadInfo ThreadInfo { get; private set; }

        [DataMember]
        public ThreadInfo ParentThreadInfo { get; private set; }

        /// <summary>
        /// True when this message opens a block that a MessageEnd with the same Id closes.
        /// </summary>
        [DataMember]
        public bool IsBeginMessage { get; private set; }
    }

    [DataContract]
    public class MessageEnd : MessageBase
    {
        /// <summary>
        /// A null severity keeps the default, Information.
        /// </summary>
        public MessageEnd(ProcessInfo process, Guid id, string category, TraceEventType? severity, DateTime? endTime, Dictionary<string, PropertyValue> props)
            : base(process, id, category, props)
        {
            Severity = severity ?? TraceEventType.Information;
            EndTime = endTime;
        }

        [DataMember]
        public TraceEventType Severity { get; private set; }

        [DataMember]
        public DateTime? EndTime { get; private set; }
    }

    [DataContract]
    public class ProcessInfo
    {
        public ProcessInfo(int id, Guid instanceId, string name, string machine, DateTime startTime)
        {
            Id = id;
            InstanceId = instanceId;
            Name = name;
            Machine = machine;
            StartTime = startTime;
        }

        [DataMember]
        public int Id { get; private set; }

        [DataMember]
        public Guid InstanceId { get; private set; }

        [DataMember]
        public string Name { get; private set; }

        [DataMember]
        public string Machine { get; private set; }

        [DataMember]
        public DateTime StartTime { get; private set; }
    }

    /// <summary>
    /// The managed thread a message was logged on; UIThreadId is the process's user interface
    /// thread, so a receiver can tell UI work apart.
    /// </summary>
    [DataContract]
    [Serializable]
    public class ThreadInfo
    {
        public ThreadInfo(int id, Guid instanceId, string description, int uiThreadId)
        {
            Id = id;
            InstanceId = instanceId;
            Description = description;
            UIThreadId = uiThreadId;
        }

        [DataMember]
        public int Id { get; private set; }

        [DataMember]
        public Guid InstanceId { get; private set; }

        [DataMember]
        public string Description { get; private set; }

        [DataMember]
        public int UIThreadId { get; private set; }
    }
}
