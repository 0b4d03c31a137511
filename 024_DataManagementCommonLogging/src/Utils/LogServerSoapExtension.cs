/*
 * Times and logs each server-side SOAP call by hooking the four stages of the ASP.NET SOAP
 * extension pipeline. The static constructor decides once whether logging is enabled and loads
 * optional plug-ins by reflection, while each instance constructor bumps a counter kept in the
 * call context. ProcessMessage collects input properties and timings at BeforeDeserialize and
 * AfterDeserialize, then opens a log entry with Logger.LogMessageBegin. At BeforeSerialize and
 * AfterSerialize it gathers output properties, writes a ServerLogProps response header and closes
 * the entry with Logger.LogMessageEnd. Virtual hooks let subclasses add properties at each stage.
 */
using DataManagement.Common.Logging.Internal;
using DataManagement.Common.Messaging;
using DataManagement.Common.Messaging.Utils;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Web;
using System.Web.Services.Protocols;

namespace DataManagement.Common.Logging.Utils
{
    /// <summary>
    /// Instance fields hold the state of one message as it moves through the stages, so each stage
    /// reads what the earlier ones stored; the static fields are shared by every instance and
    /// thread.
    /// </summary>
    public class LogServerSoapExtension : SoapExtension, IDisposable
    {
        /// <summary>
        /// Counter stored in the call context and incremented by each instance construction while
        /// logging is enabled; BeforeDeserialize reads it to decide whether to add InitService.
        /// </summary>
        internal class LogServerSoapExtension_ThreadConstructorCnt
        {
            /// <summary>
            /// Incremented once per constructor run in the same call context; for example, two
            /// constructions give 2, which makes BeforeDeserialize add InitService.
            /// </summary>
            public short Count;

            public LogServerSoapExtension_ThreadConstructorCnt() { }
        }

        /// <summary>
        /// Category used for the enabled check in the static constructor and for both
        /// LogMessageBegin calls.
        /// </summary>
        private const string LOG_CATEGORY = "WebService";

        /// <summary>
        /// Set by Dispose(bool) so the stopwatch shutdown runs at most once.
        /// </summary>
        private bool m_disposed = false;

        /// <summary>
        /// Set once in the static constructor; when false, the constructor and ProcessMessage
        /// return at once, so nothing is timed or logged.
        /// </summary>
        private static bool m_isLoggingWebServiceEnabled;

        /// <summary>
        /// Plug-in loaded from the first assembly or, failing that, the second; null when neither
        /// loads and validates, and only AfterDeserializeLogProperties uses it.
        /// </summary>
        private static ILogServerExtension m_ILogServerExtension;

        /// <summary>
        /// Shared across instances so only the first plug-in failure is written to the log file;
        /// later failures just yield null.
        /// </summary>
        private static bool m_executionAttemptFailed = false;

        /// <summary>
        /// Optional plug-in named by Logger.ServerWseExtType; at AfterDeserialize it contributes
        /// input properties before the AfterDeserializeLogProperties hook does.
        /// </summary>
        private static ILogServerWseExtension m_ILogServerWseExtension;

        /// <summary>
        /// Set at AfterDeserialize, or at AfterSerialize if still null, and handed to
        /// LogMessageEnd.
        /// </summary>
        private Logger.LogMessageContext LogMessageContext { get; set; }

        #region private variables

        /// <summary>
        /// Overwritten at the end of BeforeDeserialize; it becomes the start time of the log entry
        /// and the base of its end time.
        /// </summary>
        private DateTime BeforeDeserialize_Start = DateTime.UtcNow;

        /// <summary>
        /// Filled during BeforeDeserialize and AfterDeserialize and passed to LogMessageBegin;
        /// Dictionary.Add throws on a key already present, so merged entries are checked with
        /// ContainsKey first.
        /// </summary>
        private Dictionary<string, object> InputProps = new Dictionary<string, object>();
        
        /// <summary>
        /// Filled at BeforeDeserialize, BeforeSerialize and AfterSerialize, then passed to
        /// LogMessageEnd.
        /// </summary>
        private Dictionary<string, object> OutputProps = new Dictionary<string, object>();

        private Stopwatch SerializationSW = new Stopwatch();

        private Stopwatch DeserializationSW = new Stopwatch();

        private Stopwatch CallMethodSW = new Stopwatch();

        /// <summary>
        /// Runs from BeforeDeserialize to the end of AfterSerialize; subtracting the three phase
        /// timers from it gives the logging overhead.
        /// </summary>
        private Stopwatch TotalDurationSW = new Stopwatch();
        #endregion

        #region constructor
        /// <summary>
        /// LogServerSoapExtension constructor
        /// </summary>
        public LogServerSoapExtension()
        {
            // With logging disabled the call-context counter is never created, so ProcessMessage,
            // which also returns early, never reads it.
            if (!m_isLoggingWebServiceEnabled)
                return;

            // Reuse the counter already in the call context, creating and storing it on first use,
            // so all constructions in that context add to one count.
            var ctx = CallcontextUtils.GetCallcontextData<LogServerSoapExtension_ThreadConstructorCnt>();
            if (ctx == null)
            {
                ctx = new LogServerSoapExtension_ThreadConstructorCnt();
                CallcontextUtils.SetCallcontextData<LogServerSoapExtension_ThreadConstructorCnt>(ctx);
            }
            ctx.Count++;
        }

        /// <summary>
        /// static constructor for LogServerSoapExtension
        /// Searches and loads LogServerExtesion DLL
        /// </summary>
        static LogServerSoapExtension()
        {
            // Evaluated once when the type is first used, so later changes to the logging
            // configuration do not change this flag.
            m_isLoggingWebServiceEnabled = Logger.CanLogMessage(LOG_CATEGORY, TraceEventType.Information, 1);
            Messaging.MessageDispatchService.LogMessage("LogServerSoapExtension: Logging Enabled=" + m_isLoggingWebServiceEnabled, Logger.LogFile);

            if (!m_isLoggingWebServiceEnabled)
                return;

            // If the instance is null or does not implement the interface, the as cast gives null
            // and the ValidateCompatibility call throws, which lands in the catch and leaves the
            // field null.
            try
            {
                Assembly assembly = Assembly.Load("DataManagement.Common.Logging.ADMS_13_Ext");
                m_ILogServerExtension = assembly.CreateInstance("DataManagement.Common.Logging.ADMS_13_Ext.LoggingExtension", true) as ILogServerExtension;

                // check for compatibility
                m_ILogServerExtension.ValidateCompatibility();
            }
            catch (Exception exp)
            {
                m_ILogServerExtension = null;
                Messaging.MessageDispatchService.LogMessage(exp.ToString(), Logger.LogFile);
            }

            // The second assembly is tried only when the first one failed to load, create or
            // validate.
            if (m_ILogServerExtension == null)
            {
                try
                {
                    Assembly assembly = Assembly.Load("DataManagement.Common.Logging.ADMS_pre13_Ext");
                    m_ILogServerExtension = assembly.CreateInstance("DataManagement.Common.Logging.ADMS_pre13_Ext.LoggingExtension", true) as ILogServerExtension;

                    // check for compatibility
                    m_ILogServerExtension.ValidateCompatibility();
                }
                catch (Exception exp)
                {
                    m_ILogServerExtension = null;
                    Messaging.MessageDispatchService.LogMessage(exp.ToString(), Logger.LogFile);
                }
            }

            // The WSE plug-in is loaded independently of the two above, so either may be present
            // without the other.
            try
            {
                string ext = Logger.ServerWseExtType;
                if (!ext.IsNullOrWhiteSpace())
                {
                    // The setting is split on commas into a type name and an assembly name; for
                    // example "Ns.Type,Asm" gives parts[0] "Ns.Type" and parts[1] "Asm", and a
                    // value without a comma throws on parts[1] and is caught below.
                    string[] parts = ext.Split(new char[] { ',' });
                    Assembly assembly = Assembly.Load(parts[1]);
                    m_ILogServerWseExtension = assembly.CreateInstance(parts[0], true) as ILogServerWseExtension;
                }
            }
            catch (Exception ex)
            {
                // A failure is only logged; the field stays null and the WSE step in
                // AfterDeserialize is skipped.
                Messaging.MessageDispatchService.LogMessage(ex.ToString(), Logger.LogFile);
            }
        }
        #endregion

        #region SoapExtension implementation
        /// <summary>
        /// Called when SoapExtension is created to Initalize it
        /// </summary>
        /// <param name="initializer"></param>
        public override void Initialize(Object initializer)
        {
        }

        /// <summary>
        /// Null Extesion String as we do not save/transmit info
        /// </summary>
        /// <param name="t"></param>
        /// <returns></returns>
        public override Object GetInitializer(Type t)
        {
            // No per-type state is needed, and Initialize ignores whatever is passed.
            return null;
        }

        /// <summary>
        /// Null Extesion String as we do not save/transmit info
        /// </summary>
        /// <param name="i"></param>
        /// <param name="a"></param>
        /// <returns></returns>
        public override Object GetInitializer(LogicalMethodInfo i, SoapExtensionAttribute a)
        {
            return null;
        }

        /// <summary>
        /// Capture/intercept the SoapMessage on WebService Server
        /// </summary>
        /// <param name="stream"></param>
        /// <returns></returns>
        public override Stream ChainStream(Stream stream)
        {
            // The stream is passed through unchanged, so no message bytes are read or counted
            // here.
            return stream;
        }

        /// <summary>
        /// Called on the WebService Server when Extension is being processed
        /// </summary>
        /// <param name="message"></param>
        public override void ProcessMessage(SoapMessage message)
        {
            if (!m_isLoggingWebServiceEnabled)
                return;

            // Only server-side messages are logged; client-side messages leave the instance
            // untouched.
            SoapServerMessage soapMessage = message as SoapServerMessage;
            if (soapMessage == null)
                return;

            switch (message.Stage)
            {
                case SoapMessageStage.BeforeDeserialize:

                    // A count above 1 means the constructor has run more than once in this call
                    // context before this stage.
                    if (CallcontextUtils.GetCallcontextData<LogServerSoapExtension_ThreadConstructorCnt>().Count > 1)
                        OutputProps.Add("InitService", true);

                    TotalDurationSW.Start();

                    Dictionary<string, object> BeforeDeserializeLogProps = BeforeDeserializeLogProperties(message);
                    if (BeforeDeserializeLogProps != null)
                    {
                        // Hook entries are added only when the key is new and the value is not
                        // null, so the first value for a key wins.
                        foreach (KeyValuePair<string, object> KVP in BeforeDeserializeLogProps)
                        {
                            if (!InputProps.ContainsKey(KVP.Key) && KVP.Value != null)
                                InputProps.Add(KVP.Key, KVP.Value);
                        }
                    }
                    // Reset the start time right before deserialization timing begins, so the
                    // logged start matches the timed phases.
                    BeforeDeserialize_Start = DateTime.UtcNow;
                    DeserializationSW.Start();
                    break;

                case SoapMessageStage.AfterDeserialize:                 
                    DeserializationSW.Stop();
                    // Stopwatch.Elapsed.Ticks are TimeSpan ticks, so the new TimeSpan holds the
                    // same duration.
                    InputProps.Add("ReqDeserialization", new TimeSpan(DeserializationSW.Elapsed.Ticks));

                    PropertyValueObjectComposite InArgsAsPropertyValue = SoapExtensionUtils.GetInArgsAsPropertyValue(message);
                    if (InArgsAsPropertyValue != null)
                        InputProps.Add("InArgs", InArgsAsPropertyValue);

                    // if not logging disabled and context of message generated by client
                    Nullable<Guid> parentMessageId = null;
                    HttpContext context = HttpContext.Current;
                    if (context != null && context.Request != null)
                    {
                        // When the header is absent only the client address, request size and
                        // server variables are recorded.
                        LogClientHttpHeader logClientHdr = LogClientHttpHeader.Parse(context);
                        if (logClientHdr != null)
                        {
                            parentMessageId = logClientHdr.ParentMessageId;
                            InputProps.Add("ReqApp", logClientHdr.Application);
                            InputProps.Add("ReqMachine", logClientHdr.Machine);
                        }

                        InputProps.Add("UserHostAddress", context.Request.UserHostAddress);
                        InputProps.Add("ReqSize", context.Request.ContentLength);

                        // create a copy to avoid "Collection is read only" exception when calling context.Request.ServerVariables.Keys
                        NameValueCollection ServerVariables = new NameValueCollection(context.Request.ServerVariables);
                        Dictionary<string, object> NameValueDictionary = new Dictionary<string, object>();
                        // Each server variable becomes one dictionary entry; the
                        // NameValueCollection indexer joins several values for one key with
                        // commas.
                        foreach (string key in ServerVariables.Keys)
                        {
                            string value = ServerVariables[key];
                            NameValueDictionary.Add(key, value);
                        }
                        var XmlStringOut = new PropertyValueObjectComposite(NameValueDictionary);
                        InputProps.Add("RequestServerVars", XmlStringOut);
                    }
                   
                    // WSE properties are merged before the AfterDeserialize hook, so on a shared
                    // key the WSE value is kept.
                    if (m_ILogServerWseExtension != null)
                    {
                        IDictionary<string, object> logPropertiesBeforeMethodCall = m_ILogServerWseExtension.LogProperties_BeforeMethodCall(message);
                        if (logPropertiesBeforeMethodCall != null)
                        {
                            foreach (KeyValuePair<string, object> LogProp in logPropertiesBeforeMethodCall)
                            {
                                if (!InputProps.ContainsKey(LogProp.Key) && LogProp.Value != null)
                                    InputProps.Add(LogProp.Key, LogProp.Value);
                            }
                        }
                    }
                    
                    Dictionary<string, object> AfterDeserializeLogProps = AfterDeserializeLogProperties(message);
                    if (AfterDeserializeLogProps != null)
                    {
                        foreach (KeyValuePair<string, object> KVP in AfterDeserializeLogProps)
                        {
                            if (!InputProps.ContainsKey(KVP.Key) && KVP.Value != null)
                                InputProps.Add(KVP.Key, KVP.Value);
                        }
                    }

                    // The log entry starts at BeforeDeserialize_Start under a new Guid, linked to
                    // the parent id when the client sent one.
                    LogMessageContext = Logger.LogMessageBegin(Guid.NewGuid(), parentMessageId, LOG_CATEGORY, message.MethodInfo.DeclaringType.FullName, message.MethodInfo.Name, TraceEventType.Information, 1, BeforeDeserialize_Start, InputProps, true);

                    // The method timer starts after LogMessageBegin, so the cost of opening the
                    // entry is not counted as method time.
                    CallMethodSW.Start();
                    break;

                case SoapMessageStage.BeforeSerialize:                    
                   
                    // The service method ran between AfterDeserialize and this stage, so this
                    // timer now holds its duration.
                    CallMethodSW.Stop();

                    // The deserialization timer was already stopped at AfterDeserialize; stopping
                    // a stopped Stopwatch has no effect.
                    DeserializationSW.Stop();

                    // method call time was not zero
                    if (CallMethodSW.Elapsed.Ticks > 0)
                        OutputProps.Add("ReqMethod", new TimeSpan(CallMethodSW.Elapsed.Ticks));

                    // A failed call logs its exception instead of out arguments and return value.
                    if (message.Exception != null)
                    {
                        OutputProps.Add("Exception", message.Exception);
                    }
                    else
                    {
                        object ReturnValue;
                        // Out arguments come back as a composite and the return value through the
                        // out parameter; either is skipped when null.
                        PropertyValueObjectComposite OutArgsAsPropertyValue = SoapExtensionUtils.GetOutArgsAsPropertyValue(message, out ReturnValue);
                        if (OutArgsAsPropertyValue != null)
                            OutputProps.Add("OutArgs", OutArgsAsPropertyValue);
                        if (ReturnValue != null)
                            OutputProps.Add("ReturnValue", ReturnValue);
                    }
                    
                    Dictionary<string, object> BeforeSerializeLogProps = BeforeSerializeLogProperties(message);
                    if (BeforeSerializeLogProps != null)
                    {
                        foreach (KeyValuePair<string, object> KVP in BeforeSerializeLogProps)
                        {
                            if (!OutputProps.ContainsKey(KVP.Key) && KVP.Value != null)
                                OutputProps.Add(KVP.Key, KVP.Value);
                        }
                    }

                    HttpContext context2 = HttpContext.Current;
                    if (context2 != null && context2.Response != null)
                    {
                        long durationTicks = DeserializationSW.Elapsed.Ticks + CallMethodSW.Elapsed.Ticks;
                        // Serialization has not run yet, so -1 is sent in its place and overhead
                        // is total minus the other two; for example total 50 ms, deserialization 5
                        // ms and method 30 ms give 15 ms.
                        string head = LogServerHttpHeader.HttpHeader(DeserializationSW.Elapsed.Ticks, CallMethodSW.Elapsed.Ticks, -1, TotalDurationSW.Elapsed.Ticks - durationTicks);
                        context2.Response.AddHeader("ServerLogProps", head);
                    }

                    // Serialization of the response runs between this stage and AfterSerialize.
                    SerializationSW.Start();
                    break;

                case SoapMessageStage.AfterSerialize:

                    // Stopping the method and deserialization timers again keeps the sum below
                    // fixed even if an earlier stage did not stop them.
                    SerializationSW.Stop();
                    CallMethodSW.Stop();
                    DeserializationSW.Stop();

                    long durationTicks2 = SerializationSW.Elapsed.Ticks + CallMethodSW.Elapsed.Ticks + DeserializationSW.Elapsed.Ticks;

                    // If AfterDeserialize never opened an entry, one is opened here without a
                    // parent id so LogMessageEnd always gets a context.
                    if (LogMessageContext == null)
                        LogMessageContext = Logger.LogMessageBegin(Guid.NewGuid(), LOG_CATEGORY, message.MethodInfo.DeclaringType.FullName, message.MethodInfo.Name, TraceEventType.Information, 1, BeforeDeserialize_Start, InputProps, true);

                    Dictionary<string, object> AfterSerializeLogProps = AfterSerializeLogProperties(message);
                    if (AfterSerializeLogProps != null)
                    {
                        foreach (KeyValuePair<string, object> KVP in AfterSerializeLogProps)
                        {
                            if (!OutputProps.ContainsKey(KVP.Key) && KVP.Value != null)
                                OutputProps.Add(KVP.Key, KVP.Value);
                        }
                    }

                    OutputProps.Add("RespSerialization", new TimeSpan(SerializationSW.Elapsed.Ticks));

                    Nullable<TraceEventType> status = null;
                    // An exception already added at BeforeSerialize is not added twice; the status
                    // becomes Error, otherwise null is passed.
                    if (message.Exception != null)
                    {
                        if (!OutputProps.ContainsKey("Exception"))
                            OutputProps.Add("Exception", message.Exception);
                        status = TraceEventType.Error;
                    }

                    OutputProps.Add("RespSize", "?");
                    
                    // Overhead is total time minus the three phases; for example total 60 ms with
                    // 5, 30 and 10 ms phases gives 15 ms.
                    var overhead = TotalDurationSW.Elapsed.Ticks - durationTicks2;
                    OutputProps.Add("RespLoggingOverhead", new TimeSpan(TotalDurationSW.Elapsed.Ticks - durationTicks2));

                    HttpContext context3 = HttpContext.Current;
                    if (context3 != null && context3.Response != null)
                    {
                        // This header carries the measured serialization time instead of the -1
                        // sent at BeforeSerialize.
                        string head = LogServerHttpHeader.HttpHeader(DeserializationSW.Elapsed.Ticks, CallMethodSW.Elapsed.Ticks, SerializationSW.Elapsed.Ticks, overhead);
                        try
                        {
                            context3.Response.AddHeader("ServerLogProps", head);
                        }
                        catch
                        {
                            // Can not add response header as context.Respone has already been sent
                        }
                    }
                    // The end time is the start plus the three phases only, so a start plus 45 ms
                    // of phases ends 45 ms later and logging overhead is excluded from the entry.
                    Logger.LogMessageEnd(LogMessageContext, string.Empty, status, new DateTime(BeforeDeserialize_Start.Ticks + durationTicks2, DateTimeKind.Utc), OutputProps);
                    // Stopped after LogMessageEnd, so the cost of closing the entry is not part of
                    // the overhead already recorded.
                    TotalDurationSW.Stop();
                    break;
            }
        }

        /// <summary>
        /// Called on the WebService Server when Request is written back to the client
        /// </summary>
        /// <param name="message"></param>
        public void WriteOutput(SoapMessage message)
        {
        }
        #endregion

        #region SoapServer LogParams2 Collection Extensions
        /// <summary>
        /// Allows web service providers to dynamically add logging params before deserializing.
        /// </summary>
        /// <param name="message">The message that is being passed to the extension at the BeforeDeserialize stage.</param>
        /// <returns>A collection of name/value pairs.</returns>
        public virtual Dictionary<string, object> BeforeDeserializeLogProperties(SoapMessage message)
        {
            // Subclasses may override this; a null result is skipped by ProcessMessage.
            return null;
        }

        /// <summary>
        /// Allows web service providers to dynamically add logging params after deserializing.
        /// </summary>
        /// <param name="message">The message that is being passed to the extension at the AfterDeserialize stage.</param>
        /// <returns>A collection of name/value pairs.</returns>
        public virtual Dictionary<string, object> AfterDeserializeLogProperties(SoapMessage message)
        {
            // Delegates to the loaded plug-in; any exception is swallowed and null returned, so a
            // failing plug-in never breaks the call.
            if (m_ILogServerExtension != null)
            {
                try
                {
                    return m_ILogServerExtension.AfterDeserializeLogProperties(message);
                }
                catch (Exception exp)
                {
                    if (!m_executionAttemptFailed)
                    {
                        m_executionAttemptFailed = true;
                        Messaging.MessageDispatchService.LogMessage(exp.ToString(), Logger.LogFile);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Allows web service providers to dynamically add logging params before serializing.
        /// </summary>
        /// <param name="message">The message that is being passed to the extension at the BeforeSerialize stage.</param>
        /// <returns>A collection of name/value pairs.</returns>
        public virtual Dictionary<string, object> BeforeSerializeLogProperties(SoapMessage message)
        {
            // Base returns nothing; an override's entries are merged into OutputProps at
            // BeforeSerialize.
            return null;
        }

        /// <summary>
        /// Allows web service providers to dynamically add logging params before serializing.
        /// </summary>
        /// <param name="message">The message that is being passed to the extension at the AfterSerialize stage.</param>
        /// <returns>A collection of name/value pairs.</returns>
        public virtual Dictionary<string, object> AfterSerializeLogProperties(SoapMessage message)
        {
            // Base returns nothing; an override's entries are merged into OutputProps at
            // AfterSerialize.
            return null;
        }
        #endregion

        #region IDisposable implementation
        /// <summary>
        /// Dispose Pattern
        /// </summary>
        public void Dispose()
        {
            // Stops all four stopwatches through the shared Dispose(bool) path.
            Dispose(true);
        }

        /// <summary>
        /// Dispose Pattern
        /// </summary>
        /// <param name="disposing"></param>
        void Dispose(bool disposing)
        {
            // m_disposed is set after this block, so a second Dispose call skips the stopwatch
            // shutdown.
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
    }
}
