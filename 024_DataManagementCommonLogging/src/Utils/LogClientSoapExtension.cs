/*
 * Client-side SOAP extension that times each web service call made through a proxy and logs it as
 * a begin/end message pair in the WebServiceCall category. The static constructor decides once
 * whether that category is enabled and may load an ILogClientWseExtension that adds request
 * properties. Initialize chooses the message id and creates fresh property dictionaries.
 * ProcessMessage then runs through the four client stages in order, driving four stopwatches and
 * sending a ClientLogProps header with the request. It logs the begin message after serialization,
 * and at the end merges server timings from the ServerLogProps response header before logging the
 * end message.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Web.Services.Protocols;
using System.Web;
using System.IO;
using System.Net;
using Microsoft.Web.Services3;
using DataManagement.Common.Logging.Internal;
using DataManagement.Common.Messaging.Utils;
using System.Web.Services.Description;
using DataManagement.Common.Messaging;
using System.Reflection;

namespace DataManagement.Common.Logging.Utils
{
  /// <summary>
  /// A custom SOAP extension for logging. In-out properties are pumped to the LOG at method-entry-end.
  /// You can view information like duration, parameters, return value.
  /// LogClient - executed in the client proxy process.
  /// </summary>
  public class LogClientSoapExtension : SoapExtension, IDisposable
  {
    #region Client Data

    private const string LOG_CATEGORY = "WebServiceCall";

    private Guid? Id { get; set; }
    /// <summary>
    /// Measures BeforeSerialize to AfterSerialize.
    /// </summary>
    private Stopwatch SerializationSW = new Stopwatch();
    /// <summary>
    /// Measures BeforeDeserialize to AfterDeserialize.
    /// </summary>
    private Stopwatch DeserializationSW = new Stopwatch();
    /// <summary>
    /// Measures AfterSerialize (after the begin message is logged) to BeforeDeserialize, i.e. the
    /// round trip as seen by the client.
    /// </summary>
    private Stopwatch CallMethodSW = new Stopwatch();
    /// <summary>
    /// Runs from BeforeSerialize to the end of AfterDeserialize; the part not covered by the other
    /// three is reported as this extension's own overhead.
    /// </summary>
    private Stopwatch TotalDurationSW = new Stopwatch();
    /// <summary>
    /// UTC ticks captured at BeforeSerialize; used as the begin timestamp and as the base for the
    /// computed end timestamp.
    /// </summary>
    private long BeforeDeserialize_Start { get; set; }
    private Logger.LogMessageContext LogMessageContext { get; set; }
    private Dictionary<string, object> InputProps;
    private Dictionary<string, object> OutputProps;

    private bool m_disposed = false;

    /// <summary>
    /// Evaluated once per AppDomain in the static constructor; later changes to the category's
    /// settings are not seen by ProcessMessage.
    /// </summary>
    private static bool m_isLoggingWebServiceCallEnabled = false;
    private static ILogClientWseExtension m_ILogClientWseExtension;

    #endregion

    #region Constructors

    static LogClientSoapExtension()
    {
      // Checks the WebServiceCall category at Information level with priority 1, the same level
      // used for the begin message.
      m_isLoggingWebServiceCallEnabled = Logger.CanLogMessage(LOG_CATEGORY, TraceEventType.Information, 1);
      MessageDispatchService.LogMessage("LogClientSoapExtension: Logging Enabled=" + m_isLoggingWebServiceCallEnabled, Logger.LogFile);

      if (m_isLoggingWebServiceCallEnabled)
      {
        try
        {
          // Expected as "TypeName,AssemblyName": the first comma-separated segment is the type
          // name, the second is loaded as the assembly, and any later segments are ignored.
          string seType = Logger.ServerWseExtType;
          if (!seType.IsNullOrWhiteSpace())
          {
            string[] typePlusAssembly = seType.Split(',');
            var assembly = Assembly.Load(typePlusAssembly[1]);
            // A type that does not implement ILogClientWseExtension leaves the field null, so no
            // extra properties are added.
            m_ILogClientWseExtension = assembly.CreateInstance(typePlusAssembly[0], true) as ILogClientWseExtension;
          }
        }
        catch (Exception ex)
        {
          MessageDispatchService.LogMessage(ex.ToString(), Logger.LogFile);
        }
      }
    }

    public LogClientSoapExtension()
      : base()
    {
    }

    #endregion

    #region Logging Implementation

    public override object GetInitializer(Type serviceType)
    {
      return new ServiceProxyInitialization();
    }

    /// <summary>
    /// Each call returns a new marker object. The framework caches what GetInitializer returns and
    /// passes it to Initialize on every call, so its flag records whether initialization has been
    /// logged once.
    /// </summary>
    public override object GetInitializer(LogicalMethodInfo methodInfo, SoapExtensionAttribute attribute)
    {
      return new ServiceProxyInitialization();
    }

    internal ServiceProxyInitialization InitObj { get; set; }

    public override void Initialize(object initializer)
    {
      // Save the initializer to the boolean handled earlier

      ServiceProxyInitialization initObj = initializer as ServiceProxyInitialization;
      // Only the first Initialize seeing a given initializer keeps it, so the InitService output
      // property marks the first call through that proxy type or method.
      if (initObj != null && initObj.LoggedInitialization == false)
      {
        initObj.LoggedInitialization = true;
        InitObj = initObj;
      }

      // Check whether logging is turned on for this category..

      if (Logger.CanLogMessage(LOG_CATEGORY, TraceEventType.Information, 1))
      {
        this.Id = Guid.NewGuid();
      }
      else
      {
        // When this category is off, the id is inherited from the enclosing log message on the
        // current thread, or null if there is none.
        Guid? curStackTraceId = DataManagement.Common.Logging.Internal.CurrentThread_LogMessageStack.Parent();
        this.Id = (curStackTraceId != null) ? curStackTraceId.Value : (Guid?)null;
      }

      InputProps = new Dictionary<string, object>();
      OutputProps = new Dictionary<string, object>();
    }

    /// <summary>
    /// The message stream is passed through unchanged; this extension only observes timing and
    /// headers.
    /// </summary>
    public override Stream ChainStream(Stream stream)
    {
      return stream;
    }

    public override void ProcessMessage(SoapMessage message)
    {
      if (m_isLoggingWebServiceCallEnabled)
      {
        SoapClientMessage clientMessage = message as SoapClientMessage;
        // Server-side messages are ignored; timings and the begin/end pairing assume the client
        // stage order.
        if (clientMessage == null)
          return;

        switch (message.Stage)
        {
          case SoapMessageStage.BeforeSerialize:
            TotalDurationSW.Start();

            // InitService is put into OutputProps, so it appears on the end message rather than
            // the begin message.
            if (InitObj != null)
              OutputProps.Add("InitService", true);

            PropertyValueObjectComposite inArgsObj = message.GetInArgsAsPropertyValue();
            if (inArgsObj != null)
            {
              InputProps.Add("InArgs", inArgsObj);
            }
            this.BeforeDeserialize_Start = DateTime.UtcNow.Ticks;

            SerializationSW.Start();
            break;

          case SoapMessageStage.AfterSerialize:
            SerializationSW.Stop();
            InputProps.Add("ReqSerialization", TimeSpan.FromTicks(SerializationSW.Elapsed.Ticks));

            InputProps.Add("Url", message.Url);

            // A null Id is sent as Guid.Empty so the header is always produced.
            string hdrVals = LogClientHttpHeader.HttpHeader((this.Id != null) ? this.Id.Value : Guid.Empty,
              MessageDispatchService.ProcessInfo.Name,
              MessageDispatchService.ProcessInfo.Machine);
            long contentLength = -1;
            if (AddHeader(message, hdrVals, out contentLength))
            {
              // ReqSize is recorded only when the header was actually attached; a negative content
              // length is shown as "?".
              InputProps.Add("ReqSize", (contentLength >= 0) ? contentLength.ToString() : "?");
            }
            if (m_ILogClientWseExtension != null)
            {
              var logProps = m_ILogClientWseExtension.LogProperties_BeforeMethodCall(message);
              if (logProps != null)
              {
                foreach (KeyValuePair<string, object> kvp in logProps)
                {
                  // Keys already set by this extension and null values are skipped, since
                  // Dictionary.Add would throw on a duplicate key.
                  if (!InputProps.ContainsKey(kvp.Key) && kvp.Value != null)
                  {
                    InputProps.Add(kvp.Key, kvp.Value);
                  }
                }
              }
            }

            // The begin message is stamped with the time captured at BeforeSerialize rather than
            // the current time, so it covers serialization.
            this.LogMessageContext = Logger.LogMessageBegin(Id,
              LOG_CATEGORY,
              message.MethodInfo.DeclaringType.Name,
              message.MethodInfo.Name,
              TraceEventType.Information, 1,
              new DateTime(BeforeDeserialize_Start, DateTimeKind.Utc),
              InputProps);

            // Started after logging, so the begin message's own cost is not counted as call time.
            this.CallMethodSW.Start();
            break;

          case SoapMessageStage.BeforeDeserialize:
            CallMethodSW.Stop();

            OutputProps.Add("ReqMethodCall", TimeSpan.FromTicks(CallMethodSW.Elapsed.Ticks));

            DeserializationSW.Start();
            break;

          case SoapMessageStage.AfterDeserialize:
            {
              DeserializationSW.Stop();

              TraceEventType? eventType = null;

              if (message.Exception != null)
              {
                OutputProps.Add("Exception", message.Exception);
                eventType = TraceEventType.Error;
              }
              else
              {
                object retValue = null;
                PropertyValueObjectComposite outArgsObj = message.GetOutArgsAsPropertyValue(out retValue);
                if (outArgsObj != null)
                {
                  OutputProps.Add("OutArgs", outArgsObj);
                }
                if (retValue != null)
                {
                  OutputProps.Add("ReturnValue", retValue);
                }
              }

              // Sum of the three measured phases; for example 2 ms serializing, 50 ms waiting and
              // 3 ms deserializing give 55 ms.
              TimeSpan latestElapsed = this.SerializationSW.Elapsed;
              long latestTotalTicks = latestElapsed.Ticks + this.CallMethodSW.Elapsed.Ticks +
                this.DeserializationSW.Elapsed.Ticks;

              contentLength = -1;
              bool binaryResponse = false;
              var logServerHttpHdr = GetHeader(message, out contentLength, out binaryResponse);
              // Content length is -1 when no response could be read.
              OutputProps.Add("RespSize", contentLength);

              OutputProps.Add("RespDeserialization", this.DeserializationSW.Elapsed);

              if (binaryResponse)
              {
                OutputProps.Add("BinaryResponse", binaryResponse);
              }

              long overhead = 0;
              if (logServerHttpHdr != null)
              {
                OutputProps.Add("ReqDeserialization", TimeSpan.FromTicks(logServerHttpHdr.DeSerializationTicks));
                OutputProps.Add("ReqMethod", TimeSpan.FromTicks(logServerHttpHdr.ExecutionTicks));
                OutputProps.Add("RespSerialization", TimeSpan.FromTicks(logServerHttpHdr.SerializationTicks));
                OutputProps.Add("RespLoggingOverhead", TimeSpan.FromTicks(logServerHttpHdr.LoggingOverheadTicks));
                // Client wait minus the server's reported total; for example 50 ms waited against
                // 40 ms on the server gives 10 ms wire time.
                OutputProps.Add("WireTime", TimeSpan.FromTicks(CallMethodSW.Elapsed.Ticks - logServerHttpHdr.TotalTicks));

                // A negative server serialization time adds a marker that wire time also includes
                // response serialization.
                if (logServerHttpHdr.SerializationTicks < 0)
                  OutputProps.Add("WireTime+RespSer", "True");

                overhead = logServerHttpHdr.LoggingOverheadTicks;
              }
              // Total elapsed minus the phase sum; for example 60 ms total against 55 ms of phases
              // gives 5 ms spent in this extension.
              OutputProps.Add("ReqLoggingOverhead", TimeSpan.FromTicks(TotalDurationSW.Elapsed.Ticks - latestTotalTicks));

              // End time = begin time + phase sum − server logging overhead; for example start T,
              // 55 ms of phases and 1 ms overhead give T + 54 ms.
              Logger.LogMessageEnd(LogMessageContext, string.Empty, eventType, new DateTime(BeforeDeserialize_Start + (latestTotalTicks - overhead), DateTimeKind.Utc), OutputProps);

              // Stopped after the end message, so its logging cost falls outside every reported
              // figure.
              TotalDurationSW.Stop();
            }
            break;

          default:
            break;
        }
      }
    }

    public void Dispose()
    {
      Dispose(true);
    }

    /// <summary>
    /// Only stops the stopwatches; the flag makes repeated calls harmless.
    /// </summary>
    private void Dispose(bool disposing)
    {
      if (!m_disposed)
      {
        if (disposing)
        {
          SerializationSW.Stop();
          DeserializationSW.Stop();
          CallMethodSW.Stop();
          TotalDurationSW.Stop();
        }
      }
      m_disposed = true;
    }

#endregion

    #region Helpers

    /// <summary>
    /// Returns true only when the header was attached. Inside an ASP.NET request it goes on
    /// HttpContext.Current.Request and failures are swallowed; otherwise it goes on the WSE proxy's
    /// outgoing WebRequest, and a proxy of any other type gets no header.
    /// </summary>
    private bool AddHeader(SoapMessage message, string headerLogPropNameValPairs, out long contentLength)
    {
      bool isAdded = false;
      contentLength = -1;

      if (HttpContext.Current != null)
      {
        var request = HttpContext.Current.Request;
        if (request != null)
        {
          try
          {
            request.Headers.Add("ClientLogProps", headerLogPropNameValPairs);
            contentLength = request.ContentLength;
            isAdded = true;
          }
          catch
          {
          }
        }
      }
      else
      {
        SoapClientMessage clientMessage = message as SoapClientMessage;
        if (clientMessage != null)
        {
          var client = clientMessage.Client;
          if (client != null)
          {
            var wseProtocol = client as WebServicesClientProtocol;
            if (wseProtocol != null)
            {
              var req = wseProtocol.RequestSoapContext.WebRequest;
              if (req != null)
              {
                req.Headers.Add("ClientLogProps", headerLogPropNameValPairs);
                contentLength = req.ContentLength;
                isAdded = true;
              }
            }
          }
        }
      }

      return isAdded;
    }

    /// <summary>
    /// Returns null when no server header is found, which the caller treats as having no server
    /// timings. The ASP.NET branch reads HttpContext.Current.Response and swallows failures; the
    /// other branch reads the WSE request's response.
    /// </summary>
    private LogServerHttpHeader GetHeader(SoapMessage message, out long contentLength, out bool binaryResponse)
    {
      contentLength = -1;
      binaryResponse = false;
      LogServerHttpHeader lsh = null;

      if (HttpContext.Current != null)
      {
        var response = HttpContext.Current.Response;
        if (response != null)
        {
          try
          {
            string srvrPropValPairs = response.Headers.Get("ServerLogProps");

            lsh = LogServerHttpHeader.Parse(srvrPropValPairs);
            string conLen = response.Headers["Content-Length"];
            if (!conLen.IsNullOrWhiteSpace())
            {
              long lcontentLength = -1;
              if (long.TryParse(conLen, out lcontentLength))
              {
                contentLength = lcontentLength;
              }
            }
          }
          catch
          {
          }
        }
      }
      else
      {
        var req = GetWebRequest(message);
        if (req != null)
        {
          WebResponse resp = null;
          try
          {
            resp = req.GetResponse();
          }
          catch (WebException wex)
          {
            // An HTTP error response still carries headers, so it is taken from the WebException.
            resp = wex.Response;
          }
          catch
          {
          }
          if (resp != null)
          {
            contentLength = resp.ContentLength;
            // Any Transfer-Encoding header, such as chunked, sets the binaryResponse flag.
            if (resp.Headers != null && !String.IsNullOrEmpty(resp.Headers.Get("Transfer-Encoding")))
              binaryResponse = true;
            string srvrPropValPairs = resp.Headers.Get("ServerLogProps");
            lsh = LogServerHttpHeader.Parse(srvrPropValPairs);
          }
        }
      }

      return lsh;
    }

    /// <summary>
    /// Returns null unless the proxy is a WSE WebServicesClientProtocol.
    /// </summary>
    private WebRequest GetWebRequest(SoapMessage message)
    {
      WebRequest req = null;
      SoapClientMessage clientMessage = message as SoapClientMessage;
      if (clientMessage != null)
      {
        var client = clientMessage.Client;
        if (client != null)
        {
          var wseProtocol = client as WebServicesClientProtocol;
          if (wseProtocol != null)
          {
            req = wseProtocol.RequestSoapContext.WebRequest;
          }
        }
      }
      return req;
    }

    internal class ServiceProxyInitialization
    {
      /// <summary>
      /// Starts false and is set by the first Initialize that receives this object.
      /// </summary>
      public bool LoggedInitialization { get; set; }
    }

    #endregion
  }
}
