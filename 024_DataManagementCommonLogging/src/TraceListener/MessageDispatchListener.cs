/*
 * Forwards Enterprise Library log entries to a MessageDispatchService, turning each LogEntry into
 * a normal, begin or end message. The service is built lazily by GetMessageDispatchService from
 * the listener's configuration attributes. TraceData and Close both go through that method, so
 * whichever runs first performs the one-time setup. TraceData takes process name, message ids,
 * sub-category, message type and thread details from a LogMessageSystemData object carried in the
 * entry's extended properties. It strips that entry before passing the remaining properties on,
 * and Close disposes the service.
 */
using System;
using System.Collections.Generic;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Common.Utility;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Microsoft.Practices.EnterpriseLibrary.Logging.Configuration;
using DataManagement.Common.Messaging;
using System.Diagnostics;
using DataManagement.Common.Logging.Utils;
using DataManagement.Common.Messaging.Utils;

namespace DataManagement.Common.Logging.TraceListener
{
  [ConfigurationElementType(typeof(CustomTraceListenerData))]
  public class MessageDispatchListener : System.Diagnostics.TraceListener
  {
    /// <summary>
    /// Names of the configuration attributes read by GetMessageDispatchService; only the
    /// destination one is required.
    /// </summary>
    private class Constants
    {
      public const string DispatchDestination_CfgAttribute = "dispatchDestination";
      public const string DispatchLogFileName_CfgAttribute = "dispatchLogFileName";
      public const string DispatchLogFileCreation_CfgAttribute = "dispatchLogFileCreation";
    }

    /// <summary>
    /// Stays null until setup succeeds; if setup fails it stays null, and callers skip their work.
    /// </summary>
    private MessageDispatchService m_messageDispatchService;
    /// <summary>
    /// Set before the setup attempt, so setup is tried at most once even when it fails.
    /// </summary>
    private bool m_initializedMessageDispatchService = false;

    public MessageDispatchListener()
    {
    }

    /// <summary>
    /// Obtaining the service here can itself run the one-time setup before it is disposed.
    /// </summary>
    public override void Close()
    {
      var svc = GetMessageDispatchService();
      if (svc == null)
        return;

      svc.Dispose();

      base.Close();
    }

    /// <summary>
    /// Plain text writes are dropped; only structured LogEntry objects passed to TraceData are
    /// dispatched.
    /// </summary>
    public override void Write(string message)
    {
    }

    public override void WriteLine(string message)
    {
    }

    /// <summary>
    /// Ignores any data that is not a LogEntry. Without LogMessageSystemData the entry is sent as a
    /// Normal message with no parent id, empty process name and sub-category, and the full extended
    /// properties.
    /// </summary>
    public override void TraceData(TraceEventCache eventCache, string source, TraceEventType eventType, int id, object data)
    {
      LogEntry logEntry = data as LogEntry;
      if (logEntry == null)
        return;

      var svc = GetMessageDispatchService();
      if (svc == null)
        return;

      string processName = String.Empty;
      string category = String.Empty;
      string subCategory = String.Empty;
      string message = logEntry.Message;
      MessageType type = MessageType.Normal;

      // Fresh id used only when no system data supplies one; Normal messages never pass it on.
      Guid messageId = Guid.NewGuid();
      Guid? parentMessageId = null;

      DateTime dt = logEntry.TimeStamp;

      MessageDispatchService.ThreadInfo managedThreadInfo = null;
      MessageDispatchService.ThreadInfo managedParentThreadInfo = null;

      // Only the first category in enumeration order is forwarded; an entry with none sends an
      // empty category.
      if (logEntry.Categories != null && logEntry.Categories.Count > 0)
      {
        var e = logEntry.Categories.GetEnumerator();
        e.MoveNext();
        category = e.Current;
      }

      IDictionary<string, object> properties = logEntry.ExtendedProperties;
      if (logEntry.ExtendedProperties != null && logEntry.ExtendedProperties.Count > 0)
      {
        if (logEntry.ExtendedProperties.ContainsKey("LogMessageSystemData"))
        {
          // The system data must be wrapped in a PropertyValueObject; any other value under this
          // key leaves the defaults in place, but the key is still removed below.
          PropertyValueObject propValObj = logEntry.ExtendedProperties["LogMessageSystemData"] as PropertyValueObject;
          var logSystemData = (propValObj != null) ? propValObj.Object as Logger.LogMessageSystemData : null;
          if (logSystemData != null)
          {
            processName = logSystemData.ProcessName;
            messageId = logSystemData.MessageId;
            parentMessageId = logSystemData.ParentMessageId;
            subCategory = logSystemData.SubCategory;

            type = logSystemData.MessageType;

            // Thread info is built only for a positive thread id with an instance id present,
            // otherwise null is sent.
            if (logSystemData.ManagedThreadId > 0 && logSystemData.ManagedThreadInstId != null)
            {
              managedThreadInfo = new MessageDispatchService.ThreadInfo(logSystemData.ManagedThreadId, logSystemData.ManagedThreadInstId.Value,
                logSystemData.ManagedThreadDesc, Logger.UserInterfaceThread);
            }

            if (logSystemData.ManagedParentThreadId > 0 && logSystemData.ManagedParentThreadInstId != null)
            {
              managedParentThreadInfo = new MessageDispatchService.ThreadInfo(logSystemData.ManagedParentThreadId, logSystemData.ManagedParentThreadInstId.Value,
                logSystemData.ManagedParentThreadDesc, Logger.UserInterfaceThread);
            }
          }

          // A copy is made so removing the system-data key does not alter the LogEntry's own
          // dictionary.
          properties = new Dictionary<string, object>(logEntry.ExtendedProperties);
          properties.Remove("LogMessageSystemData");
        }
      }

      // Begin and BeginNoChildren are sent the same way; any other MessageType value is dropped
      // without sending.
      switch (type)
      {
        case MessageType.Normal:
          svc.SendMessage(parentMessageId,
            processName,
            category,
            subCategory,
            message,
            logEntry.Priority,
            logEntry.Severity,
            dt,
            managedThreadInfo,
            managedParentThreadInfo,
            properties);
          break;

        case MessageType.Begin:
        case MessageType.BeginNoChildren:
          svc.SendMessageBegin(messageId,
            parentMessageId,
            processName,
            category,
            subCategory,
            message,
            logEntry.Priority,
            logEntry.Severity,
            dt,
            managedThreadInfo,
            managedParentThreadInfo,
            properties);
          break;

        case MessageType.End:
          // End messages carry only the id pairing them with their begin, plus category, severity,
          // time and properties.
          svc.SendMessageEnd(messageId,
            category,
            logEntry.Severity,
            dt,
            properties);
          break;

        default:
          break;
      }
    }

    /// <summary>
    /// Finalizer-path calls do nothing; only explicit disposal reaches Close.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (!disposing)
        return;

      Close();
    }

    /// <summary>
    /// Does setup only while logging is enabled and no attempt has been made yet. Once an attempt
    /// has run, later or reentrant calls just return the field as it stands.
    /// </summary>
    private MessageDispatchService GetMessageDispatchService()
    {
      if (Logger.IsLoggingEnabled() && !m_initializedMessageDispatchService)
      {
        m_initializedMessageDispatchService = true;

        Exception exc = null;

        DataManagement.Common.Messaging.MessageDispatchService.DispatchType? messageType = null;
        string logFileName = string.Empty;
        DataManagement.Common.Messaging.MessageDispatchService.OpenLogFileType openLogFileType =
          DataManagement.Common.Messaging.MessageDispatchService.OpenLogFileType.Append;
        try
        {
          // Any configuration problem is thrown here and caught below, so it is reported by the
          // same path as a failure of CreateDispatch.
          if (this.Attributes.Count > 0)
          {
            if (this.Attributes.ContainsKey(Constants.DispatchDestination_CfgAttribute))
            {
              // The value must name a DispatchType member; Enum.Parse throws on an unknown name,
              // which ends setup.
              messageType = (DataManagement.Common.Messaging.MessageDispatchService.DispatchType)Enum.Parse(typeof(DataManagement.Common.Messaging.MessageDispatchService.DispatchType), 
                this.Attributes[Constants.DispatchDestination_CfgAttribute]);
            }
            else
            {
              throw new Exception("MessageDispatchListener cannot find required configuration attribute 'dispatchType'.");
            }
            if (this.Attributes.ContainsKey(Constants.DispatchLogFileName_CfgAttribute))
            {
              logFileName = this.Attributes[Constants.DispatchLogFileName_CfgAttribute];
            }
            // Optional; when absent the log file is opened in Append mode, and a missing file name
            // leaves it empty.
            if (this.Attributes.ContainsKey(Constants.DispatchLogFileCreation_CfgAttribute))
            {
              openLogFileType = (DataManagement.Common.Messaging.MessageDispatchService.OpenLogFileType)Enum.Parse(typeof(DataManagement.Common.Messaging.MessageDispatchService.OpenLogFileType), 
                this.Attributes[Constants.DispatchLogFileCreation_CfgAttribute]);
            }
          }
          else
          {
            throw new Exception("MessageDispatchListener cannot find configuration Attributes.");
          }
        }
        catch (Exception ex)
        {
          exc = ex;
        }

        // CreateDispatch reports its own failure through the same exc variable, so one check below
        // covers both stages.
        if (exc == null)
          m_messageDispatchService = MessageDispatchService.CreateDispatch(Logger.ServiceMachines, Logger.LogFile, messageType.Value, 
            logFileName, openLogFileType, out exc);

        if (exc != null)
        {
          // Reports the setup failure through the general logger at Error level, priority 1.
          Logger.LogMessage(@"DataManagement.Common.Logging", this.GetType().Name, exc.ToString(), TraceEventType.Error, 1, null, null);
        }
      }
      return m_messageDispatchService;
    }
  }
}
