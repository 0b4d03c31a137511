using System;
using System.Collections.Generic;
using System.Web;

namespace DataManagement.Common.Logging.Internal
{
    /// <summary>
    /// The "ClientLogProps" HTTP header that a logging client adds to a web service request: the
    /// client's log message id (the parent of the server's entries), application and machine.
    /// </summary>
    internal class LogClientHttpHeader
    {
        public const string Name = "ClientLogProps";

        public Guid? ParentMessageId { get; private set; }
        public string Application { get; private set; }
        public string Machine { get; private set; }

        public static string HttpHeader(Guid parentMessageId, string application, string machine)
        {
            return "ParentMessageId=" + parentMessageId + ";Application=" + application + ";Machine=" + machine;
        }

        /// <summary>
        /// Null when the current request carries no such header.
        /// </summary>
        public static LogClientHttpHeader Parse(HttpContext context)
        {
            var values = HeaderValues.Parse(context.Request.Headers[Name]);
            if (values == null)
            {
                return null;
            }
            var header = new LogClientHttpHeader();
            Guid parentId;
            if (Guid.TryParse(values.Get("ParentMessageId"), out parentId) && parentId != Guid.Empty)
            {
                header.ParentMessageId = parentId;
            }
            header.Application = values.Get("Application");
            header.Machine = values.Get("Machine");
            return header;
        }
    }

    /// <summary>
    /// The "ServerLogProps" HTTP header that a logging web service returns: the ticks it spent on
    /// deserializing the request, running the method, serializing the response (-1 when not yet
    /// known) and logging.
    /// </summary>
    internal class LogServerHttpHeader
    {
        public long DeSerializationTicks { get; private set; }
        public long ExecutionTicks { get; private set; }
        public long SerializationTicks { get; private set; }
        public long LoggingOverheadTicks { get; private set; }

        /// <summary>
        /// The server's whole time; an unknown serialization time counts as 0.
        /// </summary>
        public long TotalTicks
        {
            get { return DeSerializationTicks + ExecutionTicks + Math.Max(SerializationTicks, 0) + LoggingOverheadTicks; }
        }

        public static string HttpHeader(long deserializationTicks, long executionTicks, long serializationTicks, long loggingOverheadTicks)
        {
            return "DeSerialization=" + deserializationTicks + ";Execution=" + executionTicks + ";Serialization=" + serializationTicks + ";LoggingOverhead=" + loggingOverheadTicks;
        }

        /// <summary>
        /// Null when the value is empty.
        /// </summary>
        public static LogServerHttpHeader Parse(string headerValue)
        {
            var values = HeaderValues.Parse(headerValue);
            if (values == null)
            {
                return null;
            }
            return new LogServerHttpHeader
            {
                DeSerializationTicks = values.GetTicks("DeSerialization"),
                ExecutionTicks = values.GetTicks("Execution"),
                SerializationTicks = values.GetTicks("Serialization"),
                LoggingOverheadTicks = values.GetTicks("LoggingOverhead"),
            };
        }
    }

    /// <summary>
    /// "name=value;name=value" pairs of the two headers.
    /// </summary>
    internal class HeaderValues : Dictionary<string, string>
    {
        public static HeaderValues Parse(string headerValue)
        {
            if (string.IsNullOrWhiteSpace(headerValue))
            {
                return null;
            }
            var values = new HeaderValues();
            foreach (var pair in headerValue.Split(';'))
            {
                int index = pair.IndexOf('=');
                if (index > 0)
                {
                    values[pair.Substring(0, index).Trim()] = pair.Substring(index + 1);
                }
            }
            return values;
        }

        public string Get(string name)
        {
            string value;
            return TryGetValue(name, out value) ? value : null;
        }

        public long GetTicks(string name)
        {
            long ticks;
            return long.TryParse(Get(name), out ticks) ? ticks : 0;
        }
    }
}
