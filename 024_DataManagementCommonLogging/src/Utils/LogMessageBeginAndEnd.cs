using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace DataManagement.Common.Logging.Utils
{
  /// <summary>
  /// Provides a mechanism to log the begining and the end of a process. Typically used to 
  /// measure the time duration of a method.
  /// When constructing you can specify a message and you can change the end message and
  /// load with "end-properties" that will show up in the logged message at the end of the process.
  /// </summary>
  public class LogMessageBeginAndEnd : IDisposable
  {
    /// <summary>
    /// Kept so that EndAndBeginNew can start the next block with the same begin properties.
    /// </summary>
    IDictionary<string, object> m_properties;
    Dictionary<string, object> m_endProps;

    public LogMessageBeginAndEnd(Guid messageId, string category, string subCategory, string message, TraceEventType eventType, int priorityId, IDictionary<string, object> properties)
      : this((Guid?)messageId, category, subCategory, message, eventType, priorityId, properties)
    {
    }

    public LogMessageBeginAndEnd(string category, string subCategory, string message, TraceEventType eventType, int priorityId, IDictionary<string, object> properties)
      : this((Guid?)null, category, subCategory, message, eventType, priorityId, properties)
    {
    }

    /// <summary>
    /// Ends the current block with the current end settings, then starts a new one with the
    /// original message and properties. The end message and event type are reset, but EndProperties
    /// and EndTime carry over to the next end.
    /// </summary>
    public void EndAndBeginNew(Guid messageId)
    {
      EndAndBeginNew((Guid?)messageId);
    }

    public void EndAndBeginNew()
    {
      EndAndBeginNew((Guid?)null);
    }

    #region Properties

    public Logger.LogMessageContext Context { get; private set; } 
    public string EndMessage { get; set; }
    public TraceEventType? EndEventType { get; set; }
    public DateTime? EndTime { get; set; }
    public Dictionary<string, object> EndProperties
    {
      get
      {
        if (m_endProps == null)
          m_endProps = new Dictionary<string, object>();
        
        return m_endProps;
      }
    }

    #endregion

    #region Privates

    private string m_message = string.Empty;

    private LogMessageBeginAndEnd(Guid? messageId, string category, string subCategory, string message, TraceEventType eventType, int priorityId, IDictionary<string, object> properties)
    {
      m_message = message;
      m_properties = properties;
      Context = Logger.LogMessageBegin(messageId, category, subCategory, m_message, eventType, priorityId, null, m_properties);
      // Default end text; for example, "Load" ends as "Load(end)".
      EndMessage = message + @"(end)";
      EndEventType = null;
    }

    private void EndAndBeginNew(Guid? messageId)
    {
      Logger.LogMessageEnd(Context, EndMessage, EndEventType, EndTime, EndProperties);

      Context = Logger.LogMessageBegin(messageId, Context.Category, Context.SubCategory, m_message, Context.Severity, Context.Priority, null, m_properties);
      EndMessage = m_message + @"(end)";
      EndEventType = null;
    }

    #endregion

    #region IDisposable Members

    /// <summary>
    /// Writes the end entry each time it is called; there is no guard against calling Dispose
    /// twice.
    /// </summary>
    public void Dispose()
    {
      Logger.LogMessageEnd(Context, EndMessage, EndEventType, EndTime, EndProperties);
    }

    #endregion
  }
}
