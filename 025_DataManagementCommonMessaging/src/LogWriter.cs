using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using DataManagement.Common.Messaging.Utils;

namespace DataManagement.Common.Messaging
{
    /// <summary>
    /// A text file that lines are appended to, flushed after each line. A blank file name makes a
    /// writer that writes nothing. The file is opened at once, so with append false it starts
    /// empty, and it stays readable by others while open.
    /// </summary>
    public class LogWriter : IDisposable
    {
        private StreamWriter m_writer;
        private readonly object m_lock = new object();

        public LogWriter(string fileName, bool append)
        {
            FileName = fileName;
            if (!fileName.IsNullOrWhiteSpace())
            {
                var stream = new FileStream(fileName, append ? FileMode.Append : FileMode.Create, FileAccess.Write, FileShare.ReadWrite | FileShare.Delete);
                m_writer = new StreamWriter(stream, new UTF8Encoding(false)) { AutoFlush = true };
            }
        }

        public string FileName { get; private set; }

        public void WriteLine(string line)
        {
            lock (m_lock)
            {
                if (m_writer != null)
                {
                    m_writer.WriteLine(line);
                }
            }
        }

        public void Close()
        {
            lock (m_lock)
            {
                if (m_writer != null)
                {
                    m_writer.Dispose();
                    m_writer = null;
                }
            }
        }

        public void Dispose()
        {
            Close();
        }
    }

    /// <summary>
    /// Writes each message as one line: time, kind (Message, Begin or End), severity,
    /// category/subcategory, text, ids, process and the properties.
    /// </summary>
    public class MessageLogWriter : LogWriter
    {
        public MessageLogWriter(string fileName, bool append)
            : base(fileName, append)
        {
        }

        public void Write(MessageBase messageBase)
        {
            WriteLine(Format(messageBase));
        }

        public static string Format(MessageBase messageBase)
        {
            var sb = new StringBuilder();
            var message = messageBase as Message;
            var messageEnd = messageBase as MessageEnd;
            if (message != null)
            {
                sb.AppendFormat("[{0:o}] {1} {2} {3}/{4} \"{5}\" Id={6}", message.StartTime, message.IsBeginMessage ? "Begin" : "Message",
                    message.Severity, message.Category, message.SubCategory, message.DisplayMessage, message.Id);
                if (message.ParentId != null)
                {
                    sb.Append(" ParentId=" + message.ParentId);
                }
            }
            else if (messageEnd != null)
            {
                sb.AppendFormat("[{0:o}] End {1} {2} Id={3}", messageEnd.EndTime, messageEnd.Severity, messageEnd.Category, messageEnd.Id);
            }
            if (messageBase.Process != null)
            {
                sb.AppendFormat(" Process={0}@{1}", messageBase.Process.Name, messageBase.Process.Machine);
            }
            foreach (KeyValuePair<string, PropertyValue> kv in messageBase.Props)
            {
                sb.AppendFormat(" | {0}={1}", kv.Key, kv.Value);
            }
            return sb.ToString();
        }
    }
}
